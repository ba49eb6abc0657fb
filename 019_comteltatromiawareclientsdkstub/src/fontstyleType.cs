/*
 * SVG font-style values; TypeName keeps the hyphenated schema name, while members serialize as
 * normal, italic, oblique or inherit.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="font-styleType", Namespace="http://www.w3.org/2000/svg")]
    public enum fontstyleType
    {
        
        normal,
        
        italic,
        
        oblique,
        
        inherit,
    }
}
