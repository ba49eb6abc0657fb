using TeltaTro.GeoObjectDocWrapper;
using TeltaTro.Runtime;
using TeltaTro.Wrappers;

namespace TeltaTro.GeoObjectDocWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/GeoObjectDocWrapper/mViewWrapper_Automatic_layout_only.cs
	/// <summary>
	/// Summary description for eLayerType.
	/// </summary>
	internal enum	eLayerType
	{
		/// <summary>
		/// Codes shared with native code, with gaps at 1 and 3. Keep the values.
		/// </summary>
		Normal = 0,
		Raster = 2,
		Seamless = 4,
		Unknown = 5,
		UserDraw = 6,
		Grid = 7
	}
#endif
}
