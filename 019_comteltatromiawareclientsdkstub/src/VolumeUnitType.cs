/*
 * Volume units whose underscored names, such as Cubic_Meter, are the exact XML text exchanged.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public enum VolumeUnitType
    {
        
        Cubic_Meter,
        
        Cubic_Foot,
        
        Cubic_Yard,
        
        Cubic_Kilometer,
        
        Cubic_Mile,
    }
}
