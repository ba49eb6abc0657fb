/*
 * Fetches a WMTS GetCapabilities document and turns it into an object graph of layers, styles,
 * tile matrix sets and service bindings. Load first completes a KVP request URL where needed, then
 * downloads and parses the XML. It turns an ExceptionReport root into a thrown error and otherwise
 * hands the document to ParseCapabilities. ParseCapabilities reads the service metadata and
 * operation bindings and passes each Contents child to the private Parse methods, each of which
 * returns null for a null element and wraps any failure in a WmtsException.
 * OverrideCoordinateOrder works on the TileMatrixSets that parsing fills, so it only has an effect
 * after a successful Load.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Linq;

namespace TeltaTro.Wmts
{
    /// <summary>
    /// WMTS Capabilities object
    /// </summary>
    internal class WmtsCapabilities : IWmtsCapabilities
    {
        /// <summary>
        /// Service binding which should be used to retrieve the capabilities 
        /// </summary>
        public WmtsServiceMode CapabilitiesServiceMode { get; set; }

        /// <summary>
        /// Service binding which should be used to retrieve the http tiles from WMTS server
        /// </summary>
        public WmtsServiceMode GetTileServiceMode { get; set; }

        /// <summary>
        /// Service binding which should be used to retrieve feature info from WMTS server
        /// </summary>
        public WmtsServiceMode GetFeatureInfoServiceMode { get; set; }

        /// <summary>
        /// The timeout value in milliseconds for fetching WMTS capabilities document
        /// </summary>
        internal int RequestTimeout { get; set; }

        /// <summary>
        /// Returns the version of the web service providing the capabilities
        /// </summary>
        public Version Version { get; internal set; }

        /// <summary>
        /// Returns the capabilities request url
        /// </summary>
        public string CapabilitiesRequestUrl { get; set; }

        /// <summary>
        /// Gets Title information of the resource
        /// </summary>
        public string Title { get; private set; }

        /// <summary>
        /// Gets Abstract information of the resource
        /// </summary>
        public string Abstract { get; private set; }

        /// <summary>
        /// Gets Title and identifier information of WMTS layers.
        /// </summary>
        public IEnumerable<IWmtsLayer> LayerInfos { get; private set; }

        /// <summary>
        /// Gets HTTP GET url for KVP service
        /// </summary>
        public string KvpTileResourceForHttpGet { get; private set; }

        /// <summary>
        /// Gets HTTP GET url for KVP service for feature info
        /// </summary>
        public string KvpFeatureInfoResourceForHttpGet { get; private set; }

        /// <summary>
        /// Gets the tile matrix sets of the service.
        /// </summary>
        public IEnumerable<IWmtsTileMatrixSet> TileMatrixSets { get; private set; }

        /// <summary>
        /// Set to true only when the document has an HTTP DCP element for a GetFeatureInfo
        /// operation; nothing sets it back to false, so a repeated Load on the same object keeps an
        /// earlier true.
        /// </summary>
        public bool IsGetFeatureInfoSupported { get; private set; }


        /// <summary>
        /// This method will load the resource
        /// </summary>
        internal void Load()
        {
            // Every failure leaves this method as a WmtsException: one already of that type is
            // rethrown, an XmlException gets the invalid-response text in front of its message,
            // and any other exception is rewrapped with only its message.
            try
            {
                XDocument xDoc;
                // Only the KVP binding needs query parameters added; with any other mode the
                // configured URL is fetched exactly as given.
                if (CapabilitiesServiceMode == WmtsServiceMode.Kvp)
                {
                    // Each parameter is added only when missing, and the check is a
                    // case-insensitive substring search, so a URL that already holds
                    // 'Request=GetCapabilities' is left as it is.
                    string param = "request=GetCapabilities";
                    if (CapabilitiesRequestUrl.IndexOf(param, StringComparison.OrdinalIgnoreCase) < 0)
                        CapabilitiesRequestUrl = WmtsClientUtilities.CreateKvpUrl(CapabilitiesRequestUrl, param);

                    param = "service=WMTS";
                    if (CapabilitiesRequestUrl.IndexOf(param, StringComparison.OrdinalIgnoreCase) < 0)
                        CapabilitiesRequestUrl = WmtsClientUtilities.CreateKvpUrl(CapabilitiesRequestUrl, param);

                    // Only the key is searched for, so an existing version value is kept even if
                    // it is empty; otherwise the current Version is appended, giving version=1.0.0
                    // for Version 1.0.0, and a null Version appends an empty value.
                    param = "version=";
                    if (CapabilitiesRequestUrl.IndexOf(param, StringComparison.OrdinalIgnoreCase) < 0)
                        CapabilitiesRequestUrl = WmtsClientUtilities.CreateKvpUrl(CapabilitiesRequestUrl, param + $"{Version}");
                }

                // FetchFromWeb gets the URL and the RequestTimeout in milliseconds; XDocument.Load
                // then parses what it returns, and an XmlException from malformed content is
                // handled in the catch below.
                xDoc = XDocument.Load(WmtsClientUtilities.FetchFromWeb(CapabilitiesRequestUrl, RequestTimeout));
                
                if (xDoc != null && xDoc.Root != null)
                {
                    // A service error arrives as a well-formed document whose root is
                    // ExceptionReport; ExceptionReader turns it into the exception that is thrown,
                    // before any capabilities are parsed.
                    if (xDoc.Root.Name.LocalName == "ExceptionReport")
                        throw ExceptionReader.BuildException(xDoc);

                    // Parsing overwrites properties of this same object, including Version,
                    // CapabilitiesRequestUrl and the tile and feature info service modes chosen
                    // before Load.
                    ParseCapabilities(xDoc);
                }
                else
                    throw new WmtsException(WmtsResourceManager.GetString("TeltaTro.Wmts.InvalidXmlResponse"));
            }
            catch (WmtsException ex)
            {
                // Exceptions from ExceptionReader, from ParseCapabilities or from the
                // invalid-response check are already WmtsExceptions and are rethrown without
                // another layer of wrapping.
                throw ex;
            }
            catch (Exception ex)
            {
                // An XmlException means the response could not be parsed as XML, so its message is
                // appended to the resource text for an invalid response.
                if (ex is System.Xml.XmlException)
                    throw new WmtsException(WmtsResourceManager.GetString("TeltaTro.Wmts.InvalidXmlResponse") + ex.Message);
                else
                    throw new WmtsException(ex.Message);
            }
        }


        /// <summary>
        /// Parse resource
        /// </summary>
        private void ParseCapabilities(XDocument xDoc)
        {
            try
            {
                // Find required namespaces from root
                XElement root = xDoc.Root;
                // ns is the root element's own namespace; Contents, Layer, TileMatrixSet and the
                // other WMTS elements are looked up in it, while the OWS elements use owsns.
                string ns = root.Name.NamespaceName;
                // If the document declares no 'ows' prefix, the OWS 1.1 namespace URI is assumed,
                // so the ServiceIdentification and OperationsMetadata lookups still have a
                // namespace to match.
                XNamespace owsns = root.GetNamespaceOfPrefix("ows") ?? XNamespace.Get("http://www.opengis.net/ows/1.1");

                // Version info
                XAttribute vAttr = root.Attribute("version");
                // A missing version attribute keeps the Version that was set before Load; a
                // present but unparsable value fails the whole load.
                if (vAttr != null)
                {
                    Version newVersion;
                    // Version.TryParse needs two to four numeric parts, so '1.0.0' is accepted and
                    // becomes the new Version while a bare '1' is rejected and throws.
                    if (Version.TryParse(vAttr.Value, out newVersion))
                        Version = newVersion;
                    else
                        throw new WmtsException(WmtsResourceManager.GetString("TeltaTro.Wmts.CapabilitiesVersionParseError"));
                }

                // Service/URL 
                XElement srvUrlElt = XmlExtension.XPathSelectElement(root, "ServiceMetadataURL", root.Name.Namespace);
                // When the document names a ServiceMetadataURL, its xlink:href replaces the
                // request URL, and the element being present is later taken as the sign to fall
                // back to the REST binding.
                if (srvUrlElt != null)
                    CapabilitiesRequestUrl = srvUrlElt.GetAttributeValue(XName.Get("href", @"http://www.w3.org/1999/xlink"));

                // Service Identification
                Title = XmlExtension.GetValue(XmlExtension.XPathSelectElement(root, "ServiceIdentification/Title", owsns));
                Abstract = XmlExtension.GetValue(XmlExtension.XPathSelectElement(root, "ServiceIdentification/Abstract", owsns));

                // Operations Tile binding mode Get Protocol
                KvpTileResourceForHttpGet = null;
                // The GetTile operation is found by its name attribute; each Get child of its HTTP
                // element carries a constraint naming the request encoding it accepts.
                XElement httpGet = XmlExtension.XPathSelectElement(root, "OperationsMetadata/Operation[@name='GetTile']/DCP/HTTP", owsns);
                if (httpGet != null)
                {
                    // The list keeps document order, which decides the fallback mode chosen below.
                    List<WmtsServiceMode> serviceModes = new List<WmtsServiceMode>();
                    // Only Get children whose constraint value is exactly KVP or RESTful add a
                    // mode; other values and Get elements without a constraint are ignored.
                    foreach (var eltHttpGet in httpGet.Elements(XName.Get("Get", owsns.NamespaceName)))
                    {
                        XElement constraintElement = XmlExtension.XPathSelectElement(eltHttpGet, "Constraint/AllowedValues/Value", owsns);
                        if (constraintElement != null)
                        {
                            var constraintValue = XmlExtension.GetValue(constraintElement);
                            switch (constraintValue)
                            {
                                case "KVP":
                                    // If several KVP Get elements are listed, each overwrites this
                                    // href, so the last one in the document is kept.
                                    KvpTileResourceForHttpGet = eltHttpGet.GetAttributeValue(XName.Get("href", @"http://www.w3.org/1999/xlink"));
                                    serviceModes.Add(WmtsServiceMode.Kvp);
                                    break;
                                case "RESTful":
                                    serviceModes.Add(WmtsServiceMode.Rest);
                                    break;
                                default:
                                    break;
                            }
                        }
                    }

                    // The GetTileServiceMode requested before Load is kept when the server lists
                    // it; otherwise the first listed mode wins, so a requested Kvp with only
                    // RESTful listed gives Rest. With no recognised mode, Rest is chosen only when
                    // a ServiceMetadataURL was present, and otherwise the requested mode stays.
                    if (serviceModes.Any())
                    {
                        if (!serviceModes.Contains(GetTileServiceMode))
                            GetTileServiceMode = serviceModes.First();
                    }
                    else if (srvUrlElt != null)
                        GetTileServiceMode = WmtsServiceMode.Rest;
                }
                else if (srvUrlElt != null)
                    GetTileServiceMode = WmtsServiceMode.Rest;
                
                // Contents
                XElement contentElement = root.Element(XName.Get("Contents", ns));
                // If Contents is missing, LayerInfos and TileMatrixSets keep their previous
                // values, which are null on a first Load.
                if (contentElement != null)
                {
                    // Layers and tile matrix sets are materialized with ToList, so they are parsed
                    // once here and any child that throws fails the whole load; the null filter
                    // only drops results the parsers returned as null.
                    LayerInfos = contentElement.Elements(XName.Get("Layer", ns)).Select(layerElement => ParseLayer(layerElement, owsns.NamespaceName, ns)).Where(el => el != null).ToList();
                    TileMatrixSets = contentElement.Elements(XName.Get("TileMatrixSet", ns)).Select(elt => ParseTileMatrixSet(elt, owsns.NamespaceName, ns)).Where(el => el != null).ToList();
                }

                // Operations GetFeatureInfo binding mode Get Protocol
                httpGet = XmlExtension.XPathSelectElement(root, "OperationsMetadata/Operation[@name='GetFeatureInfo']/DCP/HTTP", owsns);
                // GetFeatureInfo modes are chosen the same way as GetTile modes but without the
                // ServiceMetadataURL fallback: with no recognised mode, GetFeatureInfoServiceMode
                // stays as it was set before Load.
                if(httpGet != null)
                {
                    IsGetFeatureInfoSupported = true;
                    List<WmtsServiceMode> serviceModes = new List<WmtsServiceMode>();
                    foreach (var eltHttpGet in httpGet.Elements(XName.Get("Get", owsns.NamespaceName)))
                    {
                        XElement constraintElement = XmlExtension.XPathSelectElement(eltHttpGet, "Constraint/AllowedValues/Value", owsns);
                        if (constraintElement != null)
                        {
                            var constraintValue = XmlExtension.GetValue(constraintElement);
                            switch (constraintValue)
                            {
                                case "KVP":
                                    // This property is only assigned here, so when no KVP Get is
                                    // listed it keeps whatever value it had before this Load.
                                    KvpFeatureInfoResourceForHttpGet = eltHttpGet.GetAttributeValue(XName.Get("href", @"http://www.w3.org/1999/xlink"));
                                    serviceModes.Add(WmtsServiceMode.Kvp);
                                    break;
                                case "RESTful":
                                    serviceModes.Add(WmtsServiceMode.Rest);
                                    break;
                                default:
                                    break;
                            }
                        }
                    }

                    if (serviceModes.Any() && !serviceModes.Contains(GetFeatureInfoServiceMode))
                        GetFeatureInfoServiceMode = serviceModes.First();
                }
            }
            catch (WmtsException ex)
            {
                // Any WmtsException, such as the version parse error, is rethrown so that it is
                // not wrapped a second time below.
                throw ex;
            }
            catch (Exception ex)
            {
                // Any other exception is rewrapped keeping only its message; Load then rethrows it
                // as it is, since it is already a WmtsException.
                throw new WmtsException(ex.Message);
            }
        }

        /// <summary>
        /// Parses a layer
        /// </summary>
        private IWmtsLayer ParseLayer(XElement layerElement, string owsnsname, string nsname)
        {
            // A null element gives a null result, which the caller's Where filter drops; every
            // Parse method below follows the same rule.
            if (layerElement == null)
            {
                return null;
            }

            WmtsLayerInfo ogcWmtsLayerInfo;
            try
            {
                // Title, Abstract, Identifier and both bounding boxes are looked up in the OWS
                // namespace, while Style, Format, InfoFormat, TileMatrixSetLink, Dimension and
                // ResourceURL use the WMTS namespace. Styles are sorted with OrderByDescending on
                // IsDefault, which is a stable sort, so the default style comes first and the
                // others keep document order: styles A, B (default), C become B, A, C.
                ogcWmtsLayerInfo = new WmtsLayerInfo
                {

                    Title = layerElement.Element(XName.Get("Title", owsnsname)).GetValue(),
                    Abstract = layerElement.Element(XName.Get("Abstract", owsnsname)).GetValue(),
                    Identifier = layerElement.Element(XName.Get("Identifier", owsnsname)).GetValue(),
                    WgsExtent = ParseEnvelope(layerElement.Element(XName.Get("WGS84BoundingBox", owsnsname)), owsnsname),
                    Extent = ParseEnvelope(layerElement.Element(XName.Get("BoundingBox", owsnsname)), owsnsname),
                    StyleInfo = layerElement.Elements(XName.Get("Style", nsname)).Select(styleElement => ParseStyle(styleElement, owsnsname)).Where(el => el != null).OrderByDescending(styleInfo => styleInfo.IsDefault).ToList(),
                    Formats = layerElement.Elements(XName.Get("Format", nsname)).Select((XElement formatElement) => formatElement.GetValue()).Where((string el) => el != null).ToList(),
                    InfoFormats = layerElement.Elements(XName.Get("InfoFormat", nsname)).Select((XElement formatElement) => formatElement.GetValue()).Where((string el) => el != null).ToList(),
                    TileMatrixSetLinks = layerElement.Elements(XName.Get("TileMatrixSetLink", nsname)).Select(element => ParseTileMatrixSetLink(element, nsname)).Where(el => el != null).ToList(),
                    DimensionInfos = layerElement.Elements(XName.Get("Dimension", nsname)).Select(element => ParseDimension(element, owsnsname, nsname)).Where(el => el != null).ToList(),
                    ResourceUrls = layerElement.Elements(XName.Get("ResourceURL", nsname)).Select(ParseResourceUrl).Where(el => el != null).ToList()
                };
            }
            catch (Exception ex)
            {
                ogcWmtsLayerInfo = null;
                throw new WmtsException(ex.Message);
            }
            return ogcWmtsLayerInfo;
        }

        /// <summary>
        /// Parses a style
        /// </summary>
        private StyleInfo ParseStyle(XElement styleElement, string owsnsname)
        {
            if (styleElement == null)
            {
                return null;
            }

            StyleInfo styleInfo;
            try
            {
                bool isDefaultValue;
                // Any value that bool.TryParse rejects, such as '1' or no value at all, counts as
                // false, while 'true' or 'True' counts as true.
                if (!bool.TryParse(styleElement.GetAttributeValue("isDefault"), out isDefaultValue))
                {
                    isDefaultValue = false;
                }

                styleInfo = new StyleInfo
                {
                    Identifier = styleElement.Element(XName.Get("Identifier", owsnsname)).GetValue(),
                    IsDefault = isDefaultValue
                };
            }
            catch (Exception ex)
            {
                styleInfo = null;
                throw new WmtsException(ex.Message);
            }
            return styleInfo;
        }

        /// <summary>
        /// Parse Tile matrix set link
        /// </summary>
        private TileMatrixSetLinkInfo ParseTileMatrixSetLink(XElement element, string nsname)
        {
            if (element == null)
            {
                return null;
            }

            TileMatrixSetLinkInfo tileMatrixSetLink;
            try
            {
                // TileMatrixSetLimits is optional; when it is absent the ?? below supplies an
                // empty sequence, so TileMatrixLimits is never null.
                XElement tileMatrixSetLimitsElement = element.Element(XName.Get("TileMatrixSetLimits", nsname));
                // This query is not materialized: the limit elements are parsed each time
                // TileMatrixLimits is enumerated, so a malformed limit shows up only then and not
                // while the capabilities load.
                IEnumerable<TileMatrixLimitsInfo> tileMatrixLimits = tileMatrixSetLimitsElement?.Elements(XName.Get("TileMatrixLimits", nsname))
                              .Select(elt => ParseTileMatrixLimits(elt, nsname))
                              .Where(el => el != null) ?? Enumerable.Empty<TileMatrixLimitsInfo>();

                tileMatrixSetLink = new TileMatrixSetLinkInfo
                {
                    TileMatrixSet = element.Element(XName.Get("TileMatrixSet", nsname)).GetValue(),
                    TileMatrixSetLimits = new TileMatrixSetLimitsInfo { TileMatrixLimits = tileMatrixLimits }
                };
            }
            catch (Exception ex)
            {
                tileMatrixSetLink = null;
                throw new WmtsException(ex.Message);
            }
            return tileMatrixSetLink;
        }

        /// <summary>
        /// Parse tilematrix limits
        /// </summary>
        private TileMatrixLimitsInfo ParseTileMatrixLimits(XElement element, string nsname)
        {
            if (element == null)
            {
                return null;
            }

            TileMatrixLimitsInfo tileMatrixLimits;
            try
            {
                // The identifier and all four bounds are read from children in the WMTS namespace,
                // and each of the four bounds is converted to an integer by GetIntValue.
                tileMatrixLimits = new TileMatrixLimitsInfo
                {
                    TileMatrix = element.Element(XName.Get("TileMatrix", nsname)).GetValue(),
                    MinTileRow = element.Element(XName.Get("MinTileRow", nsname)).GetIntValue(),
                    MaxTileRow = element.Element(XName.Get("MaxTileRow", nsname)).GetIntValue(),
                    MinTileCol = element.Element(XName.Get("MinTileCol", nsname)).GetIntValue(),
                    MaxTileCol = element.Element(XName.Get("MaxTileCol", nsname)).GetIntValue()
                };
            }
            catch (Exception ex)
            {
                tileMatrixLimits = null;
                throw new WmtsException(ex.Message);
            }
            return tileMatrixLimits;
        }
        /// <summary>
        /// Applies the axis-order setting to each parsed tile matrix set; before a successful Load,
        /// TileMatrixSets is null and nothing happens. With Auto a set is swapped only when
        /// WmtsCSysInfo.FlipAxis reports a flip for its EPSG code, with On it is swapped
        /// unconditionally, and its ChangedCoordinateOrder flag stops a second call from swapping
        /// the same corners back.
        /// </summary>
        public void OverrideCoordinateOrder(WmtsOverrideCoordinateOrderSetting overrideCoordinateOrder)
        {
            if (TileMatrixSets != null)
            {
                foreach (var item in TileMatrixSets)
                {
                    // TileMatrixSets is filled only from ParseTileMatrixSet, so each item here is
                    // a TileMatrixSetInfo when the cast is made.
                    var temp = item as TileMatrixSetInfo;
                    temp.OverrideCoordinateOrder(overrideCoordinateOrder);
                }
            }
        }


        /// <summary>
        /// Parse Tile matrix set
        /// </summary>
        private TileMatrixSetInfo ParseTileMatrixSet(XElement element, string owsnsname, string nsname)
        {
            if (element == null)
            {
                return null;
            }

            TileMatrixSetInfo tileMatrixSet;
            try
            {
                // SupportedCRS is read in the OWS namespace and passed to GetEpsgCode; the
                // resulting code is later prefixed with 'EPSG:' when deciding whether to swap
                // axes.
                XElement supportedCRSElement = element.Element(XName.Get("SupportedCRS", owsnsname));

                // Matrices is materialized with ToList, so the TileMatrixInfo objects whose
                // TopLeftCorner points OverrideCoordinateOrder later swaps in place stay the same
                // objects that callers enumerate.
                tileMatrixSet = new TileMatrixSetInfo
                {
                    Identifier = element.Element(XName.Get("Identifier", owsnsname)).GetValue(),
                    Title = element.Element(XName.Get("Title", owsnsname)).GetValue(),
                    EpsgCode = supportedCRSElement.GetEpsgCode(),
                    Abstract = element.Element(XName.Get("Abstract", owsnsname)).GetValue(),
                    Matrices = element.Elements(XName.Get("TileMatrix", nsname)).Select(elt => ParseTileMatrix(elt, owsnsname, nsname)).Where(el => el != null).ToList(),
                    Extent = ParseEnvelope(element.Element(XName.Get("BoundingBox", owsnsname)), owsnsname)
                };
            }
            catch (Exception ex)
            {
                tileMatrixSet = null;
                throw new WmtsException(ex.Message);
            }
            return tileMatrixSet;
        }

        /// <summary>
        /// Parse Tile matrix
        /// </summary>
        private TileMatrixInfo ParseTileMatrix(XElement element, string owsnsname, string nsname)
        {
            if (element == null)
            {
                return null;
            }

            TileMatrixInfo tileMatrix;
            try
            {
                // Tile and matrix sizes are read as integers, ScaleDenominator as a double and
                // TopLeftCorner as a MapPoint in the axis order of the document, which
                // OverrideCoordinateOrder may swap later; only Identifier is in the OWS namespace.
                tileMatrix = new TileMatrixInfo
                {
                    TileHeight = element.Element(XName.Get("TileHeight", nsname)).GetIntValue(),
                    TileWidth = element.Element(XName.Get("TileWidth", nsname)).GetIntValue(),
                    MatrixHeight = element.Element(XName.Get("MatrixHeight", nsname)).GetIntValue(),
                    MatrixWidth = element.Element(XName.Get("MatrixWidth", nsname)).GetIntValue(),
                    Identifier = element.Element(XName.Get("Identifier", owsnsname)).GetValue(),
                    ScaleDenominator = element.Element(XName.Get("ScaleDenominator", nsname)).GetDoubleValue(),
                    TopLeftCorner = element.Element(XName.Get("TopLeftCorner", nsname)).GetMapPoint()
                };
            }
            catch (Exception ex)
            {
                tileMatrix = null;
                throw new WmtsException(ex.Message);
            }
            return tileMatrix;
        }

        /// <summary>
        /// Parse Resource Urls
        /// </summary>
        private ResourceUrlInfo ParseResourceUrl(XElement element)
        {
            // Only the format, template and resourceType attributes are read, and the template is
            // stored as written, with its placeholders such as {TileMatrix}, {TileRow} and
            // {TileCol} still unfilled.
            if (element == null)
                return null;

            ResourceUrlInfo resourceUrlInfo;
            try
            {
                resourceUrlInfo = new ResourceUrlInfo
                {
                    Format = element.GetAttributeValue("format"),
                    Template = element.GetAttributeValue("template"),
                    ResourceType = element.GetAttributeValue("resourceType")
                };
            }
            catch (Exception ex)
            {
                resourceUrlInfo = null;
                throw new WmtsException(ex.Message);
            }
            return resourceUrlInfo;
        }

        /// <summary>
        /// Parse envelope
        /// </summary>
        private BoundsExtent ParseEnvelope(XElement element, string nsname)
        {
            if (element == null)
            {
                return null;
            }
            BoundsExtent envelope = null;
            try
            {
                MapPoint lowerCorner = element.Element(XName.Get("LowerCorner", nsname)).GetMapPoint();
                MapPoint upperCorner = element.Element(XName.Get("UpperCorner", nsname)).GetMapPoint();

                // An envelope is built when at least one corner point is non-null, so a result may
                // carry one null corner; when both are null, null is returned, just as for a
                // missing element.
                if (upperCorner != null || lowerCorner != null)
                    envelope = new BoundsExtent(lowerCorner, upperCorner);
            }
            catch (Exception ex)
            {
                envelope = null;
                throw new WmtsException(ex.Message);
            }
            return envelope;
        }

        /// <summary>
        /// Parses a dimension.
        /// </summary>
        /// <param name="element">The OGC dimension element</param>
        /// <returns>A WMTS Dimension element</returns>
        private OgcWmtsDimensionInfo ParseDimension(XElement element, string owsnsname, string nsname)
        {
            if (element == null)
            {
                return null;
            }

            OgcWmtsDimensionInfo ogcWmtsDimensionInfo;
            try
            {
                // Title, Identifier, Abstract, UOM and UnitSymbol are read in the OWS namespace,
                // while Default, Current and Value are read in the WMTS namespace; Current becomes
                // a boolean through GetBoolValue, and each Value child adds one entry in document
                // order.
                ogcWmtsDimensionInfo = new OgcWmtsDimensionInfo
                {
                    Title = element.Element(XName.Get("Title", owsnsname)).GetValue(),
                    Default = element.Element(XName.Get("Default", nsname)).GetValue(),
                    SupportsCurrent = element.Element(XName.Get("Current", nsname)).GetBoolValue(),
                    Identifier = element.Element(XName.Get("Identifier", owsnsname)).GetValue(),
                    Abstract = element.Element(XName.Get("Abstract", owsnsname)).GetValue(),
                    Values = element.Elements(XName.Get("Value", nsname)).Select((XElement elt) => elt.GetValue()).Where((string el) => el != null).ToList(),
                    UOM = element.Element(XName.Get("UOM", owsnsname)).GetValue(),
                    UnitSymbol = element.Element(XName.Get("UnitSymbol", owsnsname)).GetValue()
                };
            }
            catch (Exception ex)
            {
                ogcWmtsDimensionInfo = null;
                throw new WmtsException(ex.Message);
            }
            return ogcWmtsDimensionInfo;
        }
    }
}
