/*
 * Hands out IGeocodeClient instances. One is a nested HTTP client bound to a single server URL;
 * the other is a miAwareGeocodeClient built from a URL, with or without credentials. The HTTP
 * client contacts the server in its constructor to learn the server version, and rejects the URL
 * if it cannot. Every later call builds a fresh POST carrying XML protocol headers, writes the
 * body through GeocodeXMLWriter and closes it, then parses the reply with GeocodeXMLReader.
 * Geocode splits address lists longer than BatchRequests into consecutive batches, sends each one
 * through itself, and joins the candidate lists in input order.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Net;
using System.Resources;
using System.Reflection;
using TeltaTro.Data;
using TeltaTro.Engine;
using TeltaTro.Geocoding.XML;



namespace TeltaTro.Geocoding
{
    /// <summary>
    /// Static entry point only; callers receive interface references and never see the concrete
    /// client types.
    /// </summary>
    public sealed class GeocodeClientFactory
	{
        /// <summary>
        /// The private constructor blocks instantiation, so every client is obtained through the
        /// static Get methods.
        /// </summary>
        private GeocodeClientFactory() { }
		/// <summary>
		/// Construction of the returned client performs network calls immediately, so this method
		/// can throw GeocodingException when the server at url cannot be reached or its version
		/// cannot be determined.
		/// </summary>
		public static IGeocodeClient GetMmjHttpClient(string url)
		{
            return new GeocodeClientFactory.HttpGeocodeClient(url);
		}
        public static IGeocodeClient GetEnvinsaLocationUtilityService(string url)
        {
            return new miAwareGeocodeClient(url);
        }
        /// <summary>
        /// Same as the overload above, except that username and password are passed along with the
        /// URL to the client constructor.
        /// </summary>
        public static IGeocodeClient GetEnvinsaLocationUtilityService(string url, string username, string password)
        {
            return new miAwareGeocodeClient(url, username, password);
        }
        #region GeocodeClient

        /// <summary>
        /// Private implementation exposed only as IGeocodeClient. Between calls it keeps only the
        /// endpoint, the detected version and the batch size; each operation opens its own
        /// WebRequest.
        /// </summary>
        private class HttpGeocodeClient : IGeocodeClient
        {

            #region Constants

            private const string CONTENT_TYPE_XML = "text/xml";
            private const string HTTP_METHOD = "POST";
            /// <summary>
            /// Header names of the XML protocol. Every POST sets the request-kind header and the
            /// protocol version header, and geocode requests also add the transaction id header.
            /// </summary>
            private const string MI_XML_PROTOCOL_REQUEST = "MI_XMLProtocolRequest";
            private const string MI_XML_PROTOCOL_VERSION = "MI_XMLProtocolVersion";
            private const string MI_XML_TRANSACTION_ID = "MI_XMLProtocolTransactionId";
            private const string VERSION = "MI_XML_Protocol_GeocodeRequestAndResponse_1_0";
            /// <summary>
            /// Values placed in the request-kind header, one per operation the client performs.
            /// </summary>
            private const string REQUEST_GEOCODE = "GeocodeRequest";
            private const string REQUEST_VERSIONS = "VersionsRequest";
            private const string REQUEST_LICENSE_INFO = "LicenseInformationRequest";
            private const string REQUEST_CONSTRAINTS = "ConstraintsRequest";
            private const string REQUEST_LICENSE_INFORMATION = "LicenseInformationRequest";
            private const string GET_VERSIONS = "GetVersions";
            private const string GET_LICENSE_INFORMATION = "GetLicenseInformation";
            private const string GET_CONSTRAINTS = "GetConstraints";
            private const string TRANSACTION_ID = "0000";
          
            #endregion Constants

            #region Class variables

            /// <summary>
            /// Endpoint fixed by the constructor and used for every request, including the debug
            /// probe.
            /// </summary>
            private readonly string _url = null;
            /// <summary>
            /// Starts at 0. The banner probe sets it to 2, or else ReadVersionInfo supplies it. The
            /// constructor rejects -1, and DefaultGeocodeConstraints requires at least 3.
            /// </summary>
            private int _version;
            /// <summary>
            /// When true, readers and writers are built with the matching file-path constant below
            /// as an extra argument; when false the stream-only constructors are used.
            /// </summary>
            private bool _bCreateXMLFiles;
            private const string VERSION_RESPONSE_FILE = "c:/temp/VersionResponse.xml";
            private const string LICENSE_RESPONSE_FILE = "c:/temp/LicenseResponse.xml";
            private const string CONSTRAINTS_RESPONSE_FILE = "c:/temp/ConstraintsResponse.xml";
            private const string GEOCODE_RESPONSE_FILE = "c:/temp/GeocodeResponse.xml";
            private const string GEOCODE_REQUEST_FILE = "c:/temp/GeocodeRequest.xml";
            /// <summary>
            /// Maximum addresses sent in one POST; starts at 25 and can only be changed through
            /// BatchRequests, which keeps it in 1..500.
            /// </summary>
            private int _batchRequests = 25;
            #endregion Class variables

            #region Construction, Destruction, Finalization

            /// <summary>
            /// Two-step version detection. First a plain GET of the URL with a debug query, whose
            /// first response line is searched for the version-2 banner text. Only if that text is
            /// absent does it fall back to a versions request.
            /// </summary>
            public HttpGeocodeClient(string url)
            {
                _url = url;
                WebResponse response = null;
                StreamReader reader = null;
                int pos = -1;
                try
                {
                    // Any WebException here, including an HTTP error status, aborts construction
                    // rather than falling through to the versions request.
                    WebRequest r = WebRequest.Create(_url + "?debug=true");
                    response = r.GetResponse();
                    reader = new StreamReader(response.GetResponseStream());
                    pos = reader.ReadLine().IndexOf("MapMarker Java Edition Server 2.0");
                    if (pos > -1)
                        this._version = 2;
                }
                catch (WebException ex)
                {
                    // The localized CantConnectToMM text comes from the GeocodeStrings resources,
                    // and the original WebException is kept as the inner exception so the network
                    // cause is not lost.
                    throw new GeocodingException(new ResourceManager("TeltaTro.Services.Resources.GeocodeStrings", Assembly.GetExecutingAssembly()).GetString("CantConnectToMM", CultureInfo.CurrentCulture), ex);
                }
                finally
                {
                    // The reader is closed before the response in the finally, so both are
                    // released whether the probe succeeds or throws.
                    if (reader != null)
                        reader.Close();
                    if (response != null)
                        response.Close();
                }

                // Reaching here with pos still -1 means the probe succeeded but showed no banner.
                // The client then fails if the versions response could not be read or reported -1.
                if (pos == -1)
                    if (!GetVersionInfo() || _version == -1)
                        throw new GeocodingException(new ResourceManager("TeltaTro.Services.Resources.GeocodeStrings", Assembly.GetExecutingAssembly()).GetString("CantConnectToMM", CultureInfo.CurrentCulture));
            }



            /// <summary>
            /// Sends a versions request and stores the reported version. A WebException while
            /// sending is thrown as GeocodingException, while one while receiving only makes the
            /// method return false, which the constructor turns into its own exception.
            /// </summary>
            private bool GetVersionInfo()
            {
                bool oK = false;

                WebRequest request = null;
                GeocodeXMLWriter w = null;

                // get version information
                try
                {
                    request = WebRequest.Create(_url);
                    request.Method = HTTP_METHOD;
                    request.ContentType = CONTENT_TYPE_XML;
                    request.Headers.Add(MI_XML_PROTOCOL_REQUEST, REQUEST_VERSIONS);
                    request.Headers.Add(MI_XML_PROTOCOL_VERSION, VERSION);
                    // The writer is created on the request stream and closed in the finally below
                    // before GetResponse is called in the second phase.
                    w = new GeocodeXMLWriter(request.GetRequestStream());
                    w.WriteVersionsRequest();
                }
                catch (WebException ex)
                {
                    throw new GeocodingException(new ResourceManager("TeltaTro.Services.Resources.GeocodeStrings", Assembly.GetExecutingAssembly()).GetString("CantConnectToMM", CultureInfo.CurrentCulture), ex);
                }
                finally
                {
                    if (w != null)
                        w.Close();
                }

                WebResponse response = null;
                GeocodeXMLReader reader = null;
                try
                {
                    response = request.GetResponse();
                    if (_bCreateXMLFiles)
                        reader = new GeocodeXMLReader(response.GetResponseStream(), VERSION_RESPONSE_FILE);
                    else
                        reader = new GeocodeXMLReader(response.GetResponseStream());
                    // ReadVersionInfo's value is stored as is; oK becomes true even when that
                    // value is -1, so the caller checks _version separately.
                    this._version = reader.ReadVersionInfo();
                    oK = true;
                }
                catch (WebException)
                {
                    oK = false;
                }
                finally
                {
                    if (reader != null)
                        reader.Close();
                    if (response != null)
                        response.Close();
                }
                return oK;
            }

            /// <summary>
            /// Fetches the server's default constraints on every get, with no caching. Servers
            /// below version 3 are refused with NoDefaultConstraints before any request is made.
            /// </summary>
            public GeocodeConstraints DefaultGeocodeConstraints
            {
                get
                {
                    GeocodeConstraints constraints = null;

                    if (this._version < 3)
                        throw new GeocodingException(new ResourceManager("TeltaTro.Services.Resources.GeocodeStrings", Assembly.GetExecutingAssembly()).GetString("NoDefaultConstraints", CultureInfo.CurrentCulture));

                    WebRequest request = null;
                    GeocodeXMLWriter w = null;
                    try
                    {
                        request = WebRequest.Create(_url);
                        request.Method = HTTP_METHOD;
                        request.ContentType = CONTENT_TYPE_XML;
                        request.Headers.Add(MI_XML_PROTOCOL_REQUEST, REQUEST_CONSTRAINTS);
                        request.Headers.Add(MI_XML_PROTOCOL_VERSION, VERSION);
                        w = new GeocodeXMLWriter(request.GetRequestStream());
                        // The body is only the constraints request; the request-kind header set
                        // just above tells the server which operation is meant.
                        w.WriteGetConstraints();
                    }
                    catch (WebException ex)
                    {
                        throw new GeocodingException(new ResourceManager("TeltaTro.Services.Resources.GeocodeStrings", Assembly.GetExecutingAssembly()).GetString("CantConnectToMM", CultureInfo.CurrentCulture), ex);
                    }
                    finally
                    {
                        if (w != null)
                            w.Close();
                    }

                    WebResponse response = null;
                    GeocodeXMLReader reader = null;
                    try
                    {
                        response = request.GetResponse();
                        if (_bCreateXMLFiles)
                            reader = new GeocodeXMLReader(response.GetResponseStream(), CONSTRAINTS_RESPONSE_FILE);
                        else
                            reader = new GeocodeXMLReader(response.GetResponseStream());
                        constraints = reader.ReadConstraints();
                    }
                    catch (WebException wExc)
                    {
                        // Whatever the WebException status, the caller receives the same
                        // CantConnectToMM message with the original exception attached.
                        string error = new ResourceManager("TeltaTro.Services.Resources.GeocodeStrings", Assembly.GetExecutingAssembly()).GetString("CantConnectToMM", CultureInfo.CurrentCulture);                        
                        if (wExc.Status == WebExceptionStatus.ProtocolError)
                        {
                            HttpWebResponse httpResponse = (HttpWebResponse)wExc.Response;
                            string responseCode = httpResponse.StatusDescription;
                        }
                        else if (wExc.Status == WebExceptionStatus.ServerProtocolViolation) {
                            HttpWebResponse httpResponse = (HttpWebResponse)wExc.Response;
                            string responseCode = httpResponse.StatusDescription;
                        }
                        throw new GeocodingException(error, wExc);
                    }
                    finally
                    {
                        if (reader != null)
                            reader.Close();
                        if (response != null)
                            response.Close();
                    }
                    // Stays null only if ReadConstraints itself returns null, since every
                    // WebException path throws.
                    return constraints;
                }
            }


            /// <summary>
            /// Chooses one of three paths. A null AddressList returns one empty AddressCandidates
            /// without contacting the server. A list longer than _batchRequests is split into
            /// batches. Any other list, including an empty one, goes out in a single POST.
            /// </summary>
            public GeocodeResponse Geocode(GeocodeRequest request)
            {
                ArrayList list = new ArrayList();
                GeocodeResponse geocodeResponse = null;
                Address[] addresses = request.AddressList;
                if (addresses == null)
                {
                    CandidateAddress[] candidates = new CandidateAddress[0];
                    // Wraps one empty candidate set, so callers always get a response object
                    // rather than null for a missing address list.
                    geocodeResponse = new GeocodeResponse(new AddressCandidates[] { new AddressCandidates(candidates) });
                }
                else if (addresses.Length > _batchRequests)
                {
                    int currAddr = 0;
                    // Ceiling division. With 60 addresses and a batch size of 25, 60 % 25 = 10 >
                    // 0, so 60 / 25 + 1 = 3 batches; with 50 addresses the remainder is 0, giving
                    // exactly 2.
                    int addrBatches = addresses.Length % _batchRequests > 0
                        ? (addresses.Length / _batchRequests) + 1
                        : (addresses.Length / _batchRequests);
                    for (int a = 0; a < addrBatches; a++)
                    {
                        int sizeOfBatch = 0;
                        // Only the final batch can be short. With 60 addresses the batches start
                        // at 0, 25 and 50; at 50, 50 + 25 > 60, so the size is 60 - 50 = 10.
                        if (currAddr + _batchRequests > addresses.Length)
                            sizeOfBatch = addresses.Length - currAddr;
                        else
                            sizeOfBatch = _batchRequests;

                        Address[] addressList = new Address[sizeOfBatch];
                        for(int b = 0; b < sizeOfBatch; b++)
                            addressList[b] = addresses[currAddr + b];

                        // Each sub-request gets the caller's constraints, so every batch is
                        // geocoded under the same settings as the original request.
                        GeocodeRequest geocodeRequest = new GeocodeRequest(addressList);
                        
                        if (request.GeocodeConstraints != null)
                            geocodeRequest.GeocodeConstraints = request.GeocodeConstraints;
                        
                        // The batch is never larger than _batchRequests, so this recursive call
                        // always takes the single-POST branch and recurses no further.
                        geocodeResponse = Geocode(geocodeRequest);

                        if (geocodeResponse != null)
                        { 
                            // Candidate sets are appended in batch order and null entries are kept
                            // as nulls, so the combined response keeps the positions the server
                            // returned within each batch.
                            for(int j = 0; j < geocodeResponse.Length; j++)
                                if (geocodeResponse[j] != null)						
                                    list.Add(geocodeResponse[j]);
                                else
                                    list.Add(null);
                        }

                        // Advancing by the full batch size is enough: after the short final batch
                        // the loop count ends, so currAddr never indexes past the array.
                        currAddr += _batchRequests;
                    }
                    // ToArray with the element type yields a typed AddressCandidates array; the
                    // earlier geocodeResponse values were only per-batch and are replaced here.
                    geocodeResponse = new GeocodeResponse((AddressCandidates[])list.ToArray(typeof(AddressCandidates)));
                }
                else
                {
                    WebRequest req = null;
                    GeocodeXMLWriter w = null;
                    try
                    {
                        req = WebRequest.Create(_url);
                        req.Method = HTTP_METHOD;
                        req.ContentType = CONTENT_TYPE_XML;
                        req.Headers.Add(MI_XML_PROTOCOL_REQUEST, REQUEST_GEOCODE);
                        req.Headers.Add(MI_XML_PROTOCOL_VERSION, VERSION);
                        // Only geocode requests carry the transaction id header, and it is always
                        // the same fixed TRANSACTION_ID value.
                        req.Headers.Add(MI_XML_TRANSACTION_ID, TRANSACTION_ID);

                        if (_bCreateXMLFiles)
                            w = new GeocodeXMLWriter(req.GetRequestStream(), GEOCODE_REQUEST_FILE);
                        else
                            w = new GeocodeXMLWriter(req.GetRequestStream());
                        // Writes the whole request, addresses and any constraints, as the POST
                        // body; the writer is closed in the finally before the response is read.
                        w.Write(request);
                    }
                    catch (WebException ex)
                    {
                        throw new GeocodingException(new ResourceManager("TeltaTro.Services.Resources.GeocodeStrings", Assembly.GetExecutingAssembly()).GetString("CantConnectToMM", CultureInfo.CurrentCulture), ex);
                    }
                    finally
                    {
                        if (w != null)
                            w.Close();
                    }
                    WebResponse resp = null;
                    GeocodeXMLReader reader = null;
                    try
                    {
                        resp = req.GetResponse();
                        if (_bCreateXMLFiles)
                            reader = new GeocodeXMLReader(resp.GetResponseStream(), GEOCODE_RESPONSE_FILE);
                        else
                            reader = new GeocodeXMLReader(resp.GetResponseStream());
                        // Build parses the full response into a GeocodeResponse. Failures while
                        // connecting or receiving surface as GeocodingException with the
                        // WebException inside.
                        geocodeResponse = reader.Build();
                    }
                    catch (WebException ex)
                    {
                        throw new GeocodingException(new ResourceManager("TeltaTro.Services.Resources.GeocodeStrings", Assembly.GetExecutingAssembly()).GetString("CantConnectToMM", CultureInfo.CurrentCulture), ex);
                    }
                    finally
                    {
                        if (reader != null)
                            reader.Close();
                        if (resp != null)
                            resp.Close();
                    }

                    return geocodeResponse;
                }
                // Reached by the null-list and batched paths; the single-POST path has already
                // returned above.
                return geocodeResponse;
            }

            /// <summary>
            /// Geocodes one address with optional constraints by wrapping it in a one-element
            /// GeocodeRequest. It then runs the same write-then-read POST sequence as the
            /// single-POST branch of Geocode. A null address returns one empty candidate set
            /// without any network call.
            /// </summary>
            private GeocodeResponse Geocode(Address addr, GeocodeConstraints constraints)
            {
                GeocodeResponse geocodeResponse;
                if (addr == null)
                {
                    CandidateAddress[] candidates = new CandidateAddress[0];
                    geocodeResponse = new GeocodeResponse(new AddressCandidates[] { new AddressCandidates(candidates) });
                    return geocodeResponse;
                }
                GeocodeRequest request = new GeocodeRequest(new Address[] { addr });
                // With null constraints the request keeps whatever default GeocodeRequest gives
                // it, so nothing is sent for them explicitly.
                if (constraints != null)
                    request.GeocodeConstraints = constraints;

                WebRequest req = null;
                GeocodeXMLWriter w = null;
                try
                {
                    req = WebRequest.Create(_url);
                    req.Method = HTTP_METHOD;
                    req.ContentType = CONTENT_TYPE_XML;
                    req.Headers.Add(MI_XML_PROTOCOL_REQUEST, REQUEST_GEOCODE);
                    req.Headers.Add(MI_XML_PROTOCOL_VERSION, VERSION);
                    req.Headers.Add(MI_XML_TRANSACTION_ID, TRANSACTION_ID);

                    if (_bCreateXMLFiles)
                        w = new GeocodeXMLWriter(req.GetRequestStream(), GEOCODE_REQUEST_FILE);
                    else
                        w = new GeocodeXMLWriter(req.GetRequestStream());
                    w.Write(request);
                }
                catch (WebException ex)
                {
                    throw new GeocodingException(new ResourceManager("TeltaTro.Services.Resources.GeocodeStrings", Assembly.GetExecutingAssembly()).GetString("CantConnectToMM", CultureInfo.CurrentCulture), ex);
                }
                finally
                {
                    if (w != null)
                        w.Close();
                }
                WebResponse resp = null;
                GeocodeXMLReader reader = null;
                try
                {
                    resp = req.GetResponse();
                    if (_bCreateXMLFiles)
                        reader = new GeocodeXMLReader(resp.GetResponseStream(), GEOCODE_RESPONSE_FILE);
                    else
                        reader = new GeocodeXMLReader(resp.GetResponseStream());
                    geocodeResponse = reader.Build();
                }
                catch (WebException ex)
                {
                    throw new GeocodingException(new ResourceManager("TeltaTro.Services.Resources.GeocodeStrings", Assembly.GetExecutingAssembly()).GetString("CantConnectToMM", CultureInfo.CurrentCulture), ex);
                }
                finally
                {
                    if (reader != null)
                        reader.Close();
                    if (resp != null)
                        resp.Close();
                }

                return geocodeResponse;
            }


            /// <summary>
            /// The setter accepts 1 to 500 inclusive; 0, negatives or 501 throw
            /// ArgumentOutOfRangeException and leave the old value. A new value applies from the
            /// next Geocode call. For example, 120 addresses at 50 go out as batches of 50, 50 and
            /// 20.
            /// </summary>
            public int BatchRequests
            {
                get
                {
                    return _batchRequests;
                }
                set
                {
                    if (value <= 0 || value > 500)
                        throw new ArgumentOutOfRangeException();

                    _batchRequests = value;
                }
            }

            #endregion Construction, Destruction, Finalization
        }



        #endregion GeocodeClient
    }
}
