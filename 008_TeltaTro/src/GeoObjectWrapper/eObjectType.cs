// Created by COMtoDotNet v3.1
namespace TeltaTro.GeoObjectWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/GeoObjectWrapper/mObjectWrapper_Automatic_layout_only.cs
	public enum eObjectType
	{
		/// <summary>
		/// Values are stored numbers, so existing ones must not be renumbered.
		/// </summary>
		P_COLLECTION = 14,
		P_MPOINT = 13,
		P_BARCHART = 12,
		P_PIECHART = 11,
		P_WINDOWPORT = 10,
		P_ELLIPSE = 9,
		P_ROUNDRECT = 8,
		P_RECT = 7,
		P_TEXT = 6,
		P_REGION = 5,
		P_PLINE = 4,
		P_ARC = 3,
		P_LINE = 2,
		P_POINT = 1,
		P_NULL = 0
	}
#endif
}
