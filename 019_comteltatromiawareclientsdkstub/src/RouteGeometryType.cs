using System.Xml.Serialization;

using System.Xml.Schema;

namespace com.teltatro.miaware.clientsdk.stub {
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public class RouteGeometryType : AbstractDataType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("LineString", Namespace="http://www.opengis.net/gml")]
        public LineStringType LineString;
    }
}
