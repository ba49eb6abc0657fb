/*
 * Holds, as string constants, the names used in workspace XML: element tags, attribute names,
 * fixed attribute values, namespace prefixes with their URIs, schema version strings and date and
 * time format patterns. The constants are grouped by the part of the document they belong to.
 * Keeping each name in one constant lets the code that writes an element and the code that reads
 * it share one spelling. Public constants can be used outside the assembly and internal ones only
 * inside it. The one method compares two colors by their red, green and blue channels.
 */
using System;
using System.IO;
using System.Xml.Schema;
using System.Resources;
using System.Drawing;
using System.Windows.Forms;

namespace TeltaTro.Persistence
{
	/// <summary>
	/// Declared abstract, so it cannot be created directly. The constants are reached through the
	/// class name, while EquivalentColors needs an instance of a type derived from it. The class
	/// declares no fields, so such an instance carries no state from here.
	/// </summary>
	public abstract class WorkSpaceTags
	{

		#region schema versions
		/// <summary>
		/// Each version string is the prefix MXP_WorkSpace_ followed by major and minor numbers
		/// joined by an underscore. While every part stays a single digit, an ordinal string
		/// comparison orders them the same way as their versions, so MXP_WorkSpace_1_4 sorts before
		/// MXP_WorkSpace_1_5.
		/// </summary>
		internal const string schemaVersion1_5 = "MXP_WorkSpace_1_5";
		internal const string schemaVersion1_4 = "MXP_WorkSpace_1_4";
		internal const string schemaVersion1_3 = "MXP_WorkSpace_1_3";
		internal const string schemaVersion1_2 = "MXP_WorkSpace_1_2";
		internal const string schemaVersion1_1 = "MXP_WorkSpace_1_1";
		internal const string schemaVersion1_0 = "MXP_WorkSpace_1_0";
		/// <summary>
		/// Defined by reference to schemaVersion1_5 rather than by its own literal, so the two
		/// always hold the same text, MXP_WorkSpace_1_5, and cannot drift apart.
		/// </summary>
		internal const string curSupportedSchemaVersion = schemaVersion1_5;
		#endregion

		/// <summary>
		/// These names are public, so other assemblies can use them. A public const is copied into
		/// each assembly that uses it, so after its text changes those assemblies keep the old name
		/// until they are rebuilt.
		/// </summary>
		public const string attrVersion = "version";
		public const string attrLocale = "locale";
		public const string attrDate = "date";
		public const string attrApplication = "application";
		/// <summary>
		/// The attribute text is enablePartialLoading, longer than the constant name, so search
		/// workspace files for that text.
		/// </summary>
		public const string attrPartialLoading = "enablePartialLoading";
		/// <summary>
		/// This is the first token of the "teltatro:..." value strings. The unit, type and operator
		/// values below all start with it followed by a colon.
		/// </summary>
		public const string TELTATRO = "teltatro"; // first token of Teltatro Tag
		/// <summary>
		/// Category tokens sit between the teltatro prefix and the unit. catLength gives
		/// teltatro:length pt and catImageSize gives teltatro:imagesize pixel. The angle values
		/// further down spell their angle category out in full because no category constant holds
		/// it.
		/// </summary>
		internal const string catCoordSys = "coordsys";
		public const string catLength = "length";
		public const string catImageSize = "imagesize";
		internal const string sizePixel = "pixel";
		/// <summary>
		/// xmlns is the reserved XML prefix for namespace declarations. An attribute xmlns:gml
		/// whose value is the GML URI binds the gml prefix for the element and its descendants.
		/// </summary>
		public const string nsXMLNS = "xmlns";
		public const string nsGML = "gml";
		/// <summary>
		/// XML namespace matching compares this URI, not the prefix. The URI must therefore be
		/// exact, while the prefix nsGML is only the conventional short name.
		/// </summary>
		public const string nsGMLString = "http://www.opengis.net/gml";
		internal const string nsXS = "xs";
		/// <summary>
		/// The W3C XML Schema namespace URI, paired with the xs prefix declared above it.
		/// </summary>
		internal const string nsXSString = "http://www.w3.org/2001/XMLSchema";
		public const string nsMXP = "mxp";
		public const string nsMXPString = "http://www.teltatro.com/mxp";
		internal const string nsXLINK = "xlink";
		/// <summary>
		/// The W3C XLink namespace URI, paired with the xlink prefix.
		/// </summary>
		internal const string nsXLINKString = "http://www.w3.org/1999/xlink";
		internal const string nsSVG = "svg";
		/// <summary>
		/// The SVG namespace URI, paired with the svg prefix. Several style attribute names further
		/// down, such as fill and stroke-linecap, match SVG presentation attribute names.
		/// </summary>
		internal const string nsSVGString = "http://www.w3.org/2000/svg";
		/// <summary>
		/// Point, Envelope, coordinates and pos are GML element names and keep GML's letter case.
		/// XML names are case-sensitive, so Point here and the lower-case value point held by
		/// valPoint are not interchangeable.
		/// </summary>
		public const string tagPoint = "Point";
		internal const string tagEnvelope = "Envelope";
		internal const string tagCoordinates = "coordinates";
		internal const string tagPOS = "pos";
		/// <summary>
		/// srsName is the GML attribute that names the spatial reference system of a geometry.
		/// decimal and cs, declared next to it, are the GML attributes for the decimal mark and the
		/// coordinate separator.
		/// </summary>
		internal const string attrSrsName = "srsName";
		internal const string attrDecimal = "decimal";
		internal const string attrCoordSeparator = "cs";
		/// <summary>
		/// With these defaults a coordinates string separates x from y by a comma and one tuple
		/// from the next by a space. For example, 1.5,2 3,4.25 holds the two tuples (1.5, 2) and
		/// (3, 4.25). attrCoordSeparator names the attribute that can replace the comma, and no
		/// attribute name for the tuple separator is declared here.
		/// </summary>
		internal const string DEFAULT_COORD_SEPARATOR = ",";
		internal const string DEFAULT_TUPLE_SEPARATOR = " ";


		/// <summary>
		/// Names marked general are shared by several element kinds. attrStyleId in the style group
		/// holds the same text, id, so either constant reads the same attribute.
		/// </summary>
		public const string attrID = "id"; // general
		public const string attrName = "name"; // general
		public const string attrAlias = "alias"; // general
		public const string attrUniqueId = "uniqueId"; // general
		public const string attrUOM = "uom"; // general
		internal const string attrURI = "uri";
		internal const string attr = "attribute"; // general
		public const string attrRef = "ref"; // general
		internal const string attrReadOnly = "readOnly"; // general
		/// <summary>
		/// Numbers written with this delimiter are separated by a single space, for example 10 20
		/// 30 for three values. It holds the same text as DEFAULT_TUPLE_SEPARATOR but is a separate
		/// constant, so changing one leaves the other as it was.
		/// </summary>
		internal const string delimitNumeric = " "; // general
		/// <summary>
		/// A .NET custom format pattern for a four-digit year, then a two-digit month and a
		/// two-digit day, joined by hyphens. Upper-case MM is the month; lower-case mm would be
		/// minutes.
		/// </summary>
		internal const string dateFormat = "yyyy-MM-dd";
		/// <summary>
		/// Uses a 24-hour clock (HH, not hh) and seven fractional digits, which match the
		/// 100-nanosecond tick of DateTime, so a time such as 14:05:09.1234567 keeps every tick. In
		/// .NET custom formats the colon stands for the culture's time separator, so the written
		/// text depends on the culture used for formatting.
		/// </summary>
		internal const string timeFormat = "HH:mm:ss.fffffff";
		internal const string attrType = "type";
		internal const string attrX = "x"; // general
		internal const string attrY = "y"; // general
		/// <summary>
		/// useCache, cacheAll and cacheType are attribute names. The two constants named
		/// attrCacheTypeNative and attrCacheTypeMemTable, despite their attr prefix, hold the value
		/// tokens nativeFile and memory.
		/// </summary>
		internal const string attrUseCache = "useCache"; // general
		internal const string attrCacheAll = "cacheAll";
		internal const string attrCacheType = "cacheType";
		internal const string attrCacheMaxAge = "maxAge";
		internal const string attrCacheMaxRecords = "maxRecords";
		/// <summary>
		/// The attribute text is maxOldViews, not maxViews as the constant name reads.
		/// </summary>
		internal const string attrCacheMaxViews = "maxOldViews";
		internal const string attrCacheMaxSize = "maxSize";
		internal const string attrCacheTypeNative = "nativeFile";
		internal const string attrCacheTypeMemTable = "memory";
		/// <summary>
		/// vs, headings and delimiter are short attribute names. vs is a different attribute from
		/// cs, the GML coordinate separator attribute above.
		/// </summary>
		internal const string attrValueSeparator = "vs";
		internal const string attrHeadings = "headings";
		internal const string attrDelimiter = "delimiter";
		internal const string valObjValueType = "obj";
		internal const string valTeltaTroPseudoKeyColumn = "MI_KEY";
		internal const string tagUserData = "UserData";


		// Tags that indicate that we've seen a proper workspace
		public const string tagWorkSpace = "WorkSpace";
		/// <summary>
		/// Public like tagWorkSpace, so code outside the assembly can test for this element by
		/// name.
		/// </summary>
		public const string tagTeltatroApplicationData = "TeltatroApplicationData";

		// Tags for defining the data source set
		internal const string tagDataSourceDefinitionSet = "DataSourceDefinitionSet";
		internal const string tagShapeFileDataSourceDefinition = "ShapeFileDataSourceDefinition";
		internal const string tagResultSetDataSourceDefinition = "ResultSetDataSourceDefinition";
		internal const string tagResultSetSelectionCondition = "ResultSetSelectionCondition";
		internal const string tagGridFileDataSourceDefinition = "GridFileDataSourceDefinition";
		internal const string tagRasterFileDataSourceDefinition = "RasterFileDataSourceDefinition";
		internal const string tagTileServerFileDataSourceDefinition = "TABFileDataSourceDefinition";
		internal const string tagTileServerURLDataSourceDefinition = "TileServerDataSourceDefinition";
		internal const string tagTABFileDataSourceDefinition = "TABFileDataSourceDefinition";
		internal const string tagDBDataSourceDefinition = "DBDataSourceDefinition";
		internal const string tagXDPDataSourceDefinition = "XDPDataSourceDefinition";
		internal const string tagFeatureCollectionDataSourceCache = "FeatureCollectionDataSourceCache";
		internal const string tagFeatureCollectionDataSourceDefinition = "FeatureCollectionDataSourceDefinition";
		internal const string tagTeltaTroSQLDataSourceDefinition = "TeltatroSQLDataSourceDefinition";
		internal const string tagGeoPackageDataSourceDefinition = "GeoPackageDataSourceDefinition";
		/// <summary>
		/// The element text is just TableName, with no GeoPackage prefix. Other parents can use the
		/// same local name, so only the enclosing element tells them apart.
		/// </summary>
		internal const string tagGPKGTableName = "TableName";
		/// <summary>
		/// Names ending in Ref share their stem with a definition name.
		/// NamedDataSourceDefinitionRef pairs with NamedDataSourceDefinition, and the same pattern
		/// holds for NamedConnectionRef, NamedMapDefinitionRef and NamedLayerRef.
		/// </summary>
		internal const string tagNamedDataSourceDefinitionRef = "NamedDataSourceDefinitionRef";
		internal const string tagGeoToolsDataSourceDefinition = "GeoToolsDataSourceDefinition";
		internal const string tagNamedDataSourceDefinition = "NamedDataSourceDefinition";
		internal const string tagDataSourceName = "DataSourceName";
		internal const string tagDBTable = "DBTable";
		internal const string tagDBQuery = "DBQuery";
		internal const string tagQuery = "Query";
		internal const string tagTeltaTroSQLQuery = "TeltatroSQLQuery";
		internal const string tagDBDataSourceMetadata = "DBDataSourceMetadata";
		/// <summary>
		/// These complete the DB group with metadata and cache tags. The feature collection group
		/// has its own cache tag, FeatureCollectionDataSourceCache.
		/// </summary>
		internal const string tagDBDataSourceCache = "DBDataSourceCache";


		//Tags for FeatureCollectionDataSourceDefinition
		internal const string tagShapeFileDataSourceMetadata = "ShapeFileDataSourceMetadata";
		internal const string tagFeatureGeometryAttribute = "FeatureGeometryAttribute";
		internal const string tagFeatureGeometryAttributeDimension = "FeatureGeometryAttributeDimension";
		internal const string tagFeatureDefaultView = "FeatureDefaultView";
		internal const string tagKeyAttributes = "KeyAttributes";
		internal const string tagFeatureXYAttributes = "FeatureXYAttributes";
		internal const string tagFeatureStyleAttribute = "FeatureStyleAttribute";
		internal const string tagFeatureStyle = "FeatureStyle";
		internal const string tagFileName = "FileName";
		internal const string tagFilePath = "FilePath";
		/// <summary>
		/// Each file-based source has a Definition tag and a Metadata tag with the same stem: DBase
		/// and Ascii here, Access after them, and ShapeFile above.
		/// </summary>
		internal const string tagDBaseFileDataSourceDefinition = "DBaseFileDataSourceDefinition";
		internal const string tagDBaseFileDataSourceMetadata = "DBaseFileDataSourceMetadata";
		internal const string tagAsciiFileDataSourceDefinition = "AsciiFileDataSourceDefinition";
		internal const string tagAsciiFileDataSourceMetadata = "AsciiFileDataSourceMetadata";
		internal const string tagAccessFileDataSourceDefinition = "AccessFileDataSourceDefinition";
		internal const string tagAccessFileDataSourceMetadata = "AccessFileDataSourceMetadata";
		internal const string tagShapeFileAttributeDefinitionList = "ShapeFileAttributeDefinitionList";
		internal const string tagFileAttributeDefinitionList = "FileAttributeDefinitionList";
		internal const string tagFileGeometryAttributeDefinition = "FileGeometryAttributeDefinition";
		internal const string tagFileAttributeDefinition = "FileAttributeDefinition";
		internal const string tagMapFileReference = "MapFileReference";
		internal const string tagFileCharSet = "FileCharset";
		internal const string tagFileXYAttributes = "FileXYAttributes";
		internal const string tagDataSourceGeometryReference = "DataSourceGeometryReference";
		internal const string tagXAttribute = "XAttribute";
		internal const string tagYAttribute = "YAttribute";
		internal const string tagNullPointValue = "NullPointValue";
		internal const string tagMatchAttribute = "MatchAttribute";
		internal const string tagRefMatchAttribute = "RefMatchAttribute";

		//Tags for CoordSys
		internal const string valValueType = "teltatro:type "; // start of a "value type" tag
		internal const string attrConvert = "convert"; // attribute of OpaqueData

		//Tags for GeometryPoint
		internal const string valPoint = "point"; // Value of TypeTag



		//Tags for AccessFileDataSourceDefintion
		internal const string tagAccessTableName = "AccessTableName";


		//Tags for Workspace1_5 AccessFileDataSourceMetadata
		internal const string tagAccessPassword = "AccessPassword";
		internal const string tagAccessVersion = "AccessVersion";


		//Tags for XDPDataSourceDefinition
		internal const string tagXDPDefined = "XDPDefined";


		//Tags for AdoNetDataSourceDefinition
		internal const string tagAdoNetDataSourceDefinition = "AdoNetDataSourceDefinition";
		/// <summary>
		/// The AdoNet group holds six element names for one source kind: the definition, its
		/// metadata, a description, cache parameters, an XY spatial schema and an encoded key list.
		/// </summary>
		internal const string tagAdoNetDataSourceMetadata = "AdoNetDataSourceMetadata";
		internal const string tagAdoNetDescription = "AdoNetDescription";
		internal const string tagAdoNetCacheParameters = "AdoNetCacheParameters";
		internal const string tagAdoNetSpatialSchemaXY = "AdoNetSpatialSchemaXY";
		internal const string tagAdoNetEncodedKeyList = "AdoNetEncodedKeyList";


		//Tags for CustomAttributes
		internal const string tagCustomAttributesDefinitionList = "CustomAttributesDefinitionList";
		/// <summary>
		/// The definition names use the plural Attributes, while CustomAttributeList and
		/// CustomAttribute use the singular. An element written with one spelling is not found
		/// under the other.
		/// </summary>
		internal const string tagCustomAttributesDefinition = "CustomAttributesDefinition";
		internal const string tagCustomAttributeList = "CustomAttributeList";
		internal const string tagCustomAttribute = "CustomAttribute";
		internal const string tagCustomGeometryAttribute = "CustomGeometryAttribute";
		internal const string tagCustomStyleAttribute = "CustomStyleAttribute";


		//Tags for JoinDataSource
		internal const string tagJoinDataSourceRef = "JoinDataSourceRef";
		/// <summary>
		/// The join tags mirror the refine tags declared below. Each group has a data source
		/// reference, a condition element and an attribute name element.
		/// </summary>
		internal const string tagCustomAttributeJoinCondition = "CustomAttributeJoinCondition";
		internal const string tagJoinAttributeName = "JoinAttributeName";


		//Tag for RefineDataSource
		internal const string tagRefineDataSourceRef = "RefineDataSourceRef";
		/// <summary>
		/// The refine counterparts of the three join tags above follow the same naming, with Refine
		/// in place of Join.
		/// </summary>
		internal const string tagCustomAttributeRefineCondition = "CustomAttributeRefineCondition";
		internal const string tagRefineAttributeName = "RefineAttributeName";


		//Tags for Accessor
		internal const string attrCompute = "compute";
		/// <summary>
		/// static, dynamic and change are value tokens, declared together with the compute
		/// attribute name just above them.
		/// </summary>
		internal const string valStatic = "static";
		internal const string valDynamic = "dynamic";
		internal const string valChange = "change";


		// Tag for file database type
		internal const string FileDBType = "file";


		//Tags for File base database types
		internal const string attrDBType = "dbType";

		//Tags for MapDefinitionNamedResources

		internal const string tagMapDefinitionNamedResources = "MapDefinitionNamedResources";
		/// <summary>
		/// Each connection kind is declared under several tag names: DB has plain, Named and Inline
		/// forms, while XDP, file and WMS each have plain and Inline forms. NamedConnectionRef and
		/// NamedConnection form a reference and definition pair by name.
		/// </summary>
		internal const string tagConnectionSet = "ConnectionSet";
		internal const string tagConnectionMember = "ConnectionMember";
		internal const string tagNamedConnectionRef = "NamedConnectionRef";
		internal const string tagNamedConnection = "NamedConnection";
		internal const string tagDBConnection = "DBConnection";
		internal const string tagNamedDBConnection = "NamedDBConnection";
		internal const string tagGeoToolsConnection = "GeoToolsConnection";
		internal const string tagInlineDBConnection = "InlineDBConnection";
		internal const string tagFileConnection = "FileConnection";
		internal const string tagXDPConnection = "XDPConnection";
		internal const string tagInlineXDPConnection = "InlineXDPConnection";
		internal const string tagInlineFileConnection = "InlineFileConnection";
		internal const string tagConnectionName = "ConnectionName";
		/// <summary>
		/// DSN and the four connection string tags for ODBC, OCI, JDBC and JNDI are element names
		/// only. Nothing in this class reads or parses their contents.
		/// </summary>
		internal const string tagDSN = "DSN";
		internal const string tagODBCConnectionString = "ODBCConnectionString";
		internal const string tagOCIConnectionString = "OCIConnectionString";
		internal const string tagJDBCDriverParameters = "JDBCDriverParameters";
		internal const string tagJNDIConnectionString = "JNDIConnectionString";
		internal const string tagNamedLayer = "NamedLayer";


		//Tags for TileServerURLDataSourceDefinition
		internal const string tagCustomTSParams = "CustomTSParams";
		internal const string tagCustomTSResolutions = "Resolutions";
		internal const string tagCustomTSOrigins = "TileOrigins";


		//Tags for WMTSTileServerURLDataSourceDefinition
		internal const string tagWMTSTileServerCapabilitiesUrl = "CapabilitiesUrl";
		/// <summary>
		/// The WMTS tags have generic local names such as Version and CapabilitiesUrl. Version is a
		/// different element name from WMSVersion in the WMS group.
		/// </summary>
		internal const string tagWMTSTileServerGetTilesUrl = "GetTilesUrl";
		internal const string tagWMTSTileServerVersion = "Version";
		internal const string tagWMTSCoordinateOrderOverride = "OverrideCoordinateOrder";
		internal const string tagWMTSParams = "WMTSParams";


		//Tags for TileServerDataSourceDefinition
		internal const string tagTileServerURL = "Url";
		/// <summary>
		/// Type, Url, MaxLevel and the other tile server names are generic element names with no TS
		/// prefix in their text. Type differs from the lower-case type held by attrType because XML
		/// names are case-sensitive.
		/// </summary>
		internal const string tagTileServerInfoType = "Type";
		internal const string tagTSMaxLevel = "MaxLevel";
		internal const string tagTSMinLevel = "MinLevel";
		internal const string tagTSHeight = "Height";
		internal const string tagTSWidth = "Width";
		internal const string tagTSAttributionText = "AttributionText";
		internal const string tagTSAttributionFont = "AttributionFont";
		internal const string tagTSCoordsys = "Coordsys";
		internal const string tagTSStartTileNum = "StartTileNum";
		internal const string tagTSOrigin = "OriginType";
		/// <summary>
		/// ReadTimeOut and RequestTimeOut write Out with a capital O. A file that spells them
		/// Timeout would not match these names.
		/// </summary>
		internal const string tagTSReadTimeout = "ReadTimeOut";
		internal const string tagTSRequestTimeout = "RequestTimeOut";
		internal const string tagTSIgnoreExceptions = "IgnoreExceptions";
		internal const string tagTSParams = "TileServerParams";


		//Tags for WMSDataSourceDefinition

		internal const string tagWMSConnection = "WMSConnection";
		internal const string tagInlineWMSConnection = "InlineWMSConnection";
		internal const string tagWMSCapabilitiesURL = "WMSCapabilitiesURL";
		internal const string tagWMSMapURL = "WMSMapURL";
		internal const string tagWMSDataSourceDefinition = "WMSDataSourceDefinition";
		internal const string tagWMSConfiguration = "WMSConfiguration";
		internal const string tagWMSVersion = "WMSVersion";
		internal const string tagWMSExceptionFormat = "WMSExceptionFormat";
		internal const string tagWMSImageFormat = "WMSImageFormat";
		/// <summary>
		/// The constant tagWMSImageStype writes WMSImageStyle, so search files by that text, not by
		/// the constant name.
		/// </summary>
		internal const string tagWMSImageStype = "WMSImageStyle";
		internal const string tagWMSLayerList = "WMSLayerList";
		internal const string tagWMSLayer = "WMSLayer";
		internal const string tagWMSLayerName = "WMSLayerName";
		internal const string tagWMSLayerStyle = "WMSLayerStyle";
		/// <summary>
		/// background-color and background-opacity are hyphenated in CSS style, unlike the
		/// camelCase used by most attribute names in this class.
		/// </summary>
		internal const string attrBackgroundColor = "background-color";
		internal const string attrBackgroundOpacity = "background-opacity";
		internal const string tagSRSName = "SRSName";
		/// <summary>
		/// EPSG, SRID and CRS are plain upper-case tokens rather than element or attribute names.
		/// EPSG is the name of the public registry of coordinate reference system codes.
		/// </summary>
		internal const string EPSG = "EPSG";
		internal const string SRID = "SRID";
		internal const string CRS = "CRS";


		// Tags for MapDefinitionSet
		internal const string tagMapDefinitionSet = "MapDefinitionSet";
		internal const string tagMapDefinition = "MapDefinition";
		internal const string tagNamedMapDefinitionRef = "NamedMapDefinitionRef";
		internal const string tagNamedMapDefinition = "NamedMapDefinition";
		/// <summary>
		/// defaultMapDefinition is the only attribute name in this group; the others are element
		/// tags.
		/// </summary>
		internal const string attrDefaultMapDefinition = "defaultMapDefinition";
		internal const string tagDisplayConditions = "DisplayConditions";

		// Tags for displayed conditions
		internal const string tagMapSize = "MapSize";
		public const string tagImageWidth = "ImageWidth";
		public const string tagImageHeight = "ImageHeight";
		/// <summary>
		/// ZoomAndCenter and ScaleAndCenter are two separate element names. The value tokens
		/// preserveScale and preserveZoom, at the end of this group, follow the same split between
		/// scale and zoom.
		/// </summary>
		internal const string tagZoomAndCenter = "ZoomAndCenter";
		internal const string tagScaleAndCenter = "ScaleAndCenter";
		internal const string tagMapScale = "MapScale";
		internal const string tagMapZoom = "MapZoom";
		internal const string tagDisplayCoordSys = "DisplayCoordSys"; // old tag
		/// <summary>
		/// ProjectedCRS and GeographicCRS are two element names that exist next to the older
		/// DisplayCoordSys tag.
		/// </summary>
		internal const string tagProjectedCRS = "ProjectedCRS";
		internal const string tagGeographicCRS = "GeographicCRS";
		/// <summary>
		/// ResizeMethod is an element name. preserveScale and preserveZoom, declared at the end of
		/// this group, are value tokens.
		/// </summary>
		internal const string tagResizeMethod = "ResizeMethod";
		internal const string tagMapRotation = "MapRotation";
		internal const string tagRasterConditions = "RasterConditions";
		internal const string attrOptimizeRasterLayers = "optimizeRasterLayers";
		internal const string attrOptimizeVectorLayers = "optimizeVectorLayers";
		/// <summary>
		/// screen, printer, halfTone, errorDiffusion, optimized, cubicConvolution and
		/// nearestNeighbor are value tokens, not names. They are declared between the raster
		/// attribute names that they accompany.
		/// </summary>
		internal const string valScreen = "screen";
		internal const string valPrinter = "printer";
		internal const string attrTrueColor = "trueColor";
		internal const string attrDither = "dither";
		internal const string valHalfTone = "halfTone";
		internal const string valErrorDiffusion = "errorDiffusion";
		/// <summary>
		/// rasterReprojection and rasterReprojectionResampling are two separate attributes. The
		/// first is a prefix of the second, so a prefix match on the shorter name also hits the
		/// longer one.
		/// </summary>
		internal const string attrRasterReprojection = "rasterReprojection";
		internal const string valOptimized = "optimized";
		internal const string attrRasterReprojectionResampling = "rasterReprojectionResampling";
		internal const string valCubicConvolution = "cubicConvolution";
		internal const string valNearestNeighbor = "nearestNeighbor";
		/// <summary>
		/// RenderingOptions is an element name, while enableOpacity and enableAntiAlias are
		/// attribute names.
		/// </summary>
		internal const string tagRenderingOptions = "RenderingOptions";
		internal const string attrEnableOpacity = "enableOpacity";
		internal const string attrEnableAntiAlias = "enableAntiAlias";
		internal const string valPreserveScale = "preserveScale";
		internal const string valPreserveZoom = "preserveZoom";
		/// <summary>
		/// These are angle units in the same "teltatro:&lt;category&gt; &lt;unit&gt;" form. A value
		/// with deg means degrees and one with rad means radians, and each is compared as a whole
		/// string.
		/// </summary>
		internal const string valAngleDegreeValueType = "teltatro:angle deg";
		internal const string valAngleRadianValueType = "teltatro:angle rad";


		// Tags for map preferences
		internal const string tagMapPreferences = "MapPreferences";
		internal const string tagDistanceUnit = "DistanceUnit";


		// Tags for feature layers
		internal const string attrVolatile = "volatile";
		/// <summary>
		/// volatile and volatility are two different attribute names that differ only in their
		/// ending. Matching one never matches the other.
		/// </summary>
		internal const string attrVolatility = "volatility";
		internal const string attrVisibility = "visibility";
		internal const string attrVisibleRange = "visibleRange";
		internal const string attrMergeStyle = "mergeStyle";
		internal const string tagFeatureLayer = "FeatureLayer";
		internal const string tagLayerGroupOverrides = "LayerGroupOverrides";
		internal const string tagLayerList = "LayerList";
		internal const string tagBaseFeatureStyle = "BaseFeatureStyle";
		/// <summary>
		/// The element text differs from the constant names here. tagFeatureStyleModifierList
		/// writes FeatureStyleModifierThemeList, and tagFeatureOverrideStyleModifier writes
		/// FeatureStyleOverrideTheme.
		/// </summary>
		internal const string tagFeatureStyleModifierList = "FeatureStyleModifierThemeList";
		internal const string tagFeatureOverrideStyleModifier = "FeatureStyleOverrideTheme";
		internal const string tagVisibility = "Visibility";
		internal const string tagVisibleRange = "VisibleRange";
		/// <summary>
		/// visibleRange above is an attribute and VisibleRange is an element, differing only in
		/// their first letter. ZoomRange and ScaleRange follow as two further element names.
		/// </summary>
		internal const string tagZoomRange = "ZoomRange";
		internal const string tagScaleRange = "ScaleRange";


		// Tags for layer groups
		internal const string tagLayerGroup = "LayerGroup";
		internal const string tagNamedLayerRef = "NamedLayerRef";
		/// <summary>
		/// Public, unlike most data source tags above, so code outside the assembly can name this
		/// element.
		/// </summary>
		public const string tagDataSourceRef = "DataSourceRef";


		// Tags for graticule
		internal const string attGraticuleAutoSpacing = "GraticuleAutoSpacing";
		/// <summary>
		/// GraticuleAutoSpacing and LabelWithDisplayCsysUnit are attribute names that start with a
		/// capital letter, unlike the other attribute names. Their constants also use the prefix
		/// att instead of attr.
		/// </summary>
		internal const string attLabelWithDisplayCsysUnit = "LabelWithDisplayCsysUnit";
		internal const string tagGraticuleLayer = "GraticuleLayer";
		internal const string tagGraticuleExtents = "GraticuleExtents";
		internal const string tagGraticuleSpacing = "GraticuleSpacing";
		internal const string tagGraticuleSpacingValue = "GraticuleLineSpacingValue";
		internal const string tagGraticuleSpacingUnit = "GraticuleLineSpacingUnit";
		internal const string tagMajorGraticuleLine = "MajorGraticuleLine";
		internal const string tagMinorGraticuleLine = "MinorGraticuleLine";
		internal const string tagLatitudeLabels = "LatitudeLabels";
		internal const string tagLongitudeLabels = "LongitudeLabels";
		internal const string tagLatitudeLocation = "LatitudeLabelLocation";
		internal const string tagLongitudeLocation = "LongitudeLabelLocation";
		/// <summary>
		/// Eight location values, each combining a side (left, right, top or bottom) with Inside or
		/// Outside in camelCase.
		/// </summary>
		internal const string valLeftOutside = "leftOutside";
		internal const string valLeftInside = "leftInside";
		internal const string valRightOutside = "rightOutside";
		internal const string valRightInside = "rightInside";
		internal const string valTopOutside = "topOutside";
		internal const string valTopInside = "topInside";
		internal const string valBottomOutside = "bottomOutside";
		internal const string valBottomInside = "bottomInside";
		internal const string valDegrees = "degree";
		internal const string valFeet = "feet";
		internal const string valMeters = "meter";


		// Tags for Style
		public const string tagStyle = "Style";
		/// <summary>
		/// AreaStyle, LineStyle, PointStyle, FontStyle and Style are public. Their inner parts,
		/// such as Interior, Pen and FontSymbol, are internal.
		/// </summary>
		internal const string tagCompositeStyle = "CompositeStyle";
		internal const string tagNamedStyleRef = "NamedStyleRef";
		public const string tagAreaStyle = "AreaStyle";
		public const string tagLineStyle = "LineStyle";
		internal const string tagInterior = "Interior";
		internal const string tagPen = "Pen";
		public const string tagPointStyle = "PointStyle";
		internal const string tagFontSymbol = "FontSymbol";
		public const string tagFontStyle = "FontStyle";
		/// <summary>
		/// The constant tagTextStyle writes TeltatroTextObjectStyle, not TextStyle.
		/// </summary>
		internal const string tagTextStyle = "TeltatroTextObjectStyle";
		internal const string tagDefs = "Defs";
		internal const string tagPattern = "Pattern";
		internal const string tagBitmap = "Bitmap";
		internal const string tagColorAdjustmentSet = "ColorAdjustmentSet";
		internal const string tagColorAdjustment = "ColorAdjustment";
		/// <summary>
		/// color-1 and color-2 are attribute names distinct from plain color. valColor in the
		/// common group also holds color, but as a value token.
		/// </summary>
		internal const string attrColor = "color";
		internal const string attrValue = "value";
		internal const string attrColor1 = "color-1";
		internal const string attrColor2 = "color-2";
		internal const string attrOpacity = "opacity";
		internal const string tagGridStyle = "GridStyle";
		internal const string tagRasterStyle = "RasterStyle";
		internal const string tagGridInflectionList = "GridInflectionList";
		internal const string tagGridInflection = "GridInflection";
		internal const string attrStyleId = "id";
		/// <summary>
		/// fill, fill-opacity, stroke and the stroke- names match the SVG presentation attribute
		/// names of the same spelling.
		/// </summary>
		internal const string attrStyleFill = "fill";
		internal const string attrStyleFillOpacity = "fill-opacity";
		internal const string attrStyleStroke = "stroke";
		internal const string attrStyleStrokeLineCap = "stroke-linecap";
		internal const string attrStyleStrokeLineJoin = "stroke-linejoin";
		internal const string attrStyleStrokeMiterLimit = "stroke-miterlimit";
		internal const string attrStyleStrokeOpacity = "stroke-opacity";
		internal const string attrStyleWidth = "width";
		internal const string attrStyleWidthUnit = "width-unit";
		/// <summary>
		/// miterlimit, linecap and linejoin repeat three stroke- attribute names without their
		/// prefix. Both spellings are declared, and a lookup by one spelling never finds the other.
		/// </summary>
		internal const string attrStyleMiterLimit = "miterlimit";
		internal const string attrStyleLineCap = "linecap";
		internal const string attrStyleLineJoin = "linejoin";
		/// <summary>
		/// This value follows the pattern "teltatro:" + category + " " + unit, here the length
		/// category with the unit pt. Readers match the whole string, so the category token must
		/// stay equal to catLength.
		/// </summary>
		internal const string valPointUnit = "teltatro:length pt"; // point unit for width-unit attribute
		/// <summary>
		/// This is built from the same parts as the constants, "teltatro:" + catImageSize + " " +
		/// sizePixel, giving "teltatro:imagesize pixel". Changing either of those constants without
		/// this one makes them disagree.
		/// </summary>
		public const string valPixelUnit = "teltatro:imagesize pixel";
		internal const string valNative = "native";
		internal const string valNativeX = "nativex"; // Not supported
		internal const string attrText = "text";
		/// <summary>
		/// attrTextStyle and attrStyleFontStyle hold the same text, font-style, so either constant
		/// reads the same attribute.
		/// </summary>
		internal const string attrTextStyle = "font-style";
		internal const string attrStyleFontFamily = "family";
		internal const string attrStyleFontSize = "size";
		internal const string attrStyleFontSizeUnit = "size-unit";
		internal const string attrStyleFontStyle = "font-style";
		internal const string attrStyleFontWeight = "font-weight";
		internal const string attrStyleFontExpand = "expand";
		internal const string attrStyleFontEffect = "effect";             // Not supported
		internal const string attrStyleFontEffectOpacity = "effect-opacity"; // Not supported
		internal const string attrStyleFontEffectType = "effect-type";     // Not supported
		/// <summary>
		/// text-decoration has the same name as the CSS property. Its keywords underline and
		/// line-through are held in valFontUnderline and valFontStrikethrough.
		/// </summary>
		internal const string attrStyleFontDecoration = "text-decoration";
		internal const string attrStyleFontShadow = "shadow";             // Not supported
		internal const string valFontUnderline = "underline";             // underscore for text-decoration attrib
		internal const string valFontStrikethrough = "line-through";      // line through for text-decoration attrib
		/// <summary>
		/// valNone, valTextEffectNone and valLabelLineTypeSimple all hold none. The text read from
		/// a file equals all three, so only the attribute it came from tells which one it is.
		/// </summary>
		internal const string valNone = "none";                           // none for various attributes
		internal const string valAll = "all";                             // all for eg. halo type of font effect
		/// <summary>
		/// valTeltaTroBrush and valTeltaTroPen start with the TELTATRO prefix and a colon. Unlike
		/// the length and imagesize values, they have no space-separated unit part.
		/// </summary>
		internal const string valTeltaTroBrush = "teltatro:brush";
		internal const string valTextEffectBox = "box";
		internal const string valTextEffectHalo = "halo";
		internal const string valTextEffectGlyphOutline = "glyph-outline";
		internal const string valTextEffectNone = "none";
		internal const string attrHeight = "height";			// general svg element attribute.
		internal const string attrWidth = "height";			// general svg element attribute.
		internal const string attrUnit = "unit";				// general svg element attribute unit.
		internal const string valNonWhite = "nonWhite";
		internal const string attrStyleFontCase = "text-case";
		internal const string valTeltaTroPen = "teltatro:pen";
		internal const string valNormal = "normal";
		internal const string valItalic = "italic";
		internal const string valBold = "bold";
		/// <summary>
		/// The value text is upper, not uppercase.
		/// </summary>
		internal const string valUppercase = "upper";
		internal const string valExpanded = "expanded";
		internal const string valVectorSymbolFontName = "TeltaTro 3.0 Compatible";
		/// <summary>
		/// contrast, brightness and grayscale are plain attribute names. show-hillshade,
		/// transparent-color, null-color and null-transparent use hyphens.
		/// </summary>
		internal const string attrContrast = "contrast";
		internal const string attrBrightness = "brightness";
		internal const string attrGrayscale = "grayscale";
		internal const string attrShowHillShade = "show-hillshade";
		internal const string attrTransparent = "transparent";
		internal const string attrTransparentColor = "transparent-color";
		internal const string attrNullColor = "null-color";
		internal const string attrNullTransparent = "null-transparent";


		// Tags for Dot Density Theme
		internal const string tagDotDensityTheme = "FeatureStyleDensityTheme";
		/// <summary>
		/// The constant tagDotDensityTheme writes FeatureStyleDensityTheme. The names after it
		/// cover the density value expression, an attribute name, a value per dot and a dot style.
		/// </summary>
		internal const string tagDotDensityValueExpr = "DensityValueExpression";
		internal const string tagAttributeName = "AttributeName";
		internal const string tagValuePerDot = "ValuePerDot";
		internal const string tagDotStyle = "DotStyle";

		// Tags for Ranged Theme
		internal const string tagRangedTheme = "FeatureStyleRangeTheme";
		internal const string tagRangeValueExpression = "RangeValueExpression";
		internal const string tagQuantileExpression = "QuantileExpression";
		internal const string attrNullValue = "nullValue";

		/// <summary>
		/// The bin set and bin tags of the range theme. The label range theme uses
		/// LabelRangeThemeBinSet and LabelRangeThemeBin, which carry a Label prefix.
		/// </summary>
		internal const string tagRangeThemeBinSet = "RangeThemeBinSet";
		internal const string tagRangeThemeBin = "RangeThemeBin";
		internal const string tagRangeThemeBaseStyle = "RangeThemeBaseStyle";
		internal const string tagRangeLabelThemeBaseStyle = "RangeThemeBaseLabelProperties";
		/// <summary>
		/// applyStylePart is an attribute name. The value tags after it come in range and
		/// single-value forms for numbers, dates, date-times and times, and StringValue and
		/// BooleanValue have no range form.
		/// </summary>
		internal const string attrApplyStylePart = "applyStylePart";
		internal const string tagNumericRange = "NumericRange";
		internal const string tagDateRange = "DateRange";
		internal const string tagDateTimeRange = "DateTimeRange";
		internal const string tagTimeRange = "TimeRange";
		internal const string tagStringValue = "StringValue";
		internal const string tagDateValue = "DateValue";
		internal const string tagDateTimeValue = "DateTimeValue";
		internal const string tagTimeValue = "TimeValue";
		internal const string tagNumericValue = "NumericValue";
		internal const string tagBooleanValue = "BooleanValue";
		/// <summary>
		/// The element text is AllOthersStyle, with no Bin in it.
		/// </summary>
		internal const string tagAllOthersBinStyle = "AllOthersStyle";


		// Tags for Ranged Theme Constraints
		internal const string tagRangeThemeBinValueConstraints = "RangeThemeBinValueConstraints";
		internal const string tagCustomRangeLimits = "CustomRangeLimits";
		internal const string attrAllowEmptyRanges = "allowEmptyRanges";
		internal const string tagRangeSpreadMethod = "RangeSpreadMethod";
		internal const string tagRangedRoundTo = "RoundTo";
		/// <summary>
		/// The constant names and the written text differ in this group. tagStyleConstraints writes
		/// RangeThemeBinStyleConstraints, attrStyleSpreadBy writes spreadMethod,
		/// tagStyleSpreadInflection writes ColorSpreadInflection and tagRangedRoundTo writes
		/// RoundTo.
		/// </summary>
		internal const string tagStyleConstraints = "RangeThemeBinStyleConstraints";
		internal const string attrStyleSpreadBy = "spreadMethod";
		internal const string tagStyleColorSpreadMethod = "ColorSpreadMethod";
		internal const string tagStyleSizeSpreadMethod = "SizeSpreadMethod";
		internal const string tagStyleSpreadInflection = "ColorSpreadInflection";
		internal const string attrIndex = "index";

		// Tags for Individual Value Theme
		internal const string tagIndividualValueTheme = "FeatureStyleIndividualValueTheme";
		internal const string tagIndividualValueExpression = "IndividualValueExpression";
		internal const string tagIndividualValueBinSet = "IndividualValueBinSet";
		internal const string tagIndividualValueBin = "IndividualValueBin";
		internal const string tagIndividualValueBaseStyle = "IndividualValueBaseStyle";
		internal const string tagIndividualValueBaseLabelProperties = "IndividualValueBaseLabelProperties";
		internal const string attrEmptyStringAsNull = "emptyStringAsNull";

		// Tags for common attributes and constructs.
		internal const string valNumericValueType = "teltatro:type numeric";
		/// <summary>
		/// All five type values start with valValueType, which is teltatro:type followed by a
		/// space; adding numeric to it gives valNumericValueType. A StartsWith test on valValueType
		/// matches all five. date and datetime must be compared as whole strings, because
		/// teltatro:type date is a prefix of teltatro:type datetime.
		/// </summary>
		internal const string valStringValueType = "teltatro:type string";
		internal const string valDateValueType = "teltatro:type date";
		internal const string valDateTimeValueType = "teltatro:type datetime";
		internal const string valTimeValueType = "teltatro:type time";
		/// <summary>
		/// These are distribution method tokens. valRangedDistrMethodEqualRange writes equalSize
		/// and valRangedDistrMethodBiQuantile writes quantile, so the constant names and the file
		/// text differ.
		/// </summary>
		internal const string valRangedDistrMethodCustom = "customRanges";
		internal const string valRangedDistrMethodEqualCount = "equalCount";
		internal const string valRangedDistrMethodEqualRange = "equalSize";
		internal const string valRangedDistrMethodNaturalBreak = "naturalBreak";
		internal const string valRangedDistrMethodStdDev = "standardDeviation";
		internal const string valRangedDistrMethodBiQuantile = "quantile";
		internal const string valLog = "log";
		internal const string valConst = "const";
		internal const string valSqrt = "sqrt";
		/// <summary>
		/// left, center and right are public, while bottom and top are internal, so only the
		/// horizontal values can be used outside the assembly.
		/// </summary>
		public const string valLeft = "left";
		public const string valCenter = "center";
		public const string valRight = "right";
		internal const string valBottom = "bottom";
		internal const string valTop = "top";
		/// <summary>
		/// counterClockwise is camelCase, so the C of its second word is upper case in the written
		/// text.
		/// </summary>
		internal const string valClockwise = "clockwise";
		internal const string valCounterClockwise = "counterClockwise";
		/// <summary>
		/// minInclusive and maxInclusive are attribute names, spelled the same as the XML Schema
		/// facets of those names.
		/// </summary>
		internal const string attrMinInclusive = "minInclusive";
		internal const string attrMaxInclusive = "maxInclusive";
		internal const string valColor = "color";
		internal const string valSize = "size";
		/// <summary>
		/// min-max uses a hyphen, unlike the camelCase distribution method tokens above.
		/// </summary>
		internal const string valCustomMinMax = "min-max";


		// Tag for Text style
		public const string tagText = "Text";


		// Tags for map legends
		internal const string tagLegends = "MapLegendSet";
		/// <summary>
		/// tagLegends writes MapLegendSet and tagLegend writes MapLegend. tagLegendSize, just
		/// below, writes MapLegendFrameSize.
		/// </summary>
		internal const string tagLegend = "MapLegend";

		// Tags for map legend common properties
		internal const string tagLegendSize = "MapLegendFrameSize";
		internal const string tagLegendFrame = "MapLegendFrame";
		internal const string tagLegendLayout = "LegendLayout";
		internal const string tagLegendFrameList = "LegendList";
		/// <summary>
		/// LegendsPerColumn and LegendsPerRow use Legends where the constant names say
		/// LegendFrames.
		/// </summary>
		internal const string tagLegendFramesPerColumn = "LegendsPerColumn";
		internal const string tagLegendFramesPerRow = "LegendsPerRow";
		internal const string tagLegendFrameSpacing = "LegendFrameSpacing";
		internal const string tagLegendHorizontalFrameSpacing = "HorizontalSpacing";
		internal const string tagLegendVerticalFrameSpacing = "VerticalSpacing";


		// Tags for specific legends
		internal const string tagModifierThemeLegendFrame = "ModifierThemeLegend";
		internal const string tagObjectThemeLegendFrame = "ObjectThemeLegend";
		internal const string tagCartographicLegendFrame = "CartographicLegend";
		internal const string tagCustomLegendFrame = "CustomLegend";
		internal const string tagUniqueValueLegendRowDefinition = "UniqueValueLegendRowDefinition";
		internal const string tagLegendRowValueExpression = "LegendRowValueExpression";
		internal const string tagUniqueStyleLegendRowDefinition = "UniqueStyleLegendRowDefinition";


		// Tags for Cartographic legend
		internal const string tagCartographicLegendFrameRowList = "CartographicLegendRowList";
		internal const string tagCartographicLegendFrameRow = "CartographicLegendRow";


		// Tag for location and presentation of legend
		internal const string tagLegendFrameTitle = "LegendTitle";
		/// <summary>
		/// The title tags write LegendTitle, LegendCompactTitle and LegendSubTitle, dropping the
		/// Frame that appears in the constant names.
		/// </summary>
		internal const string tagLegendFrameCompactTitle = "LegendCompactTitle";
		internal const string tagLegendFrameSubTitle = "LegendSubTitle";
		internal const string tagLegendFrameRowStyle = "LegendRowStyle";
		internal const string tagLegendFrameStyle = "LegendFrameStyle";
		internal const string tagLegendRowOverride = "LegendRowOverride";
		internal const string tagSymbolLegendRowOverride = "SymbolLegendRowOverride";
		/// <summary>
		/// SymbolLegendRowOverrideSet and SymbolLegendRowOverride form a set and entry pair by
		/// name. LegendRowOverride is a separate name without the Symbol prefix.
		/// </summary>
		internal const string tagSymbolLegendRowOverrideSet = "SymbolLegendRowOverrideSet";
		internal const string tagLegendFrameAlignment = "LegendFrameAlignment";
		internal const string tagLegendFrameLocation = "LegendFrameLocation";
		/// <summary>
		/// Offset is public and generic. The adornment group uses the element names XOffset and
		/// YOffset, and the label group uses offsetX and offsetY as attribute names, so each
		/// spelling is a different name.
		/// </summary>
		public const string tagOffset = "Offset";
		internal const string attrShades = "shades";
		internal const string attrSymbols = "symbols";
		internal const string attrLines = "lines";
		/// <summary>
		/// Here the constant names and the written text differ. attrShowBorder writes showFrame,
		/// attrUseCurrencyFormat writes currencyFormat, and attrRowID writes row.
		/// </summary>
		internal const string attrShowBorder = "showFrame";
		internal const string attrShowCount = "showCount";
		internal const string attrShowZeroCountRow = "showZeroCountRow";
		/// <summary>
		/// rowOrder is an attribute name. The public values ascending and descending and the
		/// internal value default are declared after it.
		/// </summary>
		internal const string attrRowOrder = "rowOrder";
		internal const string attrUseCurrencyFormat = "currencyFormat";
		internal const string attrCompact = "compact";
		/// <summary>
		/// compact and autoLayout are attribute names. themeID and layerID end in an upper-case ID,
		/// which a lookup must match exactly.
		/// </summary>
		internal const string attrAutoLayout = "autoLayout";
		internal const string attrThemeID = "themeID";
		internal const string attrLayerID = "layerID";
		internal const string attrRowID = "row";
		public const string attrVisible = "visible";
		public const string valAscending = "ascending";
		public const string valDescending = "descending";
		internal const string valDefault = "default";


		// Tag for Legend Common Stuff
		internal const string attrEnabled = "enabled";
		/// <summary>
		/// AdornmentList is an element name. The constant tagTitleAdornment writes TextAdornment,
		/// not TitleAdornment.
		/// </summary>
		internal const string tagAdornmentList = "AdornmentList";
		public const string tagLegendAdornment = "LegendAdornment";
		public const string tagScaleBarAdornment = "ScaleBarAdornment";
		public const string tagTitleAdornment = "TextAdornment";
		public const string tagAdornmentLayout = "AdornmentLayout";
		public const string tagOffsetX = "XOffset";
		public const string tagOffsetY = "YOffset";
		public const string tagAdornmentAngle = "AdornmentAngle";


		// Tag for Scale bar Adornment.
		internal const string tagScaleBarUnit = "ScaleBarUnit";
		internal const string tagScaleBarSize = "ScaleBarSize";
		internal const string tagBarHeight = "BarHeight";
		internal const string tagBarWidth = "BarWidth";


		// Common Tags for all adornments
		public const string tagAdornmentFrame = "AdornmentFrame";
		public const string tagAdornmentFrameSize = "AdornmentFrameSize";
		public const string tagAdornmentText = "AdornmentText";
		internal const string tagAdornmentTextEffects = "AdornmentTextEffects";
		internal const string tagScaleBar = "ScaleBar";


		// attributes used by text adornment
		internal const string attrCaseTextEffect = "case";
		/// <summary>
		/// attrExpandedTextEffect holds expanded, the same text as valExpanded in the style group,
		/// once as an attribute name and once as a value.
		/// </summary>
		internal const string attrExpandedTextEffect = "expanded";
		public const string attrJustificationTextEffect = "justification";


		// Tags for northArrow adornment
		public const string tagNorthArrowAdornment = "NorthArrowAdornment";
		public const string tagNorthArrow = "NorthArrow";


		// Tags for ObjectThemeLayer
		internal const string tagObjectThemeLayer = "ObjectThemeLayer";
		/// <summary>
		/// Pie, bar and graduated symbol themes each have a base size, a graduation and a layout
		/// tag, for example PieBaseSize, PieGraduation and PieLayout.
		/// </summary>
		internal const string tagPieTheme = "FeaturePieTheme";
		internal const string tagBarTheme = "FeatureBarTheme";
		internal const string tagGradSymbolTheme = "FeatureGraduatedSymbolTheme";
		internal const string tagGradSymbolBaseSize = "SymbolBaseSize";
		internal const string tagBarBaseSize = "BarBaseSize";
		internal const string tagPieBaseSize = "PieBaseSize";
		internal const string tagSymbolGraduation = "SymbolGraduation";
		internal const string tagBarGraduation = "BarGraduation";
		internal const string tagPieGraduation = "PieGraduation";
		internal const string tagBarLayout = "BarLayout";
		internal const string tagBarBaselineAngle = "BarBaselineAngle";
		internal const string tagPieLayout = "PieLayout";
		internal const string tagSymbolLayout = "SymbolLayout";
		internal const string tagGraduateSizeBy = "ObjectThemeGraduateSizeBy";
		internal const string tagDataValueAtSize = "DataValueAtSize"; // Not in workspace. It is needed to serialize float in json.


		// Tags for Bar Theme
		internal const string tagBarDefinitionList = "BarDefinitionList";
		internal const string tagBarDefinition = "BarDefinition";


		// Tags for Pie theme layer
		internal const string tagPieDefinitionList = "WedgeDefinitionList";
		/// <summary>
		/// The constant tagPieDefinitionList writes WedgeDefinitionList and tagPieDefinition writes
		/// WedgeDefinition.
		/// </summary>
		internal const string tagPieDefinition = "WedgeDefinition";


		// Layout Tags
		internal const string tagAlignment = "Alignment";
		internal const string tagHorizontalAlignment = "HorizontalAlignment";
		internal const string tagVerticalAlignment = "VerticalAlignment";


		// Graduated Symbol tags
		internal const string tagMultiVariableThemeSize = "MultiVariableThemeSize";
		internal const string tagNegativeSymbol = "NegativeSymbol";
		internal const string tagPositiveSymbol = "PositiveSymbol";
		internal const string tagShowNegativeSymbol = "ShowNegativeSymbol";


		// Bar theme tags
		internal const string tagBarFrame = "BarFrame";
		internal const string tagFrameFillStyle = "FrameFillStyle";
		internal const string tagStackedBars = "StackedBars";
		internal const string tagSideBySideBars = "SideBySideBars";
		/// <summary>
		/// order is an attribute name, and rightToLeft and leftToRight are the value tokens
		/// declared with it.
		/// </summary>
		internal const string attrOrder = "order";
		internal const string valOrderRightToLeft = "rightToLeft";
		internal const string valOrderLeftToRight = "leftToRight";


		// Tags for Pie common
		public const string tagHeight = "Height";
		/// <summary>
		/// tagHeight and tagWidth are public and hold the same text as tagTSHeight and tagTSWidth
		/// in the tile server group. Because XML names are case-sensitive, they differ from the
		/// lower-case height held by attrHeight.
		/// </summary>
		public const string tagWidth = "Width";
		internal const string tagPieDirection = "PieDirection";
		internal const string tagPieGraduated = "PieGraduated";
		internal const string tagPieArea = "PieArea";
		internal const string tagPieStartAngle = "PieStartAngle";
		internal const string tagDiameter = "Diameter";
		internal const string valHalf = "half";
		internal const string valFull = "full";
		internal const string attrGraduatedSize = "graduatedSize";
		internal const string attrIndependentSize = "independentSize";
		/// <summary>
		/// ChartEffectType is an element name. flat and as3D are the value tokens declared after
		/// it.
		/// </summary>
		internal const string tagChartEffectType = "ChartEffectType";
		internal const string valFlat = "flat";
		internal const string valAs3D = "as3D";


		// Tag for Label Layer
		internal const string tagLabelLayer = "LabelLayer";
		internal const string tagLabelSourceList = "LabelSourceList";
		internal const string tagLabelSource = "LabelSource";
		internal const string tagLabelPosition = "LabelPosition";
		internal const string tagLabelProperties = "LabelProperties";
		internal const string tagLabelVisibility = "LabelVisibility";
		internal const string tagBaseLabelProperties = "BaseLabelProperties";


		// Tags for Genereal Label Style ans font
		internal const string tagBaseLabelStyle = "BaseLabelStyle";
		internal const string tagLabelFontEffects = "LabelFontEffects";
		internal const string tagLabelTextEffects = "LabelTextEffects";
		internal const string tagLabelTextBox = "LabelTextBox";
		internal const string tagLabelCharacterLimit = "LabelCharacterLimit";


		// Tags for theme label properties
		internal const string tagLabelThemeList = "LabelThemeList";
		/// <summary>
		/// The label themes mirror the feature style themes: an override theme, a range theme with
		/// its bin set and bins, and an individual value theme with its bin set and bins. An
		/// all-others properties tag and a selection theme complete the group.
		/// </summary>
		internal const string tagLabelOverrideTheme = "LabelOverrideTheme";
		internal const string tagLabelRangeTheme = "LabelRangeTheme";
		internal const string tagLabelRangeThemeBinSet = "LabelRangeThemeBinSet";
		internal const string tagLabelRangeThemeBin = "LabelRangeThemeBin";
		internal const string tagAllOthersLabelProperties = "AllOthersLabelProperties";
		internal const string tagLabelIndividualValueTheme = "LabelIndividualValueTheme";
		internal const string tagLabelIndividualValueBinSet = "LabelIndividualValueBinSet";
		internal const string tagLabelIndividualValueBin = "LabelIndividualValueBin";
		internal const string tagLabelSelectionTheme = "LabelSelectionTheme";


		// Tags for label position and callouts
		internal const string tagCaptionExpression = "CaptionExpression"; // This is the new caption property tag
		internal const string tagLabelCallout = "LabelCallout";
		internal const string tagCalloutTarget = "CalloutTarget";
		internal const string tagLabelReferencePosition = "LabelReferencePosition";
		internal const string tagLineLabelPositionInterval = "LineLabelPositionInterval";
		internal const string tagSerializedKey = "SerializedKey";


		// Tag for feature text position and label attributes
		internal const string tagLabelText = "LabelText";
		internal const string tagTextMargin = "TextMargin";
		internal const string tagLabelLayout = "LabelLayout";
		internal const string tagLabelAngle = "LabelAngle";
		internal const string tagLabelRelativeOrientation = "LabelRelativeOrientation";    // Not supported
		internal const string tagLabelBaseSize = "LabelBaseSize";


		// Tag for feature text position and label attributes
		internal const string tagLabelPriority = "LabelPriority";
		internal const string tagMajorPriority = "MajorPriority";
		internal const string tagMinorPriority = "MinorPriority";
		internal const string tagLabelSelectionConditionList = "LabelSelectionConditionList";
		internal const string tagLabelSelectionCondition = "LabelSelectionCondition";


		// Attributes relevant to label layer
		internal const string attrAllowOverlap = "allowOverlap";
		/// <summary>
		/// allowOverlap, allowDuplicates and allowOutOfView are attribute names. outOfView, always,
		/// never, interLayer and intraLayer, declared below, are value tokens.
		/// </summary>
		internal const string attrAllowDuplicates = "allowDuplicates";
		internal const string attrAllowOutOfView = "allowOutOfView";
		internal const string attrMaxLabels = "maxLabels";
		internal const string attrAngle = "angle";
		internal const string attrAngleUnit = "angle-unit";
		internal const string attrClipViewport = "clipViewport";
		internal const string attrOffsetX = "offsetX";
		internal const string attrOffsetY = "offsetY";
		internal const string attrSpacing = "spacing";
		internal const string attrPlacement = "placement";
		/// <summary>
		/// The constant attrLabelLineType writes end, a name that contains neither line nor type.
		/// </summary>
		internal const string attrLabelLineType = "end";
		internal const string attrLabelRecalculate = "recalculate";
		internal const string valAtPoint = "atPoint";
		internal const string valFollowPath = "followPath";
		internal const string valParallel = "parallel";
		internal const string attrAlignmentBaseline = "alignment-baseline";
		internal const string attrTextAnchor = "text-anchor";
		internal const string attrUseScale = "useScale"; // MI_USE_SCALE
		internal const string valLabelLineTypeSimple = "none";
		internal const string valLabelLineTypeArrow = "arrow";
		internal const string valBaseline = "baseline";
		/// <summary>
		/// Public and plural, degrees. valDegrees in the graticule group writes degree in the
		/// singular, so the two never compare equal.
		/// </summary>
		public const string valDegreeUnits = "degrees";
		internal const string valOutOfView = "outOfView";
		internal const string valAlways = "always";
		internal const string valNever = "never";
		internal const string valInterLayer = "interLayer";
		internal const string valIntraLayer = "intraLayer";
		internal const string attrOrigin = "origin";
		/// <summary>
		/// origin is an attribute name, and referencePoint is the value token declared with it.
		/// </summary>
		internal const string valOriginReferencePoint = "referencePoint";


		// Tags for labels 
		internal const string tagStringTokenList = "StringTokenList";
		internal const string tagStringToken = "StringToken";
		internal const string tagGeometryTypeToken = "GeometryTypeToken";
		internal const string tagLayerNameToken = "LayerNameToken";


		// Tags for expressions.
		internal const string tagStringValueExpression = "StringValueExpression";
		/// <summary>
		/// Each of the eight value expression tags (string, numeric, boolean, date, datetime, time,
		/// spatial and style) has a Teltatro expression tag of the same kind below it.
		/// </summary>
		internal const string tagNumericValueExpression = "NumericValueExpression";
		internal const string tagBooleanValueExpression = "BooleanValueExpression";
		internal const string tagDateValueExpression = "DateValueExpression";
		internal const string tagDateTimeValueExpression = "DateTimeValueExpression";
		internal const string tagTimeValueExpression = "TimeValueExpression";
		internal const string tagSpatialValueExpression = "SpatialValueExpression";
		internal const string tagStyleValueExpression = "StyleValueExpression";
		internal const string tagTeltatroStringExpression = "TeltatroStringExpression";
		internal const string tagTeltatroNumericExpression = "TeltatroNumericExpression";
		internal const string tagTeltatroBooleanExpression = "TeltatroBooleanExpression";
		internal const string tagTeltatroDateExpression = "TeltatroDateExpression";
		internal const string tagTeltatroDateTimeExpression = "TeltatroDateTimeExpression";
		internal const string tagTeltatroTimeExpression = "TeltatroTimeExpression";
		internal const string tagTeltatroSpatialExpression = "TeltatroSpatialExpression";
		internal const string tagTeltatroStyleExpression = "TeltatroStyleExpression";


		// Tags for filters.
		internal const string tagStringFilter = "StringFilter";
		internal const string tagStringList = "StringList";
		internal const string tagOperator = "Operator";
		/// <summary>
		/// valOpEq has no trailing space, but the other four operator values each end with one. An
		/// exact comparison must include that space: teltatro:op contains without it does not equal
		/// valOpContains. contains_centroid and mbr_intersects use underscores.
		/// </summary>
		internal const string valOpEq = "teltatro:op eq";
		internal const string valOpContains = "teltatro:op contains ";
		internal const string valOpContainsCentroid = "teltatro:op contains_centroid ";
		internal const string valOpIntersects = "teltatro:op intersects ";
		internal const string valOpMBRIntersects = "teltatro:op mbr_intersects ";


		// Tags for selections
		internal const string tagSelectionDefinitionSet = "SelectionDefinitionSet";
		internal const string tagAliasOfDefaultSelection = "AliasOfDefaultSelection";
		internal const string tagSelectionDefinition = "SelectionDefinition";
		internal const string tagKeyListDefinitionSet = "KeyListDefinitionSet";
		internal const string tagKeyListDefinition = "KeyListDefinition";
		internal const string tagKeyList = "KeyList";
		internal const string tagKey = "Key";

		/// <summary>
		/// Visible, Name, Tools, Editable and HideTables are element names that start with a
		/// capital letter. tagVisible therefore differs from the public attribute name attrVisible,
		/// which writes visible.
		/// </summary>
		internal const string tagVisible = "Visible";
		internal const string tagName = "Name";
		internal const string tagTools = "Tools";
		internal const string tagEditable = "Editable";
		internal const string tagHideTables = "HideTables";

		internal const string tagAlias = "Alias";
		/// <summary>
		/// The constant tagShapeFilePersistentCache writes PersistentCache, with no ShapeFile
		/// prefix.
		/// </summary>
		internal const string tagShapeFilePersistentCache = "PersistentCache";

		// Target .NET client classes need these.
		internal const string valDimensionZero = "zero";
		/// <summary>
		/// Dimensions are written as lower-case words, so a comparison against the digits 0, 1 or 2
		/// does not match.
		/// </summary>
		internal const string valDimensionOne = "one";
		internal const string valDimensionTwo = "two";
		internal const string valDimensionComposite = "composite";



		#region Equivalents
		/// <summary>
		/// Two colors count as equivalent when their red, green and blue bytes match; alpha and any
		/// color name are ignored. So Color.Red and Color.FromArgb(0, 255, 0, 0), which is fully
		/// transparent, give true, although Color's own Equals, which also compares alpha and
		/// whether a color is named, reports them as different. The method reads no instance state.
		/// </summary>
		internal bool EquivalentColors(Color clr1, Color clr2)
		{
			// Each channel is a byte from 0 to 255 and is compared exactly, so red values of 254
			// and 255 already make the colors count as different.
			if (clr1.R == clr2.R
				&& clr1.G == clr2.G
				&& clr1.B == clr2.B)
				return true;
			else
				return false;
		}
		#endregion
	}
}
