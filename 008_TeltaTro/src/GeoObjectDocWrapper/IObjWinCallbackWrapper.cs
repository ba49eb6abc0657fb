using TeltaTro.Runtime;
using TeltaTro.Wrappers;

namespace TeltaTro.GeoObjectDocWrapper
{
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
}
