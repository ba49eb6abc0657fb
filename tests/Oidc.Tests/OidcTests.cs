using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Auth0.OidcClient;
using IdentityModel.OidcClient.Browser;
using Lanbevel.Oidc.Wpf.Wrapper;
using Lanbevel.Oidc.Wpf.Wrapper.Helpers;
using Xunit;

namespace Oidc.Tests
{
    public class OidcTests
    {
        [Fact]
        public void TokenDetailsAreSavedEncryptedAndLoadedBack()
        {
            var file = Path.Combine(Path.GetTempPath(), "oidc-tokens-" + Guid.NewGuid().ToString("N") + ".dat");
            try
            {
                var details = new AuthTokenDetails { AccessToken = "access-1", IdentityToken = "id-1", RefreshToken = "refresh-1", AccesessTokenExpirationUtc = "2030-01-02T03:04:05.000Z" };
                TokenDetailsHelper.SaveTokenDetails(file, details, "salt");
                Assert.DoesNotContain("access-1", Encoding.UTF8.GetString(Convert.FromBase64String(File.ReadAllText(file))));
                var loaded = TokenDetailsHelper.LoadTokenDetails(file, "salt");
                Assert.Equal(TokenDetailsHelper.ToJson(details), TokenDetailsHelper.ToJson(loaded));

                // A refreshed token is saved over the first one.
                details.AccessToken = "access-2";
                TokenDetailsHelper.SaveTokenDetails(file, details, "salt");
                Assert.Equal("access-2", TokenDetailsHelper.LoadTokenDetails(file, "salt").AccessToken);

                // The salt is part of the key: another salt cannot read the file.
                Assert.ThrowsAny<CryptographicException>(() => TokenDetailsHelper.LoadTokenDetails(file, "other"));
            }
            finally
            {
                TokenDetailsHelper.ReleaseTokenFileAccess();
                File.Delete(file);
            }
        }
    
        /// <summary>
        /// Login as the sign-in window runs it once loaded (AuthHostWindow.Window_Loaded, which WPF
        /// cannot show here): the Auth0 client with the wrapper's options and extra parameters, its
        /// result mapped by TokenResponseHelper.
        /// </summary>
        [Fact]
        public void LoginReachesTheSignInServiceWithTheWrappersOptions()
        {
            const string domain = "http://127.0.0.1:18574";
            using (var provider = new DiscoveryDocument(domain))
            {
                var browser = new CancellingBrowser();
                var options = new Auth0ClientOptions { Domain = domain, ClientId = "desktop", RedirectUri = "http://127.0.0.1/callback", Scope = "openid offline_access", Browser = browser };

                var result = new Auth0Client(options).LoginAsync(new { audience = "maps", brand = "" }).GetAwaiter().GetResult();
                var response = result.ToLoginResponse();

                var query = HttpUtility.ParseQueryString(new Uri(browser.StartUrl).Query);
                Assert.StartsWith(domain + "/authorize?", browser.StartUrl);
                Assert.Equal("desktop", query["client_id"]);
                Assert.Equal("http://127.0.0.1/callback", query["redirect_uri"]);
                Assert.Equal("maps", query["audience"]);
                Assert.True(response.IsError);
                Assert.Equal("UserCancel", response.Error);
                Assert.Null(response.AccessToken);
            }
        }

        /// <summary>A user who closes the sign-in page: records where it was sent.</summary>
        private sealed class CancellingBrowser : IBrowser
        {
            public string StartUrl;

            public Task<BrowserResult> InvokeAsync(BrowserOptions options, CancellationToken cancellationToken = default)
            {
                StartUrl = options.StartUrl;
                return Task.FromResult(new BrowserResult { ResultType = BrowserResultType.UserCancel });
            }
        }

        /// <summary>The provider's published OpenID Connect metadata and (empty) key set, on loopback.</summary>
        private sealed class DiscoveryDocument : IDisposable
        {
            private readonly HttpListener _listener = new HttpListener();

            public DiscoveryDocument(string authority)
            {
                _listener.Prefixes.Add(authority + "/");
                _listener.Start();
                var metadata = "{\"issuer\":\"" + authority + "\",\"authorization_endpoint\":\"" + authority + "/authorize\",\"token_endpoint\":\"" + authority +
                               "/oauth/token\",\"jwks_uri\":\"" + authority + "/jwks\",\"end_session_endpoint\":\"" + authority + "/logout\"}";
                new Thread(() =>
                {
                    while (true)
                    {
                        HttpListenerContext context;
                        try { context = _listener.GetContext(); } catch (Exception) { return; }
                        var bytes = Encoding.UTF8.GetBytes(context.Request.Url.AbsolutePath == "/jwks" ? "{\"keys\":[]}" : metadata);
                        context.Response.ContentType = "application/json";
                        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        context.Response.Close();
                    }
                }) { IsBackground = true }.Start();
            }

            public void Dispose() => _listener.Close();
        }
    }
}
