using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.locationutility
{
    /// <summary>
    /// Wraps a reverse geocode reply: the places found at the requested position.
    /// </summary>
    public class ReverseGeocodedResponse : Response
    {
        private GeocodedAddress[] m_locations;

        internal ReverseGeocodedResponse(ReverseGeocodeResponseType rgrT)
        {
            if (rgrT.ReverseGeocodedLocation != null && rgrT.ReverseGeocodedLocation.Length > 0)
            {
                m_locations = new GeocodedAddress[rgrT.ReverseGeocodedLocation.Length];
                for (int i = 0; i < m_locations.Length; i++)
                    m_locations[i] = new GeocodedAddress(rgrT.ReverseGeocodedLocation[i]);
            }
        }

        public virtual GeocodedAddress[] ReverseGeocodedLocation
        {
            get { return m_locations; }
        }
    }
}
