/*
 * Concrete opengis address that can be given as free-form text, a street address, a street
 * intersection, places and a postal code. Each child is left out when null.
 */
#pragma warning disable 1591

namespace com.teltatro.miaware.clientsdk.stub {
    
    [System.Xml.Serialization.XmlInclude(typeof(AddressTypeEx))]
    [System.Xml.Serialization.XmlType(Namespace="http://www.opengis.net/xls")]
    public class AddressType : AbstractAddressType {
        
        public string freeFormAddress;
        
        public StreetAddressType StreetAddress;
        
        public StreetIntersectionType StreetIntersection;
        
        /// <summary>
        /// Each array item is written as a separate Place element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Place")]
        public NamedPlaceType[] Place;
        
        public string PostalCode;
    }
}

#pragma warning restore 1591
