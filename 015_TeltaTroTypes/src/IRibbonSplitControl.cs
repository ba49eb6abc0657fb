namespace TeltaTro.Types
{
	/// <summary>
	/// Represents a ribbon split control.
	/// </summary>
	public interface IRibbonSplitControl : ICommandControl, IRibbonDropDownControl
	{
    /// <summary>
    /// Gets or sets a value indicating whether this <see cref="IRibbonSplitControl"/>remembers
    /// the last command in the drop down menu.
    /// </summary>
    /// <value>
    ///   <c>true</c> if take last command in drop down; otherwise, <c>false</c>.
    /// </value>
		bool RememberLastCommand { get; set; }
	}
}
