namespace TeltaTro.ThematicsWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/ThematicsWrapper/mThemeWrapper_Automatic_layout_only.cs
	internal enum eHorzOrientation
	{
		/// <summary>
		/// Zero means left, which is also the default.
		/// </summary>
		center = 2,
		right = 1,
		left = 0
	}
#endif
}
