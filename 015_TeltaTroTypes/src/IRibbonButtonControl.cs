namespace TeltaTro.Types
{
	/// <summary>
	/// Represents a ribbon button control.
	/// </summary>
	public interface IRibbonButtonControl : ICommandControl, IRibbonItem, IImageControl, ITeltaTroControl
	{
    /// <summary>
    /// Gets or sets a value indicating whether this <see cref="IRibbonButtonControl"/> is a toggle button. This does
    /// not affect the underlying command but simply allows the button to have two
    /// states, on and off, rather than up and down.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance is toggle button; otherwise, <c>false</c>.
    /// </value>
    bool IsToggle { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this <see cref="IRibbonButtonControl"/> is marked as toggled ONLY if <see cref="IsToggle"/> is true.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance is selected; otherwise, <c>false</c>.
    /// </value>
    bool IsSelected { get; set; }
	}
}
