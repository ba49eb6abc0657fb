/*
 * One interval row in a classification: lower and upper limits, a new value, and a color, all
 * bindable. The row starts valid, and the bound properties raise change notifications for the
 * view.
 */
using System.Windows.Media;

namespace TeltaTro.RasterEngine.UI.Models
{
    public class IntervalLine : ViewModels.BaseIntervalItem
    {
        private decimal _lowerLimit;
        private decimal _upperLimit;
        private Color _color;

        public IntervalLine()
        {
            LowerLimitIsValid = true;
            UpperLimitIsValid = true;
            IsIntervalLineValid = true;
        }
        /// <summary>
        /// LowerLimit, UpperLimit and ColorValue notify on every set, even when the value is
        /// unchanged. NewValue notifies only when the value differs.
        /// </summary>
        public decimal LowerLimit
        {
            get
            {
                return _lowerLimit;
            }
            set
            {
                _lowerLimit = value;

                NotifyPropertyChanged("LowerLimit");
            }
        }

        public decimal UpperLimit
        {
            get
            {
                return _upperLimit;
            }
            set
            {
                _upperLimit = value;
                NotifyPropertyChanged("UpperLimit");
            }
        }

        private decimal newValue;
        public decimal NewValue
        {
            get
            {
                return newValue;
            }
            set
            {
                if (newValue != value)
                {
                    newValue = value;
                    NotifyPropertyChanged("NewValue");
                }
            }
        }

        public string NewClassName { get; set; } // This is hidden value for internal use

        public Color ColorValue
        {
            get
            {
                return _color;
            }
            set
            {
                _color = value;

                NotifyPropertyChanged("ColorValue");
            }
        }
        /// <summary>
        /// ClassifiedColorValue and ClassifiedNewValue raise no notification, so a view bound to
        /// them will not refresh when they change.
        /// </summary>
        public Color ClassifiedColorValue { get; set; }
        public decimal ClassifiedNewValue { get; set; }
    }
}
