using System.Xml.Serialization;

using System.Xml.Schema;

namespace com.teltatro.miaware.clientsdk.stub {
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public class SpeedType : AbstractMeasureType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public SpeedUnitType uom = SpeedUnitType.KPH;
    }
}
