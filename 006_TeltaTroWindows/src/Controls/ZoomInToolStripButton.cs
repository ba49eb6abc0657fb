using System.Drawing;

namespace TeltaTro.Windows.Controls
{
    /// <summary>
    /// Zooms into the MapControl
    /// </summary>
    [ToolboxBitmap(typeof(Resources), "MI_ICON_ZOOM_IN_24")]
    public class ZoomInToolStripButton : MapToolStripButtonBase
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public ZoomInToolStripButton() :
            base("Zoom In", "ZoomIn", "MI_ICON_ZOOM_IN_24")
        {
        }
    }
}
