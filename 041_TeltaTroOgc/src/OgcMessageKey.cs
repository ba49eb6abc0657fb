/*
 * Holds the lookup keys for localized OGC error messages; FeatureGeometryFactory passes them to
 * Resources.ResourceManager.GetString together with the offending geometry type name.
 */
namespace TeltaTro.Ogc
{
  internal static class OgcMessageKey
  {
    public static readonly string OgcGeometryTypeNotSupported = "OgcGeometryTypeNotSupported";
    public static readonly string FeatureGeometryTypeNotSupported = "FeatureGeometryTypeNotSupported";
    /// <summary>
    /// Each value equals its field name, so a key in the resource table matches the name used in
    /// code.
    /// </summary>
    public static readonly string WktParseError = "WktParseError";
    public static readonly string WktUnknownType = "WktUnknownType";
    public static readonly string WktParseTypeError = "WktParseTypeError";
    public static readonly string WkbParseTypeError = "WkbParseTypeError";
    public static readonly string WkbExpectingWkbPoint = "WkbExpectingWkbPoint";
    public static readonly string WkbExpectingWkbLineString = "WkbExpectingWkbLineString";
    public static readonly string WkbExpectingWkbPolygon = "WkbExpectingWkbPolygon";
  }
}
