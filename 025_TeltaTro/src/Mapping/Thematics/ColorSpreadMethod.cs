namespace TeltaTro.Mapping.Thematics
{
	/// <summary>
	/// Defines how colors are generated between the start and end color of a thematic.
	/// </summary>
	public enum ColorSpreadMethod
	{
		/// <summary>
		/// Compute the range colors using an interpolation between the RGB values of the
		/// first and last range colors in the thematic.
		/// </summary>
		Rgb = 0,

		/// <summary>
		/// Compute the range colors using an interpolation between the HSV values of
		/// the first and last range colors in the thematic.
		/// </summary>
		Hsv = 1,
		// Names the desktop controls (006) use.
		RGB = Rgb,
		HSV = Hsv,
		// The spread codes of a script's hidden shade clause (the script engine, 061), values of their own.
		Both = 2,
		FillGraph = 3
	}
}
