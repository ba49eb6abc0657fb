// Stand-in for the zones API of the cloud API client SDK that 028's usings name (not served).
// ZonesServiceApi makes the travel boundary calls for real: a GET under the cloud base address,
// the options as query parameters and the access token as a bearer header.
using System.Collections.Generic;
using System.Linq;
using com.precisely.apis.Client;
using com.precisely.apis.Model;
using RestSharp;

namespace com.precisely.apis.Api
{
    public interface IZonesServiceApi : IApiAccessor
    {
        ApiResponse<TravelBoundaries> GetTravelBoundaryByDistanceWithHttpInfo(string costs, string point = null, string address = null, string costUnit = null, string db = null, string country = null, string maxOffroadDistance = null, string maxOffroadDistanceUnit = null, string destinationSrs = null, string majorRoads = null, string returnHoles = null, string returnIslands = null, string simplificationFactor = null, string bandingStyle = null, string historicTrafficTimeBucket = null, string defaultAmbientSpeed = null, string ambientSpeedUnit = null);

        ApiResponse<TravelBoundaries> GetTravelBoundaryByTimeWithHttpInfo(string costs, string point = null, string address = null, string costUnit = null, string db = null, string country = null, string maxOffroadDistance = null, string maxOffroadDistanceUnit = null, string destinationSrs = null, string majorRoads = null, string returnHoles = null, string returnIslands = null, string simplificationFactor = null, string bandingStyle = null, string historicTrafficTimeBucket = null, string defaultAmbientSpeed = null, string ambientSpeedUnit = null);
    }

    public class ZonesServiceApi : IZonesServiceApi
    {
        public ZonesServiceApi(string basePath)
        {
            Configuration = new Configuration(new ApiClient(basePath));
            Configuration.ApiClient.Configuration = Configuration;
            ExceptionFactory = Configuration.DefaultExceptionFactory;
        }

        public Configuration Configuration { get; set; }

        public ExceptionFactory ExceptionFactory { get; set; }

        public ApiResponse<TravelBoundaries> GetTravelBoundaryByDistanceWithHttpInfo(string costs, string point = null, string address = null, string costUnit = null, string db = null, string country = null, string maxOffroadDistance = null, string maxOffroadDistanceUnit = null, string destinationSrs = null, string majorRoads = null, string returnHoles = null, string returnIslands = null, string simplificationFactor = null, string bandingStyle = null, string historicTrafficTimeBucket = null, string defaultAmbientSpeed = null, string ambientSpeedUnit = null)
        {
            return GetTravelBoundary("GetTravelBoundaryByDistance", "zones/v1/travelboundary/bydistance", costs, point, address, costUnit, db, country, maxOffroadDistance, maxOffroadDistanceUnit, destinationSrs, majorRoads, returnHoles, returnIslands, simplificationFactor, bandingStyle, historicTrafficTimeBucket, defaultAmbientSpeed, ambientSpeedUnit);
        }

        public ApiResponse<TravelBoundaries> GetTravelBoundaryByTimeWithHttpInfo(string costs, string point = null, string address = null, string costUnit = null, string db = null, string country = null, string maxOffroadDistance = null, string maxOffroadDistanceUnit = null, string destinationSrs = null, string majorRoads = null, string returnHoles = null, string returnIslands = null, string simplificationFactor = null, string bandingStyle = null, string historicTrafficTimeBucket = null, string defaultAmbientSpeed = null, string ambientSpeedUnit = null)
        {
            return GetTravelBoundary("GetTravelBoundaryByTime", "zones/v1/travelboundary/bytime", costs, point, address, costUnit, db, country, maxOffroadDistance, maxOffroadDistanceUnit, destinationSrs, majorRoads, returnHoles, returnIslands, simplificationFactor, bandingStyle, historicTrafficTimeBucket, defaultAmbientSpeed, ambientSpeedUnit);
        }

        private ApiResponse<TravelBoundaries> GetTravelBoundary(string operation, string path, string costs, string point, string address, string costUnit, string db, string country, string maxOffroadDistance, string maxOffroadDistanceUnit, string destinationSrs, string majorRoads, string returnHoles, string returnIslands, string simplificationFactor, string bandingStyle, string historicTrafficTimeBucket, string defaultAmbientSpeed, string ambientSpeedUnit)
        {
            if (costs == null)
                throw new ApiException(400, $"Missing required parameter 'costs' when calling {operation}");

            var query = new Dictionary<string, string>();
            void Add(string name, string value)
            {
                if (value != null) query.Add(name, value);
            }
            Add("costs", costs); Add("point", point); Add("address", address); Add("costUnit", costUnit);
            Add("db", db); Add("country", country); Add("maxOffroadDistance", maxOffroadDistance);
            Add("maxOffroadDistanceUnit", maxOffroadDistanceUnit); Add("destinationSrs", destinationSrs);
            Add("majorRoads", majorRoads); Add("returnHoles", returnHoles); Add("returnIslands", returnIslands);
            Add("simplificationFactor", simplificationFactor); Add("bandingStyle", bandingStyle);
            Add("historicTrafficTimeBucket", historicTrafficTimeBucket); Add("defaultAmbientSpeed", defaultAmbientSpeed);
            Add("ambientSpeedUnit", ambientSpeedUnit);

            var headers = new Dictionary<string, string>(Configuration.DefaultHeader) { ["Accept"] = "application/json" };
            if (!string.IsNullOrEmpty(Configuration.AccessToken))
                headers["Authorization"] = "Bearer " + Configuration.AccessToken;

            var response = (IRestResponse)Configuration.ApiClient.CallApi(path, Method.GET, query, null, headers,
                new Dictionary<string, string>(), new Dictionary<string, FileParameter>(), new Dictionary<string, string>(), "application/json");

            var exception = ExceptionFactory?.Invoke(operation, response);
            if (exception != null)
                throw exception;

            return new ApiResponse<TravelBoundaries>((int)response.StatusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (TravelBoundaries)Configuration.ApiClient.Deserialize(response, typeof(TravelBoundaries)));
        }
    }
}
