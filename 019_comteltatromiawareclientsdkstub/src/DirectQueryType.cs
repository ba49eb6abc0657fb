/*
 * Calls a named query with parameter name and value pairs, written as repeated Parameter elements.
 */
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class DirectQueryType {
        
        [System.Xml.Serialization.XmlElementAttribute("Parameter")]
        public FilterParameterType[] Parameter;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string queryName;
        
        /// <summary>
        /// There is no DefaultValue, so returnSpatialColumn is always written, as false unless set.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool returnSpatialColumn = false;
    }
}
