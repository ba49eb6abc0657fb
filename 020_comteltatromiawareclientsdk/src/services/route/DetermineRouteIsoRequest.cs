/*
 * Holds the routing options shared by the isochrone and iso-distance requests and writes them into
 * a stub DetermineRouteIsoRequestType. Each subclass's toXLS creates its own stub parameter type
 * and passes it to toXLSRequest to receive the common fields. It then casts the result back and
 * adds its own iso definitions. toXLSRequest fills the object it is given in place and returns
 * that same object, so common fields are written first and subclass fields second.
 */
using System;

using com.teltatro.miaware.clientsdk.common;

namespace com.teltatro.miaware.clientsdk.services.route
{
    /// Base class for Determine Route Iso Request.
    public abstract class DetermineRouteIsoRequest : com.teltatro.miaware.clientsdk.common.Request
    {

        /// Empty DetermineRouteIsoRequest constructor.
        protected DetermineRouteIsoRequest()
        {
        }

        /// Constructor for a Determine Route Iso Request.
        /// <param name="methodName">Name of the request.</param>
        /// <param name="version">Version of the request.</param>
        /// <param name="requestId">Request number.</param>
        protected DetermineRouteIsoRequest(String methodName, String version, String requestId) : base(methodName, version, requestId)
        {
        }

        /// Accessor method for route Handle.
        /// <returns>Returns the routeHandle.</returns>

        public virtual RouteHandle RouteHandle
        {
            get
            {
                return m_routeHandle;
            }

            set
            {
                m_routeHandle = value;
            }

        }

        /// Ability to set the route preference. Default value is fastest.
        public virtual short routePreference
        {
            get
            {
                return m_routePreference;
            }

            set
            {
                m_routePreference = value;
            }

        }

        /// Advanced route preferences.
        public virtual IsoRoutePreference AdvanceRoutePreferences
        {
            get
            {
                return m_isoRoutePreference;
            }

            set
            {
                m_isoRoutePreference = value;
            }

        }

        /// Accessor method for routeMapRequest.
        /// <returns>Returns the routeMapRequest.</returns>
        public virtual RouteMapRequest[] RouteMapRequest
        {
            get
            {
                return m_routeMapRequest;
            }

            set
            {
                m_routeMapRequest = value;
            }

        }

        /// Provide route handle flag.
        public virtual bool provideRouteHandle
        {
            get
            {
                return m_provideRouteHandle;
            }

            set
            {
                m_provideRouteHandle = value;
            }

        }
        private RouteHandle m_routeHandle = null;
        /// <summary>
        /// Starts at the fastest preference, so an untouched request still sends Fastest with
        /// RoutePreferenceSpecified set to true.
        /// </summary>
        private short m_routePreference = com.teltatro.miaware.clientsdk.common.RoutePreference.PREFERENCE_FASTEST;
        private IsoRoutePreference m_isoRoutePreference = null;
        private RouteMapRequest[] m_routeMapRequest = null;
        private bool m_provideRouteHandle = false;




        public com.teltatro.miaware.clientsdk.stub.AbstractRequestParametersType toXLSRequest(com.teltatro.miaware.clientsdk.stub.DetermineRouteIsoRequestType request)
        {

            if (AdvanceRoutePreferences != null)
            {
                request.AdvanceRoutePreferences = AdvanceRoutePreferences.toXLS(new com.teltatro.miaware.clientsdk.stub.IsoPreferencesType());
            }

            // The short code is mapped to the stub enum: PREFERENCE_FASTEST gives Fastest,
            // PREFERENCE_SHORTEST gives Shortest and TRANSPORT_PEDESTRIAN gives Pedestrian. Any
            // other value, say 7, assigns no preference and clears RoutePreferenceSpecified,
            // marking the preference as not set.
            if (m_routePreference == RoutePreference.PREFERENCE_FASTEST)
            {
                request.RoutePreference = com.teltatro.miaware.clientsdk.stub.RoutePreferenceType.Fastest;
                request.RoutePreferenceSpecified = true;
            }
            else if (m_routePreference == RoutePreference.PREFERENCE_SHORTEST)
            {
                request.RoutePreference = com.teltatro.miaware.clientsdk.stub.RoutePreferenceType.Shortest;
                request.RoutePreferenceSpecified = true;
            }
			else if(m_routePreference == RoutePreference.TRANSPORT_PEDESTRIAN)
			{
				request.RoutePreference = com.teltatro.miaware.clientsdk.stub.RoutePreferenceType.Pedestrian;
				request.RoutePreferenceSpecified = true;
			}
			else
            {
                request.RoutePreferenceSpecified = false;
            }

            // Map outputs are built only for a non-empty array. The output array keeps the
            // caller's length and positions, so an input of [a, null, b] yields three outputs with
            // a null in the middle.
            if (m_routeMapRequest != null && m_routeMapRequest.Length > 0)
            {
                request.RouteMapRequest = new com.teltatro.miaware.clientsdk.stub.RouteMapRequestType();
                com.teltatro.miaware.clientsdk.stub.RouteMapOutputType[] outPuts = new com.teltatro.miaware.clientsdk.stub.RouteMapOutputType[m_routeMapRequest.Length];
                for (int i = 0; i < m_routeMapRequest.Length; i++)
                {
                    if (m_routeMapRequest[i] != null)
                    {
                        outPuts[i] = m_routeMapRequest[i].toXLS();
                    }
                }
                request.RouteMapRequest.Output = outPuts;
            }
            // A route handle is sent only when one is set, while provideRouteHandle below is
            // written on every call and is false by default.
            if (m_routeHandle != null)
            {
                request.RouteHandle = m_routeHandle.toXLS();
            }
            request.provideRouteHandle = m_provideRouteHandle;

            return request;
        }

    }
}
