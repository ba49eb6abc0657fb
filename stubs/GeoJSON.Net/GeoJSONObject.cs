// Stand-in for GeoJSON.Net (not served by the registry): the RFC 7946 object model, serialized with Newtonsoft.Json.
using Newtonsoft.Json;

namespace GeoJSON.Net
{
    /// <summary>The GeoJSON object types (the "type" member).</summary>
    public enum GeoJSONObjectType
    {
        Point,
        MultiPoint,
        LineString,
        MultiLineString,
        Polygon,
        MultiPolygon,
        GeometryCollection,
        Feature,
        FeatureCollection
    }

    /// <summary>A GeoJSON object of any type.</summary>
    public interface IGeoJSONObject
    {
        GeoJSONObjectType Type { get; }
    }

    /// <summary>Base of every GeoJSON object: it writes its "type" member first.</summary>
    [JsonObject(MemberSerialization.OptIn)]
    public abstract class GeoJSONObject : IGeoJSONObject
    {
        [JsonProperty("type", Order = -2)]
        private string TypeName
        {
            get { return Type.ToString(); }
        }

        public abstract GeoJSONObjectType Type { get; }

        /// <summary>The "bbox" member: west, south, east, north; not written when null.</summary>
        [JsonProperty("bbox", NullValueHandling = NullValueHandling.Ignore, Order = -1)]
        public double[] BoundingBoxes { get; set; }
    }
}
