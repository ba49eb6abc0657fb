using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.common;

namespace com.teltatro.miaware.clientsdk.services.webfeature {
  /// <summary>
  /// Encapsulates a response object from a DescribeFeatureTypeRequest.
  /// </summary>
  public class DescribeFeatureTypeResponse : Response {
    #region Fields

    private FeatureCollectionMetadata[] m_fcms = null;

    #endregion

    #region Properties
    /// <summary>
    /// Returns an array of FeatureCollectionMetadata.
    /// </summary>
    public virtual FeatureCollectionMetadata[] FeatureCollectionMetadataInfo {
      get { return m_fcms; }
    }

    #endregion
    #region Constructor
    /// <summary>
    /// Constructs a DescribeFeatureTypeResponse from an XLS DescribeFeatureTypeResponseT
    /// object.
    /// </summary>
    /// <param name="rt">the specified DescribeFeatureTypeResponseT object from which to construct</param>
    public DescribeFeatureTypeResponse(DescribeFeatureTypeResponseType rt) {
      fromXLS(rt);
    }
    #endregion

    #region FromXLS method
    /// <summary>
    /// Constructs a DescribeFeatureTypeResponse from an XLS DescribeFeatureTypeResponseT
    /// object.
    /// </summary>
    /// <param name="dft">the specified DescribeFeatureTypeResponseT object from which to construct</param>
    private void fromXLS( DescribeFeatureTypeResponseType dft ) {
      if (dft!=null) {
        // When the reply has no metadata entries, m_fcms stays null rather than becoming an empty
        // array; callers must check for null.
        FeatureCollectionMetaDataType[] fcmdts = dft.featureCollectionMetaData;
        if (fcmdts!=null && fcmdts.Length>0) {
          int count = fcmdts.Length;
          m_fcms = new FeatureCollectionMetadata[count];
          for (int i=0; i<count; i++)
            m_fcms[i] = new FeatureCollectionMetadata(fcmdts[i]);
        }
      }
    }
    #endregion

  }   // end DescribeFeatureTypeResponse
}
