namespace TeltaTro.FeatureProcessing
{
	/// <summary>
	/// The operations a FeatureProcessor runs on the geometries of a feature collection.
	/// </summary>
	public enum ProcessingOperation
	{
		Combine,
		Buffer,
		Intersection,
		ConvexHull
	}
}
