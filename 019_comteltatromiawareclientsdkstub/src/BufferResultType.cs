/*
 * Holds the shape produced by a buffer calculation as a GML Polygon or MultiPolygon element;
 * whichever field is null is left out of the XML.
 */
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class BufferResultType {
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/gml")]
        public PolygonType Polygon;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/gml")]
        public MultiPolygonType MultiPolygon;
    }
}
