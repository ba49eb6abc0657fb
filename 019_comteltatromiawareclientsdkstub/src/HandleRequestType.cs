/*
 * Asks for a handle for the given input information, with an expiry time.
 */
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class HandleRequestType : AbstractRequestParametersType {
        
        public InputMSInformationTypeEx InputMSInformation;
        
        /// <summary>
        /// The expiry time is held as text but typed xsd:integer in the XML.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string expireTime;
    }
}
