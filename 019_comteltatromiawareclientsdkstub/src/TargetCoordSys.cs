/*
 * Names the target coordinate system through its srsName attribute, omitted when null.
 */
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class TargetCoordSys {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string srsName;
    }
}
