namespace TeltaTro.Types
{
  /// <summary>
  /// Also usable as a context menu item. IsIconEnabled sits on top of the image support from
  /// IImageControl.
  /// </summary>
  public interface IRibbonMenuItemControl : IContextMenuMenuItem, ICommandControl, IRibbonItem, IImageControl
	{
    /// <summary>
    /// Gets or sets a value indicating whether this <see cref="IRibbonMenuItemControl"/> IsIconEnabled.
    /// </summary>
    /// <value>
    ///   <c>true</c> if IsIconEnabled; otherwise, <c>false</c>.
    /// </value>
    bool IsIconEnabled { get; set; }
	}
}
