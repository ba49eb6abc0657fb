namespace TeltaTro.ThematicsWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/ThematicsWrapper/mThemeWrapper_Automatic_layout_only.cs
	internal enum eVarySizeBy
	{
		/// <summary>
		/// Zero is sqrt, so an unset value means square-root scaling.
		/// </summary>
		log = 2,
		constant = 1,
		sqrt = 0
	}
#endif
}
