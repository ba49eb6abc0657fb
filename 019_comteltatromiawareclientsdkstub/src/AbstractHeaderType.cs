/*
 * Empty abstract base for request and response headers. Its includes let a member typed as this
 * class hold RequestHeaderType, ResponseHeaderType or their Ex subclasses, each written with its
 * own xsi:type.
 */
#pragma warning disable 1591

namespace com.teltatro.miaware.clientsdk.stub {
    
    
    [System.Xml.Serialization.XmlInclude(typeof(ResponseHeaderTypeEx))]
    [System.Xml.Serialization.XmlType(Namespace = "http://www.opengis.net/xls")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RequestHeaderType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RequestHeaderTypeEx))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ResponseHeaderType))]
    public abstract class AbstractHeaderType {
    }
}

#pragma warning restore 1591
