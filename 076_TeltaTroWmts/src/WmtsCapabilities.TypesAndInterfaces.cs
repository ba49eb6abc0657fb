/*
 * Declares the enums, XML name constants and read-only interfaces that describe a parsed WMTS
 * capabilities document and how a client should call the service. The interfaces nest:
 * IWmtsCapabilities exposes layers and tile matrix sets, and each layer refers to sets by
 * identifier string through its TileMatrixSetLinks, optionally narrowed by per-matrix row and
 * column limits. WmtsClientUtilities takes WmtsServiceMode values for the capabilities, tile and
 * feature info requests. It applies the coordinate order setting only after the capabilities have
 * been loaded.
 */
namespace TeltaTro.Wmts
{
    using System;
    using System.Collections.Generic;
    using TeltaTro.MelsaNex.calvidor;

    /// <summary>
    /// Enumeration to indicate the types of services supported in the WMTS client classes.
    /// Currently supports Kvp (Default) and Rest
    /// </summary>
    public enum WmtsServiceMode
    {
        /// <summary>
        /// Kvp has value 0, so it is default(WmtsServiceMode) and also the default for every mode
        /// parameter of GetCapabilities; GetServiceModeFromUrl returns Rest only for an absolute
        /// url ending in ".xml" with no '?'.
        /// </summary>
        Kvp,
        Rest,
        /// <summary>
        /// RESTful is the same value as Rest, so a switch on this enum cannot hold separate cases
        /// for both names.
        /// </summary>
        RESTful = Rest
    };

    /// <summary>
    /// Off keeps tile matrix set coordinates in the order read from the capabilities; On requests
    /// the override; Auto swaps them where the EPSG code has latitude first.
    /// </summary>
    enum WmtsOverrideCoordinateOrderSetting
    { 
        /// <summary>
        /// Off is value 0 and so the default of this enum; the enum has no access modifier, so only
        /// code inside this assembly can pass it.
        /// </summary>
        Off,
        On,
        Auto,
        /// <summary>
        /// AutoDetect and OverrideWithLatLonOrder are aliases with the same values as Auto and On,
        /// not extra settings.
        /// </summary>
        AutoDetect = Auto,
        OverrideWithLatLonOrder = On
    };

    /// <summary>
    /// Structure containing constants for xml element names, default namespaces etc.
    /// </summary>
    struct XmlTags
    {
        /// <summary>
        /// All members are const, so they are read through the type name and no instance is ever
        /// needed.
        /// </summary>
        public const string Request = @"request";
        public const string GetCapabilities = @"GetCapabilities";
        public const string Service = @"service";
        public const string WMTS = @"WMTS";
        public const string Version = @"version";
        /// <summary>
        /// The prefix and its namespace are used as a pair when reading OWS elements.
        /// </summary>
        public const string owsPrefix = @"ows";
        public const string owsNameSpace = @"http://www.opengis.net/ows/1.1";
        public const string ServiceMetadataURL = @"ServiceMetadataURL";
        /// <summary>
        /// href is read in the xlink namespace, not the OWS one.
        /// </summary>
        public const string HRef = @"href";
        public const string XLinkUrl = @"http://www.w3.org/1999/xlink";
        public const string ServiceIdentification = @"ServiceIdentification";
        public const string Title = @"Title";
        public const string Abstract = @"Abstract";
        public const string GetTile = @"GetTile";
        public const string GetFeatureInfo = @"GetFeatureInfo";
        public const string Get = @"Get";
        public const string Constraint = @"Constraint";
        public const string AllowedValues = @"AllowedValues";
        public const string Value = @"Value";
        public const string KVP = @"KVP";
        public const string RESTful = @"RESTful";
        public const string Contents = @"Contents";
        public const string Layer = @"Layer";
        public const string Identifier = @"Identifier";
        public const string WGS84BoundingBox = @"WGS84BoundingBox";
        public const string BoundingBox = @"BoundingBox";
        public const string Style = @"Style";
        public const string IsDefault = @"isDefault";
        public const string LegendURL = @"LegendURL";
        /// <summary>
        /// These lowercase names are attributes of LegendURL, distinct from the element names
        /// above.
        /// </summary>
        public const string MinScaleDenominator = @"minScaleDenominator";
        public const string MaxScaleDenominator = @"maxScaleDenominator";
        public const string Width = @"width";
        public const string Height = @"height";
        public const string Format = @"Format";
        public const string InfoFormat = @"InfoFormat";
        public const string J = @"J";
        public const string I = @"I";
        public const string TileMatrixSet = @"TileMatrixSet";
        public const string TileMatrixSetLink = @"TileMatrixSetLink";
        public const string TileMatrixSetLimits = @"TileMatrixSetLimits";
        public const string TileMatrixLimits = @"TileMatrixLimits";
        public const string TileMatrix = @"TileMatrix";
        public const string MinTileRow = @"MinTileRow";
        public const string MaxTileRow = @"MaxTileRow";
        public const string MinTileCol = @"MinTileCol";
        public const string MaxTileCol = @"MaxTileCol";
        public const string TileHeight = @"TileHeight";
        public const string TileWidth = @"TileWidth";
        public const string MatrixHeight = @"MatrixHeight";
        public const string MatrixWidth = @"MatrixWidth";
        public const string ScaleDenominator = @"ScaleDenominator";
        public const string TopLeftCorner = @"TopLeftCorner";
        public const string TileRow = @"TileRow";
        public const string TileCol = @"TileCol";
        public const string SupportedCRS = @"SupportedCRS";
        public const string Dimension = @"Dimension";
        public const string ResourceURL = @"ResourceURL";
        /// <summary>
        /// format differs from Format only by case; XName matching is ordinal, so the attribute and
        /// the element name cannot be swapped.
        /// </summary>
        public const string format = @"format";
        public const string template = @"template";
        public const string resourceType = @"resourceType";
        public const string tile = @"tile";
        public const string FeatureInfo = @"FeatureInfo";
        public const string LowerCorner = @"LowerCorner";
        public const string UpperCorner = @"UpperCorner";
        public const string Default = @"Default";
        public const string Current = @"Current";
        public const string UOM = @"UOM";
        public const string UnitSymbol = @"UnitSymbol";
        public const string Exception = @"Exception";
        public const string ExceptionReport = @"ExceptionReport";
        public const string ExceptionCode = @"exceptionCode";
        public const string ExceptionText = @"ExceptionText";
        public const string ExceptionLocator = @"locator";
        public const string code = @"code";
        /// <summary>
        /// Each of these texts equals the name of the ExceptionCode member with the same stem, so a
        /// code read from a report lines up with the enum by name.
        /// </summary>
        public const string OperationNotSupportedExceptionText = @"OperationNotSupported";
        public const string MissingParameterValueExceptionText = @"MissingParameterValue";
        public const string InvalidParameterValueExceptionText = @"InvalidParameterValue";
        public const string VersionNegotiationFailedExceptionText = @"VersionNegotiationFailed";
        public const string InvalidUpdateSequenceExceptionText = @"InvalidUpdateSequence";
        public const string TileOutOfRangeExceptionText = @"TileOutOfRange";
        public const string PointIJOutOfRangeExceptionText = @"PointIJOutOfRange";
        public const string NoApplicableCodeExceptionText = @"NoApplicableCode";
        public const string OGC = @"ogc";
        public const string gmlPrefix = @"gml";
        public const string gmlNamespace = @"http://www.opengis.net/gml";
    }

    /// <summary>
    /// Enumeration of the exception codes possible, based on the various exception code possibilities listed in
    /// wmts specification.
    /// </summary>
    public enum ExceptionCode
    {
        /// <summary>
        /// OperationNotSupported has value 0, so default(ExceptionCode) is this member, not
        /// Unknown.
        /// </summary>
        OperationNotSupported,
        MissingParameterValue,
        InvalidParameterValue,
        VersionNegotiationFailed,
        InvalidUpdateSequence,
        TileOutOfRange,
        PointIJOutOfRange,
        NoApplicableCode,
        /// <summary>
        /// Unknown is the only member with no matching text constant in XmlTags.
        /// </summary>
        Unknown
    }

    /// <summary>
    /// Interface detailing a layer within a Wmts capabilities xml file.
    /// </summary>
    public interface IWmtsLayer
    {
        string Identifier { get; }
        string Title { get; }
        string Abstract { get; }
        /// <summary>
        /// WgsExtent is the WGS84 box; Extent is the box in the layer's own CRS.
        /// </summary>
        BoundsExtent WgsExtent { get; }
        BoundsExtent Extent { get; }
        IEnumerable<IWmtsStyle> StyleInfo { get; }
        IEnumerable<string> Formats { get; }
        IEnumerable<string> InfoFormats { get; }
        IEnumerable<IWmtsDimension> DimensionInfos { get; }
        /// <summary>
        /// Each link's TileMatrixSet string is matched against IWmtsTileMatrixSet.Identifier; there
        /// is no object reference between them.
        /// </summary>
        IEnumerable<IWmtsTileMatrixSetLink> TileMatrixSetLinks { get; }
        IEnumerable<IWmtsURLTemplate> ResourceUrls { get; }

    }

    /// <summary>
    /// Interface detailing a dimension (any additional dimensions) supported by the wmts layer
    /// </summary>
    public interface IWmtsDimension
    {
        string Identifier { get; }
        string Title { get; }
        string Abstract { get; }
        string Default { get; }
        bool SupportsCurrent { get; }
        IEnumerable<string> Values { get; }
        string UOM { get; }
        string UnitSymbol { get; }

    }
    
    /// <summary>
    /// Interface detailing a style supported by the wmts layer
    /// </summary>
    public interface IWmtsStyle
    {
        string Identifier { get; }
        bool IsDefault { get; }

    }

    /// <summary>
    /// Unlike ScaleDenominator, the corner and sizes have setters, so code holding the interface
    /// can change them after parsing.
    /// </summary>
    public interface IWmtsTileMatrix
    {
        string Identifier { get; }
        double ScaleDenominator { get; }
        MapPoint TopLeftCorner { get; set; }
        int TileWidth { get; set; }
        int TileHeight { get; set; }
        int MatrixWidth { get; set; }
        int MatrixHeight { get; set; }
        
    }

    /// <summary>
    /// Interface detailing a tile matrix set as specified by wmts 1.0.0 spec.
    /// </summary>
    public interface IWmtsTileMatrixSet
    {
        string Title { get; }
        string Abstract { get; }
        string Identifier { get; }
        /// <summary>
        /// EpsgCode is a numeric string from GetEpsgCode. An "EPSG:" value gives the number after
        /// the last ':', and a value ending in CRS84 gives kEpsgCodeForWgs84. Anything else throws
        /// a WmtsException.
        /// </summary>
        string EpsgCode { get; }
        BoundsExtent Extent { get; }
        IEnumerable<IWmtsTileMatrix> Matrices { get; }

    }

    /// <summary>
    /// Interface detailing the link between a layer and the tilematrixset supported by the service.
    /// </summary>
    public interface IWmtsTileMatrixSetLink
    {
        string TileMatrixSet { get; }
        IWmtsTileMatrixSetLimits TileMatrixSetLimits { get; }

    }

    public interface IWmtsTileMatrixSetLimits
    {
        /// <summary>
        /// Each limit's TileMatrix string names an IWmtsTileMatrix.Identifier inside the linked
        /// set.
        /// </summary>
        IEnumerable<IWmtsTileMatrixLimits> TileMatrixLimits { get; } 
        
    }
    public interface IWmtsTileMatrixLimits
    {
        string TileMatrix { get; set; }
        /// <summary>
        /// GetIntValue parses with NumberStyles.None, so a sign or whitespace in these values
        /// throws a WmtsException.
        /// </summary>
        int MinTileRow { get; set; }
        int MaxTileRow { get; set; }
        int MinTileCol { get; set; }
        int MaxTileCol { get; set; }
    }

    public interface IWmtsURLTemplate
    {
        /// <summary>
        /// Placeholders are written as {Name}; UpdateTemplateParameter replaces them
        /// case-insensitively, and ExtractParameterFromRestTemplate reads them back from a full url
        /// with the same number of '/' segments.
        /// </summary>
        string Template { get; set; }
        string ResourceType { get; set; }
        string Format { get; set; }
    }

    /// <summary>
    ///    IWmtsCapabilities interface containing publicly exposed members controlling access to
    ///    the metadata associated with a wmts service
    /// </summary>
    public interface IWmtsCapabilities
    {

        string Title { get; }
        string Abstract { get; }
        string CapabilitiesRequestUrl { get; }
        /// <summary>
        /// doGetCapabilities sets this to 1.0.0 when the given string is blank or unparsable, and
        /// GetTile and GetFeatureInfo throw a WmtsException for any other value.
        /// </summary>
        Version Version { get; }
        /// <summary>
        /// When false, GetFeatureInfo throws NotSupportedException before any request is built.
        /// </summary>
        bool IsGetFeatureInfoSupported { get; }
        IEnumerable<IWmtsLayer> LayerInfos { get; }
        IEnumerable<IWmtsTileMatrixSet> TileMatrixSets { get; }
                        
    }   
    
};
