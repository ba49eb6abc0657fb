/*
 * Reverse-geocode request: a position to resolve and any number of ReverseGeocodePreference
 * elements. The included Ex type can replace it through xsi:type.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlType(Namespace="http://www.opengis.net/xls")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ReverseGeocodeRequestTypeEx))]
    public class ReverseGeocodeRequestType : AbstractRequestParametersType
    {

        public PositionType Position;

        [System.Xml.Serialization.XmlElementAttribute("ReverseGeocodePreference")]
        public ReverseGeocodePreferenceType[] ReverseGeocodePreference;
    }
}
