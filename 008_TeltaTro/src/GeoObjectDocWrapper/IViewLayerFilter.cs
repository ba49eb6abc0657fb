using System.Runtime.InteropServices;
using TeltaTro.Runtime;
using TeltaTro.Wrappers;

namespace TeltaTro.GeoObjectDocWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/GeoObjectDocWrapper/mViewWrapper_Automatic_layout_only.cs
	/// <summary>
	/// Filters viewlayers
	/// </summary>
	public interface IViewLayerFilter
	{
		/// <summary>
		/// Returns "true" if filter should be applied; "false" if not
		/// </summary>
		/// <param name="pmViewLayer">mViewLayer to filter</param>
		/* AUTO */ [return: MarshalAs(UnmanagedType.U1)]
		bool FilterViewLayer( mViewLayer pmViewLayer );
	}
#endif
}
