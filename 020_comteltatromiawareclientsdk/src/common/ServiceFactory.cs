/*
 * Sends an XLSType request through a SOAPProxy aimed at the configured URL and returns the reply.
 */
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.common {
    public class ServiceFactory {
        private string m_URL;

        public ServiceFactory(string ServiceFactoryURL) {
            URL = ServiceFactoryURL;
        }
        
        public string URL {
            get { return m_URL;}
            set { m_URL = value;}
        }

        public XLSType perform(XLSType xlsRequest) {
            XLSType xlsResponse = null;

            // A new proxy is created for each call, so a change to URL applies to the next
            // perform.
            SOAPProxy proxy = new SOAPProxy(URL);
            proxy.perform(ref xlsRequest);
            xlsResponse = proxy.getXLSResponse();

            return xlsResponse;
        }
    }
}
