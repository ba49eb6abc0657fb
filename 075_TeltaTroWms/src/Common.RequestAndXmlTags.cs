/*
 * Holds the fixed vocabulary of the WMS client: an enum of the three request kinds, the
 * query-string keys and values in RequestParams, and the XML element and attribute names in
 * XmlTags. RequestWriter switches on RequestType to choose the GetCapabilities, GetMap or
 * GetFeatureInfo part of a query. It takes every key it writes, along with the SERVICE and
 * feature-info values, from RequestParams. Both holders are structs made only of const strings, so
 * their members are read through the type name and no shared state exists.
 */
using System;
using System.Xml.Schema;
using System.Xml.XPath;

namespace TeltaTro.Wms
{
    /// <summary>
    /// Types of requests
    /// </summary>
    public enum RequestType
    {
        /// <summary>
        /// Values are set explicitly, so each name keeps its integer; RequestWriter handles only
        /// these three and throws for any other value.
        /// </summary>
        Capabilities = 0,
        Map = 1,
        FeatureInfo = 2
    }

    /// <summary>
    /// Const members are copied into calling code at compile time, so changing a value requires
    /// rebuilding every assembly that reads it.
    /// </summary>
    public struct RequestParams
    {
        public const string Request = "REQUEST";
        /// <summary>
        /// Current and older lowercase request values sit side by side; RequestWriter passes the
        /// parsed version to Common helpers and writes whatever value they return.
        /// </summary>
        public const string RequestTypeMap = "GetMap";
        public const string RequestTypeMapOld = "map";
        public const string RequestTypeCapabilities = "GetCapabilities";
        public const string RequestTypeCapabilitiesOld = "capabilities";
        public const string RequestTypeFeatureInfo = "GetFeatureInfo";
        public const string Service = "SERVICE";
        public const string ServiceType = "WMS";
        public const string Exceptions = "EXCEPTIONS";
        /// <summary>
        /// Both version keys are kept; the one written comes from Common.GetVersionType given the
        /// parsed version, and no version pair is written at all unless the version is above
        /// SupportedVersions.Version000.
        /// </summary>
        public const string Version = "VERSION";
        public const string VersionOld = "WMTVER";
        public const string Layers = "LAYERS";
        public const string Styles = "STYLES";
        /// <summary>
        /// SRS and CRS name the same setting: RequestWriter writes CRS from
        /// SupportedVersions.Version130 on and SRS below it, using the map's Srs value either way.
        /// </summary>
        public const string Srs = "SRS";
        /// <summary>
        /// BBOX carries four invariant-culture numbers in the order x1,y1,x2,y2, for example
        /// -180,-90,180,90.
        /// </summary>
        public const string BBox = "BBOX";
        public const string Width = "WIDTH";
        public const string Height = "HEIGHT";
        public const string Format = "FORMAT";
        public const string Transparent = "TRANSPARENT";
        /// <summary>
        /// Written only for a colour other than the default, as 0x followed by two hex digits each
        /// for red, green and blue, e.g. 0xFF0010.
        /// </summary>
        public const string BGColor = "BGCOLOR";
        public const string CRS = "CRS";
        /// <summary>
        /// Comma-separated queried layers; each must also be in the map description's LayerList,
        /// which the feature-info constructor checks.
        /// </summary>
        public const string QueryLayers = "QUERY_LAYERS";
        public const string InfoFormat = "INFO_FORMAT";
        public const string FeatureCount = "FEATURE_COUNT";
        public const string X = "X";
        public const string Y = "Y";
        public const string I = "I";
        public const string J = "J";
    }

    //WMT XML tags
    public struct XmlTags
    {
        /// <summary>
        /// Names as spelled in capabilities and exception documents; XML names are case-sensitive,
        /// so each value must match the document's spelling and case exactly.
        /// </summary>
        public const string Abstract = "Abstract";
        public const string AccessConstraints = "AccessConstraints";
        public const string Address = "Address";
        public const string AddressType = "AddressType"; // used in MetadataUrl attribute
        
        public const string Attribution = "Attribution";
        public const string AuthorityUrl = "AuthorityURL";
        public const string BoundingBox = "BoundingBox";
        public const string Capabilities = "Capabilities";
        public const string Capability = "Capability";
        public const string City = "City";
        public const string ContactAddress = "ContactAddress";
        public const string ContactElectronicMailAddress = "ContactElectronicMailAddress";
        public const string ContactFacsimileTelephone = "ContactFacsimileTelephone";
        public const string ContactInformation = "ContactInformation";
        public const string ContactOrganization = "ContactOrganization";
        public const string ContactPerson = "ContactPerson";
        public const string ContactPersonPrimary = "ContactPersonPrimary";
        public const string ContactPosition = "ContactPosition";
        public const string ContactVoiceTelephone = "ContactVoiceTelephone";
        public const string Country = "Country";
        public const string DcpType = "DCPType";
        public const string DataUrl = "DataURL";
        public const string DescribeLayer = "DescribeLayer";
        public const string Dimension = "Dimension";
        public const string Exception = "Exception";
        public const string Extent = "Extent";
        public const string Fgdc = "FGDC";
        public const string FeatureInfo = "FeatureInfo";
        public const string FeatureListUrl = "FeatureListURL";
        public const string Fees = "Fees";
        public const string Format = "Format";
        public const string Get = "Get";
        public const string GetCapabilities = "GetCapabilities";
        public const string GetFeatureInfo = "GetFeatureInfo";
        public const string GetLegendGraphic = "GetLegendGraphic";
        public const string GetMap = "GetMap";
        public const string GetStyles = "GetStyles";
        public const string GetTileService = "GetTileService";
        public const string Http = "HTTP";
        public const string Identifier = "Identifier";
        public const string Keyword = "Keyword";
        public const string Keywords = "Keywords";
        public const string KeywordList = "KeywordList";
        public const string vocabulary = "vocabulary";
        public const string LatLonBoundingBox = "LatLonBoundingBox";
        public const string Layer = "Layer";
        public const string LegendUrl = "LegendURL";
        public const string LogoUrl = "LogoURL";
        public const string Map = "Map";
        public const string MetadataUrl = "MetadataURL";
        public const string Name = "Name";
        public const string OnlineResource = "OnlineResource";
        public const string Post = "Post";
        public const string PostCode = "PostCode";
        public const string PutStyles = "PutStyles";
        public const string RemoteWfs = "RemoteWFS";
        public const string Request = "Request";
        public const string Srs = "SRS";
        public const string ScaleHint = "ScaleHint";
        public const string Service = "Service";
        public const string StateOrProvince = "StateOrProvince";
        public const string Style = "Style";
        public const string StyleSheetUrl = "StyleSheetURL";
        public const string StyleUrl = "StyleURL";
        public const string SupportSld = "SupportSLD";
        public const string TC211 = "TC211";
        public const string Title = "Title";
        public const string UserDefinedSymbolization = "UserDefinedSymbolization";
        public const string UserLayer = "UserLayer";
        public const string UserStyle = "UserStyle";
        /// <summary>
        /// Two possible root element names, WMS_Capabilities for 1.3.0 and WMT_MS_Capabilities for
        /// earlier versions, so a capabilities document may start with either.
        /// </summary>
        public const string WMS_Capabilities = "WMS_Capabilities"; //WMS 1.3.0
        public const string WMT_MS_Capabilities = "WMT_MS_Capabilities";
        /// <summary>
        /// A namespace URI rather than a tag name: the XLink namespace that holds the href
        /// attribute named by HRef.
        /// </summary>
        public const string XLinkUrl = "http://www.w3.org/1999/xlink";
        public const string authority = "authority"; // used in MetadataUrl attribute
        public const string cascaded = "cascaded";
        /// <summary>
        /// Named defaultString because default is a C# keyword and cannot be used unescaped as a
        /// member name.
        /// </summary>
        public const string defaultString = "default";
        public const string fixedHeight = "fixedHeight";
        public const string fixedWidth = "fixedWidth";
        public const string height = "height";
        public const string max = "max";
        public const string maxx = "maxx";
        public const string maxy = "maxy";
        public const string min = "min";
        public const string minx = "minx";
        public const string miny = "miny";
        public const string lcName = "name"; // used by WMSTree.cs
        
        public const string nearestValue = "nearestValue";
        public const string noSubsets = "noSubsets";
        public const string opaque = "opaque";
        public const string queryable = "queryable";
        public const string resx = "resx";
        public const string resy = "resy";
        public const string simple = "simple";
        public const string type = "type"; // used in MetadataUrl attribute
        
        public const string unitSymbol = "unitSymbol";
        public const string units = "units";
        public const string updateSequence = "updateSequence";
        public const string version = "version";
        public const string width = "width";

        // WMS 1.3.0 tags
        public const string VendorSpecificCapabilities = "VendorSpecificCapabilities";
        public const string ExtendedCapabilities = "ExtendedCapabilities"; // 1.3.0
        /// <summary>
        /// In 1.3.0, CRS replaces SRS and EX_GeographicBoundingBox replaces LatLonBoundingBox; the
        /// four child elements of the latter follow.
        /// </summary>
        public const string CRS = "CRS";
        public const string LayerLimit = "LayerLimit";
        public const string MaxWidth = "MaxWidth";
        public const string MaxHeight = "MaxHeight";
        public const string EX_GeographicBoundingBox = "EX_GeographicBoundingBox";
        public const string westBoundLongitude = "westBoundLongitude";
        public const string eastBoundLongitude = "eastBoundLongitude";
        public const string southBoundLatitude = "southBoundLatitude";
        public const string northBoundLatitude = "northBoundLatitude";
        public const string MaxScaleDenominator = "MaxScaleDenominator";
        public const string MinScaleDenominator = "MinScaleDenominator";

        // Error element and attribute
        public const string ServiceExceptionReport = "ServiceExceptionReport";
        /// <summary>
        /// ServiceExceptionReport is the root of an error response and holds ServiceException
        /// elements whose optional code attribute names the error.
        /// </summary>
        public const string ServiceException = "ServiceException";
        /// <summary>
        /// Prefix and namespace URI pairs for ogc and gml; namespace lookups should go by URI,
        /// since a document may bind other prefixes to it.
        /// </summary>
        public const string OGC = "ogc";
        public const string OgcNameSpace = "http://www.opengis.net/ogc";
        public const string code = "code";
        public const string gmlPrefix = "gml";
        public const string gmlNamespace = "http://www.opengis.net/gml";
        public const string HRef = "href";

    }
}
