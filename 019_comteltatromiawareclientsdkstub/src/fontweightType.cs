/*
 * SVG font-weight values: keywords serialize by name and numeric weights through XmlEnum text, so
 * a member's enum value differs from the weight it stands for.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="font-weightType", Namespace="http://www.w3.org/2000/svg")]
    public enum fontweightType
    {
        
        normal,
        
        bold,
        
        /// <summary>
        /// Identifiers cannot start with a digit, so Item100 carries the text 100; as an enum it
        /// equals 2, after normal and bold, so casting it never yields the weight.
        /// </summary>
        [System.Xml.Serialization.XmlEnumAttribute("100")]
        Item100,
        
        [System.Xml.Serialization.XmlEnumAttribute("200")]
        Item200,
        
        [System.Xml.Serialization.XmlEnumAttribute("300")]
        Item300,
        
        [System.Xml.Serialization.XmlEnumAttribute("400")]
        Item400,
        
        [System.Xml.Serialization.XmlEnumAttribute("500")]
        Item500,
        
        [System.Xml.Serialization.XmlEnumAttribute("600")]
        Item600,
        
        [System.Xml.Serialization.XmlEnumAttribute("700")]
        Item700,
        
        [System.Xml.Serialization.XmlEnumAttribute("800")]
        Item800,
        
        [System.Xml.Serialization.XmlEnumAttribute("900")]
        Item900,
        
        /// <summary>
        /// Declared after the nine numeric weights, inherit has value 11.
        /// </summary>
        inherit,
    }
}
