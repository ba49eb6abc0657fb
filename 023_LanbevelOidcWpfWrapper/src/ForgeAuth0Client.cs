/*
 * Runs an authorization-code flow with PKCE against three fixed paths under the configured domain.
 * It uses the options' browser for user interaction and a shared HttpClient for token requests.
 * LoginAsync calls GetAuthCodeAsync, which stores a PKCE pair, state and nonce in fields and opens
 * the authorize page. It then calls GetTokenAsync, which posts the returned code with the stored
 * verifier, so the two must run in that order on one instance. Failures come back as Error text on
 * result objects, while exceptions from the browser or the HTTP send propagate.
 */
using IdentityModel;
using IdentityModel.Client;
using IdentityModel.OidcClient;
using IdentityModel.OidcClient.Browser;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Auth0.OidcClient;

namespace Lanbevel.Oidc.Wpf.Wrapper
{
    internal class ForgeAuth0Client
    {
        public ForgeAuth0Client(Auth0ClientOptions clientOptions)
        {
            _clientOptions = clientOptions;
        }

        public async Task<ForgeLoginResult> LoginAsync(CancellationToken cancellationToken = default)
        {
            var loginResult = new ForgeLoginResult();

            var authCodeResult = await GetAuthCodeAsync();
            if (authCodeResult.IsError)
            {
                loginResult.Error = authCodeResult.Error;
            }
            else
            {
                var tokenResult = await GetTokenAsync(authCodeResult.AuthCode);

                if (tokenResult.IsError)
                {
                    loginResult.Error = tokenResult.Error;
                }
                else
                {
                    loginResult.AccessToken = tokenResult.TokenResponse.AccessToken;
                    loginResult.RefreshToken = tokenResult.TokenResponse.RefreshToken;
                    loginResult.IdentityToken = tokenResult.TokenResponse.IdentityToken;
                    // Expiry is local time now plus ExpiresIn seconds: ExpiresIn 3600 at 10:00
                    // gives 11:00.
                    loginResult.AccessTokenExpiration = DateTime.Now.AddSeconds(tokenResult.TokenResponse.ExpiresIn);
                }
            }

            return loginResult; 
        }

        /// <summary>
        /// Returns only the browser's result type. The logout page must redirect to
        /// PostLogoutRedirectUri for WebView2Browser to report Success; closing the window reports
        /// UserCancel.
        /// </summary>
        public async Task<BrowserResultType> LogoutAsync(bool federated = false, object extraParameters = null,
            CancellationToken cancellationToken = default)
        {
            // A Domain ending in "/" loses it first, so "abc/" and "abc" both give
            // "abc/authentication/v2/logout".
            var authorizeUrl = _clientOptions.Domain.RemoveTrailingSlash() + _logoutEndPoint;

            // ParseQueryString(string.Empty) gives a collection whose ToString URL-encodes each
            // value, so the redirect URI is escaped in the query.
            var ps = HttpUtility.ParseQueryString(string.Empty);
            ps.Add("post_logout_redirect_uri", _clientOptions.PostLogoutRedirectUri);

            var browserOptions= new BrowserOptions(authorizeUrl + "?" + ps.ToString(), _clientOptions.PostLogoutRedirectUri);
            var browserResult = await _clientOptions.Browser.InvokeAsync(browserOptions);

            return browserResult.ResultType;
        }

        /// <summary>
        /// A non-success status yields only ReasonPhrase as Error, and the body is not read. On
        /// success the JSON body is parsed into tokens, and both the raw ExpiresIn and an absolute
        /// local expiry are stored.
        /// </summary>
        public async Task<ForgeRefreshTokenResult> RefreshTokenAsync(string refreshToken, CancellationToken cancellationToken = default)
        {
            var uri = new Uri(_clientOptions.Domain.RemoveTrailingSlash() + _tokenEndPoint);

            var request = new HttpRequestMessage(HttpMethod.Post, uri);
            request.Headers.Accept.Clear();
            request.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));

            var body = new Dictionary<string, string>
            {
                { "client_id", _clientOptions.ClientId },
                { "grant_type", "refresh_token" },
                { "refresh_token", refreshToken},
                { "scope", _clientOptions.Scope}
            };

            request.Content = new FormUrlEncodedContent(body);

            var response = await HttpClientSingleton.Client.SendAsync(request);

            var refreshResult = new ForgeRefreshTokenResult();
            if (!response.IsSuccessStatusCode)
            {
                refreshResult.Error = response.ReasonPhrase;
            }
            else
            {
                var tokenResponse = await ProtocolResponse.FromHttpResponseAsync<TokenResponse>(response);
                refreshResult.AccessToken = tokenResponse.AccessToken;
                refreshResult.RefreshToken = tokenResponse.RefreshToken;
                refreshResult.IdentityToken = tokenResponse.IdentityToken;
                refreshResult.AccessTokenExpiration = DateTime.Now.AddSeconds((double)tokenResponse.ExpiresIn);
                refreshResult.ExpiresIn = tokenResponse.ExpiresIn;
            }

            return refreshResult;
        }

        /// <summary>
        /// A fresh PKCE pair, state and nonce are made on every call and kept in fields, replacing
        /// any earlier attempt's values; GetTokenAsync later reads the verifier.
        /// </summary>
        private async Task<ForgeAuthCodeResult> GetAuthCodeAsync()
        {
            _pkce = new Pkce();
            _pkce.GenerateCode();

            _state = CryptoRandom.CreateUniqueId(32, CryptoRandom.OutputFormat.Base64Url);
            _nonce = CryptoRandom.CreateUniqueId(32, CryptoRandom.OutputFormat.Base64Url);

            var authorizeUrl = _clientOptions.Domain.RemoveTrailingSlash() + _authorizationEndPoint;

            var ps = HttpUtility.ParseQueryString(string.Empty);
            ps.Add("response_type", OidcConstants.ResponseTypes.Code);
            ps.Add("client_id", _clientOptions.ClientId);
            ps.Add("redirect_uri", _clientOptions.RedirectUri);
            ps.Add("scope", _clientOptions.Scope);
            ps.Add("nonce", _nonce);
            // prompt=login asks the server to show the sign-in form even when a session already
            // exists.
            ps.Add("prompt", OidcConstants.PromptModes.Login);
            ps.Add("state", _state);
            ps.Add(OidcConstants.AuthorizeRequest.CodeChallenge, _pkce.CodeChallenge);
            ps.Add(OidcConstants.AuthorizeRequest.CodeChallengeMethod, OidcConstants.CodeChallengeMethods.Sha256);

            // The redirect URI is the browser's end URL; WebView2Browser completes as soon as
            // navigation toward it starts, with that full URL as Response.
            var browserOptions = new BrowserOptions(authorizeUrl + "?" + ps.ToString(), _clientOptions.RedirectUri);
            var browserResult = await _clientOptions.Browser.InvokeAsync(browserOptions);
            var authCodeResult = new ForgeAuthCodeResult();
            // This is checked before the cancel case. WebView2Browser reports a closed window as
            // UserCancel with no Response, so that case lands here as "Authorization failed".
            if (browserResult.Response.IsMissing())
            {
                authCodeResult.Error = "Authorization failed";
            }
            else if (browserResult.ResultType == BrowserResultType.UserCancel)
            {
                authCodeResult.Error = "User cancelled.";
            }
            else
            {
                var uri = new Uri(browserResult.Response);
                var query = HttpUtility.ParseQueryString(uri.Query);
                // An ordinal, exact comparison: a missing state parameter gives null and fails
                // too.
                if (!string.Equals(query.Get("state"), _state, StringComparison.Ordinal))
                {
                    authCodeResult.Error = "Invalid state";
                }
                else
                {
                    // If the redirect has the right state but no code parameter, AuthCode is null
                    // and no Error is set, so LoginAsync goes on to the token request.
                    string code = query.Get("code");
                    authCodeResult.AuthCode = code;
                }
            }

            return authCodeResult;
        }

        /// <summary>
        /// Exchanges the code using the verifier from the last GetAuthCodeAsync; called before it,
        /// _pkce is null and reading CodeVerifier throws.
        /// </summary>
        private async Task<ForgeTokenResult> GetTokenAsync(string authCode)
        {
            var uri = new Uri(_clientOptions.Domain.RemoveTrailingSlash() + _tokenEndPoint);

            var request = new HttpRequestMessage(HttpMethod.Post, uri);
            request.Headers.Accept.Clear();
            request.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));

            var body = new Dictionary<string, string>
            {
                { "grant_type", "authorization_code" },
                { "client_id", _clientOptions.ClientId },
                { "code_verifier", _pkce.CodeVerifier },
                { "code", authCode },
                { "redirect_uri", _clientOptions.RedirectUri},
                { "scope", _clientOptions.Scope}
            };

            request.Content = new FormUrlEncodedContent(body);
            var response = await HttpClientSingleton.Client.SendAsync(request);

            var result = new ForgeTokenResult();
            if (!response.IsSuccessStatusCode)
            {
                result.Error = response.ReasonPhrase;
            }
            else
            {
                result.TokenResponse = await ProtocolResponse.FromHttpResponseAsync<TokenResponse>(response);
            }

            return result;
        }

        /// <summary>
        /// Paths appended to the trimmed Domain for the authorize, token and logout steps.
        /// </summary>
        private const string _authorizationEndPoint = "/authentication/v2/authorize";
        private const string _tokenEndPoint = "/authentication/v2/token";
        private const string _logoutEndPoint = "/authentication/v2/logout";
        private Auth0ClientOptions _clientOptions;
        private string _state;
        private string _nonce;
        private Pkce _pkce;
    }

    /// <summary>
    /// A single HttpClient, created once per AppDomain and reused by every token and refresh
    /// request.
    /// </summary>
    internal static class HttpClientSingleton
    {
        public static HttpClient Client = new HttpClient();
    }

    internal class Pkce
    {
        public string CodeVerifier { get; set;  }
        public string CodeChallenge { get; set; }

        /// <summary>
        /// The verifier is 32 random bytes in Base64Url. The challenge is the Base64Url form of the
        /// SHA-256 hash of the verifier's UTF-8 bytes, matching the S256 method sent in the
        /// authorize query.
        /// </summary>
        public void GenerateCode()
        {
            CodeVerifier = CryptoRandom.CreateUniqueId(32, CryptoRandom.OutputFormat.Base64Url);

            using (var sha256 = System.Security.Cryptography.SHA256.Create())
            {
                var challengeBytes = sha256.ComputeHash(System.Text.Encoding.UTF8.GetBytes(CodeVerifier));
                CodeChallenge = Base64Url.Encode(challengeBytes);
            }
        }
    }
}
