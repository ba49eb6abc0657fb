/*
 * Wraps the stub route data response in SDK types. The internal constructor hands the stub object
 * to init, which converts each stub route segment to a RouteSegment, wraps the returned
 * preferences and copies the user-preferences-overridden flag. A null stub response throws, so a
 * constructed instance always holds data taken from a reply. The properties are read-only, so the
 * values cannot be changed after construction.
 */
using System;

namespace com.teltatro.miaware.clientsdk.services.route
{

    /// Response containing route data. An example is traffic messages. Only avaliable when visual calibration or
    /// maintenance visual calibration is set to true.
    public class DetermineRouteDataResponse : com.teltatro.miaware.clientsdk.common.Response
    {

        /// Accessor method for preferences.
        /// <returns>Returns the preferences.</returns>
        public virtual RouteDataPreference Preferences
        {
            get
            {
                return m_prefs;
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

        /// Accessor method for segment.
        /// <returns>Returns the segment[].</returns>
        public virtual RouteSegment[] Segment
        {
            get
            {
                return m_segments;
            }

        }

        private RouteDataPreference m_prefs = null;
        private RouteSegment[] m_segments = null;
        private bool m_userPrefsOverridden = false;

        internal DetermineRouteDataResponse(com.teltatro.miaware.clientsdk.stub.DetermineRouteDataResponseType response)
        {
            this.init(response);
        }

        private void init(com.teltatro.miaware.clientsdk.stub.DetermineRouteDataResponseType response)
        {
            if (response != null)
            {
                com.teltatro.miaware.clientsdk.stub.RouteSegmentTypeEx[] routeSeg = response.Segment;
                // A null or empty segment list leaves Segment null rather than a zero-length
                // array, so callers must check for null before iterating.
                if (routeSeg != null && routeSeg.Length > 0)
                {
                    m_segments = new RouteSegment[routeSeg.Length];
                    for (int i = 0; i < routeSeg.Length; i++)
                    {
                        try
                        {
                            m_segments[i] = new RouteSegment(routeSeg[i]);
                        }
                        catch (Exception e)
                        {
                            // A failure while converting any one segment aborts construction and
                            // is rethrown as a plain Exception carrying only the original message,
                            // so the original exception type does not reach the caller.
                            throw new Exception(e.Message);
                        }
                    }
                }
                if (response.Preferences != null)
                {
                    m_prefs = new RouteDataPreference(response.Preferences);
                }
                // Copied from the stub on every non-null response, independent of whether segments
                // or preferences were present.
                m_userPrefsOverridden = response.userPrefsOverridden;
            }
            else
            {
                throw new Exception("DetermineRouteDataResponseType can not be null!");
            }
        }
    }
}
