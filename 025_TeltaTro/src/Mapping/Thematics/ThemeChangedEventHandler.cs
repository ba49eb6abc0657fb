namespace TeltaTro.Mapping.Thematics
{
	/// <summary>
	/// Defines a delegate for events raised when a theme has changed.
	/// </summary>
	public delegate void ThemeChangedEventHandler(object sender, System.EventArgs e);
}
