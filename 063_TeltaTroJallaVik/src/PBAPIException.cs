/*
 * Exception raised for failed calls to the web API, holding the HTTP status, its description and
 * any error entries the server returned. It is built either directly from a status and message or
 * from a WebException. In the second case the response body is parsed by media type: JSON through
 * the APIErrorInternal data contract, XML by walking namespaced error elements. Both paths fill
 * innerErrors with Error objects.
 */
using System;
using System.IO;
using System.Net;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Xml;
using System.Xml.Linq;
using System.Linq;
using System.Collections.Generic;

namespace TeltaTro.JallaVik
{
    public class PBAPIException : Exception
    {
        public PBAPIException(HttpStatusCode statusCode, string statusDescription, String message)
            : base(message)
        {
            StatusCode = statusCode;
            this.StatusDescription = statusDescription;
        }

        public HttpStatusCode StatusCode { get; set; }

        public string StatusDescription { get; set; } = null;

        public List<Error> innerErrors { get; set; } = null;

        internal string ResponseValue { get; }


        /// <summary>
        /// Without a response, such as on a connection failure, only the message is set and
        /// StatusCode stays at its default of 0; bodies of any other media type leave innerErrors
        /// null.
        /// </summary>
        public PBAPIException(WebException e) : base(e.Message)
        {
            WebResponse innerResponse = e.Response;
            if (innerResponse == null)
                return;
            StatusCode = ((HttpWebResponse)(e.Response)).StatusCode;
            StatusDescription = ((HttpWebResponse)(e.Response)).StatusDescription;
            // Content type is compared on its media type only, ignoring parameters such as charset.
            string mediaType = (innerResponse.ContentType ?? "").Split(';')[0].Trim();
            if (mediaType == "application/json")
            {
                APIErrorInternal apiError = null;
                DataContractJsonSerializer responseObj = new DataContractJsonSerializer(typeof(APIErrorInternal));
                apiError = (TeltaTro.JallaVik.APIErrorInternal)responseObj.ReadObject(innerResponse.GetResponseStream());
                innerErrors = apiError.Errors;
            }
            else if (mediaType == "application/xml")
            {
                XmlDocument xmlDoc = new XmlDocument();
                using (Stream s = innerResponse.GetResponseStream())
                {
                    if (s != null)
                    {
                        using (StreamReader sr = new StreamReader(s))
                        {
                            ResponseValue = sr.ReadToEnd();
                        }
                    }
                }
                
                // Direct error children of the root in ErrorSchema's namespace become entries;
                // First throws if an error lacks errorCode or errorDescription.
                innerErrors = new List<Error>();
                var errors = XDocument.Parse(ResponseValue).Root.Elements(ErrorSchema + "error").ToList();
                foreach (var error in errors)
                {
                    string errorCode = error.Descendants(ErrorSchema + @"errorCode").First().Value;
                    string errorDescription = error.Descendants(ErrorSchema + @"errorDescription").First().Value;
                    innerErrors.Add(new Error(errorCode, errorDescription));
                }
            }
        }

        /// <summary>
        /// Namespace in the braced form XName expects, so adding a local name such as "error"
        /// yields a qualified element name.
        /// </summary>
        private static string ErrorSchema = @"{https://developer2.pitneybowes.com/schema/location-intelligence/v1}";
    }

    /// <summary>
    /// Top-level JSON object whose "errors" array lists the individual errors.
    /// </summary>
    [DataContract]
    internal class APIErrorInternal
    {
        [DataMember(Name = "errors")]
        public List<Error> Errors { get; set; }
    }

    [DataContract]
    public class Error
    {

        [DataMember(Name = "errorCode")]
        public string Code { get; set; }
        [DataMember(Name = "errorDescription")]
        public string Description { get; set; }
        /// <summary>
        /// The JSON serializer fills instances without calling this constructor; the XML path uses
        /// it.
        /// </summary>
        public Error(string code, string desc) {
            Code = code; Description = desc;
        }
    }

}
