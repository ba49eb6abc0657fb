using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.common;

namespace com.teltatro.miaware.clientsdk.services.webfeature {
  /// <summary>
  /// Encapsulates a response object from a GetFeatureRequest.
  /// </summary>
  public class GetFeatureResponse : Response {
    #region Fields

    private FeatureCollection[] m_fcs = null;

    #endregion

    #region Properties
    /// <summary>
    /// Returns an array of FeatureCollections.
    /// </summary>
    public virtual FeatureCollection[] FeatureCollections {
      get { return m_fcs; }
    }

    #endregion
    #region Constructors
    /// <summary>
    /// Constructs a GetFeatureResponse from an XLS ResponseType object.
    /// </summary>
    /// <param name="rt">the specified ResponseT object from which to construct</param>
    public GetFeatureResponse(ResponseType rt) {
      if (rt!=null) {
        // Any other response parameter type is skipped silently, and FeatureCollections stays
        // null.
        if (rt._ResponseParameters is GetFeatureResponseType)
          fromXLS((GetFeatureResponseType)rt._ResponseParameters);
      }
    }

    /// <summary>
    /// Constructs a GetFeaturesResponse from an XLS GetFeatureResponseT object.
    /// </summary>
    /// <param name="gft">the specified GetFeatureResponseT object from which to construct</param>
    public GetFeatureResponse(GetFeatureResponseType gft) {
      fromXLS(gft);
    }
    #endregion

    #region FromXLS method
    /// <summary>
    /// Constructs a GetFeaturesResponse from an XLS GetFeatureResponseT object.
    /// </summary>
    /// <param name="gft">the specified GetFeatureResponseT object from which to construct</param>
    private void fromXLS(GetFeatureResponseType gft) {
			if (gft!=null) {
				FeatureCollectionType[] fcts = gft.FeatureCollection;
				if (fcts!=null && fcts.Length>0) {
          int count = fcts.Length;
          m_fcs = new FeatureCollection[count];

          for (int i=0; i<count; i++) {
            //get the name
            string name = null;
            CodeType[] names = fcts[i].name;
            if (names != null && names.Length > 0) {
              // Only the first name is used as the collection's type name.
              name = names[ 0 ].Value;
            }
            //get the envelope - for some unknown reason, we can't just go
            //get fcts[ i ].boundedBy.Envelope
            EnvelopeType envType = null;
            if (fcts[i].boundedBy != null )
              envType = fcts[ i ].boundedBy.Envelope;
            
            //get the metadata
            FeatureCollectionMetadata metadata = new FeatureCollectionMetadata( fcts[i].featureCollectionMetaData )
              ;
            metadata.TypeName = name;
            metadata.Envelope = envType;
            //get the features
            if (fcts[i].featureMembers != null) {
              AbstractFeatureType[] afts = fcts[i].featureMembers;
              Feature[] features = getFeatures(afts);
              // A collection with no featureMembers leaves its slot null, so the description lines
              // below skip it.
              m_fcs[i] = new FeatureCollection(metadata,envType,features);
            }
            
            //set the description
            if ( m_fcs[ i ] != null && fcts[ i ].description != null )
              m_fcs[ i ].Description = fcts[ i ].description.Value;
          }   //end for
        }   //end if fcts != null
      }   //end if gft != null
    }   //end fromXLS

		private static Feature[] getFeatures(AbstractFeatureType[] afts) {
			Feature[] fts = null;

			if (afts!=null && afts.Length>0) {
				int length = afts.Length;
				fts = new Feature[length];
        //assuming afts is TeltaTro Features
				for (int i=0; i<length; i++)
					fts[i] = new Feature((FeatureType)afts[i]);
			}
			return fts;
		}
    #endregion
  }   // end GetFeaturesResponse
}
