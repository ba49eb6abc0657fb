using System.Xml.Serialization;

using System.Xml.Schema;

namespace com.teltatro.miaware.clientsdk.stub {
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public enum DimensionType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        Item3,
    }
}
