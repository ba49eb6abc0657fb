/*
 * Fetches one URL over HTTP, as text with ReadAsync or as bytes with ReadDataAsync, using a new
 * HttpClient per call. Each read clears the error flag first; an HttpRequestException is caught
 * and sets ErrorOccurred, and when the inner exception has a message other than the stored generic
 * text, that message replaces ErrorMessage. Callers check ErrorOccurred after awaiting a read.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Lanbevel.NOAAStormGenerator.Business
{

    public class WebReader
    {
        public WebReader(string url)
        {
            _url = url;
            _genericError = "Object reference not set to an instance of an object.";
            _errorMessage = "The NOAA website is reporting an error.  Please try again later";
        }

        public string ErrorMessage
        {
            get { return _errorMessage; }
        }

        public bool ErrorOccurred
        {
            get { return _errorOccurred; }
        }

        public async Task<string> ReadAsync()
        {
            ClearErrors();

            var pageContents = "";
            using (HttpClient client = new HttpClient())
            {
                try
                {
                    var timeout = client.Timeout;

                    // Only HttpRequestException is caught, so other exceptions from GetStringAsync
                    // reach the caller without setting the flag.
                    pageContents = await client.GetStringAsync(_url);
                }
                catch (HttpRequestException e)
                {
                    if (e.InnerException != null && e.InnerException.Message != _genericError)
                    {
                        _errorMessage = e.InnerException.Message;
                    }
                    _errorOccurred = true;
                }
            }

            // On failure this is still the empty string.
            return pageContents;
        }

        public async Task<byte[]> ReadDataAsync()
        {
            ClearErrors();

            byte[] data = null;
            using (HttpClient client = new HttpClient())
            {
                try
                {
                    data = await client.GetByteArrayAsync(_url);
                }
                catch (HttpRequestException e)
                {
                    if (e.InnerException != null && e.InnerException.Message != _genericError)
                    {
                        _errorMessage = e.InnerException.Message;
                    }
                    _errorOccurred = true;
                }
            }

            // On failure this is null, not an empty array.
            return data;
        }

        private void ClearErrors()
        {
            // The friendly default message stays, so a failure without an inner exception shows it.
            _errorOccurred = false;
        }

        private readonly string _url;
        private string _errorMessage;
        private bool _errorOccurred;
        private readonly string _genericError;
    }

}
