using System.Windows;
using System.Windows.Media;

namespace TeltaTro.Types
{
  /// <summary>
  /// Represents text block control.
  /// </summary>
  public interface ITextBlock : IRibbonItem
  {
    /// <summary>
    /// Gets or sets the size of the font.
    /// </summary>
    double FontSize { get; set; }

    /// <summary>
    /// Gets or sets the font family.
    /// </summary>
    FontFamily FontFamily { get; set; }

    /// <summary>
    /// Gets or sets the font weight.
    /// </summary>
    FontWeight FontWeight { get; set; }

    /// <summary>
    /// Gets or sets the font style.
    /// </summary>
    FontStyle FontStyle { get; set; }
  }
}
