// Stand-in for the client layer of the cloud API client SDK that 028's usings name (not served):
// configuration, the REST call over RestSharp 106, JSON reading, the error factory and the response.
// Only the members that 028 calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using RestSharp;

namespace com.precisely.apis.Client
{
    /// <summary>Turns a raw response into the exception to throw, or null to let it through.</summary>
    public delegate Exception ExceptionFactory(string methodName, IRestResponse response);

    /// <summary>Error of an API call; ErrorCode is the HTTP status (0 when no answer came).</summary>
    public class ApiException : Exception
    {
        public ApiException(int errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }

        public int ErrorCode { get; }
    }

    public class ApiResponse<T>
    {
        public ApiResponse(int statusCode, IDictionary<string, string> headers, T data)
        {
            StatusCode = statusCode;
            Headers = headers;
            Data = data;
        }

        public int StatusCode { get; }

        public IDictionary<string, string> Headers { get; }

        public T Data { get; }
    }

    public interface IApiAccessor
    {
        Configuration Configuration { get; set; }
    }

    public class Configuration
    {
        /// <summary>Errors are HTTP statuses of 400 and above, or no answer at all; the message carries the body.</summary>
        public static readonly ExceptionFactory DefaultExceptionFactory = (methodName, response) =>
        {
            var status = (int)response.StatusCode;
            if (status >= 400)
                return new ApiException(status, $"Error calling {methodName}: {response.Content}");
            if (status == 0)
                return new ApiException(status, $"Error calling {methodName}: {response.ErrorMessage}");
            return null;
        };

        public Configuration(ApiClient apiClient)
        {
            ApiClient = apiClient;
        }

        public ApiClient ApiClient { get; }

        public Dictionary<string, string> DefaultHeader { get; } = new Dictionary<string, string>();

        public string Username { get; set; }

        public string Password { get; set; }

        /// <summary>Bearer token that the cloud calls send.</summary>
        public string AccessToken { get; set; }

        /// <summary>Request timeout in milliseconds.</summary>
        public int Timeout
        {
            get => ApiClient.RestClient.Timeout;
            set => ApiClient.RestClient.Timeout = value;
        }
    }

    public class ApiClient
    {
        /// <summary>A client whose address the caller sets on RestClient before each call.</summary>
        public ApiClient()
        {
            RestClient = new RestClient();
        }

        public ApiClient(string basePath)
        {
            RestClient = new RestClient(basePath);
        }

        /// <param name="basePath">the address every call starts from</param>
        /// <param name="oAuthTokenUrl">the token endpoint; no call in the tree asks this client for a token</param>
        public ApiClient(string basePath, string oAuthTokenUrl) : this(basePath)
        {
        }

        public RestClient RestClient { get; }

        public Configuration Configuration { get; set; }

        public object CallApi(string path, Method method, Dictionary<string, string> queryParams, object postBody,
            Dictionary<string, string> headerParams, Dictionary<string, string> formParams,
            Dictionary<string, FileParameter> fileParams, Dictionary<string, string> pathParams, string contentType)
        {
            var request = new RestRequest(path, method);
            foreach (var param in pathParams) request.AddUrlSegment(param.Key, param.Value);
            foreach (var param in headerParams) request.AddHeader(param.Key, param.Value);
            foreach (var param in queryParams) request.AddQueryParameter(param.Key, param.Value);
            foreach (var param in formParams) request.AddParameter(param.Key, param.Value);
            foreach (var param in fileParams) request.Files.Add(param.Value);
            if (postBody != null)
                request.AddParameter(contentType, postBody is string text ? text : JsonConvert.SerializeObject(postBody), ParameterType.RequestBody);
            return RestClient.Execute(request);
        }

        public object Deserialize(IRestResponse response, Type type)
        {
            if (type == typeof(string)) return response.Content;
            return JsonConvert.DeserializeObject(response.Content, type);
        }

        public string ParameterToString(object obj)
        {
            return Convert.ToString(obj, CultureInfo.InvariantCulture);
        }

        /// <summary>JSON when offered, else the first type, or null when none is offered.</summary>
        public string SelectHeaderContentType(string[] contentTypes)
        {
            if (contentTypes.Length == 0) return null;
            return contentTypes.FirstOrDefault(t => t.Equals("application/json", StringComparison.OrdinalIgnoreCase)) ?? contentTypes[0];
        }

        public string SelectHeaderAccept(string[] accepts)
        {
            if (accepts.Length == 0) return null;
            return accepts.Contains("application/json", StringComparer.OrdinalIgnoreCase) ? "application/json" : string.Join(",", accepts);
        }

        public static string Base64Encode(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }
    }
}
