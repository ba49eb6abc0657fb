/*
 * SVG stroke-linecap values under the hyphenated schema type name; members serialize as butt,
 * round, square or inherit.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="stroke-linecapType", Namespace="http://www.w3.org/2000/svg")]
    public enum strokelinecapType
    {
        
        butt,
        
        round,
        
        square,
        
        inherit,
    }
}
