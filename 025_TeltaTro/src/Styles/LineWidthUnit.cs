namespace TeltaTro.Styles
{
	/// <summary>
	/// Units of line width.
	/// </summary>
	public enum LineWidthUnit
	{
		/// <summary>
		/// Line width is measured in pixels.
		/// </summary>
		Pixel = 0,
		Point = 1
	}
}
