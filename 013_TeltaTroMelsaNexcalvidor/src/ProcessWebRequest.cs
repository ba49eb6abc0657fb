/*
 * Uploads an optional body from an IHttpRequestFactory into an HttpWebRequest, then returns its
 * response. A 405 Method Not Allowed reply is retried once as a GET with the same credentials,
 * proxy, user agent and Authorization header, plus a new transaction ID header. The body is copied
 * in 256-byte chunks, and a leading byte order mark for the factory's encoding is dropped, with
 * Content-Length reduced to match.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace TeltaTro.MelsaNex.calvidor
{
    public class ProcessWebRequest
    {
        public virtual HttpWebResponse GetResponse(HttpWebRequest webRequest, IHttpRequestFactory requestFactory)
        {
            HttpWebResponse httpWebResponse;

            // The using disposes the factory's stream after sending; a null PostStream means no
            // body is sent.
            using (var postStream = requestFactory.PostStream)
            {
                if (postStream != null)
                {
                    SendData(webRequest, postStream, requestFactory.StreamEncoding);
                }
            }

            try
            {
                httpWebResponse = webRequest.GetResponse() as HttpWebResponse;
            }
            catch (WebException exception)
            {
                if ((exception.Response as HttpWebResponse)?.StatusCode == HttpStatusCode.MethodNotAllowed)
                {
                    // The failed response is closed to release its connection before the retry.
                    exception.Response.Close();
                    var webRequestMimb = WebRequest.CreateHttp(webRequest.RequestUri);
                    webRequestMimb.PreAuthenticate = webRequest.PreAuthenticate;
                    webRequestMimb.Credentials = webRequest.Credentials;
                    webRequestMimb.Proxy = webRequest.Proxy;
                    webRequestMimb.UserAgent = webRequest.UserAgent;
                    webRequestMimb.Headers.Add(HttpRequestHeader.Authorization, webRequest.Headers[HttpRequestHeader.Authorization]);
                    webRequestMimb.Headers.Add("X-PB-TransactionID", Guid.NewGuid().ToString());
                    webRequestMimb.Method = "GET";
                    httpWebResponse = webRequestMimb.GetResponse() as HttpWebResponse;
                }
                else
                {
                    throw exception;
                }
            }

            return httpWebResponse;
        }

        private static void SendData(HttpWebRequest webRequest, Stream postStream, Encoding encoding)
        {
            // Only GET is switched to POST; other methods are kept.
            if (string.Compare(webRequest.Method, "GET", StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                webRequest.Method = "POST";
            }
            // Disabling Expect: 100-continue sends the body at once instead of waiting for an
            // interim server reply.
            webRequest.ServicePoint.Expect100Continue = false;

            using (var binaryReader = new BinaryReader(postStream, encoding))
            {
                var buffer = new byte[256];
                var count = binaryReader.Read(buffer, 0, buffer.Length);
                // Content-Length comes from the whole stream's Length, so the stream must support
                // seeking.
                var contentLength = postStream.Length;

                if (count > 0)
                {
                    // strip the BOM from the beginning of the file, if present
                    var bufferLengthBeforeBomRemoved = buffer.Length;
                    buffer = RemoveBom(buffer, encoding);
                    // A shorter array means the preamble was stripped: a 1000-byte UTF-8 file with
                    // a BOM reads 256 bytes, which leaves count at 253 and Content-Length at 997.
                    if (buffer.Length != bufferLengthBeforeBomRemoved)
                    {
                        count -= encoding.GetPreamble().Length;
                        contentLength -= encoding.GetPreamble().Length;
                    }
                }

                webRequest.ContentLength = contentLength;

                using (var outputStream = webRequest.GetRequestStream())
                {
                    if (count > 0)
                    {
                        outputStream.Write(buffer, 0, count);

                        while ((count = binaryReader.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            outputStream.Write(buffer, 0, count);
                        }
                    }
                }
            }
        }

        private static byte[] RemoveBom(byte[] bytes, Encoding encoding)
        {
            // Only the first chunk is checked. An empty preamble matches and returns a same-length
            // copy, so SendData subtracts nothing.
            var prefix = encoding.GetPreamble();
            var bomInBytes = new byte[prefix.Length];
            Array.Copy(bytes, bomInBytes, prefix.Length);

            if (!prefix.SequenceEqual(bomInBytes))
            {
                return bytes;
            }
            return bytes.Skip(prefix.Length).ToArray();
        }
    }
}
