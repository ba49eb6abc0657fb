using System.Xml.Serialization;

using System.Xml.Schema;

namespace com.teltatro.miaware.clientsdk.stub {
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public enum AreaTypeEx {
        
        /// <remarks/>
        dense_urban,
        
        /// <remarks/>
        rural,
        
        /// <remarks/>
        suburban,
        
        /// <remarks/>
        urban,
        
        /// <remarks/>
        all,
        
        /// <remarks/>
        unknown,
    }
}
