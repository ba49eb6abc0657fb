/*
 * Wraps a GetResourceInfo response from the stub type into SDK objects. Each stub array of
 * basemaps, named layers, spatial contents and grid layers becomes an array of BaseteltaTro,
 * LayerInfo, ContentInfo or GridInfo, built by that type's own stub-taking constructor. All
 * conversion happens in the single constructor; afterwards the properties just hold the arrays and
 * can be replaced.
 */
namespace com.teltatro.miaware.clientsdk.services.presentation
{
	#region GetResourceInfoResponse
	
    public class GetResourceInfoResponse : com.teltatro.miaware.clientsdk.common.Response
	{
	    /// <summary> Basemap information.</summary>
        public BaseteltaTro[] Basemap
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
	    private BaseteltaTro[] m_basemaps;

	    /// <summary> Named layer information.</summary>
        public LayerInfo[] NamedLayer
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
        /// <summary> Named layer information.</summary>

		private LayerInfo[] m_namedLayers;
	    /// <summary> SpatialContent information.</summary>
        public ContentInfo[] SpatialContent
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

		private ContentInfo[] m_spatialContents;
	
        /// <summary> GridLayer information.</summary>
        public GridInfo[] GridLayer
	    {
            get
            {
                return m_gridLayers;
            }
            set
            {
                this.m_gridLayers = value;
            }
	    }

		private GridInfo[] m_gridLayers;
        /// <summary>
        /// The only constructor takes the stub response, so an instance cannot be created empty.
        /// Passing null is allowed and leaves all four arrays null.
        /// </summary>
        public GetResourceInfoResponse(com.teltatro.miaware.clientsdk.stub.GetResourceInfoResponseType xlsGRT)
        {
            if (xlsGRT != null)
            {
                // A missing or empty stub array leaves the matching property null rather than an
                // empty array, so callers must check for null, not for zero length.
                if (xlsGRT.Basemap != null && xlsGRT.Basemap.Length > 0)
                {
                    m_basemaps = new BaseteltaTro[xlsGRT.Basemap.Length];
                    for (int i = 0; i < xlsGRT.Basemap.Length; i++)
                    {
                        // Entries are converted one to one at the same index, so a stub array of
                        // three basemaps yields three BaseteltaTro objects in the same order.
                        m_basemaps[i] = new BaseteltaTro(xlsGRT.Basemap[i]);
                    }

                }
                if (xlsGRT.NamedLayer != null && xlsGRT.NamedLayer.Length > 0)
                {
                    m_namedLayers = new LayerInfo[xlsGRT.NamedLayer.Length];
                    for (int i = 0; i < xlsGRT.NamedLayer.Length; i++)
                    {
                        m_namedLayers[i] = new LayerInfo(xlsGRT.NamedLayer[i]);
                    }


                }

                if (xlsGRT.SpatialContent != null && xlsGRT.SpatialContent.Length > 0)
                {
                    m_spatialContents = new ContentInfo[xlsGRT.SpatialContent.Length];
                    for (int i = 0; i < xlsGRT.SpatialContent.Length; i++)
                    {
                        m_spatialContents[i] = new ContentInfo(xlsGRT.SpatialContent[i]);
                    }

                }
                if (xlsGRT.GridLayer != null && xlsGRT.GridLayer.Length > 0)
                {
                    m_gridLayers = new GridInfo[xlsGRT.GridLayer.Length];
                    for (int i = 0; i < xlsGRT.GridLayer.Length; i++)
                    {
                        m_gridLayers[i] = new GridInfo(xlsGRT.GridLayer[i]);
                    }

                }

            }
        }
		
	}
	#endregion GetResourceInfoResponse
}
