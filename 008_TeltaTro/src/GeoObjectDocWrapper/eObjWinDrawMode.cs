using TeltaTro.Geometry;
using TeltaTro.GeoObjectDocWrapper;
using TeltaTro.Runtime;
using TeltaTro.Wrappers;

namespace TeltaTro.GeoObjectDocWrapper
{
	public	enum	eObjWinDrawMode
	{
		/// <summary>
		/// Codes shared with native code. Keep the values.
		/// </summary>
		DM_EXPAND = 10,
		DM_SHRINK = 11
	}
}
