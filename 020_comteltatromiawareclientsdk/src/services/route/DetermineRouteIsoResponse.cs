/*
 * Turns a stub iso-route reply into SDK objects: iso result lists, advanced preferences, a route
 * handle, route maps and the user-preferences-overridden flag. Both constructors lead to init,
 * which converts each part that is present and leaves absent ones null. The constructor taking a
 * typed stub response throws on null. The one taking a generic ResponseType initialises the base
 * response first and calls init only when its parameters are an iso response; otherwise every
 * field keeps its default.
 */
using System;

namespace com.teltatro.miaware.clientsdk.services.route
{

    /// Response for a Determine Route Iso Request.
    public class DetermineRouteIsoResponse : com.teltatro.miaware.clientsdk.common.Response
    {

        /// Constructs a DetermineRouteIsoResponse
        /// <param name="response">A DetermineRouteIsoResponseType object</param>
        public DetermineRouteIsoResponse(com.teltatro.miaware.clientsdk.stub.DetermineRouteIsoResponseType response)
        {
            this.init(response);
        }

        public DetermineRouteIsoResponse(com.teltatro.miaware.clientsdk.stub.ResponseType response):base(response)
        {
            // The type test is false for null parameters or a different response kind. In that
            // case no exception is raised here, IsoResultList, RouteMap, Preferences and
            // routeHandle stay null, and userPrefsOverridden stays false.
            if(response._ResponseParameters is com.teltatro.miaware.clientsdk.stub.DetermineRouteIsoResponseType)
            {
                this.init((com.teltatro.miaware.clientsdk.stub.DetermineRouteIsoResponseType)response._ResponseParameters);
            }
        }

        private RouteMap[] m_routeMap;
        private RouteHandle m_routeHandle = null;
        private bool m_userPrefsOverridden = false;
        private IsoRoutePreference m_preferences = null;
        private IsoResultList[] m_isoResultList = null;

        private void init(com.teltatro.miaware.clientsdk.stub.DetermineRouteIsoResponseType response)
        {
            if (response != null)
            {
                // A null or empty list gives a null property, never a zero-length array; each stub
                // entry becomes one IsoResultList at the same index.
                if (response.IsoResultList != null && response.IsoResultList.Length > 0)
                {
                    m_isoResultList = new IsoResultList[response.IsoResultList.Length];
                    for (int i = 0; i < response.IsoResultList.Length; i++)
                    {
                        m_isoResultList[i] = new IsoResultList(response.IsoResultList[i]);
                    }
                }
                
                if (response.Preferences != null)
                {
                    m_preferences = new IsoRoutePreference(response.Preferences);

                }
                if (response.RouteHandle != null)
                {
                    m_routeHandle = new RouteHandle(response.RouteHandle);
                }
                // Route maps follow the same rule: converted one for one when present, otherwise
                // RouteMap stays null.
                if (response.RouteMap != null && response.RouteMap.Length > 0)
                {
                    m_routeMap = new RouteMap[response.RouteMap.Length];
                    for (int i = 0; i < response.RouteMap.Length; i++)
                    {
                        m_routeMap[i] = new RouteMap(response.RouteMap[i]);
                    }
                }
                // Copied from the stub on every successful init, whatever else the reply
                // contained.
                m_userPrefsOverridden = response.userPrefsOverridden;
            }
            else
            {
                throw new Exception("DetermineRouteIsoResponseType is null!");
            }
        }


        /// <summary>
        /// The handle the service returned, or null when it sent none.
        /// </summary>
        public RouteHandle routeHandle
        {
            get
            {
                return m_routeHandle;
            }
        }

        /// User preferences overridden flag.
        public virtual bool userPrefsOverridden
        {
            get
            {
                return m_userPrefsOverridden;
            }

        }

        /// Accessor method for preferences.
        /// <returns>Returns the preferences.</returns>
        public virtual IsoRoutePreference Preferences
        {
            get
            {
                return m_preferences;
            }

        }

        public virtual IsoResultList[] IsoResultList
        {
            get
            {
                return m_isoResultList;
            }
        }

        public virtual RouteMap[] RouteMap
        {
            get
            {
                return m_routeMap;
            }
        }



    }
}
