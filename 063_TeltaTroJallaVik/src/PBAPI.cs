/*
 * Obtains an OAuth bearer token through the client-credentials grant, using a key and secret read
 * from the local machine. The AccessToken getter loads the credentials once into the private
 * APIKey and Secret properties, trying the local-machine registry first and machine-level
 * environment variables second. It then posts a token request on every read. Failures reading
 * credentials and web errors from the token endpoint are both rethrown as PBAPIException, the
 * latter carrying the parsed error body.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Net;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;

namespace TeltaTro.JallaVik
{
    /// <summary>
    /// Version constants; the first three also form the registry path searched for credentials, and
    /// Revision takes no part in it.
    /// </summary>
    internal class AssemblyVersionInfo
    {
        public const string MajorVersion = "19";
        public const string MinorVersion = "0";
        public const string BuildNumber = "27";
        public const string Revision = "0";
    }

    public class PBAPI
    {

        /// <summary>
        /// Cached credentials; an empty string marks them as not yet loaded, and the readers reset
        /// them to empty on failure so the next AccessToken read tries again.
        /// </summary>
        private string APIKey { get; set; } = string.Empty;
        private string Secret { get; set; } = string.Empty;

        /// <summary>
        /// Each read sends a new token request; only the credentials are cached between reads.
        /// </summary>
        public string AccessToken
        {
            get
            {
                if (APIKey == string.Empty || Secret == string.Empty)
                    ReadAPIKeyAndSecret();
                return GetAuthorizationToken();
            }
        }


        /// <summary>
        /// Exceptions from either source, such as a registry access error or a value that is not a
        /// string, are wrapped as PBAPIException with status 500 and the original message.
        /// </summary>
        private bool ReadAPIKeyAndSecret()
        {
            bool found_keys = false;

            try
            {
                found_keys = readAPIKeyAndSecretFromRegistry();
                if (!found_keys)
                    found_keys = readAPIKeyAndSecretFromPathEnviroment();
            }
            catch (Exception e)
            {
                throw new PBAPIException(HttpStatusCode.InternalServerError, "Couldn't read user credentials.", e.Message);
            }
            return found_keys;
        }


        private bool readAPIKeyAndSecretFromRegistry()
        {
            string keyPath = "";

            // The key path follows the assembly version constants, so changing them moves where
            // credentials are read, e.g. version 19.0.27 reads SOFTWARE\TeltaTro\MapXtreme\19.0.27.
            keyPath = string.Format(@"SOFTWARE\TeltaTro\MapXtreme\{0}.{1}.{2}",
                AssemblyVersionInfo.MajorVersion,
                AssemblyVersionInfo.MinorVersion,
                AssemblyVersionInfo.BuildNumber);

            // OpenSubKey returns null when the key is absent, leaving the fields unchanged;
            // GetValue returns null for a missing value, which the checks below turn into empty.
            using (RegistryKey API_Key = Registry.LocalMachine.OpenSubKey(keyPath))
            {
                if (API_Key != null)
                {
                    APIKey = (String)API_Key.GetValue(@"PBAPI_Key");
                    Secret = (String)API_Key.GetValue(@"PBAPI_Secret");
                }
            }
            // Key and secret must both be non-empty for success; if only the key is found here,
            // the environment fallback then overwrites both.
            if (APIKey == null || APIKey == string.Empty || APIKey.Length == 0)
            {
                APIKey = string.Empty;
                return false;
            }
            if (Secret == null || Secret == string.Empty || Secret.Length == 0)
            {
                Secret = string.Empty;
                return false;
            }
            return true;
        }




        private bool readAPIKeyAndSecretFromPathEnviroment()
        {

            // Only machine-scope variables are read, not user or process ones, and both fields are
            // overwritten even when only one variable exists.
            APIKey = System.Environment.GetEnvironmentVariable("PBAPI_Key", System.EnvironmentVariableTarget.Machine);
            Secret = System.Environment.GetEnvironmentVariable("PBAPI_Secret", System.EnvironmentVariableTarget.Machine);
            if (APIKey == null || APIKey == string.Empty || APIKey.Length == 0)
            {
                APIKey = string.Empty;
                return false;
            }
            if (Secret == null || Secret == string.Empty || Secret.Length == 0)
            {
                Secret = string.Empty;
                return false;
            }
            return true;
        }


        private string GetAuthorizationToken()
        {
            string _AuthorizationToken = string.Empty;
            // The appSetting "PBAPI.TokenUrl" points the request at another token endpoint.
            var request = (HttpWebRequest)WebRequest.Create(System.Configuration.ConfigurationManager.AppSettings["PBAPI.TokenUrl"] ?? "https://api.pitneybowes.com/oauth/token");

            string data = string.Format("grant_type=client_credentials");
            var contentType = "application/x-www-form-urlencoded";

            request.Method = "POST";
            request.ContentLength = 0;
            request.ContentType = contentType;
            
            UTF8Encoding encoding = new System.Text.UTF8Encoding();

            // The body is plain ASCII, so the ISO-8859-1 bytes match its characters: 29 bytes for
            // grant_type=client_credentials.
            byte[] postData = Encoding.GetEncoding("iso-8859-1").GetBytes(data);

            request.ContentLength = postData.Length;
            // HTTP Basic credentials: key "k" and secret "s" give "k:s", Base64 "azpz", so the
            // header is "Basic azpz".
            var MIVerAuth = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(APIKey + ":" + Secret));
            WebHeaderCollection myWebHeaderCollection = new WebHeaderCollection();
            myWebHeaderCollection.Add(HttpRequestHeader.Authorization, MIVerAuth);
            // Replacing the whole header collection drops any headers set before, so Content-Type is
            // set again afterwards; Content-Length is a request property and is kept.
            request.Headers = myWebHeaderCollection;
            request.ContentType = contentType;

            try
            {
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(postData, 0, postData.Length);
                }
                // Only WebException is translated; a malformed JSON body makes ReadObject throw a
                // SerializationException that propagates unchanged.
                using (WebResponse response = request.GetResponse())
                {
                    DataContractJsonSerializer responseObj = new DataContractJsonSerializer(typeof(MitevexAccessToken));
                    MitevexAccessToken token = (MitevexAccessToken)responseObj.ReadObject(response.GetResponseStream());
                    // Null if the response JSON has no access_token field.
                    _AuthorizationToken = token.access_token;
                }
            }
            catch (WebException e)
            {
                throw new PBAPIException(e);
            }
            return _AuthorizationToken;
        }


        /// <summary>
        /// JSON shape of the token response; property names are the JSON keys as written, and only
        /// access_token is used.
        /// </summary>
        [DataContract]
        class MitevexAccessToken
        {
            [DataMember]
            public string access_token { get; set; }
            [DataMember]
            public string tokenType { get; set; }
            [DataMember]
            public string issuedAt { get; set; }
            [DataMember]
            public string expiresIn { get; set; }
            [DataMember]
            public string clientID { get; set; }
            [DataMember]
            public string org { get; set; }
        }
    }
}
