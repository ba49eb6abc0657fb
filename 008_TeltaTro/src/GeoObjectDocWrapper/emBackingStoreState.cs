using TeltaTro.GeoObjectDocWrapper;
using TeltaTro.Runtime;
using TeltaTro.Wrappers;

namespace TeltaTro.GeoObjectDocWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/GeoObjectDocWrapper/mViewWrapper_Automatic_layout_only.cs
	public	enum emBackingStoreState
	{
		/// <summary>
		/// Codes shared with native code. Keep the values.
		/// </summary>
		Off = 0,
		On = 1,
		Share = 2
	}
#endif
}
