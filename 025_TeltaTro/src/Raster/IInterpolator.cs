namespace TeltaTro.Raster
{
	/// <summary>
	/// Defines an object that interpolates grid values from points.
	/// </summary>
	public interface IInterpolator
	{
		/// <summary>
		/// Name of the interpolator.
		/// </summary>
		string Name {get;}

		string Version {get;}

		/// <summary>
		/// Returns a width by height grid of values computed from the points, using the transform
		/// to place them.
		/// </summary>
		double[,] GenerateGridValues(int width, int height, System.Collections.ObjectModel.Collection<GridCell> points, IRasterTransform transform);
	}
}
