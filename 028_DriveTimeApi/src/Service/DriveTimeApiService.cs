/*
 * Requests travel boundaries around a point from either the cloud zones API or a spatial server,
 * and collects the returned cost entries. DriveTimeService picks its driving and walking endpoints
 * at construction and asks a caller-supplied callback for credentials on each attempt. It then
 * turns a DriveTimeApiParamBase into the string arguments the endpoint expects and sends all costs
 * in one request. When the server reports an expired access token, the call is repeated once with
 * a newly requested token. ApiAuth carries that token, or the username and password, back from the
 * callback.
 */
using com.precisely.apis.Api;
using com.precisely.apis.Client;
using TeltaTro.MelsaNex.MiLiApiClient;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Windows;
using System.Linq;
using com.precisely.apis.Model;
using DriveTimeApi.Model;
using DriveTimeApi.Properties;
using System.Threading;
using Exception = System.Exception;

namespace DriveTimeApi.Service
{
    /// <summary>
    /// Credentials returned by the auth callback: AccessToken is used for LiApi, Username and
    /// Password for other service types.
    /// </summary>
    public class ApiAuth
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string AccessToken { get; set; }
    }

    public class DriveTimeService
    {
        /// <summary>
        /// Matched against the ApiException.Message text, not the numeric error code.
        /// </summary>
        public const string OutOfCreditsErrorCode = "PB-APIM-ERR-0404";
        public const string AccessTokenExpiredErrorCode = "PB-APIM-ERR-1003";

        private readonly IZonesServiceApi _apiServiceEndpointDriving;
        private readonly IZonesServiceApi _apiServiceEndpointWalking;

        /// <summary>
        /// Credential callback; its bool argument is true when a fresh token is wanted after an
        /// expired-token error.
        /// </summary>
        private readonly Func<bool, ApiAuth> _getApiAuthMethod;

        public static string ZoneApiBaseUrl => CommerceCloudApiUris.BaseUri.AbsoluteUri;

        /// <summary>
        /// Overloaded constructor to create a DriveTimeService 
        /// </summary>
        /// <param name="description">the description of the service</param>
        /// <param name="serviceType">defines the service type - LiApi (the cloud zones API) or SpatialServer</param>
        /// <param name="basePath">the base path for the service</param>
        /// <param name="drivingDb">the name of the database to use for the travel boundary by time and distance requests</param>
        /// <param name="walkingDb">the name of the database to use for the walktime and walkdistance requests</param>
        /// <param name="timeout">the desired timeout for the return of a response in milliseconds - note this
        /// is the time the service will wait for a response. No response back will return an error.</param>
        public DriveTimeService(Func<bool, ApiAuth> getApiAuthMethod, string description = "",
                                ServiceType serviceType = ServiceType.LiApi, string basePath = null, 
                                string drivingDb = null, string walkingDb = null,
                                int timeout = 100000)
        {
            // Only this argument is checked here; a null callback fails at once rather than on the
            // first request.
            _getApiAuthMethod = getApiAuthMethod ?? throw new ArgumentNullException(nameof(getApiAuthMethod));

            Description = description;
            ServiceType = serviceType;
            BasePath = basePath;

            // set security protocol so correct authentication header is passed to services
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;

            switch (ServiceType)
            {
                case ServiceType.LiApi:
                    // Both fields point to one ZonesServiceApi, so the timeout set through the
                    // walking field also applies to driving, and both modes are supported.
                    _apiServiceEndpointDriving = _apiServiceEndpointWalking = new ZonesServiceApi(ZoneApiBaseUrl);

                    // For LiApi the basePath argument is replaced by the zones API base URL.
                    BasePath = ZoneApiBaseUrl;

                    _apiServiceEndpointWalking.Configuration.Timeout = timeout;
                    break;

                default:
                    // Spatial server endpoints need a base path; each database name given creates
                    // its own endpoint, and a blank name leaves that mode unsupported.
                    if (string.IsNullOrWhiteSpace(basePath))
                    {
                        throw new ArgumentNullException(nameof(basePath));
                    }

                    if (!string.IsNullOrWhiteSpace(drivingDb))
                    {
                        _apiServiceEndpointDriving = new SpatialServerTravelBoundaryServiceApi(basePath, drivingDb);

                        DrivingDatabase = drivingDb;

                        _apiServiceEndpointDriving.Configuration.Timeout = timeout;
                    }

                    if (!string.IsNullOrWhiteSpace(walkingDb))
                    {
                        _apiServiceEndpointWalking = new SpatialServerTravelBoundaryServiceApi(basePath, walkingDb);

                        WalkingDatabase = walkingDb;

                        _apiServiceEndpointWalking.Configuration.Timeout = timeout;
                    }
                    break;
            }
            // Reached only when neither endpoint exists, which happens for non-LiApi services when
            // both database names are blank.
            if (_apiServiceEndpointDriving == null && _apiServiceEndpointWalking == null)
                throw new Exception(Resources.Init_Service_Error_Exception_String);
        }

        public bool SupportsDrivingMode => _apiServiceEndpointDriving != null;

        public bool SupportsWalkingMode => _apiServiceEndpointWalking != null;

        public string BasePath { get; }

        public string DrivingDatabase { get; }

        public string WalkingDatabase { get; }

        public string Description { get; }

        public ServiceType ServiceType { get; }

        public ApiAuth GetApiAuthentication(bool newToken = false)
        {
            // Passes newToken straight to the callback; GetTravelBoundary sets it to true on its
            // retry.
            return _getApiAuthMethod?.Invoke(newToken);
        }

        /// <summary>
        /// Obtain travel boundary from API.
        /// </summary>
        /// <param name="param">parameter by distance or time</param>
        /// <param name="point">center point</param>
        /// <returns>travel boundary</returns>
        public IEnumerable<Cost> GetTravelBoundary(DriveTimeApiParamBase param, Point point)
        {
            if (param == null)
                throw new ArgumentNullException(nameof(param));

            var boundaryResponse = new List<Cost>();

            bool retryAccessToken;
            var retried = false;

            // Runs once normally, and a second time only after an expired-token error on the first
            // attempt.
            do
            {
                retryAccessToken = false;
                try
                {
                    // Any commute mode other than Driving uses the walking endpoint; if that
                    // endpoint is null, no request is made and an empty list is returned.
                    IZonesServiceApi apiServiceEndpoint = param.CommuteMode == CommuteMode.Driving ? _apiServiceEndpointDriving : _apiServiceEndpointWalking;

                    if (apiServiceEndpoint != null)
                    {
                        ApiAuth authForCall;
                        // retried is true only on the second pass, which asks the callback for a
                        // new token.
                        authForCall = GetApiAuthentication(retried);
                        if (authForCall == null)
                        {
                            throw new Exception(Resources.Invalid_Authentication_Information_Exception_String);
                        }

                        // LiApi authenticates with AccessToken, which must be non-null; other
                        // services get Username and Password copied onto the endpoint
                        // configuration unchecked.
                        if (ServiceType == ServiceType.LiApi)
                        {
                            if (authForCall.AccessToken == null) {
                                throw new Exception(Resources.Invalid_Authentication_Information_Exception_String);
                            }

                            apiServiceEndpoint.Configuration.AccessToken = authForCall.AccessToken;
                        }
                        else
                        {
                            apiServiceEndpoint.Configuration.Username = authForCall.Username;
                            apiServiceEndpoint.Configuration.Password = authForCall.Password;
                        }

                        // Invariant culture keeps '.' as the decimal separator, e.g. X -73.98 and
                        // Y 40.75 with the default SRS give "-73.98,40.75,epsg:4326".
                        string pointInput = FormattableString.Invariant($@"{point.X},{point.Y},{param.DestinationSrs}");
                        string commuteMode = param.CommuteMode.ToString();
                        // A NaN offroad distance sends null for it and, through the checks below,
                        // also for its unit, the ambient speed and the speed unit.
                        string maxOffroadDistance = double.IsNaN(param.MaxOffroadDistance) ? null : param.MaxOffroadDistance.ToString(CultureInfo.InvariantCulture);
                        // Unit strings come from each enum member's ApiInputAttribute.Input; a
                        // member without the attribute yields null.
                        string maxOffroadDistanceUnit = maxOffroadDistance == null ? null : param.MaxOffroadDistanceUnit.GetAttribute<ApiInputAttribute>()?.Input;
                        string destinationSrs = param.DestinationSrs;
                        string majorRoads = param.MajorRoads.ToString();
                        string returnHoles = param.ReturnHoles.ToString();
                        string returnIslands = param.ReturnIslands.ToString();
                        string simplificationFactor = param.SimplificationFactor.ToString(CultureInfo.InvariantCulture);
                        string bandingStyle = param.BandingStyle.ToString();
                        string historicTrafficTimeBucketOption = param.HistoricTrafficTimeBucketOption.ToString();
                        // Ambient speed is sent only when both it and the offroad distance are
                        // numbers; the defaults of 15 and 0.1 miles give "15".
                        string defaultAmbientSpeed = double.IsNaN(param.DefaultAmbientSpeed) || maxOffroadDistance == null ? null : param.DefaultAmbientSpeed.ToString(CultureInfo.InvariantCulture);
                        string ambientSpeedUnit = defaultAmbientSpeed == null ? null : param.AmbientSpeedUnit.GetAttribute<ApiInputAttribute>()?.Input;

                        // Stays null unless param is DriveTimeByDistanceApiParam or
                        // DriveTimeByTimeApiParam.
                        Action<IEnumerable<double>> action = null;

                        // actual work being done by calling API.  the description for each parameter can be found here:  
                        // https://{partner-runtime-base-url}/rest/Spatial/Zones/v1/swagger.json
                        if (param is DriveTimeByDistanceApiParam apiParam)
                        {
                            action = cost =>
                            {
                                // Costs are joined into one comma list, e.g. 5 and 10.5 become
                                // "5,10.5".
                                var costs = string.Join(",", cost.Select(d => d.ToString(CultureInfo.InvariantCulture)));
                                string distanceUnit = apiParam.DistanceUnit.GetAttribute<ApiInputAttribute>()?.Input;

                                var tbResponse = apiServiceEndpoint.GetTravelBoundaryByDistanceWithHttpInfo(costs, pointInput, null, distanceUnit, commuteMode, null, maxOffroadDistance, maxOffroadDistanceUnit, destinationSrs, majorRoads, returnHoles, returnIslands, simplificationFactor, bandingStyle, historicTrafficTimeBucketOption, defaultAmbientSpeed, ambientSpeedUnit);

                                // Only cost entries with a non-null _Cost are kept; a response
                                // without a cost list adds nothing.
                                if (tbResponse?.Data?.TravelBoundary?.Costs is List<Cost> costList)
                                {
                                    foreach (var c in costList)
                                    {
                                        if (c?._Cost != null)
                                        {
                                            boundaryResponse.Add(c);
                                        }
                                    }
                                }
                            };
                        }
                        else if (param is DriveTimeByTimeApiParam timeApiParam)
                        {
                            action = cost =>
                            {
                                // Same as the distance branch but with the time unit and the
                                // by-time call; the default TimeUnit is minutes.
                                var costs = string.Join(",", cost.Select(d => d.ToString(CultureInfo.InvariantCulture)));
                                string timeUnit = timeApiParam.TimeUnit.GetAttribute<ApiInputAttribute>()?.Input;

                                var tbResponse = apiServiceEndpoint.GetTravelBoundaryByTimeWithHttpInfo(costs, pointInput, null, timeUnit, commuteMode, null, maxOffroadDistance, maxOffroadDistanceUnit, destinationSrs, majorRoads, returnHoles, returnIslands, simplificationFactor, bandingStyle, historicTrafficTimeBucketOption, defaultAmbientSpeed, ambientSpeedUnit);

                                if (tbResponse?.Data?.TravelBoundary?.Costs is List<Cost> costList)
                                {
                                    foreach (var c in costList)
                                    {
                                        if (c?._Cost != null)
                                        {
                                            boundaryResponse.Add(c);
                                        }
                                    }
                                }
                            };
                        }

                        // NaN costs are dropped first; LiApi then sends at most the first three,
                        // while spatial servers get all that remain. E.g. Cost 5, NaN, 10, 15, 20
                        // sends "5,10,15" to LiApi and "5,10,15,20" elsewhere.
                        action.Invoke(param.Cost.Where(d => !double.IsNaN(d)).Take(ServiceType == ServiceType.LiApi ? 3 : param.Cost.Count));
                    }
                    // Cleared after a successful pass; the loop ends because retryAccessToken was
                    // reset at the top.
                    retried = false;
                }
                catch (ApiException exc)
                {
                    // An expired token triggers one retry with a new token; a second expiry is
                    // rethrown unchanged.
                    if (exc.Message.Contains(AccessTokenExpiredErrorCode))
                    {
                        if (retried)
                        {
                            throw;
                        }
                        retryAccessToken = true;
                        retried = true;
                    }
                    else if (exc.Message.Contains(OutOfCreditsErrorCode))
                    {
                        // Out of credits becomes a new ApiException with the same error code and a
                        // resource message in place of the server text.
                        throw new ApiException(exc.ErrorCode, Resources.OutOfCredits_Exception_String);
                    }
                    else
                    {
                        throw;
                    }
                }
                catch (Exception)
                {
                    // Non-API exceptions, including the credential checks above, propagate
                    // unchanged.
                    throw;
                }
            } while (retryAccessToken);

            // returns travel boundary
            return boundaryResponse;
        }
    }
}
