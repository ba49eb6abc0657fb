/*
 * Holds the element names of the mxp vocabulary as constants, covering feature collections and
 * their members, attribute definitions, styles, and shapes with their start and end points and
 * angles. Values are case-sensitive XML names written in PascalCase, so readers and writers must
 * use them exactly.
 */
namespace TeltaTro.Persistence;

internal sealed class MxpElements
{
    internal const string ARC = "Arc";
    internal const string ATTRIBUTE_DEFINITION_SET = "AttributeDefinitionSet";
    internal const string CORNER_RADIUS = "CornerRadius";
    internal const string DEFAULT_ATTRIBUTE_STYLE_SET = "DefaultAttributeStyleSet";
    internal const string DEFAULT_ATTRIBUTE_STYLE = "DefaultAttributeStyle";
    internal const string ELLIPSE = "Ellipse";
    internal const string END_ANGLE = "EndAngle";
    internal const string END_POINT = "EndPoint";
    internal const string FEATURE = "Feature";
    internal const string FEATURE_COLLECTION = "FeatureCollection";
    internal const string FEATURE_COLLECTION_LIST = "FeatureCollectionList";
    internal const string FEATURE_COLLECTION_METADATA = "FeatureCollectionMetaData";
    internal const string FEATURE_MEMBERS = "FeatureMembers";
    internal const string GEOMETRY_ATTRIBUTE_DEFINITION = "GeometryAttributeDefinition";
    internal const string GEOM = "Geom";
    internal const string GRID_ATTRIBUTE_DEFINITION = "GridAttributeDefinition";
    internal const string KEY_DEFINITION = "KeyDefinition";
    internal const string LINE = "Line";
    internal const string RASTER_ATTRIBUTE_DEFINITION = "RasterAttributeDefinition";
    internal const string RECTANGLE = "Rectangle";
    internal const string ROUNDED_RECT = "RoundedRect";
    internal const string START_ANGLE = "StartAngle";
    internal const string START_POINT = "StartPoint";
    internal const string STYLE = "Style";
    internal const string STYLE_ATTRIBUTE_DEFINITION = "StyleAttributeDefinition";
    internal const string VAL = "Val";
    internal const string VALUE_ATTRIBUTE_DEFINITION = "ValueAttributeDefinition";

    /// <summary>
    /// The private constructor keeps this constants-only class from being instantiated.
    /// </summary>
    private MxpElements() { }
}
