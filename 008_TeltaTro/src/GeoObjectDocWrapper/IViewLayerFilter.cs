using System.Runtime.InteropServices;
using TeltaTro.Runtime;
using TeltaTro.Wrappers;

namespace TeltaTro.GeoObjectDocWrapper
{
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
}
