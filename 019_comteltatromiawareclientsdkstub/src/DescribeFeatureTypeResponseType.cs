/*
 * WFS DescribeFeatureType response parameters holding two metadata arrays. Each array is written
 * as repeated sibling elements with no wrapper element, so a null array writes nothing, and absent
 * elements leave the array null on reading.
 */
using System.Xml.Serialization;

using System.Xml.Schema;

namespace com.teltatro.miaware.clientsdk.stub{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/wfs")]
    public class DescribeFeatureTypeResponseType : AbstractResponseParametersType
    {
    	/// <remarks/>
        [System.Xml.Serialization.XmlElement("featureCollectionMetaData")]
        public FeatureCollectionMetaDataType1[] featureCollectionMetaData;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElement("featureCollectionMetaDataEx")]
        public FeatureCollectionMetaDataExType[] featureCollectionMetaDataEx;
        
    }
}
