using TeltaTro.RasterEngine.IO;
using System;

namespace TeltaTro.RasterEngine.UI.Models
{
    /// <summary>
    /// This class contains all the model informationa  to perform Polygonize operation.
    /// </summary>
    public class PolygonizeModel
    {
        /// <summary>
        /// This property denotes the minimum value in dataset statistics(that is to be used in the minimum and maximum color intervals).
        /// </summary>
        double _intervalMinValue;

        /// <summary>
        /// This property returns Interval minimum value between Data minimum and Max value 
        /// </summary>
        public double IntervalMinValue
        {
            get => _intervalMinValue;
            set => _intervalMinValue = value;
        }

        /// <summary>
        /// This property denotes the max value in dataset statistics(that is to be used in the minimum and maximum color intervals).
        /// </summary>
        double _intervalMaxValue;

        /// <summary>
        /// This property returns Interval maximum value between Data minimum and  Max value.
        /// </summary>
        public double IntervalMaxValue
        {
            get => _intervalMaxValue;
           set => _intervalMaxValue = value;
        }
        /// <summary>
        /// Field holding Interval Value 
        /// </summary>
        uint _interval = 5;

        /// <summary>
        /// Returns Interval Value 
        /// </summary>
        public uint IntervalValue
        {
            get => _interval;
            set => _interval = value;
        }
        /// <summary>
        /// Field holding Use Color From Source Grid flag
        /// </summary>
        bool _useColorFromSrcGrid;

        /// <summary>
        /// Returns or sets Use Color From Source Grid flag
        /// </summary>
        public bool UseClrFromSrcGridStore
        {
            get { return _useColorFromSrcGrid; }
            set { _useColorFromSrcGrid = value; }
        }
        /// <summary>
        /// Field holding Spacing
        /// </summary>
        double _spacing = 100;

        /// <summary>
        /// Returns Spacing value between Data minimum and Max value
        /// </summary>
        public double Spacing
        {
            get => _spacing;
            set => _spacing = value;
        }
        /// <summary>
        /// Field holding the statistics information of raster.
        /// </summary>
        Statistics _statisticsInfo;

        /// <summary>
        /// Returns Raster Statistics Info
        /// </summary>
        public Statistics StatisticsInfo => _statisticsInfo;
        /// <summary>
        /// Field holding Interval selected Index 
        /// </summary>
        int _intervalTypeSelectedIndex;

        /// <summary>
        ///  Gets and sets Interval selected Index 
        /// </summary>
        public int IntervalTypeSelectedIndex
        {
            get { return _intervalTypeSelectedIndex; }
            set { _intervalTypeSelectedIndex = value; }
        }

        /// <summary>
        /// This method takes file name as input and set the statistics info
        /// </summary>
        /// <param name="fileName">Input full file path </param>
        /// <param name="fieldIndex">Input field index</param>
        /// <param name="bandIndex">Input band index</param>
        void GetRasterStats(string fileName, uint fieldIndex = 0, uint bandIndex = 0)
        {
            // Direct cache mode is used because the dataset is opened only to read statistics and
            // is closed at the end of this method.
            IRasterOpenArgs rasterOpenArgs = new RasterOpenArgs { CacheMode = RasterEngine.Common.RasterCacheMode.Direct };
            IRasterDataset rasterDataset = RasterDatasetFactory.Open(fileName, rasterOpenArgs);
            _statisticsInfo = rasterDataset.GetStatistics(fieldIndex, bandIndex, 0, RasterEngine.Common.RasterStatisticsMode.ComputedQuick, false, uint.MaxValue, null);
            // When the quick pass comes back in Default mode, the same call is repeated with the
            // boolean flag set to true and that result replaces the first. Any other mode keeps
            // the first result.
            _statisticsInfo = (_statisticsInfo.StatsMode == RasterEngine.Common.RasterStatisticsMode.Default) ? (rasterDataset.GetStatistics(fieldIndex, bandIndex, 0, RasterEngine.Common.RasterStatisticsMode.ComputedQuick, true, uint.MaxValue, null)) : _statisticsInfo;
            _intervalMinValue = _statisticsInfo.Min;
            _intervalMaxValue = _statisticsInfo.Max;
            // Close is reached only if nothing above throws. An exception from Open or
            // GetStatistics skips it and leaves the dataset open.
            rasterDataset.Close(null);
        }

        /// <summary>
        /// This method takes file path as  input and sets the statistics information
        /// </summary>
        /// <param name="fileName">file path</param>
        public void SetStatisticsInfo(string fileName)
        {
            SetStatisticsInfo(fileName, 0, 0);
        }

        /// <summary>
        /// This method takes File path as input and set the statistics information and computes spacing and interval properties
        /// </summary>
        /// <param name="fileName">Input File path</param>
        /// <param name="fieldIndex">Input Field index</param>
        /// <param name="bandIndex">Input Band index</param>
        public void SetStatisticsInfo(string fileName, uint fieldIndex, uint bandIndex)
        {
            GetRasterStats(fileName, fieldIndex, bandIndex);
            double diff = _intervalMaxValue - _intervalMinValue;
            // For ranges of at least 10 the spacing is rounded to a whole step of at least 2.
            // Example: min 0, max 95 gives diff 95, floor(9.5) = 9, spacing 10.
            if (diff >= 10)
                _spacing = 1 + Math.Floor(diff / 10);
            else
                _spacing = Math.Abs(diff / 10);
             // The interval is reset to 10 on every statistics load, overriding the field default
             // of 5 and any earlier user value.
             _interval = 10;
        }
    }
}
