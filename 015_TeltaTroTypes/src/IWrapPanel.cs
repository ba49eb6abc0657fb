namespace TeltaTro.Types
{
  /// <summary>
  /// Represents a wrap panel control.
  /// </summary>
  public interface IWrapPanel : IStackPanel
  {
    /// <summary>
    /// Gets the height of the item.
    /// </summary>
    /// <value>
    /// The height of the item.
    /// </value>
    double ItemHeight { get; set; }

    /// <summary>
    /// Gets the width of the item.
    /// </summary>
    /// <value>
    /// The width of the item.
    /// </value>
    double ItemWidth { get; set; }
  }
}
