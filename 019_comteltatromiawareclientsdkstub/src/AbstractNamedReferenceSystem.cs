using System.Xml.Serialization;

using System.Xml.Schema;

namespace com.teltatro.miaware.clientsdk.stub {
    /// <remarks/>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NACEType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NAICSType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SICType))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public abstract class AbstractNamedReferenceSystem {
    }
}
