using System.Windows;
using System.Windows.Controls;

namespace TeltaTro.Controls
{
    /// <summary>
    /// Holds the content of one tool window (workspace explorer, task manager, SQL or Python
    /// window) in the host's docking manager, as DocumentWindowContainer does for documents.
    /// </summary>
    internal class ToolWindowContainer : UserControl
    {
        public ToolWindowContainer(FrameworkElement content, int winid, TeltaTro.Types.WindowType winType)
        {
            WindowId = winid;
            WinType = winType;
            DocumentContent = content;
        }

        public int WindowId { get; }

        public TeltaTro.Types.WindowType WinType { get; }

        /// <summary>
        /// The tool window's content; null clears it.
        /// </summary>
        public UIElement DocumentContent
        {
            get { return Content as UIElement; }
            set { Content = value; }
        }
    }
}
