namespace TeltaTro.Raster
{
	/// <summary>
	/// Defines an object that aggregates grid cells.
	/// </summary>
	public interface IGridCellAggregator
	{
		/// <summary>
		/// Name of the aggregator.
		/// </summary>
		string Name {get;}

		string Version {get;}

		/// <summary>
		/// Combines the given cells and returns the aggregated collection.
		/// </summary>
		System.Collections.ObjectModel.Collection<GridCell> Aggregate(System.Collections.ObjectModel.Collection<GridCell> points);
	}
}
