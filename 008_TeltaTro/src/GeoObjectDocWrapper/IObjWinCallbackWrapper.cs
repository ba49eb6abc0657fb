using TeltaTro.Runtime;
using TeltaTro.Wrappers;

namespace TeltaTro.GeoObjectDocWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/GeoObjectDocWrapper/mGeoObjectWrapper_Automatic_layout_only.cs
	/// <summary>
	/// summary for ObjWinCallback
	/// </summary>
	public interface IObjWinCallbackWrapper
	{
		#region Members

		/// <summary>
		/// Called when the coordinate system changes.
		/// </summary>
		void CSysChanged();

		#endregion Members
	}
#endif
}
