// Stand-in for the Auth0 sign-in client (Auth0.OidcClient, not served): a sign-in service is not
// rebuilt. This plain client hands each call to the served IdentityModel.OidcClient, with the
// provider found by OpenID Connect discovery at the configured domain.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IdentityModel.OidcClient;
using IdentityModel.OidcClient.Browser;
using IdentityModel.OidcClient.Results;

namespace Auth0.OidcClient
{
    public class Auth0ClientOptions
    {
        /// <summary>The sign-in service's host name, or its address with a scheme.</summary>
        public string Domain { get; set; }

        public string ClientId { get; set; }

        public string RedirectUri { get; set; }

        public string PostLogoutRedirectUri { get; set; }

        public string Scope { get; set; }

        public IBrowser Browser { get; set; }
    }

    public class Auth0Client
    {
        private readonly Auth0ClientOptions _options;
        private readonly IdentityModel.OidcClient.OidcClient _client;

        public Auth0Client(Auth0ClientOptions options)
        {
            _options = options;
            _client = new IdentityModel.OidcClient.OidcClient(new OidcClientOptions
            {
                Authority = options.Domain.Contains("://") ? options.Domain : "https://" + options.Domain,
                ClientId = options.ClientId,
                RedirectUri = options.RedirectUri,
                PostLogoutRedirectUri = options.PostLogoutRedirectUri,
                Scope = options.Scope,
                Browser = options.Browser
            });
        }

        /// <param name="extraParameters">an object whose properties are sent with the sign-in request</param>
        public Task<LoginResult> LoginAsync(object extraParameters = null)
        {
            return _client.LoginAsync(new LoginRequest { FrontChannelExtraParameters = ToDictionary(extraParameters) });
        }

        /// <summary>Opens the sign-out page in the browser and reports how the browser ended.</summary>
        public async Task<BrowserResultType> LogoutAsync()
        {
            var url = await _client.PrepareLogoutAsync(new LogoutRequest());
            var result = await _options.Browser.InvokeAsync(new BrowserOptions(url, _options.PostLogoutRedirectUri));
            return result.ResultType;
        }

        public Task<RefreshTokenResult> RefreshTokenAsync(string refreshToken, object extraParameters = null)
        {
            return _client.RefreshTokenAsync(refreshToken, ToDictionary(extraParameters));
        }

        private static IDictionary<string, string> ToDictionary(object parameters)
        {
            return parameters?.GetType().GetProperties()
                .ToDictionary(p => p.Name, p => Convert.ToString(p.GetValue(parameters)));
        }
    }
}
