namespace TeltaTro.ThematicsWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/ThematicsWrapper/mThemeWrapper_Automatic_layout_only.cs
	internal enum eVertOrientation
	{
		/// <summary>
		/// Zero means above, which is also the default.
		/// </summary>
		center = 2,
		below = 1,
		above = 0
	}
#endif
}
