// Created by COMtoDotNet v3.1
namespace TeltaTro.GeoObjectWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/GeoObjectWrapper/mLabelWrapper_Automatic_layout_only.cs
	public enum eLabelPosition
	{
		/// <summary>
		/// Zero is the centre; the other eight values go round it.
		/// </summary>
		LABEL_BOT_RT = 8,
		LABEL_BOT_CTR = 7,
		LABEL_BOT_LEFT = 6,
		LABEL_CTR_RT = 5,
		LABEL_CTR_LEFT = 4,
		LABEL_TOP_RT = 3,
		LABEL_TOP_CTR = 2,
		LABEL_TOP_LEFT = 1,
		LABEL_CTR_CTR = 0
	}
#endif
}
