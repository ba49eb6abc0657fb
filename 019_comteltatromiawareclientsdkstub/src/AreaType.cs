/*
 * Area measure in the teltatro namespace.
 */
#pragma warning disable 1591

namespace com.teltatro.miaware.clientsdk.stub {
    
    [System.Xml.Serialization.XmlType(Namespace="http://www.teltatro.com/xls")]
    public class AreaType : AbstractMeasureType {
        
        /// <summary>
        /// uom has no Specified flag, so it is always written, as Square_Foot unless changed. When
        /// a document being read leaves uom out, it stays Square_Foot.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public AreaUnitType uom = AreaUnitType.Square_Foot;
    }
}

#pragma warning restore 1591
