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

    /// <summary>A position; constructed latitude first, written as [longitude, latitude].</summary>
    public class Position
    {
        public Position(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; private set; }
        public double Longitude { get; private set; }

        internal double[] ToArray()
        {
            return new[] { Longitude, Latitude };
        }
    }

    public class Point : GeoJSONObject, IGeometryObject
    {
        public Point(Position coordinates)
        {
            Coordinates = coordinates;
        }

        public Position Coordinates { get; private set; }

        public override GeoJSONObjectType Type { get { return GeoJSONObjectType.Point; } }

        [JsonProperty("coordinates")]
        private double[] CoordinateArray { get { return Coordinates.ToArray(); } }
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
        private double[][] CoordinateArray { get { return Coordinates.Select(p => p.Coordinates.ToArray()).ToArray(); } }
    }

    public class LineString : GeoJSONObject, IGeometryObject
    {
        public LineString(IEnumerable<Position> coordinates)
        {
            Coordinates = coordinates.ToList();
        }

        public List<Position> Coordinates { get; private set; }

        public override GeoJSONObjectType Type { get { return GeoJSONObjectType.LineString; } }

        internal double[][] ToArray()
        {
            return Coordinates.Select(p => p.ToArray()).ToArray();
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
}
