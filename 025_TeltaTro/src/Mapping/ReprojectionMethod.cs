namespace TeltaTro.Mapping
{
	/// <summary>
	/// Enumeration for the behavior of Reprojection.
	/// </summary>
	public enum ReprojectionMethod
	{
		/// <summary>
		/// No reprojection.
		/// </summary>
		None = 0,
		/// <summary>
		/// Always reproject.
		/// </summary>
		Always = 1,

		/// <summary>
		/// Only reproject if the coordinate systems are different.
		/// </summary>
		Optimized = 2
	}
}
