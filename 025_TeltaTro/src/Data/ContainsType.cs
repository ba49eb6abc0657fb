namespace TeltaTro.Data
{
	/// <summary>
	/// An enumeration used to specify whether searches are made by geometry or target centroid
	/// </summary>
	public enum ContainsType
	{
		/// <summary>
		/// Only consider geometry (area) of candidate when determining if it is contained in the window
		/// </summary>
		Geometry,
		/// <summary>
		/// Only consider centroid of the target (point feature) when determining if it is contained in the window
		/// </summary>
		Centroid,
		/// <summary>
		/// Consider candidates that lie partly within the window
		/// </summary>
		Partial
	}
}
