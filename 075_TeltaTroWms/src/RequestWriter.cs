/*
 * Turns a WmsRequest into a WMS query string of KEY=value pairs joined by '&', with no leading
 * '?'. The public Build writes the version pair, a SERVICE pair for capabilities, and REQUEST. It
 * then dispatches by overload to the GetMap or GetFeatureInfo builder, and both of those begin
 * with the map-description builder's LAYERS, SRS or CRS, BBOX, WIDTH and HEIGHT. Afterwards it
 * appends FORMAT, EXCEPTIONS and the user-defined pairs. The parsed Version is passed to every
 * overload because it selects key names, such as CRS and I/J from 1.3.0 on.
 */
using System;
using System.Xml.XPath;
using System.Collections.Specialized;
using TeltaTro.Geometry;
using System.Globalization;
using System.Text;

namespace TeltaTro.Wms
{
    #region class RequestWriter
    /// <summary>
    /// This class is responsible for creating a query string from a request object
    /// </summary>
    internal sealed class RequestWriter
    {
        #region Constructor
        /// <summary>
        /// Every member is static, so the class is used only through Build.
        /// </summary>
        private RequestWriter()
        {
        }
        #endregion

        #region Public Methods        
        /// <summary>
        /// Creates a query string from a request object
        /// </summary>
        /// <param name="request"></param>
        /// <returns>
        /// An uri encoded query string which is constructed by using the supplied request object
        /// </returns>
        public static string Build(WmsRequest request)
        {
            if (request == null)
                throw new ArgumentNullException("request");

            // A null version string is parsed as 0.0.0; a malformed one makes the Version
            // constructor throw before anything is written.
            Version version = new Version(request.Version != null ? request.Version : "0.0.0");

            StringBuilder sb = new StringBuilder();
            // Skipped unless the version is above SupportedVersions.Version000; for 1.3.0 it
            // writes the key from Common.GetVersionType followed by =1.3.0&.
            if (version > SupportedVersions.Version000)
            {
                sb.Append(Common.GetVersionType(version));
                sb.Append('=');
                sb.Append(version.ToString());
                sb.Append('&');
            }

            // SERVICE=WMS goes in only for capabilities requests whose version differs from
            // SupportedVersions.Version100.
            if (request.RequestType == RequestType.Capabilities && version != Wms.SupportedVersions.Version100)
            {
                sb.Append(RequestParams.Service);
                sb.Append('=');
                sb.Append(RequestParams.ServiceType);
                sb.Append('&');
            }
            sb.Append(RequestParams.Request);
            sb.Append('=');

            // Value and fragment are joined by a single '&' here because the sub-builders start
            // with LAYERS and add no leading separator.
            switch (request.RequestType)
            {
                case RequestType.Capabilities:
                    sb.Append(Common.GetRequestTypeCapabilities(version));
                    break;
                case RequestType.Map:
                    sb.Append(Common.GetRequestTypeMap(version));
                    sb.Append('&');
                    sb.Append(Build(request.MapRequest, version));
                    break;
                // Unlike the other two kinds, the GetFeatureInfo value is fixed and not looked up
                // by version.
                case RequestType.FeatureInfo:
                    sb.Append(RequestParams.RequestTypeFeatureInfo);
                    sb.Append('&');
                    sb.Append(Build(request.FeatureInfoRequest, version));
                    break;
                // Reached only by a RequestType outside the three named values, such as a cast
                // integer.
                default:
                    throw new ArgumentException(String.Format(WmsResourceManager.GetString("InvalidRequestType"),
                        request.RequestType));
            }
            if (!String.IsNullOrEmpty(request.Format))
            {
                sb.Append('&');
                sb.Append(RequestParams.Format);
                sb.Append('=');
                sb.Append(request.Format);
            }
            // EXCEPTIONS is written for every request kind.
            sb.Append('&');
            sb.Append(RequestParams.Exceptions);
            sb.Append('=');
            sb.Append(request.ExceptionType);

            // User pairs come last; that builder puts '&' before each pair and returns an empty
            // string when there are none, so no separator is added here.
            sb.Append(Build(request.UserDefinedParameters));
            return sb.ToString();
        }

        #endregion
        #region Static Methods
        /// <summary>
        /// Creates the query string necessary to construct a GetMap request.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        private static string Build(WmsMapRequest request, Version version)
        {
            // The GetMap part writes the map description first, then STYLES, FORMAT from MimeType,
            // and the optional TRANSPARENT and BGCOLOR pairs.
            StringBuilder sb = new StringBuilder();
            sb.Append(Build(request.MapDescription, version));
            sb.Append('&');
            sb.Append(RequestParams.Styles);
            sb.Append('=');
            // STYLES is always present: a null or empty list leaves STYLES=, while styles a and b
            // give STYLES=a,b once the trailing comma is removed.
            if (request.StyleList != null && request.StyleList.Count != 0)
            {
                foreach (string style in request.StyleList)
                {
                    sb.Append(style);
                    sb.Append(',');
                }
                sb.Remove(sb.Length - 1, 1);
            }
            sb.Append('&');
            sb.Append(RequestParams.Format);
            sb.Append('=');
            sb.Append(request.MimeType);
            // Only a true flag is written; bool.ToString gives True, which is upper-cased
            // invariantly to TRUE.
            if (request.Transparency)
            {
                sb.Append('&');
                sb.Append(RequestParams.Transparent);
                sb.Append('=');
                sb.Append(request.Transparency.ToString().ToUpper(CultureInfo.InvariantCulture));
            }
            // Written only when the colour differs from DefaultBGColor; alpha is dropped and each
            // channel becomes two hex digits, so R=255, G=0, B=16 gives BGCOLOR=0xFF0010.
            if (request.BGColor != WmsMapRequest.DefaultBGColor)
            {
                sb.Append('&');
                sb.Append(RequestParams.BGColor);
                sb.Append("=0x");
                sb.Append(String.Format("{0:X2}", request.BGColor.R));
                sb.Append(String.Format("{0:X2}", request.BGColor.G));
                sb.Append(String.Format("{0:X2}", request.BGColor.B));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Creates the query string necessary to construct a GetFeatureInfo request.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        private static string Build(WmsFeatureInfoRequest request, Version version)
        {
            // The GetFeatureInfo part writes the map description first, then QUERY_LAYERS,
            // INFO_FORMAT from MimeType, an optional FEATURE_COUNT and the query point.
            StringBuilder sb = new StringBuilder();
            sb.Append(Build(request.MapDescription, version));
            sb.Append('&');
            sb.Append(RequestParams.QueryLayers);
            sb.Append('=');
            foreach (string layer in request.LayerList)
            {
                sb.Append(layer);
                sb.Append(',');
            }
            // The WmsFeatureInfoRequest constructor rejects an empty layer list, so this Remove
            // strips a trailing comma.
            sb.Remove(sb.Length - 1, 1);
            sb.Append('&');
            sb.Append(RequestParams.InfoFormat);
            sb.Append('=');
            sb.Append(request.MimeType);

            // The default count of 1 is left out, while 0 or 5 would be written as FEATURE_COUNT=0
            // or FEATURE_COUNT=5.
            if (request.FeatureCount != WmsFeatureInfoRequest.DefaultFeatureCount)
            {
                sb.Append('&');
                sb.Append(RequestParams.FeatureCount);
                sb.Append('=');
                sb.Append(request.FeatureCount.ToString(CultureInfo.InvariantCulture));
            }

            if (version >= SupportedVersions.Version130)
            {
                sb.Append('&');
                sb.Append(RequestParams.I);
                sb.Append('=');
                sb.Append(request.QueryPoint.X.ToString(CultureInfo.InvariantCulture));

                sb.Append('&');
                sb.Append(RequestParams.J);
                sb.Append('=');
                sb.Append(request.QueryPoint.Y.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                sb.Append('&');
                sb.Append(RequestParams.X);
                sb.Append('=');
                sb.Append(request.QueryPoint.X.ToString(CultureInfo.InvariantCulture));

                sb.Append('&');
                sb.Append(RequestParams.Y);
                sb.Append('=');
                sb.Append(request.QueryPoint.Y.ToString(CultureInfo.InvariantCulture));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Creates the query string for a WMS Map.
        /// Includes the layers, srs or crs, bounding box, width and height
        /// </summary>
        /// <param name="map"></param>
        /// <param name="version"></param>
        /// <returns></returns>
        private static string Build(WmsMapDescription map,Version version)
        {
            // Shared by both request builders, so any change here alters GetMap and GetFeatureInfo
            // alike.
            StringBuilder sb = new StringBuilder();
            sb.Append(RequestParams.Layers);
            sb.Append('=');
            foreach (string layer in map.LayerList)
            {
                sb.Append(layer);
                sb.Append(',');
            }
            // Relies on LayerList having at least one entry, so that the removed character is the
            // trailing comma.
            sb.Remove(sb.Length - 1, 1);

            sb.Append('&');
            // The key changes at 1.3.0 but the value is map.Srs either way, e.g. CRS=EPSG:4326 or
            // SRS=EPSG:4326.
            if (version >= SupportedVersions.Version130)
                sb.Append(RequestParams.CRS);
            else
                sb.Append(RequestParams.Srs);
            
            sb.Append('=');
            sb.Append(map.Srs);
            sb.Append('&');
            sb.Append(RequestParams.BBox);
            sb.Append('=');
            // Invariant culture keeps the decimal point a dot under any locale, so -180.5 cannot
            // become -180,5 and clash with the comma separators.
            sb.Append(map.Bounds.x1.ToString(CultureInfo.InvariantCulture));
            sb.Append(',');
            sb.Append(map.Bounds.y1.ToString(CultureInfo.InvariantCulture));

            sb.Append(',');
            sb.Append(map.Bounds.x2.ToString(CultureInfo.InvariantCulture));
            sb.Append(',');
            sb.Append(map.Bounds.y2.ToString(CultureInfo.InvariantCulture));

            sb.Append('&');
            sb.Append(RequestParams.Width);
            sb.Append('=');
            sb.Append(map.Width.ToString(CultureInfo.InvariantCulture));
            sb.Append('&');
            sb.Append(RequestParams.Height);
            sb.Append('=');
            sb.Append(map.Height.ToString(CultureInfo.InvariantCulture));
            return sb.ToString();
        }

        /// <summary>
        /// Creates a query string from the supplied custom or user defined parameters
        /// After filtering all the authentication.* parameters
        /// </summary>
        /// <param name="userDefinedParameters"></param>
        /// <returns></returns>
        private static string Build(NameValueCollection userDefinedParameters)
        {
            StringBuilder sb = new StringBuilder();
            // A null collection yields an empty string.
            if (userDefinedParameters != null)
            {
                foreach (string param in userDefinedParameters)
                {
                    // Keys starting with "authentication.", in any letter case, are held back and
                    // never appear in the query string. The lowering uses invariant casing.
                    if (param.ToLowerInvariant().StartsWith("authentication.", StringComparison.Ordinal))
                        continue;
                    sb.Append('&');
                    sb.Append(param);
                    sb.Append('=');
                    // For a key added several times, NameValueCollection.Get returns its values
                    // joined by commas.
                    sb.Append(userDefinedParameters.Get(param));
                }
            }
            return sb.ToString();
        }
        #endregion
    }
    #endregion
}
