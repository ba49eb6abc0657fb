using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace TeltaTro.Types
{
    /// <summary>
    /// A list of IWindowInfo.
    /// </summary>
    [Serializable]
    public class WindowList : ObservableCollection<IWindowInfo>, IWindowList
    {
        /// <summary>
        /// Gets the window with a specified windowId out of this list.
        /// </summary>
        /// <param name="windowId"></param>
        /// <returns>A IWindowInfo object or null if the window cannot be found.</returns>
        public IWindowInfo FromId(int windowId)
        {
            // Returns the first match when several windows share an id; an empty list yields null.
            return this.Items.FirstOrDefault(win => win.WindowId == windowId);
        }
        /// <summary>
        /// Gets the iWindowInfo of a specific control
        /// </summary>
        /// <param name="userControl">The control used in the host window</param>
        /// <returns>a WindowInfo if the control is part of a host window; otherwise null</returns>
        public IWindowInfo FromControl(FrameworkElement userControl)
        {
            // Only WindowInfo entries carry a hosted control, so other IWindowInfo implementations
            // never match; Equals tolerates a null UserControl.
            return this.Items.FirstOrDefault(win => win is WindowInfo && Equals(((WindowInfo)win).UserControl, userControl));
        }
        /// <summary>
        /// Gets the embedded window with a specified windowId out of this list.
        /// </summary>
        /// <returns>A IWindowInfo object or null if the window cannot be found.</returns>
        public IWindowInfo EmbeddedWindowFromId(int windowId)
        {
            // Non-embedded windows with the same id are skipped, so this can return null where
            // FromId finds a window.
            return this.Items.FirstOrDefault(win => win.IsEmbedded && win.WindowId == windowId);
        }

        /// <summary>
        ///  Gets the window with a specified name out of this list.
        /// </summary>
        /// <returns>A IWindowInfo object or null if the window cannot be found.</returns>
        public IWindowInfo FromName(string name)
        {
            // Null, empty or blank names never match, even a window whose Name is blank.
            if (string.IsNullOrWhiteSpace(name))
            {
                return null;
            }

            // Matching ignores case by ordinal rules, so "Map1" finds "MAP1"; entries that are not
            // WindowInfo have no Name and are skipped.
            return this.Items.Select(win => new { win, wi = win as WindowInfo })
                       .Where(b => b.wi != null && string.Compare(b.wi.Name, name, StringComparison.OrdinalIgnoreCase) == 0)
                       .Select(b => b.win)
                       .FirstOrDefault();
        }
}
}
