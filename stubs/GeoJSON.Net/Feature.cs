// Stand-in for GeoJSON.Net (not served by the registry): features and feature collections.
using System.Collections.Generic;
using GeoJSON.Net.Geometry;
using Newtonsoft.Json;

namespace GeoJSON.Net.Feature
{
    /// <summary>A feature: a geometry (or null) and its properties.</summary>
    public class Feature : GeoJSONObject
    {
        public Feature(IGeometryObject geometry, IDictionary<string, object> properties = null)
        {
            Geometry = geometry;
            Properties = properties ?? new Dictionary<string, object>();
        }

        [JsonProperty("geometry", NullValueHandling = NullValueHandling.Include)]
        public IGeometryObject Geometry { get; private set; }

        [JsonProperty("properties")]
        public IDictionary<string, object> Properties { get; private set; }

        public override GeoJSONObjectType Type { get { return GeoJSONObjectType.Feature; } }
    }

    public class FeatureCollection : GeoJSONObject
    {
        public FeatureCollection(List<Feature> features)
        {
            Features = features;
        }

        [JsonProperty("features")]
        public List<Feature> Features { get; private set; }

        public override GeoJSONObjectType Type { get { return GeoJSONObjectType.FeatureCollection; } }
    }
}
