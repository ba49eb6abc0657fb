/*
 * Abstract root for template filters; a member of this type must hold a SimpleTemplateFilterType
 * or CombineTemplateFilterType, which XmlInclude lets the serializer mark with xsi:type.
 */
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SimpleTemplateFilterType))]    
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CombineTemplateFilterType))]    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public abstract class AbstractTemplateFilterType {
    }
}
