/*
 * Response timing choices serialized with underscores kept, as No_Delay, Low_Delay or Delay_Tol.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public enum responseReqType
    {
        
        No_Delay,
        
        Low_Delay,
        
        Delay_Tol,
    }
}
