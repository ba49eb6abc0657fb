namespace com.teltatro.miaware.clientsdk.stub
{
    /// <summary>
    /// Lives in the teltatro namespace while its base stays in the opengis namespace, so xsi:type
    /// names the extension.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace = "http://www.teltatro.com/xls")]
    public class GeocodeRequestTypeEx : GeocodeRequestType
    {

        [System.Xml.Serialization.XmlElementAttribute("GeocodePreference")]
        public GeocodePreferenceType[] GeocodePreference;

        /// <summary>
        /// An enum value type cannot be null, so DictionaryUsageSpecified decides whether it is
        /// written at all.
        /// </summary>
        public DictionaryUsagePreferenceType DictionaryUsage;

        /// <summary>
        /// Left false, DictionaryUsage is omitted on write even if set; on read it becomes true
        /// only when the element was present.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DictionaryUsageSpecified;

        [System.Xml.Serialization.XmlElementAttribute("Dictionary")]
        public GeocodeDictionaryType[] Dictionary;

        [System.Xml.Serialization.XmlElementAttribute("LocalGeocodePreference")]
        public PropertyType[] LocalGeocodePreference;
    }
}
