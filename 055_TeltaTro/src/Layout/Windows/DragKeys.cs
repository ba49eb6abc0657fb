namespace TeltaTro.Layout.Windows
{
	/// <summary>
	/// Bits of DragEventArgs.KeyState that the layout control tests while text or a port is dragged over it.
	/// </summary>
	internal enum DragKeys
	{
		KeyCtrl = 8
	}
}
