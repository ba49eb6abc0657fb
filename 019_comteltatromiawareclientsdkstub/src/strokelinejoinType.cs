/*
 * SVG stroke-linejoin values keyed by the hyphenated type name, with miter as value 0 and the
 * default.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="stroke-linejoinType", Namespace="http://www.w3.org/2000/svg")]
    public enum strokelinejoinType
    {
        
        miter,
        
        round,
        
        bevel,
        
        inherit,
    }
}
