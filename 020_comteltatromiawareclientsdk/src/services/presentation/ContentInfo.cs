/*
 * Describes one spatial content item returned by the service, adding feature-collection metadata,
 * runtime parameters and a spatial reference name to what AvailableSpatialContent holds. The
 * internal constructor copies these from the stub ContentInfoType, and the public one leaves them
 * null for callers to fill.
 */
using stub = com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.common;

namespace com.teltatro.miaware.clientsdk.services.presentation
{
    /// <summary>
    /// represent a content 
    /// </summary>
    public class ContentInfo : AvailableSpatialContent
    {
        private FeatureCollectionMetadata m_featureCollectionMetaDataType;
        private RuntimeParameter[] m_runtimeParameterList;
        private string m_srsName = null;

        public FeatureCollectionMetadata FeatureCollectionMetaDataType
        {
            get { return m_featureCollectionMetaDataType; }
            set { m_featureCollectionMetaDataType = value; }
        }

        public RuntimeParameter[] RuntimeParameterList
        {
            get { return m_runtimeParameterList; }
            set { m_runtimeParameterList = value; }
        }

        public string srsName
        {
            get { return m_srsName; }
            set { m_srsName = value; }
        }

        /// <summary>
        /// default constructor
        /// </summary>
        public ContentInfo()
        {
        }

        internal ContentInfo(stub.ContentInfoType xlsCI)
            : base(xlsCI)
        {
            // With a null stub, missing metadata or an empty parameter list, the matching fields
            // stay null.
            if (xlsCI != null)
            {
                if (xlsCI.FeatureCollectionMetaDataType != null)
                {
                    m_featureCollectionMetaDataType = new FeatureCollectionMetadata(xlsCI.FeatureCollectionMetaDataType);
                }

                if (xlsCI.RuntimeParameterList != null && xlsCI.RuntimeParameterList.Length > 0)
                {
                    // Each stub parameter is wrapped one by one, so two stub entries give a
                    // two-element array in the same order.
                    RuntimeParameter[] rps = new RuntimeParameter[xlsCI.RuntimeParameterList.Length];
                    for (int i = 0; i < xlsCI.RuntimeParameterList.Length; i++)
                    {
                        rps[i] = new RuntimeParameter(xlsCI.RuntimeParameterList[i]);
                    }

                    m_runtimeParameterList = rps;
                }

                
                // Copied as is, so a stub without srsName leaves it null.
                m_srsName = xlsCI.srsName;
            }
        }
    }
}
