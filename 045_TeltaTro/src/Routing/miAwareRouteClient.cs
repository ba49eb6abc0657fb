using com.teltatro.miaware.clientsdk.services.route;
using System;
using System.Text;

using System.Net;
using System.IO;
using System.Xml;
using System.Reflection;
using System.Resources;
using System.Globalization;

using TeltaTro.Routing;
using TeltaTro.Routing.Translate;

namespace TeltaTro.Routing
{
    /// <summary>
    /// Implements the IRouteClient interface for an miAware 5.x Routing Server.
    /// <para>
    /// This client communicates with miAware servers that use XLS or miAware SOAP protocol depending on
    /// how the miAware Server was configured.  Please refer to <see cref="IRouteClient"/>
    /// for more details on how to use the client classes.
    /// </para>
    /// </summary>
    /// <example>
    /// The following C# code illustrates how to use the client:
    /// <code lang="C#">
    /// IRouteClient client;
    /// 
    /// client = new miAwareRouteClient(”http://localhost:8080/servlets/EMXServlet”, “demo”, “demo”);
    /// 
    /// //or 
    /// client = new miAwareRouteClient(”http://localhost:8080/servlets/XLSServlet”, “demo”, “demo”);
    /// </code>
    /// </example>
    internal class miAwareRouteClient : IRouteClient
    {
        private static String ROUTE_SERVICE = "Route";
        private static String ELEMENT_SERVICE_NAME = "Service";
        private static String ELEMENT_VERSION_NAME = "Version";

        private String _username;
        private String _password;
        private String _url;

        /// <summary>
        /// Create an instance of a miAwareRouteClient with the specified URL. 
        /// Note that this Constructor uses the default demo credentials. This is the method to use
        /// for accessing public servers. 
        /// </summary>
        /// <param name="url">The URL of the Route XLS or EMX Server</param>
        public miAwareRouteClient(String url)
            : this(url, "demo", "demo")
        {
        }


        /// <summary>
        /// Create an instance of miAwareRouteClient with the specified URL, a username, 
        /// and an associated password. This is the method to use for accessing private servers that require a username 
        /// and password. The client will check to make sure that the service is reachable and valid and authenticate the user 
        /// when it is instantiated. 
        /// </summary>
        /// <param name="url">The URL of the Route XLS or EMX Server</param>
        /// <param name="username">The username required to access this server</param>
        /// <param name="password">The password specified for this username</param>
        public miAwareRouteClient(String url, String username, String password)
        {
            // Credentials are kept as given and sent with every request message, not only checked
            // at construction.
            _username = username;
            _password = password;
            _url = url;

            String response = null;
            response = verifyUrl(url); //verifies it to be an EMX or XLS Server and returns the root tag found which should be <ProtocolResponse> or <XLS> respectively.
            if (response != null)
            {
                bool service = verifyService(response); //checks to make sure that it is infact a Route Service enabler.
                if (service)
                {
                    // Authentication runs only after the server is confirmed as a route service,
                    // and only when both credentials are non-null; an empty username is skipped
                    // inside Authenticate.
                    if (username != null && password != null)
                        Authenticate(url, username, password);//authenticate the user with this username/password
                }
                else
                    throw new RoutingException(String.Format(new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()).GetString("NonRouteServer", CultureInfo.CurrentCulture), url));
            }
        }

        /// <summary>
        /// Handles the request for a route between two locations.
        /// </summary>
        /// <param name="request">The <see cref="RouteRequest"/> to be passed to the underlying service.</param>
        /// <returns>The <see cref="RouteResponse"/> from the service to the request</returns>
        /// <exception cref="RoutingException">the route request could not be processed.</exception>
        public RouteResponse Route(RouteRequest request)
        {
            DetermineRouteResponse response = null;
            RouteResponse routeResponse = null;
            try
            {
                com.teltatro.miaware.clientsdk.common.ServiceFactory factory = new com.teltatro.miaware.clientsdk.common.ServiceFactory(this._url);//create service factory
                com.teltatro.miaware.clientsdk.common.ServiceMessageEx message = new com.teltatro.miaware.clientsdk.common.ServiceMessageEx();//add client credentials to the request
                message.ClientName = _username;
                message.ClientPassword = _password;
                message.TimeOut = request.RoutePlan.RoutePreferences.TimeOut.ToString();
                // The instruction language is sent only when route instructions were requested;
                // otherwise the message keeps its default language.
                if (request.RouteInstructionsRequest != null)
                    message.RequestLanguage = request.RouteInstructionsRequest.UserLocale;
                com.teltatro.miaware.clientsdk.services.route.DetermineRouteRequest serviceReq = new EnvinsaMultiPointRequestWriter().Write(request);
                // A single-element array, matching the response handling below, which reads only
                // index 0.
                message.Request = new com.teltatro.miaware.clientsdk.common.Request[1] { serviceReq };//create the request
                com.teltatro.miaware.clientsdk.common.ServiceMessageEx resp = new com.teltatro.miaware.clientsdk.common.ServiceMessageEx(factory.perform(message.toXLS()));//cal the server
                com.teltatro.miaware.clientsdk.common.ServiceMessageEx returned_message = resp;
                com.teltatro.miaware.clientsdk.common.Response[] ResponseArray = returned_message.Response;

                bool error = false;
                // Exactly one request is sent, so only the first response is inspected; an empty
                // response array throws and is wrapped below.
                if (returned_message.Response[0].ResponseHasErrors)
                {//if there are errors return those to the user instead of the response
                    com.teltatro.miaware.clientsdk.stub.ErrorType[] error_list = returned_message.Response[0].ErrorList.Error;
                    String messageString = "";
                    if (error_list != null && error_list.Length > 0)
                    {
                        ResourceManager resourcManager = new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly());
                        for (int i = 0; i < error_list.Length; i++)
                        {
                            // Only entries with severity Error make the call fail. Entries of
                            // other severities are still formatted into messageString, but that
                            // text is dropped when no entry is an Error, and the response is then
                            // read as usual.
                            if (error_list[i].severity == com.teltatro.miaware.clientsdk.stub.SeverityType.Error)
                                error = true;
                            // Each entry is followed by two spaces, so the final message ends with
                            // trailing spaces.
                            messageString += String.Format(resourcManager.GetString("MiAwareErrorAndCode", CultureInfo.CurrentCulture), error_list[i].errorCode, error_list[i].message) + "  ";
                        }
                        if (error)
                            throw new RoutingException(resourcManager.GetString("miAwareServiceName") + messageString);
                    }
                }
                // Also reached when ResponseHasErrors is set but the error list is null or empty;
                // the response is then read as if the call had succeeded.
                if (!error)
                {
                    // The cast throws InvalidCastException if the server answers with another
                    // response type; that is wrapped below like any other failure.
                    response = (DetermineRouteResponse)returned_message.Response[0];
                    routeResponse = new EnvinsaMultiPointResponseReader() { RouteRequest = request }.Read(response);
                }
            }
            catch (com.teltatro.miaware.clientsdk.common.miAwareException miawareexception)
            {
                // SDK failures are reported with the localized service name prefixed to the
                // exception's ServiceMessage.
                throw new RoutingException(new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()).GetString("miAwareServiceName") + miawareexception.ServiceMessage);
            }
            catch (Exception exception)
            {
                // Any other exception, such as a failed response cast or an empty response array,
                // is rethrown as a new RoutingException carrying only its Message; the original
                // type and stack are not kept.
                throw new RoutingException(exception.Message);
            }
            return routeResponse;
        }


        /// <summary>
        /// Handles the request for a route between two locations.
        /// </summary>
        /// <param name="request">The <see cref="MatrixRouteRequest"/> to be passed to the underlying service.</param>
        /// <returns>The <see cref="MatrixRouteResponse"/> from the service to the request</returns>
        /// <exception cref="RoutingException">the route request could not be processed.</exception>
        public MatrixRouteResponse Route(MatrixRouteRequest request)
        {
            DetermineRouteMatrixResponse response = null;
            MatrixRouteResponse routeResponse     = null;
            try
            {
                com.teltatro.miaware.clientsdk.common.ServiceFactory factory = new com.teltatro.miaware.clientsdk.common.ServiceFactory(this._url);//create service factory
                com.teltatro.miaware.clientsdk.common.ServiceMessageEx message = new com.teltatro.miaware.clientsdk.common.ServiceMessageEx();//add client credentials to the request
                message.ClientName = _username;
                message.ClientPassword = _password;
                message.TimeOut = request.Preferences.TimeOut.ToString();
                com.teltatro.miaware.clientsdk.services.route.DetermineRouteMatrixRequest serviceReq = new EnvinsaMatrixRequestWriter().Write(request);
                message.Request = new com.teltatro.miaware.clientsdk.common.Request[1] { serviceReq };//create the request
                com.teltatro.miaware.clientsdk.common.ServiceMessageEx resp = new com.teltatro.miaware.clientsdk.common.ServiceMessageEx(factory.perform(message.toXLS()));//cal the server
                com.teltatro.miaware.clientsdk.common.ServiceMessageEx returned_message = resp;
                com.teltatro.miaware.clientsdk.common.Response[] ResponseArray = returned_message.Response;

                bool error = false;
                if (returned_message.Response[0].ResponseHasErrors)
                {//if there are errors return those to the user instead of the response
                    com.teltatro.miaware.clientsdk.stub.ErrorType[] error_list = returned_message.Response[0].ErrorList.Error;
                    String messageString = "";
                    if (error_list != null && error_list.Length > 0)
                    {
                        ResourceManager resourcManager = new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly());
                        for (int i = 0; i < error_list.Length; i++)
                        {
                            if (error_list[i].severity == com.teltatro.miaware.clientsdk.stub.SeverityType.Error)
                                error = true;
                            messageString += String.Format(resourcManager.GetString("MiAwareErrorAndCode", CultureInfo.CurrentCulture), error_list[i].errorCode, error_list[i].message) + "  ";
                        }
                        if (error)
                            throw new RoutingException(resourcManager.GetString("miAwareServiceName") + messageString);
                    }
                }
                if (!error)
                {
                    response = (DetermineRouteMatrixResponse)returned_message.Response[0];
                    // The reader is sized from the written service request, start points as rows
                    // and end points as columns, e.g. 3 start points and 4 end points give a 3 by
                    // 4 matrix.
                    routeResponse = new EnvinsaMatrixResponseReader(){MatrixRows = serviceReq.StartPoints.Length, MatrixColumns = serviceReq.EndPoints.Length}.Read(response);
                }
            }
            catch (com.teltatro.miaware.clientsdk.common.miAwareException miawareexception)
            {
                throw new RoutingException(new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()).GetString("miAwareServiceName") + miawareexception.ServiceMessage);
            }
            catch (Exception exception)
            {
                throw new RoutingException(exception.Message);
            }
            return routeResponse;
        }


        /// <summary>
        /// Copies accessible nodes from nodeResponse into geometryResponse, pairing results by
        /// index. A node result is taken only if it has nodes and its Tag equals the geometry
        /// result's Tag at the same index; otherwise the geometry result keeps what it had.
        /// geometryResponse must hold at least as many results as nodeResponse, or the indexing
        /// throws.
        /// </summary>
        private void MergeIsoNodeResponse(ref IsoResponse geometryResponse, IsoResponse nodeResponse)
        {
            for (int i = 0; i < nodeResponse.Results.Count; i++)
            {
                IsoResult nodeResult = nodeResponse.Results[i];
                // nodeResult.Tag must not be null, since Equals is called on it.
                if ((nodeResult.AccessibleNodes != null) && (nodeResult.Tag.Equals(geometryResponse.Results[i].Tag)))
                {
                    TeltaTro.Geometry.MultiPoint tempMultiPoint = nodeResult.AccessibleNodes.CopyMultiPoint();
                    geometryResponse.Results[i].SetAccessibleNodes(tempMultiPoint);
                }
            }
        }

        /// <summary>
        /// Sends one isochrone request with the preferences exactly as they are currently set on
        /// the request; the public Route overload may call it twice with different flags.
        /// </summary>
        private IsoResponse IsoChroneRequest(IsoChroneRequest request)
        {
            DetermineRouteIsoResponse response = null;
            IsoResponse routeResponse = null;
            try
            {
                com.teltatro.miaware.clientsdk.common.ServiceFactory factory = new com.teltatro.miaware.clientsdk.common.ServiceFactory(this._url);//create service factory
                com.teltatro.miaware.clientsdk.common.ServiceMessageEx message = new com.teltatro.miaware.clientsdk.common.ServiceMessageEx();//add client credentials to the request
                message.ClientName = _username;
                message.ClientPassword = _password;
                message.TimeOut = request.IsogramPreferences.TimeOut.ToString();

                com.teltatro.miaware.clientsdk.services.route.DetermineRouteIsoChroneRequest serviceReq = new EnvinsaIsoRequestWriter().Write(request);
                message.Request = new com.teltatro.miaware.clientsdk.common.Request[1] { serviceReq };//create the request
                com.teltatro.miaware.clientsdk.common.ServiceMessageEx resp = new com.teltatro.miaware.clientsdk.common.ServiceMessageEx(factory.perform(message.toXLS()));//cal the server
                com.teltatro.miaware.clientsdk.common.ServiceMessageEx returned_message = resp;
                com.teltatro.miaware.clientsdk.common.Response[] ResponseArray = returned_message.Response;

                bool error = false;
                if (returned_message.Response[0].ResponseHasErrors)
                {//if there are errors return those to the user instead of the response
                    com.teltatro.miaware.clientsdk.stub.ErrorType[] error_list = returned_message.Response[0].ErrorList.Error;
                    String messageString = "";
                    if (error_list != null && error_list.Length > 0)
                    {
                        ResourceManager resourcManager = new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly());
                        for (int i = 0; i < error_list.Length; i++)
                        {
                            if (error_list[i].severity == com.teltatro.miaware.clientsdk.stub.SeverityType.Error)
                                error = true;
                            messageString += String.Format(resourcManager.GetString("MiAwareErrorAndCode", CultureInfo.CurrentCulture), error_list[i].errorCode, error_list[i].message) + "  ";
                        }
                        if (error)
                            throw new RoutingException(resourcManager.GetString("miAwareServiceName") + messageString);
                    }
                }
                if (!error)
                {
                    response = (DetermineRouteIsoResponse)returned_message.Response[0];
                    routeResponse = new EnvinsaIsoResponseReader().Read(response);
                }
            }
            catch (com.teltatro.miaware.clientsdk.common.miAwareException miawareexception)
            {
                throw new RoutingException(new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()).GetString("miAwareServiceName") + miawareexception.ServiceMessage);
            }
            catch (Exception exception)
            {
                throw new RoutingException(exception.Message);
            }
            return routeResponse;
        }

        /// <summary>
        /// Handles the request for an isogram.
        /// </summary>
        /// <param name="request">The <see cref="IsoChroneRequest"/> to be passed to the underlying service.</param>
        /// <returns>The <see cref="IsoResponse"/> from the service to the request</returns>
        /// <exception cref="RoutingException">the isogram request could not be processed.</exception>
        public IsoResponse Route(IsoChroneRequest request)
        {
            IsoResponse response = null;
            IsoResponse nodeResponse = null;

            // When both geometry and accessible nodes are wanted, the server is asked twice, once
            // for each, and the node results are merged into the geometry response. The caller's
            // IsogramPreferences are changed in place during this and set back to true/true only
            // after both calls succeed; if either call throws, they stay as last set.
            bool isoqueryGeometry = ((request.IsogramPreferences.ReturnGeometry) && (request.IsogramPreferences.ReturnAccessibleNodes));
            if (isoqueryGeometry)
            {
                request.IsogramPreferences.ReturnGeometry = true;
                request.IsogramPreferences.ReturnAccessibleNodes = false;
            }
            response = IsoChroneRequest(request);
            if (isoqueryGeometry)
            {
                request.IsogramPreferences.ReturnGeometry = false;
                request.IsogramPreferences.ReturnAccessibleNodes = true;
                nodeResponse = IsoChroneRequest(request);
                // Results are paired by position, so the node call must return its results in the
                // same order as the geometry call for any nodes to be merged.
                MergeIsoNodeResponse(ref response, nodeResponse);
                request.IsogramPreferences.ReturnGeometry = true;
                request.IsogramPreferences.ReturnAccessibleNodes = true;
            }
            return response;
        }

        /// <summary>
        /// Sends one isodistance request with the preferences as currently set; the public Route
        /// overload may call it twice with different flags.
        /// </summary>
        private IsoResponse IsoDistanceRequest(IsoDistanceRequest request)
        {
            DetermineRouteIsoResponse response = null;
            IsoResponse routeResponse = null;
            try
            {
                com.teltatro.miaware.clientsdk.common.ServiceFactory factory = new com.teltatro.miaware.clientsdk.common.ServiceFactory(this._url);//create service factory
                com.teltatro.miaware.clientsdk.common.ServiceMessageEx message = new com.teltatro.miaware.clientsdk.common.ServiceMessageEx();//add client credentials to the request
                message.ClientName = _username;
                message.ClientPassword = _password;
                message.TimeOut = request.IsogramPreferences.TimeOut.ToString();

                com.teltatro.miaware.clientsdk.services.route.DetermineRouteIsoDistancesRequest serviceReq = new EnvinsaIsoRequestWriter().Write(request);
                message.Request = new com.teltatro.miaware.clientsdk.common.Request[1] { serviceReq };//create the request
                com.teltatro.miaware.clientsdk.common.ServiceMessageEx resp = new com.teltatro.miaware.clientsdk.common.ServiceMessageEx(factory.perform(message.toXLS()));//cal the server
                com.teltatro.miaware.clientsdk.common.ServiceMessageEx returned_message = resp;
                com.teltatro.miaware.clientsdk.common.Response[] ResponseArray = returned_message.Response;

                bool error = false;
                if (returned_message.Response[0].ResponseHasErrors)
                {//if there are errors return those to the user instead of the response
                    com.teltatro.miaware.clientsdk.stub.ErrorType[] error_list = returned_message.Response[0].ErrorList.Error;
                    String messageString = "";
                    if (error_list != null && error_list.Length > 0)
                    {
                        ResourceManager resourcManager = new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly());
                        for (int i = 0; i < error_list.Length; i++)
                        {
                            if (error_list[i].severity == com.teltatro.miaware.clientsdk.stub.SeverityType.Error)
                                error = true;
                            messageString += String.Format(resourcManager.GetString("MiAwareErrorAndCode", CultureInfo.CurrentCulture), error_list[i].errorCode, error_list[i].message) + "  ";
                        }
                        if (error)
                            throw new RoutingException(resourcManager.GetString("miAwareServiceName") + messageString);
                    }
                }
                if (!error)
                {
                    response = (DetermineRouteIsoResponse)returned_message.Response[0];
                    routeResponse = new EnvinsaIsoResponseReader().Read(response);
                }
            }
            catch (com.teltatro.miaware.clientsdk.common.miAwareException miawareexception)
            {
                throw new RoutingException(new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()).GetString("miAwareServiceName") + miawareexception.ServiceMessage);
            }
            catch (Exception exception)
            {
                throw new RoutingException(exception.Message);
            }
            return routeResponse;
        }

        /// <summary>
        /// Handles the request for an isogram.
        /// </summary>
        /// <param name="request">The <see cref="IsoDistanceRequest"/> to be passed to the underlying service.</param>
        /// <returns>The <see cref="IsoResponse"/> from the service to the request</returns>
        /// <exception cref="RoutingException">the isogram request could not be processed.</exception>
        public IsoResponse Route(IsoDistanceRequest request)
        {
            IsoResponse response = null;
            IsoResponse nodeResponse = null;
            // Same two-call split as the isochrone overload: geometry first, then nodes merged in
            // by position, with the caller's flags set back to true/true only when both calls
            // return.
            bool isoqueryGeometry = ((request.IsogramPreferences.ReturnGeometry) && (request.IsogramPreferences.ReturnAccessibleNodes));
            if (isoqueryGeometry)
            {
                request.IsogramPreferences.ReturnGeometry = true;
                request.IsogramPreferences.ReturnAccessibleNodes = false;
            }
            response = IsoDistanceRequest(request);
            if (isoqueryGeometry)
            {
                request.IsogramPreferences.ReturnGeometry = false;
                request.IsogramPreferences.ReturnAccessibleNodes = true;
                nodeResponse = IsoDistanceRequest(request);
                MergeIsoNodeResponse(ref response, nodeResponse);
                request.IsogramPreferences.ReturnGeometry = true;
                request.IsogramPreferences.ReturnAccessibleNodes = true;
            }
            return response;
        }

        //verifies if the url is a named url (some sort of an EMX/ servlet) or not.
        private String verifyUrl(String url)
        {
            ResourceManager resourceManager = new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly());
            // The probe query is appended with '?', so url is expected to carry no query string of
            // its own.
            WebRequest req = WebRequest.Create(url + "?channel=Version&SOAPAction=TeltaTroEMX");
            HttpWebResponse resp = null;
            String failureMessage = null;
            String stringResponse = null;
            try
            {
                resp = (HttpWebResponse)req.GetResponse();
            }
            catch (WebException)
            {
                failureMessage = String.Format(resourceManager.GetString("NotValidEnvinsaServer", CultureInfo.CurrentCulture), url);
            }
            catch (NotSupportedException)
            {
                failureMessage = resourceManager.GetString("UnsupportedUri", CultureInfo.CurrentCulture);
            }
            catch (UriFormatException)
            {
                failureMessage = resourceManager.GetString("MalformedUri", CultureInfo.CurrentCulture);
            }

            // Each of the three caught failures ends here as a RoutingException with a localized
            // message; other exceptions from GetResponse propagate unchanged.
            if (failureMessage != null)
            {
                if (resp != null) resp.Close();
                throw new RoutingException(failureMessage);
            }

            // Reaching this point means GetResponse succeeded, so resp is set. The whole body is
            // returned for verifyService to parse.
            Stream respStream = resp.GetResponseStream();
            StreamReader reader = new StreamReader(respStream);
            stringResponse = reader.ReadToEnd();

            if (resp != null) resp.Close();
            reader.Close();
            respStream.Close();
            return stringResponse;
        }

        //verify that the service is infact a route service of the correct version.
        private bool verifyService(String serverResponse)
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            // A body that is not well-formed XML makes LoadXml throw XmlException, which reaches
            // the constructor's caller unwrapped.
            doc.LoadXml(serverResponse);

            XmlNode root = doc.DocumentElement;
            // The indexer returns the first child element named Service, or null when there is
            // none, in which case the next line throws NullReferenceException.
            System.Xml.XmlNode node = root[ELEMENT_SERVICE_NAME];
            String service = node.InnerText;
            // The comparison is ordinal and case-sensitive, so only the exact text "Route" passes.
            if (service.Length <= 0 || !service.Equals(ROUTE_SERVICE))
                return false;

            // Only the single character at index 2 of the Version text is compared, e.g. "1.4"
            // yields 4 and passes while "1.3" yields 3 and fails. Text shorter than three
            // characters throws ArgumentOutOfRangeException and a non-digit there throws
            // FormatException; neither is caught here or in the constructor.
            if ((int.Parse(root[ELEMENT_VERSION_NAME].InnerText.Substring(2, 1))) < 4)
                return false;

            return true;
        }

        //just authenticate the user.
        private void Authenticate(String url, String username, String password)
        {
            // An empty username means no authentication call is made at all, even when a password
            // is given.
            if (username.Length == 0)
                return;

            String authentication = "?emx=authenticate&user=";
            authentication += username;
            // An empty password sends the user parameter alone.
            if (password.Length != 0)
            {
                authentication += "&password=";
                authentication += password;
            }
            WebRequest req = WebRequest.Create(url + authentication);
            try
            {
                // The body is not read; any response GetResponse returns without throwing counts
                // as success, so only a WebException, such as an HTTP error status, counts as a
                // failed login.
                HttpWebResponse resp = (HttpWebResponse)req.GetResponse();
                resp.Close();
            }
            catch (WebException)
            {
                // The password is replaced with asterisks, so it never appears in the exception
                // text.
                throw new RoutingException(String.Format(new ResourceManager("TeltaTro.Services.Resources.RouteStrings", Assembly.GetExecutingAssembly()).GetString("UnableToAuthenticate", CultureInfo.CurrentCulture), url, username, "********"));
            }
        }
    }
}
