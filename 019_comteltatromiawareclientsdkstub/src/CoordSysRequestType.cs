/*
 * Pairs a geometry with source and target coordinate systems, each given by an srsName attribute,
 * inside a request.
 */
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class CoordSysRequestType : AbstractRequestParametersType {
        
        public SourceCoordSys SourceCoordSys;
        
        public TargetCoordSys TargetCoordSys;
        
        public XLSGeometry Geometry;
    }
}
