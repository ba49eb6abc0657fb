using System.Xml.Serialization;

using System.Xml.Schema;

namespace com.teltatro.miaware.clientsdk.stub {
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public enum DistanceUnitType {
        
        /// <remarks/>
        KM,
        
        /// <remarks/>
        M,
        
        /// <remarks/>
        DM,
        
        /// <remarks/>
        MI,
        
        /// <remarks/>
        YD,
        
        /// <remarks/>
        FT,
    }
}
