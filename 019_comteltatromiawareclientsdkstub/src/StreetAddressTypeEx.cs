/*
 * Adds repeated AddressRange and AdditionalField elements in the teltatro namespace, written after
 * the inherited street locator and streets.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlType(Namespace="http://www.teltatro.com/xls")]
    public class StreetAddressTypeEx : StreetAddressType
    {
        [System.Xml.Serialization.XmlElementAttribute("AddressRange")]
        public AddressRangeType[] AddressRange;

        [System.Xml.Serialization.XmlElementAttribute("AdditionalField")]
        public PropertyType[] AdditionalField;
    }
}
