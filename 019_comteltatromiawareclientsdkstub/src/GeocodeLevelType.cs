using System.Xml.Serialization;

using System.Xml.Schema;

namespace com.teltatro.miaware.clientsdk.stub {
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/locationutility")]
    public enum GeocodeLevelType {
        
        /// <remarks/>
        StreetAddress,
        
        /// <remarks/>
        IntersectionAddress,
        
        /// <remarks/>
        PositionOfInterest,
        
        /// <remarks/>
        PostalCode,
        
        /// <remarks/>
        AdministrativeRegions,
        
        /// <remarks/>
        Custom,
    }
}
