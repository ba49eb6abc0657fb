namespace TeltaTro.Tools
{
	/// <summary>
	/// Specifies which property of the map features to edit: their position,
	/// their shape, or the nodes at which they are connected.
	/// </summary>
	public enum EditMode
	{
		/// <summary>
		/// No selected features exist.
		/// </summary>
		None = 0,

		/// <summary>
		/// Select entire features.  Set the map and layer select behavior for selecting polygons, labels and lines.
		/// </summary>
		Objects =1,

		/// <summary>
		/// Select individual nodes (points).  Currently this only applies to lines and polygons.
		/// </summary>
		Nodes = 2,

		/// <summary>
		/// Add nodes mode. Allows TeltaTro Pro for .NET to create regions with no pre-existing control geometry and destination layers, but does not provide for shape-editing.
		/// </summary>
		AddNode = 4,
		// Names the desktop controls (006) use.
		MovingWholeObject = Objects,
		MovingVertexOnly = Nodes,
		MovingSegmentOnly = 8,
		MovingAnyNode = 16
	}
}
