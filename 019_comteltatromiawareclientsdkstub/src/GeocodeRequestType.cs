/*
 * Geocode request with one Address element per array item. GeocodeRequestTypeEx is included so the
 * extended request can take its place.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlType(Namespace="http://www.opengis.net/xls")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GeocodeRequestTypeEx))]
    public class GeocodeRequestType : AbstractRequestParametersType
    {

        [System.Xml.Serialization.XmlElementAttribute("Address")]
        public AddressType[] Address;
    }
}
