/*
 * Holds one row of a break table: its interval bounds, statistics, display text and color. Every
 * public setter reports its own name through NotifyPropertyChanged. The row listens to its own
 * PropertyChanged and re-raises only ColorValue changes as BreakTablePropertyChanged, passing
 * itself so a listener can tell which row changed. Count and Percent are read-only and change only
 * together through SetCountAndPercent, which also rebuilds CountToDisplay. The two save classes
 * keep just the minimum value, the break type and each interval's value and color.
 */
using TeltaTro.RasterEngine.Models;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Media;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// ViewModel class for Break Tabl Item
    /// </summary>
    public class BreakTableDisplayFields : BaseIntervalItem
    {
        #region Events...
        public event BreakTableChangedEventHandler BreakTablePropertyChanged;
        public delegate void BreakTableChangedEventHandler(BreakTableDisplayFields brkTbl, string propertyName);
        #endregion Events
        
        #region Constructors...
        public BreakTableDisplayFields()
        {
            // Subscribing to its own PropertyChanged is what turns a ColorValue change into
            // BreakTablePropertyChanged.
            PropertyChanged += BreakTableDisplayFields_PropertyChanged;
            
            // A new row starts with all three validity flags true.
            LowerLimitIsValid = true;
            UpperLimitIsValid = true;
            IsIntervalLineValid = true;
        }
        #endregion Constructors

        #region Private properties
        private double _intervalValue;
        private double _minIntervalValue;
        private double _value;
        private double _percentage;
        private double _percentile;
        private string _countToDisplay;
        private double _area;
        private ulong _count;
        private double _percent;

        private Color _colorVal;
        #endregion Private properties

        #region Event handler
        private void BreakTableDisplayFields_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every property name other than "ColorValue" is ignored here.
            if(e.PropertyName.Equals("ColorValue"))
            {
                // The null check skips raising when no one has subscribed.
                if(BreakTablePropertyChanged!=null)
                {
                    BreakTablePropertyChanged(this, e.PropertyName);
                }                
            }            
        }
        #endregion Event handler 

        #region Public properties
        public double IntervalValue
        {
            get { return _intervalValue; }
            set
            {
                _intervalValue = value;
                NotifyPropertyChanged("IntervalValue");
            }
        }

        public double MinIntervalValue
        {
            get { return _minIntervalValue; }
            set
            {
                _minIntervalValue = value;
                NotifyPropertyChanged("MinIntervalValue");
            }
        }

        public double Value
        {
            get { return _value; }
            set
            {
                _value = value;
                NotifyPropertyChanged("Value");
            }
        }

        public double Percentage
        {
            // Only the returned value is rounded to two decimals, while the stored field keeps
            // full precision. For example, 12.3456 is stored as is and read back as 12.35.
            get { return System.Math.Round(_percentage, 2); }
            set
            {
                _percentage = value;
                NotifyPropertyChanged("Percentage");
            }
        }

        public double Percentile
        {
            get { return System.Math.Round(_percentile, 2); }
            set
            {
                _percentile = value;
                NotifyPropertyChanged("Percentile");
            }
        }

        public string CountToDisplay
        {
            get { return _countToDisplay; }
            set
            {
                _countToDisplay = value;
                NotifyPropertyChanged("CountToDisplay");
            }
        }

        public double Area
        {
            get { return _area; }
            set
            {
                _area = value;
                NotifyPropertyChanged("Area");
            }
        }

        /// <summary>
        /// Count and Percent have no setters and raise no notification themselves. Bindings see the
        /// change through CountToDisplay instead.
        /// </summary>
        public ulong Count
        {
            get
            {
                return _count;
            }
        }

        public double Percent
        {
            get
            {
                return _percent;
            }
        }
        #endregion Public properties

        public double prevBreakCumCount { get; set; }
        public double prevBreakCumPercent { get; set; }

        public double BinPercent { get; set; }

        public int ColorIndex { get; set; }

        public Color ColorValue
        {
            get
            {
                return _colorVal;
            }
            set
            {
                // Assigning the color the row already has raises nothing, so
                // BreakTablePropertyChanged is not repeated.
                if (value != _colorVal)
                {
                    _colorVal = value;
                    NotifyPropertyChanged("ColorValue");
                }
            }
        }
        
        /// <summary>
        /// Set Count and Percent values
        /// </summary>
        public void SetCountAndPercent(ulong count, double percent)
        {
            _count = count;
            _percent = percent;
            // The count is formatted invariantly and the percent with the current culture. For
            // example, count 1500 and percent 12.5 give "1500\t (12.5 %)", or "12,5" in a
            // comma-decimal culture.
            CountToDisplay = string.Format(CultureInfo.InvariantCulture, "{0}\t ({1} %)", _count, _percent.ToString("0.##", CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// Set the Interval Value
        /// </summary>
        public void SetIntervalValue(double intervalValue)
        {
            // Unlike the IntervalValue setter, this writes the field without
            // NotifyPropertyChanged, so bound views are not told of the change.
            _intervalValue = intervalValue;
        }        
    }

    /// <summary>
    /// Class fields for break interval save
    /// </summary>
    public class BreakIntervalSaveFields
    {
        /// <summary>
        /// Counts, percentages, area and validity flags are not part of this saved form.
        /// </summary>
        public double MinIntervalValue { get; set; }
        public BreakType SelectedBreakType { get; set; }
        public System.Collections.Generic.List<BreakIntervalSaveValues> BreakIntervalValues { get; set; }
    }

    /// <summary>
    /// Class fields for break interval save values
    /// </summary>
    public class BreakIntervalSaveValues
    {
        public double IntervalValue { get; set; }
        public System.Windows.Media.Color ColorValue { get; set; }
    }
}
