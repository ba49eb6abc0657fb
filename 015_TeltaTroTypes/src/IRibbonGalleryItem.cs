using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace TeltaTro.Types
{
  /// <summary>
  /// Represents a gallery item control.
  /// </summary>
  public interface IRibbonGalleryItem : ICommandControl, IRibbonItem, IImageControl
  {
    /// <summary>
    /// Gets or sets a value indicating whether [is checked].
    /// </summary>
    /// <value>
    /// <c>true</c> if [is checked]; otherwise, <c>false</c>.
    /// </value>
    bool IsChecked { get; set; }

    /// <summary>
    /// The caption text wrap property.
    /// </summary>
    TextWrapping TextWrapping { get; set; }

    /// <summary>
    /// The caption text trimming property.
    /// </summary>
    TextTrimming TextTrimming { get; set; }

    /// <summary>
    /// The caption text width property.
    /// </summary>
    double TextWidth { get; set; }

    /// <summary>
    /// The caption text height property.
    /// </summary>
    double TextHeight { get; set; }

    /// <summary>
    /// The Caption text and icon orientation property.
    /// </summary>
    Orientation Orientation { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the menuitem's visibility toggles when it is clicked.
    /// </summary>
    /// <value>
    ///   <c>true</c> if check on click; otherwise, <c>false</c>.
    /// </value>
    bool CheckOnClick { get; set; }

    /// <summary>
    /// The icon's stretch property.
    /// </summary>
    Stretch Stretch { get; set; }

    /// <summary>
    /// Gets or sets the icon width.
    /// </summary>
    /// <value>
    /// The icon width.
    /// </value>
    double IconWidth { get; set; }

    /// <summary>
    /// Gets or sets the icon height.
    /// </summary>
    /// <value>
    /// The icon height.
    /// </value>
    double IconHeight { get; set; }

    /// <summary>
    /// Gets the controls.
    /// </summary>
    ITeltaTroControlCollection Controls { get; }

    /// <summary>
    /// Gets or sets a value indicating whether [controls visible on mouse hover].
    /// </summary>
    bool ControlsVisibleOnMouseHover { get; set; }
  }
}
