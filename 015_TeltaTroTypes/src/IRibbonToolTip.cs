using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace TeltaTro.Types
{
  /// <summary>
  /// Represents a ribbon tool tip which controls the display of tool
  /// tips for disabled tools, gallery items and standard tool tips.
  /// </summary>
  public interface IRibbonToolTip
  {
    /// <summary>
    /// Gets or sets the tool tip description.
    /// </summary>
    /// <value>
    /// The tool tip description.
    /// </value>
    string ToolTipDescription { get; set; }

    /// <summary>
    /// Gets or sets the tool tip text.
    /// </summary>
    /// <value>
    /// The tool tip text.
    /// </value>
    string ToolTipText { get; set; }

    /// <summary>
    /// Gets or sets the tool tip disabled text.
    /// </summary>
    /// <value>
    /// The tool tip disabled text.
    /// </value>
    string ToolTipDisabledText { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this instance should show on
    /// disabled state.
    /// </summary>
    /// <value>
    /// <c>true</c> if show on disabled; otherwise, <c>false</c>.
    /// </value>
    bool ShowOnDisabled { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this instance should show help text.
    /// </summary>
    /// <value>
    /// <c>true</c> if show help text; otherwise, <c>false</c>.
    /// </value>
    bool ShowHelpText { get; set; }

    /// <summary>
    /// Gets or sets the tool tip vertical placement mode.
    /// </summary>
    /// <value>
    /// The tool tip placement.
    /// </value>
    PlacementMode? Placement { get; set; }

    /// <summary>
    /// Gets or sets the tool tip vertical offset.
    /// </summary>
    /// <value>
    /// The tool tip vertical offset.
    /// </value>
    double? VerticalOffSet { get; set; }

    /// <summary>
    /// Gets or sets the tool tip horizontal offset.
    /// </summary>
    double? HorizontalOffSet { get; set; }

    /// <summary>
    /// Show Simple Tooltip
    /// </summary>
    bool ShowSimpleToolTip { get; set; }
  }
}
