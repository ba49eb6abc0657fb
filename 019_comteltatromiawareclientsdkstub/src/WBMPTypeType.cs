/*
 * Image conversion modes DITHERFS or THRESHOLD, plus Unknown, written by member name.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public enum WBMPTypeType
    {
        
        DITHERFS,
        
        THRESHOLD,
        
        Unknown,
    }
}
