// Stand-in for GeoJSON.Net (not served by the registry): geometry objects; "coordinates" are written as nested arrays, longitude first.
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace GeoJSON.Net.Geometry
{
    /// <summary>A GeoJSON geometry.</summary>
    public interface IGeometryObject
    {
        GeoJSONObjectType Type { get; }
    }

    /// <summary>A position: latitude, longitude and an optional altitude.</summary>
    public interface IPosition
    {
        double Latitude { get; }
        double Longitude { get; }
        double? Altitude { get; }
    }

    /// <summary>A position; constructed latitude first, written as [longitude, latitude(, altitude)].</summary>
    public class Position : IPosition
    {
        public Position(double latitude, double longitude, double? altitude = null)
        {
            Latitude = latitude;
            Longitude = longitude;
            Altitude = altitude;
        }

        public double Latitude { get; private set; }
        public double Longitude { get; private set; }
        public double? Altitude { get; private set; }

        internal static double[] ToArray(IPosition position)
        {
            return position.Altitude.HasValue
                ? new[] { position.Longitude, position.Latitude, position.Altitude.Value }
                : new[] { position.Longitude, position.Latitude };
        }
    }

    public class Point : GeoJSONObject, IGeometryObject
    {
        public Point(IPosition coordinates)
        {
            Coordinates = coordinates;
        }

        public IPosition Coordinates { get; private set; }

        public override GeoJSONObjectType Type { get { return GeoJSONObjectType.Point; } }

        [JsonProperty("coordinates")]
        private double[] CoordinateArray { get { return Position.ToArray(Coordinates); } }
    }

    public class MultiPoint : GeoJSONObject, IGeometryObject
    {
        public MultiPoint(IEnumerable<Point> points)
        {
            Coordinates = points.ToList();
        }

        public List<Point> Coordinates { get; private set; }

        public override GeoJSONObjectType Type { get { return GeoJSONObjectType.MultiPoint; } }

        [JsonProperty("coordinates")]
        private double[][] CoordinateArray { get { return Coordinates.Select(p => Position.ToArray(p.Coordinates)).ToArray(); } }
    }

    public class LineString : GeoJSONObject, IGeometryObject
    {
        public LineString(IEnumerable<IPosition> coordinates)
        {
            Coordinates = coordinates.ToList();
        }

        public List<IPosition> Coordinates { get; private set; }

        public override GeoJSONObjectType Type { get { return GeoJSONObjectType.LineString; } }

        internal double[][] ToArray()
        {
            return Coordinates.Select(Position.ToArray).ToArray();
        }

        [JsonProperty("coordinates")]
        private double[][] CoordinateArray { get { return ToArray(); } }
    }

    public class MultiLineString : GeoJSONObject, IGeometryObject
    {
        public MultiLineString(IEnumerable<LineString> coordinates)
        {
            Coordinates = coordinates.ToList();
        }

        public List<LineString> Coordinates { get; private set; }

        public override GeoJSONObjectType Type { get { return GeoJSONObjectType.MultiLineString; } }

        [JsonProperty("coordinates")]
        private double[][][] CoordinateArray { get { return Coordinates.Select(l => l.ToArray()).ToArray(); } }
    }

    /// <summary>A polygon: the exterior ring, then the holes.</summary>
    public class Polygon : GeoJSONObject, IGeometryObject
    {
        public Polygon(IEnumerable<LineString> coordinates)
        {
            Coordinates = coordinates.ToList();
        }

        public List<LineString> Coordinates { get; private set; }

        public override GeoJSONObjectType Type { get { return GeoJSONObjectType.Polygon; } }

        internal double[][][] ToArray()
        {
            return Coordinates.Select(l => l.ToArray()).ToArray();
        }

        [JsonProperty("coordinates")]
        private double[][][] CoordinateArray { get { return ToArray(); } }
    }

    public class MultiPolygon : GeoJSONObject, IGeometryObject
    {
        public MultiPolygon(IEnumerable<Polygon> polygons)
        {
            Coordinates = polygons.ToList();
        }

        public List<Polygon> Coordinates { get; private set; }

        public override GeoJSONObjectType Type { get { return GeoJSONObjectType.MultiPolygon; } }

        [JsonProperty("coordinates")]
        private double[][][][] CoordinateArray { get { return Coordinates.Select(p => p.ToArray()).ToArray(); } }
    }

    /// <summary>A collection of geometries of any type, written as "geometries".</summary>
    public class GeometryCollection : GeoJSONObject, IGeometryObject
    {
        public GeometryCollection(List<IGeometryObject> geometries)
        {
            Geometries = geometries;
        }

        [JsonProperty("geometries")]
        public List<IGeometryObject> Geometries { get; private set; }

        public override GeoJSONObjectType Type { get { return GeoJSONObjectType.GeometryCollection; } }
    }
}
