/*
 * Returns the handle string together with the input information and its expiry time.
 */
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class HandleResponseType : AbstractResponseParametersType {
        
        /// <summary>
        /// This element is in the opengis namespace and typed as the base InputMSInformationType,
        /// not the extended type sent in the request.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/xls")]
        public InputMSInformationType InputMSInformation;
        
        public string Handle;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string expireTime;
    }
}
