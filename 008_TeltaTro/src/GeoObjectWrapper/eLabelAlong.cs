namespace TeltaTro.GeoObjectWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/GeoObjectWrapper/mLabelWrapper_Automatic_layout_only.cs
	internal enum eLabelAlong
	{
		/// <summary>
		/// Zero means the label is not placed along the line at all.
		/// </summary>
		LABEL_ALONG_MULTI_SEGMENTS = 2,
		LABEL_ALONG_ONE_SEGMENT = 1,
		LABEL_ALONG_NONE = 0
	}
#endif
}
