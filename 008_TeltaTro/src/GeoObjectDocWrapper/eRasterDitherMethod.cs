using TeltaTro.GeoObjectDocWrapper;
using TeltaTro.Runtime;
using TeltaTro.Wrappers;

namespace TeltaTro.GeoObjectDocWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/GeoObjectDocWrapper/mViewWrapper_Automatic_layout_only.cs
	public	enum 	eRasterDitherMethod
	{
		/// <summary>
		/// Numbering starts at 1, so zero is not a valid method.
		/// </summary>
		RASTER_DITHER_METHOD_HALFTONE = 1,
		RASTER_DITHER_METHOD_ERRORDIFFUSION = 2
	}
#endif
}
