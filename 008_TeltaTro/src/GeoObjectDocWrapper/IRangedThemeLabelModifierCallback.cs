using TeltaTro.AllTypeWrapper;
using TeltaTro.GeoObjectDocWrapper;
using TeltaTro.Runtime;
using TeltaTro.ThematicsWrapper;
using TeltaTro.Wrappers;

namespace TeltaTro.GeoObjectDocWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/GeoObjectDocWrapper/mLabelManagerWrapper.cs
	/// <summary>
	/// Summary description for IRangedThemeLabelModifierCallback.
	/// </summary>
	internal	interface	IRangedThemeLabelModifierCallback	:	IThemeLabelModifierCallback
	{
		#region Accessors

		/// <summary>
		/// Narrows the base callback to a ranged label theme.
		/// </summary>
		mRangedLabelTheme	Theme
		{
			get;
		}

		#endregion Accessors
	}
#endif
}
