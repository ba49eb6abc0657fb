using TeltaTro.RasterEngine.UI.Common;
using TeltaTro.RasterEngine.UI.UIValidator;
using System.Windows;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.IO;
using System.Diagnostics.Contracts;

namespace TeltaTro.RasterEngine.UI.Models
{
    /// <summary>
    /// This class contains all the model informationa  for LasFiltering operations.
    /// </summary>
    public class LasFilteringModel
    {
        /// <summary>
        /// This property saves the name of the LAS class filter criteriato be applied.
        /// </summary>
        public ViewModels.KeyValueSelectorVm<string, byte> LasFilterRule { get; set; }

        /// <summary>
        /// This property saves the LAS classified filter rule
        /// </summary>
        public ViewModels.GriddingInValidRange ClassfilterDetails { get; set; }

        /// <summary>
        /// This property saves the name of the LAS return filter criteriato be applied
        /// </summary>
        public ViewModels.KeyValueSelectorVm<string, byte> LasReturnFilterRule { get; set; }

        /// <summary>
        /// This property saves the LAS return Numbers where the leftmost digit represents the Return# 
        /// and the rightmost digit represents the Total # of returns.
        /// </summary>
        public ViewModels.GriddingInValidRange ReturnNumbersList { get; set; }
        
        /// <summary>
        /// This property saves the Return numbers(return 1 of 1).
        /// </summary>
        public int ReturnCount { get; set; }

        /// <summary>
        /// This property saves the Return Set the numbers(return 1 of 2).
        /// </summary>
        public int ReturnSetCount { get; set; }

        /// <summary>
        /// This property saves the name of LAS intensity filter criteriato be applied
        /// </summary>
        public ViewModels.KeyValueSelectorVm<string,byte> LasIntensityFilterRule { get; set; }

        /// <summary>
        /// This property saves the z minimum and set value to be filtered.
        /// </summary>
        public ViewModels.BandPassFilter ZBandPass { get; set; }

        /// <summary>
        /// This property saves the intensity band pass value to be filtered
        /// </summary>
        public ViewModels.BandPassFilter IntensityBandPass { get; set; }

        /// <summary>
        /// This property saves the Scan angle bandpass value to be filtered.
        /// </summary>
        public ViewModels.BandPassFilter ScanAngleBandPass { get; set; }

        /// <summary>
        /// This property saves synthetic value to be filtered.
        /// Default is false
        /// </summary>
        public bool Synthetic { get; set; }

        /// <summary>
        /// This property saves withheld value to be filtered
        /// Default is false
        /// </summary>
        public bool Withheld { get; set; }
    }
}
