using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using TeltaTro.MelsaNex.calvidor;
using Xunit;

namespace Core.Tests
{
    public class CredentialManagerTests
    {
        /// <summary>A web server on loopback: echoes the method and body; with a user set, asks for Basic credentials.</summary>
        private sealed class EchoServer : IDisposable
        {
            private readonly HttpListener _listener = new HttpListener();
            public readonly string Prefix;
            public string User;
            public int Unauthorized;

            public EchoServer(int port)
            {
                Prefix = "http://127.0.0.1:" + port + "/";
                _listener.Prefixes.Add(Prefix);
                _listener.Start();
                new Thread(() =>
                {
                    try
                    {
                        while (true)
                        {
                            var c = _listener.GetContext();
                            string body;
                            using (var r = new StreamReader(c.Request.InputStream)) body = r.ReadToEnd();
                            var auth = c.Request.Headers["Authorization"];
                            if (User != null && auth != "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(User)))
                            {
                                Unauthorized++;
                                c.Response.StatusCode = 401;
                                c.Response.AddHeader("WWW-Authenticate", "Basic realm=\"test\"");
                                c.Response.Close();
                                continue;
                            }
                            var bytes = Encoding.UTF8.GetBytes(c.Request.HttpMethod + " " + c.Request.Url.AbsolutePath + " " + body);
                            c.Response.OutputStream.Write(bytes, 0, bytes.Length);
                            c.Response.Close();
                        }
                    }
                    catch (Exception) { }
                }) { IsBackground = true }.Start();
            }

            public void Dispose() => _listener.Close();
        }

        private sealed class AnsweringHandler : BasicAuthenticationHandler
        {
            private readonly AuthenticationReturnCode _answer;
            public int Asked;
            public AnsweringHandler(Uri uri, AuthenticationReturnCode answer) : base(uri) { _answer = answer; }
            public override AuthenticationReturnCode GetCredentials(IntPtr parentWindow, ref NetworkCredential credentials)
            {
                // A user who is asked again gives up, so a retry that loses the credentials ends.
                if (++Asked > 1) return AuthenticationReturnCode.Cancelled;
                credentials = new NetworkCredential("ann", "secret");
                return _answer;
            }
        }

        [Fact]
        public void GetAndPostSaveTheBodyTheServerAnswers()
        {
            using (var server = new EchoServer(18461))
            {
                var manager = new CredentialManager();
                var response = Path.GetTempFileName();
                var post = Path.GetTempFileName();
                File.WriteAllText(post, "<a/>");

                manager.Get(new IntPtr(1), new Uri(server.Prefix + "caps"), 10, 10, response);
                Assert.Equal("GET /caps ", File.ReadAllText(response));

                manager.Post(new IntPtr(1), new Uri(server.Prefix + "feature"), 10, 10, post, response);
                Assert.Equal("POST /feature <a/>", File.ReadAllText(response));
            }
        }

        [Fact]
        public void UnauthorizedAnswerAsksForCredentialsAndRetries()
        {
            using (var server = new EchoServer(18462) { User = "ann:secret" })
            {
                var manager = new CredentialManager();
                var uri = new Uri(server.Prefix + "secured");
                var handler = new AnsweringHandler(uri, AuthenticationReturnCode.NoError);
                using (var response = manager.MakeRequest(new IntPtr(1), uri, 10, 10, handler))
                using (var reader = new StreamReader(response.GetResponseStream()))
                    Assert.Equal("GET /secured ", reader.ReadToEnd());
                Assert.Equal(1, handler.Asked);
                Assert.NotNull(manager.Credentials.GetCredential(new Uri(server.Prefix), "Basic"));

                var cancelling = new AnsweringHandler(uri, AuthenticationReturnCode.Cancelled);
                Assert.Throws<OperationCanceledException>(() => new CredentialManager().MakeRequest(new IntPtr(1), uri, 10, 10, cancelling));
                var unhandled = Assert.Throws<WebException>(() => new CredentialManager().MakeRequest(new IntPtr(1), uri, 10, 10, cancelling, false));
                Assert.Equal(HttpStatusCode.Unauthorized, ((HttpWebResponse)unhandled.Response).StatusCode);
            }
        }
    }
}
