namespace TeltaTro.Wmts
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Resources;
    using System.Text.RegularExpressions;
    using System.Collections.Generic;
    using TeltaTro.MelsaNex.calvidor;

    /// <summary>
    /// Helper class containing the methods used to request and read the data of a wmts service.
    /// </summary>
    class WmtsClientUtilities
    {
        /// <summary>
        /// Method to obtain the capabilities of a service based on the specified URL.
        /// </summary>
        /// <param name="url">Specifies the url of the service for which the capabilities are requested.</param>
        /// <param name="overrideCoordinateOrderSetting">Specifies whether to override tilematrixset coordinates from latitude/longitude to longitude/latitude</param>
        /// <param name="version">Specifies the preferred version, 1.0.0 is currently supported</param>
        /// <param name="serverTimeout">Specifies the timeout duration in seconds for all requests to the server, default, 5 seconds.</param>
        /// <param name="capabilitiesServiceMode">Enumeration to indicate the type of service for the capabilities URL.<see cref="WmtsServiceMode"/></param>
        /// <param name="preferredGetTileServiceMode">Enumeration indicating the user's preferred service type for the Get Tile Method <see cref="WmtsServiceMode"/></param>
        /// <param name="preferredGetFeatureInfoServiceMode">Enumeration indicating the user's preferred service type for the GetFeature Method <see cref="WmtsServiceMode"/></param>        
        /// <returns>A WmtsCapabilities object containing information about the service's layers, tile matrix sets, styles and other service metadata.<see cref="IWmtsCapabilities"/></returns>
        internal static IWmtsCapabilities GetCapabilities(string url, WmtsOverrideCoordinateOrderSetting overrideCoordinateOrderSetting, string version = "1.0.0",
            int serverTimeout = WmtsConstants.kDefaultRequestTimeout, WmtsServiceMode capabilitiesServiceMode = WmtsServiceMode.Kvp, WmtsServiceMode preferredGetTileServiceMode = WmtsServiceMode.Kvp, WmtsServiceMode preferredGetFeatureInfoServiceMode = WmtsServiceMode.Kvp)
        {
            // The version check only affects the version stored on the capabilities; the
            // coordinate order override is applied afterwards to the loaded result, so it works on
            // the parsed tile matrix sets.
            IWmtsCapabilities capabilities = doGetCapabilities(url, version, serverTimeout, capabilitiesServiceMode, preferredGetTileServiceMode, preferredGetFeatureInfoServiceMode);

            ((WmtsCapabilities)capabilities).OverrideCoordinateOrder(overrideCoordinateOrderSetting);

            return capabilities;
        }


        /// <summary>
        /// Method to obtain the capabilities of a specified URL.
        /// </summary>
        /// <param name="url">Specifies the url for which the capabilities are requested.</param>
        /// <param name="version">Specifies the version of the capabilities request.</param>
        /// <param name="requestTimeout">Specifies the duration in seconds to wait before the server request times out.</param>
        /// <param name="capabilitiesServiceMode">Enumeration to indicate the type of service for the capabilities URL.<see cref="WmtsServiceMode"/></param>
        /// <param name="preferredGetTileServiceMode">Enumeration indicating the user's preferred service type for the Get Tile Method <see cref="WmtsServiceMode"/></param>
        /// <param name="preferredGetFeatureInfoServiceMode">Enumeration indicating the user's preferred service type for the GetFeature Method <see cref="WmtsServiceMode"/></param>        
        /// <returns>A WmtsCapabilities object containing information about the service's layers, tile matrix sets, styles and other service metadata.<see cref="IWmtsCapabilities"/></returns>
        internal static IWmtsCapabilities doGetCapabilities(string url, string version,
            int requestTimeout, WmtsServiceMode capabilitiesServiceMode, WmtsServiceMode preferredGetTileServiceMode, WmtsServiceMode preferredGetFeatureInfoServiceMode)
        {
            WmtsCapabilities capabilities = null;
            try
            {

                // A missing, blank or unparseable version falls back to 1.0.0, so "abc" or null
                // both produce Version 1.0.0 rather than an error.
                capabilities = new WmtsCapabilities()
                {
                    CapabilitiesServiceMode = capabilitiesServiceMode,
                    GetTileServiceMode = preferredGetTileServiceMode,
                    GetFeatureInfoServiceMode = preferredGetFeatureInfoServiceMode,
                    RequestTimeout = requestTimeout,
                    CapabilitiesRequestUrl = url,
                    Version = (string.IsNullOrWhiteSpace(version) || !Version.TryParse(version, out Version tempVersion)) ? new Version("1.0.0") : tempVersion
                };

                // go get the data. Load it.
                capabilities.Load();
            }
            catch (WmtsException ex)
            {
                // WmtsException is rethrown as is so that service errors are not wrapped twice by
                // the general handler below.
                throw ex;
            }
            catch (Exception ex)
            {
                // Any other failure while loading is reduced to a WmtsException carrying only the
                // message, so callers only have to catch one exception type.
                throw new WmtsException(ex.Message);
            }
            return capabilities;


        }

        /// <summary>
        /// Method to create a request to retrieve a specific tile based on the current capability settings, service metadata, tilematrixset, tilematrix, tilerow and tilecol.
        /// </summary>
        /// <param name="request">GetTileRequest constructed <see cref="GetTileRequest"/></param>
        /// <param name="capabilities">An implementation of the IWmtsCapabilities interface obtained by calling the GetCapabilities method</param>
        /// <returns>
        /// A byte array containing either the tile image in the specified format or an exception report.
        /// </returns>
        internal static byte[] GetTile(IWmtsCapabilities capabilities, GetTileRequest request)
        {
            if (request == null) throw new ArgumentNullException(WmtsResourceManager.GetString("TeltaTro.Wmts.NullRequest"));
            if (capabilities == null) throw new ArgumentNullException(WmtsResourceManager.GetString("TeltaTro.Wmts.NullCapabilities"));

            WmtsCapabilities cap = null;

            // Only version 1.0.0 is accepted; any other version throws before a request is built,
            // so cap is never null past this point for a WmtsCapabilities instance.
            if (0 == capabilities.Version.CompareTo(new Version("1.0.0")))

                cap = capabilities as WmtsCapabilities;

            else throw new WmtsException(string.Format(WmtsResourceManager.GetString("TeltaTro.Wmts.UnSupportedCapabilitiesVersion"), capabilities.Version.ToString()));

            // The whole response is buffered in memory so it can be read twice: once as a possible
            // exception report and again as the tile bytes.
            MemoryStream stream = FetchFromWeb(request.BuildUrl(cap),cap.RequestTimeout);

            // Do a quick test for an exception first
            WmtsException w = null;
            try
            {
                // Parsing errors are swallowed because a normal tile image is not XML; only a
                // successfully read exception report is thrown.
                w = ExceptionReader.BuildException(stream);
            }
            catch { }
            if (w != null) throw w;

            // ToArray copies the whole buffer regardless of the current stream position, so a
            // position left over from the exception check does not truncate the tile.
            return stream.ToArray();
        }

        /// <summary>
        /// Method creates information about the feature within the tile which are visible.
        /// </summary>
        /// <param name="request">GetFeatureInfoRequest constructed <see cref="GetFeatureInfoRequest"/></param>
        /// <param name="capabilities">An implementation of the IWmtsCapabilities interface obtained by calling the GetCapabilities method</param>        
        /// <returns>A byte array containing either the full information about the requested features which lie within the
        /// specified tile or an exception report.</returns>
        internal static byte[] GetFeatureInfo(IWmtsCapabilities capabilities, GetFeatureInfoRequest request)
        {
            if (request == null) throw new ArgumentNullException(WmtsResourceManager.GetString("TeltaTro.Wmts.NullRequest"));
            if (capabilities == null) throw new ArgumentNullException(WmtsResourceManager.GetString("TeltaTro.Wmts.NullCapabilities"));

            WmtsCapabilities cap = null;

            // Same version gate as GetTile, but this message carries no version number.
            if (0 == capabilities.Version.CompareTo(new Version("1.0.0")))

                cap = capabilities as WmtsCapabilities;

            else throw new WmtsException(WmtsResourceManager.GetString("TeltaTro.Wmts.UnSupportedCapabilitiesVersion"));

            // Feature info is refused before any network call when the capabilities do not
            // advertise the operation.
            if (!cap.IsGetFeatureInfoSupported) throw new NotSupportedException(WmtsResourceManager.GetString("TeltaTro.Wmts.GetFeatureInfoNotSupportedError"));

            MemoryStream stream = FetchFromWeb(request.BuildUrl(cap), cap.RequestTimeout);

            // Do a quick test for an exception first
            WmtsException w = null;
            try
            {
                // As in GetTile, a body that does not parse as an exception report is treated as
                // the feature information itself.
                w = ExceptionReader.BuildException(stream);
            }
            catch { }
            if (w != null) throw w;

            return stream.ToArray();
        }

        /// <summary>
        /// Method to fetch the response against  a request specified by the uri
        /// </summary>
        /// <param name="uri">The end point of the request.</param>
        /// <param name="timeOut">The duration in seconds to wait till the time the request times out.</param>
        /// <returns>A MemoryStream detailing the contents of the response from the web.</returns>
        internal static MemoryStream FetchFromWeb(string uri, int timeOut)
        {
            WebResponse serverResponse = null;
            Stream remoteStream = null;
            HttpWebResponse serverCredentialResponse = null;
            HttpWebRequest request = null;
            try
            {
                // The timeout is given in seconds and converted to milliseconds, e.g. 5 becomes
                // 5000; large values above int.MaxValue / 1000 would overflow.
                int timeout = timeOut * 1000;

                //Authenticate using DefaultCredetialManager
                serverCredentialResponse = CredentialManager.DefaultCredentialManager.MakeRequest(
                                    IntPtr.Zero, new Uri(uri),
                                    timeout,
                                    timeout,
                                    true);

                request = (HttpWebRequest)WebRequest.Create(uri);
                // PreAuthenticate sends the credentials with the request so the server does not
                // have to challenge first.
                request.PreAuthenticate = true;
                request.Timeout = timeout;
                request.Credentials = CredentialManager.DefaultCredentialManager.Credentials;
                request.Proxy = CredentialManager.DefaultCredentialManager.Proxy;

                serverResponse = request.GetResponse();
                remoteStream = serverResponse.GetResponseStream();

                MemoryStream stream = new MemoryStream();
                remoteStream.CopyTo(stream);
                // The position is reset to the start so readers of the returned stream see the
                // whole body.
                stream.Position = 0;
                return stream;
            }
            catch (WebException wex)
            {
                // A timeout aborts the pending request and gets its own localized message; other
                // web errors keep their original message.
                if (wex.Status == WebExceptionStatus.Timeout)
                {
                    request?.Abort();
                    throw new WmtsException(WmtsResourceManager.GetString("TeltaTro.Wmts.WebRequestTimeoutError"));
                }                    
                else
                    throw new WmtsException(wex.Message);

                
            }
            catch (Exception ex)
            {
                throw new WmtsException(ex.Message);
            }
            finally
            {
                // Streams and responses are closed in reverse order of creation whether the fetch
                // succeeded or failed.
                if (remoteStream != null) remoteStream.Close();
                if (serverResponse != null) serverResponse.Close();
                if (serverCredentialResponse != null) serverCredentialResponse.Close();
            }
        }

        /// <summary>
        /// Method to create a kvp url for a request as a utility method.
        /// </summary>
        /// <param name="url">Specifies the url of the service for which the capabilities are requested.</param>
        /// <param name="querystring">Specifies the querystring parameters to attach.</param>
        /// <returns>A string containing the url with the added querystring and '?'</returns>
        internal static string CreateKvpUrl(string url, string querystring)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(url);
            // With an empty url or empty querystring the url is returned unchanged.
            if (!string.IsNullOrWhiteSpace(url) && !string.IsNullOrWhiteSpace(querystring))
            {
                // Adds '?' when there is no query yet, otherwise '&' unless the url already ends
                // with one; e.g. "a?x=1" plus "y=2" gives "a?x=1&y=2".
                if (!url.Contains('?')) sb.Append('?');
                else if (!url.EndsWith("&")) sb.Append('&');
                sb.Append(querystring);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Replaces every occurrence of "{parameter}" ignoring case. The placeholder is used as a
        /// regex pattern, so regex metacharacters in the parameter name are not escaped.
        /// </summary>
        internal static string UpdateTemplateParameter(string urlStr, string parameter, string value)
        {
            string url = urlStr;
            if (!string.IsNullOrWhiteSpace(urlStr) && !string.IsNullOrWhiteSpace(parameter))
            {
                // Braces followed by letters are matched literally by the regex engine, so
                // "{TileRow}" matches the text "{tilerow}".
                string sparam = "{" + parameter + "}";
                url = Regex.Replace(urlStr, sparam, value, RegexOptions.IgnoreCase);
            }
            return url;
        }

        
        /// <summary>
        /// Compares a template with a concrete url by removing each placeholder from the template
        /// and the matching value from the url, then testing the remainders for equality.
        /// </summary>
        internal static bool IsMatchingTemplateUrl(string candidateTemplateUrl,string fullUrl)
        {
            bool match = false;

            try
            {
                if (!string.IsNullOrWhiteSpace(candidateTemplateUrl) && !string.IsNullOrWhiteSpace(fullUrl))
                {
                    // Each pass removes one placeholder, so the loop ends when no '{' is left in
                    // the template, or at a '{' with no '}' after it.
                    while (!string.IsNullOrWhiteSpace(candidateTemplateUrl) && !string.IsNullOrWhiteSpace(fullUrl) && candidateTemplateUrl.IndexOf('{') != -1)
                    {
                        var start = candidateTemplateUrl.IndexOf('{');
                        var end = candidateTemplateUrl.IndexOf('}', start);
                        if (end != -1)
                        {
                            if (end < candidateTemplateUrl.Length - 1)
                            {
                                // Remove this and the next element limit.
                                end++;
                                char nextchar = candidateTemplateUrl.ElementAt(end);
                                candidateTemplateUrl = candidateTemplateUrl.Remove(start, end - start);
                                // With template "a/{X}/b" and url "a/12/b", start is 2, the
                                // delimiter is '/', and both become "a//b".
                                // A url that ends before the placeholder or lacks the delimiter does not match.
                                var fend = fullUrl.Length > start ? fullUrl.IndexOf(nextchar, start) : -1;
                                if (fend == -1) return false;
                                fullUrl = fullUrl.Remove(start, fend - start);
                            }
                            else if (end == candidateTemplateUrl.Length - 1)
                            {
                                // Remove All the characters at the end.
                                candidateTemplateUrl = candidateTemplateUrl.Remove(start);
                                // A placeholder at the very end consumes the rest of the url.
                                if (fullUrl.Length > start) fullUrl = fullUrl.Remove(start);
                            }
                        }
                        else break;
                    }
                    match = (candidateTemplateUrl == fullUrl);
                }
            }
            catch (Exception ex)
            {
                match = false;
                // Any failure during matching is reported as a WmtsException instead of returning
                // false.
                throw new WmtsException(ex.Message);
            }

            return match;
        }

     

        /// <summary>
        /// Method to attempt to extract the value of the parameter indicated from the full url based on the rest template.
        /// </summary>
        /// <param name="templateUrl">Rest template url.</param>
        /// <param name="fullUrl">Full url, which should translate to the template.</param>
        /// <param name="parameter">Specifies the parameter sought of the fullUrl.</param>
        /// <returns>Value of the specified parameter</returns>
        internal static string ExtractParameterFromRestTemplate(string templateUrl, string fullUrl ,string parameter)
        {
            string result = null;

            try
            {
                // Any missing argument gives null rather than an exception.
                if (string.IsNullOrWhiteSpace(templateUrl) || string.IsNullOrWhiteSpace(fullUrl) || string.IsNullOrWhiteSpace(parameter)) return null;
                    var temp = Regex.Split(templateUrl, "/");
                    var given = Regex.Split(fullUrl, "/");

                    // The template and the url must have the same number of '/'-separated
                    // segments; otherwise the result is null.
                    if (temp.Any() && given.Any() && temp.Length == given.Length)
                    {
                        parameter = "{" + parameter + "}";
                        var index = Array.FindIndex(temp, p => (p != null && p.IndexOf(parameter, StringComparison.OrdinalIgnoreCase) > -1));

                        if (index > -1)
                        {
                            var closeind = temp[index].IndexOf('}', 0);
                            // A placeholder that ends its segment takes the whole url segment,
                            // e.g. "{TileRow}" against "7" gives "7".
                            if (closeind == temp[index].Length - 1)
                                result = given[index];
                            else if (closeind < temp[index].Length - 1)
                            {
                                // Otherwise the value runs from the placeholder's position up to
                                // the first character after '}', e.g. "{TileCol}.png" against
                                // "3.png" gives "3".
                                var openind = temp[index].IndexOf('{', 0);
                                var postopeninparam = temp[index].ElementAt(closeind + 1);
                                var closeindex = given[index].IndexOf(postopeninparam, openind);
                                result = given[index].Substring(openind, closeindex - openind);
                            }
                        }
                    }

            }
            catch (Exception ex)
            {
                result = null;
                throw new WmtsException(ex.Message);
            }


            return result;
        }

        internal static WmtsServiceMode GetServiceModeFromUrl(string uriStr)
        {
            var service = WmtsServiceMode.Kvp;
            try
            {
                if (!Uri.IsWellFormedUriString(uriStr, UriKind.Absolute))
                    throw new WmtsException(WmtsResourceManager.GetString("TeltaTro.Wmts.InvalidURL"));

                // Only an absolute url ending in ".xml" with no query string is treated as
                // RESTful; everything else, including "...xml?x=1", is KVP.
                service = (uriStr.Trim().EndsWith(".xml", StringComparison.InvariantCultureIgnoreCase) && !uriStr.Contains("?")) ? WmtsServiceMode.Rest : WmtsServiceMode.Kvp;
            }
            catch (WmtsException ex)
            {
                // Keeps the invalid url error as thrown rather than wrapping it again.
                throw ex;
            }
            catch (Exception ex)
            {
                throw new WmtsException(ex.Message);
            }
            
            return service;
        }
    }
}
