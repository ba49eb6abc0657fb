/*
 * Measurement kinds serialized by their lowercase names perimeter, area and volume; renaming one
 * changes the wire text.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public enum MeasurementCalculationType
    {
        
        perimeter,
        
        area,
        
        volume,
    }
}
