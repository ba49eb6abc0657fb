/*
 * Holds one find-location result, made of a distance and a point of interest, taken from a
 * directory POIContext.
 */
namespace com.teltatro.miaware.clientsdk.services.findlocation
{
	public class FindLocationResponseList
	{
        /// <summary>
        /// poiC must be non-null. A null Distance or POI on it leaves the matching property null.
        /// </summary>
        public FindLocationResponseList(com.teltatro.miaware.clientsdk.services.directory.POIContext poiC) {
            if (poiC.Distance != null)
                Distance = poiC.Distance;
            if (poiC.POI != null)
                POI = poiC.POI;
        }


		public virtual com.teltatro.miaware.clientsdk.uom.Distance Distance
		{
			get
			{
				return m_Distance;
			}
			
			set
			{
				m_Distance = value;
			}
		}
		
		
		public virtual com.teltatro.miaware.clientsdk.common.PointOfInterest POI
		{
			get
			{
				return m_POI;
			}
			
			set
			{
				m_POI = value;
			}
		}
		

        private com.teltatro.miaware.clientsdk.uom.Distance m_Distance;
        private com.teltatro.miaware.clientsdk.common.PointOfInterest m_POI;
    }
}
