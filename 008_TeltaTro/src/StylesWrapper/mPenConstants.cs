namespace TeltaTro.StylesWrapper
{
	internal enum mPenConstants
	{
		/// <summary>
		/// Widths from 0 to 2047 are read with mPenWidthUnits.
		/// </summary>
		MaxPenPat = 127,
		MinPenPat = 0,
		MaxPenWidth = 2047,
		MinPenWidth = 0
	}
}
