namespace TeltaTro.Types
{
  /// <summary>
  /// A checkbox with the same visual state as a toggle button's IsSelected.
  /// </summary>
  public interface IRibbonCheckBox : ICommandControl, IRibbonItem, IImageControl
	{
    /// <summary>
    /// Gets or sets a value indicating whether this <see cref="IRibbonCheckBox"/> is checked.
    /// This is equivalent to the <see cref="IRibbonButtonControl.IsSelected"/> of a toggle button for visual state.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance is checked; otherwise, <c>false</c>.
    /// </value>
    bool IsChecked { get; set; }
	}
}
