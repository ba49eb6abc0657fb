using TeltaTro.Geometry;
using TeltaTro.GeoObjectDocWrapper;
using TeltaTro.Runtime;
using TeltaTro.Wrappers;

namespace TeltaTro.GeoObjectDocWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/GeoObjectDocWrapper/mGeoObjectWrapper_Automatic_layout_only.cs
	public	enum	eObjWinDrawMode
	{
		/// <summary>
		/// Codes shared with native code. Keep the values.
		/// </summary>
		DM_EXPAND = 10,
		DM_SHRINK = 11
	}
#endif
}
