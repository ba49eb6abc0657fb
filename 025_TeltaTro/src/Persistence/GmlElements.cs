/*
 * Holds GML element local names and the "gml" prefix as string constants, which the writer pairs
 * with the GML 3.2 namespace URI on every element. Values are case-sensitive XML names, so type
 * elements such as "Curve" and property elements such as "segments" must keep their exact casing.
 * The private constructor keeps the class from being instantiated.
 */
namespace TeltaTro.Persistence;

internal sealed class GmlElements
{
    /// <summary>
    /// Gml3_2Writer writes this name under the wfs prefix, not gml.
    /// </summary>
    public const string BOUNDED_BY = "boundedBy";
    public const string BOX = "Box";
    public const string COORD = "Coord";
    public const string COORDINATES = "coordinates";
    public const string CURVE = "Curve";
    public const string CURVE_MEMBER = "curveMember";
    public const string CURVE_MEMBERS = "curveMembers";
    public const string DESCRIPTION = "description";
    public const string ENVELOPE = "Envelope";
    public const string EXTERIOR = "exterior";
    public const string GEOMETRY_MEMBER = "geometryMember";
    public const string GEOMETRY_MEMBERS = "geometryMembers";
    public const string INNER_BOUNDARY_IS = "innerBoundaryIs";
    public const string INTERIOR = "interior";
    public const string LINEAR_RING = "LinearRing";
    public const string LINE_STRING = "LineString";
    public const string LINE_STRING_MEMBER = "lineStringMember";
    public const string LINE_STRING_SEGMENT = "LineStringSegment";
    public const string METADATA_PROPERTY = "metaDataProperty";
    public const string MULTI_CURVE = "MultiCurve";
    public const string MULTI_GEOMETRY = "MultiGeometry";
    public const string MULTI_LINE_STRING = "MultiLineString";
    public const string MULTI_POINT = "MultiPoint";
    public const string MULTI_POLYGON = "MultiPolygon";
    public const string MULTI_SURFACE = "MultiSurface";
    public const string NAME = "name";
    /// <summary>
    /// Written with text content "missing" or "inapplicable" when a bounding box has no extent.
    /// </summary>
    public const string NULL = "Null";
    public const string OUTER_BOUNDARY_IS = "outerBoundaryIs";
    public const string POS = "pos";
    public const string POSLIST = "posList";
    public const string POINT = "Point";
    public const string POINT_MEMBER = "pointMember";
    public const string POINT_MEMBERS = "pointMembers";
    public const string POLYGON = "Polygon";
    public const string POLYGON_MEMBER = "polygonMember";
    /// <summary>
    /// Only the prefix; the namespace URI is passed alongside it in each WriteStartElement and
    /// WriteAttributeString call.
    /// </summary>
    public const string PREFIX = "gml";
    public const string RING = "Ring";
    public const string SEGMENTS = "segments";
    public const string SURFACE_MEMBERS = "surfaceMembers";
    public const string X = "X";
    public const string Y = "Y";
    public const string Z = "Z";

    /// <summary>
    /// Used as the local name of the gml:id attribute, not as an element.
    /// </summary>
    public const string ID = "id";

    private GmlElements() { }
}
