/*
 * Location request built on gateway input parameters, with a responseType attribute.
 */
using System.Xml.Serialization;
using System.ComponentModel;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public class SLIRType : AbstractRequestParametersType {
        
        public InputGatewayParametersType InputGatewayParameters;
        
        /// <summary>
        /// PERSISTENT matches DefaultValue, so it is omitted on output and assumed when missing on
        /// input.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(responseType.PERSISTENT)]
        public responseType responseType = responseType.PERSISTENT;
    }
}
