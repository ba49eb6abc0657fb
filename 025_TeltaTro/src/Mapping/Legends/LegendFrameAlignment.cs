namespace TeltaTro.Mapping.Legends
{
	/// <summary>
	/// Possibilities for frame alignment distributions.
	/// </summary>
	public enum LegendFrameAlignment
	{
		/// <summary>
		/// Sets alignment to vertical.
		/// </summary>
		Vertical = 0,
		
		/// <summary>
		/// Sets alignment to horizontal.
		/// </summary>
		Horizontal = 1
	}
}
