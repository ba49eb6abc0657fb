/*
 * Which parity of numbers a range covers, both, even, odd or unknown, written by name.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public enum RangeParityType
    {
        
        BOTH,
        
        EVEN,
        
        ODD,
        
        UNKNOWN,
    }
}
