namespace TeltaTro.Geometry
{
    /// <summary>
    /// The kind of a curve segment. Linear segments go by several names among the callers; they
    /// all stand for the one linear kind.
    /// </summary>
    public enum CurveSegmentType
    {
        Undefined = 0,
        Linear = 1,
        Arc = 2,

        LineString = Linear,
        LINE = Linear,
        Line = Linear,
        PolyLine = Linear,
        Normal = Linear,
    }
}
