using System;
using System.Windows;

namespace TeltaTro.Types
{
  /// <summary>
  /// Represents a ribbon control group.
  /// </summary>
  public interface IRibbonControlGroup : IRibbonItem, IControlGroup
  {
    /// <summary>
    /// Gets or sets a value indicating whether ribbon galleries will be
    /// displayed on a separate launcher popup.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance is launcher visible; otherwise, <c>false</c>.
    /// </value>
    bool IsLauncherVisible { get; set; }

    /// <summary>
    /// A separate image from the group's normal image, used when the group is collapsed.
    /// </summary>
    Uri CollapsedImage { get; set; }

    /// <summary>
    /// One of several ways to set the launcher action; the others are LauncherCommandId and
    /// CallingHandler. The launcher is only relevant when IsLauncherVisible is true.
    /// </summary>
    ICommandContract LauncherCommand { get; set; }

    object LauncherCommandParameter { get; set; }

    IRibbonToolTip LauncherToolTip { get; set; }

    /// <summary>
    /// Associates a TeltaTro Pro command with the group's launcher button.
    /// <para>Only valid when <see cref="IRibbonControlGroup.IsLauncherVisible"/> is true.</para>
    /// </summary>
    /// <value>The launcher command identifier.</value>
    int LauncherCommandId { set; }

    /// <summary>
    /// Handler name for the launcher action, an alternative to LauncherCommand and
    /// LauncherCommandId.
    /// </summary>
    string CallingHandler { get; set; }

    bool IsQatItem { get; set; }

    /// <summary>
    /// Runs the group's configured launcher action directly.
    /// </summary>
    void ExecuteCommand();
  }
}
