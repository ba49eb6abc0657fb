using TeltaTro.Types;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;

namespace TeltaTro.Types
{
    /// <summary>
    /// Margin, padding and border thickness are exposed as four separate doubles per side, so
    /// setting one side leaves the other three unchanged.
    /// </summary>
    public interface ITeltaTroControl : IRibbonItem
    {
        HorizontalAlignment HorizontalAlignment { get; set; }
        VerticalAlignment VerticalAlignment { get; set; }

        HorizontalAlignment HorizontalContentAlignment { get; set; }
        VerticalAlignment VerticalContentAlignment { get; set; }

        double Width { get; set; }
        double Height { get; set; }

        [MapBasicRefer]
        object ContextHelpIdentifier { get; set; }

        [MapBasicRefer]
        object Tag { get; set; }

        string Keywords { get; set; }

        /// <summary>
        /// ControlId can only be read.
        /// </summary>
        int ControlId { get; }
        [MapBasicExclude]
        Visibility Visibility { get; set; }

        double LeftMargin
        {
            get;
            set;
        }
        double TopMargin
        {
            get;
            set;
        }
        double RightMargin
        {
            get;
            set;
        }
        double BottomMargin
        {
            get;
            set;
        }

        double LeftPadding
        {
            get;
            set;
        }
        double TopPadding
        {
            get;
            set;
        }
        double RightPadding
        {
            get;
            set;
        }
        double BottomPadding
        {
            get;
            set;
        }

        double LeftBorderThickness
        {
            get;
            set;
        }
        double TopBorderThickness
        {
            get;
            set;
        }
        double RightBorderThickness
        {
            get;
            set;
        }
        double BottomBorderThickness
        {
            get;
            set;
        }

        /// <summary>
        /// Gets and sets whether the control should appear in the quick access toolbar.
        /// </summary>
        bool IsQatItem { get; set; }

        /// <summary>
        /// Gets and sets whether the control should appear in the more commands list.
        /// </summary>
        bool ShowInMoreCommands { get; set; }

        /// <summary>
        /// Gets and sets whether a memory dialog window should dynamically auto size
        /// </summary>
        bool IsAutoSizeFormEnabled { get; set; }

        /// <summary>
        /// Gets the screen coordinates of the top left of the control as it currently exists within TeltaTro.
        /// </summary>
        System.Windows.Point ScreenCoordinates { get; }

        /// <summary>
        /// ActualWidth and ActualHeight report the rendered size and can differ from the requested
        /// Width and Height.
        /// </summary>
        double ActualWidth { get; }
        double ActualHeight { get; }

        ControlType ControlType { get; }
    }
}
