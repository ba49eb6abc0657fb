namespace TeltaTro.Types
{
  /// <summary>
  /// Used by FrontWindow() call to retrieve various
  /// window properties.
  /// </summary>
  public enum WindowProps
  {
    /// <summary>
    /// Explicit, non-contiguous ids passed to FrontWindow(). Keep each number fixed.
    /// </summary>
    Width = 4,
    Height = 5,
    PositionX = 6,
    PositionY = 7,
    TopMost = 8,
    WindowState = 9,
    SysMenuClose = 16,
    ContentWidth = 50,
    ContentHeight = 51,

    //
    // Added in Pro
    //
    Position = 500,
    /// <summary>
    /// Additions sit at 500 and above, clear of the earlier ids, which end at 51.
    /// </summary>
    WindowDockState = 501
  }
}
