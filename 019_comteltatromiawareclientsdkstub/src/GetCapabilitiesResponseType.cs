using System.Xml.Serialization;

using System.Xml.Schema;

namespace com.teltatro.miaware.clientsdk.stub{
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/wfs")]
    public class GetCapabilitiesResponseType : AbstractResponseParametersType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/wfs")]
        public WFS_CapabilitiesType WFS_Capabilities;
    }
}
