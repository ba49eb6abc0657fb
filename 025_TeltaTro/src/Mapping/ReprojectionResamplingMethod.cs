namespace TeltaTro.Mapping
{
	/// <summary>
	/// Defines a method for resampling raster images after reprojection.
	/// </summary>
	public enum ReprojectionResamplingMethod
	{
		/// <summary>
		/// Use the image value interpolated from the surrounding source pixels.
		/// </summary>
		CubicConvolution = 0,

		/// <summary>
		/// Use the image value from the nearest source pixel.
		/// </summary>
		NearestNeighbor = 1
	}
}
