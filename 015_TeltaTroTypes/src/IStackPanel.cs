using System.Windows.Controls;

namespace TeltaTro.Types
{
  /// <summary>
  /// Represents a stack panel control.
  /// </summary>
  public interface IStackPanel : IRibbonItem, IControlGroup
  {
    /// <summary>
    /// Gets or sets the orientation.
    /// </summary>
    /// <value>
    /// The orientation.
    /// </value>
    Orientation Orientation { get; set; }
  }
}
