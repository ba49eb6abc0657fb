namespace TeltaTro.Mapping.Thematics
{
	/// <summary>
	/// Defines a delegate for events raised when a theme is being removed.
	/// </summary>
	public delegate void ThemeRemovedEventHandler(object sender, System.EventArgs e);
}
