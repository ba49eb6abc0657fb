// Created by COMtoDotNet v3.1
namespace TeltaTro.StylesWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/StylesWrapper/mStyleWrapper_Automatic_layout_only.cs
	internal enum mBrushConstants
	{
		/// <summary>
		/// Pattern numbers fit in one byte, from 0 to 255.
		/// </summary>
		MaxBrushPat = 255,
		MinBrushPat = 0
	}
#endif
}
