// Stands in for the location-services server (XLS messages over SOAP 1.1) that the client SDK of
// parts 019/020 and the routing and geocoding clients of part 045 call. It listens on loopback and
// answers the geocode and route requests from what they carry: addresses are matched against the
// street ranges given to it and placed by house number; routes are the straight legs between the
// way points, with their great-circle lengths. Any other request gets a SOAP fault.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using com.teltatro.miaware.clientsdk.stub;

namespace LocationServicesServer
{
    /// <summary>
    /// A street with a range of house numbers running from a start to an end point (lon lat).
    /// </summary>
    public class StreetRange
    {
        public string Street, Municipality, PostalCode, CountryCode;
        public int LowNumber, HighNumber;
        public double StartX, StartY, EndX, EndY;
    }

    public class LocationServer : IDisposable
    {
        const string XlsNs = "http://www.opengis.net/xls";
        const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XmlSerializer Serializer = new XmlSerializer(typeof(XLSType), new XmlRootAttribute("XLS") { Namespace = XlsNs });

        readonly HttpListener _listener = new HttpListener();
        readonly List<StreetRange> _streets = new List<StreetRange>();
        readonly string _user, _password;

        /// <summary>
        /// Requests whose header names another client or password are answered with an error list.
        /// </summary>
        public LocationServer(string user, string password)
        {
            _user = user;
            _password = password;
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = "http://127.0.0.1:" + port + "/";
            _listener.Prefixes.Add(Url);
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        /// <summary>The base address; the geocoder answers under LocationUtility, the router under Route.</summary>
        public string Url { get; private set; }

        /// <summary>The method names of the requests answered so far.</summary>
        public readonly List<string> Served = new List<string>();

        public void AddStreet(StreetRange street)
        {
            lock (_streets) _streets.Add(street);
        }

        public void Dispose()
        {
            _listener.Close();
        }

        void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = _listener.GetContext(); }
                catch (Exception) { return; }
                try { Answer(ctx); }
                catch (Exception e) { Reply(ctx, 500, Fault(e.Message)); }
            }
        }

        void Answer(HttpListenerContext ctx)
        {
            string service = ctx.Request.Url.AbsolutePath.Trim('/');
            if (ctx.Request.HttpMethod == "GET")
            {
                // The clients check the service name and version before their first request,
                // and sign in with emx=authenticate.
                if (ctx.Request.QueryString["channel"] == "Version")
                    Reply(ctx, 200, "<ServiceInfo><Service>" + service + "</Service><Version>v.4.0</Version></ServiceInfo>");
                else if (ctx.Request.QueryString["emx"] == "authenticate")
                    Reply(ctx, ctx.Request.QueryString["user"] == _user && (ctx.Request.QueryString["password"] ?? "") == _password ? 200 : 401, "");
                else
                    Reply(ctx, 404, "");
                return;
            }
            XmlReader reader = XmlReader.Create(ctx.Request.InputStream);
            if (!reader.ReadToDescendant("XLS", XlsNs))
                throw new InvalidOperationException("No XLS message in the request");
            XLSType request = (XLSType)Serializer.Deserialize(reader);
            XLSType response = Process(request);
            StringWriter body = new StringWriter();
            using (XmlWriter w = XmlWriter.Create(body, new XmlWriterSettings { OmitXmlDeclaration = true }))
                Serializer.Serialize(w, response);
            Reply(ctx, 200, "<soap:Envelope xmlns:soap=\"" + SoapNs + "\"><soap:Body>" + body + "</soap:Body></soap:Envelope>");
        }

        XLSType Process(XLSType request)
        {
            RequestHeaderType header = request._Header as RequestHeaderType;
            bool signedIn = header != null && header.clientName == _user && header.clientPassword == _password;
            XLSType response = new XLSType();
            response.version = request.version;
            response._Header = new ResponseHeaderType { sessionID = header != null ? header.sessionID : null };
            response._Body = new AbstractBodyType[request._Body.Length];
            for (int i = 0; i < request._Body.Length; i++)
            {
                RequestType req = (RequestType)request._Body[i];
                lock (Served) Served.Add(req.methodName);
                ResponseType res = new ResponseType { requestID = req.requestID, version = req.version, numberOfResponses = "1" };
                if (!signedIn)
                    res.ErrorList = Errors(ErrorCodeType.SecurityFailure, "Unknown client or wrong password");
                else if (req._RequestParameters is GeocodeRequestType)
                    res._ResponseParameters = Geocode((GeocodeRequestType)req._RequestParameters, req.maximumResponses);
                else if (req._RequestParameters is DetermineRouteRequestType)
                    res._ResponseParameters = Route((DetermineRouteRequestType)req._RequestParameters);
                else
                    throw new NotSupportedException("Request " + req.methodName + " is not served here");
                response._Body[i] = res;
            }
            return response;
        }

        static ErrorListType Errors(ErrorCodeType code, string message)
        {
            return new ErrorListType
            {
                highestSeverity = SeverityType.Error,
                Error = new[] { new ErrorType { errorCode = code, message = message, severity = SeverityType.Error } }
            };
        }

        GeocodeResponseType Geocode(GeocodeRequestType req, string maximumResponses)
        {
            int max = maximumResponses != null ? int.Parse(maximumResponses, CultureInfo.InvariantCulture) : int.MaxValue;
            AddressType[] addresses = req.Address ?? new AddressType[0];
            GeocodeResponseType res = new GeocodeResponseType { GeocodeResponseList = new GeocodeResponseListType[addresses.Length] };
            for (int i = 0; i < addresses.Length; i++)
            {
                List<GeocodedAddressType> found = new List<GeocodedAddressType>();
                foreach (StreetRange s in Candidates(addresses[i]))
                    if (found.Count < max)
                        found.Add(Place(addresses[i], s));
                res.GeocodeResponseList[i] = new GeocodeResponseListType
                {
                    GeocodedAddress = found.ToArray(),
                    numberOfAddresses = found.Count.ToString(CultureInfo.InvariantCulture)
                };
            }
            return res;
        }

        IEnumerable<StreetRange> Candidates(AddressType a)
        {
            string street = Street(a), municipality = null;
            if (a.Place != null)
                foreach (NamedPlaceType p in a.Place)
                    if (p.type == NamedPlaceClassification.Municipality) municipality = p.Value;
            int number = Number(a);
            List<StreetRange> result = new List<StreetRange>();
            lock (_streets)
                foreach (StreetRange s in _streets)
                    if (Same(s.Street, street)
                        && (municipality == null || Same(s.Municipality, municipality))
                        && (a.PostalCode == null || a.PostalCode == s.PostalCode)
                        && (number < 0 || (number >= s.LowNumber && number <= s.HighNumber)))
                        result.Add(s);
            return result;
        }

        static bool Same(string a, string b)
        {
            return string.Equals((a ?? "").Trim(), (b ?? "").Trim(), StringComparison.OrdinalIgnoreCase);
        }

        static string Street(AddressType a)
        {
            if (a.StreetAddress == null || a.StreetAddress.Street == null || a.StreetAddress.Street.Length == 0)
                return null;
            StreetNameType n = a.StreetAddress.Street[0];
            return n.officialName ?? n.Value;
        }

        static int Number(AddressType a)
        {
            BuildingLocatorType b = a.StreetAddress != null ? a.StreetAddress._StreetLocation as BuildingLocatorType : null;
            int n;
            return b != null && int.TryParse(b.number, NumberStyles.Integer, CultureInfo.InvariantCulture, out n) ? n : -1;
        }

        /// <summary>
        /// Places the address along its street in proportion to its number within the range.
        /// </summary>
        static GeocodedAddressType Place(AddressType asked, StreetRange s)
        {
            int number = Number(asked);
            double f = number < 0 || s.HighNumber == s.LowNumber ? 0.5 : (double)(number - s.LowNumber) / (s.HighNumber - s.LowNumber);
            double x = s.StartX + f * (s.EndX - s.StartX), y = s.StartY + f * (s.EndY - s.StartY);
            AddressType address = new AddressType
            {
                countryCode = s.CountryCode,
                PostalCode = s.PostalCode,
                Place = new[] { new NamedPlaceType { type = NamedPlaceClassification.Municipality, Value = s.Municipality } },
                StreetAddress = new StreetAddressType
                {
                    Street = new[] { new StreetNameType { officialName = s.Street, Value = s.Street } },
                    _StreetLocation = number < 0 ? null : new BuildingLocatorType { number = number.ToString(CultureInfo.InvariantCulture) }
                }
            };
            return new GeocodedAddressType
            {
                Point = new PointType { srsName = "EPSG:4326", pos = Pos(x, y) },
                Address = address,
                GeocodeMatchCode = new GeocodingQOSType { matchType = number < 0 ? "S" : "SA", accuracy = 1, accuracySpecified = true }
            };
        }

        static DirectPositionType Pos(double x, double y)
        {
            return new DirectPositionType { Value = x.ToString("R", CultureInfo.InvariantCulture) + " " + y.ToString("R", CultureInfo.InvariantCulture) };
        }

        /// <summary>
        /// Joins the way points with straight legs; speeds are 60 km/h by car and 5 km/h on foot.
        /// </summary>
        DetermineRouteResponseType Route(DetermineRouteRequestType req)
        {
            WayPointListType wl = req.RoutePlan.WayPointList;
            List<double[]> pts = new List<double[]> { Coordinates(wl.StartPoint) };
            if (wl.ViaPoint != null)
                foreach (WayPointType v in wl.ViaPoint) pts.Add(Coordinates(v));
            pts.Add(Coordinates(wl.EndPoint));

            DistanceUnitType unit = req.distanceUnit;
            TimeUnitType timeUnit = req is DetermineRouteRequestTypeEx ? ((DetermineRouteRequestTypeEx)req).timeUnit : TimeUnitType.SEC;
            double speed = req.RoutePlan.RoutePreference == RoutePreferenceType.Pedestrian ? 5000.0 / 3600 : 60000.0 / 3600;
            double total = 0, minX = double.MaxValue, minY = double.MaxValue, maxX = double.MinValue, maxY = double.MinValue;
            List<RouteInstructionType> steps = new List<RouteInstructionType>();
            for (int i = 0; i < pts.Count; i++)
            {
                minX = Math.Min(minX, pts[i][0]); maxX = Math.Max(maxX, pts[i][0]);
                minY = Math.Min(minY, pts[i][1]); maxY = Math.Max(maxY, pts[i][1]);
                if (i == 0) continue;
                double leg = Metres(pts[i - 1], pts[i]);
                total += leg;
                steps.Add(new RouteInstructionType { Value = string.Format(CultureInfo.InvariantCulture, "Go straight for {0:0} m", leg) });
            }
            EnvelopeType box = new EnvelopeType { srsName = "EPSG:4326", pos = new[] { Pos(minX, minY), Pos(maxX, maxY) } };
            DetermineRouteResponseTypeEx res = new DetermineRouteResponseTypeEx
            {
                distanceUnit = unit,
                timeUnit = timeUnit,
                routePreference = req.RoutePlan.RoutePreference,
                RouteSummary = new RouteSummaryType
                {
                    TotalTime = XmlConvert.ToString(TimeSpan.FromSeconds(Math.Round(total / speed))),
                    TotalDistance = new DistanceType { value = (decimal)Math.Round(total / Metres(unit), 6), uom = unit },
                    BoundingBox = box
                }
            };
            if (req.RouteGeometryRequest != null)
                res.RouteGeometry = new RouteGeometryType { LineString = new LineStringType { srsName = "EPSG:4326", pos = pts.ConvertAll(p => Pos(p[0], p[1])).ToArray() } };
            if (req.RouteInstructionsRequest != null)
                res.RouteInstructionsList = new RouteInstructionsListType { RouteInstruction = steps.ToArray() };
            if (req.provideRouteHandle)
                res.RouteHandle = new RouteHandleType { serviceID = "Route", routeID = Guid.NewGuid().ToString("N") };
            return res;
        }

        static double[] Coordinates(WayPointType wp)
        {
            PositionType p = wp != null ? wp._Location as PositionType : null;
            if (p == null || p.Point == null || p.Point.pos == null)
                throw new ArgumentException("Way points must be given as positions");
            string[] xy = p.Point.pos.Value.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            return new[] { double.Parse(xy[0], CultureInfo.InvariantCulture), double.Parse(xy[1], CultureInfo.InvariantCulture) };
        }

        /// <summary>Great-circle distance in metres between two lon/lat points.</summary>
        static double Metres(double[] a, double[] b)
        {
            const double R = 6371008.8, rad = Math.PI / 180;
            double dLat = (b[1] - a[1]) * rad, dLon = (b[0] - a[0]) * rad;
            double h = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) + Math.Cos(a[1] * rad) * Math.Cos(b[1] * rad) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            return 2 * R * Math.Asin(Math.Min(1, Math.Sqrt(h)));
        }

        static double Metres(DistanceUnitType unit)
        {
            switch (unit)
            {
                case DistanceUnitType.KM: return 1000;
                case DistanceUnitType.DM: return 0.1;
                case DistanceUnitType.MI: return 1609.344;
                case DistanceUnitType.YD: return 0.9144;
                case DistanceUnitType.FT: return 0.3048;
                default: return 1;
            }
        }

        static string Fault(string message)
        {
            return "<soap:Envelope xmlns:soap=\"" + SoapNs + "\"><soap:Body><soap:Fault><faultcode>soap:Server</faultcode><faultstring>"
                + SecurityElementEscape(message) + "</faultstring></soap:Fault></soap:Body></soap:Envelope>";
        }

        static string SecurityElementEscape(string s)
        {
            return System.Security.SecurityElement.Escape(s ?? "");
        }

        static void Reply(HttpListenerContext ctx, int status, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "text/xml; charset=utf-8";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }
    }
}
