// Created by COMtoDotNet v3.1
namespace TeltaTro.StylesWrapper
{
	public enum mPenWidthUnits
	{
		/// <summary>
		/// Zero means pixels, so an unset unit reads as pixels.
		/// </summary>
		PEN_WIDTH_POINTS = 1,
		PEN_WIDTH_PIXELS = 0
	}
}
