/*
 * Street address in opengis: a street locator and one Street element per name. StreetAddressTypeEx
 * is included for the teltatro extension.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlInclude(typeof(StreetAddressTypeEx))]
    [System.Xml.Serialization.XmlType(Namespace="http://www.opengis.net/xls")]
    public class StreetAddressType
    {
        public AbstractStreetLocatorType _StreetLocation;

        [System.Xml.Serialization.XmlElementAttribute("Street")]
        public StreetNameType[] Street;
    }
}
