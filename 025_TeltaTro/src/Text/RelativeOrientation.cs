namespace TeltaTro.Text
{
	/// <summary>
	/// Defines an enumeration that defines the relative orientation of the text with
	/// respect to the reference geometry.
	/// </summary>
	public enum RelativeOrientation
	{
		/// <summary>
		/// Sets RelativeOrientation to Parallel.
		/// </summary>
		Parallel = 1,

		/// <summary>
		/// Sets RelativeOrientation to FollowPath.
		/// </summary>
		FollowPath = 2,
		// Names the desktop controls (006) use.
		Rotated = Parallel,
		ParallelMutiple = 3,
		// Names the script engine (061) uses.
		FollowFeature = Parallel
	}
}
