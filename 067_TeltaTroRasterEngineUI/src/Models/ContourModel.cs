using TeltaTro.RasterEngine.IO;
using System;

namespace TeltaTro.RasterEngine.UI.Models
{
    /// <summary>
    /// This class contains all the model informationa  to perform Contour operation.
    /// </summary>
    public class ContourModel
    {
        /// <summary>
        /// This property denotes the Interval value.
        /// </summary>
        uint _interval = 10;

        /// <summary>
        /// This property denotes the value of the Spaceing between contour lines.
        /// </summary>
        double _spacing = 100;

        /// <summary>
        /// This property returns Raster dataset of input raster document.
        /// </summary>
        public IRasterDataset RasterDataset => _rasterDataset;
        /// <summary>
        /// This property sets the contour inteval at which the line are drawn.
        /// Contour Intervals specify the incremental values at which to make cuts through the surface, 
        /// resulting in the generation of a single contour polyline at that value.
        /// </summary>
        public uint MajorIntervalAfterStore
        {
            get { return _majorIntervalAfterStore; }
            set { _majorIntervalAfterStore = value; }
        }

        /// <summary>
        /// This property denotes the Interval value 
        /// </summary>
        uint _majorIntervalAfterStore = 5;
       
        /// <summary>
        ///this property denotes the statistics of the given input raster document.
        /// </summary>
        Statistics statisticsInfo;
        /// <summary>
        /// This property returns the statistics of the raster document.
        /// </summary>
        public Statistics StatisticsInfo => statisticsInfo;

        /// <summary>
        /// This property denotes the rasterDataset of the given input raster document.
        /// </summary>
        IRasterDataset _rasterDataset;

        /// <summary>
        /// This property denotes the minimum value of the statistics of the input raster
        /// </summary>
        double _intervalMinValue;
        /// <summary>
        /// Sets the lowest resolution of the raster.
        /// </summary>
        int _lowestResolution;

        /// <summary>
        /// This property returns and sets the lowest resolution of the raster.
        /// </summary>
        public int LowestResolution
        {
            get { return _lowestResolution; }
            set { _lowestResolution = value; }
        }

        /// <summary>
        /// This property denotes the minimum value for the contour interval value.
        /// </summary>
        public double IntervalMinValue
        {
            get
            {
                return _intervalMinValue;
            }
            set
            {
                _intervalMinValue = value;
            }
        }
        /// <summary>
        /// This property denotes the maximum value for the contour interval value.
        /// </summary>
        double _intervalMaxValue;
        /// <summary>
        /// This property returns the maximum value for the contour interval value.
        /// </summary>
        public double IntervalMaxValue
        {
            get { return _intervalMaxValue; }
            set
            {
                _intervalMaxValue = value;
            }
        }/// <summary>
        /// This property denotes the maximum value for the contour interval or contour spacing.
        /// These two values will overload a same property _interval.
        /// If the IntervalTypeStore.Value is Contour Interval, then this property will be treated as the contour 
        /// interval value. Else it will be treated as the Contour spacing value.
        /// </summary>
        public uint IntervalValue
        {
            // A single stored value serves as either the contour interval or the contour spacing
            // count, depending on the interval type the user selected.
            get { return _interval; }
            set { _interval = value; }
        }
        /// <summary>
        /// This property denotes the create Major interval value.
        /// </summary>
        bool _createMajorIntervalStore;

        /// <summary>
        /// This property returns and sets the create Major interval value.
        /// </summary>
        public bool CreateMajorIntervalStore
        {
            get { return _createMajorIntervalStore; }
            set
            {
                _createMajorIntervalStore = value;
            }
        }
        /// <summary>
        /// This property denotes the Use color from source grid value.
        /// </summary>
        bool _useColorFromSrcGrid = true;

        /// <summary>
        /// This property returns and sets the  Use color from source grid value.
        /// </summary>
        public bool UseClrFromSrcGridStore
        {
            get { return _useColorFromSrcGrid; }

            set
            {
                _useColorFromSrcGrid = value;
            }
        }

        /// <summary>
        /// This property returns and sets the contour spacing value.
        /// Contour Spacing value specifies the distance between contour cuts. 
        /// Contour spacing helps to determine the number of contour intervals and thereby the locations of contour cuts.
        /// </summary>
        public double Spacing
        {
            get { return _spacing; }
            set { _spacing = value; }
        }
       
        /// <summary>
        /// The field denotes the kyValue of the contour interval
        /// </summary>
        ViewModels.KeyValueSelectorVm<string, byte> _intervalTypeStore;

        /// <summary>
        /// The property returns and sets the KeyValue type.
        /// KeyValue is used to populate the selection type of an interval.
        /// </summary>
        public ViewModels.KeyValueSelectorVm<string, byte> IntervalTypeStore
        {
            get => _intervalTypeStore;
            set => _intervalTypeStore = value;
        }

         int _intervalTypeSelectedIndex;

        /// <summary>
        /// This property returns and sets Interval selection property 
        /// </summary>
        public int IntervalTypeSelectedIndex
        {
            get { return _intervalTypeSelectedIndex; }
            set
            {
                _intervalTypeSelectedIndex = value;
            }
        }

        /// <summary>
        /// The property sets and gets method of Analysis operation .
        /// </summary>
        public ViewModels.Analysis.ContourMethods CurrentContourMethod { get; set; }

        ViewModels.ContourUIStyle _intervalStyleStore;

        /// <summary>
        /// This property returns and sets Color styles
        /// </summary>
        public ViewModels.ContourUIStyle IntervalStyleStore
        {
            get { return _intervalStyleStore; }
            set { _intervalStyleStore = value; }
        }

        ViewModels.ContourUIStyle _majorIntervalStyleStore;

        /// <summary>
        /// This property returns and sets contour Major inteval style. 
        /// </summary>
        public ViewModels.ContourUIStyle MajorIntervalStyleStore
        {
            get { return _majorIntervalStyleStore; }
            set { _majorIntervalStyleStore = value; }
        }

        private Models.Raster.Raster _selectedRaster;

        public Models.Raster.Raster SelectedRaster
        {
            get
            {
                return _selectedRaster;
            }
            set
            {
                _selectedRaster = value;
                // Assigning a raster immediately reopens the file and recomputes statistics,
                // min/max, spacing and the interval, discarding values the user set earlier. A
                // null raster throws here.
                InitRasterInfo();
            }
        }

     

        void InitRasterInfo()
        {
            // Always uses field 0 and band 0; multiband selection has to go through the
            // three-argument SetStatisticsInfo.
            SetStatisticsInfo(_selectedRaster.FileName);
        }
        /// <summary>
        /// This function takes an input raster file name
        /// </summary>
        /// <param name="fileName">The full path for the input raster </param>
        public ContourModel(string fileName)
        {
            // With an empty file name no statistics are loaded, so StatisticsInfo and
            // RasterDataset stay at their defaults until a raster is assigned.
            if (!string.IsNullOrEmpty(fileName))
                GetRasterStats(fileName, 0, 0);
            // The constructor sets the interval to 10 but leaves spacing at its field default of
            // 100; only SetStatisticsInfo recomputes spacing.
            _interval = 10;
        }

        /// <summary>
        /// This method sets raster stats 
        /// </summary>
        /// <param name="fileName">The full path for the input raster </param>
        /// <param name="fieldIndex">The index of the field with multiple fields</param>
        /// <param name="bandIndex">The index of the band within field</param>
        void GetRasterStats(string fileName, uint fieldIndex = 0, uint bandIndex = 0)
        {
            IRasterOpenArgs rasterOpenArgs = new RasterOpenArgs { CacheMode = RasterEngine.Common.RasterCacheMode.Direct };
            // The dataset is stored in a field and exposed through RasterDataset, but it is closed
            // at the end of this method. Callers receive a closed dataset.
            _rasterDataset = RasterDatasetFactory.Open(fileName, rasterOpenArgs);
            statisticsInfo = _rasterDataset.GetStatistics(fieldIndex, bandIndex, 0, RasterEngine.Common.RasterStatisticsMode.ComputedQuick, false, uint.MaxValue, null);
            // If the first quick pass reports Default mode, a second pass with the boolean flag
            // set to true replaces it; otherwise the first result is kept.
            statisticsInfo = (statisticsInfo.StatsMode == RasterEngine.Common.RasterStatisticsMode.Default) ? (_rasterDataset.GetStatistics(fieldIndex, bandIndex, 0, RasterEngine.Common.RasterStatisticsMode.ComputedQuick, true, uint.MaxValue, null)) : statisticsInfo;
            // The lowest resolution level is read per field only and does not depend on bandIndex.
            _lowestResolution = _rasterDataset.GetLowestResolutionLevel(fieldIndex);
            _intervalMinValue = statisticsInfo.Min;
            _intervalMaxValue = statisticsInfo.Max;
            _rasterDataset.Close(null);
        }
        /// <summary>
        /// This method calls internal GetStatisticsInfo function with default parameter
        /// </summary>
        /// <param name="fileName">The full path for the input raster </param>
        public void SetStatisticsInfo(string fileName)
        {
            SetStatisticsInfo(fileName, 0, 0);
        }

        /// <summary>
        /// This method Sets the GetStatisticsInfo for a custom band in case of  multiband raster.
        /// </summary>
        /// <param name="fileName">Raster file name</param>
        /// <param name="fieldIndex">For multiple band field set at which field</param>
        /// <param name="bandIndex">For Muliple field select band index</param>
        public void SetStatisticsInfo(string fileName, uint fieldIndex, uint bandIndex)
        {
            GetRasterStats(fileName, fieldIndex, bandIndex);
            double diff = statisticsInfo.Max - statisticsInfo.Min;
            // Example: min 100, max 350 gives diff 250, so spacing is 1 + 25 = 26. Below 10,
            // spacing is diff/10, so a flat raster gets spacing 0.
            if (diff >= 10)
                _spacing = 1 + Math.Floor(diff / 10);
            else
                _spacing = Math.Abs(diff / 10);
             _interval = 10;
        }

    }
}
