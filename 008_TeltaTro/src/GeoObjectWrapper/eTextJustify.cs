// Created by COMtoDotNet v3.1
namespace TeltaTro.GeoObjectWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/GeoObjectWrapper/mLabelWrapper_Automatic_layout_only.cs
	public enum eTextJustify
	{
		/// <summary>
		/// Values are stored numbers, so existing ones must keep their value.
		/// </summary>
		T_JUSTIFY_FULL = 3,
		T_JUSTIFY_RIGHT = 2,
		T_JUSTIFY_CENTER = 1,
		T_JUSTIFY_LEFT = 0
	}
#endif
}
