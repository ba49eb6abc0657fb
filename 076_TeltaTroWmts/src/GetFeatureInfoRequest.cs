/*
 * Describes a WMTS GetFeatureInfo request as a wrapped GetTileRequest plus a pixel position (J, I)
 * and an info format, and turns it into a request URL. BuildUrl chooses its path from the
 * capabilities' GetFeatureInfoServiceMode. In KVP mode it builds a query string and passes it,
 * with the KVP GetFeatureInfo resource, to WmtsClientUtilities.CreateKvpUrl. In any other mode it
 * fills the URL template of the requested layer's first matching "FeatureInfo" resource. Both
 * paths throw a WmtsException when no URL results, so callers get either a non-empty URL or an
 * exception.
 */
using System;
using TeltaTro.Geometry;
using System.Collections.Specialized;
using NameValueCollection = System.Collections.Specialized.NameValueCollection;

namespace TeltaTro.Wmts
{
    public class GetFeatureInfoRequest
    {
        #region Construction

        public GetFeatureInfoRequest()
        { }

        /// <summary>
        /// Creates a new GetTileRequest from the tile arguments without user-defined parameters, so
        /// none are sent unless they are later set on GetTileRequest.
        /// </summary>
        public GetFeatureInfoRequest(string layer, string style, string format, string tileMatrixSet, string tileMatrix, int tileRow, int tileCol, int j, int i, string infoFormat)
        {
            GetTileRequest = new GetTileRequest(layer, style, format, tileMatrixSet, tileMatrix, tileRow, tileCol);
            J = j;
            I = i;
            InfoFormat = infoFormat;
        }

        /// <summary>
        /// Stores a reference to the given tile request, so later changes to that object show up in
        /// the URL this request builds.
        /// </summary>
        public GetFeatureInfoRequest(GetTileRequest getTileRequest, int j, int i, string infoFormat)
        {
            GetTileRequest = getTileRequest;
            J = j;
            I = i;
            InfoFormat = infoFormat;
        }

        #endregion //Construction

        #region private methods
        /// <summary>
        /// Requires GetTileRequest to be set, which the parameterless constructor does not do.
        /// </summary>
        internal string BuildUrl(WmtsCapabilities capabilities)
        {
            string url = string.Empty;

            if (capabilities.GetFeatureInfoServiceMode == Wmts.WmtsServiceMode.Kvp)
            {
                // When the KVP GetFeatureInfo resource is null, url stays empty and the check at
                // the end throws FeatureInfoResourceUrlMissing.
                if (capabilities.KvpFeatureInfoResourceForHttpGet != null)
                {
                    // Each token starts with "&", and CreateKvpUrl joins them to the resource.
                    // Example: layer "roads", no style, format "image/png", matrix set "grid",
                    // matrix "3", row 5, col 7, J 10, I 20 and info format "text/html" give
                    // "&service=WMTS&request=GetFeatureInfo&version=...&Layer=roads&format=image/png&TileMatrixSet=grid&TileMatrix=3&TileRow=5&TileCol=7&J=10&I=20&InfoFormat=text/html".
                    string tokens = "&service=WMTS";
                    tokens += "&request=GetFeatureInfo";
                    tokens += "&version=" + string.Format("{0}", capabilities.Version);
                    tokens += "&Layer=" + this.GetTileRequest.Layer;
                    // A null or empty Style is left out entirely rather than sent blank.
                    if (!string.IsNullOrEmpty(this.GetTileRequest.Style))
                        tokens += "&Style=" + this.GetTileRequest.Style;
                    tokens += "&format=" + this.GetTileRequest.Format;
                    tokens += "&TileMatrixSet=" + this.GetTileRequest.TileMatrixSet;
                    tokens += "&TileMatrix=" + this.GetTileRequest.TileMatrix;
                    tokens += "&TileRow=" + this.GetTileRequest.TileRow;
                    tokens += "&TileCol=" + this.GetTileRequest.TileCol;

                    if (this.GetTileRequest.UserDefinedParameters != null)
                    {
                        // Enumerating a NameValueCollection yields its keys, and its indexer joins
                        // repeated values for a key with commas. User parameters go after the tile
                        // fields and before J and I.
                        foreach (string key in this.GetTileRequest.UserDefinedParameters)
                        {
                            tokens += "&" + key + "=" + this.GetTileRequest.UserDefinedParameters[key];
                        }
                    }
                    tokens += "&J=" + J;
                    tokens += "&I=" + I;
                    tokens += "&InfoFormat=" + InfoFormat;

                    url = WmtsClientUtilities.CreateKvpUrl(capabilities.KvpFeatureInfoResourceForHttpGet, tokens);
                }
            }
            else
            {
                // Layer identifiers, resource types and formats are compared with string.Equals,
                // so matching is case-sensitive. Only the first layer with the identifier, and its
                // first "FeatureInfo" resource whose format equals InfoFormat, are used.
                bool foundUrlInLayer = false;
                foreach (IWmtsLayer info in capabilities.LayerInfos)
                {
                    if (info.Identifier.Equals(this.GetTileRequest.Layer))
                    {
                        foreach (ResourceUrlInfo urlinfo in info.ResourceUrls)
                        {
                            if (urlinfo.ResourceType.Equals("FeatureInfo") && urlinfo.Format.Equals(InfoFormat))
                            {
                                // A matching resource with a null template still ends the search,
                                // which leaves url empty so the final check throws.
                                if (urlinfo.Template != null)
                                {
                                    url = WmtsClientUtilities.UpdateTemplateParameter(urlinfo.Template, "Layer", this.GetTileRequest.Layer);
                                    if (!string.IsNullOrEmpty(this.GetTileRequest.Style))
                                        url = WmtsClientUtilities.UpdateTemplateParameter(url, "Style", this.GetTileRequest.Style);
                                    else if (url.IndexOf("{Style}", StringComparison.OrdinalIgnoreCase) >= 0)
                                    {
                                        ExceptionElement ele = new ExceptionElement(ExceptionCode.MissingParameterValue, "Style");
                                        throw new WmtsException(WmtsResourceManager.GetString("TeltaTro.Wmts.StyleParameterMissingFromRequest"), ele);
                                    }
                                    url = WmtsClientUtilities.UpdateTemplateParameter(url, "Format", this.GetTileRequest.Format);
                                    url = WmtsClientUtilities.UpdateTemplateParameter(url, "TileMatrixSet", this.GetTileRequest.TileMatrixSet);
                                    url = WmtsClientUtilities.UpdateTemplateParameter(url, "TileMatrix", this.GetTileRequest.TileMatrix);
                                    url = WmtsClientUtilities.UpdateTemplateParameter(url, "TileRow", this.GetTileRequest.TileRow.ToString());
                                    url = WmtsClientUtilities.UpdateTemplateParameter(url, "TileCol", this.GetTileRequest.TileCol.ToString());
                                    if (this.GetTileRequest.UserDefinedParameters != null)
                                    {
                                        foreach (string key in this.GetTileRequest.UserDefinedParameters)
                                        {
                                            url = WmtsClientUtilities.UpdateTemplateParameter(url, key, this.GetTileRequest.UserDefinedParameters[key]);
                                        }
                                    }
                                    url = WmtsClientUtilities.UpdateTemplateParameter(url, "J", J.ToString());
                                    url = WmtsClientUtilities.UpdateTemplateParameter(url, "I", I.ToString());
                                    url = WmtsClientUtilities.UpdateTemplateParameter(url, "InfoFormat", InfoFormat.ToString());
                                }

                                foundUrlInLayer = true;
                                break;
                            }
                        }
                    }
                    if (foundUrlInLayer)
                    {
                        break;
                    }
                }
            }

            // Reached with an empty url when the KVP resource is null, when no layer or resource
            // matches, or when the matched template is null.
            if(string.IsNullOrEmpty(url))
                throw new WmtsException(WmtsResourceManager.GetString("TeltaTro.Wmts.FeatureInfoResourceUrlMissing"));

            return url;
        }
        #endregion //private methods 

        #region Public Members
        public GetTileRequest GetTileRequest { get; set; }

        public int J { get; set; }

        public int I { get; set; }

        public string InfoFormat { get; set; }
        #endregion
    }
}
