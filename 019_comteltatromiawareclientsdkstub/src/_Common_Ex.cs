/*
 * Two small teltatro value types. ContentColumnType pairs a name attribute with text content.
 * PlaceCodeType pairs an enum type attribute, always written because it has no Specified flag,
 * with the code as text. The ContentColumn and PlaceCode arrays of AddressTypeEx use them.
 */
#pragma warning disable 1591

namespace com.teltatro.miaware.clientsdk.stub {
    
    
    [System.Xml.Serialization.XmlType(Namespace="http://www.teltatro.com/xls")]
    public class ContentColumnType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value;
    }

    [System.Xml.Serialization.XmlType(Namespace="http://www.teltatro.com/xls")]
    public class PlaceCodeType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public PlaceCodeTypeName type;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value;
    }
}

#pragma warning restore 1591
