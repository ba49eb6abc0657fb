namespace TeltaTro.Raster
{
	/// <summary>
	/// Defines how grid cell values are aggregated.
	/// </summary>
	public enum AggregationMethod
	{
		/// <summary>
		/// Average of the grouped cell values.
		/// </summary>
		Average = 0,
		Count = 1,
		Minimum = 2,
		Maximum = 3,
		Sum = 4,
		/// <summary>
		/// No aggregation is applied.
		/// </summary>
		None = 5
	}
}
