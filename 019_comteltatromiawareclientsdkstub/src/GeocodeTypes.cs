namespace com.teltatro.miaware.clientsdk.stub {
    using System.Xml.Serialization;

    [XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public class GeocodeResponseType : AbstractResponseParametersType {
        [XmlElementAttribute("GeocodeResponseList")]
        public GeocodeResponseListType[] GeocodeResponseList;
    }

    [XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public class GeocodeResponseListType {
        [XmlElementAttribute("GeocodedAddress")]
        public GeocodedAddressType[] GeocodedAddress;

        [XmlAttributeAttribute(DataType="nonNegativeInteger")]
        public string numberOfAddresses;
    }

    [XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public class GeocodedAddressType {
        [XmlElementAttribute(Namespace="http://www.opengis.net/gml")]
        public PointType Point;

        public AddressType Address;

        public GeocodingQOSType GeocodeMatchCode;
    }

    [XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public class ReverseGeocodeResponseType : AbstractResponseParametersType {
        /// <summary>
        /// The places found at the given position, nearest first.
        /// </summary>
        [XmlElementAttribute("ReverseGeocodedLocation")]
        public GeocodedAddressType[] ReverseGeocodedLocation;
    }

    [XmlTypeAttribute(TypeName="GetCapabilitiesRequestType", Namespace="http://www.teltatro.com/locationutility")]
    public class GetLocUtilCapabilitiesRequestType : AbstractRequestParametersType {
        [XmlElementAttribute("Geocode")]
        public GeocodeCapabilityType[] Geocode;

        [XmlElementAttribute("ReverseGeocode")]
        public GeocodeCapabilityType[] ReverseGeocode;
    }

    [XmlTypeAttribute(Namespace="http://www.teltatro.com/locationutility")]
    public class GeocodeCapabilityType {
        [XmlElementAttribute("Country")]
        public string[] Country;

        [XmlElementAttribute("GeocodeEngineInfo")]
        public GeocodeEngineInfoType[] GeocodeEngineInfo;

        [XmlAttributeAttribute()]
        public string content;

        [XmlAttributeAttribute()]
        public GeocodeLevelType level;

        [XmlIgnoreAttribute()]
        public bool levelSpecified;
    }

    [XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class GeocodePreferenceType {
        [XmlAttributeAttribute()]
        public GeocodePreferenceClassification type;

        [XmlTextAttribute()]
        public string Value;
    }

    [XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class GeocodeDictionaryType {
        [XmlAttributeAttribute()]
        public int index;

        [XmlAttributeAttribute()]
        public bool isUserDictionary;

        [XmlAttributeAttribute()]
        public bool isDictionaryAvailableForSearch = true;

        [XmlAttributeAttribute()]
        public int searchOrder;

        /// <summary>
        /// The dictionary's name.
        /// </summary>
        [XmlTextAttribute()]
        public string Value;
    }

    [XmlTypeAttribute(Namespace="http://www.teltatro.com/locationutility")]
    public class GeocodeEngineInfoType {
        [XmlElementAttribute("LocalGeocodePreference")]
        public LocalGeocodePreferenceType[] LocalGeocodePreference;

        [XmlElementAttribute("AdditionalField")]
        public PropertyType[] AdditionalField;

        [XmlElementAttribute("Dictionary")]
        public GeocodeDictionaryType[] Dictionary;

        [XmlElementAttribute("LicenseInfo")]
        public string[] LicenseInfo;

        [XmlAttributeAttribute()]
        public string country;

        [XmlAttributeAttribute()]
        public string core;

        [XmlAttributeAttribute()]
        public string version;

        [XmlAttributeAttribute()]
        public string dataInfo;
    }

    [XmlTypeAttribute(Namespace="http://www.teltatro.com/locationutility")]
    public class LocalGeocodePreferenceType {
        public PropertyType Preference;

        public string Description;
    }
}
