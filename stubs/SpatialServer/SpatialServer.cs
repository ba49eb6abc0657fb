// Stand-in for the remote spatial server (capabilities, database and dataset descriptions, travel
// boundaries) and for the cloud zones API, which the drive-time client (028) calls. A small local
// server on loopback: it answers from what it is sent. A travel boundary is a disc around the point
// whose radius is the cost (a distance, or a time at the ambient speed), a ring for donut banding.
// Spatial-server calls need the Basic credentials it was given; cloud calls need a bearer token of
// the local token server (stubs/TokenServer), which it reads as expired once older than TokenLifetime.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SpatialServer
{
    public sealed class SpatialServer : IDisposable
    {
        private const string Erm = "/rest/Spatial/erm/";
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _user, _password;
        private readonly IDictionary<string, string> _databases;

        /// <param name="prefix">listener prefix, e.g. http://127.0.0.1:18465/</param>
        /// <param name="user">user name that spatial-server calls must send</param>
        /// <param name="password">password that spatial-server calls must send</param>
        /// <param name="databases">routing databases by name, each with its commute type (Driving or Walking)</param>
        public SpatialServer(string prefix, string user, string password, IDictionary<string, string> databases)
        {
            _user = user;
            _password = password;
            _databases = databases;
            _listener.Prefixes.Add(prefix);
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public TimeSpan TokenLifetime { get; set; } = TimeSpan.FromSeconds(3599);

        /// <summary>Number of travel boundary requests answered with boundaries.</summary>
        public int BoundaryRequests { get; private set; }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); }
                catch (HttpListenerException) { return; }
                catch (ObjectDisposedException) { return; }
                try { Answer(context); }
                catch (Exception e) { Reply(context, 500, Error("500", e.Message)); }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            var request = context.Request;
            var path = request.Url.AbsolutePath;
            string body;
            using (var reader = new StreamReader(request.InputStream))
                body = reader.ReadToEnd();

            if (path.StartsWith("/zones/v1/travelboundary/", StringComparison.OrdinalIgnoreCase))
            {
                var refusal = CheckToken(request.Headers["Authorization"]);
                if (refusal != null) { Reply(context, 401, refusal); return; }
                var byTime = path.EndsWith("/bytime", StringComparison.OrdinalIgnoreCase);
                Reply(context, 200, TravelBoundary(request.QueryString, byTime, request.QueryString["defaultAmbientSpeed"], request.QueryString["ambientSpeedUnit"]));
                return;
            }
            if (!path.StartsWith(Erm, StringComparison.OrdinalIgnoreCase))
            {
                Reply(context, 404, Error("404", "no service at " + path));
                return;
            }
            if (!CheckBasic(request.Headers["Authorization"]))
            {
                Reply(context, 401, Error("401", "invalid user or password"));
                return;
            }

            var rest = path.Substring(Erm.Length);
            var name = Path.GetFileNameWithoutExtension(rest);
            if (request.HttpMethod == "GET" && rest.Equals("v1/capabilities.json", StringComparison.OrdinalIgnoreCase))
            {
                var host = request.Url.GetLeftPart(UriPartial.Authority);
                Reply(context, 200, new JObject
                {
                    ["serviceIdentification"] = new JObject { ["title"] = "Local spatial server" },
                    ["operationsMetadata"] = new JArray(new JObject
                    {
                        ["name"] = "GetTravelBoundary",
                        ["DCP"] = new JObject { ["HTTP"] = new JObject { ["POST"] = host + Erm + "databases/&lt;DB_NAME&gt;.json?q=travelBoundary&version=2" } }
                    }),
                    ["databases"] = new JArray(_databases.Keys.ToArray())
                });
            }
            else if (request.HttpMethod == "GET" && rest.StartsWith("v1/databases/", StringComparison.OrdinalIgnoreCase) && _databases.ContainsKey(name))
            {
                Reply(context, 200, new JObject
                {
                    ["databases"] = new JArray(new JObject { ["name"] = name, ["dataSets"] = new JArray(name + "_network") })
                });
            }
            else if (request.HttpMethod == "GET" && rest.StartsWith("v1/datasets/", StringComparison.OrdinalIgnoreCase)
                     && name.EndsWith("_network") && _databases.TryGetValue(name.Substring(0, name.Length - 8), out var commute))
            {
                Reply(context, 200, new JObject
                {
                    ["dataSets"] = new JArray(new JObject { ["ext"] = new JObject { ["type"] = commute }, ["dataSetMetadatas"] = new JObject { ["name"] = name } })
                });
            }
            else if (request.HttpMethod == "POST" && rest.StartsWith("databases/", StringComparison.OrdinalIgnoreCase) && _databases.ContainsKey(name)
                     && request.QueryString["q"] == "travelBoundary")
            {
                var ambient = string.IsNullOrWhiteSpace(body) ? new JObject() : JObject.Parse(body);
                var unit = request.QueryString["costUnit"] ?? "m";
                var byTime = !DistanceUnits.ContainsKey(unit);
                Reply(context, 200, TravelBoundary(request.QueryString, byTime, (string)ambient["DefaultAmbientSpeed"], (string)ambient["AmbientSpeedUnit"]));
            }
            else
            {
                Reply(context, 404, Error("404", "unknown request " + request.HttpMethod + " " + path));
            }
        }

        private static readonly Dictionary<string, double> DistanceUnits = new Dictionary<string, double>
        {
            ["m"] = 1, ["km"] = 1000, ["mi"] = 1609.344, ["ft"] = 0.3048, ["yd"] = 0.9144
        };

        private static readonly Dictionary<string, double> TimeUnits = new Dictionary<string, double>
        {
            ["s"] = 1, ["msec"] = 0.001, ["min"] = 60, ["h"] = 3600
        };

        private static readonly Dictionary<string, double> SpeedUnits = new Dictionary<string, double>
        {
            ["kph"] = 1000 / 3600.0, ["mph"] = 1609.344 / 3600, ["mtps"] = 1, ["mtpm"] = 1 / 60.0
        };

        /// <summary>Discs (or rings, for donut banding) around the point, one per cost, radius in meters.</summary>
        private JObject TravelBoundary(System.Collections.Specialized.NameValueCollection query, bool byTime, string ambientSpeed, string ambientSpeedUnit)
        {
            var point = (query["point"] ?? "").Split(',');
            if (point.Length < 2 || query["costs"] == null)
                return Error("400", "point and costs are required");
            var x = double.Parse(point[0], CultureInfo.InvariantCulture);
            var y = double.Parse(point[1], CultureInfo.InvariantCulture);
            var geographic = point.Length < 3 || point[2].Equals("epsg:4326", StringComparison.OrdinalIgnoreCase);
            var unit = query["costUnit"] ?? (byTime ? "s" : "m");
            // meters a unit of cost reaches: the distance unit, or the time unit at the ambient speed (50 km/h unless sent)
            var speed = ambientSpeed == null ? 50 * SpeedUnits["kph"]
                : double.Parse(ambientSpeed, CultureInfo.InvariantCulture) * SpeedUnits[ambientSpeedUnit ?? "kph"];
            var metersPerCost = byTime ? TimeUnits[unit] * speed : DistanceUnits[unit];
            var donut = "Donut".Equals(query["bandingStyle"], StringComparison.OrdinalIgnoreCase);

            var costs = new JArray();
            double inner = 0;
            foreach (var cost in query["costs"].Split(',').Select(c => double.Parse(c, CultureInfo.InvariantCulture)).OrderBy(c => c))
            {
                var radius = cost * metersPerCost;
                var rings = new JArray();
                rings.Add(Ring(x, y, radius, geographic, false));
                if (donut && inner > 0) rings.Add(Ring(x, y, inner, geographic, true));
                costs.Add(new JObject
                {
                    ["cost"] = cost,
                    ["costUnit"] = unit,
                    ["geometry"] = new JObject { ["type"] = "Polygon", ["coordinates"] = rings }
                });
                inner = radius;
            }
            BoundaryRequests++;
            return new JObject { ["travelBoundary"] = new JObject { ["costs"] = costs } };
        }

        private static JArray Ring(double x, double y, double radius, bool geographic, bool hole)
        {
            var dy = geographic ? radius / 111320 : radius;
            var dx = geographic ? dy / Math.Cos(y * Math.PI / 180) : radius;
            var ring = new JArray();
            for (var i = 0; i <= 24; i++)
            {
                var angle = (hole ? -i : i) * Math.PI / 12;
                ring.Add(new JArray(x + dx * Math.Cos(angle), y + dy * Math.Sin(angle)));
            }
            return ring;
        }

        private bool CheckBasic(string authorization)
        {
            if (authorization == null || !authorization.StartsWith("Basic ", StringComparison.Ordinal)) return false;
            var pair = Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6)));
            return pair == _user + ":" + _password;
        }

        /// <summary>Null for a current token, else the refusal: the token's issue time (its last field) is read.</summary>
        private JObject CheckToken(string authorization)
        {
            if (authorization == null || !authorization.StartsWith("Bearer ", StringComparison.Ordinal))
                return Error("401", "no access token");
            string[] fields;
            try { fields = Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(7))).Split(':'); }
            catch (FormatException) { return Error("401", "invalid access token"); }
            if (fields.Length != 3 || !long.TryParse(fields[2], out var ticks))
                return Error("401", "invalid access token");
            if (DateTime.UtcNow - new DateTime(ticks, DateTimeKind.Utc) > TokenLifetime)
                return Error("PB-APIM-ERR-1003", "access token expired");
            return null;
        }

        private static JObject Error(string code, string description)
        {
            return new JObject { ["errors"] = new JArray(new JObject { ["errorCode"] = code, ["errorDescription"] = description }) };
        }

        private static void Reply(HttpListenerContext context, int status, JObject json)
        {
            if (json["errors"] != null && status == 200) status = 400;
            var bytes = Encoding.UTF8.GetBytes(json.ToString(Formatting.None));
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
