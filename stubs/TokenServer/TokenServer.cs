// Stand-in for the remote OAuth token endpoint (client-credentials grant) that the token clients call.
// A small local server on loopback: it answers a POST carrying Basic client credentials and
// grant_type=client_credentials with a JSON token made from what it was sent, and 401 otherwise.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace TokenServer
{
    public sealed class TokenServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly Thread _thread;

        public TokenServer(string prefix)
        {
            _listener.Prefixes.Add(prefix);
            _listener.Start();
            _thread = new Thread(Serve) { IsBackground = true };
            _thread.Start();
        }

        /// <summary>Number of tokens handed out so far.</summary>
        public int Issued { get; private set; }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); }
                catch (HttpListenerException) { return; }
                catch (ObjectDisposedException) { return; }
                Answer(context);
            }
        }

        private void Answer(HttpListenerContext context)
        {
            string body;
            using (var reader = new StreamReader(context.Request.InputStream))
                body = reader.ReadToEnd();
            string clientId = null;
            var auth = context.Request.Headers["Authorization"];
            if (auth != null && auth.StartsWith("Basic ", StringComparison.Ordinal))
            {
                var pair = Encoding.UTF8.GetString(Convert.FromBase64String(auth.Substring(6))).Split(new[] { ':' }, 2);
                if (pair.Length == 2 && pair[0].Length > 0 && pair[1].Length > 0) clientId = pair[0];
            }
            string json;
            if (context.Request.HttpMethod != "POST" || clientId == null || !body.Contains("grant_type=client_credentials"))
            {
                context.Response.StatusCode = 401;
                context.Response.ContentType = "application/json";
                json = "{\"errors\":[{\"errorCode\":\"401\",\"errorDescription\":\"invalid client\"}]}";
            }
            else
            {
                Issued++;
                var token = Convert.ToBase64String(Encoding.UTF8.GetBytes(clientId + ":" + Issued + ":" + DateTime.UtcNow.Ticks));
                context.Response.ContentType = "application/json";
                json = "{\"access_token\":\"" + token + "\",\"tokenType\":\"BearerToken\",\"issuedAt\":\"" + DateTime.UtcNow.Ticks +
                       "\",\"expiresIn\":\"3599\",\"clientID\":\"" + clientId + "\",\"org\":\"local\"}";
            }
            var bytes = Encoding.UTF8.GetBytes(json);
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
