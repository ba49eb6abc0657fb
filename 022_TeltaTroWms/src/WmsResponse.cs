/*
 * Holds one response body as a byte array together with its MIME type. The array is stored as
 * passed, and the handler writes all of its bytes to the output.
 */
namespace TeltaTro.Wms
{
    /// <summary>
    /// Summary description for WmsResponse.
    /// </summary>
    internal class WmsResponse
    {
        private byte[] _content;
        private string _contentType;

        public byte[] Content
        {
            get {return _content;}
        }
        
        public string ContentType
        {
            get {return _contentType;}
        }

        internal WmsResponse(byte[] content, string contentType)
        {
            _content = content;
            _contentType = contentType;
        }
    }
}
