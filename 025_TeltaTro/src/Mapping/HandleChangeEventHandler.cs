namespace TeltaTro.Mapping
{
	/// <summary>
	/// Defines a delegate for events raised when a handle changes.
	/// </summary>
	public delegate void HandleChangeEventHandler(object sender, HandleChangeEventArgs e);
}
