// Created by COMtoDotNet v3.1
namespace TeltaTro.ThematicsWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/ThematicsWrapper/mThemeWrapper_Automatic_layout_only.cs
	internal enum eApplyAttribute
	{
		/// <summary>
		/// All is 15, which covers bits beyond Color plus Size (3).
		/// </summary>
		All = 15,
		Size = 2,
		Color = 1,
		None = 0
	}
#endif
}
