/*
 * A view model for a "classify by interval" dialog. It holds the data range, the user's interval
 * bounds, a method selector, an interval value and the null-class settings, and exposes them as
 * property-grid-bindable properties. Changing the method selector reloads the interval value from
 * ClassificationData. The OK command stays disabled unless the minimum is below the maximum and
 * the value is nonzero. When OK runs, it copies the edits into the ClassificationModel and
 * rebuilds the class values through ClassificationManager if a boundary input changed.
 * ClassificationData must be assigned first, because the selector handler and OK both return early
 * while it is null.
 */
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.UI.Common.Commands;
using TeltaTro.RasterEngine.UI.Controls;
using TeltaTro.RasterEngine.UI.Models;
using TeltaTro.RasterEngine.UI.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// View for classifying dialogs specific to 'Classify by Interval' type of distribution.
    /// Contains the 'classic' user interface for classifying layers.
    /// </summary>
    /// <seealso cref="TeltaTro.RasterEngine.UI.ViewModels.EqualNumberIntervalsVm" />
    public class ClassifiedIntervalsVm : ValidatableViewModel
    {
        /// <summary>
        /// Backing fields for the data range, which is shown read-only in the grid. They are only
        /// set from outside and are never read by the classification logic here.
        /// </summary>
        private decimal _inputDataRangeMinimum;

        private decimal _inputDataRangeMaximum;

        /// <summary>
        /// Backing fields for the user-edited bounds. SetInputClassIntervalsMinMax writes them
        /// directly, bypassing validation and change notification.
        /// </summary>
        private decimal _inputClassIntervalsMinimum;

        private decimal _inputClassIntervalsMaximum;

        /// <summary>
        /// SelectedIndex 0 makes InputClassIntervalsValue a count of interval lines, and index 1
        /// makes it a per-interval value. The index is also stored as
        /// ClassificationData.SelectedMethod on OK.
        /// </summary>
        private KeyValueSelectorVm<string, int> _inputClassIntervalsMethod;

        /// <summary>
        /// Means either a count or a per-interval value, depending on the selected method. The
        /// setter rejects negatives, and CanApply rejects zero.
        /// </summary>
        private decimal _inputClassIntervalsValue;

        private NullValueClassVm _nullClassVm;

        private ClassificationModel _classificationData;

        /// <summary>
        /// Defaults to true. On OK it is copied both to UseNullValueForUnDefinedValue and to
        /// NullValueClassInfo.SetNullForUndefinedRange.
        /// </summary>
        private bool _useNullForUndefined = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="ClassifiedIntervalsVm"/> class.
        /// </summary>
        public ClassifiedIntervalsVm()
        {
            // Pairs each enum member's localized label with its integer value, using the member
            // name as the resource key. ResourceManager.GetString returns null for a name with no
            // resource entry, which would give that item a null label.
            var pairs = Enum.GetValues(typeof(SelectedMethodType))
                .Cast<object>()
                .Select(e => new KeyValuePair<string, int>(Strings.ResourceManager.GetString(Convert.ToString(e)), (int)e))
                .ToList();

            this._inputClassIntervalsMethod = new KeyValueSelectorVm<string, int>();
            // The handler is attached before SetValue, so populating the list can already raise
            // it. ClassificationData is still null here, so that first call returns without
            // touching InputClassIntervalsValue.
            this._inputClassIntervalsMethod.PropertyChanged += this.OnClassIntervalsMethod_PropertyChanged;
            this._inputClassIntervalsMethod.SetValue(pairs);
            // There is a single rule, keyed on the maximum property. The minimum setter also
            // validates under this key, so one error entry covers both bounds.
            this.validationHelper.AddRule("InputClassIntervalsMaximum", () => this.CheckMax());

            // Created eagerly so that SetIntervalsOk can always read the null value, label and
            // brush from it.
            _nullClassVm = new NullValueClassVm();
        }

        /// <summary>
        /// Runs on any property change of the selector, not only index changes. It reloads the
        /// value field from the model so that it matches the newly chosen method; an index other
        /// than 0 or 1 leaves the value as it is.
        /// </summary>
        private void OnClassIntervalsMethod_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (ClassificationData == null)
            {
                return;
            }

            if (_inputClassIntervalsMethod.SelectedIndex == 0)
            {
                // This goes through the public setter, so a negative count stored in the model
                // would throw ArgumentException here.
                InputClassIntervalsValue = ClassificationData.NumberofIntervalLines;
            }
            else if (_inputClassIntervalsMethod.SelectedIndex == 1)
            {
                InputClassIntervalsValue = ClassificationData.EachIntervalLineValue;
            }
        }

        /// <summary>
        /// Gets or sets the input data range minimum.
        /// </summary>
        /// <value>
        /// The input data range minimum.
        /// </value>
        [System.ComponentModel.Browsable(true)]
        [LocalizedCategory(nameof(Strings.Category_ClassifiedInputDataRange))]
        [LocalizedDescription(nameof(Strings.Classified_InputDataRange_Minimum_Description))]
        [LocalizedDisplayName(nameof(Strings.Classified_InputDataRange_Minimum))]
        [ReadOnly(true)]
        public decimal InputDataRangeMinimum
        {
            get => this._inputDataRangeMinimum;
            set
            {
                this._inputDataRangeMinimum = value;
                NotifyPropertyChanged(nameof(InputDataRangeMinimum));
            }
        }

        /// <summary>
        /// Gets or sets the input data range maximum.
        /// </summary>
        /// <value>
        /// The input data range maximum.
        /// </value>
        [System.ComponentModel.Browsable(true)]
        [LocalizedCategory(nameof(Strings.Category_ClassifiedInputDataRange))]
        [LocalizedDescription(nameof(Strings.Classified_InputDataRange_Maximum_Description))]
        [LocalizedDisplayName(nameof(Strings.Classified_InputDataRange_Maximum))]
        [ReadOnly(true)]
        public decimal InputDataRangeMaximum
        {
            get => this._inputDataRangeMaximum;
            set
            {
                this._inputDataRangeMaximum = value;
                NotifyPropertyChanged(nameof(InputDataRangeMaximum));
            }
        }

        /// <summary>
        /// Gets or sets the input class intervals minimum.
        /// </summary>
        /// <value>
        /// The input class intervals minimum.
        /// </value>
        [System.ComponentModel.Browsable(true)]
        [LocalizedCategory(nameof(Strings.Category_ClassifiedInputClassIntervals))]
        [LocalizedDescription(nameof(Strings.Classified_InputClassIntervals_Minimum_Description))]
        [LocalizedDisplayName(nameof(Strings.Classified_InputClassIntervals_Minimum))]
        [ErrorMessage(nameof(Strings.ErrorMessage_InvalidNumber))]
        public decimal InputClassIntervalsMinimum
        {
            get => this._inputClassIntervalsMinimum;
            set
            {
                // The rule compares both bounds, so moving the minimum can make or clear the
                // maximum's error. For example, with the maximum at 5, setting the minimum to 10
                // makes CheckMax fail. Notifying Maximum lets the view re-read that error state.
                this._inputClassIntervalsMinimum = value;
                validationHelper.Validate(nameof(InputClassIntervalsMaximum));
                NotifyPropertyChanged(nameof(InputClassIntervalsMinimum));
                NotifyPropertyChanged(nameof(InputClassIntervalsMaximum));
            }
        }

        /// <summary>
        /// Gets or sets the input class intervals maximum.
        /// </summary>
        /// <value>
        /// The input class intervals maximum.
        /// </value>
        [System.ComponentModel.Browsable(true)]
        [LocalizedCategory(nameof(Strings.Category_ClassifiedInputClassIntervals))]
        [LocalizedDescription(nameof(Strings.Classified_InputClassIntervals_Maximum_Description))]
        [LocalizedDisplayName(nameof(Strings.Classified_InputClassIntervals_Maximum))]
        [ErrorMessage(nameof(Strings.ErrorMessage_InvalidNumber))]
        public decimal InputClassIntervalsMaximum
        {
            get => this._inputClassIntervalsMaximum;
            set
            {
                this._inputClassIntervalsMaximum = value;
                // Validation runs before the notification so that the error state is already
                // current when bindings re-read the property.
                validationHelper.Validate(nameof(InputClassIntervalsMaximum));
                NotifyPropertyChanged(nameof(InputClassIntervalsMaximum));
            }
        }

        /// <summary>
        /// Gets or sets the input class intervals method.
        /// </summary>
        /// <value>
        /// The input class intervals method.
        /// </value>
        [System.ComponentModel.Browsable(true)]
        [LocalizedCategory(nameof(Strings.Category_ClassifiedInputClassIntervals))]
        [LocalizedDescription(nameof(Strings.Classified_InputClassIntervals_Method_Description))]
        [LocalizedDisplayName(nameof(Strings.Classified_InputClassIntervals_Method))]
        public KeyValueSelectorVm<string, int> InputClassIntervalsMethod
        {
            get => this._inputClassIntervalsMethod;
            set
            {
                this._inputClassIntervalsMethod = value;
                NotifyPropertyChanged(nameof(InputClassIntervalsMethod));
            }
        }

        /// <summary>
        /// Gets or sets the input class intervals value.
        /// </summary>
        /// <value>
        /// The input class intervals value.
        /// </value>
        [System.ComponentModel.Browsable(true)]
        [LocalizedCategory(nameof(Strings.Category_ClassifiedInputClassIntervals))]
        [LocalizedDescription(nameof(Strings.Classified_InputClassIntervals_Value_Description))]
        [LocalizedDisplayName(nameof(Strings.Classified_InputClassIntervals_Value))]
        [ErrorMessage(nameof(Strings.ErrorMessage_InvalidNumber))]
        public decimal InputClassIntervalsValue
        {
            get => this._inputClassIntervalsValue;
            set
            {
                // Zero is accepted here, but CanApply keeps OK disabled while the value is zero.
                if (value < 0)
                {
                    throw new ArgumentException(Strings.ResourceManager.GetString("Classified_Options_Invalid_value"));
                }
                this._inputClassIntervalsValue = value;

                NotifyPropertyChanged(nameof(InputClassIntervalsValue));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether NoData values are replaced by nulls for calculations
        /// </summary>
        /// <value>
        ///   <c>true</c> if [use null for undefined]; otherwise, <c>false</c>.
        /// </value>
        [System.ComponentModel.Browsable(true)]
        [LocalizedCategory(nameof(Strings.Category_ClassifiedInputClassIntervals))]
        [LocalizedDescription(nameof(Strings.Classified_UseNullForUndefined_Description))]
        [LocalizedDisplayName(nameof(Strings.Classified_UseNullForUndefined))]
        [PropertyId("ID_ClassifiedUseNullForUndefined")]
        public bool UseNullForUndefined
        {
            get => this._useNullForUndefined;
            set
            {
                this._useNullForUndefined = value;
                NotifyPropertyChanged(nameof(UseNullForUndefined));
            }
        }

        /// <summary>
        /// Gets or sets the null value class vm.
        /// </summary>
        /// <value>
        /// The null value class vm.
        /// </value>
        [System.ComponentModel.Browsable(true)]
        [LocalizedCategory(nameof(Strings.Category_ClassifiedInputClassIntervals))]
        [LocalizedDescription(nameof(Strings.Classified_DefineNullClassValues_Description))]
        [LocalizedDisplayName(nameof(Strings.Classified_DefineNullClassValues))]
        [CustomTypeEditor(null, ItemDisplayPanelType.NullValueClassVm)]
        [PropertyId("ID_ClassifiedDefineNullClassValues")]
        public NullValueClassVm NullClassVm
        {
            get => this._nullClassVm;
            set
            {
                _nullClassVm = value;
                NotifyPropertyChanged(nameof(this.NullClassVm));
            }
        }

        /// <summary>
        /// Gets or sets the classification data.
        /// </summary>
        /// <value>
        /// The classification data.
        /// </value>
        [System.ComponentModel.Browsable(false)]
        public ClassificationModel ClassificationData
        {
            get => _classificationData;
            set
            {
                // Assigning new data does not reload InputClassIntervalsValue; only a selector
                // change does. SetIntervalsOk reassigns this property with the generator's result.
                _classificationData = value;

                NotifyPropertyChanged(nameof(this.ClassificationData));
            }
        }

        /// <summary>
        /// Sets the input class intervals minimum maximum.
        /// </summary>
        /// <param name="minValue">The minimum value.</param>
        /// <param name="maxValue">The maximum value.</param>
        public void SetInputClassIntervalsMinMax(decimal minValue, decimal maxValue)
        {
            // No validation and no change notification run here, so bound views do not learn of
            // these values until something else raises PropertyChanged for them.
            this._inputClassIntervalsMinimum = minValue;
            this._inputClassIntervalsMaximum = maxValue;
        }

        #region GenerateOkCommand


        private ICommand _setIntervalsOkCommand;

        /// <summary>
        /// Gets the set intervals ok command.
        /// </summary>
        /// <value>
        /// The set intervals ok command.
        /// </value>
        [System.ComponentModel.Browsable(false)]
        public ICommand SetIntervalsOkCommand
        {
            // Created once on first access. CanApply acts as the can-execute predicate, so the
            // bound OK button follows the current bounds and value.
            get => this._setIntervalsOkCommand ?? (this._setIntervalsOkCommand = new RelayCommand(param => this.SetIntervalsOk(), param => this.CanApply()));
        }

        #endregion GenerateOkCommand

        #region GenerateCancelledCommand

        private ICommand _setIntervalsCancelledCommand;

        /// <summary>
        /// Gets the set interval cancel command.
        /// </summary>
        /// <value>
        /// The set interval cancel command.
        /// </value>
        [System.ComponentModel.Browsable(false)]
        public ICommand SetIntervalsCancelledCommand
        {
            // The cancel action is empty, so any edits already made to this view model's
            // properties remain as they are.
            get => this._setIntervalsCancelledCommand ?? (this._setIntervalsCancelledCommand = new RelayCommand(param => this.SetIntervalsCancelled(), null));
        }
        #endregion GenerateCancelledCommand

        /// <summary>
        /// Applies the interval settings to the classification data.
        /// </summary>
        private void SetIntervalsOk()
        {
            // Records whether a boundary-affecting input changed. The null-value flag and the
            // null-class fields do not set it, so editing only those updates the model without
            // regenerating the class values.
            var updateClassification = false;
            if (ClassificationData == null)
            {
                return;
            }

            // A fresh manager is created for each OK, constructed with a null argument, and used
            // only for the generator call below.
            var classificationManager = new ClassificationManager(null);

            if (ClassificationData.UserDefinedIntervalMin != InputClassIntervalsMinimum)
            {
                ClassificationData.UserDefinedIntervalMin = InputClassIntervalsMinimum;
                updateClassification = true;
            }

            if (ClassificationData.UserDefinedIntervalMax != InputClassIntervalsMaximum)
            {
                ClassificationData.UserDefinedIntervalMax = InputClassIntervalsMaximum;
                updateClassification = true;
            }

            // Compares the selector position with the model's stored method, so switching methods
            // alone forces regeneration.
            if (ClassificationData.SelectedMethod != InputClassIntervalsMethod.SelectedIndex)
            {
                ClassificationData.SelectedMethod = InputClassIntervalsMethod.SelectedIndex;
                updateClassification = true;
            }

            if (ClassificationData.UseNullValueForUnDefinedValue != UseNullForUndefined)
            {
                ClassificationData.UseNullValueForUnDefinedValue = UseNullForUndefined;

            }

            // Ensures the null-class info exists before its members are written below.
            if (ClassificationData.NullValueClassInfo == null)
            {
                ClassificationData.NullValueClassInfo = new UndefinedClassInfo();
            }

            ClassificationData.NullValueClassInfo.SetNullForUndefinedRange = UseNullForUndefined;
            ClassificationData.NullValueClassInfo.UndefinedValue = _nullClassVm.NullValue;
            ClassificationData.NullValueClassInfo.UndefinedClassLabel = _nullClassVm.NullValueLabel;
            // The brush is expected to be a SolidColorBrush. Its ARGB channels are copied one by
            // one into a System.Drawing.Color for the model.
            var brush = _nullClassVm.NullValueColorBrush as System.Windows.Media.SolidColorBrush;
            ClassificationData.NullValueClassInfo.UndefinedClassColor = System.Drawing.Color.FromArgb(brush.Color.A, brush.Color.R, brush.Color.G, brush.Color.B);
            // Count method. For example, a value of 5 against a model with NumberofIntervalLines 5
            // and five lines skips regeneration unless a bound or the method changed.
            if (InputClassIntervalsMethod.SelectedIndex == 0)
            {
                // Also checking the existing line count forces regeneration when the model's lines
                // disagree with the requested count. For example, a request of 5 with only 4 lines
                // present regenerates.
                if (ClassificationData.NumberofIntervalLines != InputClassIntervalsValue
                    || ClassificationData.IntervalLines.Count != InputClassIntervalsValue)
                {
                    ClassificationData.NumberofIntervalLines = InputClassIntervalsValue;
                    updateClassification = true;
                }

                if (updateClassification)
                {
                    // The generator's result replaces ClassificationData through its setter, which
                    // raises a change notification.
                    ClassificationData = classificationManager.GenerateClassValuesByEqualCount(ClassificationData);
                }
            }

            // This is a separate if rather than an else. The index cannot change during this
            // method, so at most one of the two branches runs.
            if (InputClassIntervalsMethod.SelectedIndex == 1)
            {
                // The per-interval value is compared against the line count as well. For example,
                // a value of 2.5 with 4 existing lines always differs, so every OK in this mode
                // regenerates unless the count happens to equal the value.
                if (ClassificationData.EachIntervalLineValue != InputClassIntervalsValue
                    || ClassificationData.IntervalLines.Count != InputClassIntervalsValue)
                {
                    ClassificationData.EachIntervalLineValue = InputClassIntervalsValue;
                    updateClassification = true;
                }

                if (updateClassification)
                {
                    ClassificationData = classificationManager.GenerateClassValuesByEqualInterval(ClassificationData);
                    // Writes the resulting count back so that switching the selector to index 0
                    // shows the real number of lines.
                    ClassificationData.NumberofIntervalLines = ClassificationData.IntervalLines.Count;
                }
            }
        }

        /// <summary>
        /// Handles cancelling of the interval settings.
        /// </summary>
        private void SetIntervalsCancelled()
        {
        }

        #region GenerateSetIntervalsCommand

        private bool CanApply()
        {
            // The minimum must be strictly below the maximum. With equal bounds, such as 10 and
            // 10, CheckMax reports valid but OK stays disabled.
            if (this.InputClassIntervalsMinimum >= this.InputClassIntervalsMaximum)
            {
                return false;

            }

            // Negatives can never be stored, so a zero value is the only remaining disallowed
            // case.
            if (InputClassIntervalsValue == 0)
            {
                return false;
            }

            return true;
        }
        #endregion GenerateSetIntervalsCommand

        #region validation

        /// <summary>
        /// Checks the maximum value validity.
        /// </summary>
        /// <returns>A validation result object</returns>
        private ValidationResult CheckMax()
        {
            // Uses a strict comparison, so equal bounds pass validation and only a maximum below
            // the minimum shows the error.
            if (this.InputClassIntervalsMaximum < this.InputClassIntervalsMinimum)
            {
                return new System.Windows.Controls.ValidationResult(false, Strings.ResourceManager.GetString("ClassifyInterval_MinErrorMessage"));
            }
            else
            {
                return new System.Windows.Controls.ValidationResult(true, string.Empty);
            }
        }

        /// <summary>
        /// Checks the minimum value validity.
        /// </summary>
        /// <returns>A validation result object</returns>
        private ValidationResult CheckMin()
        {
            // Mirrors CheckMax from the minimum's side, with the same strict comparison, so equal
            // bounds are valid here too.
            if (this.InputClassIntervalsMinimum > this.InputClassIntervalsMaximum)
            {
                return new System.Windows.Controls.ValidationResult(false, Strings.ResourceManager.GetString("ClassifyInterval_MaxErrorMessage"));
            }
            else
            {
                return new System.Windows.Controls.ValidationResult(true, string.Empty);
            }
        }
        #endregion validation
    }


    /// <summary>
    /// Null value class VM. Implements the <see cref="TeltaTro.RasterEngine.UI.ViewModels.NotifyPropertyBase" />
    /// </summary>
    /// <seealso cref="TeltaTro.RasterEngine.UI.ViewModels.NotifyPropertyBase" />

    public class NullValueClassVm : NotifyPropertyBase
    {
        /// <summary>
        /// Set to true by the constructor. Unlike the other properties, its setter raises no change
        /// notification.
        /// </summary>
        private bool _useNullForUndefinedRange;

        private float _nullValue;

        private string _nullValueLabel;

        public Brush _nullValueColorBrush;

        /// <summary>
        /// Initializes a new instance of the <see cref="NullValueClassVm"/> class.
        /// </summary>
        public NullValueClassVm()
        {
            // Defaults are an opaque white brush and a localized label; NullValue stays at 0 until
            // it is set.
            this.UseNullForUndefinedRange = true;
            NullValueColorBrush = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
            NullValueLabel = Strings.ResourceManager.GetString("Classify_NullValueLabel");
        }

        /// <summary>
        /// Gets or sets a value indicating whether null is used for the undefined range.
        /// </summary>
        /// <value>
        ///   <c>true</c> if null is used for the undefined range; otherwise, <c>false</c>.
        /// </value>
        [Browsable(false)]
        public bool UseNullForUndefinedRange
        {
            get => this._useNullForUndefinedRange;
            set => this._useNullForUndefinedRange = value;
        }

        /// <summary>
        /// A float that SetIntervalsOk copies into UndefinedClassInfo.UndefinedValue on OK.
        /// </summary>
        public float NullValue
        {
            get => this._nullValue;
            set
            {
                this._nullValue = value;
                this.NotifyPropertyChanged("NullValue");
            }
        }

        /// <summary>
        /// Copied to UndefinedClassLabel on OK. It starts as a resource lookup, which may be null
        /// if the key has no entry.
        /// </summary>
        public string NullValueLabel
        {
            get => this._nullValueLabel;
            set
            {
                this._nullValueLabel = value;
                this.NotifyPropertyChanged("NullValueLabel");
            }
        }

        /// <summary>
        /// SetIntervalsOk reads this as a SolidColorBrush, so the colors assigned here should be
        /// solid brushes.
        /// </summary>
        public Brush NullValueColorBrush
        {
            get => this._nullValueColorBrush;
            set
            {
                this._nullValueColorBrush = value;
                this.NotifyPropertyChanged("NullValueColorBrush");
            }
        }
    }


}
