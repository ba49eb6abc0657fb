/*
 * A parameter name and value pair, both written as child elements rather than attributes.
 */
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class FilterParameterType {
        
        public string parameterName;
        
        public string value;
    }
}
