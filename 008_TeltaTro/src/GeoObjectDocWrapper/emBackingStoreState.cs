using TeltaTro.GeoObjectDocWrapper;
using TeltaTro.Runtime;
using TeltaTro.Wrappers;

namespace TeltaTro.GeoObjectDocWrapper
{
	public	enum emBackingStoreState
	{
		/// <summary>
		/// Codes shared with native code. Keep the values.
		/// </summary>
		Off = 0,
		On = 1,
		Share = 2
	}
}
