using com.teltatro.miaware.clientsdk.common;

namespace com.teltatro.miaware.clientsdk.services.coordsys
{
	/// <summary>
	/// Client for the coordinate-system service; the URL is handed unchanged to the ServiceFactory
	/// base.
	/// </summary>
	public class CoordSys:ServiceFactory
	{
		#region Contructor

		/// <summary>
		/// CoordSys constructor
		/// </summary>
		/// <param name="CoordSysURL">The coordsys URL</param>
		public CoordSys(string CoordSysURL): base(CoordSysURL)
		{ 
		}
		#endregion
	}
}
