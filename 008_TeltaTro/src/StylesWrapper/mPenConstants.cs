namespace TeltaTro.StylesWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/StylesWrapper/mStyleWrapper_Automatic_layout_only.cs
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
#endif
}
