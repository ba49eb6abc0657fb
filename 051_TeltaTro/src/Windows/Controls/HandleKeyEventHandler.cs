namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Represents the method that will handle the key events raised by a browser
	/// </summary>
	public delegate void HandleKeyEventHandler(object sender, System.Windows.Forms.KeyEventArgs e);
}
