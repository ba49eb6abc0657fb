// Stand-in for the xsp4 host program: one HTTP request as ASP.NET reads it and writes its answer.
using System;
using System.IO;
using System.Net;
using System.Web;
using System.Web.Hosting;

namespace Xsp4
{
    internal class ListenerWorkerRequest : SimpleWorkerRequest
    {
        private readonly HttpListenerContext _context;
        private byte[] _body;

        public ListenerWorkerRequest(HttpListenerContext context)
            : base(context.Request.Url.AbsolutePath.TrimStart('/'), context.Request.Url.Query.TrimStart('?'), TextWriter.Null)
        {
            _context = context;
        }

        public override string GetHttpVerbName() { return _context.Request.HttpMethod; }
        public override string GetHttpVersion() { return "HTTP/" + _context.Request.ProtocolVersion; }
        public override string GetRawUrl() { return _context.Request.RawUrl; }
        public override string GetUriPath() { return _context.Request.Url.AbsolutePath; }
        public override string GetQueryString() { return _context.Request.Url.Query.TrimStart('?'); }
        public override string GetRemoteAddress() { return _context.Request.RemoteEndPoint.Address.ToString(); }
        public override int GetRemotePort() { return _context.Request.RemoteEndPoint.Port; }
        public override string GetLocalAddress() { return _context.Request.LocalEndPoint.Address.ToString(); }
        public override int GetLocalPort() { return _context.Request.LocalEndPoint.Port; }

        public override string GetKnownRequestHeader(int index)
        {
            return _context.Request.Headers[GetKnownRequestHeaderName(index)];
        }

        public override string GetUnknownRequestHeader(string name)
        {
            return _context.Request.Headers[name];
        }

        public override string[][] GetUnknownRequestHeaders()
        {
            var headers = _context.Request.Headers;
            var result = new System.Collections.Generic.List<string[]>();
            foreach (string name in headers.AllKeys)
                if (GetKnownRequestHeaderIndex(name) < 0)
                    result.Add(new[] { name, headers[name] });
            return result.ToArray();
        }

        public override byte[] GetPreloadedEntityBody()
        {
            if (_body == null)
            {
                using (var buffer = new MemoryStream())
                {
                    if (_context.Request.HasEntityBody)
                        _context.Request.InputStream.CopyTo(buffer);
                    _body = buffer.ToArray();
                }
            }
            return _body;
        }

        public override bool IsEntireEntityBodyIsPreloaded() { return true; }

        public override void SendStatus(int statusCode, string statusDescription)
        {
            _context.Response.StatusCode = statusCode;
            _context.Response.StatusDescription = statusDescription;
        }

        public override void SendKnownResponseHeader(int index, string value)
        {
            SendUnknownResponseHeader(GetKnownResponseHeaderName(index), value);
        }

        public override void SendUnknownResponseHeader(string name, string value)
        {
            switch (name)
            {
                case "Content-Length":
                case "Transfer-Encoding":
                case "Connection":
                case "Keep-Alive":
                    return;
                case "Content-Type":
                    _context.Response.ContentType = value;
                    return;
                default:
                    _context.Response.Headers[name] = value;
                    return;
            }
        }

        public override void SendResponseFromMemory(byte[] data, int length)
        {
            _context.Response.OutputStream.Write(data, 0, length);
        }

        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            using (var file = File.OpenRead(filename))
            {
                file.Position = offset;
                byte[] buffer = new byte[length < 0 ? file.Length - offset : length];
                int read = file.Read(buffer, 0, buffer.Length);
                SendResponseFromMemory(buffer, read);
            }
        }

        public override void FlushResponse(bool finalFlush)
        {
            _context.Response.OutputStream.Flush();
        }

        public override void EndOfRequest()
        {
            _context.Response.Close();
        }
    }
}
