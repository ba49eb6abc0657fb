/*
 * Selects results inside an area of interest; the extended subtype is sent through this base by
 * xsi:type.
 */
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WithinBoundaryTypeEx))]    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public class WithinBoundaryType {
        
        public AreaOfInterestType AOI;
    }
}
