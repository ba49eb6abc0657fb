/*
 * A numeric field with tooltip text, a validation rule supplied by the caller, and a command that
 * resets it to a default. Each FieldValue assignment runs validation and then raises a change
 * notification. The reset command goes through the same setter, so it is validated the same way.
 */
using System;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Input;
using TeltaTro.RasterEngine.UI.Common.Commands;

namespace TeltaTro.RasterEngine.UI.ViewModels.Analysis
{
    public class ToolTipTextVM : ValidatableViewModel
    {
        private string _tooltipText;

        private double _fieldValue;
        private double _defaultValue;
        private ICommand _resetCommand;

        /// <summary>
        /// Registers validation rule for FieldValue property
        /// </summary>
        /// <param name="validationRule">validation rule</param>
        public void RegisterFieldValueValidationRule(Func<ValidationResult> validationRule)
        {
            // The rule is stored under the literal "FieldValue", which must match the name the
            // setter passes to Validate.
            validationHelper.AddRule("FieldValue", validationRule);
        }

        public string TooltipText
        {
            get { return _tooltipText; }
            set
            {
                _tooltipText = value;
                NotifyPropertyChanged("TooltipText");
            }
        }       

        public double FieldValue
        {
            get { return _fieldValue; }
            set
            {
                _fieldValue = value;
                // Validation runs before the notification, so the error state is current when
                // bound views react.
                validationHelper.Validate("FieldValue");
                NotifyPropertyChanged("FieldValue");
            }
        }

        public double DefaultValue
        {
            get { return _defaultValue; }
            // Raises no notification and runs no validation; only the reset reads it.
            set { _defaultValue = value; }
        }

        [Browsable(false)]
        public ICommand ResetCommand
        {
            get
            {
                if (_resetCommand == null)
                {
                    // Created on first access and cached, so every read returns the same instance;
                    // the command parameter is ignored.
                    _resetCommand = new RelayCommand((param) => this.ApplyOperation());
                }

                return _resetCommand;
            }
        }

        private void ApplyOperation()
        {
            FieldValue = DefaultValue;
            // Reads the error info for FieldValue after the reset and discards the result.
            _ = ((IDataErrorInfo)this)["FieldValue"];
        }

        /// <summary>
        /// Starts true, so the reset option is offered unless a caller turns it off.
        /// </summary>
        private bool _showReset = true;

        public bool ShowReset
        {
            get { return _showReset; }
            set
            {
                _showReset = value;
                NotifyPropertyChanged("ShowReset");
            }
        }

    }
}
