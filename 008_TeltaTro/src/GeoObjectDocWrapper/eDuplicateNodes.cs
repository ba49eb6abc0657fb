using TeltaTro.Runtime;
using TeltaTro.Wrappers;

namespace TeltaTro.GeoObjectDocWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/GeoObjectDocWrapper/mLabelManagerWrapper.cs
	internal	enum	eDuplicateNodes
	{
		/// <summary>
		/// Codes shared with native code. Keep the values.
		/// </summary>
		None = 0,
		SameLayer = 1
	}
#endif
}
