namespace TeltaTro.Raster
{
	/// <summary>
	/// Defines how inflection points are distributed.
	/// </summary>
	public enum InflectionMethod
	{
		/// <summary>
		/// Inflections are spaced by equal cell counts.
		/// </summary>
		EqualCellCount = 0,
		EqualRangeValues = 1,
		CustomCellCount = 2,
		/// <summary>
		/// Inflections are placed at user-chosen values.
		/// </summary>
		CustomRangeValues = 3,
		// The names the grid style control uses.
		EqualCell = EqualCellCount,
		EqualValue = EqualRangeValues,
		CustomCell = CustomCellCount,
		CustomValue = CustomRangeValues
	}
}
