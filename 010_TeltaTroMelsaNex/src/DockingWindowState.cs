using System.Windows;

namespace TeltaTro.MelsaNex
{
  /// <summary>
  /// Floating window states
  /// </summary>
  public enum DockingWindowState
  {
    /// <summary>
    /// Dock the window to its parent. 
    /// If the window has no parent, it is displayed as a docked child of the default docking pane.
    /// </summary>
    Dock = 0,

    /// <summary>
    /// Displays the window as a floating window.
    /// </summary>
    Float = 1,

    /// <summary>
    /// Hide the window as a floating window or within a tab control.
    /// </summary>
    Hidden = 2,

    /// <summary>
    /// Hide the window in an auto-hide docking panel.
    /// </summary>
    AutoHidden = 3,

    /// <summary>
    /// Displays the window as a "document".
    /// </summary>
    Document = 4,

    /// <summary>
    /// Numeric values are fixed explicitly, so converting from an int maps by number. Reordering
    /// the members keeps their values, but renumbering changes them.
    /// </summary>
    Default = 5,

    MaxFloat = 6,

    MinFloat = 7,
  }
}
