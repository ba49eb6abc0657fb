// Created by COMtoDotNet v3.1
namespace TeltaTro.GeoObjectWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/GeoObjectWrapper/mLabelWrapper_Automatic_layout_only.cs
	public enum eTextSpacing
	{
		/// <summary>
		/// Zero is single spacing and one is one-and-a-half spacing.
		/// </summary>
		T_SPACING_2 = 2,
		T_SPACING_1POINT5 = 1,
		T_SPACING_1 = 0
	}
#endif
}
