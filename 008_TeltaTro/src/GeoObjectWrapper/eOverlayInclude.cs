namespace TeltaTro.GeoObjectWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/GeoObjectWrapper/mObjectWrapper_Automatic_layout_only.cs
	internal enum eOverlayInclude
	{
		/// <summary>
		/// The low three bits combine to INCL_ALL (1+2+4); higher values are separate flags.
		/// </summary>
		INCL_CHG_OBJ = 768,
		INCL_OUTSIDE = 512,
		INCL_INSIDE = 256,
		INCL_ALL = 7,
		INCL_TOUCH = 4,
		INCL_COMMON = 2,
		INCL_CROSSINGS = 1
	}
#endif
}
