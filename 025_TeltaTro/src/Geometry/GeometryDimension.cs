namespace TeltaTro.Geometry
{
	/// <summary>
	/// The topological dimension of a geometry.
	/// </summary>
	public enum GeometryDimension
	{
		/// <summary>Points and text.</summary>
		Zero = 0
	}
}
