using System;
using System.Collections;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using System.Net.Cache;
using System.Runtime.Serialization;
using System.Text;
using System.Timers;
using Timer = System.Timers.Timer;

namespace TeltaTro.MelsaNex.calvidor
{
    /// <summary>
    /// The Network Authenticator is a client component that provides an intuitive responsive user experience for authenticating
    /// users against most authentication systems that require a Username and password.
    /// 
    /// Features:
    ///		Encapsulates all storage and use of credentials obtained from a windows login prompt.
    ///		Handles Basic and Windows authentication via the IAuthenticationHandler interface.
    ///		Could handle Digest as well but it needs to send the "MD5" string which is a parameter that this class doesn't have visibility too.
    /// </summary>
    public partial class CredentialManager : ICredentialManager
    {
        #region Private Static Variables
        /// <summary>
        /// Holds host and hash pairs of certificates the user has already accepted. It is static and never
        /// cleared, so acceptance lasts for the process lifetime and covers every CredentialManager
        /// instance.
        /// </summary>
        private static readonly ArrayList _certificateCache = new ArrayList();
        /// <summary>
        /// Created lazily by ProcessWebRequestInstance; the null check is not locked, so two
        /// threads can each build one on first use.
        /// </summary>
        private static ProcessWebRequest _processWebRequestInstance;
        #endregion

        /// <summary>
        /// Never assigned in this file, so it stays false unless set elsewhere; when true, chain
        /// statuses are shown even without a chain error flag.
        /// </summary>
        private bool _cryptUi;

        #region Static Properties

        /// <summary>
        /// Gets the proxy associated with the web request
        /// For now were returning the Web Proxy set on this machine.  
        /// The default proxy on a computer as specified in Internet Explorer
        /// </summary>
        public virtual IWebProxy Proxy
        {
            // Reads and writes the process-wide default proxy, so a change here affects every
            // WebRequest in the AppDomain.
            get => WebRequest.DefaultWebProxy;
            set
            {
                // A newly assigned proxy is given the logged-on user's network credentials,
                // replacing any it already carried.
                WebRequest.DefaultWebProxy = value;
                if (WebRequest.DefaultWebProxy != null)
                {
                    WebRequest.DefaultWebProxy.Credentials = CredentialCache.DefaultNetworkCredentials;
                }
            }
        }

        /// <summary>
        /// Gets the default CredentialManager Instance/>
        /// </summary>
        public static ICredentialManager DefaultCredentialManager { get; } = new CredentialManager();
        #endregion


		#region Constructors/ Destructors

        /// <summary>
        /// Default constructor
        /// </summary>
		public CredentialManager()
		{   
            //Add a callback to allow us to handle invalid TLS certs
            InitializeCertificateValidationCallback();
		}

        
        /// <summary>
        /// Outside the default AppDomain, FriendlyName may not name the executable, so the setup's
        /// ApplicationName is used there.
        /// </summary>
        private static string _applicationName => AppDomain.CurrentDomain.IsDefaultAppDomain() ? AppDomain.CurrentDomain.FriendlyName : AppDomain.CurrentDomain.SetupInformation.ApplicationName;

        private static string _productVersion
        {
            get
            {
                //If we're in the 'Wow' then probably the user agent should have a 64.
                //Don't know where to get good information on how to find what the user
                //agent should be for the sake of CSS.  Not sure if it cares
                var executionPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                // Looks for the host executable beside this assembly; if the name is null or no
                // such file exists, this assembly's own version is reported.
                var applicationPath = executionPath != null && _applicationName != null ? Path.Combine(executionPath, _applicationName) : Assembly.GetExecutingAssembly().Location;
                if (!File.Exists(applicationPath))
                {
                    applicationPath = Assembly.GetExecutingAssembly().Location;
                }
                return FileVersionInfo.GetVersionInfo(applicationPath).ProductVersion;
            }
        }

        /// <summary>
        /// The instance of the class that manages the caching of queries and the caching of authentication
        /// types.
        /// </summary>
        public static ProcessWebRequest ProcessWebRequestInstance
        {
            // Lazily created on first access.
            get => _processWebRequestInstance ?? (_processWebRequestInstance = new ProcessWebRequest());
            internal set => _processWebRequestInstance = value;
        }

        /// <summary>
        /// User agent for this machine
        /// </summary>
        public virtual string UserAgent { get; } =  Path.GetFileNameWithoutExtension(_applicationName) + "/" + _productVersion + " (" + _applicationName + ")";

        /// <summary>
        /// Internal CredentialCache and handler for the API
        /// </summary>
        public virtual CredentialCache Credentials { get; } = new CredentialCache();
        #endregion

        #region Public methods
        /// <summary>
        /// Sends one request to drive the sign-in flow and throws away the response; a 401 prompts
        /// the user and caches what they enter.
        /// </summary>
        public virtual void Authenticate(IntPtr parentWindow, Uri uri, int requestTimeout, int readTimeout, bool handleCredentialExceptions = true, IAuthenticationHandler authenticationHandler = default(IAuthenticationHandler))
        {
            // Falls back to a Basic handler bound to this uri, so its dialog names the uri's host.
            GenericRequestFactory r = new GenericRequestFactory(uri, requestTimeout, readTimeout, authenticationHandler ?? new BasicAuthenticationHandler(uri));
            
            // MakeRequest may return null, hence the conditional Dispose.
            MakeRequest(parentWindow, r, handleCredentialExceptions)?.Dispose();
        }

        /// <summary>
        /// Sends a request to a specified URI and determines if the response is from a secured or unsecured server. 
        /// If the response is from a secured server then an authentication dialog box is displayed for the user to enter
        /// valid credentials. If it is an unsecured URI, then the request is repeated without authentication.
        /// </summary>
        /// <param name="parentWindow">Handle of the parent window to use for the authentication dialog box</param>
        /// <param name="uri">URI(s) where the request is sent</param>
        /// <param name="requestTimeout">Length of time to wait before the request times out</param>
        /// <param name="readTimeout">Length of time to wait before the response times out</param>
        ///	<param name="handleCredentialExceptions">Allows the user to decide if they want to worry about the exceptions</param>
        /// <returns>Returns a WebResponse via FromIdentifiableResponse</returns>
        public virtual HttpWebResponse MakeRequest(IntPtr parentWindow, Uri uri, int requestTimeout, int readTimeout, bool handleCredentialExceptions = true)
        {
            // The cast picks the postFilename overload; a null file gives a bodyless GET.
            return MakeRequest(parentWindow, uri, requestTimeout, readTimeout, (string)null, null, handleCredentialExceptions);
        }

        /// <summary>
        /// Sends a POST request to a specified URI and determines if the response is from a secured or unsecured server. 
        /// If the response is from a secured server then an authentication dialog box is displayed for the user to enter
        /// valid credentials. If it is an unsecured URI, then the request is repeated without authentication.
        /// </summary>
        /// <param name="parentWindow">Handle of the parent window to use for the authentication dialog box</param>
        /// <param name="uri">URI(s) where the request is sent</param>
        /// <param name="requestTimeout">Length of time to wait before the request times out</param>
        /// <param name="readTimeout">Length of time to wait before the response times out</param>
        /// <param name="postFilename">Name of the file from which is submitted in the Post request</param>
        /// <param name="contentType"></param>
        ///	<param name="handleCredentialExceptions">Allows the user to decide if they want to worry about the exceptions</param>
        /// <returns>Returns a WebResponse via FromIdentifiableResponse</returns>
        public virtual HttpWebResponse MakeRequest(IntPtr parentWindow, Uri uri, int requestTimeout, int readTimeout, string postFilename, string contentType = null, bool handleCredentialExceptions = true)
        {
            // This overload builds no explicit handler, so the factory falls back to a
            // BasicAuthenticationHandler for the uri.
            var webRequestFactory = new GenericRequestFactory(uri, postFilename, contentType, requestTimeout, readTimeout);
            return MakeRequest(parentWindow, webRequestFactory, handleCredentialExceptions);

        }


        /// <summary>
        /// Same as the file POST overload, but uses the given handler; a null handler falls back to
        /// Basic for the uri.
        /// </summary>
        public virtual HttpWebResponse MakeRequest(IntPtr parentWindow, Uri uri,
            IAuthenticationHandler authenticationHandler, int requestTimeout, int readTimeout, string postFilename, string contentType = null,
            bool handleCredentialExceptions = true)
        {
            var webRequestFactory = new GenericRequestFactory(uri, authenticationHandler, postFilename, contentType, requestTimeout, readTimeout);
            return MakeRequest(parentWindow, webRequestFactory, handleCredentialExceptions);
        }


        /// <summary>
        /// Sends a POST request to a specified URI and determines if the response is from a secured or unsecured server. 
        /// If the response is from a secured server then an authentication dialog box is displayed for the user to enter
        /// valid credentials. If it is an unsecured URI, then the request is repeated without authentication.
        /// </summary>
        /// <param name="parentWindow">Handle of the parent window to use for the authentication dialog box</param>
        /// <param name="uri">URI(s) where the request is sent</param>
        /// <param name="requestTimeout">Length of time to wait before the request times out</param>
        /// <param name="readTimeout">Length of time to wait before the response times out</param>
        /// <param name="postData"></param>
        /// <param name="contentType"></param>
        ///	<param name="handleCredentialExceptions">Allows the user to decide if they want to worry about the exceptions</param>
        /// <returns>Returns a WebResponse via FromIdentifiableResponse</returns>
        public virtual HttpWebResponse MakeRequest(IntPtr parentWindow, Uri uri, int requestTimeout, int readTimeout, byte[] postData, string contentType = null, bool handleCredentialExceptions = true)
        {
            var webRequestFactory = new GenericRequestFactory(uri, postData, contentType, requestTimeout, readTimeout);
            return MakeRequest(parentWindow, webRequestFactory, handleCredentialExceptions);
        }

        /// <summary>
        /// Sends a request to a specified URI and determines if the response is from a secured or unsecured server. 
        /// If the response is from a secured server then an authentication dialog box is displayed for the user to enter
        /// valid credentials. If it is an unsecured URI, then the request is repeated without authentication.
        /// </summary>
        /// <param name="parentWindow">Handle of the parent window to use for the authentication dialog box</param>
        /// <param name="uri">URI(s) where the request is sent</param>
        ///	<param name="authenticationHandler">Handler used to obtain and apply credentials</param>
        /// <param name="requestTimeout">Length of time to wait before the request times out</param>
        /// <param name="readTimeout">Length of time to wait before the response times out</param>
        ///	<param name="handleCredentialExceptions">Allows the user to decide if they want to worry about the exceptions</param>
        /// <returns>Returns a WebResponse via FromIdentifiableResponse</returns>
        public virtual HttpWebResponse MakeRequest(IntPtr parentWindow, Uri uri, int requestTimeout, int readTimeout, IAuthenticationHandler authenticationHandler, bool handleCredentialExceptions = true)
        {
            var webRequestFactory = new GenericRequestFactory(uri, requestTimeout, readTimeout, authenticationHandler);
            return MakeRequest(parentWindow, webRequestFactory, handleCredentialExceptions);
        }

        /// <summary>
        /// Authenticated GET builds a response for a given Uri and saves that response off to a filename.
        /// </summary>
        /// <param name="parentWindow"></param>
        /// <param name="uri"></param>
        /// <param name="requestTimeout"></param>
        /// <param name="readTimeout"></param>
        /// <param name="responseFilename"></param>
        /// <returns></returns>
        public virtual void Get(IntPtr parentWindow, Uri uri, int requestTimeout, int readTimeout, string responseFilename)
        {
            SendWebRequest(parentWindow, uri, requestTimeout, readTimeout, null, responseFilename);
        }

        /// <summary>
        /// Authenticated GET builds a response for a given Uri and saves that response off to a filename.
        /// </summary>
        /// <param name="parentWindow"></param>
        /// <param name="uri"></param>
        /// <param name="authenticationHandler"></param>
        /// <param name="requestTimeout"></param>
        /// <param name="readTimeout"></param>
        /// <param name="responseFilename"></param>
        /// <returns></returns>
        public virtual void Get(IntPtr parentWindow, Uri uri, IAuthenticationHandler authenticationHandler, int requestTimeout, int readTimeout, string responseFilename)
        {
            SendWebRequest(parentWindow, uri, authenticationHandler, requestTimeout, readTimeout, null, responseFilename);
        }

        /// <summary>
        /// Authenticated POST builds a response for a given Uri and saves that response off to a filename.
        /// </summary>
        /// <remarks>For post functionality use <see cref="MakeRequest()"/></remarks>
        /// <param name="parentWindow"></param>
        /// <param name="uri"></param>
        /// <param name="requestTimeout"></param>
        /// <param name="readTimeout"></param>
        /// <param name="postFilename"></param>
        /// <param name="responseFilename"></param>
        /// <returns></returns>
        public virtual void Post(IntPtr parentWindow, Uri uri, int requestTimeout, int readTimeout, string postFilename, string responseFilename)
        {
            // A null file would silently turn the POST into a bodiless GET, so it is rejected
            // here.
            if (postFilename == null)
            {
                throw new ArgumentNullException(nameof(postFilename));
            }

            SendWebRequest(parentWindow, uri, requestTimeout, readTimeout, postFilename, responseFilename);
        }

        /// <summary>
        /// Authenticated POST builds a response for a given Uri and saves that response off to a filename.
        /// </summary>
        /// <remarks>For post functionality use <see cref="MakeRequest()"/></remarks>
        /// <param name="parentWindow"></param>
        /// <param name="uri"></param>
        /// <param name="authenticationHandler"></param>
        /// <param name="requestTimeout"></param>
        /// <param name="readTimeout"></param>
        /// <param name="postFilename"></param>
        /// <param name="responseFilename"></param>
        /// <returns></returns>
        public virtual void Post(IntPtr parentWindow, Uri uri, IAuthenticationHandler authenticationHandler, int requestTimeout, int readTimeout, string postFilename, string responseFilename)
        {
            if (postFilename == null)
            {
                throw new ArgumentNullException(nameof(postFilename));
            }

            SendWebRequest(parentWindow, uri, authenticationHandler, requestTimeout, readTimeout, postFilename, responseFilename);
        }
        #endregion

        #region Static Private Methods

        /// <summary>
        /// Sends a request with the given auth handler and saves the response to a file.
        /// </summary>
        /// <param name="parentWindow"></param>
        /// <param name="uri"></param>
        /// <param name="authenticationHandler"></param>
        /// <param name="requestTimeout"></param>
        /// <param name="readTimeout"></param>
        /// <param name="postFilename"></param>
        /// <param name="responseFilename"></param>
        /// <returns></returns>
        protected void SendWebRequest(IntPtr parentWindow, Uri uri, IAuthenticationHandler authenticationHandler, int requestTimeout, int readTimeout, string postFilename, string responseFilename)
        {
            if (null == uri)
            {
                throw new ArgumentNullException(nameof(uri));
            }
            if( authenticationHandler == null)
            {
                throw new ArgumentNullException(nameof(authenticationHandler));
            }
            if (responseFilename == null)
            {
                throw new ArgumentNullException(nameof(responseFilename));
            }

            // The response stream is copied into the file as is; an existing file is overwritten
            // by File.Create.
            using (var response = MakeRequest(parentWindow, uri, authenticationHandler, requestTimeout, readTimeout, postFilename))
            {
                using (var responseStream = response.GetResponseStream())
                {
                    if (responseStream == null)
                    {
                        // A null stream is treated as a failed request rather than producing an
                        // empty file.
                        throw new WebException();
                    }

                    using (var responseFile = File.Create(responseFilename))
                    {
                        responseStream.CopyTo(responseFile);
                    }
                }
            }
        }

        
        protected void SendWebRequest(IntPtr parentWindow, Uri uri, int requestTimeout, int readTimeout, string postFilename, string responseFilename)
        {
            // ToInt32 on a 64-bit handle whose value exceeds 32 bits throws OverflowException
            // rather than passing this check.
            if (0 == parentWindow.ToInt32())
            {
                throw new ArgumentException(nameof(parentWindow));
            }
            if (null == uri)
            {
                throw new ArgumentNullException(nameof(uri));
            }
            if (responseFilename == null)
            {
                throw new ArgumentNullException(nameof(responseFilename));
            }

            // A null postFilename here yields a GET; Post checks for null before reaching this.
            using (var response = MakeRequest(parentWindow,uri, requestTimeout, readTimeout, postFilename))
            {
                using (var responseStream = response.GetResponseStream())
                {
                    if (responseStream == null)
                    {
                        throw new WebException();
                    }

                    using (var responseFile = File.Create(responseFilename))
                    {
                        responseStream.CopyTo(responseFile);
                    }
                }
            }
        }

        /// <summary>
        /// glue code to centralize proxy credential handling
        /// </summary>
        /// <param name="proxy"></param>
        /// <param name="parentWindow"></param>
        /// <param name="uri"></param>
        /// <param name="credentials"></param>
        /// <returns></returns>
        static protected AuthenticationReturnCode GetProxyCredentials(IWebProxy proxy, IntPtr parentWindow, Uri uri, ref NetworkCredential credentials)
		{
			// The handler is keyed to the proxy address for this uri, so the dialog names the
			// proxy host, not the destination server.
			var authenticationHandler = new BasicAuthenticationHandler(proxy.GetProxy(uri));
            return authenticationHandler.GetCredentials(parentWindow, ref credentials);
		}

        private static bool SecurityAlertDialog(Uri uri, X509Certificate certificate, string message)
        {
            return SecurityAlert.ShowDialog(uri, certificate, message);
        }

        private static void ValidateChain(Uri uri, X509Certificate certificate, X509Chain chain )
        {
            // The query is lazy: the dialog for each status runs only as the loop pulls items, so
            // the first rejected status throws and no later status is shown.
            var chainErrors = from chainStatus in chain.ChainStatus
                where !SecurityAlertDialog(uri, certificate, chainStatus.StatusInformation)
                select chainStatus;

            foreach (X509ChainStatus chainError in chainErrors)
            {
                throw new WebException(chainError.StatusInformation, WebExceptionStatus.TrustFailure);
            }
        }

        private static void CheckSslPolicyErrors(Uri uri, X509Certificate certificate, SslPolicyErrors policyErrors)
        {
            // Each policy error gets its own dialog; the user must accept both a name mismatch and
            // a missing certificate for the connection to proceed.
            if (0 != (int) (SslPolicyErrors.RemoteCertificateNameMismatch & policyErrors))
            {
                if (!SecurityAlertDialog(uri, certificate, Properties.Resources.SSL_Certificate_Name_Mismatch))
                {
                    throw new WebException(Properties.Resources.SSL_Certificate_Name_Mismatch, WebExceptionStatus.TrustFailure);
                }
            }

            if (0 != (int) (SslPolicyErrors.RemoteCertificateNotAvailable & policyErrors))
            {
                if (!SecurityAlertDialog(uri, certificate, Properties.Resources.SSL_Remote_Certificate_Not_Available))
                {
                    throw new WebException(Properties.Resources.SSL_Remote_Certificate_Not_Available, WebExceptionStatus.TrustFailure);
                }
            }
        }

        /// <summary>
        /// Returns true to accept the certificate. Once the user accepts, its hash is cached with the
        /// host and later connections to that host skip every check, including for new policy errors.
        /// </summary>
        private bool ValidateRemoteCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors policyErrors)
        {
            var ignoreCertificate = false;

            // A hash that is null means the certificate is rejected with no prompt.
            var hash = certificate.GetCertHashString();
            if (hash != null)
            {
                ignoreCertificate = _certificateCache.Contains((sender as WebRequest)?.RequestUri.Host + "|" + hash);
                if (!ignoreCertificate)
                {
                    try
                    {
                        // Only WebRequest senders get the prompt; other senders fall through with
                        // ignoreCertificate false, so the certificate is rejected.
                        if (sender is WebRequest webRequest)
                        {
                            // The chain is shown only for chain errors or when _cryptUi is set,
                            // and only if there is at least one status to show.
                            if ((_cryptUi || 0 != (int) (SslPolicyErrors.RemoteCertificateChainErrors & policyErrors)) && chain.ChainStatus.Length > 0)
                            {
                                ValidateChain(webRequest.RequestUri, certificate, chain);
                            }
                            // Runs even when the chain was not shown, so name and availability
                            // problems are still prompted for.
                            CheckSslPolicyErrors(webRequest.RequestUri, certificate, policyErrors);

                            hash = certificate.GetCertHashString();
                            if (hash != null)
                            {
                                // Reached only when no dialog threw, meaning the user accepted
                                // every warning or none was needed; a clean certificate is cached
                                // too.
                                _certificateCache.Add(webRequest.RequestUri.Host + "|" + hash);
                                ignoreCertificate = true;
                            }
                        }
                    }
                    catch (WebException)
                    {
                        //Swallow the exception; the certificate is rejected.
                    }
                }
            }
            
            return ignoreCertificate;
        }


        protected void InitializeCertificateValidationCallback()
        {
            // Installed only if no callback exists, so the first CredentialManager wins and a
            // callback set by other code is never replaced.
            if (ServicePointManager.ServerCertificateValidationCallback == null)
            {
                ServicePointManager.ServerCertificateValidationCallback += ValidateRemoteCertificate;
            }
        }

        #endregion

        #region MakeRequest supporting methods

        /// <summary>
        /// Returns null after a successful credential or TLS fix so the caller can retry; any path
        /// that cannot recover rethrows.
        /// </summary>
        private HttpWebResponse HandleWebException(IntPtr parentWindow, HttpWebRequest webRequest, WebException ex, HttpWebResponse webResponse, IAuthenticationHandler authenticationHandler)
        {
            switch (ex.Status)
            {
                case WebExceptionStatus.ProtocolError:
                    webResponse = ex.Response as HttpWebResponse;
                    if (webResponse != null)
                    {
                        // Credentials are cached by scheme and authority only, so every path on
                        // the same server shares one entry.
                        var uri = new Uri(webRequest.RequestUri.Scheme + "://" + webRequest.RequestUri.Authority);

                        switch (webResponse.StatusCode)
                        {
                            case HttpStatusCode.Unauthorized:
                                
                                if ( authenticationHandler == null )
                                {
                                    // With no handler there is no way to prompt, so the original
                                    // 401 propagates.
                                    throw ex;
                                }
                                // Passes the cached credential in to pre-fill the dialog; null
                                // when this is the first prompt for the server.
                                var credentials = Credentials.GetCredential(uri, authenticationHandler.AuthType);

                                var rc = authenticationHandler.GetCredentials(parentWindow, ref credentials);

                                // The old entry is removed before Add because CredentialCache.Add
                                // throws on a duplicate key; on cancel or error the server is left
                                // with no cached credential.
                                Credentials.Remove(uri, authenticationHandler.AuthType);

                                switch (rc)
                                {
                                    case AuthenticationReturnCode.NoError:
                                        Credentials.Add(uri, authenticationHandler.AuthType, credentials); 
                                        break;
                                    case AuthenticationReturnCode.Cancelled:
                                        throw new OperationCanceledException();
                                    default:
                                        throw ex;
                                }
                                break;
                            case HttpStatusCode.ProxyAuthenticationRequired:
                                
                                // Null when the proxy credentials are not a NetworkCredential,
                                // such as a CredentialCache; the dialog then opens empty.
                                var proxyCredentials = Proxy.Credentials as NetworkCredential;
                                switch (GetProxyCredentials(Proxy, parentWindow, webRequest.RequestUri, ref proxyCredentials))
                                {
                                    case AuthenticationReturnCode.NoError:
                                        // Assigning through the Proxy getter changes the
                                        // process-wide default proxy, so all later requests use
                                        // these credentials.
                                        Proxy.Credentials = proxyCredentials;
                                        break;
                                    case AuthenticationReturnCode.Cancelled:
                                        throw new OperationCanceledException();
                                    default:
                                        throw ex;
                                }

                                break;
                            default:
                                throw ex;
                        }
                        webResponse.Close();
                        webResponse = null;
                    }
                    // A protocol error without an HttpWebResponse falls through and returns null.
                    break;
                case WebExceptionStatus.SecureChannelFailure:
                    //Exceptionthrown: WebException: SSL; The request was aborted: Could not create SSL/TLS secure channel.
                    if ((ServicePointManager.SecurityProtocol & SecurityProtocolType.Tls12) != SecurityProtocolType.Tls12)
                    {
                        ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
                    }
                    else
                    {
                        throw ex;
                    }
                    break;
                default:
                    throw ex;
            }
            return webResponse;
        }
        #endregion
    }


    /// <summary>
    /// Factory wrapper to create HttpWebRequest
    /// Allows to subclass for additional information on HttpWebRequest
    /// </summary>
    public class GenericRequestFactory : IHttpRequestFactory
    {
        /// <summary>
        /// url to talk to
        /// </summary>
        private readonly Uri _uri;
        /// <summary>
        /// Request timeout in seconds
        /// </summary>
        private readonly int? _requestTimeout;
        /// <summary>
        /// Read timeout in seconds
        /// </summary>
        private readonly int? _readTimeout;
        /// <summary>
        /// data to post
        /// </summary>
        private readonly byte[] _bytes;

        /// <summary>
        /// File to post
        /// </summary>
        private readonly string _postFile;
        /// <summary>
        /// content type
        /// </summary>
        private readonly string _contentType = "text/xml";

        /// <summary>
        /// Method of call for http web request class
        /// </summary>
        private readonly string _method;
        
        /// <summary>
        /// Constructor to create the an HttpWebRequest wrapper with an authentication handler
        /// </summary>
        /// <param name="uri">Uri to send the request to</param>
        /// <param name="requestTimeout">request timeout as seconds</param>
        /// <param name="readTimeout">read timeout as seconds</param>
        /// <param name="authenticationHandler">handler for authentication</param>
        /// <param name="method">The HTTP method for the web request generally "POST" or "GET"</param>
        public GenericRequestFactory(Uri uri, int? requestTimeout, int? readTimeout, IAuthenticationHandler authenticationHandler = null, string method = null)
        {
            _uri = uri;
            // A null handler is replaced by Basic for the same uri, so AuthenticationHandler is
            // never null after construction.
            AuthenticationHandler = authenticationHandler ?? new BasicAuthenticationHandler(uri);
            _requestTimeout = requestTimeout;
            _readTimeout = readTimeout;
            _method = method;
            StreamEncoding = UTF8Encoding.UTF8;
        }
        /// <summary>
        /// Constructor to create an HttpWebRequest wrapper without timeouts
        /// </summary>
        /// <param name="uri">Uri to send the request to</param>
        /// <param name="authenticationHandler">handler for authentication</param>
        /// <param name="method">The HTTP method for the web request generally "POST" or "GET"</param>
        public GenericRequestFactory(Uri uri, IAuthenticationHandler authenticationHandler = null, string method = null)
            : this(uri, null, null, authenticationHandler, method)
        {
        }

        /// <summary>
        /// Constructor to create an HttpWebRequest wrapper without an authentication handler
        /// </summary>
        /// <param name="uri">Uri to send the request to</param>
        /// <param name="postFile">File to Post</param>
        /// <param name="contentType">Content type to post</param>
        /// <param name="requestTimeout">request timeout as seconds</param>
        /// <param name="readTimeout">read timeout as seconds</param>
        internal GenericRequestFactory(Uri uri, string postFile, string contentType = null, int? requestTimeout = null, int? readTimeout = null)
            : this(uri, requestTimeout, readTimeout)
        {
            _postFile = postFile;
            // Keeps "text/xml" when no type is given; this runs after the chained constructor, so
            // the field initializer value is in place.
            _contentType = contentType ?? _contentType;
        }

        /// <summary>
        /// Constructor to create an HttpWebRequest wrapper
        /// </summary>
        /// <param name="uri">Uri to send the request to</param>
        /// <param name="authenticationHandler">handler for authentication</param>
        /// <param name="postFile">File to Post</param>
        /// <param name="contentType">Content type to post</param>
        /// <param name="requestTimeout">request timeout as seconds</param>
        /// <param name="readTimeout">read timeout as seconds</param>
        internal GenericRequestFactory(Uri uri, IAuthenticationHandler authenticationHandler, string postFile, string contentType = null, int? requestTimeout = null, int? readTimeout = null)
            : this(uri, requestTimeout, readTimeout)
        {
            // The chained constructor already set a Basic handler; this replaces it with the given
            // one when not null.
            AuthenticationHandler = authenticationHandler ?? new BasicAuthenticationHandler(uri);
            _postFile = postFile;
            _contentType = contentType ?? _contentType;
        }

        /// <summary>
        /// Constructor to create an HttpWebRequest wrapper
        /// </summary>
        /// <param name="uri">Uri to send the request to</param>
        /// <param name="bytes">Bytes to post</param>
        /// <param name="contentType">Content type to post</param>
        /// <param name="requestTimeout">request timeout as seconds</param>
        /// <param name="readTimeout">read timeout as seconds</param>
        internal GenericRequestFactory(Uri uri, byte[] bytes, string contentType = null, int? requestTimeout = null, int? readTimeout = null)
            : this(uri, requestTimeout, readTimeout)
        {
            _bytes = bytes;
            _contentType = contentType ?? _contentType;
        }

        #region IHttpRequestFactory Members
        /// <summary>
        /// Return content if we've been sent any, following constructor rules.
        /// We do this because HttpWebRequest does not exept a PostStream and a post file can be pretty big.
        /// </summary>
        public Stream PostStream
        {
            get
            {
                // A byte array wins over a file, though no constructor sets both. Each get opens a
                // new stream, so the caller must dispose it and the file must exist until then.
                if (_bytes == null && _postFile == null)
                {
                    return null;
                }
                if (_bytes == null)
                {
                    // FileMode.Open throws if the file was removed after the request was built.
                    return new FileStream(_postFile, FileMode.Open, FileAccess.Read);
                }
                return new MemoryStream(_bytes); // return post stream based on constructor input
            }
        }

        /// <summary>
        /// You can set this to what you want if you pass a stream in, by default we use UTF8.
        /// </summary>
        public Encoding StreamEncoding { get; set; }

        /// <summary>
        /// Create an HttpWebRequest
        /// </summary>
        /// <returns></returns>
        public virtual HttpWebRequest CreateHttpWebRequest()
        {
            var webRequest = WebRequest.CreateHttp(_uri);
            if (_requestTimeout.HasValue)
            {
                // The input is in seconds and HttpWebRequest takes milliseconds: 30 becomes 30000.
                // Values over about 2147483 seconds overflow int.
                webRequest.Timeout = _requestTimeout.Value * 1000;
            }
            if (_readTimeout.HasValue)
            {
                webRequest.ReadWriteTimeout = _readTimeout.Value * 1000;
            }
            if (_bytes != null || _postFile != null)
            {
                webRequest.ContentType = _contentType;
                // The length must match the stream from PostStream; a file changed between this
                // call and the upload sends a mismatched body.
                webRequest.ContentLength = _bytes?.Length ?? new FileInfo(_postFile).Length;
            }

            if (_method != null)
            {
                // When left null, HttpWebRequest uses GET, even if a body is set.
                webRequest.Method = _method; //Defaults to GET
            }
            AuthenticationHandler?.SetAuthentication(webRequest); // set headers
            
            return webRequest;
        }

        /// <summary>
        /// returns the Authentication Handler.
        /// </summary>
        public IAuthenticationHandler AuthenticationHandler { get; }
        #endregion
    }

    /// <summary>
    /// Builds a JSON request whose body is the serialized object; the method defaults to POST.
    /// </summary>
    public class JsonRequestFactory : IHttpRequestFactory
    {
        private readonly Uri _requestUri;
        private readonly object _jsonObject;

        private readonly DataContractJsonSerializer _jsonSerializer;
        private readonly int? _requestTimeout;
        private readonly int? _readTimeout;
        private readonly string _method;


        public JsonRequestFactory(Uri requestUri, object jsonObj, IAuthenticationHandler authenticationHandler, string method = null, Encoding encoding = null) :
        this(requestUri, jsonObj, null, null, authenticationHandler, method, encoding)
        {
        }

        /// <summary>
        /// The serializer is built from the object's runtime type, so a null object throws here.
        /// </summary>
        public JsonRequestFactory(Uri requestUri, object jsonObj, int? requestTimeout, int? readTimeout, IAuthenticationHandler authenticationHandler, string method = null, Encoding encoding = null) :
            this(requestUri, new DataContractJsonSerializer(jsonObj.GetType(),new DataContractJsonSerializerSettings { UseSimpleDictionaryFormat = true }), jsonObj, requestTimeout, readTimeout, authenticationHandler, method, encoding)
        {
        }


        public JsonRequestFactory(Uri requestUri, DataContractJsonSerializer jsonSerializer, object jsonObj, IAuthenticationHandler authenticationHandler, string method = null, Encoding encoding = null) :
        this(requestUri, jsonSerializer, jsonObj, null, null, authenticationHandler, method, encoding)
        {
        }
        
        /// <summary>
        /// The serializer writes UTF-8 no matter what this says; a different encoding only changes
        /// the charset in the header.
        /// </summary>
        public virtual Encoding StreamEncoding { get; } = UTF8Encoding.UTF8;

        public JsonRequestFactory(Uri requestUri, DataContractJsonSerializer jsonSerializer, object jsonObj, int? requestTimeout, int? readTimeout, IAuthenticationHandler authenticationHandler, string method = null, Encoding encoding = null) 
        {
            _requestUri = requestUri;
            _jsonObject = jsonObj;  
            _jsonSerializer = jsonSerializer;
            _requestTimeout = requestTimeout;
            _readTimeout = readTimeout;
            _method = method;
            AuthenticationHandler = authenticationHandler;
            if (encoding != null)
            {
                StreamEncoding = encoding;
            }
        }
        #region IJsonRequestCreator Implementation Members
        public virtual Stream PostStream
        {
            get
            {
                // Each get serializes again and rewinds to the start so the caller reads the whole
                // body.
                var stream = new MemoryStream();
                _jsonSerializer.WriteObject(stream, _jsonObject);

                stream.Seek(0, SeekOrigin.Begin);
                return stream;
            }
        }

        public virtual IAuthenticationHandler AuthenticationHandler { get; }
        public virtual HttpWebRequest CreateHttpWebRequest()
        {
            var webRequest = WebRequest.CreateHttp(_requestUri);
            // Unlike GenericRequestFactory, which leaves GET, this defaults to POST because it
            // always carries a body.
            webRequest.Method = _method ?? "POST"; 
            // WebName gives the IANA name, for example "utf-8".
            webRequest.ContentType = "application/json; charset=" + StreamEncoding.WebName;
            if (_requestTimeout.HasValue)
            {
                webRequest.Timeout = _requestTimeout.Value * 1000;
            }
            if (_readTimeout.HasValue)
            {
                webRequest.ReadWriteTimeout = _readTimeout.Value * 1000;
            }
            AuthenticationHandler?.SetAuthentication(webRequest); // this sets the headers
            return webRequest;
        }
        #endregion
    
        /// <summary>
        /// Reads a JSON response into an object.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="response"></param>
        /// <param name="obj"></param>
        /// <param name="dataContractJsonSerializerSettings">If null DataContractJsonSerializerSettings.UseSimpleDictionaryFormat is set to true</param>
        public static void GetJsonResponse<T>(WebResponse response, out T obj, DataContractJsonSerializerSettings dataContractJsonSerializerSettings = null)
            where T : class
        {
            obj = GetJsonResponse<T>(response, dataContractJsonSerializerSettings);
        }
        /// <summary>
        /// Requires a user <see cref="DataContractAttribute"/> to instruct serializer on how to build T
        /// Return an object or null if there was a problem. 
        /// </summary>
        /// <param name="response"></param>
        /// <param name="dataContractJsonSerializerSettings">If null DataContractJsonSerializerSettings.UseSimpleDictionaryFormat is set to true</param>
        /// <returns>T or null</returns>
        public static T GetJsonResponse<T>(WebResponse response, DataContractJsonSerializerSettings dataContractJsonSerializerSettings = null) 
            where T : class
        {
            // Returns null when the response or its stream is null, or when the result is not a T;
            // malformed JSON throws from ReadObject instead.
            T obj = null;
            using (var h2outputstream = response?.GetResponseStream())
            {
                if (h2outputstream != null)
                {
                    // try to serialize the stream into an object
                    var serializer = new DataContractJsonSerializer(typeof(T), dataContractJsonSerializerSettings ?? new DataContractJsonSerializerSettings{ UseSimpleDictionaryFormat = true});
                    obj = serializer.ReadObject(h2outputstream) as T;
                }
            }
            return obj;
        }
    }

    /// <summary>
    /// Reuses NetworkCredential so a token pair fits in CredentialCache: the token goes in UserName
    /// and the refresh token in Password.
    /// </summary>
    public class Oauth2NetworkCredential : NetworkCredential
    {
        public Oauth2NetworkCredential(string token = null, string refreshToken = null) : base(token, refreshToken)
        {
        }

        public string Token
        {
            get => UserName;
            set => UserName = value;
        }

        public string RefreshToken
        {
            get => Password;
            set => Password = value;
        }
    }
}
