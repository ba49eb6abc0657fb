using System.Net;
using System.Runtime.Serialization;

namespace MarketplaceContentManagement.Models
{
    /// <summary>
    /// A data contract for an API response
    /// </summary>
    [DataContract]
    public class ApiResponse
    {
        /// <summary>
        /// Serialized response
        /// </summary>
        [DataMember(Name = "body")]
        public string Body { get; set; }

        /// <summary>
        /// Response headers
        /// </summary>
        [DataMember(Name = "headers")]
        public Headers Headers { get; set; }

        /// <summary>
        /// Is the response encoded in base64?
        /// </summary>
        [DataMember(Name = "isBase64Encoded")]
        public bool? IsBase64Encoded { get; set; }

        /// <summary>
        /// API response status codes
        /// </summary>
        [DataMember(Name = "statusCode")]
        public HttpStatusCode? StatusCode { get; set; }
    }

    /// <summary>
    /// Represents HTTP headers
    /// </summary>
    [DataContract(Name = "headers")]
    public class Headers
    {
        ///<summary>
        ///The HTTP content type.
        ///</summary>
        [DataMember(Name = "Content-Type")]
        public string ContentType { get; set; }
    }
}
