/*
 * Maps a position refine request and its response. The request sends one position, qualified in
 * the opengis xls namespace, along with a layer attribute. The response returns unwrapped repeated
 * PositionSummary elements, each pairing an address with a position.
 */
namespace com.teltatro.miaware.clientsdk.stub {
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class PositionRefineRequestType : AbstractRequestParametersType {
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/xls")]
        public AbstractPositionType _Position;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string layer;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class PositionRefineResponseType : AbstractResponseParametersType {
        
        [System.Xml.Serialization.XmlElementAttribute("PositionSummary")]
        public PositionSummaryType[] PositionSummary;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class PositionSummaryType {
        
        /// <summary>
        /// POIAddress stays in the xls namespace of this type, while the position is qualified in
        /// the opengis xls namespace.
        /// </summary>
        public POIAddressType POIAddress;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/xls")]
        public AbstractPositionType _Position;
    }
}
