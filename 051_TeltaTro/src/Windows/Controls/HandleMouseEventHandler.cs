namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Represents the method that will handle the mouse events raised by a browser
	/// </summary>
	public delegate void HandleMouseEventHandler(object sender, HandleMouseEventArgs e);
}
