/*
 * Holds the settings of a gridding run: invalid single values and invalid value ranges, each kept
 * as a list of interval items, plus background-conversion, above-cap and below-cap values, each
 * paired with a boolean flag. The constructor leaves both lists empty rather than null.
 */
using System.Collections.Generic;
using TeltaTro.RasterEngine.UI.ViewModels;

namespace TeltaTro.RasterEngine.UI.Models
{
    public class InValidValueLine : BaseIntervalItem
    {
        public double InvalidValue { get; set; }
    }

    public class InValidRangeLine : BaseIntervalItem
    {
        public double LowerLimit { get; set; }
        public double UpperLimit { get; set; }
    }
    public class GriddingOptionsModel
    {
        /// <summary>Gets or sets index of the Band that is Being Histogram</summary>
        public int BandIndex { get; set; }
        /// <summary>
        /// Both lists start empty so callers can add lines at once; the public setters can still
        /// replace them.
        /// </summary>
        public GriddingOptionsModel() {
            InValidValueLines = new List<InValidValueLine>();
            InValidRangeLines = new List<InValidRangeLine>();
        }
        public bool IsInValidRangeSpecified { get; set; }

        public List<InValidValueLine> InValidValueLines { get; set; }

        public List<InValidRangeLine> InValidRangeLines { get; set; }

        public bool IsBackGroundConversionSpecified { get; set; }

        public double BackGroundConversionValue { get; set; }

        public bool IsAboveCapValueSpecified { get; set; }

        public double AboveCapValue { get; set; }

        public bool IsBelowCapValueSpecified { get; set; }

        public double BelowCapValue { get; set; }
    }
}
