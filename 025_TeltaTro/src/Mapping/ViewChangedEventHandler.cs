namespace TeltaTro.Mapping
{
	/// <summary>
	/// Defines a delegate for events raised when the view of a map has changed.
	/// </summary>
	public delegate void ViewChangedEventHandler(object sender, ViewChangedEventArgs e);
}
