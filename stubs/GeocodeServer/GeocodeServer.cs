// Local replacement of the geocoding service, on loopback: it answers each address of a geocode
// request with one candidate made from the address itself (its parts upper-cased, its point a
// fixed function of its text), an address with no text with none, and a capabilities request with
// the countries it was given. A refused account gets 401. It sells nothing: no purchase or credit
// request is answered.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace GeocodeServer
{
    public sealed class GeocodeServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _user;
        private readonly string _password;
        private readonly string[] _countries;
        private int _addresses;

        /// <param name="prefix">The address it listens at, e.g. http://127.0.0.1:18591/geocoder/ .</param>
        public GeocodeServer(string prefix, string[] countries, string user = null, string password = null)
        {
            _countries = countries;
            _user = user;
            _password = password;
            _listener.Prefixes.Add(prefix);
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        /// <summary>The addresses asked for so far.</summary>
        public int Addresses { get { return _addresses; } }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Answer(context);
                }
                catch (Exception e)
                {
                    Reply(context, 500, new JObject { ["error"] = e.Message });
                }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            var request = context.Request;
            if (_user != null && request.Headers["Authorization"] != "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(_user + ":" + _password)))
            {
                Reply(context, 401, new JObject { ["error"] = "unauthorized" });
                return;
            }
            var path = request.Url.AbsolutePath;
            if (request.HttpMethod == "GET" && path.EndsWith("/capabilities"))
            {
                Reply(context, 200, new JObject { ["code"] = "OK", ["countries"] = new JArray(_countries) });
            }
            else if (request.HttpMethod == "POST" && path.EndsWith("/geocode"))
            {
                JObject body;
                using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                {
                    body = JObject.Parse(reader.ReadToEnd());
                }
                var results = new JArray();
                foreach (JObject address in body["addresses"])
                {
                    Interlocked.Increment(ref _addresses);
                    results.Add(new JObject { ["candidates"] = Candidates(address) });
                }
                Reply(context, 200, new JObject { ["results"] = results });
            }
            else
            {
                Reply(context, 404, new JObject { ["error"] = "no such request" });
            }
        }

        private static JArray Candidates(JObject address)
        {
            string Part(string name) => ((string)address[name])?.Trim().ToUpperInvariant();
            var text = string.Join(" ", new[] { "AddressLine1", "AddressLine2", "Municipality", "CountrySubdivision", "PostalCode", "Country" }
                .Select(Part).Where(p => !string.IsNullOrEmpty(p)));
            if (text.Length == 0)
            {
                return new JArray();
            }
            // a point that depends on the text only: the same address always lands at the same place
            var hash = text.Aggregate(17L, (h, c) => (h * 31 + c) % 1000003);
            var street = Part("AddressLine1");
            var location = string.Join(" ", new[] { Part("Municipality"), Part("CountrySubdivision"), Part("PostalCode") }.Where(p => !string.IsNullOrEmpty(p)));
            var fields = new JObject();
            if (!string.IsNullOrEmpty(street)) fields["formattedStreetAddress"] = street;
            if (location.Length > 0) fields["formattedLocationAddress"] = location;
            return new JArray(new JObject
            {
                ["AddressLine1"] = street,
                ["Municipality"] = Part("Municipality"),
                ["CountrySubdivision"] = Part("CountrySubdivision"),
                ["PostalCode"] = Part("PostalCode"),
                ["Country"] = Part("Country"),
                ["FormattedAddress"] = text,
                ["MatchCode"] = string.IsNullOrEmpty(street) ? "Z1" : "S8",
                ["X"] = -180 + hash % 36000 / 100.0,
                ["Y"] = -90 + hash * 7 % 18000 / 100.0,
                ["SrsName"] = "EPSG:4326",
                ["AdditionalFields"] = fields
            });
        }

        private static void Reply(HttpListenerContext context, int status, JObject body)
        {
            var bytes = Encoding.UTF8.GetBytes(body.ToString());
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
