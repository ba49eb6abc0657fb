/*
 * Describes a boundary by named places, a postal code and a country code attribute.
 */
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class AdministrativeBoundaryType {
        
        /// <summary>
        /// Each place becomes a repeated Place element with no wrapper, placed in the opengis
        /// namespace although the class itself is in the teltatro namespace.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Place", Namespace="http://www.opengis.net/xls")]
        public NamedPlaceType[] Place;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/xls")]
        public string PostalCode;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string countryCode;
    }
}
