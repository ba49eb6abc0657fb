namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// A reason behing a browser event
	/// </summary>
	public enum BrowserEventReason
	{
		/// <summary>
		/// Serialization subproperty has been set before or after loading
		/// </summary>
		PropertySet,

		/// <summary>
		/// Mouse operation, like draging a split, dragging a selection or resizing a column
		/// </summary>
		MouseOperation
	}
}
