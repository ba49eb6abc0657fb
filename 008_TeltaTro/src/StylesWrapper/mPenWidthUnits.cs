// Created by COMtoDotNet v3.1
namespace TeltaTro.StylesWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/StylesWrapper/mStyleWrapper_Automatic_layout_only.cs
	public enum mPenWidthUnits
	{
		/// <summary>
		/// Zero means pixels, so an unset unit reads as pixels.
		/// </summary>
		PEN_WIDTH_POINTS = 1,
		PEN_WIDTH_PIXELS = 0
	}
#endif
}
