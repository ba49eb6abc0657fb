/*
 * Holds the linear-stretch settings of a color transform: the data-transform choice, the band-pass
 * flag, the clip-to-transparent flag, the cutoff type and the band-pass limits. It also holds the
 * raster statistics used to translate limit values when the cutoff type changes. The constructor
 * fills both selectors from their enums and hooks the limits' ValueConverter to ConvertValue.
 * AttachPropertyChangedHandlers must be called for changes in the child objects to surface as
 * changes of this object. A change of the cutoff selector then flows to this object's
 * BreakCutOffType notification and on to BandpassLimits.BandPassCutOffType, which can call
 * ConvertValue. SetStatistics loads the statistics from a raster file and sets the limit
 * boundaries.
 */
#region DLLImports

using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using TeltaTro.RasterEngine.Models;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.Models;
using TeltaTro.RasterEngine.UI.Resources;

#endregion DLLImports

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// Used in Common, WaterLevel and LandWater transforms
    /// </summary>
    public class TransformColorVm : NotifyPropertyBase
    {
        #region Data Members

        private bool _isBandPassApplied;
        private bool _isClipLimitToTransparent;

        private BandpassCutOff _bandpassLimits;
        private Statistics _statisticsInfo;
        /// <summary>
        /// Selector of cutoff types, built from the BreakType enum.
        /// </summary>
        private readonly KeyValueSelectorVm<string, int> _bandPassCutoffType = new KeyValueSelectorVm<string, int>();

        private readonly KeyValueSelectorVm<string, int> _rgbDataTransforms = new KeyValueSelectorVm<string, int>();

        /// <summary>
        /// Set to true only while this class changes properties as part of one larger update; it is
        /// exposed through IsMultiplePropertyChange.
        /// </summary>
        private bool _isMultiplePropertyChange;
        private RenderComponent _transformType;
        #endregion Data Members

        #region Constructors

        public TransformColorVm(RenderComponent transformType)
        {
            _transformType = transformType;
            // Each enum member becomes a pair of its localized display text, looked up by member
            // name, and its integer value.
            var map = Enum.GetValues(typeof(RGBDataTransformTypes)).Cast<Enum>().
                Select(e => new KeyValuePair<string, int>(Strings.ResourceManager.GetString(e.ToString()), Convert.ToInt32(e)));
            _rgbDataTransforms.SetValue(map);
            var maps = Enum.GetValues(typeof(BreakType)).Cast<Enum>().
                Select(e => new KeyValuePair<string, int>(Strings.ResourceManager.GetString(e.ToString()), Convert.ToInt32(e)));
            _bandPassCutoffType.SetValue(maps);
            // Limits are constructed with true for every transform type except Common.
            _bandpassLimits = new BandpassCutOff(!(_transformType == RenderComponent.Common));
            // The limits call back into ConvertValue with a value, the previous cutoff type and
            // the new one.
            _bandpassLimits.ValueConverter = new Func<double, BreakType, BreakType, double>(this.ConvertValue);
            // Removing the handler before adding it ensures it is attached only once.
            this.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(TransformColorVm_PropertyChanged);
            this.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(TransformColorVm_PropertyChanged);
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Gets the value to be set to Data Transformation based on the spinner values.
        /// </summary>
        [LocalizedCategory("ColorTool_LinearStretchOptions"), System.ComponentModel.Browsable(true)]
        [LocalizedDescription("ColorTool_DataTransformationDescription")]
        [LocalizedDisplayName("ColorTool_DataTransformation")]
        public KeyValueSelectorVm<string, int> RGBDataTransforms
        {
            get
            {
                return _rgbDataTransforms;
            }
        }

        [LocalizedCategory("ColorTool_LinearStretchOptions"), System.ComponentModel.Browsable(true)]
        [LocalizedDescription("ColorTool_BandPassDescription")]
        [LocalizedDisplayName("ColorTool_BandPass")]
        [PropertyId("ID_RGB_IsBandPassApplied")]
        public bool IsBandPassApplied
        {
            get
            {
                return _isBandPassApplied;
            }
            set
            {
                // Every assignment raises a notification, even when the value is unchanged.
                _isBandPassApplied = value;
                NotifyPropertyChanged(() => IsBandPassApplied);
            }
        }

        [LocalizedCategory("ColorTool_LinearStretchOptions"), System.ComponentModel.Browsable(true)]
        [LocalizedDescription("ColorTool_TransparentDescription")]
        [LocalizedDisplayName("ColorTool_Transparent")]
        [PropertyId("ID_RGB_IsLimitTransparent")]
        public bool IsClipLimitToTransparent
        {
            get
            {
                return _isClipLimitToTransparent;
            }
            set
            {
                _isClipLimitToTransparent = value;
                NotifyPropertyChanged(() => IsClipLimitToTransparent);
            }
        }

        [LocalizedCategory("ColorTool_LinearStretchOptions"), System.ComponentModel.Browsable(true)]
        [LocalizedDescription("ColorTool_CutoffsSpecsDescription")]
        [LocalizedDisplayName("ColorTool_CutoffsSpecs")]
        [PropertyId("ID_RGB_CutOffType")]
        public KeyValueSelectorVm<string, int> BreakCutOffType
        {
            get
            {
                return _bandPassCutoffType;

            }
        }

        /// <summary>
        /// Gets or sets the BandpassLimit value.
        /// </summary>
        [LocalizedCategory("ColorTool_LinearStretchOptions"), System.ComponentModel.Browsable(true)]
        [LocalizedDescription("ColorTool_BandpassLimits_Description")]
        [LocalizedDisplayName("ColorTool_BandpassLimits")]
        [PropertyId("ID_RGB_BandpassLimits")]
        public BandpassCutOff BandpassLimits
        {
            get
            {
                return _bandpassLimits;
            }
            // A newly assigned instance carries no ValueConverter or change handler from this
            // class unless the caller sets them and AttachPropertyChangedHandlers runs again.
            set
            {
                _bandpassLimits = value;
                NotifyPropertyChanged("BandpassLimits");
            }
        }

        [System.ComponentModel.Browsable(false)]
        public Statistics StatisticsInfo
        {
            get
            {
                return _statisticsInfo;
            }
            set
            {
                // These statistics are what ConvertValue uses for min, max and histogram bins;
                // SetStatistics writes the field directly.
                _statisticsInfo = value;
                NotifyPropertyChanged("StatisticsInfo");
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool IsMultiplePropertyChange
        {
            get
            {
                return _isMultiplePropertyChange;
            }
            set
            {
                _isMultiplePropertyChange = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public RenderComponent TransformType
        {
            get
            {
                return _transformType;
            }
        }

        /// <summary>
        /// Forwards change events of the cutoff selector, the limits and the transform selector as
        /// changes of BreakCutOffType, BandpassLimits and RGBDataTransforms. Each handler is
        /// removed before being added, so repeated calls leave a single subscription.
        /// </summary>
        public void AttachPropertyChangedHandlers()
        {
            _bandPassCutoffType.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(BandPassCutoffType_PropertyChanged);
            _bandPassCutoffType.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(BandPassCutoffType_PropertyChanged);
            _bandpassLimits.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(BandPassLimits_PropertyChanged);
            _bandpassLimits.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(BandPassLimits_PropertyChanged);
            _rgbDataTransforms.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(RGBDataTransform_PropertyChanged);
            _rgbDataTransforms.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(RGBDataTransform_PropertyChanged);
        }

        void BandPassCutoffType_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(() => BreakCutOffType);
        }

        void BandPassLimits_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(() => BandpassLimits);
        }
        /// <summary>
        /// Performs the task of change spinner controls based on Value selected from Data Transformation Controll.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void RGBDataTransform_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Choosing direct mapping turns band pass off, with the multiple-change flag raised
            // around that change.
            if (((RGBDataTransformTypes)_rgbDataTransforms.SelectedValue.Value).Equals(RGBDataTransformTypes.DirectMapping))
            {
                _isMultiplePropertyChange = true;
                IsBandPassApplied = false;
                _isMultiplePropertyChange = false;
            }

            NotifyPropertyChanged(() => RGBDataTransforms);
        }

        void TransformColorVm_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Reacts to this object's own BreakCutOffType notification, which
            // BandPassCutoffType_PropertyChanged raises when the selector changes. It pushes the
            // selected type into the limits.
            if (e.PropertyName.Equals("BreakCutOffType"))
            {
                _isMultiplePropertyChange = true;
                BandpassLimits.BandPassCutOffType = (BreakType)BreakCutOffType.SelectedValue.Value;
                _isMultiplePropertyChange = false;
            }
        }

        /// <summary>
        /// Translates a limit value between the Absolute, Percentage and Percentile cutoff types.
        /// Percentage is a fraction of the min-to-max range, and percentile values are compared
        /// with bin CumulativeCount. The value is returned unchanged when no statistics are loaded
        /// or the types are equal.
        /// </summary>
        private double ConvertValue(double value, BreakType previousCutOffType, BreakType newCutOffType)
        {
            double retVlaue = value;
            if (_statisticsInfo == null)
            {
                return retVlaue;
            }
            if (previousCutOffType == newCutOffType)
            {
                return retVlaue;
            }
            
            var diff = _statisticsInfo.Max - _statisticsInfo.Min;
            switch (previousCutOffType)
            {
                case BreakType.Absolute:
                    // From Absolute, values at or below Min give 0 and values at or above Max give
                    // 1, whatever the target type.
                    if (value <= _statisticsInfo.Min)
                    {
                        return 0;
                    }
                    else if (value >= _statisticsInfo.Max)
                    {
                        return 1;
                    }
                    else
                    {
                        var histogram = _statisticsInfo.EwHistogram.First(x => x.Contains(value));
                        switch (newCutOffType)
                        {
                            case BreakType.Percentage:
                                // Uses the midpoint of the containing bin as a fraction of the
                                // range; with Min 0, Max 200 and value 57 in the bin from 50 to
                                // 60, the result is (55 − 0) / 200 = 0.275.
                                retVlaue = ((histogram.BinTopValue + histogram.BinBottomValue) / 2 - _statisticsInfo.Min) / diff;
                                break;
                            case BreakType.Percentile:
                                retVlaue = histogram.CumulativeCount;
                                break;
                        }
                    }
                    break;
                case BreakType.Percentage:
                    switch (newCutOffType)
                    {
                        case BreakType.Absolute:
                            if(value <= 0)
                            {
                                return _statisticsInfo.Min;
                            }
                            else if (value >= 1)
                            {
                                return _statisticsInfo.Max;
                            }
                            else
                            {
                                // Linear mapping onto the range; 0.25 with Min 0 and Max 200 gives
                                // 50.
                                retVlaue = (value * diff) + _statisticsInfo.Min;
                            }
                            break;
                        case BreakType.Percentile:
                            if (value <= 0)
                            {
                                return 0;
                            }
                            else if (value >= 1)
                            {
                                return 1;
                            }
                            else
                            {
                                // The fraction is first turned into an absolute value so that the
                                // bin containing it can supply its cumulative count.
                                double absoluteVal = (value * diff) + _statisticsInfo.Min;
                                var histogram = _statisticsInfo.EwHistogram.First(x => x.Contains(absoluteVal));
                                retVlaue = histogram.CumulativeCount;
                            }
                            break;
                    }
                    break;
                case BreakType.Percentile:
                    switch (newCutOffType)
                    {
                        case BreakType.Absolute:
                            if (value <= 0)
                            {
                                return _statisticsInfo.Min;
                            }
                            else if (value >= 1)
                            {
                                return _statisticsInfo.Max;
                            }
                            else
                            {
                                // Takes the first bin whose cumulative count exceeds the value and
                                // returns that bin's midpoint.
                                var histogram = _statisticsInfo.EwHistogram.First(x => (x.CumulativeCount > value));
                                retVlaue = (histogram.BinTopValue + histogram.BinBottomValue) / 2;
                            }
                           
                            break;
                        case BreakType.Percentage:
                            if (value <= 0)
                            {
                                return 0;
                            }
                            else if (value >= 1)
                            {
                                return 1;
                            }
                            else
                            {
                                var histogram = _statisticsInfo.EwHistogram.First(x => (x.CumulativeCount > value));
                                // Same bin choice as the Absolute case, with the midpoint then
                                // expressed as a fraction of the range.
                                retVlaue = ((histogram.BinTopValue + histogram.BinBottomValue) / 2 - _statisticsInfo.Min) / diff;

                            }
                            break;
                    }
                    break;
                default:
                    break;
            }
            return retVlaue;
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Opens the raster file and reads full statistics for the given field and band at
        /// resolution 0. If those come back with less than full statistics, it picks a resolution
        /// with SelectStatsResolution and reads again with true as the fifth argument. It then sets
        /// the limit boundaries to the statistics' min and max.
        /// </summary>
        public void SetStatistics(string fileName, uint fieldId, uint bandId, bool isSetBandPassToDefault = false)
        {
            IRasterDataset ds = null;
            int resId = 0;
            try
            {
                RasterOpenArgs args = new RasterOpenArgs();
                args.AccessMode = RasterAccessMode.Read;
                args.CacheMode = RasterCacheMode.FileBacked;

                ds = RasterDatasetFactory.Open(fileName, null);
                _statisticsInfo = ds.GetStatistics(fieldId, bandId, 0, RasterStatisticsMode.Full,
                    false, uint.MaxValue, null);

                if (_statisticsInfo.StatsMode < RasterStatisticsMode.Full)
                {
                    resId = SelectStatsResolution(ds, (int)fieldId);
                    _statisticsInfo = ds.GetStatistics(fieldId, bandId, resId,
                        RasterStatisticsMode.Full, true, uint.MaxValue, null);
                }
                // The boundary update is flagged as part of a multiple-property change.
                _isMultiplePropertyChange = true;
                this.BandpassLimits.SetBandPassBoundaryValue(StatisticsInfo.Min, StatisticsInfo.Max, isSetBandPassToDefault);
                _isMultiplePropertyChange = false;
            }
            catch(Exception ex)
            {
                // Errors are logged and not rethrown; _statisticsInfo keeps whatever was last
                // assigned before the failure.
                LogUtil.WriteLog(ex);
               
            }
            finally
            {
                // The dataset is closed on every path, including after an exception.
                if (ds != null)
                {
                    ds.Close(null);
                }
            }
        }

        /// <summary>
        /// Scans levels from the highest index down to 0 and returns the first one whose bounding
        /// box covers at least 1048576 (1024 × 1024) cells, or 0 if none does. For example, with
        /// level areas of 16,000,000, 4,000,000 and 1,000,000 at indices 0, 1 and 2, level 2 is too
        /// small and level 1 is returned.
        /// </summary>
        int SelectStatsResolution(IRasterDataset ds, int fieldId, int eventId = 0)
        {
            int startLvl = 0;
            // With no levels this is −1, the loop does not run, and 0 is returned.
            var endLvl = ds.Info.FieldInfo[fieldId].EventInfo[eventId].LevelInfo.Count - 1;
            for (var level = endLvl; level >= startLvl; level--)
            {
                long W = ds.Info.FieldInfo[fieldId].EventInfo[eventId].LevelInfo[level].BoundingBox.XMax -
                    ds.Info.FieldInfo[fieldId].EventInfo[eventId].LevelInfo[level].BoundingBox.XMin; // width of data
                long H = ds.Info.FieldInfo[fieldId].EventInfo[eventId].LevelInfo[level].BoundingBox.YMax -
                    ds.Info.FieldInfo[fieldId].EventInfo[eventId].LevelInfo[level].BoundingBox.YMin; // height of data
                // Width and height are longs, so their product is computed in 64-bit arithmetic.
                if ((W * H) >= 1048576)
                { return level; }
            }
            return 0;
        }
        #endregion Private Methods
    }
}
