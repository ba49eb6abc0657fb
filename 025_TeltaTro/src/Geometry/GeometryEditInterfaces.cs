namespace TeltaTro.Geometry
{
    // Provides access to the properties and methods of a curve: a chain of curve segments.
    public interface ICurveEdit : IGeometryEdit, System.Collections.IEnumerable
    {
        // Returns the Curve.
        Curve Curve { get; }

        // Gets the curve segment at a specified index.
        ICurveSegmentEdit this[int iSection] { get; }

        DPoint StartPoint { get; set; }

        DPoint EndPoint { get; set; }

        ICurveSegmentEdit CreateCurveSegment(bool append, CurveSegmentType sectionType);

        ILineStringEdit CreateLineString(bool append);

        void Add(CurveSegment section);

        void Append(CurveSegment section);

        void Prepend(CurveSegment section);

        void Insert(CurveSegment section, int index);

        void Remove(int iSection);

        void Remove(int iSection, int numSections);

        int CurveSegmentCount { get; }

        int ControlPointCount { get; }

        new ICurveSegmentEditEnumerator GetEnumerator();
    }

    // Provides access to a curve segment of a curve or a ring.
    public interface ICurveSegmentEdit
    {
        DPoint StartPoint { get; set; }

        DPoint EndPoint { get; set; }
    }

    // Provides access to the bounds of an envelope.
    public interface IEnvelopeEdit : IGeometryEdit
    {
        // Gets/sets the bounds of the envelope.
        new DRect Bounds { get; set; }

        void Merge(DPoint point);

        void Merge(DRect rectangle);

        void Merge(Geometry geometry);

        void InitForMerging();

        void ExpandByDistance(double distance, DistanceUnit units, DistanceType type);
    }

    // Provides access to the properties of the legacy ellipse geometry type.
    public interface IEllipseEdit : IGeometryEdit
    {
        // Returns the Ellipse.
        Ellipse Ellipse { get; }

        // Gets/sets the unrotated DRect boundary of the ellipse.
        DRect Data { get; set; }
    }

    // Provides access to the geometries of a feature geometry collection.
    public interface IFeatureGeometryCollectionEdit : IGeometryEdit, System.Collections.IEnumerable
    {
        FeatureGeometryCollection FeatureGeometryCollection { get; }

        int FeatureGeometryCount { get; }

        IGeometryEdit this[int index] { get; }

        void Add(FeatureGeometry featureGeometry);

        void Remove(int index);

        new IFeatureGeometryEditEnumerator GetEnumerator();
    }

    // An IEnumerator providing iteration access to the geometries of a feature geometry collection.
    public interface IFeatureGeometryEnumerator : System.Collections.IEnumerator
    {
        new FeatureGeometry Current { get; }
    }

    // An IEnumerator providing iteration access to the geometry editors of a feature geometry collection.
    public interface IFeatureGeometryEditEnumerator : System.Collections.IEnumerator
    {
        new IGeometryEdit Current { get; }
    }

    // An IEnumerator providing iteration access to Curves.
    public interface ICurveEnumerator : System.Collections.IEnumerator
    {
        new Curve Current { get; }
    }

    // An IEnumerator providing iteration access to curve editors.
    public interface ICurveEditEnumerator : System.Collections.IEnumerator
    {
        new ICurveEdit Current { get; }
    }

    // An IEnumerator providing iteration access to CurveSegments.
    public interface ICurveSegmentEnumerator : System.Collections.IEnumerator
    {
        new CurveSegment Current { get; }
    }

    // An IEnumerator providing iteration access to curve segment editors.
    public interface ICurveSegmentEditEnumerator : System.Collections.IEnumerator
    {
        new ICurveSegmentEdit Current { get; }
    }

    // How two curves meet, as IGenericCurve.IsContiguousWith reports it.
    public enum ContiguousConnectionType
    {
        NotContiguous,
        StartToStart,
        StartToEnd,
        EndToStart,
        EndToEnd
    }

    // The code spaces in which a coordinate system can be named.
    public enum CodeSpace
    {
        TeltaTro,
        Epsg,
        Srid,
        Crs,
        Wkt
    }
}
