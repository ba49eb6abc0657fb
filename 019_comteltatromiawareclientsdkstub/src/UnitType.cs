/*
 * Time units declared from millisecond up to year, so numeric values rise with unit size, 0
 * through 7.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public enum UnitType
    {
        
        millisecond,
        
        second,
        
        minute,
        
        hour,
        
        day,
        
        week,
        
        month,
        
        year,
    }
}
