namespace TeltaTro.Types
{
  /// <summary>
  /// Represents a ribbon radio button control.
  /// </summary>
  public interface IRibbonRadioButton : ICommandControl, IRibbonItem, IImageControl
	{
    /// <summary>
    /// Gets or sets the name of the group that associates a set of radio buttons.
    /// </summary>
    /// <value>
    /// The name of the group.
    /// </value>
    string GroupName { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [is checked].
    /// </summary>
    /// <value>
    /// <c>true</c> if [is checked]; otherwise, <c>false</c>.
    /// </value>
    bool IsChecked { get; set; }
	}
}
