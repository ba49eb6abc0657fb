/*
 * Response holding a geometry and a target coordinate system element, after the inherited response
 * parameters.
 */
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class CoordSysResponseType : AbstractResponseParametersType {
        
        public TargetCoordSys TargetCoordSys;
        
        public XLSGeometry Geometry;
    }
}
