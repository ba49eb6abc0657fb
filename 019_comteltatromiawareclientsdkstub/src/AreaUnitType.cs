using System.Xml.Serialization;

using System.Xml.Schema;

namespace com.teltatro.miaware.clientsdk.stub {
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public enum AreaUnitType {
        
        /// <remarks/>
        Square_Foot,
        
        /// <remarks/>
        Square_Kilometer,
        
        /// <remarks/>
        Square_Meter,
        
        /// <remarks/>
        Square_Mile,
        
        /// <remarks/>
        Square_Yard,
    }
}
