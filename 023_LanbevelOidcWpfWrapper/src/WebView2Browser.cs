/*
 * Implements the OIDC client's IBrowser with a WebView2 control in a WinForms form. InvokeAsync
 * shows the form at the start URL and completes its task in one of two ways. If navigation toward
 * the end URL begins, the task returns that URL as the response; if the form closes first, it
 * reports a user cancel. GetWebView2Version lets callers check for the runtime before constructing
 * one.
 */
using IdentityModel.OidcClient.Browser;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Lanbevel.Oidc.Wpf.Wrapper
{
    public class WebView2Browser : IBrowser
    {
        /// <summary>
        /// Returns an empty string when the runtime lookup throws, as it does when no runtime is
        /// installed.
        /// </summary>
        public static string GetWebView2Version()
        {
            try
            {
                return CoreWebView2Environment.GetAvailableBrowserVersionString();
            }
            catch (Exception)
            {
                return "";
            }
        }

        private readonly Func<Form> _formFactory;

        public WebView2Browser(Func<Form> formFactory)
        {
            _formFactory = formFactory;
        }

        public WebView2Browser(string title = "Authenticating..."
            , int width = 1024, int height = 768) : this(() => new Form()
        {
            Name = "WebAuthentication",
            Text = title,
            Width = width,
            Height = height
        })
        {

        }

        public async Task<BrowserResult> InvokeAsync(BrowserOptions options, CancellationToken cancellationToken = new CancellationToken())
        {
            var tcs = new TaskCompletionSource<BrowserResult>();
            var window = _formFactory();

            // Browser profile data lives under LocalApplicationData, in a folder named after the
            // process.
            var dataPath = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                Process.GetCurrentProcess().ProcessName);

            var env = await CoreWebView2Environment.CreateAsync(null, dataPath);
            var webView = new WebView2()
            {
                Dock = DockStyle.Fill
            };

            await webView.EnsureCoreWebView2Async(env);

            webView.NavigationStarting += (sender, e) =>
            {
                // A prefix match, so a query on the redirect URL still counts. Close then fires
                // Closing, whose IsCompleted check avoids a second SetResult, which would throw.
                if (e.Uri.StartsWith(options.EndUrl))
                {
                    tcs.SetResult(new BrowserResult()
                    {
                        ResultType = BrowserResultType.Success,
                        Response = e.Uri.ToString()
                    });
                    window.Close();
                }
            };

            window.Closing += (sender, e) =>
            {
                if (!tcs.Task.IsCompleted)
                {
                    tcs.SetResult(new BrowserResult()
                    {
                        ResultType = BrowserResultType.UserCancel
                    });
                }
                // Cookies are cleared on every close, so the next sign-in starts without the
                // previous session's cookies.
                webView.CoreWebView2.CookieManager.DeleteAllCookies();
            };

            window.Controls.Add(webView);
            window.Show();

            webView.CoreWebView2.Navigate(options.StartUrl);
            return await tcs.Task;
        }
    }
}
