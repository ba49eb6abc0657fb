/*
 * Describes the attributes of mxp feature collections. It holds lists of plain, geometry and style
 * attribute definitions, each with id and name attributes, plus a key definition. Every scalar
 * field in these classes maps to an XML attribute, and a null string is left out.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlType(Namespace="http://www.teltatro.com/mxp")]
    public class AttributeDefinitionsType
    {
        /// <summary>
        /// The three arrays are written as repeated sibling elements without wrappers, in
        /// declaration order: plain definitions first, then geometry, then style.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("attributeDefinition")]
        public AttributeDefinitionType[] attributeDefinition;

        [System.Xml.Serialization.XmlElementAttribute("geometryAttributeDefinition")]
        public GeometryAttributeDefinitionType[] geometryAttributeDefinition;

        [System.Xml.Serialization.XmlElementAttribute("styleAttributeDefinition")]
        public StyleAttributeDefinitionType[] styleAttributeDefinition;
    }

    [System.Xml.Serialization.XmlType(Namespace="http://www.teltatro.com/mxp")]
    public class AttributeDefinitionType
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name;
        
        /// <summary>
        /// type, defaultValue and uom are free strings that nothing here checks.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string type;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string defaultValue;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string uom;
    }

    [System.Xml.Serialization.XmlType(Namespace="http://www.teltatro.com/mxp")]
    public class GeometryAttributeDefinitionType
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string srsName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public UseType use;
        
        /// <summary>
        /// use is written only while this is true.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool useSpecified;
    }

    [System.Xml.Serialization.XmlType(Namespace="http://www.teltatro.com/mxp")]
    public class StyleAttributeDefinitionType
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name;

        /// <summary>
        /// A plain string; the serializer does not check it against the id of any other definition.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string attributeRef;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public UseType use;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool useSpecified;
    }

    [System.Xml.Serialization.XmlType(Namespace="http://www.teltatro.com/mxp")]
    public class KeyDefinitionType
    {
        /// <summary>
        /// All the key ids are held in one attribute string, which is not split or parsed here.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string keyIDs;
    }
}
