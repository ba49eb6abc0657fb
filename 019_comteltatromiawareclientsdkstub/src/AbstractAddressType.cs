/*
 * Abstract base for address types in the opengis namespace. AddressType and AddressTypeEx inherit
 * its four optional string attributes, and an attribute whose value is null is left out of the
 * XML.
 */
#pragma warning disable 1591

namespace com.teltatro.miaware.clientsdk.stub {
    
    /// <summary>
    /// These includes let a member typed as this class or as AbstractLocationType hold either
    /// subclass. The serializer then writes the runtime type in xsi:type.
    /// </summary>
    [System.Xml.Serialization.XmlInclude(typeof(AddressTypeEx))]
    [System.Xml.Serialization.XmlType(Namespace="http://www.opengis.net/xls")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AddressType))]
    public abstract class AbstractAddressType : AbstractLocationType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string addressee;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string countryCode;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string lang;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string parcelID;
    }
}

#pragma warning restore 1591
