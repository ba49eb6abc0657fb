/*
 * Wraps a route-capabilities response: the constructor hands the stub object to fromXLS, which
 * builds one RouteCapability per incoming entry, keeping the same order.
 */
using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.common.geometry;
using com.teltatro.miaware.clientsdk.stub;


namespace com.teltatro.miaware.clientsdk.services.route
{
	public class GetCapabilityResponse : com.teltatro.miaware.clientsdk.common.Response
	{
		private RouteCapability[] m_RouteCapabilityType;
		public RouteCapability[] RouteCapability
		{
			get
			{
				return m_RouteCapabilityType;
			}
          
			set
			{
				m_RouteCapabilityType = value;
			}
		}
		public GetCapabilityResponse(GetRouteCapabilitiesResponseType gcrT) 
		{
			fromXLS(gcrT);
		}

		
		private void fromXLS(GetRouteCapabilitiesResponseType gcrT) 
		{
			// A null or empty incoming array leaves RouteCapability null, so callers must check
			// for null rather than for a zero length.
			if (gcrT.RouteCapability != null && gcrT.RouteCapability.Length>0) 
			{
				this.RouteCapability = new RouteCapability[gcrT.RouteCapability.Length];
				for (int i = 0; i < (int) (this.RouteCapability.Length); i++) 
				{
					this.RouteCapability[i] = new RouteCapability(gcrT.RouteCapability[i]);
				}
			}

		}
	}
}
