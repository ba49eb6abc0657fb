using System;
using TeltaTro.Geometry;
using System.Net;
using System.Diagnostics.CodeAnalysis;
using System.Web;

namespace TeltaTro.Wms
{
    /// <summary>
    /// Static helpers that build WMS requests, send them over HTTP and turn server exception
    /// reports into WmsException; instances cannot be created.
    /// </summary>
    public sealed class WmsClientUtilities
    {
        // Private constructor to prevent instantiation
        private WmsClientUtilities() { }
        
        /// <summary>
        /// Returns a WmsRequest built using the given/shared parameter(s).
        /// </summary>
        /// <param name="version">WMS Version being requested.</param>
        /// <param name="userDefinedParameters">User defined parameters.  May be null.</param>
        /// <param name="format">Requested image format.</param>
        /// <returns>A properly constructed WmsRequest object.</returns>
        public static WmsRequest GetCapabilitiesRequest(string version, System.Collections.Specialized.NameValueCollection userDefinedParameters = null, string format = null)
        {
            // A request built from only a version is a Capabilities request.
            WmsRequest req = new WmsRequest(version);
            // The exception format is chosen from the version, so servers of different versions
            // are asked for the report format each one knows.
            req.ExceptionType = WmsRequest.DefaultWmsExceptionType(version);
            req.UserDefinedParameters = userDefinedParameters;

            // A null or empty format leaves the request's format untouched rather than overwriting
            // it with null.
            if (!String.IsNullOrEmpty(format))
                req.Format = format; // Keep this last for when the passed in value is null

            return req;
        }

        /// <summary>
        /// Retrieves and parses the capabilities document of a WMS Service.
        /// </summary>
        /// <param name="url">URL of the WMS Service</param>
        /// <param name="version">The Version of the request</param>
        /// <returns>A Capabilities object describing the capabilities of the WMS Service.</returns>
        public static ICapabilities GetCapabilities(string url, string version)
        {
            return GetCapabilities(url, version, null);
        }

        /// <summary>
        /// Retrieves and parses the capabilities document of a WMS Service.
        /// </summary>
        /// <param name="url">URL of the WMS Service</param>
        /// <param name="version">The Version of the request</param>
        /// <param name="userDefinedParameters">User defined parameters.  May be null.</param>
        /// <returns>A Capabilities object describing the capabilities of the WMS Service.</returns>
        public static ICapabilities GetCapabilities(string url, string version, System.Collections.Specialized.NameValueCollection userDefinedParameters, string format = null)
        {
            WmsRequest wmsCapabilitiesReq = GetCapabilitiesRequest(version, userDefinedParameters, format);
            return GetCapabilities(url, wmsCapabilitiesReq);
        }

        /// <summary>
        /// Retrieves and parses the capabilities document of a WMS Service.
        /// </summary>
        /// <param name="url">URL of the WMS Service.</param>
        /// <param name="request">The WmsRequest to send to the WMS Service.</param>
        /// <returns>A Capabilities object describing the capabilities of the WMS Service.</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", MessageId = "memoryStream",
                         Justification = "Returned memoryStream is used for exceptions without needing to re-send the request")]
        public static ICapabilities GetCapabilities(string url, WmsRequest request)
        {
            // The whole response is buffered in memory so the same bytes can be parsed a second
            // time as an exception report without sending the request again.
            System.IO.MemoryStream memoryStream = SendRequest(url, request);

            try
            {
                return CapabilitiesReader.Build(memoryStream);
            }
            catch (WmsException wmsEx)
            {
                // Exceptions that already describe a server or transport failure are rethrown
                // without being wrapped.
                throw wmsEx;
            }
            catch (WebException webEx)
            {
                throw webEx;
            }
            catch (Exception ex)
            {
                // Any other parse failure may mean the server sent a ServiceExceptionReport
                // instead of capabilities, so the buffered bytes are tried as one.
                WmsException wmsEx = null;

                try
                {
                    // A fresh stream over a copy of the bytes is used because the capabilities
                    // reader has already moved or closed the original stream.
                    wmsEx = ExceptionReader.BuildException(new System.IO.MemoryStream(memoryStream.ToArray()));
                }
                catch { }

                // Only when the bytes read as an exception report is that report thrown; otherwise
                // the parse failure is reported as a bad capabilities format.
                if (wmsEx != null)
                    throw wmsEx;

                throw new ApplicationException(WmsResourceManager.GetString("InvalidCapabilitiesFormat") + ", " + ex.Message);
            }
        }

        /// <summary>
        /// Retrieves and parses the capabilities document of a WMS Service.
        /// </summary>
        /// <param name="url">URL of the WMS Service</param>
        /// <param name="versions">A string of versions to try to request the capabilities from the WMS Service.</param>
        /// <returns>A Capabilities object describing the capabilities of the WMS Service.</returns>
        public static ICapabilities GetCapabilities(string url, string[] versions)
        {
            return GetCapabilities(url, versions, null);
        }

        /// <summary>
        /// Retrieves and parses the capabilities document of a WMS Service.
        /// </summary>
        /// <param name="url">URL of the WMS Service</param>
        /// <param name="versions">A string of versions to try to request the capabilities from the WMS Service.</param>
        /// <param name="userDefinedParameters">User defined parameters.  May be null.</param>
        /// <returns>A Capabilities object describing the capabilities of the WMS Service.</returns>
        public static ICapabilities GetCapabilities(string url, string[] versions, System.Collections.Specialized.NameValueCollection userDefinedParameters, string format = null)
        {
            // Versions are tried in array order and the first that yields capabilities wins; each
            // failure replaces the one before, so the last version's error is the one thrown.
            ApplicationException baseException = null;
            foreach (string version in versions)
            {
                try
                {
                    return GetCapabilities(url, version, userDefinedParameters, format);
                }
                catch (WmsException ex)
                {
                    baseException = ex;
                }
                catch (WebException webEx)
                {
                    // A transport failure ends the loop at once, since trying another version
                    // against the same URL would fail the same way.
                    throw webEx;
                }
                catch (Exception ex)
                {
                    // The message is prefixed with the invalid-format text only once, so a failure
                    // that already carries the prefix is not prefixed twice.
                    baseException = new ApplicationException(
                        (ex.Message.StartsWith(WmsResourceManager.GetString("InvalidCapabilitiesFormat")) ? ex.Message : WmsResourceManager.GetString("InvalidCapabilitiesFormat") + ", " + ex.Message));
                }
            }

            // With an empty versions array nothing is tried, baseException stays null and throwing
            // it raises a NullReferenceException.
            throw baseException;
        }

       
        /// <summary>
        /// Creates, but doesn't send, a valid WMS Map request for a given version
        /// </summary>
        /// <param name="version">WMS Version being requested.</param>
        /// <param name="mapReq">The WmsMapRequest represeting the specifics of the request.</param>
        /// <param name="userDefinedParameters">User defined parameters.  May be null.</param>
        /// <returns>Return a WmsRequest that can be passed to WmsClientUtilities.GetMap</returns>
        public static WmsRequest GetMapRequest(string version, WmsMapRequest mapReq, System.Collections.Specialized.NameValueCollection userDefinedParameters = null)
        {
            return new WmsRequest(mapReq, version) { UserDefinedParameters = userDefinedParameters };
        }

        /// <summary>
        /// Gets a map from the WMS Server.
        /// </summary>
        /// <param name="url">The URL of the Server (excluding the version, request, layers, width, height parameters)</param>
        /// <param name="version">The WMS Version you are making this request as.</param>
        /// <param name="mapReq">The WmsMapRequest represeting the specifics of the request.</param>
        /// <param name="exceptionType">The type of exception that this request should return (format)</param>
        /// <returns>An array of bytes representing the map returned from the server.</returns>
        /// <exception cref="ArgumentNullException">When a required request parameter is null.</exception>
        public static byte[] GetMap(string url, string version, WmsMapRequest mapReq, string exceptionType)
        {
            return GetMap(url, version, mapReq, exceptionType, null);
        }

        /// <summary>
        /// Gets a map from the WMS Server.
        /// </summary>
        /// <param name="url">The URL of the Server (excluding the version, request, layers, width, height parameters)</param>
        /// <param name="version">The WMS Version you are making this request as.</param>
        /// <param name="mapReq">The WmsMapRequest represeting the specifics of the request.</param>
        /// <param name="exceptionType">The type of exception that this request should return.</param>
        /// <param name="userDefinedParameters">User defined parameters.  May be null.</param>
        /// <returns>An array of bytes representing the map returned from the server.</returns>
        /// <exception cref="ArgumentNullException">When a required request parameter is null.</exception>
        public static byte[] GetMap(string url, string version, WmsMapRequest mapReq, string exceptionType, System.Collections.Specialized.NameValueCollection userDefinedParameters)
        {
            // The request constructor throws ArgumentNullException when mapReq is null.
            WmsRequest wmsReq = GetMapRequest(version, mapReq, userDefinedParameters);

            // A null exceptionType keeps the version's default exception format.
            if (exceptionType != null)
                wmsReq.ExceptionType = exceptionType;

            return doGetMap(url, wmsReq);
        }
        
        /// <summary>
        /// Gets a map from the WMS Server.
        /// </summary>
        /// <param name="url">The URL of the Server (excluding the version, request, layers, width, height parameters)</param>
        /// <param name="wmsRequest">The WmsRequest to send to the WMS Server.</param>
        /// <returns>An array of bytes representing the map returned from the server.</returns>
        /// <exception cref="ArgumentNullException">When a required request parameter is null.</exception>        
        public static byte[] GetMap(string url, WmsRequest wmsRequest)
        {
            // just for ArgumentNullException
            _ = wmsRequest.MapRequest;

            return doGetMap(url, wmsRequest);
        }

        /// <summary>
        /// Shared by both GetMap overloads once the request is known to be a Map request.
        /// </summary>
        private static byte[] doGetMap(string url, WmsRequest wmsRequest)
        {
            System.IO.MemoryStream output = SendRequest(url, wmsRequest);

            // if the request generated exceptions, decode the xml into a WmsException
            WmsException wmsEx = null;
            
            try
            {
                // A normal image response is not XML, so the reader throws and the catch swallows
                // it; only bytes that parse as a ServiceExceptionReport become a WmsException.
                wmsEx = ExceptionReader.BuildException(output);
            } catch
            { }

            if (wmsEx != null)
                throw wmsEx;

            // ToArray copies the whole buffer whatever the stream position the failed parse left
            // behind.
            return output.ToArray();
        }

        /// <summary>
        /// Creates, but doesn't send, a valid WMS FeatureInfo request for a given version
        /// </summary>
        /// <param name="version">WMS Version being requested.</param>
        /// <param name="fiReq">The WmsFeatureInfoRequest represeting the specifics of the request.</param>
        /// <param name="userDefinedParameters">User defined parameters.  May be null.</param>
        /// <returns>Return a WmsRequest that can be passed to WmsClientUtilities.GetFeatureInfo</returns>
        public static WmsRequest GetFeatureInfoRequest(string version, WmsFeatureInfoRequest fiReq, System.Collections.Specialized.NameValueCollection userDefinedParameters = null)
        {
            return new WmsRequest(fiReq, version) { UserDefinedParameters = userDefinedParameters };
        }

        /// <summary>
        /// Gets a MMS FeatureInfo from the WMS Server.
        /// </summary>
        /// <param name="url">The URL of the Server (excluding the version, request, layers, width, height parameters)</param>
        /// <param name="version">The WMS Version you are making this request as.</param>
        /// <param name="fiReq">The WmsFeatureInfoRequest represeting the specifics of the request.</param>
        /// <param name="exceptionType">The type of exception that this request should return (format)</param>
        /// <exception cref="ArgumentNullException">When a required request parameter is null.</exception>
        /// <returns>An array of bytes representing the FeatureInfo response.</returns>
        public static byte[] GetFeatureInfo(string url, string version, WmsFeatureInfoRequest fiReq, string exceptionType)
        {
            return GetFeatureInfo(url, version, fiReq, exceptionType, null);
        }

        /// <summary>
        /// Gets a MMS FeatureInfo from the WMS Server.
        /// </summary>
        /// <param name="url">The URL of the Server (excluding the version, request, layers, width, height parameters)</param>
        /// <param name="version">The WMS Version you are making this request as.</param>
        /// <param name="fiReq">The WmsFeatureInfoRequest represeting the specifics of the request.</param>
        /// <param name="exceptionType">The type of exception that this request should return.</param>
        /// <param name="userDefinedParameters">User defined parameters.  May be null.</param>
        /// <exception cref="ArgumentNullException">When a required request parameter is null.</exception>
        /// <returns>An array of bytes representing the FeatureInfo response.</returns>
        public static byte[] GetFeatureInfo(string url, string version, WmsFeatureInfoRequest fiReq, string exceptionType, System.Collections.Specialized.NameValueCollection userDefinedParameters)
        {
            // The request constructor throws ArgumentNullException when fiReq is null.
            WmsRequest wmsReq = GetFeatureInfoRequest(version, fiReq, userDefinedParameters);
            if (exceptionType != null)
                wmsReq.ExceptionType = exceptionType;

            return doGetFeatureInfo(url, wmsReq);
        }

        /// <summary>
        /// Gets a FeatureInfo from the WMS Server.
        /// </summary>
        /// <param name="url">The URL of the Server (excluding the version, request, layers, width, height parameters)</param>
        /// <param name="wmsRequest">The WmsRequest to send to the WMS Server.</param>
        /// <returns>An array of bytes representing the FeatureInfo response.</returns>
        /// <exception cref="ArgumentNullException">When a required request parameter is null.</exception>        
        public static byte[] GetFeatureInfo(string url, WmsRequest wmsRequest)
        {
            // just for ArgumentNullException
            _ = wmsRequest.FeatureInfoRequest;
            
            return doGetFeatureInfo(url, wmsRequest);
        }

        /// <summary>
        /// Same flow as doGetMap: a response that parses as an exception report is thrown, anything
        /// else is returned as raw bytes.
        /// </summary>
        private static byte[] doGetFeatureInfo(string url, WmsRequest wmsRequest)
        {
            System.IO.MemoryStream output = SendRequest(url, wmsRequest);

            // if the request generated exceptions, decode the xml into a WmsException
            WmsException wmsEx = null;
            
            try
            {
                wmsEx = ExceptionReader.BuildException(output);
            } catch
            { }

            if (wmsEx != null)
                throw wmsEx;

            return output.ToArray();
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", MessageId = "memoryStream",
                         Justification = "Returned value is disposed by callers")]
        [SuppressMessage("Microsoft.Concurrency", "CA4926:StreamDisposeAfterStreamDataRead", Justification = "Returned value is disposed by callers")]
        private static System.IO.MemoryStream SendRequest(string baseUrl, WmsRequest req)
        {
            System.Text.StringBuilder urlBuilder = new System.Text.StringBuilder(baseUrl);
            // The separator joins the encoded parameters to the base URL: no '?' gives "url?", a
            // URL ending in '?' or '&' gets nothing, and "url?a=1" gives "url?a=1&".
            int indexOfQueryMarker = baseUrl.LastIndexOf('?');

            if (indexOfQueryMarker == -1)
                urlBuilder.Append('?');
            else if (indexOfQueryMarker !=  baseUrl.Length - 1 && !baseUrl.EndsWith("&"))
                urlBuilder.Append('&');

            // RequestWriter.Build(req) supplies the encoded query parameters.
            urlBuilder.Append(RequestWriter.Build(req));

            WebRequest webRequest = WebRequest.Create(urlBuilder.ToString());
            // Authentication runs before the request is sent and may already return a response, in
            // which case that response is used and no second GET is made.
            HttpWebResponse webResponse = HandleAuthentication(req, webRequest);
            
            webRequest.Method = "GET";
            WebResponse resp = null;

            if (webResponse != null)
                resp = webResponse;

            // Write the response into a memory stream that we can pass back so we have access to it
            System.IO.MemoryStream outputStream = new System.IO.MemoryStream();
            
            try
            {
                // A response is fetched here only when authentication did not already return one.
                if (resp == null)
                    resp = webRequest.GetResponse();

                System.IO.Stream inputStream = resp.GetResponseStream();
                byte[] buf = new byte[_bufSize];
                int count = 0;

                // The copy runs until Read returns 0, so the response body of any length is fully
                // buffered.
                while ((count = inputStream.Read(buf, 0, _bufSize)) > 0)
                    outputStream.Write(buf, 0, count);

                // The stream is rewound so callers read from the first byte.
                outputStream.Position = 0;
            }
            finally
            {
                // The response is closed even when reading fails; the memory stream is handed to
                // the caller, who owns it.
                if (resp != null)
                    resp.Close();
            }

            return outputStream;
        }

        /// <summary>
        /// Flips the y-bounds for WMS 1.3.0 requests when the request CRS requests axis order North-East. 
        /// Use this method prior to sending a WmsMapRequest or WmsFeatureInfoRequest to a WMS server.
        /// </summary>
        /// <param name="bounds">Original bounds</param>
        /// <param name="version">Version of the request (i.e. 1.1.1 or 1.3.0)</param>
        /// <param name="srs">Request SRS of the CRS</param>
        /// <returns>true when the bounds were flipped, false otherwise</returns>
        public static bool CheckBounds(ref DRect bounds, string version, string srs)
        {
            // Returns true and swaps the axes only for version 1.3.0 or later with a CRS whose
            // first axis is north or south; earlier versions always keep x/y order.
            bool flipped = false;

            try
            {
                if (Common.GetVersion(version) >= SupportedVersions.Version130 && CSysInfo.FlipAxis(srs))
                {
                    // Swapping x with y turns the corners (x1,y1,x2,y2) = (10,50,20,60) into
                    // (50,10,60,20), the latitude-first order such a CRS expects.
                    Common.Swap(ref bounds.x1, ref bounds.y1);
                    Common.Swap(ref bounds.x2, ref bounds.y2);
                    flipped = true;
                }
            }
            catch (Exception ex)
            {
                // A bad version string or an unreadable coordinate system file is reported with
                // the SRS filled into the message.
                throw new ApplicationException(
                        string.Format(WmsResourceManager.GetString("UnableToCalculateBounds") + ", " + ex.Message, srs));
            }

            return flipped;
        }

        /// <summary>
        /// Size of the buffer used to copy response streams, in bytes.
        /// </summary>
        private const int _bufSize = 2048; // 2K bytes Buffer Size

        /// <summary>
        /// The URI and authentication type of each credential AddCredential put in the manager's cache.
        /// </summary>
        private static readonly System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<Uri, string>> _addedCredentials = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<Uri, string>>();
        
        /// <summary>
        /// Flush the TeltaTro.MiPro.calvidor.CredentialManager.DefaultCredentialManager credential cache.
        /// This method can be called by external callers to allow cleanup of memory resources.
        /// </summary>
        public static void FlushCredentialCache()
        {
            // The manager's cache offers no Clear, so the entries added here are removed one by one.
            lock (_addedCredentials)
            {
                foreach (System.Collections.Generic.KeyValuePair<Uri, string> added in _addedCredentials)
                    TeltaTro.MelsaNex.calvidor.CredentialManager.DefaultCredentialManager.Credentials.Remove(added.Key, added.Value);
                _addedCredentials.Clear();
            }
        }

        /// <summary>
        /// Without credentials on the request nothing is added and false is returned; by default
        /// existing credentials for the URI are replaced.
        /// </summary>
        private static bool AddCredential(WmsRequest wmsRequest, WebRequest webRequest, bool replace = true)
        {
            bool addedCredential = false;
            if (wmsRequest.Credentials != null)
            {
                CredentialCache cache = TeltaTro.MelsaNex.calvidor.CredentialManager.DefaultCredentialManager.Credentials;
                bool present = cache.GetCredential(webRequest.RequestUri, wmsRequest.AuthenticationType) != null;
                if (present && replace)
                    cache.Remove(webRequest.RequestUri, wmsRequest.AuthenticationType);
                if (!present || replace)
                {
                    cache.Add(webRequest.RequestUri, wmsRequest.AuthenticationType, wmsRequest.Credentials);
                    lock (_addedCredentials)
                        _addedCredentials.Add(new System.Collections.Generic.KeyValuePair<Uri, string>(webRequest.RequestUri, wmsRequest.AuthenticationType));
                    addedCredential = true;
                }
            }

            return addedCredential;
        }

        // Handles challenge-response authentication, if required, and sets up proxy as appropriate
        private static HttpWebResponse HandleAuthentication(WmsRequest wmsRequest, WebRequest webRequest)
        {
            // Credentials given as "authentication.*" user parameters are applied first so they
            // take effect in this call.
            wmsRequest.SetNetworkCredentialsFromUserDefinedParameters();

            // The timeout is kept in milliseconds on the request but passed here in whole seconds,
            // so 120000 becomes 120 and anything under 1000 becomes 0.
            int timeout = wmsRequest.AuthenticationTimeoutMSec / 1000;
            
            AddCredential(wmsRequest, webRequest);
            // When prompting is off, a failed authentication is cancelled rather than shown to the
            // user.
            bool cancelOnFailed = !wmsRequest.PromptForCredentials;
            HttpWebResponse webResponse = TeltaTro.MelsaNex.calvidor.CredentialManager.DefaultCredentialManager.MakeRequest(IntPtr.Zero, webRequest.RequestUri, timeout, timeout, cancelOnFailed);
            if (TeltaTro.MelsaNex.calvidor.CredentialManager.DefaultCredentialManager.Credentials.GetCredential(webRequest.RequestUri, wmsRequest.AuthenticationType) != null)
            {
                // Credentials are attached only when the manager holds some for this URI and
                // authentication type, and are sent up front with PreAuthenticate.
                webRequest.Credentials = TeltaTro.MelsaNex.calvidor.CredentialManager.DefaultCredentialManager.Credentials;
                webRequest.PreAuthenticate = true;
            }

            webRequest.Proxy = TeltaTro.MelsaNex.calvidor.CredentialManager.DefaultCredentialManager.Proxy;
            // Keep-alive is switched off only when the request actually goes through the proxy.
            if (webRequest.Proxy != null && !webRequest.Proxy.IsBypassed(webRequest.RequestUri))
            {
                HttpWebRequest pwr = webRequest as HttpWebRequest;
                
                // KeepAlive is not a standard WebRequest property and is only defined on HttpWebRequest
                if (pwr != null)
                    pwr.KeepAlive = false;
            }

            return webResponse;
        }
    }
    /// <summary>
    /// Supported WMS versions
    /// </summary>
    public struct SupportedVersions
    {
        /// <summary>
        /// Wms Version 0.0.0
        /// </summary>
        public static System.Version Version000 = new System.Version("0.0.0");
        /// <summary>
        /// Wms Version 1.0.0
        /// </summary>
        public static System.Version Version100 = new System.Version("1.0.0");
        /// <summary>
        /// Wms Version 1.1.0
        /// </summary>
        public static System.Version Version110 = new System.Version("1.1.0");
        /// <summary>
        /// Wms Version 1.1.1
        /// </summary>
        public static System.Version Version111 = new System.Version("1.1.1");
        /// <summary>
        /// Wms Version 1.3.0
        /// </summary>
        public static System.Version Version130 = new System.Version("1.3.0");
    }

    /// <summary>
    /// Exception MIME type defines
    /// </summary>
    public struct WMSExceptions
    {
        /// <summary>
        /// Default exception for version 1.0.0
        /// </summary>
        public static string Version100 = "WMS_XML";
        /// <summary>
        /// Default exception for version 1.1.0
        /// </summary>
        public static string Version110 = "application/vnd.ogc.se_xml";
        /// <summary>
        /// Default exception for version 1.3.0
        /// </summary>
        public static string Version130 = "XML";
    }

    /// <summary>
    /// WMS KeyWord Type
    /// </summary>
    public struct WMSKeyWord
    {
        private string _keyword;
        private string _vocabulary;

        /// <summary>
        /// Gets the keyword
        /// </summary>
        public String Keyword
        {
            get { return _keyword; }
        }

        /// <summary>
        /// Gets or Sets the vocabulary
        /// </summary>
        public String Vocabulary
        {
            get { return _vocabulary; }
            set { _vocabulary = value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="keyword">Keyword</param>
        public WMSKeyWord(String keyword)
        {
            _keyword = keyword;
            _vocabulary = null;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="keyword">Keyword</param>
        /// <param name="vocab">Vocabulary</param>
        public WMSKeyWord(String keyword, String vocab)
        {
            _keyword = keyword;
            _vocabulary = vocab;
        }
    
        /// <summary>
        /// Retrieves the keyword as a string
        /// </summary>
        /// <returns>Keyword</returns>
        public override String ToString()
        {
            return _keyword;
        }
    }
}
