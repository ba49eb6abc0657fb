/*
 * Describes a WMTS GetTile request (layer, style, format, tile matrix set, tile matrix, row,
 * column and optional extra parameters) and turns it into a request URL. BuildUrl chooses its path
 * from the capabilities' GetTileServiceMode. KVP mode builds a query string for the KVP tile
 * resource through WmtsClientUtilities.CreateKvpUrl. Any other mode fills the URL template of the
 * layer's first "tile" resource whose format matches. It returns a non-empty URL or throws a
 * WmtsException.
 */
using System;
using TeltaTro.Geometry;

using System.Collections.Specialized;
using NameValueCollection = System.Collections.Specialized.NameValueCollection;

namespace TeltaTro.Wmts
{
    public class GetTileRequest
    {
        #region Construction

        public GetTileRequest()
        { }

        /// <summary>
        /// userDefinedParameters defaults to null, in which case no extra parameters are added to
        /// the URL.
        /// </summary>
        public GetTileRequest(string layer, string style, string format, string tileMatrixSet, string tileMatrix, int tileRow, int tileCol, NameValueCollection userDefinedParameters = null)
        {
            Layer = layer;
            Style = style;
            Format = format;
            TileMatrixSet = tileMatrixSet;
            TileMatrix = tileMatrix;
            TileRow = tileRow;
            TileCol = tileCol;
            UserDefinedParameters = userDefinedParameters;
        }

        #endregion //Construction

        #region private methods
        internal string BuildUrl(WmtsCapabilities capabilities)
        {
            string url = string.Empty;

            if (capabilities.GetTileServiceMode == WmtsServiceMode.Kvp)
            {
                // Unlike GetFeatureInfoRequest, a null or empty KVP tile resource throws
                // KVPTileUrlMissing at once instead of reaching the final check.
                if (!string.IsNullOrEmpty(capabilities.KvpTileResourceForHttpGet))
                {
                    // Example: layer "roads", style "default", format "image/png", matrix set
                    // "grid", matrix "3", row 5 and col 7 give
                    // "&service=WMTS&request=GetTile&version=...&Layer=roads&Style=default&format=image/png&TileMatrixSet=grid&TileMatrix=3&TileRow=5&TileCol=7",
                    // which CreateKvpUrl then combines with the resource.
                    string tokens = "&service=WMTS";
                    tokens += "&request=GetTile";
                    tokens += "&version=" + string.Format("{0}", capabilities.Version);
                    tokens += "&Layer=" + this.Layer;
                    if (!string.IsNullOrEmpty(this.Style))
                        tokens += "&Style=" + this.Style;
                    tokens += "&format=" + this.Format;
                    tokens += "&TileMatrixSet=" + this.TileMatrixSet;
                    tokens += "&TileMatrix=" + this.TileMatrix;
                    tokens += "&TileRow=" + TileRow;
                    tokens += "&TileCol=" + TileCol;
                    if (UserDefinedParameters != null)
                    {
                        // User parameters are appended last, and the NameValueCollection indexer
                        // joins repeated values for a key with commas.
                        foreach (string key in UserDefinedParameters)
                        {
                            tokens += "&" + key + "=" + UserDefinedParameters[key];
                        }
                    }

                    url = WmtsClientUtilities.CreateKvpUrl(capabilities.KvpTileResourceForHttpGet, tokens);
                }
                else
                {
                    throw new WmtsException(WmtsResourceManager.GetString("TeltaTro.Wmts.KVPTileUrlMissing"));
                }
            }
            else
            {
                // The loop stops at the first layer whose Identifier equals Layer
                // (case-sensitive). Within that layer it uses the first resource whose
                // ResourceType is "tile" and whose Format equals this Format.
                bool foundUrlInLayer = false;
                foreach (IWmtsLayer info in capabilities.LayerInfos)
                {
                    if (info.Identifier.Equals(Layer))
                    {
                        foreach (ResourceUrlInfo urlinfo in info.ResourceUrls)
                        {
                            if (urlinfo.ResourceType.Equals("tile") && urlinfo.Format.Equals(Format))
                            {
                                // A null or empty template still counts as found and ends the
                                // search, so url stays empty and the final check throws
                                // TileResourceUrlMissing.
                                if (!string.IsNullOrEmpty(urlinfo.Template))
                                {
                                    url = WmtsClientUtilities.UpdateTemplateParameter(urlinfo.Template, "Layer", this.Layer);
                                    // A null or empty Style is accepted only when the template has
                                    // no "{Style}" placeholder, checked ignoring case. Otherwise a
                                    // MissingParameterValue exception with locator "Style" is
                                    // thrown.
                                    if (!string.IsNullOrEmpty(this.Style))
                                        url = WmtsClientUtilities.UpdateTemplateParameter(url, "Style", this.Style);
                                    else if (url.IndexOf("{Style}", StringComparison.OrdinalIgnoreCase) >= 0)
                                    {
                                        ExceptionElement ele = new ExceptionElement(ExceptionCode.MissingParameterValue, "Style");
                                        throw new WmtsException(WmtsResourceManager.GetString("TeltaTro.Wmts.StyleParameterMissingFromRequest"), ele);
                                    }
                                    // Each remaining field replaces its own named placeholder in
                                    // turn, with row and column written through ToString.
                                    url = WmtsClientUtilities.UpdateTemplateParameter(url, "Format", this.Format);
                                    url = WmtsClientUtilities.UpdateTemplateParameter(url, "TileMatrixSet", this.TileMatrixSet);
                                    url = WmtsClientUtilities.UpdateTemplateParameter(url, "TileMatrix", this.TileMatrix);
                                    url = WmtsClientUtilities.UpdateTemplateParameter(url, "TileRow", this.TileRow.ToString());
                                    url = WmtsClientUtilities.UpdateTemplateParameter(url, "TileCol", this.TileCol.ToString());
                                    if (UserDefinedParameters != null)
                                    {
                                        foreach (string key in UserDefinedParameters)
                                        {
                                            url = WmtsClientUtilities.UpdateTemplateParameter(url, key, UserDefinedParameters[key]);
                                        }
                                    }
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

            // Covers the template path when no layer or resource matched, or when the matched
            // template was empty.
            if (string.IsNullOrEmpty(url))
                throw new WmtsException(WmtsResourceManager.GetString("TeltaTro.Wmts.TileResourceUrlMissing"));

            return url;
        }
        #endregion //private methods 

        #region Public Members
        public string Layer { get; set; }

        public string Style { get; set; } 

        public string Format { get; set; }

        public string TileMatrixSet { get; set; }

        public string TileMatrix { get; set; }

        public int TileRow { get; set; }

        public int TileCol { get; set; }

        public NameValueCollection UserDefinedParameters { get; set; } 
        #endregion
    }
}
