using System.Xml.Serialization;

using System.Xml.Schema;

namespace com.teltatro.miaware.clientsdk.stub {
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public class POILocationType {
        
        /// <remarks/>
        public AddressType Address;
        
        /// <remarks/>
        public NearestType Nearest;
        
        /// <remarks/>
        public WithinDistanceType WithinDistance;
        
        /// <remarks/>
        public WithinBoundaryType WithinBoundary;
    }
}
