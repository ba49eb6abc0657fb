/*
 * WFS DescribeFeatureType request parameters, a request-parameters subtype whose single child
 * element is written in the OGC WFS namespace rather than the class's own namespace.
 */
using System.Xml.Serialization;

using System.Xml.Schema;

namespace com.teltatro.miaware.clientsdk.stub{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/wfs")]
    public class DescribeFeatureTypeRequestType : AbstractRequestParametersType
    {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElement(Namespace="http://www.opengis.net/wfs")]
        public DescribeFeatureTypeType DescribeFeatureType;
        
    }
}
