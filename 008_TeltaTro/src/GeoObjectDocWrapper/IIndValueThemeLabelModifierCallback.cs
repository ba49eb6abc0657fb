using TeltaTro.GeoObjectDocWrapper;
using TeltaTro.Runtime;
using TeltaTro.ThematicsWrapper;
using TeltaTro.Wrappers;

namespace TeltaTro.GeoObjectDocWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/GeoObjectDocWrapper/mLabelManagerWrapper.cs
	/// <summary>
	/// Summary description for IIndValueThemeLabelModifierCallback.
	/// </summary>
	internal	interface	IIndValueThemeLabelModifierCallback	:	IThemeLabelModifierCallback
	{
		#region Accessors

		/// <summary>
		/// Narrows the base callback to an individual-value label theme.
		/// </summary>
		mIndValueLabelTheme	Theme
		{
			get;
		}

		#endregion Accessors
	}
#endif
}
