/*
 * Request holding a list of calculations, written as repeated Calculation elements with no wrapper
 * after the inherited request parameters.
 */
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class CogoRequestType : AbstractRequestParametersType {
        
        [System.Xml.Serialization.XmlElementAttribute("Calculation")]
        public ReqCalculationType[] Calculation;
    }
}
