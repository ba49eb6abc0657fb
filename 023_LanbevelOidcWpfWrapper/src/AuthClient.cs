/*
 * Gives a desktop caller blocking OIDC calls. The constructor builds one Auth0ClientOptions and
 * requires a WebView2 browser. The Set methods change those options, or the audience and brand
 * values that are read at the next call. Login and Logout each show an AuthHostWindow on a new STA
 * thread and wait for it to close, while RefreshToken calls the client directly. UseForgeAuth
 * selects ForgeAuth0Client instead of Auth0Client for every call.
 */
using System;
using System.Threading;
using System.Windows;
using Auth0.OidcClient;
using IdentityModel.OidcClient;
using IdentityModel.OidcClient.Browser;
using Lanbevel.Oidc.Wpf.Wrapper.Helpers;

namespace Lanbevel.Oidc.Wpf.Wrapper
{
    public class AuthClient
    {
        /// <summary>
        /// Shared by every window and client this instance creates; the Set methods change it in
        /// place, so changes reach only later calls.
        /// </summary>
        private Auth0ClientOptions _clientOptions;
        private string _audience;
        private string _brand;

        /// <summary>
        /// Passed to each AuthHostWindow and read by RefreshToken; when true, audience and brand
        /// are never sent.
        /// </summary>
        public bool UseForgeAuth { get; set; }

        static AuthClient()
        {
            // Registered once per AppDomain. When the runtime cannot bind one of these three
            // names, for example because a different version is requested, the handler returns the
            // copy this assembly was built against; any other name returns null and fails as
            // usual.
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
            {
                var name = new System.Reflection.AssemblyName(args.Name).Name;
                switch (name)
                {
                    case "System.Runtime.CompilerServices.Unsafe":
                        return typeof(System.Runtime.CompilerServices.Unsafe).Assembly; 
                    case "System.Text.Encodings.Web":
                        return typeof(System.Text.Encodings.Web.TextEncoder).Assembly;
                    case "System.Text.Json":
                        return typeof(System.Text.Json.JsonSerializer).Assembly;
                    default:
                        return null;
                }
            };
        }

        private IntPtr _parentWnd = IntPtr.Zero;

        public AuthClient(string domain, string clientId, string redirectUri)
        {
            // ServicePointManager is static, so this sets the protocol for the whole AppDomain,
            // not only for this client.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

            _clientOptions = new Auth0ClientOptions { Domain = domain, ClientId = clientId, 
                RedirectUri = redirectUri, PostLogoutRedirectUri = redirectUri };

            // An empty version string means no runtime, and GetWebView2Version also returns empty
            // when its lookup throws. Then an error box is shown and the constructor throws, so
            // every instance has a WebView2Browser.
            if (!string.IsNullOrEmpty(WebView2Browser.GetWebView2Version()))
            {
                _clientOptions.Browser = new WebView2Browser("Authenticating...", 1024, 768);
                return;
            }
            System.Windows.MessageBox.Show("Cannot proceed. Info360 login requires the" +
                " WebView2 Runtime. Please download and install it.", "WebView2 Runtime Required",
                MessageBoxButton.OK, MessageBoxImage.Error);
            throw new ApplicationException("WebView2 Runtime Required");
        }

        public void SetAudience(string audience) { _audience = audience; }
        public void SetBrand(string brand) { _brand = brand; }
        public void SetScope(string scope) { _clientOptions.Scope = scope; }
        public void SetPostLogoutRedirectUri(string postLogoutRedirectUri) { _clientOptions.PostLogoutRedirectUri = postLogoutRedirectUri; }
        public void SetParentWnd(IntPtr parentWnd) { _parentWnd = parentWnd; }

        /// <summary>
        /// Blocks the caller until the window closes. WPF windows need an STA thread, and response
        /// is read only after Join. An exception while building or showing the window becomes an
        /// error response carrying its message; a window that closes without a result gives its
        /// default IsError response.
        /// </summary>
        public AuthLoginResponse Login()
        {
            AuthLoginResponse response = null;
            bool bOK = true;

            Thread thread = new Thread(() =>
            {
                try
                {
                    var window = new AuthHostWindow(AuthRequestType.Login, _clientOptions, GetExtraParameters(), _parentWnd);
                    window.UseForgeAuth = UseForgeAuth;
                    window.ShowDialog();
                    response = window.LoginResponse;
                }
                catch (Exception ex)
                {
                    response = new AuthLoginResponse();
                    response.IsError = true;
                    response.Error = ex.Message;
                    bOK = false;
                }
            });
            if (bOK)
            {
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                thread.Join();
            }
            return response;
        }

        /// <summary>
        /// Same threading as Login; any exception is dropped and the result stays UnknownError.
        /// </summary>
        public AuthLogoutResult Logout()
        {
            var response = AuthLogoutResult.UnknownError;

            Thread thread = new Thread(() =>
            {
                try
                {
                    var window = new AuthHostWindow(AuthRequestType.Logout, _clientOptions, GetExtraParameters(), _parentWnd);
                    window.UseForgeAuth = UseForgeAuth;
                    window.ShowDialog();
                    response = window.LogoutResponse;
                }
                catch { /* do nothing */ }
            });

            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();

            return response;
        }

        /// <summary>
        /// Needs no window and blocks until the request ends; GetResult rethrows the client's own
        /// exception rather than an AggregateException.
        /// </summary>
        public AuthRefreshTokenResponse RefreshToken(string refreshToken)
        {
            AuthRefreshTokenResponse response;

            if (UseForgeAuth)
            {
                var client = new ForgeAuth0Client(_clientOptions);
                var result = client.RefreshTokenAsync(refreshToken).ConfigureAwait(false).GetAwaiter().GetResult();

                response = result.ToRefreshTokenResponse(); 
            }
            else
            {
                var client = new Auth0Client(_clientOptions);
                var result = client.RefreshTokenAsync(refreshToken, GetExtraParameters()).ConfigureAwait(false).GetAwaiter().GetResult();

                response = result.ToRefreshTokenResponse();
            }

            return response;
        }

        /// <summary>
        /// Returns null when both values are null or empty, so nothing extra is sent; otherwise
        /// both go out, e.g. audience "a" alone gives { audience = "a", brand = null }.
        /// </summary>
        private object GetExtraParameters()
        {
            if (string.IsNullOrEmpty(_audience) && string.IsNullOrEmpty(_brand)) return null;
            return new { audience = _audience, brand = _brand };
        }
    }
}
