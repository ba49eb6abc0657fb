/*
 * Adds the input identifiers to the shared gateway attributes, written after the inherited
 * RequestedQoP element.
 */
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public class InputGatewayParametersType : AbstractGatewayParametersType {
        
        public InputMSIDSType InputMSIDS;
    }
}
