/*
 * Turns WMS query parameters into request objects, and those requests into loaded maps.
 * RequestReader.Build reads a Hashtable of parameters, settles the protocol version, and validates
 * layers, bounding box, size, styles, format and colour into a WmsRequest. WmsMapLoader resolves
 * each requested layer through its LayerManager and has WorkspaceWriter rewrite each layer's XML
 * with any chosen style. WorkspaceWriter then assembles a whole workspace XML document in memory,
 * which is loaded into an empty Map. One IDFactory serves a single map's layers and workspace, so
 * generated ids do not repeat within that document.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using TeltaTro.Data;
using TeltaTro.Engine;
using TeltaTro.Geometry;
using TeltaTro.Mapping;
using TeltaTro.Persistence;

namespace TeltaTro.Wms
{
    /// <summary>
    /// Has only static members; the private constructor keeps it from being created.
    /// </summary>
    internal sealed class RequestReader
    {
        private RequestReader()
        {
        }

        /// <summary>
        /// Parameters are read with upper-case keys, and the request type is matched with case, so
        /// GetMap and map are both taken but getmap is rejected with InvalidRequestType. The
        /// lower-case map and capabilities are handled exactly like GetMap and GetCapabilities.
        /// </summary>
        public static WmsRequest Build(Hashtable paramMap)
        {
            WmsRequest wmsRequest;
            var strRequestType = (string) paramMap["REQUEST"];
            WmsRequest.ValidateRequiredParameter(strRequestType, "REQUEST");

            // get the version
            var strVersion = (string) paramMap["VERSION"];
            // An empty VERSION counts as absent, so WMTVER is consulted in that case as well as
            // when VERSION is missing.
            if (String.IsNullOrEmpty(strVersion))
            {
                // use the old WMTVER parameter
                strVersion = (string) paramMap["WMTVER"];
            }

            // Resolved before the switch so every branch sees one Version; malformed text throws
            // here before any other parameter is read.
            var version = GetVersion(strRequestType, strVersion);

            switch (strRequestType)
            {
                case "GetMap":
                    wmsRequest = new WmsRequest(BuildMapRequest(paramMap, version), version.ToString());
                    break;
                case "map":
                    wmsRequest = new WmsRequest(BuildMapRequest(paramMap, version), version.ToString());
                    break;
                case "GetCapabilities":
                    // Only capability requests check SERVICE; map and feature info requests never
                    // read it.
                    CheckServiceParam(paramMap);
                    wmsRequest = new WmsRequest(version.ToString());
                    break;
                case "capabilities":
                    CheckServiceParam(paramMap);
                    wmsRequest = new WmsRequest(version.ToString());
                    break;
                case "GetFeatureInfo":
                    wmsRequest = new WmsRequest(BuildFeatureInfoRequest(paramMap, version), version.ToString());
                    break;
                default:
                    throw new ArgumentException(String.Format(WmsResourceManager.GetString("InvalidRequestType"),
                        strRequestType));
            }

            // Applied after every branch, so it may be null when EXCEPTIONS was not sent.
            wmsRequest.ExceptionType = (string) paramMap["EXCEPTIONS"];

            return wmsRequest;
        }

        /// <summary>
        /// SERVICE must be exactly WMS; lower-case wms or any other value throws InvalidService.
        /// </summary>
        private static void CheckServiceParam(Hashtable paramMap)
        {
            var strService = (string) paramMap["SERVICE"];
            WmsRequest.ValidateRequiredParameter(strService, "SERVICE");
            if (!strService.Equals("WMS"))
            {
                throw new ArgumentException(String.Format(WmsResourceManager.GetString("InvalidService"),
                    strService));
            }
        }

        /// <summary>
        /// Capability requests may leave the version out and then get the highest supported one;
        /// every other type must send it. A given string is parsed by Version, so 1.3.0 yields
        /// 1.3.0, while text without at least a major and a minor part throws. No supported-version
        /// check happens here: the map and feature info builders make it themselves, and capability
        /// requests keep whatever version was sent.
        /// </summary>
        private static Version GetVersion(string requestType, string strVersion)
        {
            Version version = null;

            if (requestType != "capabilities" &&
                requestType != "GetCapabilities")
            {
                WmsRequest.ValidateRequiredParameter(strVersion, "VERSION");
            }

            if (String.IsNullOrEmpty(strVersion))
            {
                version = Common.GetHighestSupportedVersion();
            }
            else
            {
                version = new Version(strVersion);
            }

            return version;
        }

        /// <summary>
        /// Rejects versions outside the supported list before reading anything else. The map
        /// description comes from BuildMap, so feature info follows the same LAYERS, BBOX, size and
        /// SRS/CRS rules as GetMap.
        /// </summary>
        private static WmsFeatureInfoRequest BuildFeatureInfoRequest(Hashtable paramMap, Version version)
        {
            if (!Common.GetSupportedVersions().Contains(version))
            {
                throw new ArgumentException(WmsResourceManager.GetString("NotSupportedVersion"));
            }

            var strQueryLayers = (string) paramMap["QUERY_LAYERS"];
            WmsRequest.ValidateRequiredParameter(strQueryLayers, "QUERY_LAYERS");
            // Split only on commas with no trimming, so "a, b" yields " b" with its leading space.
            var queryLayers = strQueryLayers.Split(',');

            // v1.1.1 and lower use x/y. v1.3.0 uses i/j.
            string iName = null;
            string jName = null;

            if (version >= SupportedVersions.Version130)
            {
                iName = "I";
                jName = "J";
            }
            else
            {
                iName = "X";
                jName = "Y";
            }

            var strXCoordinate = (string) paramMap[iName];
            var strYCoordinate = (string) paramMap[jName];
            WmsRequest.ValidateRequiredParameter(strXCoordinate, iName);
            WmsRequest.ValidateRequiredParameter(strYCoordinate, jName);
            var point = new System.Drawing.Point(Convert.ToInt32(strXCoordinate, CultureInfo.InvariantCulture),
                Convert.ToInt32(strYCoordinate, CultureInfo.InvariantCulture));

            var strInfoFormat = (string) paramMap["INFO_FORMAT"];

            // Below 1.3.0 the format is optional and may reach the request as null.
            if (version >= SupportedVersions.Version130)
            {
                WmsRequest.ValidateRequiredParameter(strInfoFormat, "INFO_FORMAT");
            }

            var wmsFeatureInfoRequest =
                new WmsFeatureInfoRequest(BuildMap(paramMap, version), queryLayers, point, strInfoFormat,
                    version.ToString());
            var strFeatureCount = (string) paramMap["FEATURE_COUNT"];
            // FEATURE_COUNT is optional; when it is absent the request keeps its own default.
            if (strFeatureCount != null)
            {
                wmsFeatureInfoRequest.FeatureCount = Convert.ToInt32(strFeatureCount, CultureInfo.InvariantCulture);
            }

            return wmsFeatureInfoRequest;
        }

        /// <summary>
        /// Builds the part shared by map and feature info requests. It throws ArgumentException
        /// with InvalidBoundingBox unless BBOX has exactly four comma-separated numbers, with left
        /// below right and bottom below top.
        /// </summary>
        private static WmsMapDescription BuildMap(Hashtable paramMap, Version version)
        {
            var strLayers = (string) paramMap["LAYERS"];
            WmsRequest.ValidateRequiredParameter(strLayers, "LAYERS");
            var layers = strLayers.Split(',');
            var strBbox = (string) paramMap["BBOX"];
            WmsRequest.ValidateRequiredParameter(strBbox, "BBOX");
            var bbox = strBbox.Split(',');
            if (bbox.Length != 4)
            {
                throw new ArgumentException(String.Format(WmsResourceManager.GetString("InvalidBoundingBox"), strBbox));
            }

            // Values are read as left, bottom, right, top in that order for every version, using
            // invariant culture so a dot is always the decimal mark. Example: -180,-90,180,90 is
            // valid, while 10,0,10,5 fails because left equals right.
            var left = Convert.ToDouble(bbox[0], CultureInfo.InvariantCulture);
            var bottom = Convert.ToDouble(bbox[1], CultureInfo.InvariantCulture);
            var right = Convert.ToDouble(bbox[2], CultureInfo.InvariantCulture);
            var top = Convert.ToDouble(bbox[3], CultureInfo.InvariantCulture);
            if (left >= right)
            {
                throw new ArgumentException(String.Format(WmsResourceManager.GetString("InvalidBoundingBox"), strBbox));
            }

            if (bottom >= top)
            {
                throw new ArgumentException(String.Format(WmsResourceManager.GetString("InvalidBoundingBox"), strBbox));
            }

            var bounds = new DRect(left, bottom, right, top);

            // v1.1.1 and lower use SRS. v1.3.0 uses CRS.
            var srsName = version >= SupportedVersions.Version130
                ? "CRS"
                : "SRS";

            var strSrs = (string) paramMap[srsName];
            WmsRequest.ValidateRequiredParameter(strSrs, srsName);
            var strWidth = (string) paramMap["WIDTH"];
            WmsRequest.ValidateRequiredParameter(strWidth, "WIDTH");
            // Width and height are parsed but not range-checked here.
            var width = Convert.ToInt32(strWidth, CultureInfo.InvariantCulture);

            var strHeight = (string) paramMap["HEIGHT"];
            WmsRequest.ValidateRequiredParameter(strHeight, "HEIGHT");
            var height = Convert.ToInt32(strHeight, CultureInfo.InvariantCulture);

            return new WmsMapDescription(layers, strSrs, bounds, width, height, version.ToString());
        }

        /// <summary>
        /// Builds a GetMap request after the same supported-version check as feature info.
        /// </summary>
        private static WmsMapRequest BuildMapRequest(Hashtable paramMap, Version version)
        {
            if (!Common.GetSupportedVersions().Contains(version))
            {
                throw new ArgumentException(WmsResourceManager.GetString("NotSupportedVersion"));
            }

            var description = BuildMap(paramMap, version);

            var strstyles = (string) paramMap["STYLES"];
            WmsRequest.ValidateRequiredParameter(strstyles, "STYLES");
            string[] styles;
            // An empty STYLES gives no styles at all, which WmsMapLoader treats as the default for
            // every layer. A value such as a,,b gives three entries, and the empty middle one also
            // means the default.
            if (strstyles == null || strstyles.Length == 0)
            {
                styles = new string[0];
            }
            else
            {
                styles = strstyles.Split(',');
            }

            var strImageFmt = (string) paramMap["FORMAT"];

            // Unlike the other checks, this throws WmsException with InvalidFormat, so the caller
            // receives a service exception code.
            if (!ExportFormatMimeType.Supports(strImageFmt))
            {
                throw new WmsException(String.Format(WmsResourceManager.GetString("UnsupportedImageFormat"),
                    strImageFmt), ExceptionCode.InvalidFormat);
            }

            var wmsMapRequest = new WmsMapRequest(description, styles, strImageFmt);
            var isTransparent = (string) paramMap["TRANSPARENT"];
            if (isTransparent != null)
            {
                // Any casing of true switches transparency on; every other value, such as yes or
                // 1, switches it off.
                wmsMapRequest.Transparency =
                    "TRUE".Equals(isTransparent.ToUpper(CultureInfo.InvariantCulture));
            }

            var bgColor = (string) paramMap["BGCOLOR"];
            if (bgColor != null)
            {
                wmsMapRequest.BGColor = ParseColor(bgColor);
            }

            return wmsMapRequest;
        }

        /// <summary>
        /// Accepts only text starting with 0x or #. Null, any other text, and any failure inside
        /// ColorTranslator.FromHtml all become ArgumentException with InvalidBackgroundColor.
        /// Example: #FFFFFF parses to white.
        /// </summary>
        internal static System.Drawing.Color ParseColor(string colorString)
        {
            System.Drawing.Color retVal;
            if (colorString != null &&
                (colorString.StartsWith("0x") || colorString.StartsWith("#")))
            {
                try
                {
                    retVal = System.Drawing.ColorTranslator.FromHtml(colorString);
                }
                catch
                {
                    throw new ArgumentException(String.Format(WmsResourceManager.GetString("InvalidBackgroundColor"),
                        colorString));
                }
            }
            else
            {
                throw new ArgumentException(String.Format(WmsResourceManager.GetString("InvalidBackgroundColor"),
                    colorString));
            }

            return retVal;
        }
    }

    /// <summary>
    /// Writes the XML that the map engine loads: whole workspaces and single layer definitions.
    /// </summary>
    internal sealed class WorkspaceWriter
    {
        /// <summary>
        /// Passing no version makes a coordinate system failure report the SRS message and code.
        /// </summary>
        public static byte[] BuildWorkspace(string connectionSet, string dataSourceDefinitionSet, int width, int height,
            string srsName, DRect bounds, IList layerStrings, IDFactory idFactory)
        {
            return BuildWorkspace(connectionSet, dataSourceDefinitionSet, width, height, srsName, bounds, layerStrings,
                idFactory, null);
        }

        /// <summary>
        /// Builds the document in memory as UTF-8 without a byte order mark. The connection set,
        /// data source set and layer strings are written raw, so each must already be well-formed
        /// XML; nothing is escaped or checked. The map definition takes two ids from the factory,
        /// one for id and one for alias.
        /// </summary>
        public static byte[] BuildWorkspace(string connectionSet, string dataSourceDefinitionSet, int width, int height,
            string srsName, DRect bounds, IList layerStrings, IDFactory idFactory, string version)
        {
            var workspaceStream = new MemoryStream();
            var writer = new XmlTextWriter(workspaceStream, new UTF8Encoding(false));
            writer.WriteStartDocument();
            var mimeSchema = "http://www.teltatro.com/mxp";
            writer.WriteStartElement("WorkSpace", mimeSchema);
            writer.WriteAttributeString("xmlns", "mxp", "http://www.w3.org/2000/xmlns/", mimeSchema);
            writer.WriteAttributeString("xmlns", "gml", "http://www.w3.org/2000/xmlns/", "http://www.opengis.net/gml");
            writer.WriteAttributeString("xmlns", "xlink", "http://www.w3.org/2000/xmlns/", "http://www.w3.org/1999/xlink");
            writer.WriteAttributeString("version", "MXP_WorkSpace_1_0");
            // The date is the local time of the build, written with no zone information.
            writer.WriteAttributeString("date", XmlConvert.ToString(DateTime.Now, XmlDateTimeSerializationMode.Unspecified));

            writer.WriteRaw(connectionSet);

            writer.WriteRaw(dataSourceDefinitionSet);

            writer.WriteStartElement("MapDefinitionSet", mimeSchema);
            writer.WriteStartElement("MapDefinition", mimeSchema);
            writer.WriteAttributeString("id", idFactory.GetNextID());
            writer.WriteAttributeString("alias", idFactory.GetNextID());

            writer.WriteStartElement("DisplayConditions", mimeSchema);

            writer.WriteStartElement("MapSize", mimeSchema);
            writer.WriteAttributeString("uom", "teltatro:imagesize pixel");
            writer.WriteStartElement("ImageWidth", mimeSchema);
            writer.WriteString(XmlConvert.ToString(width));
            writer.WriteEndElement();
            writer.WriteStartElement("ImageHeight", mimeSchema);
            writer.WriteString(XmlConvert.ToString(height));
            writer.WriteEndElement();
            writer.WriteEndElement();

            // The coordinate system is resolved only after the map size is written, so an unknown
            // name stops the build midway and the partial stream goes out of scope with the
            // exception. For 1.3.0 and later the error names a CRS, otherwise an SRS.
            var cs = Session.Current.CoordSysFactory.CreateCoordSys(srsName);

            if (cs == null)
            {
                if (version != null && Common.GetVersion(version) >= SupportedVersions.Version130)
                {
                    throw new WmsException(
                        String.Format(WmsResourceManager.GetString("InvalidCrsName"), srsName),
                        ExceptionCode.InvalidCrs);
                }

                throw new WmsException(string.Format(WmsResourceManager.GetString("InvalidSrsName"), srsName),
                    ExceptionCode.InvalidSrs);
            }

            Gml3Writer.PublishEnvelope(writer, bounds, cs);

            writer.WriteStartElement("DisplayCoordSys", mimeSchema);
            writer.WriteElementString("SRSName", mimeSchema, srsName);
            writer.WriteEndElement();

            writer.WriteEndElement();


            writer.WriteStartElement("LayerList", mimeSchema);
            foreach (string l in layerStrings)
            {
                writer.WriteRaw(l);
            }

            writer.WriteEndElement();

            // These close MapDefinition, MapDefinitionSet and WorkSpace; DisplayConditions and
            // LayerList were closed above.
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndDocument();
            // Flush pushes buffered output into the stream before its bytes are copied out.
            writer.Flush();

            return workspaceStream.ToArray();
        }

        /// <summary>
        /// A layer with its own XML is written directly. A layer without it is treated as a group:
        /// each sub-layer is written in turn with the same style and a counter that rises by one
        /// per sub-layer, so a group given 2 numbers its three children 2, 3 and 4.
        /// </summary>
        public static void WriteLayerDefinition(LayerDefinition layer, StyleDefinition style, XmlTextWriter writer,
            IDFactory idFactory, int aliasCnt)
        {
            if (layer.LayerString != null)
            {
                // Every alias attribute value gets the prefix Layer plus the counter, so
                // alias="roads" with counter 3 becomes alias="Layer3roads", and repeated layers
                // differ by position.
                var layerString = layer.LayerString.Replace("alias=\"", "alias=\"Layer" + aliasCnt);

                if (style == null)
                {
                    writer.WriteRaw(layerString);
                    return;
                }

                var reader = new XmlTextReader(new StringReader(layerString));
                reader.XmlResolver = null;
                reader.MoveToContent();
                // A style is merged only into a FeatureLayer root; any other root is written
                // unchanged and the style is ignored.
                if (reader.IsStartElement("FeatureLayer", "http://www.teltatro.com/mxp"))
                {
                    writer.WriteStartElement("FeatureLayer", "http://www.teltatro.com/mxp");
                    if (reader.HasAttributes)
                    {
                        // The reader is positioned on the first attribute
                        reader.MoveToFirstAttribute();
                        // Attribute names come from the reader's current position while each value
                        // is read by index, so this relies on stepping through the attributes in
                        // index order.
                        for (var i = 0; i < reader.AttributeCount; i++)
                        {
                            writer.WriteAttributeString(reader.LocalName, reader.NamespaceURI,
                                reader.GetAttribute(i));
                            reader.MoveToNextAttribute();
                        }
                    }

                    // The children are expected in the order Visibility, DataSourceRef,
                    // BaseFeatureStyle. Each is copied only when it is the next element, so one
                    // that appears out of that order is not copied.
                    reader.ReadStartElement("FeatureLayer", "http://www.teltatro.com/mxp");
                    reader.MoveToContent();
                    if (reader.IsStartElement("Visibility", "http://www.teltatro.com/mxp"))
                    {
                        writer.WriteRaw(reader.ReadOuterXml());
                    }

                    reader.MoveToContent();
                    if (reader.IsStartElement("DataSourceRef", "http://www.teltatro.com/mxp"))
                    {
                        writer.WriteRaw(reader.ReadOuterXml());
                    }

                    reader.MoveToContent();
                    if (reader.IsStartElement("BaseFeatureStyle", "http://www.teltatro.com/mxp"))
                    {
                        writer.WriteRaw(reader.ReadOuterXml());
                    }

                    // The new theme list holds the style's override theme first and then any
                    // themes the layer already had. The override theme's id, name and alias all
                    // share one new id.
                    writer.WriteStartElement("FeatureStyleModifierThemeList", "http://www.teltatro.com/mxp");

                    writer.WriteStartElement("FeatureStyleOverrideTheme", "http://www.teltatro.com/mxp");
                    var id = idFactory.GetNextID();
                    writer.WriteAttributeString("id", id);
                    writer.WriteAttributeString("name", id);
                    writer.WriteAttributeString("alias", id);
                    // The style XML is written raw, so it must be a well-formed fragment.
                    writer.WriteRaw(style.StyleString);
                    writer.WriteEndElement();
                    reader.MoveToContent();
                    if (reader.IsStartElement("FeatureStyleModifierThemeList", "http://www.teltatro.com/mxp"))
                    {
                        reader.ReadStartElement("FeatureStyleModifierThemeList", "http://www.teltatro.com/mxp");
                        reader.MoveToContent();
                        while (!"FeatureStyleModifierThemeList".Equals(reader.LocalName))
                        {
                            writer.WriteRaw(reader.ReadOuterXml());
                            reader.MoveToContent();
                        }

                        reader.ReadEndElement();
                    }

                    writer.WriteEndElement();


                    // Expects the FeatureLayer end tag next; any further child element makes the
                    // reader throw.
                    reader.ReadEndElement();
                    writer.WriteEndElement();
                }
                else
                {
                    writer.WriteRaw(layerString);
                }

                reader.Close();
            }
            else
            {
                foreach (LayerDefinition subLayer in layer.LayerList)
                {
                    WriteLayerDefinition(subLayer, style, writer, idFactory, aliasCnt++);
                }
            }
        }

        /// <summary>
        /// Hands out wmsid1, wmsid2 and so on, counting separately for each instance.
        /// </summary>
        public class IDFactory
        {
            private int _idCounter;

            public string GetNextID()
            {
                lock (this)
                {
                    _idCounter++;
                }

                return "wmsid" + XmlConvert.ToString(_idCounter);
            }
        }
    }

    /// <summary>
    /// Turns layer names into loaded Map objects, using the layers and connections held by its
    /// LayerManager.
    /// </summary>
    internal class WmsMapLoader
    {
        private readonly LayerManager _layerManager;

        public WmsMapLoader(LayerManager layerManager)
        {
            _layerManager = layerManager;
        }

        /// <summary>
        /// Loads the named layers into a 1 by 1 pixel map in EPSG:4326. Only layers with their own
        /// XML are included, written unchanged, in the given order and without alias or style
        /// changes, while the data source set is built from every name in the list. AutoPosition is
        /// turned off before loading, and the origin is then reset through a non-public method.
        /// </summary>
        public Map BuildMap(ICollection layerList)
        {
            var layerStringList = new ArrayList();
            foreach (string layerName in layerList)
            {
                var layerDef = _layerManager.GetLayer(layerName);
                if (layerDef.LayerString != null)
                {
                    layerStringList.Add(layerDef.LayerString);
                }
            }

            // The bounds are written with corners (180, 90) and (-180, -90) as given here; they do
            // not pass through RequestReader's BBOX checks.
            var loader = new MapWorkSpaceLoader(new MemoryStream(WorkspaceWriter.BuildWorkspace(_layerManager.ConnectionSet,
                _layerManager.BuildDataSourceDefinitionSet(new ArrayList(layerList)), 1, 1, "EPSG:4326",
                new DRect(180, 90, -180, -90),
                layerStringList, new WorkspaceWriter.IDFactory())));
            loader.AutoPosition = false;

            var map = Session.Current.MapFactory.CreateEmptyMap(new System.Drawing.Size(1, 1));

            map.Load(loader);

            // Force the map origin to (0.0). We need to reset the StdParallel and ExpansionMatrix
            typeof(Map).InvokeMember(  "SetLLStdParallel",
                                       System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic
                                       | System.Reflection.BindingFlags.InvokeMethod,
                                       null, map, new object[] { new DPoint(0.0, 0.0), true });

            return map;
        }

        public Map BuildMap(WmsMapDescription request, IList styleList)
        {
            return BuildMap(request, styleList, null);
        }

        /// <summary>
        /// Builds the requested map. Layers are rewritten with their styles, and the bounds may be
        /// adjusted for the version and coordinate system. After loading, the stretch ratio, origin
        /// and bounds are set; the first two go through reflection, which throws at run time if
        /// those non-public members change.
        /// </summary>
        public Map BuildMap(WmsMapDescription request, IList styleList, string version)
        {
            var layerList = request.LayerList;
            // With no styles, every layer gets a null style name, which selects no style. Example:
            // three layers with an empty STYLES give three nulls.
            if (styleList == null || styleList.Count == 0)
            {
                styleList = new string[layerList.Count];
            }
            // One factory serves both the layer strings and the workspace, so their ids never
            // repeat within the document.
            var idFactory = new WorkspaceWriter.IDFactory();
            var layerStringList = BuildLayerStrings(layerList, styleList, idFactory);
            var bounds = request.Bounds;

            if (version != null)
            {
                // The bounds are adjusted, through ref, only when a version is given. The adjusted
                // box is what gets written and later set on the map.
                WmsClientUtilities.CheckBounds(ref bounds, version, request.Srs);
            }

            // Now publish map
            var loader = new MapWorkSpaceLoader(new MemoryStream(WorkspaceWriter.BuildWorkspace(_layerManager.ConnectionSet,
                _layerManager.BuildDataSourceDefinitionSet(request.LayerList), request.Width,
                request.Height, request.Srs, bounds,
                layerStringList, idFactory, version)));

            loader.AutoPosition = false;

            var map = Session.Current.MapFactory.CreateEmptyMap(new System.Drawing.Size(request.Width, request.Height));

            // Calculate stretch ratio and bounds for final map - provides a padding around the edge of the map image
            var boundsRatio = bounds.Width() / bounds.Height();
            // Example: an 800 by 400 image over a 100 by 100 box gives boundsRatio 1 and
            // stretchRatio 2. A box with zero height would divide by zero, which RequestReader's
            // BBOX checks rule out before any adjustment.
            var stretchRatio = ((double)request.Width / (double)request.Height) / boundsRatio;

            map.Load(loader);

            // The following code will pad the map by the calculated padding values.
            typeof(FeatureViewer).InvokeMember(  "StretchRatio",
                                       System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic
                                       | System.Reflection.BindingFlags.SetProperty,
                                       null, map, new object[] { stretchRatio});

            // Force the map origin to (0.0). We need to reset the StdParallel and ExpansionMatrix
            typeof(Map).InvokeMember(  "SetLLStdParallel",
                                       System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic
                                       | System.Reflection.BindingFlags.InvokeMethod,
                                       null, map, new object[] {new DPoint(0.0, 0.0), true});
            
            ((FeatureViewer)map).Bounds = bounds;

            return map;
        }

        /// <summary>
        /// Throws LayerNotDefined for an unknown name, and StyleNotDefined for a non-empty style
        /// name the layer does not have; a null or empty style name writes the layer without a
        /// style. The list index doubles as the alias counter, so LAYERS=a,b gives aliases prefixed
        /// Layer0 and Layer1.
        /// </summary>
        private IList BuildLayerStrings(IList layerList, IList styleList, WorkspaceWriter.IDFactory idFactory)
        {
            var layerStringList = new ArrayList();
            for (var i = 0; i < layerList.Count; i++)
            {
                var layerName = (string) layerList[i];
                var layer = _layerManager.GetLayer(layerName);
                if (layer == null)
                {
                    throw new WmsException(String.Format(WmsResourceManager.GetString("LayerNotDefined"), layerName),
                        ExceptionCode.LayerNotDefined);
                }

                var styleName = (string) styleList[i];
                var style = GetStyle(layer, styleName);
                if (styleName != null && styleName.Length != 0 && style == null)
                {
                    throw new WmsException(String.Format(WmsResourceManager.GetString("StyleNotDefined"), styleName),
                        ExceptionCode.StyleNotDefined);
                }

                var writer = new StringWriter();
                WorkspaceWriter.WriteLayerDefinition(layer, style, new XmlTextWriter(writer), idFactory, i);
                layerStringList.Add(writer.ToString());
            }

            // Sneaky: reverse the layers so we can use the order in which they are given
            layerStringList.Reverse();
            // After the reverse, the first requested layer is last in the returned list, so it is
            // written last in the workspace's LayerList.
            return layerStringList;
        }

        /// <summary>
        /// Returns the first style whose Name equals the given name, compared with case. A null
        /// name, an unknown name or a layer without a style set gives null.
        /// </summary>
        private StyleDefinition GetStyle(LayerDefinition layer, string styleName)
        {
            if (layer.StyleSet != null)
            {
                foreach (StyleDefinition style in layer.StyleSet)
                {
                    if (style.Name.Equals(styleName))
                    {
                        return style;
                    }
                }
            }

            return null;
        }
    }
}
