namespace TeltaTro.Geometry
{
    /// <summary>
    /// The kind of a FeatureGeometry. The names after the first block are other names under
    /// which callers test the same kinds.
    /// </summary>
    public enum GeometryType
    {
        Unknown = 0,
        Point,
        MultiPoint,
        Curve,
        LineString,
        MultiCurve,
        Ring,
        Polygon,
        MultiPolygon,
        FeatureGeometryCollection,
        Rectangle,
        RoundedRectangle,
        Ellipse,
        LegacyArc,
        LegacyText,
        Envelope,
        /// <summary>A grid surface; no engine geometry reports it.</summary>
        GridSurface,

        Arc = LegacyArc,
        ArcLegacy = LegacyArc,
        Text = LegacyText,
        Line = MultiCurve,
        Region = MultiPolygon,
        FeatureCollection = FeatureGeometryCollection,
        CartesianPoint = Point,
        SphericalPoint = Point,
        CartesianLineLS = LineString,
        CartesianMultiLineLS = MultiCurve,
        CartesianSpline = Curve,
        SphericalArc = LegacyArc,
        CartesianRectangle = Rectangle,
        SphericalRectangle = Rectangle,
        CartesianRoundedRectangle = RoundedRectangle,
        CartesianRegion = MultiPolygon,
        SphericalRegion = MultiPolygon,
        CartesianText = LegacyText,
    }
}
