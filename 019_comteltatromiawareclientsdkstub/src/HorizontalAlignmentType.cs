/*
 * Horizontal alignment choices that XmlSerializer writes as the member names Left, Center or
 * Right.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public enum HorizontalAlignmentType
    {
        
        Left,
        
        Center,
        
        Right,
    }
}
