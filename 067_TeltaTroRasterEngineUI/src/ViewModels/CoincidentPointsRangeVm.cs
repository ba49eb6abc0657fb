/*
 * Holds a coincident-point range as an editable selector whose single preset entry is the
 * localized "Auto" string, selected by default and open to typed values. ValidateValue is handed
 * to the selector at construction as its validation callback. The Range setter replaces the whole
 * selector and raises a change notification for it.
 */
using System;
using System.ComponentModel;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.UI.ViewModels;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class CoincidentPointsRangeVm : ValidatableViewModel
    {
        #region Private Declaration

        EditableSelectorVM<string> _range=null;

        #endregion
       
        #region Constructor

        public CoincidentPointsRangeVm()
        {
            _range = new EditableSelectorVM<string>(ValidateValue);
            _range.AddValue(Strings.ResourceManager.GetString("Auto"));
            _range.SelectedIndex = 0;
            _range.IsEditable = true;
          
        }

        #endregion

        #region Public Properties

        [Browsable(true)]
        [LocalizedCategory("Category_CoincidentPointHandling")]
        [LocalizedDescription("Category_CoincidentPointHandling_Description")]
        [LocalizedDisplayName("CoincidentPoint_Range")]
        public EditableSelectorVM<string> Range
        {
            get { return _range; }
            set
            {
                _range = value;
                NotifyPropertyChanged("Range");
            }
        }

        #endregion

        #region Private Methods

        private bool ValidateValue(string value)
        {
            // A null value counts as valid.
            if (value == null)
                return true;
            // Matches the localized "Auto" text without regard to letter case, so "AUTO" passes
            // when the resource string is "Auto".
            if (value.ToLower().Equals(Strings.ResourceManager.GetString("Auto").ToLower()))
                return true;

            double number;
            // Anything else must parse as a double in the current culture and be strictly
            // positive: "2.5" passes, while "0", "-1" and "abc" fail.
            bool res = double.TryParse(value, out number);
            if (res && number > 0)
                return true;

            return false;
        }

        #endregion
       
    }
}
