using System;
using System.Net;
using System.Collections.Specialized;
using TeltaTro.Geometry;

namespace TeltaTro.Wms 
{
    /// <summary>
    /// One request of a single type, Capabilities, Map or FeatureInfo, fixed at construction along
    /// with the version.
    /// </summary>
    public class WmsRequest 
    {
        public WmsRequest(string version):this(RequestType.Capabilities, version) {}

        public WmsRequest(WmsMapRequest mapRequest, string version):this(RequestType.Map, version) 
        {
            if (mapRequest == null)
                throw new ArgumentNullException("mapRequest");
            _mapRequest = mapRequest;
        }

        public WmsRequest(WmsFeatureInfoRequest featureInfoRequest, string version):this(RequestType.FeatureInfo, version) 
        {        
            if (featureInfoRequest == null)
                throw new ArgumentNullException("featureInfoRequest");
            _featureInfoRequest = featureInfoRequest;
        }
        
        private RequestType _requestType;
        private string _version;
        /// <summary>
        /// Replaced in the constructor with the default for the request's version.
        /// </summary>
        private string _exceptionType = WMSExceptions.Version110;
        private WmsMapRequest _mapRequest;
        private WmsFeatureInfoRequest _featureInfoRequest;
        private NameValueCollection _userDefinedParameters;
        private string _format;
        private NetworkCredential _credentials;
        /// <summary>
        /// 120000 ms is two minutes; it is passed to authentication in whole seconds.
        /// </summary>
        private int _authenticationRequestTimeoutMSec = 120000;
        private String _authenticationType = "Basic";
        private bool _promptForCredentials = true;
        
        private WmsRequest(RequestType requestType, string version)
        {
            _requestType = requestType;
            _version = version;
            // Default exception type depends upon version.
            _exceptionType = DefaultWmsExceptionType(_version);
        }

        public RequestType RequestType
        {
            get { return _requestType;  }
        }

        /// <summary>
        /// Gets/Sets the Exception Type 
        /// </summary>
        public string ExceptionType
        {
            get { return _exceptionType; }
            set { _exceptionType = value;  }
        }

        /// <summary>
        /// Gets the Version of the WMS Server.
        /// </summary>
        public string Version
        {
            get { return _version;  }
        }

        /// <summary>
        /// Gets/Set the user defined parameters to send to the Server.
        /// </summary>
        public NameValueCollection UserDefinedParameters
        {
            get { return _userDefinedParameters; }
            set { _userDefinedParameters = value; }
        }
        
        /// <summary>
        /// Gets/Set the credentials to use with this WMS Server.
        /// </summary>
        public NetworkCredential Credentials
        {
            get { return _credentials; }
            set { _credentials = value; }
        }
        
        /// <summary>
        /// Milliseconds to wait for a userinput 401 prompt.
        /// </summary>
        public int AuthenticationTimeoutMSec
        {
            get { return _authenticationRequestTimeoutMSec; }
            set { _authenticationRequestTimeoutMSec = value; }
        }

        /// <summary>
        /// Sets the expected authentication type for the WMS Server that will be used in the
        /// 401 challenge/response.
        /// <para/>
        /// The supported values are 'Basic', 'Digest' and 'NTLM'.
        /// </summary>
        public String AuthenticationType
        {
            get { return _authenticationType; }
            set 
            {
                if (String.IsNullOrEmpty(value))
                    throw new ArgumentNullException("AuthenticationType");
                _authenticationType = value; 
            }
        }
        
        /// <summary>
        /// If set to true, will prompt for credentials.
        /// </summary>
        public bool PromptForCredentials
        {
            get { return _promptForCredentials; }
            set { _promptForCredentials = value; }
        }

        /// <summary>
        /// Reads keys named "authentication.username", "password", "type", "timeout" and
        /// "promptforcredentials", ignoring letter case; blank or unparsable values are skipped and
        /// the current setting kept.
        /// </summary>
        public void SetNetworkCredentialsFromUserDefinedParameters()
        {
            // Set created userdefinedparameters from key value pairs
            if (_userDefinedParameters != null)
            {
                string username = null;
                string password = null;

                foreach (String key in _userDefinedParameters)
                {
                    if (key.ToLowerInvariant().StartsWith("authentication.", StringComparison.Ordinal))
                    {
                        // Only the text between the first and second dot is used as the subkey.
                        string subkey = key.ToLowerInvariant().Split('.')[1];
                        if (!String.IsNullOrEmpty(subkey))
                        {
                            switch (subkey)
                            {
                                case "username":
                                    username = _userDefinedParameters.Get(key);
                                    break;
                                case "password":
                                    password = _userDefinedParameters.Get(key);
                                    break;
                                case "type":
                                    string type = _userDefinedParameters.Get(key);
                                    if (string.IsNullOrEmpty(type)) // skip blanks
                                        break;
                                    _authenticationType = type;
                                    break;
                                case "timeout":
                                    int authTimeout;
                                    if (!Int32.TryParse(_userDefinedParameters.Get(key), out authTimeout))
                                        break;
                                    AuthenticationTimeoutMSec = authTimeout;
                                    break;
                                case "promptforcredentials":
                                    bool promptForCredentials;
                                    if (Boolean.TryParse(_userDefinedParameters.Get(key), out promptForCredentials))
                                        PromptForCredentials = promptForCredentials;
                                    break;
                            }
                        }
                    }
                }

                // Credentials are set when either the user name or the password is present, so one
                // may be null.
                if (!String.IsNullOrEmpty(username) || !String.IsNullOrEmpty(password))
                    doSetNetworkCredentials(username, password);
            }
        }

        /// <summary>
        /// Sets the credentials to use with this WMS Server.
        /// </summary>
        /// <param name="userName">User name</param>
        /// <param name="userPassword">Password</param>
        /// <param name="authenticationType">Optional, can be 'basic', 'ntlm' or 'digest'</param>
        public void SetNetworkCredentials(String userName, String userPassword, String authenticationType = null)
        {
            // At least one of user name or password is required.
            if (String.IsNullOrEmpty(userName) && String.IsNullOrEmpty(userPassword))
                throw new InvalidOperationException(WmsResourceManager.GetString("SetCredentialsMissingUsernamePassword"));

            doSetNetworkCredentials(userName, userPassword);
            if (!String.IsNullOrEmpty(authenticationType))
                _authenticationType = authenticationType;
        }

        private void doSetNetworkCredentials(String userName, String userPassword)
        {
            // An existing NetworkCredential is updated in place, so anyone holding it sees the new
            // values.
            if (_credentials == null)
            {
                _credentials = new NetworkCredential(userName, userPassword);
                return;
            }

            _credentials.UserName = userName;
            _credentials.Password = userPassword;
        }

        /// <summary>
        /// Gets/Set the Image Format.
        /// </summary>
        public string Format
        {
            get { return _format; }
            set { _format = value; }
        }

        /// <summary>
        /// Returns the default exception type for the given WMS version.
        /// </summary>
        /// <param name="version">Wms service version</param>
        /// <returns>The exception type that should be requested from this service</returns>
        public static string DefaultWmsExceptionType(string version)
        {
            // Default exception type depends upon version.
            return Common.DefaultWmsExceptionType(version);
        }

        /// <summary>
        /// Gets the WmsMapRequest associated with this WmsRequest.
        /// </summary>
        public WmsMapRequest MapRequest
        {
            get 
            { 
                // Reading this on a request of another type throws; GetMap relies on that to
                // reject the wrong request type.
                if (!_requestType.Equals(RequestType.Map))
                    throw new InvalidOperationException(WmsResourceManager.GetString("InvalidPropertyForRequestType"));
                
                return _mapRequest;
            }
        }

        /// <summary>
        /// Gets the WmsFeatureInfoRequest associated with this WmsRequest.
        /// </summary>
        public WmsFeatureInfoRequest FeatureInfoRequest
        {
            get 
            {
                if (!_requestType.Equals(RequestType.FeatureInfo))
                    throw new InvalidOperationException(WmsResourceManager.GetString("InvalidPropertyForRequestType"));

                return _featureInfoRequest;
            }
        }

        /// <summary>
        /// Throws ArgumentNullException if the parameter is null.
        /// </summary>
        /// <param name="param">Parameter being checked.</param>
        /// <param name="paramName">Name of the parameter.</param>
        public static void ValidateRequiredParameter(object param, string paramName) 
        {
            if (param == null) 
            {
                throw new ArgumentNullException(String.Format(WmsResourceManager.GetString("NullParameter"), paramName));
            }
        }
    }
}
