using System;
using System.Globalization;
using System.Net;
using System.Reflection;
using System.Resources;
using System.Xml;
using TeltaTro.Geometry;
using TeltaTro.Routing.Xml;

namespace TeltaTro.Routing
{
    /// <summary>
    /// RouteClientFactory is used to obtain a route client instance of the desired type.
    /// Currently, a route client instance, which performs the route calculations via Envinsa, 
    /// may be obtained.
    /// </summary>
    public sealed class RouteClientFactory
    {
        /// <summary>
        /// Default constructor, hidden from the public.
        /// RouteClientFactory is a static class, therefore a public default
        /// constructor is not allowed.
        /// </summary>
        private RouteClientFactory()
        {
        }

        /// <summary>
        /// GetRjsHttpClient returns an IRouteClient instance for performing route calculations,
        /// through communication with an RJS Http Service instance.
        /// </summary>
        /// <param name="url">URL of an RJS Http Service instance</param>
        /// <returns>IRouteClient instance</returns>
        public static IRouteClient GetRjsHttpClient(string url)
        {
            return new HttpRouteClient(url);
        }

        /// <summary>
        /// GetEnvinsaRoutingClient returns an IRouteClient instance for performing route calculations,
        /// through communication with Envinsa instance.
        /// </summary>
        /// <param name="url">URL for Envinsa communication</param>
        /// <returns>IRouteClient instance</returns>
        public static IRouteClient GetEnvinsaRoutingClient(string url)
        {
            // This overload leaves the client without credentials; the other overload passes a
            // user name and password for servers that require authentication.
            return new miAwareRouteClient(url);
        }

        /// <summary>
        /// GetEnvinsaRoutingClient returns an IRouteClient instance for performing route calculations,
        /// through communication with Envinsa instance.
        /// </summary>
        /// <param name="url">URL for Envinsa communication</param>
        /// <param name="username">User used for Envinsa authentication.</param>
        /// <param name="password">Password used for Envinsa authentication.</param>
        /// <returns>IRouteClient instance</returns>
        public static IRouteClient GetEnvinsaRoutingClient(string url, string username, string password)
        {
            return new miAwareRouteClient(url, username, password);
        }

        /// <summary>
        /// HttpRouteClient performs route calculations through communication
        /// with an RJS HTTP Server instance.
        /// </summary>
        private class HttpRouteClient : IRouteClient
        {
            #region Private members
            //required HTTP headers
            private const string CONTENT_TYPE_XML = "text/xml";
            /// <summary>
            /// Every request, including the version probe, is sent as a POST with an XML body; the
            /// two custom headers below tell the server which request type and protocol version the
            /// body holds.
            /// </summary>
            private const string HTTP_METHOD = "POST";
            private const string MI_XML_PROTOCOL_REQUEST = "MI_XMLProtocolRequest";
            private const string MI_XML_PROTOCOL_VERSION = "MI_XMLProtocolVersion";

            //VERSION string 
            private const string VERSION = "3.2";
            /// <summary>
            /// VERSION_32 and VERSION_30 are the only values DiscoverRjsServerVersion can return,
            /// so they are the only values ever sent in the version header.
            /// </summary>
            private const string VERSION_32 = "3.2";
            private const string VERSION_30 = "3.0";

            //REQUEST strings
            private const string REQUEST_MULTI_POINT = "MultiPointRequest";
            private const string REQUEST_MATRIX = "MatrixRouteRequest";
            private const string REQUEST_ISO = "IsoRequest";

            private readonly string _url; // The RJS URL is assigned through the constructor.
            /// <summary>
            /// This stays empty only until the constructor finishes; every request method sends it
            /// in the version header, so it must be set before any of them runs.
            /// </summary>
            private string _version = "";//Class supports version 3.2 of protocol and version 3.0 for backwards compatible.  However _version value is set to 3.2 if the server is disovered to be able to handle requests of that version otherwise it is set to 3.0. 
            #endregion

            #region Constructor
            /// <summary>
            /// Constructor which discovers version of RJS Server once.
            /// </summary>
            /// <param name="url">URL of the RJS service.</param>
            public HttpRouteClient(string url)
            {
                _url = url;
                // This probe makes a network round trip inside the constructor, once per client
                // instance. A failure to reach the server while writing the probe is not caught
                // here and escapes from the constructor.
                _version = DiscoverRjsServerVersion();
            }
            #endregion

            #region DiscoverRjsServerVersion
            /// <summary>
            /// Discovers whether the RJS server handles requests of protocol version 3.2.
            /// </summary>
            /// <returns>The protocol version to use with the server.</returns>
            internal string DiscoverRjsServerVersion()
            {
                // Discovery sends an empty MultiPointRequest under the 3.2 DTD and header. Any
                // reply counts as 3.2 support, and a WebException on reading the reply counts as a
                // 3.0 server.
                string ret_val = "";
                XmlTextWriter writer = null;
                WebRequest request = null;

                try
                {
                    request = WebRequest.Create(this._url);

                    request.ContentType = CONTENT_TYPE_XML;
                    request.Method = HTTP_METHOD;
                    request.Headers.Add(MI_XML_PROTOCOL_REQUEST, REQUEST_MULTI_POINT);
                    request.Headers.Add(MI_XML_PROTOCOL_VERSION, VERSION_32);

                    writer = new XmlTextWriter(request.GetRequestStream(), System.Text.Encoding.UTF8);
                    writer.Formatting = Formatting.None;
                    writer.WriteStartDocument(true);
                    writer.WriteDocType("RoutingRequestEnvelope", null,
                        "MI_XML_Protocol_RoutingRequestAndResponseEnvelope_3_2.dtd", null);

                    //RoutingRequestEnvelope
                    writer.WriteStartElement("RoutingRequestEnvelope"); //start RoutingRequestEnvelope

                    //Locale attribute
                    writer.WriteStartAttribute("Locale", null);
                    // The locale is sent with an underscore separator, so a culture name of
                    // "en-US" becomes "en_US".
                    writer.WriteString(CultureInfo.CurrentCulture.Name.Replace("-", "_"));
                    writer.WriteEndAttribute();

                    //MultiPointRouteRequest, empty element
                    writer.WriteStartElement(REQUEST_MULTI_POINT); //start MultiPointRoute
                    writer.WriteEndElement(); //end MultiPointRoute

                    writer.WriteEndElement(); //end RoutingRequestEnvelope
                    writer.WriteEndDocument();
                }
                finally
                {
                    // Flushing and closing the writer finishes the request body. GetResponse below
                    // can only be called once the request stream is closed.
                    if (writer != null)
                    {
                        writer.Flush();
                        writer.Close();
                    }
                }

                WebResponse response = null;
                try
                {
                    response = request.GetResponse();
                    // Reaching this line only means GetResponse returned without throwing; the
                    // reply body is never read.
                    ret_val = VERSION_32;
                }
                catch (WebException)
                {
                    // Probably this server is a 3.0 version of the server which knows only
                    // of the request envelope and not of the MultiPointRoute request
                    ret_val = VERSION_30; //Not capable of hanlding requests of version 3.2 but it may support messages of version 3.0
                }
                finally
                {
                    // Closing the response releases the connection even though its content is
                    // ignored.
                    if (response != null) response.Close();
                }
                return ret_val;
            }
            #endregion DiscoverRjsServerVersion

            #region Route region

            #region Magic    
            /// <summary>
            /// Route is the heart of the HttpRouteClient, as it performs the serialization of 
            /// the input RouteRequest object to a stream of XML, which is then sent out the 
            /// RJS service through HTTP.  The method awaits the response from the service, and 
            /// deserializes this into a RouteResponse instance.
            /// </summary>
            /// <param name="request">RouteRequest instance, containing route specification</param>
            /// <returns>RouteResponse instance, containing route results</returns>
            public RouteResponse Route(RouteRequest request)
            {
                WebRequest webReq = null;
                MultiPointRouteXMLWriter writer = null;

                try
                {
                    webReq = WebRequest.Create(this._url);

                    webReq.ContentType = CONTENT_TYPE_XML;
                    webReq.Method = HTTP_METHOD;
                    webReq.Headers.Add(MI_XML_PROTOCOL_REQUEST, REQUEST_MULTI_POINT);
                    // This sends the version found at construction, so a 3.0 server gets 3.0 in
                    // the header even though the writer gets no version information here.
                    webReq.Headers.Add(MI_XML_PROTOCOL_VERSION, _version);

                    writer = new MultiPointRouteXMLWriter(webReq.GetRequestStream());
                    writer.Write(request);
                }
                catch (WebException e)
                {
                    // Only connection and write failures are wrapped here. In the reading step
                    // below, a WebException from GetResponse is not wrapped, unlike the matrix and
                    // iso methods.
                    throw new RoutingException(
                        new ResourceManager("TeltaTro.Services.Resources.RouteStrings",
                            Assembly.GetExecutingAssembly()).GetString(
                                "CantConnectToRJS",
                                CultureInfo.CurrentCulture),
                        e);
                }
                finally
                {
                    // Closing the writer ends the request body; this must happen before
                    // GetResponse is called.
                    if (writer != null) writer.Close();
                }

                WebResponse webResp = null;
                MultiPointRouteXMLReader reader = null;
                RouteResponse response = null;

                try
                {
                    webResp = webReq.GetResponse();
                    reader = new MultiPointRouteXMLReader(webResp.GetResponseStream());
                    // The reader is given the original request, presumably so the parsed response
                    // can be matched to what was asked for.
                    reader.RouteRequest = request;
                    response = reader.Build();
                }
                finally
                {
                    if (reader != null) reader.Close();
                    if (webResp != null) webResp.Close();
                }

                // A reply that leaves out the directions or geometry the caller asked for is
                // treated as an error with code 5000, not returned half empty. Response is assumed
                // non-null here because Build succeeded.
                if (request.RouteInstructionsRequest != null &&
                    request.RouteInstructionsRequest.ReturnDirections &&
                    response.RouteInstructionList == null)
                {
                    throw new RoutingException(
                        new ResourceManager("TeltaTro.Services.Resources.RouteStrings",
                                            Assembly.GetExecutingAssembly()).GetString(
                        "MissingInstructionsList",
                        CultureInfo.CurrentCulture),
                        5000);
                }

                if (request.RouteGeometryRequest != null &&
                    request.RouteGeometryRequest.ReturnGeometry &&
                    response.Geometry == null)
                {
                    throw new RoutingException(
                        new ResourceManager("TeltaTro.Services.Resources.RouteStrings",
                                            Assembly.GetExecutingAssembly()).GetString(
                        "MissingRouteGeometry",
                        CultureInfo.CurrentCulture),
                        5000);
                }

                return response;
            }
            #endregion Magic

            #region Matrix Magic
            /// <summary>
            /// Route performs the serialization of the input MatrixRouteRequest object to a 
            /// stream of XML, which is then sent out the RJS service through HTTP.  The method 
            /// awaits the response from the service, and deserializes this into a 
            /// MatrixRouteResponse instance.
            /// </summary>
            /// <param name="request">MatrixRouteRequest instance, containing matrix route specification</param>
            /// <returns>MatrixRouteResponse instance, containing matrix route results</returns>
            public MatrixRouteResponse Route(MatrixRouteRequest request)
            {
                WebRequest webReq = null;
                MatrixRouteXMLWriter writer = null;

                try
                {
                    webReq = WebRequest.Create(this._url);

                    webReq.ContentType = CONTENT_TYPE_XML;
                    webReq.Method = HTTP_METHOD;
                    webReq.Headers.Add(MI_XML_PROTOCOL_REQUEST, REQUEST_MATRIX);
                    webReq.Headers.Add(MI_XML_PROTOCOL_VERSION, _version);

                    writer = new MatrixRouteXMLWriter(webReq.GetRequestStream());
                    writer.Write(request);
                }
                catch (WebException e)
                {
                    throw new RoutingException(
                        new ResourceManager("TeltaTro.Services.Resources.RouteStrings",
                            Assembly.GetExecutingAssembly()).GetString(
                                "CantConnectToRJS",
                                CultureInfo.CurrentCulture),
                        e);
                }
                finally
                {
                    if (writer != null) writer.Close();
                }

                WebResponse webResp = null;
                MatrixRouteXMLReader reader = null;
                MatrixRouteResponse response = null;
                try
                {
                    webResp = webReq.GetResponse();
                    reader = new MatrixRouteXMLReader(webResp.GetResponseStream());
                    // The reader is told the expected matrix size: one row per start point and one
                    // column per end point. For example, 3 start points and 4 end points give a 3
                    // by 4 matrix of 12 results.
                    reader.MatrixRows = request.StartPoints.PointCount;
                    reader.MatrixColumns = request.EndPoints.PointCount;
                    response = reader.Build();
                }
                catch (WebException e)
                {
                    throw new RoutingException(
                        new ResourceManager("TeltaTro.Services.Resources.RouteStrings",
                            Assembly.GetExecutingAssembly()).GetString(
                                "CantConnectToRJS",
                                CultureInfo.CurrentCulture),
                        e);
                }
                finally
                {
                    if (reader != null) reader.Close();
                    if (webResp != null) webResp.Close();
                }

                return response;
            }
            #endregion

            #endregion

            #region Iso region

            #region Utilities
            /// <summary>
            /// MergeIsoNodeResponse merges the results of the node response into the geom. response
            /// </summary>
            /// <param name="geometryResponse">The response for Iso (geometry)</param>
            /// <param name="nodeResponse">The response for Iso (nodes) to be merged into the Iso (geometry) response</param>
            public void MergeIsoNodeResponse(ref IsoResponse geometryResponse, IsoResponse nodeResponse)
            {
                // Results are paired by position, so the node response must list its results in
                // the same order as the geometry response. The tag check skips any pair whose tags
                // differ, and geometryResponse needs at least as many results as nodeResponse, or
                // the indexer throws.
                for (int ctr = 0; ctr < nodeResponse.Results.Count; ctr++)
                {
                    IsoResult nodeResult = nodeResponse.Results[ctr];
                    if (nodeResult.AccessibleNodes != null && 
                        nodeResult.Tag.Equals(geometryResponse.Results[ctr].Tag))
                    {
                        // The nodes are copied so the merged result does not share its MultiPoint
                        // with the discarded node response.
                        MultiPoint mpAccessibleNodes = nodeResult.AccessibleNodes.CopyMultiPoint();
                        geometryResponse.Results[ctr].SetAccessibleNodes(mpAccessibleNodes);
                    }
                }
            }
            #endregion

            #region Iso Magic

            #region IsoChrone Magic
            /// <summary>
            /// IsoChrone performs the task of sending an IsoChroneRequest to the service.
            /// </summary>
            /// <param name="request"></param>
            /// <returns></returns>
            public IsoResponse IsoChroneRequest(IsoChroneRequest request)
            {
                WebRequest webRequest = null;
                IsoChroneXMLWriter writer = null;

                try
                {
                    webRequest = WebRequest.Create(_url);

                    webRequest.ContentType = CONTENT_TYPE_XML;
                    webRequest.Method = HTTP_METHOD;
                    webRequest.Headers.Add(MI_XML_PROTOCOL_REQUEST, REQUEST_ISO);
                    webRequest.Headers.Add(MI_XML_PROTOCOL_VERSION, _version);

                    writer = new IsoChroneXMLWriter(webRequest.GetRequestStream());
                    writer.Write(request);
                }
                catch (WebException e)
                {
                    throw new RoutingException(
                        new ResourceManager("TeltaTro.Services.Resources.RouteStrings",
                            Assembly.GetExecutingAssembly()).GetString(
                                "CantConnectToRJS",
                                CultureInfo.CurrentCulture),
                        e);
                }
                finally
                {
                    if (writer != null) writer.Close();
                }

                WebResponse webResponse = null;
                IsogramXMLReader reader = null;
                IsoResponse isoResponse = null;
                try
                {
                    webResponse = webRequest.GetResponse();
                    reader = new IsogramXMLReader(webResponse.GetResponseStream());
                    isoResponse = reader.Build();
                }
                catch (WebException e)
                {
                    throw new RoutingException(
                        new ResourceManager("TeltaTro.Services.Resources.RouteStrings",
                            Assembly.GetExecutingAssembly()).GetString(
                                "CantConnectToRJS",
                                CultureInfo.CurrentCulture),
                        e);
                }
                finally
                {
                    if (reader != null) reader.Close();
                    if (webResponse != null) webResponse.Close();
                }

                return isoResponse;
            }
            #endregion

            /// <summary>
            /// Route handles the IsochroneRequest - there is a two-part solution to this problem:
            /// 1. When IsogramPreferences.ReturnGeometry is true, and ReturnAccessibleNodes is
            /// true, the service will not perform the task, so we have to do them individually.
            /// 2. When only ReturnAccessibleNodes, the request is selected to just retrieve nodes
            /// which
            /// </summary>
            /// <param name="request">The Iso Request</param>
            /// <returns>The Iso response</returns>
            public IsoResponse Route(IsoChroneRequest request)
            {
                IsoResponse geometry = null;
                IsoResponse nodes = null;
                // The caller's request object is changed in place for the two calls below and
                // restored afterwards. If either call throws, the flags are left in their altered
                // state.
                bool SpecialCase = ((request.IsogramPreferences.ReturnGeometry) && 
                                    (request.IsogramPreferences.ReturnAccessibleNodes));

                if (SpecialCase)
                {
                    // First call: geometry only.
                    request.IsogramPreferences.ReturnGeometry = true;
                    request.IsogramPreferences.ReturnAccessibleNodes = false;
                }

                geometry = IsoChroneRequest(request);

                if (SpecialCase)
                {
                    // Second call: accessible nodes only. Its results are merged into the geometry
                    // response, which is what gets returned.
                    request.IsogramPreferences.ReturnGeometry = false;
                    request.IsogramPreferences.ReturnAccessibleNodes = true;

                    nodes = IsoChroneRequest(request);

                    MergeIsoNodeResponse(ref geometry, nodes);

                    // The restore is hard-coded to both flags set, which matches the original
                    // state because this branch only runs when both were true.
                    request.IsogramPreferences.ReturnGeometry = true;
                    request.IsogramPreferences.ReturnAccessibleNodes = true;
                }

                return geometry;
            }
            #endregion

            #region IsoDistance Magic
            /// <summary>
            /// IsoDistance performs the task of sending an IsoDistanceRequest to the service.
            /// </summary>
            /// <param name="request"></param>
            /// <returns></returns>
            public IsoResponse IsoDistanceRequest(IsoDistanceRequest request)
            {
                WebRequest webRequest = null;
                IsoDistanceXMLWriter writer = null;

                try
                {
                    webRequest = WebRequest.Create(_url);

                    webRequest.ContentType = CONTENT_TYPE_XML;
                    webRequest.Method = HTTP_METHOD;
                    webRequest.Headers.Add(MI_XML_PROTOCOL_REQUEST, REQUEST_ISO);
                    webRequest.Headers.Add(MI_XML_PROTOCOL_VERSION, _version);

                    writer = new IsoDistanceXMLWriter(webRequest.GetRequestStream());
                    writer.Write(request);
                }
                catch (WebException e)
                {
                    throw new RoutingException(
                        new ResourceManager("TeltaTro.Services.Resources.RouteStrings",
                            Assembly.GetExecutingAssembly()).GetString(
                                "CantConnectToRJS",
                                CultureInfo.CurrentCulture),
                        e);
                }
                finally
                {
                    if (writer != null) writer.Close();
                }

                WebResponse webResponse = null;
                IsogramXMLReader reader = null;
                IsoResponse isoResponse = null;
                try
                {
                    webResponse = webRequest.GetResponse();
                    reader = new IsogramXMLReader(webResponse.GetResponseStream());
                    isoResponse = reader.Build();
                }
                catch (WebException e)
                {
                    throw new RoutingException(
                        new ResourceManager("TeltaTro.Services.Resources.RouteStrings",
                            Assembly.GetExecutingAssembly()).GetString(
                                "CantConnectToRJS",
                                CultureInfo.CurrentCulture),
                        e);
                }
                finally
                {
                    if (reader != null) reader.Close();
                    if (webResponse != null) webResponse.Close();
                }

                return isoResponse;
            }

            /// <summary>
            /// Route handles the IsoDistanceRequest - there is a two-part solution to this problem:
            /// 1. When IsogramPreferences.ReturnGeometry is true, and ReturnAccessibleNodes is
            /// true, the service will not perform the task, so we have to do them individually.
            /// 2. When only ReturnAccessibleNodes, the request is selected to just retrieve nodes
            /// which
            /// </summary>
            /// <param name="request">The Iso Request</param>
            /// <returns>The Iso response</returns>
            public IsoResponse Route(IsoDistanceRequest request)
            {
                IsoResponse geometry = null;
                IsoResponse nodes = null;
                // This uses the same two-call split as the isochrone Route: when geometry and
                // accessible nodes are both requested, each is fetched by its own call, and the
                // results are merged by position.
                bool SpecialCase = (request.IsogramPreferences.ReturnGeometry &&
                                    request.IsogramPreferences.ReturnAccessibleNodes);

                if (SpecialCase)
                {
                    request.IsogramPreferences.ReturnGeometry = true;
                    request.IsogramPreferences.ReturnAccessibleNodes = false;
                }

                geometry = IsoDistanceRequest(request);

                if (SpecialCase)
                {
                    request.IsogramPreferences.ReturnGeometry = false;
                    request.IsogramPreferences.ReturnAccessibleNodes = true;

                    nodes = IsoDistanceRequest(request);

                    MergeIsoNodeResponse(ref geometry, nodes);

                    // Restores the caller's original both-true flags; if either call throws, the
                    // flags are left in their altered state.
                    request.IsogramPreferences.ReturnGeometry = true;
                    request.IsogramPreferences.ReturnAccessibleNodes = true;
                }

                return geometry;
            }
            #endregion

            #endregion Iso region
        }
    }
}
