// Stand-in for GeoJSON.Net (not served by the registry): reading a GeoJSON object (geometry, geometry collection or feature) from JSON.
using System;
using System.Collections.Generic;
using System.Linq;
using GeoJSON.Net.Geometry;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GeoJSON.Net.Converters
{
    /// <summary>Reads the GeoJSON object at the reader's position into the object model, by its "type" member.</summary>
    public class GeoJsonConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return typeof(IGeoJSONObject).IsAssignableFrom(objectType);
        }

        public override bool CanWrite { get { return false; } }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
                return null;
            return ReadObject(JObject.Load(reader));
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }

        private static IGeoJSONObject ReadObject(JObject json)
        {
            JToken coordinates = json["coordinates"];
            string type = (string)json["type"];
            switch (type)
            {
                case "Point":
                    return new Point(ToPosition(coordinates));
                case "MultiPoint":
                    return new MultiPoint(coordinates.Select(c => new Point(ToPosition(c))));
                case "LineString":
                    return ToLineString(coordinates);
                case "MultiLineString":
                    return new MultiLineString(coordinates.Select(ToLineString));
                case "Polygon":
                    return ToPolygon(coordinates);
                case "MultiPolygon":
                    return new MultiPolygon(coordinates.Select(ToPolygon));
                case "GeometryCollection":
                    return new GeometryCollection(json["geometries"].Select(g => (IGeometryObject)ReadObject((JObject)g)).ToList());
                case "Feature":
                    JObject geometry = json["geometry"] as JObject;
                    JObject properties = json["properties"] as JObject;
                    return new Feature.Feature(geometry == null ? null : (IGeometryObject)ReadObject(geometry),
                        properties == null ? null : properties.ToObject<Dictionary<string, object>>());
                default:
                    throw new JsonReaderException("Unsupported GeoJSON type: " + type);
            }
        }

        private static IPosition ToPosition(JToken coordinates)
        {
            double[] values = coordinates.ToObject<double[]>();
            if (values.Length < 2)
                throw new JsonReaderException("A position needs at least two numbers.");
            return new Position(values[1], values[0], values.Length > 2 ? values[2] : (double?)null);
        }

        private static LineString ToLineString(JToken coordinates)
        {
            return new LineString(coordinates.Select(ToPosition));
        }

        private static Polygon ToPolygon(JToken coordinates)
        {
            return new Polygon(coordinates.Select(ToLineString));
        }
    }
}
