using com.teltatro.miaware.clientsdk.common.geometry;

namespace com.teltatro.miaware.clientsdk.services.route
{
	/// <summary>
	/// Returns a group of latitude, longitude coordinates that define a LineString geometry for the route.
	/// This geometry describes the route itself.
	/// </summary>
	public class RouteGeometry
	{
		
		/// <summary>
		/// Gets or sets LineString.
		/// </summary>
		/// <value>
		/// LineString
		/// </value>
		public virtual com.teltatro.miaware.clientsdk.common.geometry.LineString LineString
		{
			get
			{
				return lineString;
			}
			
			set
			{
				lineString = value;
			}			
		}

		private com.teltatro.miaware.clientsdk.common.geometry.LineString lineString = null;

		/// <summary>
		/// Default constructor
		/// </summary>
		public RouteGeometry()
		{			
		}

		/// <summary>
		/// Transformation constructor
		/// </summary>
		/// <param name="lineString"></param>
		public RouteGeometry(stub.LineStringType lineString)
		{
			// The stub line string is converted as given, with no null check here.
			this.lineString = new com.teltatro.miaware.clientsdk.common.geometry.LineString(lineString);
		}

		/// <summary>
		/// Transformation constructor
		/// </summary>
		public RouteGeometry(stub.RouteGeometryType xlsRouteGeometry)
		{
			// A missing LineString leaves the property null rather than failing.
			if (xlsRouteGeometry.LineString != null) LineString = new 
				com.teltatro.miaware.clientsdk.common.geometry.LineString(xlsRouteGeometry.LineString);
		}

		/// <summary>
		/// Transformation method
		/// </summary> 
		/// <returns></returns>
		public stub.RouteGeometryType toXLS()
		{
			stub.RouteGeometryType routeGeometry = new stub.RouteGeometryType();
			// LineString must be set before calling, since a null LineString throws here.
			routeGeometry.LineString = LineString.toXLS();
			return routeGeometry;
		}

	}
}
