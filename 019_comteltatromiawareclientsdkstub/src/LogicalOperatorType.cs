/*
 * Logical operators whose lowercase member names are the exact XML text, so their casing must
 * stay.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public enum LogicalOperatorType {
        
        and,
        
        or,
        
        not,
        
        unknown,
    }
}
