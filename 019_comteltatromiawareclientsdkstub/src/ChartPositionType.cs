using System.Xml.Serialization;

using System.Xml.Schema;

namespace com.teltatro.miaware.clientsdk.stub {
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public enum ChartPositionType {
        
        /// <remarks/>
        Center,
        
        /// <remarks/>
        Left,
        
        /// <remarks/>
        LowerLeft,
        
        /// <remarks/>
        UpperLeft,
        
        /// <remarks/>
        Right,
        
        /// <remarks/>
        LowerRight,
        
        /// <remarks/>
        UpperRight,
        
        /// <remarks/>
        Top,
        
        /// <remarks/>
        Bottom,
        
        /// <remarks/>
        Unknown,
    }
}
