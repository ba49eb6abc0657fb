/*
 * SVG font-variant values, keyed in XML by the hyphenated type name.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="font-variantType", Namespace="http://www.w3.org/2000/svg")]
    public enum fontvariantType
    {
        
        normal,
        
        /// <summary>
        /// C# names cannot contain a hyphen, so XmlEnum maps smallcaps to the text small-caps.
        /// </summary>
        [System.Xml.Serialization.XmlEnumAttribute("small-caps")]
        smallcaps,
        
        inherit,
    }
}
