/*
 * Turns a stub DirectoryResponseType into an array of FindLocationResponseList entries, one per
 * POI context. Each context is first wrapped in a directory POIContext.
 */
namespace com.teltatro.miaware.clientsdk.services.findlocation {
    public class FindLocationResponse : com.teltatro.miaware.clientsdk.common.Response {

        public FindLocationResponse(com.teltatro.miaware.clientsdk.stub.DirectoryResponseType drt) {
            stub.POIWithDistanceType[] poi = drt.POIContext;
            // If the stub has a null or empty POIContext array, FindLocationResponseList stays
            // null rather than becoming an empty array, so callers must check for null. drt itself
            // must be non-null.
            if ((poi != null) && (poi.Length > 0)){
                FindLocationResponseList =
                    new FindLocationResponseList[poi.Length];
                for(int i=0;i<FindLocationResponseList.Length;i++){
                    directory.POIContext poic =
                        new com.teltatro.miaware.clientsdk.services.directory.POIContext(poi[i]);
                    FindLocationResponseList[i] = new FindLocationResponseList(poic);
                }
            }

        }
        public virtual FindLocationResponseList[] FindLocationResponseList{
            get{
                return m_FindLocationResponseList;
            }
            set{
                m_FindLocationResponseList = value;
            }
        }
        private FindLocationResponseList[] m_FindLocationResponseList;
    }
}
