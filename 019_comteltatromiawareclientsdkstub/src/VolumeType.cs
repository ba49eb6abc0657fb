/*
 * Volume measure. uom has no Specified flag, so it is always written and defaults to Cubic_Meter
 * both when written and when read.
 */
#pragma warning disable 1591

namespace com.teltatro.miaware.clientsdk.stub {
    
    [System.Xml.Serialization.XmlType(Namespace="http://www.teltatro.com/xls")]
    public class VolumeType : AbstractMeasureType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public VolumeUnitType uom = VolumeUnitType.Cubic_Meter;
    }
}

#pragma warning restore 1591
