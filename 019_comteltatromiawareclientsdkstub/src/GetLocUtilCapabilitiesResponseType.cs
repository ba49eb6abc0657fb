/*
 * Capabilities response that lists geocode capabilities, geocode preferences and reverse-geocode
 * capabilities as repeated elements.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    /// <summary>
    /// In XML the type is named GetCapabilitiesResponseType in the locationutility namespace, so
    /// xsi:type and the schema use that name and not the C# class name.
    /// </summary>
    [System.Xml.Serialization.XmlType(TypeName = "GetCapabilitiesResponseType", Namespace = "http://www.teltatro.com/locationutility")]
    public class GetLocUtilCapabilitiesResponseType : AbstractResponseParametersType
    {
        [System.Xml.Serialization.XmlElementAttribute("Geocode")]
        public GeocodeCapabilityType[] Geocode;

        [System.Xml.Serialization.XmlElementAttribute("GeocodePreference")]
        public GeocodePreferenceType[] GeocodePreference;

        [System.Xml.Serialization.XmlElementAttribute("ReverseGeocode")]
        public GeocodeCapabilityType[] ReverseGeocode;
    }
}
