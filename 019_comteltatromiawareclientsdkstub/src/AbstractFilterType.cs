/*
 * Empty base for filter definitions; its XmlInclude list lets the serializer accept
 * SimpleFilterType and CompoundFilterType wherever this type is declared, marking each with
 * xsi:type.
 */
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SimpleFilterType))]    
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CompoundFilterType))]    
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="AbstractFilterType", Namespace="http://www.teltatro.com/xls")]
    public class AbstractFilterType {
    }
}
