/*
 * Executes parsed WMS requests against the server configuration and returns each result as bytes
 * plus a content type. Capabilities documents are generated once per version and kept in a
 * dictionary of memory streams guarded by a lock. Maps are built from the layer manager, exported
 * to an image and then removed from the session's map factory. Feature info runs a nearest-feature
 * search over the requested layers and formats the hits as XML or plain text. Whatever its type,
 * every request first makes sure the capabilities document for its version is cached.
 */
namespace TeltaTro.Wms
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Xml;
    using System.Resources;
    using System.Collections;
    using System.Text;
    using System.Collections.Generic;
    using TeltaTro.Data;
    using TeltaTro.Engine;
    using TeltaTro.Geometry;
    using TeltaTro.Mapping;
    
    /// <summary>
    /// Summary description for WmsRequestProcessor.
    /// </summary>
    internal class WmsRequestProcessor
    {
        private readonly ServerConfiguration _config;
        /// <summary>
        /// Capabilities documents keyed by version text. The dictionary object also serves as the
        /// lock for every access to it.
        /// </summary>
        private readonly Dictionary<string, MemoryStream> _cachedCapabilitiesResponse;
        
        public WmsRequestProcessor(ServerConfiguration config)
        {
            _config = config;
            _cachedCapabilitiesResponse = new Dictionary<string, MemoryStream>();
        }

        public ServerConfiguration ServerConfiguration
        {
            get {return _config;}
        }
        
        /// <summary>
        /// Overload that uses text/xml as the format.
        /// </summary>
        public WmsResponse ProcessRequest(WmsRequest request)
        {
            return ProcessRequest(request, "text/xml");
        }
        
        public WmsResponse ProcessRequest(WmsRequest request, string formatMimeType)
        {
            // A request at or above the highest supported version uses that version's document,
            // and every lower version uses 1.1.1; for example, a 1.0.0 request gets 1.1.1. Version
            // text that doesn't parse throws here.
            Version capabilitiesVersion = null;

            if (new Version(request.Version) >= Common.GetHighestSupportedVersion())
                capabilitiesVersion = Common.GetHighestSupportedVersion();
            else
                capabilitiesVersion = SupportedVersions.Version111;

            lock (_cachedCapabilitiesResponse)
            {
                // The document is written only when its entry is missing or null, so each version
                // is built once for the processor's life. A config change creates a new processor,
                // and with it an empty cache.
                if (!_cachedCapabilitiesResponse.ContainsKey(capabilitiesVersion.ToString())
                    || _cachedCapabilitiesResponse[capabilitiesVersion.ToString()] == null)
                {
                    MemoryStream capabilities = new MemoryStream();
                    CapabilitiesWriter.Write(capabilities, this.ServerConfiguration, capabilitiesVersion.ToString());
                    _cachedCapabilitiesResponse[capabilitiesVersion.ToString()] = capabilities;
                }
            }

            switch (request.RequestType)
            {
                case RequestType.Capabilities:
                    return HandleCapabilitiesRequest(request.Version, formatMimeType);
                case RequestType.Map:
                    return HandleMapRequest(request.MapRequest, request.Version);
                case RequestType.FeatureInfo:
                    // Feature info can be turned off in the configuration, and then a WmsException
                    // with no code is raised.
                    if (_config.DisableFeatureInfo)
                        throw new WmsException(WmsResourceManager.GetString("GetFeatureInfoNotAvailable"), ExceptionCode.None);
                    return HandleFeatureInfoRequest(request.FeatureInfoRequest);
                default:
                    throw new ArgumentException(string.Format(WmsResourceManager.GetString("InvalidRequestType"),request.RequestType));
            }
        }

        /// <summary>
        /// Versions below 1.3.0 get the cached 1.1.1 document with the legacy WMS XML type. Newer
        /// ones get the highest-version document as text/xml, unless FORMAT asked for the legacy
        /// type. ToArray copies under the lock, so responses never share a buffer. Both reads
        /// expect ProcessRequest to have filled the entry.
        /// </summary>
        private WmsResponse HandleCapabilitiesRequest(string strVersion, string formatMimeType)
        {
            if (new Version(strVersion) < SupportedVersions.Version130)
                lock (_cachedCapabilitiesResponse)
                    return new WmsResponse(_cachedCapabilitiesResponse[SupportedVersions.Version111.ToString()].ToArray(), "application/vnd.ogc.wms_xml");

            //Capabilities 1.3.0
            if (formatMimeType != null)
            {
                if (!formatMimeType.Equals("text/xml") && !formatMimeType.Equals("application/vnd.ogc.wms_xml"))
                    formatMimeType = "text/xml";
            }
            else
            {
                formatMimeType = "text/xml";
            }
        
            lock (_cachedCapabilitiesResponse)
                return new WmsResponse(_cachedCapabilitiesResponse[Common.GetHighestSupportedVersion().ToString()].ToArray(), formatMimeType);
        }


        private WmsResponse HandleMapRequest(WmsMapRequest mapRequest, string version)
        {
            Map map = null;

            // For 1.3.0 and later, the version is passed to the map loader; earlier versions use
            // the overload without it.
            if (new Version(version) >= SupportedVersions.Version130)
                map = new WmsMapLoader(_config.LayerManager).BuildMap(mapRequest.MapDescription, mapRequest.StyleList, version);
            else
                map = new WmsMapLoader(_config.LayerManager).BuildMap(mapRequest.MapDescription, mapRequest.StyleList);

            MemoryStream output = new MemoryStream();
            try
            {
            map.BackgroundBrush = new System.Drawing.SolidBrush(mapRequest.BGColor);

            // This check is inside the try, so a rejected format still removes the built map; the
            // error carries the InvalidFormat code.
            if (!ExportFormatMimeType.Supports(mapRequest.MimeType) ||
                Array.IndexOf<string>(_config.ExcludedMimeTypes, mapRequest.MimeType) != -1)
                throw new WmsException(string.Format(WmsResourceManager.GetString("InvalidMimeType"), mapRequest.MimeType), ExceptionCode.InvalidFormat);

            using (MapExport mapExport = new MapExport(map))
            {
                mapExport.Format = ExportFormatMimeType.Parse(mapRequest.MimeType);

                //if requested by user use image formats compatible with Windows
				if (_config.UseWindowsFormat)
				{
                    // Comparisons are lower-cased, so image/PNG also switches to the Windows
                    // format, while image/jpg and image/tif keep the parsed format.
                    if (mapRequest.MimeType.ToLower().Equals("image/gif"))
                        mapExport.Format = ExportFormat.WindowsGif;
                    if (mapRequest.MimeType.ToLower().Equals("image/png"))
                        mapExport.Format = ExportFormat.WindowsPng;
                    if (mapRequest.MimeType.ToLower().Equals("image/bmp"))
						mapExport.Format = ExportFormat.WindowsBmp;
					if (mapRequest.MimeType.ToLower().Equals("image/jpeg"))
						mapExport.Format = ExportFormat.WindowsJpeg;
					if (mapRequest.MimeType.ToLower().Equals("image/tiff"))
						mapExport.Format = ExportFormat.WindowsTiff;
				}
				
                mapExport.Transparent = mapRequest.Transparency;
                mapExport.Border = ExportBorder.Off;
                // The background colour doubles as the transparent colour.
                if (mapRequest.Transparency)
                    mapExport.TransparentColor = mapRequest.BGColor;
                mapExport.ExportSize = new ExportSize(mapRequest.MapDescription.Width, mapRequest.MapDescription.Height);
                
                if (_config.EnableOGCBoundsBehavior)
                {
                    //The old OGC behavior expects the BBOX to really mean the bounds of the image
                    //But MI's behavior is to include half a pixel on each side. Thus, if we were
                    //to use MI's bbox as the bounds, we would render a slightly larger area. So,
                    //successive tiles would overlap. Doing this adjustment fixes for old OGC behavior
                    DRect mapBounds = mapExport.Map.Bounds;
                    // Moves x1 right and y2 down by one pixel's extent. For example, bounds 256
                    // units wide drawn at 256 pixels move x1 by 1 unit.
                    mapBounds.x1 += mapBounds.Width() / mapRequest.MapDescription.Width;
                    mapBounds.y2 -= mapBounds.Height() / mapRequest.MapDescription.Height;
                    mapExport.Map.Bounds = mapBounds;
                }

				mapExport.Export(output);
            }
            }
            finally
            {
                // We don't need to save the Map
                Session.Current.MapFactory.Remove(map);
                map = null;
            }
            
            // The content type is the requested MIME text, even when a Windows export format was
            // used.
            return new WmsResponse(output.ToArray(), mapRequest.MimeType);
        }

        /// <summary>
        /// Searches first, then formats by MIME type. The custom GML type writes one
        /// FeatureCollectionList element with each collection published by GmlHandlerFactory.
        /// text/plain writes an indented layer, feature and column listing. Any other type raises
        /// InvalidFormat after the search has already run.
        /// </summary>
        private WmsResponse HandleFeatureInfoRequest(
            WmsFeatureInfoRequest featureInfoRequest)
        {
            IFeatureCollection[] featureCollections = PerformSearch(featureInfoRequest);

            if ("application/x-teltatro-gml3".Equals(featureInfoRequest.MimeType))
            {
                MemoryStream output = new MemoryStream();
                XmlTextWriter writer = new XmlTextWriter(output, new UTF8Encoding(false));
                
                writer.WriteStartDocument();
                writer.WriteStartElement("FeatureCollectionList", "http://www.teltatro.com/mxp");
                // Declares the gml and xlink prefixes on the root so the nested collection output
                // can use them.
                writer.WriteAttributeString("xmlns","gml","http://www.w3.org/2000/xmlns/","http://www.opengis.net/gml");
                writer.WriteAttributeString("xmlns","xlink","http://www.w3.org/2000/xmlns/","http://www.w3.org/1999/xlink");

                foreach (IFeatureCollection featureCollection in featureCollections) 
                    GmlHandlerFactory.PublishFeatureCollection("http://www.teltatro.com/mxp", writer, featureCollection);

                writer.WriteEndElement();
                writer.WriteEndDocument();
                writer.Flush();

                return new WmsResponse(output.ToArray(), featureInfoRequest.MimeType);
            }
            else if ("text/plain".Equals(featureInfoRequest.MimeType))
            {
                MemoryStream output = new MemoryStream();
                StreamWriter writer = new StreamWriter(output, new UTF8Encoding(false));
                
                foreach (IFeatureCollection featureCollection in featureCollections) 
                {
                    writer.Write("Layer: ");
                    writer.WriteLine(featureCollection.Alias);
                    
                    foreach (Feature feature in featureCollection)
                    {
                        writer.Write("\tFeature: ");
                        writer.WriteLine(feature.Key.Value);

                        foreach (Column column in featureCollection.Columns)
                        {
                            writer.Write("\t\t");
                            writer.Write(column.Alias);
                            writer.Write(": ");
                            // Date values are converted through Date to DateTime and printed in
                            // the invariant format, so that output doesn't follow the server
                            // culture.
                            if (column.DataType.Equals(MIDbType.Date))
                            {
                                DateTime dt = (DateTime)(Date) feature[column.Alias];
                                writer.WriteLine(dt.ToString(CultureInfo.InvariantCulture.DateTimeFormat));
                            }
                            else
                            {
                                writer.WriteLine(feature[column.Alias]);
                            }
                        }
                    }
                }
                // Flushing pushes the buffered text into the memory stream before ToArray reads
                // it.
                writer.Flush();

                return new WmsResponse(output.ToArray(), featureInfoRequest.MimeType);
            }
            else
            {
                throw new WmsException(
                    string.Format(WmsResourceManager.GetString("InvalidMimeType"),featureInfoRequest.MimeType), 
                    ExceptionCode.InvalidFormat);
            }
        }

        /// <summary>
        /// Builds one map from the request's map description without styles, and one
        /// nearest-feature search around the query point whose result count comes from the request.
        /// Every listed layer must exist, or LayerNotDefined is raised. Results follow the order of
        /// the layer list, and the map is removed from the factory even when a search throws.
        /// </summary>
        private IFeatureCollection[] PerformSearch(WmsFeatureInfoRequest featureInfoRequest)
        {
            Map map = new WmsMapLoader(_config.LayerManager).BuildMap(featureInfoRequest.MapDescription, (IList) null);
            SearchInfo searchInfo = TeltaTro.Mapping.SearchInfoFactory.SearchNearest(map, featureInfoRequest.QueryPoint, 6);
            ((ClosestSearchResultProcessor)searchInfo.SearchResultProcessor).FeatureCount = featureInfoRequest.FeatureCount;

            ArrayList featureCollectionList = new ArrayList();

            try
            {
            foreach (string layer in featureInfoRequest.LayerList)
            {
                if (_config.LayerManager.GetLayer(layer) == null)
                    throw new WmsException(string.Format(WmsResourceManager.GetString("LayerNotDefined"),layer), ExceptionCode.LayerNotDefined);
                PerformSearch(_config.LayerManager.GetLayer(layer), searchInfo, ref featureCollectionList);
            }
            }
            finally
            {
                Session.Current.MapFactory.Remove(map);
            }
            
            return (IFeatureCollection[]) featureCollectionList.ToArray(typeof(IFeatureCollection));
        }

        /// <summary>
        /// A layer with a table alias is searched directly. A layer without one is treated as a
        /// group, and its child layers are searched recursively, each adding its own collection.
        /// Every layer visited must be queryable, so a single non-queryable child fails the whole
        /// request.
        /// </summary>
        private void PerformSearch(
            LayerDefinition layerDef, 
            SearchInfo searchInfo, 
            ref ArrayList featureCollectionList)
        {
            if (!layerDef.IsQueryable)
                throw new WmsException(string.Format(WmsResourceManager.GetString("LayerNotQueryable"),layerDef.Name), ExceptionCode.LayerNotQueryable);

            if (layerDef.TableAlias != null)
            {
                Table table = Session.Current.Catalog.GetTable(layerDef.TableAlias);
                ArrayList columns = new ArrayList();
                // Binary, timestamp, coordinate system, struct and list columns are left out of
                // the results.
                foreach (Column column in table.TableInfo.Columns)
                    if (!column.DataType.Equals(MIDbType.Binary) &&
                        !column.DataType.Equals(MIDbType.Timestamp) &&
                        !column.DataType.Equals(MIDbType.CoordSys) &&
                        !column.DataType.Equals(MIDbType.Struct) &&
                        !column.DataType.Equals(MIDbType.List)) 
                        columns.Add(column.Alias);
                // Result columns are set before MI_Geometry and MI_Key are appended, so those two
                // appear only in the analysis columns.
                searchInfo.QueryDefinition.Columns = (string[]) columns.ToArray(typeof(string));
                // For select *, you need to add objinfo (MI_geometry and MI_key)
                columns.Add("MI_Geometry");
                columns.Add("MI_Key"); 
                searchInfo.QueryDefinition.AnalysisColumns = (string[])columns.ToArray(typeof(string));

                // Wrapped so the collection reports the WMS layer name as its alias, which the
                // text output prints.
                featureCollectionList.Add(
                    new WrappedFeatureCollection(
                        Session.Current.Catalog.Search(table, searchInfo), layerDef.Name));
            }
            else
            {
                if (layerDef.LayerList.Length > 0)
                {
                    foreach (LayerDefinition tmpLayerDef in layerDef.LayerList)
                        PerformSearch(tmpLayerDef, searchInfo, ref featureCollectionList);
                }
            }
        }
    }
}
