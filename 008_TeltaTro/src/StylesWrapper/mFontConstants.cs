// Created by COMtoDotNet v3.1
namespace TeltaTro.StylesWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/StylesWrapper/mStyleWrapper_Automatic_layout_only.cs
	internal enum mFontConstants
	{
		/// <summary>
		/// Size ranges from 1 to 999; zero is not a valid size.
		/// </summary>
		MaxFontStyle = 32767,
		MinFontStyle = 0,
		MaxFontSize = 999,
		MinFontSize = 1
	}
#endif
}
