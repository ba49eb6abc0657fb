// Created by COMtoDotNet v3.1
namespace TeltaTro.StylesWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/StylesWrapper/mStyleWrapper_Automatic_layout_only.cs
	internal enum mSymbolConstants
	{
		/// <summary>
		/// The angle range of -3600 to 3600 suggests tenths of a degree, so 900 would be 90.0.
		/// </summary>
		MaxSymbolAngle = 3600,
		MinSymbolAngle = -3600,
		MaxSymbolSize = 240,
		MinSymbolSize = 1,
		MaxSymbolCode = 32767,
		MinSymbolCode = 0
	}
#endif
}
