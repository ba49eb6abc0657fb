/*
 * Adds text validation to a selector view model through WPF's IDataErrorInfo, so bindings can show
 * an error message while EditableText is invalid. A caller-supplied ValidateValue delegate decides
 * validity, and it accepts everything if none is given. Setting EditableText raises a change
 * notification, which makes a binding query the error properties again and run the delegate on the
 * new text.
 */
#region DLLImports

using System.ComponentModel;
using System.Text;

using TeltaTro.RasterEngine.UI.Models;
using TeltaTro.RasterEngine.UI.Resources;

#endregion DLLImports

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class EditableSelectorVM<T> : SelectorVM<T>, IDataErrorInfo
    {
        #region Data Members
        /// <summary>
        /// Default validator accepts any text, so a selector built without a delegate never reports
        /// an error.
        /// </summary>
        private ValidateValue validate = delegate (string s) { return true; };
        #endregion Data Members

        #region Constructors

        public EditableSelectorVM()
            : base()
        {
        }
        public EditableSelectorVM(ValidateValue _validateDelegate)
            : this()
        {
            validate = _validateDelegate;
        }

        #endregion Constructors

        #region Public Methods
        public override string EditableText
        {
            get
            {
                return base.EditableText;
            }
            set
            {
                base.EditableText = value;
                this.NotifyPropertyChanged("EditableText");
            }
        }

        #region IDataErrorInfo Members

        string IDataErrorInfo.Error
        {
            get
            {                
                // Returns the localized invalid-value message when the delegate rejects the
                // current text, otherwise null.
                return (!validate(this.EditableText)) ? Strings.ResourceManager.GetString("Classified_Options_Invalid_value") : null; ;
            }
        }

        string IDataErrorInfo.this[string propertyName]
        {
            get
            {
                // Only the EditableText property is checked; every other property name yields
                // null, meaning no error.
                return (propertyName == "EditableText" && !validate(this.EditableText)) ? Strings.ResourceManager.GetString("Classified_Options_Invalid_value") : null;
            }
        }

        public bool HasError
        {
            get
            {
                // A null delegate counts as no error here.
                return (validate != null && !validate(EditableText));
            }
        }
        #endregion

        public delegate bool ValidateValue(string value);
        #endregion Public Methods
    }
}
