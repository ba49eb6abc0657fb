using System.Xml.Serialization;

using System.Xml.Schema;

namespace com.teltatro.miaware.clientsdk.stub {
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public enum CompassPointEnumeration {
        
        /// <remarks/>
        N,
        
        /// <remarks/>
        NNE,
        
        /// <remarks/>
        NE,
        
        /// <remarks/>
        ENE,
        
        /// <remarks/>
        E,
        
        /// <remarks/>
        ESE,
        
        /// <remarks/>
        SE,
        
        /// <remarks/>
        SSE,
        
        /// <remarks/>
        S,
        
        /// <remarks/>
        SSW,
        
        /// <remarks/>
        SW,
        
        /// <remarks/>
        WSW,
        
        /// <remarks/>
        W,
        
        /// <remarks/>
        WNW,
        
        /// <remarks/>
        NW,
        
        /// <remarks/>
        NNW,
    }
}
