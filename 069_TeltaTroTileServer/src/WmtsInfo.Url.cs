using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using TeltaTro.Wmts;

namespace TeltaTro.TileServer
{
    partial class WmtsInfo
    {
        private static readonly string[] _kvpTileKeys = { "service", "request", "version", "layer", "style", "format", "tileMatrixSet", "tileMatrix", "TileRow", "TileCol" };
        private static readonly string[] _restTileKeys = { "style", "format", "TileMatrixSet", "TileMatrix", "TileRow", "TileCol" };

        protected override string TypeName
        {
            get { return _typeWmts; }
        }

        /// <summary>
        /// Reads the layer, style, image format, tile matrix set and pass-through parameters back
        /// from the GetTiles url that GetTileUrl made (a KVP query, or a layer's RESTful tile
        /// template), then takes the tile matrix set, its link, the feature info resource, the
        /// projection unit, the coordinate system bounds and the default minimum level from the
        /// capabilities, and puts the cache under tempDir.
        /// </summary>
        internal void ParseWmtsTileServerUrl(string tempDir)
        {
            try
            {
                string url = TileServerUrl;
                if (string.IsNullOrWhiteSpace(url))
                    throw new WmtsException(TileServerResourceManager.GetString("TeltaTro.TileServer.WMTS_TileServerUrlParseError"));

                var capabilities = WmtsClientUtilities.GetCapabilities(CapabilitiesUrl, OverrideCoordinateOrder, Version ?? "1.0.0", RequestTimeout,
                    WmtsClientUtilities.GetServiceModeFromUrl(CapabilitiesUrl)) as WmtsCapabilities;

                IWmtsLayer layerInfo = null;
                PassThroughParams = new Dictionary<string, string>();
                if (url.IndexOf("request=GetTile", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    ServiceMode = WmtsServiceMode.Kvp;
                    foreach (string pair in url.Substring(url.IndexOf('?') + 1).Split('&'))
                    {
                        int eq = pair.IndexOf('=');
                        if (eq <= 0)
                            continue;
                        string key = pair.Substring(0, eq), value = pair.Substring(eq + 1);
                        if (key.Equals("layer", StringComparison.OrdinalIgnoreCase)) Layer = value;
                        else if (key.Equals("style", StringComparison.OrdinalIgnoreCase)) Style = value;
                        else if (key.Equals("format", StringComparison.OrdinalIgnoreCase)) ImageFormat = value;
                        else if (key.Equals("tileMatrixSet", StringComparison.OrdinalIgnoreCase)) TileMatrixSet = value;
                        else if (!_kvpTileKeys.Contains(key, StringComparer.OrdinalIgnoreCase)) PassThroughParams[key] = value;
                    }
                    layerInfo = capabilities.LayerInfos.FirstOrDefault(t => t != null && t.Identifier == Layer);
                }
                else
                {
                    ServiceMode = WmtsServiceMode.Rest;
                    foreach (IWmtsLayer candidate in capabilities.LayerInfos.Where(t => t?.ResourceUrls != null))
                    {
                        IWmtsURLTemplate template = candidate.ResourceUrls.FirstOrDefault(p => p.ResourceType == "tile");
                        if (template == null || !WmtsClientUtilities.IsMatchingTemplateUrl(template.Template, url))
                            continue;
                        layerInfo = candidate;
                        Layer = candidate.Identifier;
                        ImageFormat = template.Format;
                        Style = WmtsClientUtilities.ExtractParameterFromRestTemplate(template.Template, url, "style");
                        TileMatrixSet = WmtsClientUtilities.ExtractParameterFromRestTemplate(template.Template, url, "TileMatrixSet");
                        foreach (Match m in Regex.Matches(template.Template, @"\{([^}]+)\}"))
                        {
                            string key = m.Groups[1].Value;
                            if (!_restTileKeys.Contains(key, StringComparer.OrdinalIgnoreCase))
                                PassThroughParams[key] = WmtsClientUtilities.ExtractParameterFromRestTemplate(template.Template, url, key);
                        }
                        break;
                    }
                }

                TileMatrixSetInfo = capabilities.TileMatrixSets.FirstOrDefault(t => t != null && t.Identifier == TileMatrixSet);
                if (layerInfo == null || TileMatrixSetInfo == null)
                    throw new WmtsException(TileServerResourceManager.GetString("TeltaTro.TileServer.WMTS_TileServerUrlParseError"));

                TileMatrixSetLinkInfo = layerInfo.TileMatrixSetLinks?.FirstOrDefault(p => p.TileMatrixSet == TileMatrixSet);
                WmtsVersion = capabilities.Version;
                SupportedInfoFormats = layerInfo.InfoFormats;
                if (capabilities.IsGetFeatureInfoSupported)
                    FeatureInfoUrl = ServiceMode == WmtsServiceMode.Kvp ? capabilities.KvpFeatureInfoResourceForHttpGet
                        : layerInfo.ResourceUrls?.FirstOrDefault(p => p.ResourceType == "FeatureInfo")?.Template;

                if (UtilityController != null)
                    UtilityController.GetProjectionUnitInMeter(TileMatrixSetInfo.EpsgCode, out _projectionUnitToMeter);
                CoordSysBounds = GetCoordSysBoundsInfo(UtilityController, TileMatrixSetInfo, layerInfo, OverrideCoordinateOrder == WmtsOverrideCoordinateOrderSetting.OverrideWithLatLonOrder, true);
                _defaultMinLevelForWmts = GetMinLevel(TileMatrixSetInfo, _projectionUnitToMeter, CoordSysBounds, TileMatrixSetLinkInfo?.TileMatrixSetLimits?.TileMatrixLimits?.FirstOrDefault());

                UpdateCachePath(tempDir);
            }
            catch (WmtsException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new WmtsException(e.Message);
            }
        }
    }
}
