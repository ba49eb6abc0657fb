/*
 * Holds a minimum, maximum and current value for a view and raises a change notification through
 * NotifyPropertyBase only when one of them actually changes. Raising MinimumValue above
 * CurrentValue pulls CurrentValue up first, so listeners see CurrentValue change before
 * MinimumValue.
 */
using System;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class RangeVm : NotifyPropertyBase
    {
        public RangeVm() { }

        /// <summary>
        /// Sets the bounds straight into the fields, so no notification is raised and CurrentValue
        /// stays at zero even when zero lies outside the range.
        /// </summary>
        public RangeVm(double min, double max)
        {
            minVal = min;
            maxVal = max;
        }

        private double minVal;

        public double MinimumValue
        {
            get => minVal;
            set
            {
                // Math.Abs(a - b) > 0 holds for any two different values, so assigning the value
                // already stored raises nothing.
                if (Math.Abs(minVal - value) > 0)
                {
                    minVal = value;
                    // Clamps upward only: with min 0, current 3 and a new min of 5, CurrentValue
                    // becomes 5 before MinimumValue is announced.
                    if (CurrentValue < MinimumValue)
                        CurrentValue = MinimumValue;
                    NotifyPropertyChanged(nameof(MinimumValue));
                }
            }
        }

        private double currentValue;
        private double maxVal;

        public double MaximumValue
        {
            get => maxVal;
            set
            {
                if (Math.Abs(maxVal - value) > 0)
                {
                    maxVal = value;
                    NotifyPropertyChanged(nameof(MaximumValue));
                }
            }
        }

        /// <summary>The command the view runs when the user changes the value.</summary>
        public System.Windows.Input.ICommand ValueChangedCommand { get; set; }

        public double CurrentValue
        {
            get => currentValue;
            set
            {
                if (Math.Abs(currentValue - value) > 0)
                {
                    currentValue = value;
                    NotifyPropertyChanged(nameof(CurrentValue));
                }
            }
        }
    }
}
