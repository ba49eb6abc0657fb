using System;
using System.Net;

namespace TeltaTro.MelsaNex.calvidor
{
    public partial class CredentialManager
    {
        /// <summary>
        /// Sends the request that the factory builds, with this manager's user agent, credential cache
        /// and proxy. When a credential or TLS problem has been fixed by HandleWebException the request
        /// is built and sent again; a problem it cannot fix is rethrown.
        /// </summary>
        public virtual HttpWebResponse MakeRequest(IntPtr parentWindow, IHttpRequestFactory webRequestFactory, bool handleCredentialExceptions = true)
        {
            while (true)
            {
                var webRequest = webRequestFactory.CreateHttpWebRequest();
                webRequest.UserAgent = UserAgent;
                webRequest.Credentials = Credentials;
                webRequest.Proxy = Proxy;
                try
                {
                    return ProcessWebRequestInstance.GetResponse(webRequest, webRequestFactory);
                }
                catch (WebException ex) when (handleCredentialExceptions)
                {
                    HandleWebException(parentWindow, webRequest, ex, null, webRequestFactory.AuthenticationHandler)?.Dispose();
                }
            }
        }
    }
}
