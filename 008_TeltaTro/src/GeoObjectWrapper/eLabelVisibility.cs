// Created by COMtoDotNet v3.1
namespace TeltaTro.GeoObjectWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/GeoObjectWrapper/mLabelWrapper_Automatic_layout_only.cs
	internal enum eLabelVisibility
	{
		/// <summary>
		/// Zero shows labels by zoom range; -1 always hides them.
		/// </summary>
		LABEL_VIS_ON_ZOOM = 0,
		LABEL_VIS_ON = 1,
		LABEL_VIS_OFF = -1
	}
#endif
}
