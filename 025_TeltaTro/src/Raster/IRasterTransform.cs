namespace TeltaTro.Raster
{
	/// <summary>
	/// Converts between earth coordinates and raster coordinates.
	/// </summary>
	public interface IRasterTransform
	{
		/// <summary>
		/// Converts an earth coordinate to a raster cell.
		/// </summary>
		TeltaTro.Geometry.LPoint ToRaster(TeltaTro.Geometry.DPoint earthCoordinate);

		/// <summary>
		/// Converts a raster cell to an earth coordinate.
		/// </summary>
		TeltaTro.Geometry.DPoint FromRaster(TeltaTro.Geometry.LPoint rasterCoordinate);
	}
}
