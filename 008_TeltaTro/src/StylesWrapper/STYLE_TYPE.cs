// Created by COMtoDotNet v3.1
namespace TeltaTro.StylesWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/StylesWrapper/mStyleWrapper_Automatic_layout_only.cs
	public enum STYLE_TYPE
	{
		/// <summary>
		/// Zero is the null style, which is also the default value.
		/// </summary>
		IMAGE_STYLE = 7,
		GRID_STYLE = 6,
		COLLECT_STYLE = 5,
		TEXT_STYLE = 4,
		AREA_STYLE = 3,
		LINE_STYLE = 2,
		POINT_STYLE = 1,
		NULL_STYLE = 0
	}
#endif
}
