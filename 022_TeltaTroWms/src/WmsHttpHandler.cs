/*
 * Serves WMS requests over HTTP GET: it parses the request parameters into a WMS request, hands it
 * to a processor shared by all requests, and writes the returned bytes with their content type.
 * The processor is built from a configuration file named in the app settings and rebuilt when that
 * file's last write time changes. Errors raised during processing are written by ExceptionWriter
 * in the form the request asked for. Once processing starts, the output stream is closed whichever
 * path is taken.
 */
namespace TeltaTro.Wms
{
    using System;
    using System.Collections;
    using System.Configuration;
    using System.Globalization;
    using System.IO;
    using System.Net;
    using System.Web;
    using System.Web.Configuration;
    
    /// <summary>
    /// Summary description for WmsHttpHandler.
    /// </summary>
    public class WmsHttpHandler : IHttpHandler
    {
        #region Private members - static

        /// <summary>
        /// Shared by all handler instances. _syncLock guards rebuilding the processor, and the
        /// stamp holds the config file's write time from its last load.
        /// </summary>
        private static object _syncLock = new object();
        private static string _configFileName = null;
        private static DateTime _configFileStamp;
        private static WmsRequestProcessor _processor = null;
        
        private const string _configFileParamKey = "configFile";

        private const string _HttpMethodGet = "GET";
        private const string _HttpHeaderAllow = "Allow";
        private const string _InvalidHttpMethod = "InvalidHttpMethod";
        private const string _ErrorProcessingRequest = "ErrorProcessingRequest";
        
        #endregion

        #region Private Static Members

        //get the config file
        static WmsHttpHandler() 
        { 
            _configFileName = ConfigurationManager.AppSettings[_configFileParamKey];
        }

        #endregion
        
        #region Private Methods

        /// <summary>
        /// Checks once without the lock and again inside it, so concurrent requests that all see a
        /// changed file rebuild only once. The stamp is taken after a successful build; if reading
        /// or parsing throws, the old processor and stamp stay and the next request retries.
        /// </summary>
        private WmsRequestProcessor GetProcessor()
        {
            //reload config file if it was modified
            if (_processor == null || !File.GetLastWriteTime(_configFileName).Equals(_configFileStamp))
            {
                lock (_syncLock)
                {
                    if (_processor == null || !File.GetLastWriteTime(_configFileName).Equals(_configFileStamp))
                    {
                        Stream configFile = null;
                        try
                        {
                            configFile = new FileStream(_configFileName, FileMode.Open, FileAccess.Read);
                            _processor = new WmsRequestProcessor(ConfigurationReader.Build(configFile));
                        }
                        finally
                        {
                            if (configFile != null)
                                configFile.Close();
                        }
                        _configFileStamp = File.GetLastWriteTime(_configFileName);
                    }
                }
            }
            return _processor;
        }
            
        #endregion

        #region IHttpHandler Members

        /// <summary>
        /// The handler keeps no per-request instance state, so ASP.NET may reuse one instance.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return true;
            }
        }

        public void ProcessRequest(HttpContext context)
        {
            ExceptionWriter exceptionWriter;

            WmsRequestProcessor processor = this.GetProcessor();
            
            HttpRequest request = context.Request;
            HttpResponse response = context.Response;
            Stream output = response.OutputStream;

            // Only GET is served. Other methods get an Allow: GET header and a 405, raised before
            // the try, so they bypass ExceptionWriter.
            if (!_HttpMethodGet.Equals(request.HttpMethod))
            {
                response.AddHeader(_HttpHeaderAllow, _HttpMethodGet);
                string message = WmsResourceManager.GetString(_InvalidHttpMethod);
                message = string.Format(message, request.HttpMethod);
                throw new HttpException((int) HttpStatusCode.MethodNotAllowed, message);
            }

            try
            {
				//	Build a Hashtable of all the request parameters to submit to the Parser
                Hashtable paramMap = new Hashtable(10);
                // Params merges query string, form, cookies and server variables, and all of them
                // go into the map under upper-case names.
                foreach (string parameterName in request.Params.Keys)
                {
                    if (parameterName != null)
                        paramMap.Add(parameterName.ToUpper(CultureInfo.InvariantCulture), request[parameterName]);
                }

                WmsRequest wmsRequest = RequestReader.Build(paramMap);

                // FORMAT is passed separately so capabilities requests can choose between the XML
                // MIME types.
                WmsResponse wmsResponse = processor.ProcessRequest(wmsRequest, paramMap["FORMAT"] as string);

                response.ContentType = wmsResponse.ContentType;
                output.Write(wmsResponse.Content, 0, wmsResponse.Content.Length);
            }
            catch (WmsException wmsE)
            {
                // The writer reads the raw request parameters again, so its choice of error format
                // does not depend on how far RequestReader got.
                exceptionWriter = new ExceptionWriter(output, request.Params, processor.ServerConfiguration);
                response.ContentType = exceptionWriter.ContentType;

                try
                {
                    exceptionWriter.SendError(wmsE);
                }
                catch
                {
                    // If even the error output fails, an HttpException wraps the original error;
                    // Close still runs in the finally.
                    throw new HttpException(WmsResourceManager.GetString(_ErrorProcessingRequest),wmsE);
                }
                finally
                {
                    exceptionWriter.Close();
                }
            }
            catch (System.Exception e)
            {
                exceptionWriter = new ExceptionWriter(output, request.Params, processor.ServerConfiguration);
                response.ContentType = exceptionWriter.ContentType;

                try
                {
                    exceptionWriter.SendError(e);
                }
                catch
				{
                    throw new HttpException(WmsResourceManager.GetString(_ErrorProcessingRequest),e);
				}
                finally
                {
                    exceptionWriter.Close();
                }
            }
			finally
			{
				// Runs after either path, whether it succeeded or failed.
				output.Flush();
				output.Close();
				response.Flush();
			}
        }
        
        #endregion
    }
}
