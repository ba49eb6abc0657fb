// Created by COMtoDotNet v3.1
namespace TeltaTro.StylesWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/StylesWrapper/mStyleWrapper_Automatic_layout_only.cs
	internal enum mPatternStyle
	{
		/// <summary>
		/// Zero is no pattern and one is hollow; these are not the same.
		/// </summary>
		PAT_SPECIAL = 10,
		PAT_RUBBER = 9,
		PAT_DIAGCROSS = 8,
		PAT_CROSS = 7,
		PAT_BDIAG = 6,
		PAT_FDIAG = 5,
		PAT_VERT = 4,
		PAT_HORZ = 3,
		PAT_SOLID = 2,
		PAT_HOLLOW = 1,
		PAT_NONE = 0
	}
#endif
}
