using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;

namespace TeltaTro.MelsaNex.MiGeocode
{
    /// <summary>
    /// The geocoding server a client talks to: its address, account and timeouts (seconds).
    /// </summary>
    public class ServerInfo
    {
        public ServerInfo(IntPtr parentWindow, string url, string userId, string password, int connectTimeOut, int sendTimeOut, int receiveTimeOut, bool useCredentials)
        {
            ParentWindow = parentWindow;
            Url = url;
            UserId = userId;
            Password = password;
            ConnectTimeOut = connectTimeOut;
            SendTimeOut = sendTimeOut;
            ReceiveTimeOut = receiveTimeOut;
            UseCredentials = useCredentials;
        }

        public IntPtr ParentWindow { get; }
        public string Url { get; }
        public string UserId { get; }
        public string Password { get; }
        public int ConnectTimeOut { get; }
        public int SendTimeOut { get; }
        public int ReceiveTimeOut { get; }
        public bool UseCredentials { get; }
    }

    /// <summary>
    /// One address to geocode.
    /// </summary>
    public interface IGeocodeRequest
    {
        string AddressLine1 { get; }
        string AddressLine2 { get; }
        string Municipality { get; }
        string MunicipalitySubdivision { get; }
        string CountrySubdivision { get; }
        string PostalCode { get; }
        string SecondaryPostalCode { get; }
        string Country { get; }
    }

    /// <summary>
    /// How candidates must match, and how many are wanted, for every address of a request.
    /// </summary>
    public class GeocodeConstriants
    {
        public bool CloseMatchesOnly { get; set; }
        public bool MustMatchAddressNumber { get; set; }
        public bool MustMatchMainAddress { get; set; }
        public bool MustMatchCountrySubdivision { get; set; }
        public bool MustMatchCountrySecondarySubdivision { get; set; }
        public bool MustMatchMunicipality { get; set; }
        public bool MustMatchMunicipalitySubdivision { get; set; }
        public bool MustMatchCountry { get; set; }
        public bool MustMatchPostalCode { get; set; }
        public bool MustMatchInput { get; set; }
        public bool FallbackToPostal { get; set; }
        public bool FallbackToGeographic { get; set; }
        public bool UseCASSRules { get; set; }
        public bool MixedCase { get; set; }
        public int MaxCandidates { get; set; }
        public int MaxRanges { get; set; }
        public int MaxRangeUnits { get; set; }
        public double OffsetFromCorner { get; set; }
        public string OffsetFromCornerUnit { get; set; }
        public double OffsetFromStreet { get; set; }
        public string OffsetFromStreetUnit { get; set; }
        public int DictionaryUsage { get; set; }
        public int GeocodeType { get; set; }
        public Dictionary<string, string> LocalConstraints { get; set; }
        public string MatchMode { get; set; }
    }

    /// <summary>
    /// One candidate for an address; InputKeyValue is the address's position in its request.
    /// </summary>
    public interface IGeocodeResponse
    {
        string InputKeyValue { get; }
        string AddressLine1 { get; }
        string AddressLine2 { get; }
        string FormattedAddress { get; }
        string PlaceName { get; }
        string Municipality { get; }
        string MunicipalitySubdivision { get; }
        string CountrySubdivision { get; }
        string CountrySecondarySubdivision { get; }
        string PostalCode { get; }
        string SecondaryPostalCode { get; }
        string Country { get; }
        string MatchCode { get; }
        double X { get; }
        double Y { get; }
        string SrsName { get; }
        IDictionary<string, string> AdditionalFields { get; }
    }

    /// <summary>
    /// A country the service geocodes in.
    /// </summary>
    public interface ICapability
    {
        string Country { get; }
    }

    internal class GeocodeResponse : IGeocodeResponse
    {
        public string InputKeyValue { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string FormattedAddress { get; set; }
        public string PlaceName { get; set; }
        public string Municipality { get; set; }
        public string MunicipalitySubdivision { get; set; }
        public string CountrySubdivision { get; set; }
        public string CountrySecondarySubdivision { get; set; }
        public string PostalCode { get; set; }
        public string SecondaryPostalCode { get; set; }
        public string Country { get; set; }
        public string MatchCode { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public string SrsName { get; set; }
        public IDictionary<string, string> AdditionalFields { get; set; } = new Dictionary<string, string>();
    }

    internal class Capability : ICapability
    {
        public string Country { get; set; }
    }

    /// <summary>
    /// The JSON exchange with a geocoding server: a batch of addresses with the constraints is
    /// posted to the geocode path; each address gets its list of candidates back.
    /// </summary>
    public abstract partial class GeocodeClient
    {
        public IEnumerable<IGeocodeResponse> Geocode(ServerInfo serverInfo, IGeocodeRequest[] requests, GeocodeConstriants constraints)
        {
            var body = new JObject
            {
                ["constraints"] = JObject.FromObject(constraints ?? new GeocodeConstriants()),
                ["addresses"] = new JArray(requests.Select(r => JObject.FromObject(r)))
            };
            var answer = JObject.Parse(Send(serverInfo, RequestedUri, "POST", body.ToString()));
            var responses = new List<IGeocodeResponse>();
            var index = 0;
            foreach (JObject result in answer["results"] ?? new JArray())
            {
                foreach (JObject candidate in result["candidates"] ?? new JArray())
                {
                    var response = candidate.ToObject<GeocodeResponse>();
                    response.InputKeyValue = index.ToString(CultureInfo.InvariantCulture);
                    responses.Add(response);
                }
                index++;
            }
            return responses;
        }

        public IEnumerable<ICapability> GetCapabilities(ServerInfo serverInfo, out string responseCode, ref Dictionary<int, bool> countryInfo)
        {
            var answer = JObject.Parse(Send(serverInfo, RequestedCapability, "GET", null));
            responseCode = (string)answer["code"];
            return (answer["countries"] ?? new JArray()).Select(c => new Capability { Country = (string)c }).ToList();
        }

        private static string Send(ServerInfo serverInfo, string path, string method, string body)
        {
            var request = (HttpWebRequest)WebRequest.Create(serverInfo.Url.TrimEnd('/') + path);
            request.Method = method;
            request.Timeout = serverInfo.ConnectTimeOut * 1000;
            request.ReadWriteTimeout = Math.Max(serverInfo.SendTimeOut, serverInfo.ReceiveTimeOut) * 1000;
            if (serverInfo.UseCredentials && !string.IsNullOrEmpty(serverInfo.UserId))
            {
                request.Headers[HttpRequestHeader.Authorization] = "Basic " +
                    Convert.ToBase64String(Encoding.UTF8.GetBytes(serverInfo.UserId + ":" + serverInfo.Password));
            }
            if (body != null)
            {
                request.ContentType = "application/json";
                var bytes = Encoding.UTF8.GetBytes(body);
                using (var stream = request.GetRequestStream())
                {
                    stream.Write(bytes, 0, bytes.Length);
                }
            }
            using (var response = request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
