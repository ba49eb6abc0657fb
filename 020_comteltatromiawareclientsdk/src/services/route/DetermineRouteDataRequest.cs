/*
 * Builds the request for route data along a route, such as traffic messages, and converts it into
 * the stub types sent to the service. Callers set preferences, a location, a segment string and a
 * distance unit through the properties. toXLS copies the base request's method name, request id,
 * version and maximum responses into a new RequestType. It then attaches a
 * DetermineRouteDataRequestType that initXLSDetermineRouteDataRequest fills from those properties.
 * No property is validated before conversion.
 */
using System;

namespace com.teltatro.miaware.clientsdk.services.route
{
	/// Request route data for a route. An example is traffic messages. Only available when visual calibration
	/// or maintenance visual calibration is set to true.
	public class DetermineRouteDataRequest : com.teltatro.miaware.clientsdk.common.Request
	{
	
		/// Create a DetermineRouteDataRequest instance
		public DetermineRouteDataRequest():base()
		{
		}

		/// Create a DetermineRouteDataRequest instance
		/// <param name="methodName">Service method Name</param>
		/// <param name="version">Service version</param>
		/// <param name="requestId">Client assigned request id</param>
		public DetermineRouteDataRequest(String methodName, String version, String requestId) : base(methodName, version, requestId)
		{
		}

		/// Request data preferences for the query
        public virtual RouteDataPreference Preferences
		{
			get
			{
				return m_prefs;
			}

			set
			{
				this.m_prefs = value;
			}
		}

        public virtual com.teltatro.miaware.clientsdk.common.Location Location
		{
			get
			{
                return m_location;
			}

			set
			{
				this.m_location = value;
			}
		}

        public virtual String Segment
		{
			get
			{
                return m_segment;
			}

			set
			{
				this.m_segment = value;
			}
		}

        public virtual com.teltatro.miaware.clientsdk.uom.DistanceUnit DistanceUnit
		{
			get
			{
                return m_du;
			}

			set
			{
				this.m_du = value;
			}
		}

        private RouteDataPreference m_prefs = null;
        private com.teltatro.miaware.clientsdk.common.Location m_location = null;
        private String m_segment = null;
        /// <summary>
        /// Defaults to metres, so a request that never sets DistanceUnit still sends a unit; only
        /// an explicit null makes the conversion skip it.
        /// </summary>
        private com.teltatro.miaware.clientsdk.uom.DistanceUnit m_du = com.teltatro.miaware.clientsdk.uom.DistanceUnit.M;

        public override com.teltatro.miaware.clientsdk.stub.RequestType toXLS()
        {
            com.teltatro.miaware.clientsdk.stub.RequestType req = new com.teltatro.miaware.clientsdk.stub.RequestType();
            req.methodName = this.MethodName;
            req.requestID = this.RequestID;
            req.version = this.Version;
            req.maximumResponses = this.MaximumResponses;

            com.teltatro.miaware.clientsdk.stub.DetermineRouteDataRequestType drdReq = new com.teltatro.miaware.clientsdk.stub.DetermineRouteDataRequestType();
            // The parameters object is filled in place before it is attached, so the returned
            // RequestType carries the converted route data parameters.
            this.initXLSDetermineRouteDataRequest(drdReq);

            req._RequestParameters = drdReq;

            return req;
        }
        private void initXLSDetermineRouteDataRequest(com.teltatro.miaware.clientsdk.stub.DetermineRouteDataRequestType request)
        {
            // Preferences and Location are converted only when set; a null leaves the matching
            // stub field at its default. Preferences are written into a freshly created
            // RoutingDataPreferencesType.
            if (this.Preferences != null)
            {
                request.Preferences = this.Preferences.toXLS(new com.teltatro.miaware.clientsdk.stub.RoutingDataPreferencesType());
            }
            if (this.Location != null)
            {
                request._Location = this.Location.toXLS();
            }
            // Segment is copied as is, with no presence check, so a null segment reaches the stub
            // as null rather than being skipped.
            request.Segment = this.Segment;
            if (this.DistanceUnit != null)
            {
                request.distanceUnit = this.DistanceUnit.toXLS();
            }
        }
    }
}
