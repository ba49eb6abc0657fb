namespace com.teltatro.miaware.clientsdk.common
{
	/// <summary>
	/// Summary description for RoutePreference.
	/// This list allows RoutePreference to be escaped and maintains grouping based on transport options
	/// that are consistent as required by the XLS schema.
	/// </summary>
	public class RoutePreference
	{
		/// <summary>
		/// Find the fastest route.
		/// </summary>
		public readonly static short PREFERENCE_FASTEST = 1;
		/// <summary>
		/// Find the shortest route.
		/// </summary>
		public readonly static short PREFERENCE_SHORTEST = 2;
		/// <summary>
		/// Route yourself as a pedestrian.
		/// </summary>
		public readonly static short TRANSPORT_PEDESTRIAN = 3;
		/// <summary>
		/// Route yourself as a driver.
		/// </summary>
		public readonly static short TRANSPORT_DRIVING = 4;
	}
}
