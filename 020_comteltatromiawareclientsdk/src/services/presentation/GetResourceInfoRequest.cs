/*
 * Builds a GetResourceInfo request asking for details on named basemaps, named layers, spatial
 * contents and grid layers. The caller fills any of the four name arrays. toXLS converts each
 * element through its own toXLS into the matching stub array inside a GetResourceInfoRequestType,
 * then attaches that to a RequestType carrying the inherited method name, request ID and version.
 */
namespace com.teltatro.miaware.clientsdk.services.presentation
{
	#region GetResourceInfoRequest
	
    public class GetResourceInfoRequest : com.teltatro.miaware.clientsdk.common.Request
    {
        /// <summary>
        /// Passes fixed values to the base Request constructor, so every instance starts with the
        /// same base settings, which toXLS later reads back through MethodName, RequestID and
        /// Version.
        /// </summary>
        public GetResourceInfoRequest()
            : base("perform", "4.0", "R1")
        {
        }

	    /// <summary> Basemap names to query.</summary>
        public MapName[] Basemap
	    {
            get
            {
                return m_basemaps;
            }
            set
            {
                this.m_basemaps = value;
            }
	    }
	    private MapName[] m_basemaps = null;
	
	    /// <summary> Layer names to query.</summary>
        public LayerName[] NamedLayer
	    {
            get
            {
                return m_namedLayers;
            }
            set
            {
                this.m_namedLayers = value;
            }
	    }
	    private LayerName[] m_namedLayers = null;

        /// <summary> ContentSet names to query.</summary>
        public ContentName[] SpatialContent
	    {
            get
            {
                return m_spatialContents;
            }
            set
            {
                this.m_spatialContents = value;
            }
	    }
    	
	    private ContentName[] m_spatialContents = null;
        /// <summary> Grid names to query.</summary>
        public GridName[] GridLayer
	    {
            get
            {
                return m_gridLayer;
            }
            set
            {
                this.m_gridLayer = value;
            }
	    }
	    private GridName[] m_gridLayer = null;

        public override com.teltatro.miaware.clientsdk.stub.RequestType toXLS()
        {
            com.teltatro.miaware.clientsdk.stub.RequestType XLSrequestMsg = new com.teltatro.miaware.clientsdk.stub.RequestType();
            XLSrequestMsg.methodName = MethodName;
            XLSrequestMsg.requestID = RequestID;
            XLSrequestMsg.version = Version;

            com.teltatro.miaware.clientsdk.stub.GetResourceInfoRequestType requestParams = null;

            // The parameter object is always created, so a request with all four arrays null or
            // empty is still sent with an empty parameter set.
            requestParams = new com.teltatro.miaware.clientsdk.stub.GetResourceInfoRequestType();

            // An empty array is treated as absent and leaves the stub field unset. Otherwise the
            // stub array has the same length and order; for example, two MapName entries become
            // two MapNameType entries at indices 0 and 1.
            if (m_basemaps != null && m_basemaps.Length > 0)
            {
                requestParams.Basemap = new com.teltatro.miaware.clientsdk.stub.MapNameType[m_basemaps.Length];
                for (int i = 0; i < m_basemaps.Length; i++)
                {
                    // Every element must be non-null, since toXLS is called on it directly; the
                    // same holds for the other three arrays.
                    requestParams.Basemap[i] = m_basemaps[i].toXLS();
                }
            }
            if (m_namedLayers != null && m_namedLayers.Length > 0)
            {
                requestParams.NamedLayer = new com.teltatro.miaware.clientsdk.stub.LayerNameType[m_namedLayers.Length];
                for (int i = 0; i < m_namedLayers.Length; i++)
                {
                    requestParams.NamedLayer[i] = m_namedLayers[i].toXLS();
                }
            }
            if (m_spatialContents != null && m_spatialContents.Length > 0)
            {
                requestParams.SpatialContent = new com.teltatro.miaware.clientsdk.stub.ContentNameType[m_spatialContents.Length];
                for (int i = 0; i < m_spatialContents.Length; i++)
                {
                    requestParams.SpatialContent[i] = m_spatialContents[i].toXLS();
                }
            }
            if (m_gridLayer != null && m_gridLayer.Length > 0)
            {
                requestParams.GridLayer = new  com.teltatro.miaware.clientsdk.stub.GridNameType[m_gridLayer.Length];
                for (int i = 0; i < m_gridLayer.Length; i++)
                {
                    requestParams.GridLayer[i] = m_gridLayer[i].toXLS();
                }
            }
            XLSrequestMsg._RequestParameters = requestParams;

            return XLSrequestMsg;
        }
	}
	
	#endregion GetResourceInfoRequest
}
