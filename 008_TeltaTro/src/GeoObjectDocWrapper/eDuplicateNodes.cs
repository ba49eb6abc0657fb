using TeltaTro.Runtime;
using TeltaTro.Wrappers;

namespace TeltaTro.GeoObjectDocWrapper
{
	internal	enum	eDuplicateNodes
	{
		/// <summary>
		/// Codes shared with native code. Keep the values.
		/// </summary>
		None = 0,
		SameLayer = 1
	}
}
