/*
 * Holds two on/off options for classified contours, both off until set, shown in a property grid
 * with localized label and description keys. Each setter stores the value and raises a change
 * notification naming the property, so bound views refresh.
 */
using System.ComponentModel;

namespace TeltaTro.RasterEngine.UI.ViewModels.Analysis
{
    /// <summary>
    /// View Model for additional contour options
    /// </summary>
    public class ClassifiedContourMoreOptions : NotifyPropertyBase
    {
        private bool _displayRegionBorder = false;
        private bool _includeClassTableAttributes = false;

        [Browsable(true)]
        [LocalizedDescription("Contour_DisplayRegionBorder_Description")]
        [LocalizedDisplayName("Contour_DisplayRegionBorder")]
        public bool DisplayRegionBorder
        {
            get
            {
                return _displayRegionBorder;
            }
            set
            {
                _displayRegionBorder = value;
                // Raised on every assignment, even when the value is unchanged; the string must
                // match the property name or bindings will not update.
                NotifyPropertyChanged("DisplayRegionBorder");
            }
        }

        [Browsable(true)]
        [LocalizedDescription("Contour_IncludeClassTableAttributes_Description")]
        [LocalizedDisplayName("Contour_IncludeClassTableAttributes")]
        public bool IncludeClassTableAttributes
        {
            get
            {
                return _includeClassTableAttributes;
            }
            set
            {
                _includeClassTableAttributes = value;
                NotifyPropertyChanged("IncludeClassTableAttributes");
            }
        }
    }
}
