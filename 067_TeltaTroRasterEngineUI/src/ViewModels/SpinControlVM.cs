/*
 * Holds the state bound to a numeric spin control: the current value, the step size, the upper and
 * lower bounds and an error flag. Each setter stores a new value only when it differs from the old
 * one. Value is not clamped to Minimum and Maximum here, and it is not snapped to Increment.
 */
#region DLLImports

using System.Linq.Expressions;

using TeltaTro.RasterEngine.Models;
using TeltaTro.RasterEngine.Common;

#endregion DLLImports

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class SpinControlVM : NotifyPropertyBase
    {
        #region Data Members

        private decimal _initialValue;
        private decimal _increment;
        private decimal _maximum;
        private decimal _minimum;
        private bool _hasError;

        #endregion Data Members

        #region Constructors

        public SpinControlVM()
        {
            // Starting state is value 3, step 2, range 0 to 10001, with no error.
            Value = 3;
            Increment = 2;
            Maximum = 10001;
            Minimum = 0;
            HasError = false;
        }

        #endregion Constructors

        #region Properties
        /// <summary>
        /// Property to have the input value
        /// </summary>
        public decimal Value
        {
            get
            {
                return _initialValue;
            }
            set
            {
                // Setting the same value again raises no notification, so bindings are not
                // refreshed needlessly.
                if (_initialValue != value)
                {
                    _initialValue = value;
                    NotifyPropertyChanged("Value");
                }
            }
        }
        /// <summary>
        /// Property to have the incremental value
        /// </summary>
        public decimal Increment
        {
            get
            {
                return _increment;
            }
            set
            {
                if (_increment != value)
                {
                    _increment = value;
                    NotifyPropertyChanged("Increment");
                }
            }
        }

        public decimal Maximum
        {
            get
            {
                return _maximum;
            }
            set
            {
                if (_maximum != value)
                {
                    _maximum = value;
                    NotifyPropertyChanged("Maximum");
                }
            }
        }

        public decimal Minimum
        {
            get
            {
                return _minimum;
            }
            set
            {
                // Unlike the other setters, this one stores the new minimum without raising a
                // change notification.
                if (_minimum != value)
                {
                    _minimum = value;
                }
            }
        }

        /// <summary>
        /// The flag is only stored and announced; nothing in this class computes it from Value or
        /// the bounds.
        /// </summary>
        public bool HasError
        {
            get
            {
                return _hasError;
            }
            set
            {
                if (_hasError != value)
                {
                    _hasError = value;
                    NotifyPropertyChanged("HasError");
                }
            }
        }
        #endregion Properties
    }
}
