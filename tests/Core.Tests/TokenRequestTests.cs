using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using TeltaTro.JallaVik;
using Xunit;

namespace Core.Tests
{
    public class TokenRequestTests
    {
        // Answers one request at the token URL of App.config and returns the Content-Type it was sent.
        private static string AnswerOnce(int status, string contentType, string body, Action call)
        {
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add("http://127.0.0.1:18463/");
                listener.Start();
                string sent = null;
                var server = Task.Run(() =>
                {
                    var context = listener.GetContext();
                    sent = context.Request.ContentType;
                    context.Response.StatusCode = status;
                    context.Response.ContentType = contentType;
                    var bytes = Encoding.UTF8.GetBytes(body);
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                });
                call();
                server.Wait();
                return sent;
            }
        }

        [Fact]
        public void TokenRequestGoesOutAsAForm()
        {
            var sent = AnswerOnce(200, "application/json", "{\"access_token\":\"t1\"}",
                () => Assert.Equal("t1", new PBAPI().AccessToken));
            Assert.Equal("application/x-www-form-urlencoded", sent);
        }

        [Fact]
        public void ErrorDetailsAreReadWhenTheContentTypeNamesACharset()
        {
            PBAPIException refused = null;
            AnswerOnce(401, "application/json; charset=utf-8", "{\"errors\":[{\"errorCode\":\"401\",\"errorDescription\":\"invalid client\"}]}",
                () => refused = Assert.Throws<PBAPIException>(() => new PBAPI().AccessToken));
            Assert.Equal("invalid client", refused.innerErrors.Single().Description);
        }
    }
}
