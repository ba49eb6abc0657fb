using System;
using System.Collections.Generic;
using System.Linq;
using RestSharp;
using com.precisely.apis.Client;
using com.precisely.apis.Model;
using com.precisely.apis.Api;
using DriveTimeApi.Properties;

namespace DriveTimeApi.Service

{
    /// <summary>
    /// Zones Service delegates calls to the SpatialServer service to calculate travel boundaries.
    /// </summary>
    internal class SpatialServerTravelBoundaryServiceApi : IZonesServiceApi, IApiAccessor
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SpatialServerTravelBoundaryServiceApi"/> class
        /// using Configuration object
        /// </summary>
        /// <param name="basePath">The basePath.</param>
        /// <param name="db">The DB.</param>
        /// <exception cref="ArgumentNullException">
        /// basePath
        /// or
        /// db
        /// </exception>
        public SpatialServerTravelBoundaryServiceApi(String basePath, String db)
        {
            // A whitespace-only value is rejected as well as null. Either way the exception is
            // ArgumentNullException, not ArgumentException, so callers catching by type should
            // expect that.
            if (String.IsNullOrWhiteSpace(basePath))
            {
                throw new ArgumentNullException("basePath");
            }

            // The same rule applies to db. It must be non-blank because it is formatted into the
            // client URL, even when the base path has no placeholder for it.
            if (String.IsNullOrWhiteSpace(db))
            {
                throw new ArgumentNullException("db");
            }

            // The unformatted template is stored, not the URL produced on the next lines.
            // BasePath, and so GetBasePath, return the text with its {0} placeholder still in it.
            this.BasePath = basePath;
            this.Database = db;
            // BasePath is used as a composite format string, and the database name replaces its
            // {0} placeholder. For example, a base path ending in "/{0}/routing" with db "US"
            // gives a client URL ending in "/US/routing". A base path without {0} silently ignores
            // db. A base path with {1} or an unmatched brace makes String.Format throw
            // FormatException here, so construction fails. The second argument is the token
            // endpoint the SDK client uses to obtain OAuth tokens.
            this.Configuration = new Configuration(new ApiClient(String.Format(this.BasePath, db), "https://api.precisely.com/oauth/token"));
            // Each call hands the raw response to this factory and throws whatever it returns. If
            // ExceptionFactory is set to null later, error responses are no longer turned into
            // exceptions, and their bodies are deserialized into the result instead.
            this.ExceptionFactory = Configuration.DefaultExceptionFactory;

            // Set the configuration on the nested ApiClient
            Configuration.ApiClient.Configuration = this.Configuration;
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Gets the base path.
        /// </summary>
        /// <value>
        /// The base path.
        /// </value>
        public string BasePath { get; }

        /// <summary>
        /// Gets the Database.
        /// </summary>
        /// <value>
        /// The database.
        /// </value>
        public string Database { get; }

        /// <summary>
        /// Gets or sets the configuration.
        /// </summary>
        /// <value>
        /// The configuration.
        /// </value>
        public Configuration Configuration { get; set; }
        /// <summary>
        /// Gets or sets the exception factory.
        /// </summary>
        /// <value>
        /// The exception factory.
        /// </value>
        public ExceptionFactory ExceptionFactory { get; set; }

        #endregion Public Properties

        #region Methods

        /// <summary>
        /// Gets the base path of the API client.
        /// </summary>
        /// <value>
        /// The base path.
        /// </value>
        public String GetBasePath()
        {
            // This returns the template passed to the constructor, not the formatted URL that
            // ApiClient actually calls.
            return this.BasePath;
        }

        #endregion Methods

        #region Public Methods

        /// <summary>
        /// API to generate travel boundaries around a location at a specified time. Requires one of \&quot;point\&quot; or \&quot;address\&quot; parameters
        /// </summary>
        /// <exception cref="com.precisely.apis.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="costs">specifying time(s) in seconds (comma seperated list) the maximum isochrone time that searching will expand to</param>
        /// <param name="point">When using GET, the point parameter must be WKT defining a POINT geometry. (optional)</param>
        /// <param name="address">address of the point for which boundaries are to be generated around. (optional)</param>
        /// <param name="costUnit">the unit for cost values provided in the request. (optional, default to seconds)</param>
        /// <param name="db">the database to use.</param>
        /// <param name="country">country where the route will be calculated. Providing the country helps with faster response times.  It should be provided in the two letter ISO3166 format. (optional)</param>
        /// <param name="maxOffroadDistance">maximum distance from the origin that the routing algorithm will automatically choose points on the network to start routing from. The routing algorithm usually finds a network point very close to the origin. DistanceUnit is required when supplying this parameter. (optional, default to 200)</param>
        /// <param name="maxOffroadDistanceUnit">Units for maxOffroadDistance parameter. (optional, default to meters))</param>
        /// <param name="destinationSrs">destination SRS of the route geometry. (optional, default to 4326)</param>
        /// <param name="majorRoads">boolean specifying whether to fetch major roads. Valid values are 1 and 0.  (optional, default to 1)</param>
        /// <param name="returnHoles">boolean specifying if the travelboundary is formed with help of the major roads the area is forced to fill the area formed by major roads even if points not connected to the network are enclosed in the major roads. Valid values are 1 and 0. (optional, default to 1))</param>
        /// <param name="returnIslands">boolean specifying if the points which are not connected with any other major roads to be returned as points or not. Valid values are 1 and 0. (optional, default to 0)</param>
        /// <param name="simplificationFactor">a decimal value to control the simplification of the bounary's shape by distributing the points over a larger area. (optional, default to 1.0)</param>
        /// <param name="bandingStyle">style in which costs are banded. Valid values are \&quot;cumulative\&quot; and \&quot;noncumulative\&quot;. (optional, default to cumulative)</param>
        /// <param name="historicTrafficTimeBucket">Time bucket for which historic traffic is applied on the road network cost. Format is \&quot;Day:Hour\&quot;, Day being 1(Sun), 2(Mon), 3(Tue), 4(Wed), 5(Thu), 6(Fri) and Sat(7). Hour being the hour of day(00-23). Note that historic traffic is not supported by all datasets. (optional)</param>
        /// <param name="defaultAmbientSpeed">default speed value for unknown speed road segments in navteq or unknown time value in case of Tele Atlas. (optional, default to 0)</param>
        /// <param name="ambientSpeedUnit">Units for defaultSpeed parameter. (optional, default to kph)</param>
        /// <returns>Task of TravelBoundaries</returns>
        public System.Threading.Tasks.Task<TravelBoundaries> GetTravelBoundaryByTimeAsync(string costs, string point = null, string address = null, string costUnit = null, string db = null, string country = null, string maxOffroadDistance = null, string maxOffroadDistanceUnit = null, string destinationSrs = null, string majorRoads = null, string returnHoles = null, string returnIslands = null, string simplificationFactor = null, string bandingStyle = null, string historicTrafficTimeBucket = null, string defaultAmbientSpeed = null, string ambientSpeedUnit = null)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// API to generate travel boundaries around a location at a specified time. Requires one of \&quot;point\&quot; or \&quot;address\&quot; parameters
        /// </summary>
        /// <exception cref="com.precisely.apis.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="costs">specifying time(s) in seconds (comma seperated list) the maximum isochrone time that searching will expand to</param>
        /// <param name="point">When using GET, the point parameter must be WKT defining a POINT geometry. (optional)</param>
        /// <param name="address">address of the point for which boundaries are to be generated around. (optional)</param>
        /// <param name="costUnit">the unit for cost values provided in the request. (optional, default to seconds)</param>
        /// <param name="db">the database to use.</param>
        /// <param name="country">country where the route will be calculated. Providing the country helps with faster response times.  It should be provided in the two letter ISO3166 format. (optional)</param>
        /// <param name="maxOffroadDistance">maximum distance from the origin that the routing algorithm will automatically choose points on the network to start routing from. The routing algorithm usually finds a network point very close to the origin. DistanceUnit is required when supplying this parameter. (optional, default to 200)</param>
        /// <param name="maxOffroadDistanceUnit">Units for maxOffroadDistance parameter. (optional, default to meters))</param>
        /// <param name="destinationSrs">destination SRS of the route geometry. (optional, default to 4326)</param>
        /// <param name="majorRoads">boolean specifying whether to fetch major roads. Valid values are 1 and 0.  (optional, default to 1)</param>
        /// <param name="returnHoles">boolean specifying if the travelboundary is formed with help of the major roads the area is forced to fill the area formed by major roads even if points not connected to the network are enclosed in the major roads. Valid values are 1 and 0. (optional, default to 1))</param>
        /// <param name="returnIslands">boolean specifying if the points which are not connected with any other major roads to be returned as points or not. Valid values are 1 and 0. (optional, default to 0)</param>
        /// <param name="simplificationFactor">a decimal value to control the simplification of the bounary's shape by distributing the points over a larger area. (optional, default to 1.0)</param>
        /// <param name="bandingStyle">style in which costs are banded. Valid values are \&quot;cumulative\&quot; and \&quot;noncumulative\&quot;. (optional, default to cumulative)</param>
        /// <param name="historicTrafficTimeBucket">Time bucket for which historic traffic is applied on the road network cost. Format is \&quot;Day:Hour\&quot;, Day being 1(Sun), 2(Mon), 3(Tue), 4(Wed), 5(Thu), 6(Fri) and Sat(7). Hour being the hour of day(00-23). Note that historic traffic is not supported by all datasets. (optional)</param>
        /// <param name="defaultAmbientSpeed">default speed value for unknown speed road segments in navteq or unknown time value in case of Tele Atlas. (optional, default to 0)</param>
        /// <param name="ambientSpeedUnit">Units for defaultSpeed parameter. (optional, default to kph)</param>
        /// <returns>Task of ApiResponse (TravelBoundaries)</returns>
        public System.Threading.Tasks.Task<ApiResponse<TravelBoundaries>> GetTravelBoundaryByTimeAsyncWithHttpInfo(string costs, string point = null, string address = null, string costUnit = null, string db = null, string country = null, string maxOffroadDistance = null, string maxOffroadDistanceUnit = null, string destinationSrs = null, string majorRoads = null, string returnHoles = null, string returnIslands = null, string simplificationFactor = null, string bandingStyle = null, string historicTrafficTimeBucket = null, string defaultAmbientSpeed = null, string ambientSpeedUnit = null)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// API to return address boundary encompassing the provided address a \&quot;basic\&quot; boundary (either Block, Postal or Major Postal) is returned or only the original street segment. If distance is specified  a buffer zone representing the distance will be applied
        /// </summary>
        /// <exception cref="com.precisely.apis.Client.ApiException">Thrown when fails to get basic boundary by input address</exception>
        /// <param name="address">Address of the location around which a boundary is to be generated</param>
        /// <param name="distance">Size of the boundary</param>
        /// <param name="country">Country in the address (optional)</param>
        /// <param name="distanceUnit">Units of the provided distance. Valid values are meters, centimeters, kilometers, inches, feet, yards and miles. Default meters. (optional)</param>
        /// <param name="resolution">Level of granularity such as &#x27;coarse&#x27;, &#x27;fine&#x27; or &#x27;block&#x27; supported where it is relevant. Coarse uses a standard buffer zone around paths. Fine creates a more detailed buffer around the path feature. (Block is DEPRECATED) (optional)</param>
        /// <param name="responseSrs">Spatial reference to use for response geometry. Valid values are defined in https://msdn.microsoft.com/en-us/library/bb259689.aspx. (optional)</param>
        /// <returns>BasicBoundaryAddress</returns>
        public BasicBoundaryAddress GetBasicBoundaryByAddress(string address, string distance, string country = null, string distanceUnit = null, string resolution = null, string responseSrs = null)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// API to return address boundary encompassing the provided address a \&quot;basic\&quot; boundary (either Block, Postal or Major Postal) is returned or only the original street segment. If distance is specified  a buffer zone representing the distance will be applied
        /// </summary>
        /// <exception cref="com.precisely.apis.Client.ApiException">Thrown when fails to get basic boundary by input address</exception>
        /// <param name="address">Address of the location around which a boundary is to be generated</param>
        /// <param name="distance">Size of the boundary</param>
        /// <param name="country">Country in the address (optional)</param>
        /// <param name="distanceUnit">Units of the provided distance. Valid values are meters, centimeters, kilometers, inches, feet, yards and miles. Default meters. (optional)</param>
        /// <param name="resolution">Level of granularity such as &#x27;coarse&#x27;, &#x27;fine&#x27; or &#x27;block&#x27; supported where it is relevant. Coarse uses a standard buffer zone around paths. Fine creates a more detailed buffer around the path feature. (Block is DEPRECATED) (optional)</param>
        /// <param name="responseSrs">Spatial reference to use for response geometry. Valid values are defined in https://msdn.microsoft.com/en-us/library/bb259689.aspx. (optional)</param>
        /// <returns>Task of BasicBoundaryAddress</returns>
        public System.Threading.Tasks.Task<BasicBoundaryAddress> GetBasicBoundaryByAddressAsync(string address, string distance, string country = null, string distanceUnit = null, string resolution = null, string responseSrs = null)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// API to return address boundary encompassing the provided address a \&quot;basic\&quot; boundary (either Block, Postal or Major Postal) is returned or only the original street segment. If distance is specified  a buffer zone representing the distance will be applied
        /// </summary>
        /// <exception cref="com.precisely.apis.Client.ApiException">Thrown when fails to get basic boundary by input address</exception>
        /// <param name="address">Address of the location around which a boundary is to be generated</param>
        /// <param name="distance">Size of the boundary</param>
        /// <param name="country">Country in the address (optional)</param>
        /// <param name="distanceUnit">Units of the provided distance. Valid values are meters, centimeters, kilometers, inches, feet, yards and miles. Default meters. (optional)</param>
        /// <param name="resolution">Level of granularity such as &#x27;coarse&#x27;, &#x27;fine&#x27; or &#x27;block&#x27; supported where it is relevant. Coarse uses a standard buffer zone around paths. Fine creates a more detailed buffer around the path feature. (Block is DEPRECATED) (optional)</param>
        /// <param name="responseSrs">Spatial reference to use for response geometry. Valid values are defined in https://msdn.microsoft.com/en-us/library/bb259689.aspx. (optional)</param>
        /// <returns>Task of ApiResponse (BasicBoundaryAddress)</returns>
        public System.Threading.Tasks.Task<ApiResponse<BasicBoundaryAddress>> GetBasicBoundaryByAddressAsyncWithHttpInfo(string address, string distance, string country = null, string distanceUnit = null, string resolution = null, string responseSrs = null)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// API to return address boundary encompassing the provided address a \&quot;basic\&quot; boundary (either Block, Postal or Major Postal) is returned or only the original street segment. If distance is specified  a buffer zone representing the distance will be applied
        /// </summary>
        /// <exception cref="com.precisely.apis.Client.ApiException">Thrown when fails to get basic boundary by input address</exception>
        /// <param name="address">Address of the location around which a boundary is to be generated</param>
        /// <param name="distance">Size of the boundary</param>
        /// <param name="country">Country in the address (optional)</param>
        /// <param name="distanceUnit">Units of the provided distance. Valid values are meters, centimeters, kilometers, inches, feet, yards and miles. Default meters. (optional)</param>
        /// <param name="resolution">Level of granularity such as &#x27;coarse&#x27;, &#x27;fine&#x27; or &#x27;block&#x27; supported where it is relevant. Coarse uses a standard buffer zone around paths. Fine creates a more detailed buffer around the path feature. (Block is DEPRECATED) (optional)</param>
        /// <param name="responseSrs">Spatial reference to use for response geometry. Valid values are defined in https://msdn.microsoft.com/en-us/library/bb259689.aspx. (optional)</param>
        /// <returns>ApiResponse of BasicBoundaryAddress</returns>
        public ApiResponse<BasicBoundaryAddress> GetBasicBoundaryByAddressWithHttpInfo(string address, string distance, string country = null, string distanceUnit = null, string resolution = null, string responseSrs = null)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// API to find a \&quot;basic\&quot; boundary around a coordinate (either Block, Postal or Major Postal)
        /// </summary>
        /// <exception cref="com.precisely.apis.Client.ApiException">Thrown when fails to get basic boundary by input location</exception>
        /// <param name="latitude">Location latitude for which boundary to be found.</param>
        /// <param name="longitude">Location longitude for which boundary to be found.</param>
        /// <param name="distance">Maximum distance from the location for which the boundary is to be generated.  If no distance is provided 0 is assumed.</param>
        /// <param name="distanceUnit">Units of the provided distance. Valid values are meters, centimeters, kilometers, inches, feet, yards and miles. Default meters. (optional)</param>
        /// <param name="resolution">Level of granularity such as &#x27;coarse&#x27;, &#x27;fine&#x27; or &#x27;block&#x27; supported where it is relevant. Coarse uses a standard buffer zone around paths. Fine creates a more detailed buffer around the path feature. (Block is DEPRECATED) (optional)</param>
        /// <param name="responseSrs">Spatial reference to use for response geometry. Valid values are defined in https://msdn.microsoft.com/en-us/library/bb259689.aspx. (optional)</param>
        /// <param name="srsName">The coordinate system in which the latitude/longitude values are provided.  A valid spatial reference code from https://msdn.microsoft.com/en-us/library/bb259689.aspx. (optional)</param>
        /// <returns>BasicBoundary</returns>
        public BasicBoundary GetBasicBoundaryByLocation(string latitude, string longitude, string distance, string distanceUnit = null, string resolution = null, string responseSrs = null, string srsName = null)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// API to find a \&quot;basic\&quot; boundary around a coordinate (either Block, Postal or Major Postal)
        /// </summary>
        /// <exception cref="com.precisely.apis.Client.ApiException">Thrown when fails to get basic boundary by input location</exception>
        /// <param name="latitude">Location latitude for which boundary to be found.</param>
        /// <param name="longitude">Location longitude for which boundary to be found.</param>
        /// <param name="distance">Maximum distance from the location for which the boundary is to be generated.  If no distance is provided 0 is assumed.</param>
        /// <param name="distanceUnit">Units of the provided distance. Valid values are meters, centimeters, kilometers, inches, feet, yards and miles. Default meters. (optional)</param>
        /// <param name="resolution">Level of granularity such as &#x27;coarse&#x27;, &#x27;fine&#x27; or &#x27;block&#x27; supported where it is relevant. Coarse uses a standard buffer zone around paths. Fine creates a more detailed buffer around the path feature. (Block is DEPRECATED) (optional)</param>
        /// <param name="responseSrs">Spatial reference to use for response geometry. Valid values are defined in https://msdn.microsoft.com/en-us/library/bb259689.aspx. (optional)</param>
        /// <param name="srsName">The coordinate system in which the latitude/longitude values are provided.  A valid spatial reference code from https://msdn.microsoft.com/en-us/library/bb259689.aspx. (optional)</param>
        /// <returns>Task of BasicBoundary</returns>
        public System.Threading.Tasks.Task<BasicBoundary> GetBasicBoundaryByLocationAsync(string latitude, string longitude, string distance, string distanceUnit = null, string resolution = null, string responseSrs = null, string srsName = null)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// API to find a \&quot;basic\&quot; boundary around a coordinate (either Block, Postal or Major Postal)
        /// </summary>
        /// <exception cref="com.precisely.apis.Client.ApiException">Thrown when fails to get basic boundary by input location</exception>
        /// <param name="latitude">Location latitude for which boundary to be found.</param>
        /// <param name="longitude">Location longitude for which boundary to be found.</param>
        /// <param name="distance">Maximum distance from the location for which the boundary is to be generated.  If no distance is provided 0 is assumed.</param>
        /// <param name="distanceUnit">Units of the provided distance. Valid values are meters, centimeters, kilometers, inches, feet, yards and miles. Default meters. (optional)</param>
        /// <param name="resolution">Level of granularity such as &#x27;coarse&#x27;, &#x27;fine&#x27; or &#x27;block&#x27; supported where it is relevant. Coarse uses a standard buffer zone around paths. Fine creates a more detailed buffer around the path feature. (Block is DEPRECATED) (optional)</param>
        /// <param name="responseSrs">Spatial reference to use for response geometry. Valid values are defined in https://msdn.microsoft.com/en-us/library/bb259689.aspx. (optional)</param>
        /// <param name="srsName">The coordinate system in which the latitude/longitude values are provided.  A valid spatial reference code from https://msdn.microsoft.com/en-us/library/bb259689.aspx. (optional)</param>
        /// <returns>Task of ApiResponse (BasicBoundary)</returns>
        public System.Threading.Tasks.Task<ApiResponse<BasicBoundary>> GetBasicBoundaryByLocationAsyncWithHttpInfo(string latitude, string longitude, string distance, string distanceUnit = null, string resolution = null, string responseSrs = null, string srsName = null)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// API to find a \&quot;basic\&quot; boundary around a coordinate (either Block, Postal or Major Postal)
        /// </summary>
        /// <exception cref="com.precisely.apis.Client.ApiException">Thrown when fails to get basic boundary by input location</exception>
        /// <param name="latitude">Location latitude for which boundary to be found.</param>
        /// <param name="longitude">Location longitude for which boundary to be found.</param>
        /// <param name="distance">Maximum distance from the location for which the boundary is to be generated.  If no distance is provided 0 is assumed.</param>
        /// <param name="distanceUnit">Units of the provided distance. Valid values are meters, centimeters, kilometers, inches, feet, yards and miles. Default meters. (optional)</param>
        /// <param name="resolution">Level of granularity such as &#x27;coarse&#x27;, &#x27;fine&#x27; or &#x27;block&#x27; supported where it is relevant. Coarse uses a standard buffer zone around paths. Fine creates a more detailed buffer around the path feature. (Block is DEPRECATED) (optional)</param>
        /// <param name="responseSrs">Spatial reference to use for response geometry. Valid values are defined in https://msdn.microsoft.com/en-us/library/bb259689.aspx. (optional)</param>
        /// <param name="srsName">The coordinate system in which the latitude/longitude values are provided.  A valid spatial reference code from https://msdn.microsoft.com/en-us/library/bb259689.aspx. (optional)</param>
        /// <returns>ApiResponse of BasicBoundary</returns>
        public ApiResponse<BasicBoundary> GetBasicBoundaryByLocationWithHttpInfo(string latitude, string longitude, string distance, string distanceUnit = null, string resolution = null, string responseSrs = null, string srsName = null)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// API service to retrieve either a single POI property boundary or POI building footprint through a query on POI attributes or identify a structure containing given coordinates. Providing the coordinates will also return the building, where available. The P2key parameter takes precedent over all other types of parameters.
        /// </summary>
        /// <exception cref="com.precisely.apis.Client.ApiException">Thrown when fails to get POI boundary by input address</exception>
        /// <param name="address">Critical address element of the POI boundary to be returned. (optional)</param>
        /// <param name="categoryCode">Unique code identifying a category of POIs. Valid codes are available in the Miscellaneous Types &quot;POI Category TypesEntire World&quot;. (optional)</param>
        /// <param name="sicCode">Standard Industrial Classification Codes (SIC) for the business. (optional)</param>
        /// <param name="naicsCode">North American Industry Classification System (NAICS) code for the business. (optional)</param>
        /// <returns>PoiBoundary</returns>
        public PoiBoundary GetPOIBoundaryByAddress(string address, string categoryCode = null, string sicCode = null, string naicsCode = null)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// API service to retrieve either a single POI property boundary or POI building footprint through a query on POI attributes or identify a structure containing given coordinates. Providing the coordinates will also return the building, where available. The P2key parameter takes precedent over all other types of parameters.
        /// </summary>
        /// <exception cref="com.precisely.apis.Client.ApiException">Thrown when fails to get POI boundary by input address</exception>
        /// <param name="address">Critical address element of the POI boundary to be returned. (optional)</param>
        /// <param name="categoryCode">Unique code identifying a category of POIs. Valid codes are available in the Miscellaneous Types &quot;POI Category TypesEntire World&quot;. (optional)</param>
        /// <param name="sicCode">Standard Industrial Classification Codes (SIC) for the business. (optional)</param>
        /// <param name="naicsCode">North American Industry Classification System (NAICS) code for the business. (optional)</param>
        /// <returns>Task of PoiBoundary</returns>
        public System.Threading.Tasks.Task<PoiBoundary> GetPOIBoundaryByAddressAsync(string address, string categoryCode = null, string sicCode = null, string naicsCode = null)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// API service to retrieve either a single POI property boundary or POI building footprint through a query on POI attributes or identify a structure containing given coordinates. Providing the coordinates will also return the building, where available. The P2key parameter takes precedent over all other types of parameters.
        /// </summary>
        /// <exception cref="com.precisely.apis.Client.ApiException">Thrown when fails to get POI boundary by input address</exception>
        /// <param name="address">Critical address element of the POI boundary to be returned. (optional)</param>
        /// <param name="categoryCode">Unique code identifying a category of POIs. Valid codes are available in the Miscellaneous Types &quot;POI Category TypesEntire World&quot;. (optional)</param>
        /// <param name="sicCode">Standard Industrial Classification Codes (SIC) for the business. (optional)</param>
        /// <param name="naicsCode">North American Industry Classification System (NAICS) code for the business. (optional)</param>
        /// <returns>Task of ApiResponse (PoiBoundary)</returns>
        public System.Threading.Tasks.Task<ApiResponse<PoiBoundary>> GetPOIBoundaryByAddressAsyncWithHttpInfo(string address, string categoryCode = null, string sicCode = null, string naicsCode = null)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// API to identify the matching POI properties and return the corresponding POI boundary. Returns a batch of records with address, POI and associated boundary information. The maximum number of records allowed in a batch job is 15,000 records.
        /// </summary>
        /// <exception cref="com.precisely.apis.Client.ApiException">Thrown when fails to get POI boundary by POI addresses</exception>
        /// <param name="body">body</param>
        /// <returns>POIBoundaryResponse</returns>
        public POIBoundaryResponse GetPOIBoundaryByAddressBatch(POIBoundaryAddressRequest body = null)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// API to identify the matching POI properties and return the corresponding POI boundary. Returns a batch of records with address, POI and associated boundary information. The maximum number of records allowed in a batch job is 15,000 records.
        /// </summary>
        /// <exception cref="com.precisely.apis.Client.ApiException">Thrown when fails to get POI boundary by POI addresses</exception>
        /// <param name="body"> (optional)</param>
        /// <returns>Task of POIBoundaryResponse</returns>
        public System.Threading.Tasks.Task<POIBoundaryResponse> GetPOIBoundaryByAddressBatchAsync(POIBoundaryAddressRequest body = null)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// API to identify the matching POI properties and return the corresponding POI boundary. Returns a batch of records with address, POI and associated boundary information. The maximum number of records allowed in a batch job is 15,000 records.
        /// </summary>
        /// <exception cref="com.precisely.apis.Client.ApiException">Thrown when fails to get POI boundary by POI addresses</exception>
        /// <param name="body"> (optional)</param>
        /// <returns>Task of ApiResponse (POIBoundaryResponse)</returns>
        public System.Threading.Tasks.Task<ApiResponse<POIBoundaryResponse>> GetPOIBoundaryByAddressBatchAsyncWithHttpInfo(POIBoundaryAddressRequest body = null)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// API to identify the matching POI properties and return the corresponding POI boundary. Returns a batch of records with address, POI and associated boundary information. The maximum number of records allowed in a batch job is 15,000 records.
        /// </summary>
        /// <exception cref="com.precisely.apis.Client.ApiException">Thrown when fails to get POI boundary by POI addresses</exception>
        /// <param name="body"> (optional)</param>
        /// <returns>ApiResponse of POIBoundaryResponse</returns>
        public ApiResponse<POIBoundaryResponse> GetPOIBoundaryByAddressBatchWithHttpInfo(POIBoundaryAddressRequest body = null)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// API service to retrieve either a single POI property boundary or POI building footprint through a query on POI attributes or identify a structure containing given coordinates. Providing the coordinates will also return the building, where available. The P2key parameter takes precedent over all other types of parameters.
        /// </summary>
        /// <exception cref="com.precisely.apis.Client.ApiException">Thrown when fails to get POI boundary by input address</exception>
        /// <param name="address">Critical address element of the POI boundary to be returned. (optional)</param>
        /// <param name="categoryCode">Unique code identifying a category of POIs. Valid codes are available in the Miscellaneous Types &quot;POI Category TypesEntire World&quot;. (optional)</param>
        /// <param name="sicCode">Standard Industrial Classification Codes (SIC) for the business. (optional)</param>
        /// <param name="naicsCode">North American Industry Classification System (NAICS) code for the business. (optional)</param>
        /// <returns>ApiResponse of PoiBoundary</returns>
        public ApiResponse<PoiBoundary> GetPOIBoundaryByAddressWithHttpInfo(string address, string categoryCode = null, string sicCode = null, string naicsCode = null)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// API service to retrieve either a single POI property boundary or POI building footprint through a query on POI attributes or identify a structure containing given coordinates. Providing the coordinates will also return the building, where available. The P2key parameter takes precedent over all other types of parameters.
        /// </summary>
        /// <exception cref="com.precisely.apis.Client.ApiException">Thrown when fails to get boundary by point</exception>
        /// <param name="latitude">Latitude to identify a location in the WGS84 (EPSG:4326) spatial reference.</param>
        /// <param name="longitude">Longitude to identify a location in the WGS84 (EPSG:4326) spatial reference.</param>
        /// <param name="categoryCode">Unique code identifying a category of POIs. Valid codes are available in the Miscellaneous Types &quot;POI Category TypesEntire World&quot;. (optional)</param>
        /// <param name="sicCode">Standard Industrial Classification Codes (SIC) for the business. (optional)</param>
        /// <param name="naicsCode">North American Industry Classification System (NAICS) code for the business. (optional)</param>
        /// <returns>PoiBoundary</returns>
        public PoiBoundary GetPOIBoundaryByLocation(string latitude, string longitude, string categoryCode = null, string sicCode = null, string naicsCode = null)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// API service to retrieve either a single POI property boundary or POI building footprint through a query on POI attributes or identify a structure containing given coordinates. Providing the coordinates will also return the building, where available. The P2key parameter takes precedent over all other types of parameters.
        /// </summary>
        /// <exception cref="com.precisely.apis.Client.ApiException">Thrown when fails to get boundary by point</exception>
        /// <param name="latitude">Latitude to identify a location in the WGS84 (EPSG:4326) spatial reference.</param>
        /// <param name="longitude">Longitude to identify a location in the WGS84 (EPSG:4326) spatial reference.</param>
        /// <param name="categoryCode">Unique code identifying a category of POIs. Valid codes are available in the Miscellaneous Types &quot;POI Category TypesEntire World&quot;. (optional)</param>
        /// <param name="sicCode">Standard Industrial Classification Codes (SIC) for the business. (optional)</param>
        /// <param name="naicsCode">North American Industry Classification System (NAICS) code for the business. (optional)</param>
        /// <returns>Task of PoiBoundary</returns>
        public System.Threading.Tasks.Task<PoiBoundary> GetPOIBoundaryByLocationAsync(string latitude, string longitude, string categoryCode = null, string sicCode = null, string naicsCode = null)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// API service to retrieve either a single POI property boundary or POI building footprint through a query on POI attributes or identify a structure containing given coordinates. Providing the coordinates will also return the building, where available. The P2key parameter takes precedent over all other types of parameters.
        /// </summary>
        /// <exception cref="com.precisely.apis.Client.ApiException">Thrown when fails to get boundary by point</exception>
        /// <param name="latitude">Latitude to identify a location in the WGS84 (EPSG:4326) spatial reference.</param>
        /// <param name="longitude">Longitude to identify a location in the WGS84 (EPSG:4326) spatial reference.</param>
        /// <param name="categoryCode">Unique code identifying a category of POIs. Valid codes are available in the Miscellaneous Types &quot;POI Category TypesEntire World&quot;. (optional)</param>
        /// <param name="sicCode">Standard Industrial Classification Codes (SIC) for the business. (optional)</param>
        /// <param name="naicsCode">North American Industry Classification System (NAICS) code for the business. (optional)</param>
        /// <returns>Task of ApiResponse (PoiBoundary)</returns>
        public System.Threading.Tasks.Task<ApiResponse<PoiBoundary>> GetPOIBoundaryByLocationAsyncWithHttpInfo(string latitude, string longitude, string categoryCode = null, string sicCode = null, string naicsCode = null)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// API to identify the matching structures and return the corresponding structure and associated boundary information. Structures that show multiple entrances or multiple POIs for a given structure will not be sent in the bulk response. This API is not suitable for multiple POIs, for that kindly use POI Boundary Address batch.
        /// </summary>
        /// <exception cref="com.precisely.apis.Client.ApiException">Thrown when fails to get POI boundary by POI location</exception>
        /// <param name="body">body</param>
        /// <returns>POIBoundaryResponse</returns>
        public POIBoundaryResponse GetPOIBoundaryByLocationBatch(POIBoundaryLocationRequest body = null)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// API to identify the matching structures and return the corresponding structure and associated boundary information. Structures that show multiple entrances or multiple POIs for a given structure will not be sent in the bulk response. This API is not suitable for multiple POIs, for that kindly use POI Boundary Address batch.
        /// </summary>
        /// <exception cref="com.precisely.apis.Client.ApiException">Thrown when fails to get POI boundary by POI location</exception>
        /// <param name="body"> (optional)</param>
        /// <returns>Task of POIBoundaryResponse</returns>
        public System.Threading.Tasks.Task<POIBoundaryResponse> GetPOIBoundaryByLocationBatchAsync(POIBoundaryLocationRequest body = null)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// API to identify the matching structures and return the corresponding structure and associated boundary information. Structures that show multiple entrances or multiple POIs for a given structure will not be sent in the bulk response. This API is not suitable for multiple POIs, for that kindly use POI Boundary Address batch.
        /// </summary>
        /// <exception cref="com.precisely.apis.Client.ApiException">Thrown when fails to get POI boundary by POI location</exception>
        /// <param name="body"> (optional)</param>
        /// <returns>Task of ApiResponse (POIBoundaryResponse)</returns>
        public System.Threading.Tasks.Task<ApiResponse<POIBoundaryResponse>> GetPOIBoundaryByLocationBatchAsyncWithHttpInfo(POIBoundaryLocationRequest body = null)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// API to identify the matching structures and return the corresponding structure and associated boundary information. Structures that show multiple entrances or multiple POIs for a given structure will not be sent in the bulk response. This API is not suitable for multiple POIs, for that kindly use POI Boundary Address batch.
        /// </summary>
        /// <exception cref="com.precisely.apis.Client.ApiException">Thrown when fails to get POI boundary by POI location</exception>
        /// <param name="body"> (optional)</param>
        /// <returns>ApiResponse of POIBoundaryResponse</returns>
        public ApiResponse<POIBoundaryResponse> GetPOIBoundaryByLocationBatchWithHttpInfo(POIBoundaryLocationRequest body = null)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// API service to retrieve either a single POI property boundary or POI building footprint through a query on POI attributes or identify a structure containing given coordinates. Providing the coordinates will also return the building, where available. The P2key parameter takes precedent over all other types of parameters.
        /// </summary>
        /// <exception cref="com.precisely.apis.Client.ApiException">Thrown when fails to get boundary by point</exception>
        /// <param name="latitude">Latitude to identify a location in the WGS84 (EPSG:4326) spatial reference.</param>
        /// <param name="longitude">Longitude to identify a location in the WGS84 (EPSG:4326) spatial reference.</param>
        /// <param name="categoryCode">Unique code identifying a category of POIs. Valid codes are available in the Miscellaneous Types &quot;POI Category TypesEntire World&quot;. (optional)</param>
        /// <param name="sicCode">Standard Industrial Classification Codes (SIC) for the business. (optional)</param>
        /// <param name="naicsCode">North American Industry Classification System (NAICS) code for the business. (optional)</param>
        /// <returns>ApiResponse of PoiBoundary</returns>
        public ApiResponse<PoiBoundary> GetPOIBoundaryByLocationWithHttpInfo(string latitude, string longitude, string categoryCode = null, string sicCode = null, string naicsCode = null)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// API to generate travel boundaries around a location within a specified distance. Requires one of \&quot;point\&quot; or \&quot;address\&quot; parameters
        /// </summary>
        /// <exception cref="com.precisely.apis.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="costs">specifying distanceg(s) in distance unit (comma seperated list) the maximum isochrone distance that searching will expand to</param>
        /// <param name="point">When using GET, the point parameter must be WKT defining a POINT geometry. (optional)</param>
        /// <param name="address">address of the point for which boundaries are to be generated around. (optional)</param>
        /// <param name="costUnit">the unit for cost values provided in the request. (optional, default to seconds)</param>
        /// <param name="db">the database to use.</param>
        /// <param name="country">country where the route will be calculated. Providing the country helps with faster response times.  It should be provided in the two letter ISO3166 format. (optional)</param>
        /// <param name="maxOffroadDistance">maximum distance from the origin that the routing algorithm will automatically choose points on the network to start routing from. The routing algorithm usually finds a network point very close to the origin. DistanceUnit is required when supplying this parameter. (optional, default to 200)</param>
        /// <param name="maxOffroadDistanceUnit">Units for maxOffroadDistance parameter. (optional, default to meters))</param>
        /// <param name="destinationSrs">destination SRS of the route geometry. (optional, default to 4326)</param>
        /// <param name="majorRoads">boolean specifying whether to fetch major roads. Valid values are 1 and 0.  (optional, default to 1)</param>
        /// <param name="returnHoles">boolean specifying if the travelboundary is formed with help of the major roads the area is forced to fill the area formed by major roads even if points not connected to the network are enclosed in the major roads. Valid values are 1 and 0. (optional, default to 1))</param>
        /// <param name="returnIslands">boolean specifying if the points which are not connected with any other major roads to be returned as points or not. Valid values are 1 and 0. (optional, default to 0)</param>
        /// <param name="simplificationFactor">a decimal value to control the simplification of the bounary's shape by distributing the points over a larger area. (optional, default to 1.0)</param>
        /// <param name="bandingStyle">style in which costs are banded. Valid values are \&quot;cumulative\&quot; and \&quot;noncumulative\&quot;. (optional, default to cumulative)</param>
        /// <param name="historicTrafficTimeBucket">Time bucket for which historic traffic is applied on the road network cost. Format is \&quot;Day:Hour\&quot;, Day being 1(Sun), 2(Mon), 3(Tue), 4(Wed), 5(Thu), 6(Fri) and Sat(7). Hour being the hour of day(00-23). Note that historic traffic is not supported by all datasets. (optional)</param>
        /// <param name="defaultAmbientSpeed">default speed value for unknown speed road segments in navteq or unknown time value in case of Tele Atlas. (optional, default to 0)</param>
        /// <param name="ambientSpeedUnit">Units for defaultSpeed parameter. (optional, default to kph)</param>
        /// <returns>Task of TravelBoundaries</returns>
        public System.Threading.Tasks.Task<TravelBoundaries> GetTravelBoundaryByDistanceAsync(string costs, string point = null, string address = null, string costUnit = null, string db = null, string country = null, string maxOffroadDistance = null, string maxOffroadDistanceUnit = null, string destinationSrs = null, string majorRoads = null, string returnHoles = null, string returnIslands = null, string simplificationFactor = null, string bandingStyle = null, string historicTrafficTimeBucket = null, string defaultAmbientSpeed = null, string ambientSpeedUnit = null)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// API to generate travel boundaries around a location within a specified distance. Requires one of \&quot;point\&quot; or \&quot;address\&quot; parameters
        /// </summary>
        /// <exception cref="com.precisely.apis.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="costs">specifying distanceg(s) in distance unit (comma seperated list) the maximum isochrone distance that searching will expand to</param>
        /// <param name="point">When using GET, the point parameter must be WKT defining a POINT geometry. (optional)</param>
        /// <param name="address">address of the point for which boundaries are to be generated around. (optional)</param>
        /// <param name="costUnit">the unit for cost values provided in the request. (optional, default to seconds)</param>
        /// <param name="db">the database to use.</param>
        /// <param name="country">country where the route will be calculated. Providing the country helps with faster response times.  It should be provided in the two letter ISO3166 format. (optional)</param>
        /// <param name="maxOffroadDistance">maximum distance from the origin that the routing algorithm will automatically choose points on the network to start routing from. The routing algorithm usually finds a network point very close to the origin. DistanceUnit is required when supplying this parameter. (optional, default to 200)</param>
        /// <param name="maxOffroadDistanceUnit">Units for maxOffroadDistance parameter. (optional, default to meters))</param>
        /// <param name="destinationSrs">destination SRS of the route geometry. (optional, default to 4326)</param>
        /// <param name="majorRoads">boolean specifying whether to fetch major roads. Valid values are 1 and 0.  (optional, default to 1)</param>
        /// <param name="returnHoles">boolean specifying if the travelboundary is formed with help of the major roads the area is forced to fill the area formed by major roads even if points not connected to the network are enclosed in the major roads. Valid values are 1 and 0. (optional, default to 1))</param>
        /// <param name="returnIslands">boolean specifying if the points which are not connected with any other major roads to be returned as points or not. Valid values are 1 and 0. (optional, default to 0)</param>
        /// <param name="simplificationFactor">a decimal value to control the simplification of the bounary's shape by distributing the points over a larger area. (optional, default to 1.0)</param>
        /// <param name="bandingStyle">style in which costs are banded. Valid values are \&quot;cumulative\&quot; and \&quot;noncumulative\&quot;. (optional, default to cumulative)</param>
        /// <param name="historicTrafficTimeBucket">Time bucket for which historic traffic is applied on the road network cost. Format is \&quot;Day:Hour\&quot;, Day being 1(Sun), 2(Mon), 3(Tue), 4(Wed), 5(Thu), 6(Fri) and Sat(7). Hour being the hour of day(00-23). Note that historic traffic is not supported by all datasets. (optional)</param>
        /// <param name="defaultAmbientSpeed">default speed value for unknown speed road segments in navteq or unknown time value in case of Tele Atlas. (optional, default to 0)</param>
        /// <param name="ambientSpeedUnit">Units for defaultSpeed parameter. (optional, default to kph)</param>
        /// <returns>Task of ApiResponse (TravelBoundaries)</returns>
        public System.Threading.Tasks.Task<ApiResponse<TravelBoundaries>> GetTravelBoundaryByDistanceAsyncWithHttpInfo(string costs, string point = null, string address = null, string costUnit = null, string db = null, string country = null, string maxOffroadDistance = null, string maxOffroadDistanceUnit = null, string destinationSrs = null, string majorRoads = null, string returnHoles = null, string returnIslands = null, string simplificationFactor = null, string bandingStyle = null, string historicTrafficTimeBucket = null, string defaultAmbientSpeed = null, string ambientSpeedUnit = null)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// API to generate travel boundaries around a location within a specified distance. Requires one of \&quot;point\&quot; or \&quot;address\&quot; parameters
        /// </summary>
        /// <exception cref="com.precisely.apis.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="costs">specifying distanceg(s) in distance unit (comma seperated list) the maximum isochrone distance that searching will expand to</param>
        /// <param name="point">When using GET, the point parameter must be WKT defining a POINT geometry. (optional)</param>
        /// <param name="address">address of the point for which boundaries are to be generated around. (optional)</param>
        /// <param name="costUnit">the unit for cost values provided in the request. (optional, default to seconds)</param>
        /// <param name="db">the database to use.</param>
        /// <param name="country">country where the route will be calculated. Providing the country helps with faster response times.  It should be provided in the two letter ISO3166 format. (optional)</param>
        /// <param name="maxOffroadDistance">maximum distance from the origin that the routing algorithm will automatically choose points on the network to start routing from. The routing algorithm usually finds a network point very close to the origin. DistanceUnit is required when supplying this parameter. (optional, default to 200)</param>
        /// <param name="maxOffroadDistanceUnit">Units for maxOffroadDistance parameter. (optional, default to meters))</param>
        /// <param name="destinationSrs">destination SRS of the route geometry. (optional, default to 4326)</param>
        /// <param name="majorRoads">boolean specifying whether to fetch major roads. Valid values are 1 and 0.  (optional, default to 1)</param>
        /// <param name="returnHoles">boolean specifying if the travelboundary is formed with help of the major roads the area is forced to fill the area formed by major roads even if points not connected to the network are enclosed in the major roads. Valid values are 1 and 0. (optional, default to 1))</param>
        /// <param name="returnIslands">boolean specifying if the points which are not connected with any other major roads to be returned as points or not. Valid values are 1 and 0. (optional, default to 0)</param>
        /// <param name="simplificationFactor">a decimal value to control the simplification of the bounary's shape by distributing the points over a larger area. (optional, default to 1.0)</param>
        /// <param name="bandingStyle">style in which costs are banded. Valid values are \&quot;cumulative\&quot; and \&quot;noncumulative\&quot;. (optional, default to cumulative)</param>
        /// <param name="historicTrafficTimeBucket">Time bucket for which historic traffic is applied on the road network cost. Format is \&quot;Day:Hour\&quot;, Day being 1(Sun), 2(Mon), 3(Tue), 4(Wed), 5(Thu), 6(Fri) and Sat(7). Hour being the hour of day(00-23). Note that historic traffic is not supported by all datasets. (optional)</param>
        /// <param name="defaultAmbientSpeed">default speed value for unknown speed road segments in navteq or unknown time value in case of Tele Atlas. (optional, default to 0)</param>
        /// <param name="ambientSpeedUnit">Units for defaultSpeed parameter. (optional, default to kph)</param>
        /// <returns>TravelBoundaries</returns>
        public TravelBoundaries GetTravelBoundaryByDistance(string costs, string point = null, string address = null, string costUnit = null, string db = null, string country = null, string maxOffroadDistance = null, string maxOffroadDistanceUnit = null, string destinationSrs = null, string majorRoads = null, string returnHoles = null, string returnIslands = null, string simplificationFactor = null, string bandingStyle = null, string historicTrafficTimeBucket = null, string defaultAmbientSpeed = null, string ambientSpeedUnit = null)
        {
            // This is a thin wrapper. It returns only the deserialized body and drops the status
            // code and headers. Missing costs, error responses and deserialization failures all
            // surface as exceptions from the WithHttpInfo call.
            return GetTravelBoundaryByDistanceWithHttpInfo(costs, point, address, costUnit, db, country, maxOffroadDistance, maxOffroadDistanceUnit, destinationSrs, majorRoads, returnHoles, returnIslands, simplificationFactor, bandingStyle, historicTrafficTimeBucket, defaultAmbientSpeed, ambientSpeedUnit).Data;
        }

        /// <summary>
        /// API to generate travel boundaries around a location within a specified distance. Requires one of \&quot;point\&quot; or \&quot;address\&quot; parameters
        /// </summary>
        /// <exception cref="com.precisely.apis.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="costs">specifying distanceg(s) in distance unit (comma seperated list) the maximum isochrone distance that searching will expand to</param>
        /// <param name="point">When using GET, the point parameter must be WKT defining a POINT geometry. (optional)</param>
        /// <param name="address">address of the point for which boundaries are to be generated around. (optional)</param>
        /// <param name="costUnit">the unit for cost values provided in the request. (optional, default to seconds)</param>
        /// <param name="db">the database to use.</param>
        /// <param name="country">country where the route will be calculated. Providing the country helps with faster response times.  It should be provided in the two letter ISO3166 format. (optional)</param>
        /// <param name="maxOffroadDistance">maximum distance from the origin that the routing algorithm will automatically choose points on the network to start routing from. The routing algorithm usually finds a network point very close to the origin. DistanceUnit is required when supplying this parameter. (optional, default to 200)</param>
        /// <param name="maxOffroadDistanceUnit">Units for maxOffroadDistance parameter. (optional, default to meters))</param>
        /// <param name="destinationSrs">destination SRS of the route geometry. (optional, default to 4326)</param>
        /// <param name="majorRoads">boolean specifying whether to fetch major roads. Valid values are 1 and 0.  (optional, default to 1)</param>
        /// <param name="returnHoles">boolean specifying if the travelboundary is formed with help of the major roads the area is forced to fill the area formed by major roads even if points not connected to the network are enclosed in the major roads. Valid values are 1 and 0. (optional, default to 1))</param>
        /// <param name="returnIslands">boolean specifying if the points which are not connected with any other major roads to be returned as points or not. Valid values are 1 and 0. (optional, default to 0)</param>
        /// <param name="simplificationFactor">a decimal value to control the simplification of the bounary's shape by distributing the points over a larger area. (optional, default to 1.0)</param>
        /// <param name="bandingStyle">style in which costs are banded. Valid values are \&quot;cumulative\&quot; and \&quot;noncumulative\&quot;. (optional, default to cumulative)</param>
        /// <param name="historicTrafficTimeBucket">Time bucket for which historic traffic is applied on the road network cost. Format is \&quot;Day:Hour\&quot;, Day being 1(Sun), 2(Mon), 3(Tue), 4(Wed), 5(Thu), 6(Fri) and Sat(7). Hour being the hour of day(00-23). Note that historic traffic is not supported by all datasets. (optional)</param>
        /// <param name="defaultAmbientSpeed">default speed value for unknown speed road segments in navteq or unknown time value in case of Tele Atlas. (optional, default to 0)</param>
        /// <param name="ambientSpeedUnit">Units for defaultSpeed parameter. (optional, default to kph)</param>
        /// <returns>ApiResponse of TravelBoundaries</returns>
        public ApiResponse<TravelBoundaries> GetTravelBoundaryByDistanceWithHttpInfo(string costs, string point = null, string address = null, string costUnit = null, string db = null, string country = null, string maxOffroadDistance = null, string maxOffroadDistanceUnit = null, string destinationSrs = null, string majorRoads = null, string returnHoles = null, string returnIslands = null, string simplificationFactor = null, string bandingStyle = null, string historicTrafficTimeBucket = null, string defaultAmbientSpeed = null, string ambientSpeedUnit = null)
        {
            // verify the required parameter 'costs' is set
            if (costs == null)
                throw new com.precisely.apis.Client.ApiException(400, Resources.ExceptionMessage_NoCosts_Distance);

            // An empty relative path means the request goes to the client's base URL itself, and
            // the operation is chosen by the POST and its parameters. A null costs was already
            // rejected above with a 400 ApiException, before any request is built. An empty costs
            // string is not rejected and is sent as is.
            var localVarPath = "";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new Dictionary<String, String>();
            // The defaults are copied into a new dictionary, so headers added for this request do
            // not leak into Configuration.DefaultHeader.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            // The POST always carries a JSON object. It is an empty object unless an ambient speed
            // or its unit is supplied below.
            Object localVarPostBody = "{}";

            // The two ambient-speed settings travel in the JSON body, not the query string. The
            // body stays "{}" only when both are null.
            if (defaultAmbientSpeed != null || ambientSpeedUnit != null)
            {
                var properties = new List<string>();
                if (defaultAmbientSpeed != null)
                {
                    // The speed is written without quotes, so the service receives it as a JSON
                    // number. The text must therefore be a plain numeric literal such as "45".
                    properties.Add($"\"DefaultAmbientSpeed\": {Configuration.ApiClient.ParameterToString(defaultAmbientSpeed)}");
                }

                if (ambientSpeedUnit != null)
                {
                    // The unit is written inside quotes, so it is sent as a JSON string.
                    properties.Add($"\"AmbientSpeedUnit\": \"{Configuration.ApiClient.ParameterToString(ambientSpeedUnit)}\"");
                }

                // Entries are joined with commas, and then braces are added around them. For
                // example, speed "45" and unit "kph" give {"DefaultAmbientSpeed":
                // 45,"AmbientSpeedUnit": "kph"}. Speed alone gives {"DefaultAmbientSpeed": 45}.
                var json = string.Join(",", properties);
                if (!string.IsNullOrWhiteSpace(json))
                {
                    localVarPostBody = "{" + json + "}";
                }
            }

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                "application/json"            };
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/json"            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            // Dictionary.Add throws ArgumentException if DefaultHeader already contains an
            // "Accept" entry. Accept is added only when SelectHeaderAccept returns a value.
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            // set "format" to json by default
            // e.g. /pet/{petId}.{format} becomes /pet/{petId}.json
            localVarPathParams.Add("format", "json");
            // Only non-null arguments become query parameters. An empty string is still sent, as
            // an empty value. The db query parameter is separate from the database name formatted
            // into the base path in the constructor. Passing it here does not change the client
            // URL.
            if (point != null) localVarQueryParams.Add("point", Configuration.ApiClient.ParameterToString(point)); // query parameter
            if (address != null) localVarQueryParams.Add("address", Configuration.ApiClient.ParameterToString(address)); // query parameter
            // By this point costs is known to be non-null, so it is always sent. For distance
            // boundaries the numbers are read in costUnit. For example, costs "5,10" with costUnit
            // "km" asks for two boundaries, at 5 and 10 kilometres.
            if (costs != null) localVarQueryParams.Add("costs", Configuration.ApiClient.ParameterToString(costs)); // query parameter
            if (costUnit != null) localVarQueryParams.Add("costUnit", Configuration.ApiClient.ParameterToString(costUnit)); // query parameter
            if (db != null) localVarQueryParams.Add("db", Configuration.ApiClient.ParameterToString(db)); // query parameter
            if (country != null) localVarQueryParams.Add("country", Configuration.ApiClient.ParameterToString(country)); // query parameter
            if (maxOffroadDistance != null) localVarQueryParams.Add("maxOffroadDistance", Configuration.ApiClient.ParameterToString(maxOffroadDistance)); // query parameter
            if (maxOffroadDistanceUnit != null) localVarQueryParams.Add("maxOffroadDistanceUnit", Configuration.ApiClient.ParameterToString(maxOffroadDistanceUnit)); // query parameter
            if (destinationSrs != null) localVarQueryParams.Add("destinationSrs", Configuration.ApiClient.ParameterToString(destinationSrs)); // query parameter
            if (majorRoads != null) localVarQueryParams.Add("majorRoads", Configuration.ApiClient.ParameterToString(majorRoads)); // query parameter
            if (returnHoles != null) localVarQueryParams.Add("returnHoles", Configuration.ApiClient.ParameterToString(returnHoles)); // query parameter
            if (returnIslands != null) localVarQueryParams.Add("returnIslands", Configuration.ApiClient.ParameterToString(returnIslands)); // query parameter
            if (simplificationFactor != null) localVarQueryParams.Add("simplificationFactor", Configuration.ApiClient.ParameterToString(simplificationFactor)); // query parameter
            if (bandingStyle != null) localVarQueryParams.Add("bandingStyle", Configuration.ApiClient.ParameterToString(bandingStyle)); // query parameter
            if (historicTrafficTimeBucket != null) localVarQueryParams.Add("historicTrafficTimeBucket", Configuration.ApiClient.ParameterToString(historicTrafficTimeBucket)); // query parameter

            // authentication setting, if any
            if (!String.IsNullOrEmpty(Configuration.Username) && !String.IsNullOrEmpty(Configuration.Password))
                localVarHeaderParams["Authorization"] = "Basic " + ApiClient.Base64Encode(Configuration.Username + ":" + Configuration.Password);

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse)Configuration.ApiClient.CallApi(localVarPath,
                Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            // The status code is read before the exception check, so it is available for the
            // returned ApiResponse on success.
            int localVarStatusCode = (int)localVarResponse.StatusCode;

            // The operation name lets the factory label the error. A null factory or a null result
            // lets the response through unchanged, whatever its status code.
            var exception = ExceptionFactory?.Invoke("GetTravelBoundaryByDistance", localVarResponse);
            if (exception != null)
                throw exception;

            // Response headers are flattened into a dictionary keyed by name. ToDictionary throws
            // ArgumentException if the response carries two headers with the same name.
            // Deserialization happens only after the exception factory has passed the response.
            return new ApiResponse<TravelBoundaries>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (TravelBoundaries)Configuration.ApiClient.Deserialize(localVarResponse, typeof(TravelBoundaries)));

        }

        /// <summary>
        /// API to generate travel boundaries around a location at a specified time. Requires one of \&quot;point\&quot; or \&quot;address\&quot; parameters
        /// </summary>
        /// <exception cref="com.precisely.apis.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="costs">specifying time(s) in seconds (comma seperated list) the maximum isochrone time that searching will expand to</param>
        /// <param name="point">When using GET, the point parameter must be WKT defining a POINT geometry. (optional)</param>
        /// <param name="address">address of the point for which boundaries are to be generated around. (optional)</param>
        /// <param name="costUnit">the unit for cost values provided in the request. (optional, default to seconds)</param>
        /// <param name="db">the database to use.</param>
        /// <param name="country">country where the route will be calculated. Providing the country helps with faster response times.  It should be provided in the two letter ISO3166 format. (optional)</param>
        /// <param name="maxOffroadDistance">maximum distance from the origin that the routing algorithm will automatically choose points on the network to start routing from. The routing algorithm usually finds a network point very close to the origin. DistanceUnit is required when supplying this parameter. (optional, default to 200)</param>
        /// <param name="maxOffroadDistanceUnit">Units for maxOffroadDistance parameter. (optional, default to meters))</param>
        /// <param name="destinationSrs">destination SRS of the route geometry. (optional, default to 4326)</param>
        /// <param name="majorRoads">boolean specifying whether to fetch major roads. Valid values are 1 and 0.  (optional, default to 1)</param>
        /// <param name="returnHoles">boolean specifying if the travelboundary is formed with help of the major roads the area is forced to fill the area formed by major roads even if points not connected to the network are enclosed in the major roads. Valid values are 1 and 0. (optional, default to 1))</param>
        /// <param name="returnIslands">boolean specifying if the points which are not connected with any other major roads to be returned as points or not. Valid values are 1 and 0. (optional, default to 0)</param>
        /// <param name="simplificationFactor">a decimal value to control the simplification of the bounary's shape by distributing the points over a larger area. (optional, default to 1.0)</param>
        /// <param name="bandingStyle">style in which costs are banded. Valid values are \&quot;cumulative\&quot; and \&quot;noncumulative\&quot;. (optional, default to cumulative)</param>
        /// <param name="historicTrafficTimeBucket">Time bucket for which historic traffic is applied on the road network cost. Format is \&quot;Day:Hour\&quot;, Day being 1(Sun), 2(Mon), 3(Tue), 4(Wed), 5(Thu), 6(Fri) and Sat(7). Hour being the hour of day(00-23). Note that historic traffic is not supported by all datasets. (optional)</param>
        /// <param name="defaultAmbientSpeed">default speed value for unknown speed road segments in navteq or unknown time value in case of Tele Atlas. (optional, default to 0)</param>
        /// <param name="ambientSpeedUnit">Units for defaultSpeed parameter. (optional, default to kph)</param>
        /// <returns>TravelBoundaries</returns>
        public TravelBoundaries GetTravelBoundaryByTime(string costs, string point = null, string address = null, string costUnit = null, string db = null, string country = null, string maxOffroadDistance = null, string maxOffroadDistanceUnit = null, string destinationSrs = null, string majorRoads = null, string returnHoles = null, string returnIslands = null, string simplificationFactor = null, string bandingStyle = null, string historicTrafficTimeBucket = null, string defaultAmbientSpeed = null, string ambientSpeedUnit = null)
        {
            // The same wrapper is used for time boundaries. Only Data is returned, and failures
            // propagate from GetTravelBoundaryByTimeWithHttpInfo.
            return GetTravelBoundaryByTimeWithHttpInfo(costs, point, address, costUnit, db, country, maxOffroadDistance, maxOffroadDistanceUnit, destinationSrs, majorRoads, returnHoles, returnIslands, simplificationFactor, bandingStyle, historicTrafficTimeBucket, defaultAmbientSpeed, ambientSpeedUnit).Data;
        }

        /// <summary>
        /// API to generate travel boundaries around a location at a specified time. Requires one of \&quot;point\&quot; or \&quot;address\&quot; parameters
        /// </summary>
        /// <exception cref="com.precisely.apis.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="costs">specifying time(s) in seconds (comma seperated list) the maximum isochrone time that searching will expand to</param>
        /// <param name="point">When using GET, the point parameter must be WKT defining a POINT geometry. (optional)</param>
        /// <param name="address">address of the point for which boundaries are to be generated around. (optional)</param>
        /// <param name="costUnit">the unit for cost values provided in the request. (optional, default to seconds)</param>
        /// <param name="db">the database to use.</param>
        /// <param name="country">country where the route will be calculated. Providing the country helps with faster response times.  It should be provided in the two letter ISO3166 format. (optional)</param>
        /// <param name="maxOffroadDistance">maximum distance from the origin that the routing algorithm will automatically choose points on the network to start routing from. The routing algorithm usually finds a network point very close to the origin. DistanceUnit is required when supplying this parameter. (optional, default to 200)</param>
        /// <param name="maxOffroadDistanceUnit">Units for maxOffroadDistance parameter. (optional, default to meters))</param>
        /// <param name="destinationSrs">destination SRS of the route geometry. (optional, default to 4326)</param>
        /// <param name="majorRoads">boolean specifying whether to fetch major roads. Valid values are 1 and 0.  (optional, default to 1)</param>
        /// <param name="returnHoles">boolean specifying if the travelboundary is formed with help of the major roads the area is forced to fill the area formed by major roads even if points not connected to the network are enclosed in the major roads. Valid values are 1 and 0. (optional, default to 1))</param>
        /// <param name="returnIslands">boolean specifying if the points which are not connected with any other major roads to be returned as points or not. Valid values are 1 and 0. (optional, default to 0)</param>
        /// <param name="simplificationFactor">a decimal value to control the simplification of the bounary's shape by distributing the points over a larger area. (optional, default to 1.0)</param>
        /// <param name="bandingStyle">style in which costs are banded. Valid values are \&quot;cumulative\&quot; and \&quot;noncumulative\&quot;. (optional, default to cumulative)</param>
        /// <param name="historicTrafficTimeBucket">Time bucket for which historic traffic is applied on the road network cost. Format is \&quot;Day:Hour\&quot;, Day being 1(Sun), 2(Mon), 3(Tue), 4(Wed), 5(Thu), 6(Fri) and Sat(7). Hour being the hour of day(00-23). Note that historic traffic is not supported by all datasets. (optional)</param>
        /// <param name="defaultAmbientSpeed">default speed value for unknown speed road segments in navteq or unknown time value in case of Tele Atlas. (optional, default to 0)</param>
        /// <param name="ambientSpeedUnit">Units for defaultSpeed parameter. (optional, default to kph)</param>
        /// <returns>ApiResponse of TravelBoundaries</returns>
        public ApiResponse<TravelBoundaries> GetTravelBoundaryByTimeWithHttpInfo(string costs, string point = null, string address = null, string costUnit = null, string db = null, string country = null, string maxOffroadDistance = null, string maxOffroadDistanceUnit = null, string destinationSrs = null, string majorRoads = null, string returnHoles = null, string returnIslands = null, string simplificationFactor = null, string bandingStyle = null, string historicTrafficTimeBucket = null, string defaultAmbientSpeed = null, string ambientSpeedUnit = null)
        {
            // verify the required parameter 'costs' is set
            if (costs == null)
                throw new com.precisely.apis.Client.ApiException(400, Resources.ExceptionMessage_NoCosts_Time);

            // This request is built exactly as in GetTravelBoundaryByDistanceWithHttpInfo. The two
            // differ only in the missing-costs message and the operation name given to the
            // exception factory, so a change to one usually belongs in both.
            var localVarPath = "";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new Dictionary<String, String>();
            // This copies the default headers so that adding Accept does not alter the shared
            // defaults.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            // When no ambient setting is given, an empty JSON object is posted.
            Object localVarPostBody = "{}";

            // As in the distance request, the ambient speed and its unit go into the JSON body,
            // and every other option goes into the query string.
            if (defaultAmbientSpeed != null || ambientSpeedUnit != null)
            {
                var properties = new List<string>();
                if (defaultAmbientSpeed != null)
                {
                    // The speed is written unquoted, as a JSON number, so it must be numeric text.
                    properties.Add($"\"DefaultAmbientSpeed\": {Configuration.ApiClient.ParameterToString(defaultAmbientSpeed)}");
                }

                if (ambientSpeedUnit != null)
                {
                    // The unit is written quoted, as a JSON string.
                    properties.Add($"\"AmbientSpeedUnit\": \"{Configuration.ApiClient.ParameterToString(ambientSpeedUnit)}\"");
                }

                // Entries are comma-joined and then wrapped in braces. For example, speed "30" and
                // unit "mph" give {"DefaultAmbientSpeed": 30,"AmbientSpeedUnit": "mph"}.
                var json = string.Join(",", properties);
                if (!string.IsNullOrWhiteSpace(json))
                {
                    localVarPostBody = "{" + json + "}";
                }
            }

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                "application/json"            };
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/json"            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            // Add throws if DefaultHeader already holds an "Accept" key.
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            // set "format" to json by default
            // e.g. /pet/{petId}.{format} becomes /pet/{petId}.json
            localVarPathParams.Add("format", "json");
            // Only non-null arguments become query parameters, and empty strings are sent as empty
            // values.
            if (point != null) localVarQueryParams.Add("point", Configuration.ApiClient.ParameterToString(point)); // query parameter
            if (address != null) localVarQueryParams.Add("address", Configuration.ApiClient.ParameterToString(address)); // query parameter
            // For time boundaries the costs are read in costUnit, which the service takes as
            // seconds when it is omitted. For example, "600,1200" requests 10- and 20-minute
            // boundaries.
            if (costs != null) localVarQueryParams.Add("costs", Configuration.ApiClient.ParameterToString(costs)); // query parameter
            if (costUnit != null) localVarQueryParams.Add("costUnit", Configuration.ApiClient.ParameterToString(costUnit)); // query parameter
            // This db is sent as a query value in addition to the database already formatted into
            // the client URL at construction.
            if (db != null) localVarQueryParams.Add("db", Configuration.ApiClient.ParameterToString(db)); // query parameter
            if (country != null) localVarQueryParams.Add("country", Configuration.ApiClient.ParameterToString(country)); // query parameter
            if (maxOffroadDistance != null) localVarQueryParams.Add("maxOffroadDistance", Configuration.ApiClient.ParameterToString(maxOffroadDistance)); // query parameter
            if (maxOffroadDistanceUnit != null) localVarQueryParams.Add("maxOffroadDistanceUnit", Configuration.ApiClient.ParameterToString(maxOffroadDistanceUnit)); // query parameter
            if (destinationSrs != null) localVarQueryParams.Add("destinationSrs", Configuration.ApiClient.ParameterToString(destinationSrs)); // query parameter
            if (majorRoads != null) localVarQueryParams.Add("majorRoads", Configuration.ApiClient.ParameterToString(majorRoads)); // query parameter
            if (returnHoles != null) localVarQueryParams.Add("returnHoles", Configuration.ApiClient.ParameterToString(returnHoles)); // query parameter
            if (returnIslands != null) localVarQueryParams.Add("returnIslands", Configuration.ApiClient.ParameterToString(returnIslands)); // query parameter
            if (simplificationFactor != null) localVarQueryParams.Add("simplificationFactor", Configuration.ApiClient.ParameterToString(simplificationFactor)); // query parameter
            if (bandingStyle != null) localVarQueryParams.Add("bandingStyle", Configuration.ApiClient.ParameterToString(bandingStyle)); // query parameter
            if (historicTrafficTimeBucket != null) localVarQueryParams.Add("historicTrafficTimeBucket", Configuration.ApiClient.ParameterToString(historicTrafficTimeBucket)); // query parameter

            // authentication setting, if any
            if (!String.IsNullOrEmpty(Configuration.Username) && !String.IsNullOrEmpty(Configuration.Password))
                localVarHeaderParams["Authorization"] = "Basic " + ApiClient.Base64Encode(Configuration.Username + ":" + Configuration.Password);

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse)Configuration.ApiClient.CallApi(localVarPath,
                Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            // The status is captured before the exception check for use in the returned
            // ApiResponse.
            int localVarStatusCode = (int)localVarResponse.StatusCode;

            // A null factory, or a null result from it, lets any response through to
            // deserialization.
            var exception = ExceptionFactory?.Invoke("GetTravelBoundaryByTime", localVarResponse);
            if (exception != null)
                throw exception;

            // Building the header dictionary throws ArgumentException on duplicate header names.
            // The body is deserialized only after the exception check has passed.
            return new ApiResponse<TravelBoundaries>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (TravelBoundaries)Configuration.ApiClient.Deserialize(localVarResponse, typeof(TravelBoundaries)));

        }

        #endregion Public Methods
    }
}
