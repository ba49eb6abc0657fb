using System.Windows;

namespace TeltaTro.Types.Data
{
    /// <summary>
    /// Describes MapBasic WindowInfo Type (prior to v7.0)
    /// </summary>
    public interface IWindowInfo
    {
        /// <summary>
        /// Returns the OS-specific/Standard window ID for the document window, or 0 if the window is closed or iconic (minimized).
        /// </summary>
        int ID { get; }

        /// <summary>
        /// Returns the position and size of a document window; the size and location are measured in terms of screen coordinates, and uses the same units as the Window command. To obtain the size of a window's client area (interior), use the Header and toolbar offset information.
        /// </summary>
        Rect WindowBounds { get; }
    }
}
