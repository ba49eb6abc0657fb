using System;
using System.ComponentModel;
using System.Windows.Input;
using TeltaTro.RasterEngine.Models;
using TeltaTro.RasterEngine.UI.Common.Commands;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// Viewmodel to represent the properties of Bandpass & Cut-off
    /// </summary>
    public class BandpassCutOff : NotifyPropertyBase
    {
        #region Private Members

        private double _lowerValue;
        private double _upperValue;
        private BreakType _bandPassCutOffType;
        /// <summary>
        /// Delegate for calculate bandpass limits
        /// </summary>
        public Func<double, BreakType, BreakType, double> ValueConverter = null;

        /// <summary>
        /// If set to true, the actual bandpass limit values are calculated during initial load
        /// </summary>
        private readonly bool _isCalculateBandpassLimitsModes;
        private string lowerValueToolTipText;
        private string upperValueToolTipText;
        private double _max;
        private double _min;
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="isCalculateLimitModes">Set to false to avoid bandpass limit calculations. Optional. The default value is true. </param>
        public BandpassCutOff(bool isCalculateLimitModes = true)
        {
            _isCalculateBandpassLimitsModes = isCalculateLimitModes;
            // Percentage and percentile modes default to the full 0–1 span. The absolute defaults
            // stay 0 until boundaries or values are set.
            LowerValuePercentage = 0.0d;
            LowerValuePercentile = 0.0d;
            UpperValuePercentage = 1.0d;
            UpperValuePercentile = 1.0d;

            // Removing first keeps the handler from being attached twice.
            PropertyChanged -= BandpassCutOff_PropertyChanged;
            PropertyChanged += BandpassCutOff_PropertyChanged;
        }

        #region Public Properties

        /// <summary>
        /// Gets or sets the Lower Value
        /// </summary>
        public double LowerValue
        {
            get { return _lowerValue; }
            set
            {
                // The mode caches are recomputed from the new value in the current type. If
                // ValueConverter is null, the caches keep their old values.
                _lowerValue = value;
                if (_isCalculateBandpassLimitsModes)
                {
                    PopulateLowerModeValues();
                }

                NotifyPropertyChanged("LowerValue");
            }
        }

        /// <summary>
        /// Gets or sets the Upper value
        /// </summary>
        public double UpperValue
        {
            get { return _upperValue; }
            set
            {
                _upperValue = value;
                if (_isCalculateBandpassLimitsModes)
                {
                    PopulateUpperModeValues();
                }
                NotifyPropertyChanged("UpperValue");
            }
        }

        /// <summary>
        /// Gets or sets the breaktype
        /// </summary>
        public BreakType BandPassCutOffType
        {
            get { return _bandPassCutOffType; }
            set
            {
                if (_bandPassCutOffType != value)
                {
                    _bandPassCutOffType = value;
                    NotifyPropertyChanged("BandPassCutOffType");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Max
        /// </summary>
        public double Max
        {
            get { return _max; }
            set { _max = value; NotifyPropertyChanged("Max"); }
        }

        /// <summary>
        /// Gets or sets the Min
        /// </summary>
        public double Min
        {
            get { return _min; }
            set { _min = value; NotifyPropertyChanged("Min"); }
        }

        /// <summary>
        /// Command to reset lower/upper cutoff values to default 
        /// </summary>
        [Browsable(false)]
        public ICommand ResetToDefaultCommand
        {
            get 
            {
                return _resetCommand ?? (_resetCommand = new RelayCommand((param) =>
                    {
                        if ((string)param == "L")
                        {
                            // In relative modes the defaults are 0 and 1. In absolute mode they
                            // are the band's Min and Max. Any parameter other than "L" or "U" does
                            // nothing, and a non-string parameter throws an invalid cast.
                            LowerValue = !BandPassCutOffType.Equals(BreakType.Absolute) ? 0.0 : Min;
                        }
                        else if ((string)param == "U")
                        {
                            UpperValue = !BandPassCutOffType.Equals(BreakType.Absolute) ? 1.0 : Max;
                        }
                    }));
            }
        }
     
        private ICommand _resetCommand;
        
        /// <summary>
        /// Tool tip for Lower Value
        /// </summary>
        public string LowerValueToolTipText
        {
            get { return lowerValueToolTipText; }
            set
            {
                if(lowerValueToolTipText != value)
                {
                    lowerValueToolTipText = value;
                    NotifyPropertyChanged("LowerValueToolTipText");
                }
            }
        }

        /// <summary>
        /// Tool tip for Upper value
        /// </summary>
        public string UpperValueToolTipText
        {
            get { return upperValueToolTipText; }
            set
            {
                if(upperValueToolTipText != value)
                {
                    upperValueToolTipText = value;
                    NotifyPropertyChanged("UpperValueToolTipText");
                }
            }
        }
        #endregion

        #region Mode Values
        /// <summary>
        /// Lower Value in Absolute type
        /// </summary>
        public double LowerValueAbs { get; private set; }

        /// <summary>
        /// Lower Value in Percentage type
        /// </summary>
        public double LowerValuePercentage { get; private set; }

        /// <summary>
        /// Lower Value in Percentile type
        /// </summary>
        public double LowerValuePercentile { get; private set; }

        /// <summary>
        /// Upper Value in Absolute type
        /// </summary>
        public double UpperValueAbs { get; private set; }

        /// <summary>
        /// Upper Value in Percentage type
        /// </summary>
        public double UpperValuePercentage { get; private set; }

        /// <summary>
        /// Upper Value in Percentile type
        /// </summary>
        public double UpperValuePercentile { get; private set; }
        #endregion

        #region Event Handlers

        /// <summary>
        /// On a type change, the backing fields are overwritten directly with the cached values for
        /// the new mode. This avoids the setters, which would recompute the caches by treating the
        /// old value as if it were in the new type.
        /// </summary>
        private void BandpassCutOff_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("BandPassCutOffType"))
            {
                switch (BandPassCutOffType)
                {
                    case BreakType.Absolute:
                        _lowerValue = LowerValueAbs;
                        _upperValue = UpperValueAbs;
                        break;
                    case BreakType.Percentage:
                        _lowerValue = LowerValuePercentage;
                        _upperValue = UpperValuePercentage;
                        break;
                    case BreakType.Percentile:
                        _lowerValue = LowerValuePercentile;
                        _upperValue = UpperValuePercentile;
                        break;
                }
                NotifyPropertyChanged(() => LowerValue);
                NotifyPropertyChanged(() => UpperValue);
            }            
        }
        #endregion

        #region Methods
        /// <summary>
        /// The value is converted from the current type into each of the three modes. For example,
        /// with Min 0, Max 200, a percentage lower value of 0.5 might yield 100 absolute.
        /// </summary>
        private void PopulateLowerModeValues()
        {
            if (ValueConverter != null)
            {
                LowerValueAbs = ValueConverter(_lowerValue, this.BandPassCutOffType, BreakType.Absolute);
                LowerValuePercentage = ValueConverter(_lowerValue, this.BandPassCutOffType, BreakType.Percentage);
                LowerValuePercentile = ValueConverter(_lowerValue, this.BandPassCutOffType, BreakType.Percentile);
            }
        }

        private void PopulateUpperModeValues()
        {
            if (ValueConverter != null)
            {
                UpperValueAbs = ValueConverter(_upperValue, this.BandPassCutOffType, BreakType.Absolute);
                UpperValuePercentage = ValueConverter(_upperValue, this.BandPassCutOffType, BreakType.Percentage);
                UpperValuePercentile = ValueConverter(_upperValue, this.BandPassCutOffType, BreakType.Percentile);
            }
        }

        
        /// <summary>
        /// Method to set bandpass value
        /// </summary>
        /// <param name="lowerLimit"></param>
        /// <param name="upperLimit"></param>
        public void SetBandPassValue(double lowerLimit, double upperLimit)
        {
            LowerValue = lowerLimit;
            UpperValue = upperLimit;
        }

        /// <summary>
        /// Method to set the initial bandpass boundary values
        /// </summary>
        /// <param name="lowerLimit">actual value</param>
        /// <param name="upperLimit">actual value</param>
        /// <param name="isSetToDefault"></param>
        public void SetBandPassBoundaryValue(double lowerLimit, double upperLimit, bool isSetToDefault = true)
        {
            Min = lowerLimit;
            Max = upperLimit;
            if (isSetToDefault)
            {
                if (BandPassCutOffType.Equals(BreakType.Absolute))
                {
                    // The fields are set directly, skipping the setters, so the caches are filled
                    // once below using the new Min and Max.
                    _lowerValue = Min;
                    _upperValue = Max;
                }
                else
                {
                    _lowerValue = 0.0d;
                    _upperValue = 1.0d;
                }
            }
            
            if (_isCalculateBandpassLimitsModes)
            {
                PopulateLowerModeValues();
                PopulateUpperModeValues();
            }
            else
            {
                // Without conversion, only the absolute caches are filled, from the boundaries.
                // The percentage and percentile caches keep the values from the constructor or
                // from earlier calls.
                LowerValueAbs = Min;
                UpperValueAbs = Max;
            }
            if (isSetToDefault)
            {
                // This re-reads the cached pair for the current type and raises change
                // notifications for LowerValue and UpperValue.
                BandpassCutOff_PropertyChanged(null, new PropertyChangedEventArgs("BandPassCutOffType"));
            }
        }
        #endregion
    }
}
