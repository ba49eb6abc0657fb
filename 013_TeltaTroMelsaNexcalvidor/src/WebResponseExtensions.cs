using System.Net;
using System.Runtime.Serialization.Json;
using TeltaTro.MelsaNex.calvidor;

namespace TeltaTro.MelsaNex
{
    /// <summary>
    /// Reads a response of the credential manager as JSON, in the call form its users write
    /// (response.GetJsonResponse&lt;T&gt;()).
    /// </summary>
    public static class WebResponseExtensions
    {
        public static T GetJsonResponse<T>(this WebResponse response, DataContractJsonSerializerSettings dataContractJsonSerializerSettings = null)
            where T : class
        {
            return JsonRequestFactory.GetJsonResponse<T>(response, dataContractJsonSerializerSettings);
        }
    }
}
