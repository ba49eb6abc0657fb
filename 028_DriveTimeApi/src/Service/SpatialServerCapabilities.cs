/*
 * Reads a spatial server's capabilities and fills in details for each listed database and its
 * datasets. GetCapabilities fetches the capabilities document, then calls DescribeDatabase for
 * every database entry, which in turn calls DescribeDatasets for every dataset entry. Each
 * described object replaces the raw entry in place, and entries that cannot be described stay as
 * they were. All three requests go through CallApi, which repoints the one RestClient's BaseUrl
 * before each call, so the requests share that client and its configuration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.precisely.apis.Client;
using DriveTimeApi.CapabilitiesModel;
using RestSharp;

namespace DriveTimeApi.Service
{
    public class SpatialServerCapabilities
    {
        /// <summary>
        /// {0} is host or host:port; {1} in the describe URLs is the database or dataset name. All
        /// three use plain http.
        /// </summary>
        private const string CapabilitiesUrl = "http://{0}/rest/Spatial/erm/v1/capabilities.json";

        private const string DescribeDatabasesUrl = "http://{0}/rest/Spatial/erm/v1/databases/{1}.json";
        private const string DescribeDatabasetsUrl = "http://{0}/rest/Spatial/erm/v1/datasets/{1}.json";

        public SpatialServerCapabilities()
        {
            // Links the new Configuration and its ApiClient both ways; CallApi reads credentials
            // and default headers from this Configuration.
            Configuration = new Configuration(new ApiClient());
            ExceptionFactory = Configuration.DefaultExceptionFactory;

            Configuration.ApiClient.Configuration = Configuration;
        }

        /// <summary>
        /// Gets the configuration object
        /// </summary>
        /// <value>An instance of the Configuration</value>
        public Configuration Configuration { get; }

        /// <summary>
        /// Gets the exception factory
        /// </summary>
        public ExceptionFactory ExceptionFactory { get; }
        
        /// <summary>
        /// Gets capabilities from a service
        /// </summary>
        /// <returns>Capabilities model</returns>
        public ApiResponse<Capabilities> GetCapabilities(string serverAddress, string port = null)
        {
            if (serverAddress == null)
            {
                throw new ArgumentNullException("serverAddress");
            }

            // The port is appended only when the address has no ':' yet, e.g. "gis" with "8080"
            // gives "gis:8080", while "gis:9090" is kept.
            if (!string.IsNullOrWhiteSpace(port) && !serverAddress.Contains(":"))
            {
                serverAddress = $"{serverAddress}:{port}";
            }

            var response = CallApi(url: new Uri(string.Format(CapabilitiesUrl, serverAddress)));

            var statusCode = (int) response.StatusCode;
            Capabilities capabilities;

            try
            {
                capabilities = (Capabilities)Configuration.ApiClient.Deserialize(response, typeof(Capabilities));
                if (capabilities?.Databases != null)
                {
                    for (var i = 0; i < capabilities.Databases.Count; i++)
                    {
                        Database db;
                        try
                        {
                            // Each raw entry's ToString() is used as the database name in the
                            // describe URL; any failure, including a failed request, keeps the raw
                            // entry.
                            db = DescribeDatabase(serverAddress, capabilities.Databases[i].ToString());
                        }
                        catch
                        {
                            db = null;
                        }
                        if (db != null)
                        {
                            capabilities.Databases[i] = db;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Failures here, mostly from deserializing the capabilities, are rethrown as
                // ApiException carrying the HTTP status code.
                throw new ApiException(statusCode, "Error deserializing capabilities: " + e.Message);
            }

            var httpHeaders = response.Headers.ToDictionary(
                x1 => x1.Name,
               x1 => x1.Value.ToString()
            );

            // create response object
            return new ApiResponse<Capabilities>(statusCode, httpHeaders, capabilities);
        }

        private Database DescribeDatabase(string serverAddress, string db)
        {
            var response = CallApi(url: new Uri(string.Format(DescribeDatabasesUrl, serverAddress, db)));

            Database result;
            try
            {
                // Only the first database in the response is used.
                var database = (DataBaseRoot)Configuration.ApiClient.Deserialize(response, typeof(DataBaseRoot));
                result = database?.Databases?.FirstOrDefault();
                if (result?.DataSets != null)
                {
                    for (var i = 0; i < result.DataSets.Count; i++)
                    {
                        // DescribeDatasets calls CallApi outside its own try, so a failed dataset
                        // request reaches the catch below and makes the whole database null.
                        var dataset = DescribeDatasets(serverAddress, result.DataSets[i].ToString());
                        if (dataset != null)
                        {
                            result.DataSets[i] = dataset;
                        }
                    }
                }
            }
            catch
            {
                result = null;
            }
            return result;

        }

        private DataSet DescribeDatasets(string serverAddress, string ds)
        {
            var response = CallApi(url: new Uri(string.Format(DescribeDatabasetsUrl, serverAddress, ds)));
            DataSet result;
            try
            {
                // Only the first dataset is used; a deserializing failure or an empty list returns
                // null and leaves the raw entry in place.
                var datasets = (DataSetRoot)Configuration.ApiClient.Deserialize(response, typeof(DataSetRoot));
                result = datasets?.DataSets?.FirstOrDefault();
            }
            catch
            {
                result = null;
            }

            return result;
        }

        private IRestResponse CallApi(Uri url)
        {
            // The full request URL is set as BaseUrl and the path is empty, so the shared client
            // is rewritten on every call.
            Configuration.ApiClient.RestClient.BaseUrl = url;

            var path = "";

            var pathParams = new Dictionary<string, string>();
            var queryParams = new Dictionary<string, string>();
            // Copied so the Accept and Authorization headers added below do not change
            // Configuration.DefaultHeader.
            var headerParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var formParams = new Dictionary<string, string>();
            var fileParams = new Dictionary<string, FileParameter>();

            string[] contentTypes = { "application/json" };
            var contentType = Configuration.ApiClient.SelectHeaderContentType(contentTypes);

            string[] accepts = { "application/json" };
            var accept = Configuration.ApiClient.SelectHeaderAccept(accepts);
            if (accept != null)
            {
                headerParams.Add("Accept", accept);
            }

            pathParams.Add("format", "json");

            // authentication (basic) required
            if (!String.IsNullOrEmpty(Configuration.Username) && !String.IsNullOrEmpty(Configuration.Password))
            {
                // Basic authentication is added only when both username and password are
                // non-empty, replacing any default Authorization header; the value is Base64 of
                // "username:password".
                headerParams["Authorization"] = "Basic " +
                                                ApiClient.Base64Encode(Configuration.Username + ":" +
                                                                               Configuration.Password);
            }
            // make the HTTP request

            IRestResponse response =
                (IRestResponse)Configuration.ApiClient.CallApi(path,
                    Method.GET, queryParams, null, headerParams, formParams,
                    fileParams, pathParams, contentType);

            // All three requests report errors under the name GetCapabilities; a non-null
            // exception from the factory is thrown instead of returning the response.
            var exception = ExceptionFactory?.Invoke("GetCapabilities", response);
            if (exception != null)
            {
                throw exception;
            }

            return response;
        }
    }
}
