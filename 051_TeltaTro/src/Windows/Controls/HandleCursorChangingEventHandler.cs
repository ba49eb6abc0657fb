namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Represents the method that will handle the cursor changing events raised by a browser
	/// </summary>
	public delegate void HandleCursorChangingEventHandler(object sender, HandleCursorChangingEventArgs e);
}
