/*
 * GetFeature response parameters holding zero or more FeatureCollection elements, written as
 * unwrapped siblings in a namespace other than the class's own; null means none were present.
 */
using System.Xml.Serialization;

using System.Xml.Schema;

namespace com.teltatro.miaware.clientsdk.stub{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/wfs")]
    public class GetFeatureResponseType : AbstractResponseParametersType
    {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElement("FeatureCollection", Namespace="http://www.teltatro.com/mxp")]
        public FeatureCollectionType[] FeatureCollection;
    }
}
