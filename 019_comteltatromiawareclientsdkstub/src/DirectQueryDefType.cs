/*
 * Defines a named query template and the name and type of each of its parameters, written as
 * repeated Parameter elements.
 */
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class DirectQueryDefType {
        
        [System.Xml.Serialization.XmlElementAttribute("Parameter")]
        public ParameterDefType[] Parameter;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string queryName;
    }
}
