/*
 * Loads a shared WPF resource dictionary once, in the static constructor, and caches styles and a
 * highlight brush in static fields that other types in the assembly read directly. Each lookup
 * uses as, so a missing key or a resource of another type leaves that field null. Because the
 * whole load sits in one try block, an exception stops the remaining assignments: fields set
 * before the failure keep their values, the rest stay null, and nothing is reported.
 */
using System;
using System.Windows;
using System.Windows.Media;
using TeltaTro.StyleResources;

namespace TeltaTro.Types
{
    internal static class ControlStyleRef
    {
        [NonSerialized]
        internal static Style _dropDownButtonStyle;
        [NonSerialized]
        internal static Style _splitButtonStyle;
        [NonSerialized]
        internal static Style _ribbonButtonStyle;
        [NonSerialized]
        internal static Style _ribbonMenuItemStyle;
        [NonSerialized]
        internal static Style _ribbonTabButtonStyle;
        [NonSerialized]
        internal static Style _galleryItemStyle;
        [NonSerialized]
        internal static Style _galleryMainItemStyle;
        [NonSerialized]
        internal static SolidColorBrush _splitButtonHighlightColor;
        [NonSerialized]
        internal static Style _galleryControlStyle;
        [NonSerialized]
        internal static Style _topSliderToolTipStyle;
        [NonSerialized]
        internal static Style _startThumbSliderStyle;
        [NonSerialized]
        internal static Style _endThumbSliderStyle;
        [NonSerialized]
        internal static Style _bottomSliderToolTipStyle;

        /// <summary>
        /// The CLR runs this on the first access to any field of the class, so no caller has to
        /// initialise it. Consumers must still allow for null values.
        /// </summary>
        static ControlStyleRef()
        {
            try
            {
                SharedResourceDictionary sharedResources = new SharedResourceDictionary();
                // The pack URI resolves inside the TeltaTro.StyleResources assembly, which must be
                // loadable when this class is first touched.
                sharedResources.Source = new System.Uri("pack://application:,,,/TeltaTro.StyleResources;component/Styles/StyleDictionary.xaml", System.UriKind.RelativeOrAbsolute);

                _dropDownButtonStyle = sharedResources["DefaultOffice2013DropDownButtonStyle"] as Style;
                _splitButtonStyle = sharedResources["DefaultOffice2013SplitButtonStyle"] as Style;
                _ribbonButtonStyle = sharedResources["DropDownDisable"] as Style;
                _ribbonMenuItemStyle = sharedResources["DropDownDisableMenuItem"] as Style;
                _galleryItemStyle = sharedResources["WindowGalleryItemDisable"] as Style;
                _galleryMainItemStyle = sharedResources["DefaultOffice2013GalleryItemStyle"] as Style;
                _galleryControlStyle = sharedResources["RibbonGalleryStyle"] as Style;
                _splitButtonHighlightColor = sharedResources["Office2013RibbonItemSelectedBrush"] as SolidColorBrush;
                _ribbonTabButtonStyle = sharedResources["DefaultOffice2013TabButtonStyle"] as Style;

                // The four slider entries are read last, so they are the first to be left null if
                // an earlier lookup throws.
                _topSliderToolTipStyle = sharedResources["TopSliderToolTipStyle"] as Style;
                _startThumbSliderStyle = sharedResources["StartThumbStyle"] as Style;
                _endThumbSliderStyle = sharedResources["EndThumbStyle"] as Style;
                _bottomSliderToolTipStyle = sharedResources["BottomSliderToolTipStyle"] as Style;
            }
            catch (Exception) { }
        }
    }
}
