/*
 * Effect styles Box, Halo or Outline, with NoValue as a fourth serializable member.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public enum StyleFilterEffectType
    {
        
        Box,
        
        Halo,
        
        Outline,
        
        NoValue,
    }
}
