/*
 * Priority levels NORMAL or HIGH; NORMAL is zero, so it is the default.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public enum priorityType
    {
        
        NORMAL,
        
        HIGH,
    }
}
