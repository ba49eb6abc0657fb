/*
 * Response holding calculation results as repeated ResCalculation elements, written after the
 * inherited response parameters.
 */
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class CogoResponseType : AbstractResponseParametersType {
        
        [System.Xml.Serialization.XmlElementAttribute("ResCalculation")]
        public ResCalculationType[] ResCalculation;
    }
}
