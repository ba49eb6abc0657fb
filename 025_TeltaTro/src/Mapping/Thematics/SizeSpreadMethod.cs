namespace TeltaTro.Mapping.Thematics
{
	/// <summary>
	/// Defines how sizes are generated between the low and high sizes of a thematic.
	/// </summary>
	public enum SizeSpreadMethod
	{
		/// <summary>Logarithmic interpolation.</summary>
		Log = 0,

		/// <summary>Square root interpolation.</summary>
		Sqrt = 1,

		/// <summary>Constant interpolation.</summary>
		Constant = 2,
		// Names the desktop controls (006) use.
		SquareRoot = Sqrt,
		// The spread codes of a script's hidden shade clause (the script engine, 061), values of their own.
		Both = 3,
		LineGraph = 4,
		FontSize = 5
	}
}
