/*
 * Response listing results as repeated POIContext elements without a wrapper, each a
 * POIWithDistanceType, after the inherited response parameters.
 */
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="DirectoryResponseType", Namespace="http://www.opengis.net/xls")]
    public class DirectoryResponseType : AbstractResponseParametersType {
        
        [System.Xml.Serialization.XmlElementAttribute("POIContext")]
        public POIWithDistanceType[] POIContext;
    }
}
