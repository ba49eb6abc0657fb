// Created by COMtoDotNet v3.1
namespace TeltaTro.StylesWrapper
{
	internal enum mBrushConstants
	{
		/// <summary>
		/// Pattern numbers fit in one byte, from 0 to 255.
		/// </summary>
		MaxBrushPat = 255,
		MinBrushPat = 0
	}
}
