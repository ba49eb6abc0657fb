// Created by COMtoDotNet v3.1
namespace TeltaTro.ThematicsWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/ThematicsWrapper/mThemeWrapper_Automatic_layout_only.cs
	internal enum eSizingMethod
	{
		/// <summary>
		/// Zero means one fixed size for every symbol.
		/// </summary>
		normalized = 2,
		graduated = 1,
		fixedSize = 0
	}
#endif
}
