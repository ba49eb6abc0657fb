/*
 * Sends an XLS request document to the service at a given URL as a document/literal SOAP call and
 * keeps the reply for later retrieval. Callers run perform first and then read the result through
 * getXLSResponse or the xlsResponse field.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.Services.Description;
using System.Xml.Serialization;

using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.common {
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="miAwareWSBinding", Namespace="http://www.opengis.net/xls")]
    public class SOAPProxy : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// Stays null until perform succeeds. A failed call leaves the value from any earlier call
        /// in place.
        /// </summary>
        public XLSType xlsResponse;
        public com.teltatro.miaware.clientsdk.stub.XLSType getXLSResponse()
        {
            return xlsResponse;
        }

        public SOAPProxy(string Url) {
                this.Url = Url;
            }
            
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [DebuggerStepThrough()]
        public void perform([XmlElement(Namespace="http://www.opengis.net/xls")] ref XLSType XLS) {
            try
            {
                object[] results = this.Invoke("perform", new object[] {
                        XLS});
                xlsResponse = ((com.teltatro.miaware.clientsdk.stub.XLSType)(results[0]));
            }
            catch (System.Exception e)
            {
                // Any failure in the call or the cast is rethrown as miAwareException, which
                // carries only the original message text.
                throw new miAwareException("Service Error: "+ e.Message);
            }
        }
    }

}
