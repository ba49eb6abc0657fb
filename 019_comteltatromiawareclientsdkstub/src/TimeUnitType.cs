/*
 * Time units written to XML as HRS, MIN or SEC.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public enum TimeUnitType
    {
        
        HRS,
        
        MIN,
        
        SEC,
    }
}
