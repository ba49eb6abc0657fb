/*
 * Speed units serialized by name: KPH, MPH, MPS or FPS.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public enum SpeedUnitType
    {
        
        KPH,
        
        MPH,
        
        MPS,
        
        FPS,
    }
}
