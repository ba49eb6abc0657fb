namespace TeltaTro.Geometry
{
    // Provides access to common capabilities of curves and multicurves.
    public interface IGenericCurve
    {
        // The coordinate system of this curve.
        CoordSys CoordSys { get; }

        // The initial point of this curve.
        DPoint StartPoint { get; }

        // The terminal point of this curve.
        DPoint EndPoint { get; }

        // The total number of control points defining this curve.
        int ControlPointCount { get; }

        // Returns the distance from the initial point of this curve to its start.
        double StartDistance(DistanceUnit units, DistanceType type);

        // Returns the distance from the initial point of this curve to its terminal point.
        double EndDistance(DistanceUnit units, DistanceType type);

        // Returns the geographic point on this curve that lies the given distance along the curve from it's initial point.
        DPoint PointForDistance(double distance, DistanceUnit units, DistanceType type);

        // Returns the length of this curve.
        double Length(DistanceUnit units, DistanceType type);

        // Returns the length of this curve using the global distance type.
        double Length(DistanceUnit units);

        // Returns an array of points along this curve.
        DPoint[] SamplePoints();

        // Returns an array of points along this curve, with spacing defined by the given distance.
        DPoint[] SamplePoints(double spacing, DistanceUnit units, DistanceType type);

        // Tests if this curve is contiguous with another curve.
        bool IsContiguousWith(IGenericCurve genericCurve);

        // Tests if this curve is contiguous with another curve, specifying the type of connection.
        bool IsContiguousWith(IGenericCurve genericCurve, ref ContiguousConnectionType connectionType);

        // Returns an array of z values along this curve.
        double[] SampleZValues();

        // Returns a z value along this curve at the specified node index.
        double SampleZValue(int nNodeIndex);

        // Fills a specified array with z values along this curve, beginning at the specified node index, and continuing for the specified node count.
        void SampleZValues(int nStartIndex, int nNumNodes, double[] zValues);

        // Returns an array of m values along this curve.
        double[] SampleMValues();

        // Returns an m value along this curve at the specified node index.
        double SampleMValue(int nNodeIndex);

        // Fills a specified array with m values along this curve, beginning at the specified node index, and continuing for the specified node count.
        void SampleMValues(int nStartIndex, int nNumNodes, double[] mValues);
    }

    // Provides access to common capabilities of surfaces and multisurfaces.
    public interface IGenericSurface
    {
        // Returns the area of this surface expressed in the specified areal units.
        double Area(AreaUnit units);

        // Returns the area of this surface expressed using the specified distance and areal units.
        double Area(AreaUnit units, DistanceType distanceType);

        // Returns the perimeter of this surface expressed in the specified distance units.
        double Perimeter(DistanceUnit units);

        // Returns the perimeter of this surface expressed in the specified distance and distance units.
        double Perimeter(DistanceUnit units, DistanceType distanceType);
    }

    // Provides access to properties and methods applicable to both legacy geometry and spatial objects in the Engine.
    public interface IGeometryEdit
    {
        // Gets the Geometry.
        Geometry Geometry {get;}

        // The spatial reference system of the geometry.
        CoordSys CoordSys {get;}

        // The type of the geometry, such as polygon, or line.
        GeometryType Type {get;}

        // Returns the bounding rectangle of the geometry.
        DRect Bounds { get; }

        // Offsets the geometry by the 'delta' distances.
        void OffsetByXY(double deltaX, double deltaY, DistanceUnit unit, DistanceType type);

        // Offsets the geometry by the given angle and distance.
        void OffsetByAngle(double angle, double distance, DistanceUnit unit, DistanceType type);

        // Rotates the geometry by the given angle.
        void Rotate(DPoint anchorPoint, double angle);
    }

    // Provides access to the properties and methods of legacy geometry ellipse and arc objects.
    public interface ILegacyArcEdit: IGeometryEdit
    {
        // Gets the LegacyArc.
        LegacyArc LegacyArc {get;}

        // Gets/sets the unrotated DRect boundary defining the geometry.
        DRect Data {get; set;}

        // Gets/sets the begin angle with respect to the TiltAngle.
        double BeginAngle {get; set;}

        // Gets/sets the end angle with respect to the TiltAngle.
        double EndAngle {get; set;}
    }

    /// <summary>
    /// Provides access to the properties of legacy text objects. TextBounds is settable, so it can
    /// resize the text object directly.
    /// </summary>
    public interface ILegacyTextEdit: IGeometryEdit
    {
        // Returns the LegacyText.
        LegacyText LegacyText {get;}

        // Returns the boundary defining the bounds of the text less properties.
        DRect TextBounds {get; set;}
    }

    // Provides access to the properties and methods associated with the line string geometry type.
    public interface ILineStringEdit : ICurveSegmentEdit, IGeometryEdit, System.Collections.IEnumerable
    {
        // Returns the LineString.
        LineString LineString {get;}

        // The number of control points.
        int ControlPointCount {get;}

        // Returns the geographic points defining this line string.
        DPoint[] GetControlPoints();

        // Returns the geographic points defining this line string starting at the specified index and continuing for the specified size of the array.
        DPoint[] GetControlPoints(int startIndex, int numPoints);

        /// <summary>
        /// Fills the caller's array with the control points. The array must be allocated by the
        /// caller with room for every point.
        /// </summary>
        void GetControlPoints(DPoint[] points);

        /// <summary>
        /// Fills the caller's array with numPoints control points starting at startIndex. The array
        /// must hold at least numPoints entries.
        /// </summary>
        void GetControlPoints(int startIndex, int numPoints,DPoint[] points);

        // Inserts the specified control points beginning at the specified index.
        void Insert(int index, DPoint[] points);

        /// <summary>
        /// Inserts nodes together with their Z and M values. Each zValues and mValues entry pairs
        /// with the dNodes entry at the same position.
        /// </summary>
        void Insert(int nodeIndex, DPoint[] dNodes, double[] zValues, double[] mValues);

        // Inserts the specified control point at the specified index.
        void Insert(int index, DPoint point);

        /// <summary>
        /// Inserts one node with its Z and M values at nodeIndex.
        /// </summary>
        void Insert(int nodeIndex, DPoint dNode, double z, double m);

        // Appends the specified control points to the end of this LineString.
        void Append(DPoint[] points);

        /// <summary>
        /// Appends nodes with per-node Z and M values, which are matched to nodes by position.
        /// </summary>
        void Append(DPoint[] nodes, double[] zValues, double[] mValues);

        // Appends the specified control point to the end of this LineString.
        void Append(DPoint point);

        /// <summary>
        /// Appends one node with its Z and M values.
        /// </summary>
        void Append(DPoint node, double z, double m);

        // Prepends the specified control points to the beginning of this LineString.
        void Prepend(DPoint[] points);

        /// <summary>
        /// Prepends nodes with per-node Z and M values, which are matched to nodes by position.
        /// </summary>
        void Prepend(DPoint[] nodes, double[] zValues, double[] mValues);

        // Prepends the specified control point to the beginning of this LineString.
        void Prepend(DPoint point);

        /// <summary>
        /// Prepends one node with its Z and M values.
        /// </summary>
        void Prepend(DPoint Node, double z, double m);

        // Replaces all of the control points of this LineString with the specified control points.
        void ReplaceAll(DPoint[] points);

        /// <summary>
        /// Replaces every node, and the Z and M values with them, so the three arrays describe the
        /// whole new line.
        /// </summary>
        void ReplaceAll(DPoint[] nodes, double[] zValues, double[] mValues);

        // Replaces the control point at the specified index with the specified new control point.
        void Replace(int index, DPoint point);

        /// <summary>
        /// Replaces the node at pointIndex and its Z and M values.
        /// </summary>
        void Replace(int pointIndex, DPoint value, double z, double m);

        // Replaces the control points at the specified index with the specified new control points at the corresponding next indices.
        void Replace(int index, DPoint[] points);

        /// <summary>
        /// Replaces nodes from startIndex onward, with their Z and M values taken by matching
        /// position.
        /// </summary>
        void Replace(int startIndex, DPoint[] nodes, double[] zValues, double[] mValues);

        // Removes the number of control points starting at the specified index.
        void Remove(int index, int numPoints);

        /// <summary>
        /// Removes the single control point at index.
        /// </summary>
        void Remove(int index);

        // The DPoint at the specified index.
        DPoint this[int index]{get;set;}

        // Provides an enumerator for the DPoints of this LineString.
        IPointEnumerator GetEnumerator();

        /// <summary>
        /// Returns the Z value of every node, in control point order.
        /// </summary>
        double[] GetZValues();

        /// <summary>
        /// Returns the M value of every node, in control point order.
        /// </summary>
        double[] GetMValues();

        /// <summary>
        /// Returns numNodes Z values beginning at startIndex.
        /// </summary>
        double[] GetZValues(int startIndex, int numNodes);

        /// <summary>
        /// Returns numNodes M values beginning at startIndex.
        /// </summary>
        double[] GetMValues(int startIndex, int numNodes);

        /// <summary>
        /// Fills the caller's array with all Z values, so it needs one slot per node.
        /// </summary>
        void GetZValues(double[] zValues);

        /// <summary>
        /// Fills the caller's array with all M values, so it needs one slot per node.
        /// </summary>
        void GetMValues(double[] mValues);

        /// <summary>
        /// Fills the caller's array with numPoints Z values starting at startIndex.
        /// </summary>
        void GetZValues(int startIndex, int numPoints, double[] zValues);

        /// <summary>
        /// Fills the caller's array with numPoints M values starting at startIndex.
        /// </summary>
        void GetMValues(int startIndex, int numPoints, double[] mValues);

        /// <summary>
        /// Returns the Z value of the node at nodeIndex.
        /// </summary>
        double GetZValue(int nodeIndex);

        /// <summary>
        /// Returns the M value of the node at nodeIndex.
        /// </summary>
        double GetMValue(int nodeIndex);

        /// <summary>
        /// Sets the Z value of the single node at startIndex.
        /// </summary>
        void SetZValue(int startIndex, double z);

        /// <summary>
        /// Sets the M value of the single node at startIndex.
        /// </summary>
        void SetMValue(int startIndex, double m);

        /// <summary>
        /// Writes zValues onto consecutive nodes beginning at startIndex.
        /// </summary>
        void SetZValues(int startIndex, double[] zValues);

        /// <summary>
        /// Writes mValues onto consecutive nodes beginning at startIndex.
        /// </summary>
        void SetMValues(int startIndex, double[] mValues);

    }

    // Provides access to properties and methods of the multicurve geometry type.
    public interface IMultiCurveEdit : IGeometryEdit, System.Collections.IEnumerable
    {
        // Returns the MultiCurve.
        MultiCurve MultiCurve {get;}

        /// <summary>
        /// Creates a new curve in this multicurve and returns an editor for it.
        /// </summary>
        ICurveEdit CreateCurve();

        // Adds the geographic points as a new curve of this multicurve.
        void AddCurve(CurveSegmentType type, DPoint[] points);

        // Adds the geographic points as a new curve of this multicurve.
        void AddCurve(CurveSegmentType type, DPoint[] points, int numNodes);

        // Adds the Z and/or M values as a new curve of this multicurve.
        void AddCurve(CurveSegmentType type, DPoint[] points, double[] zValues, double[] mValues);

        // Adds the Z and/or M values as a new curve of this multicurve.
        void AddCurve(CurveSegmentType type, DPoint[] points, double[] zValues, double[] mValues, int numNodes);

        // Adds the specified curve as a new curve of this multicurve.
        void AddCurve(CurveSegmentList curve);

        // Adds the specified curve segment as a new curve of this multicurve.
        void AddCurve(CurveSegment curveSegment);

        // Removes the curve at the specified index.
        void RemoveCurve(int index);

        // Removes the specified number of curves beginning at the specified index.
        void RemoveCurves(int index, int numCurves);

        // Removes all curves in this multicurve.
        void Clear();

        // The total number of curves in this multicurve.
        int CurveCount {get;}

        /// <summary>
        /// Total number of curve segments summed across all curves, which can differ from
        /// CurveCount.
        /// </summary>
        int CurveSegmentTotal { get; }

        /// <summary>
        /// Returns an editor for the curve at index, where index ranges from 0 to CurveCount - 1.
        /// </summary>
        ICurveEdit this[int index]{get;}

        /// <summary>
        /// Enumerates the curve editors of this multicurve.
        /// </summary>
        ICurveEditEnumerator GetEnumerator();

        /// <summary>
        /// True when the multicurve carries Z values.
        /// </summary>
        bool Is3D {get;}

        /// <summary>
        /// True when the multicurve carries M (measure) values.
        /// </summary>
        bool IsMeasured {get;}

        /// <summary>
        /// The span of Z values over all nodes.
        /// </summary>
        DRange ZRange {get;}

        /// <summary>
        /// The span of M values over all nodes.
        /// </summary>
        DRange MRange {get;}

    }

    /// <summary>
    /// Provides access to the properties and methods of the multipoint geometry type. Each point
    /// may carry a Z and an M value, which are paired by index.
    /// </summary>
    public interface IMultiPointEdit : IGeometryEdit, System.Collections.IEnumerable
    {
        // Returns the MultiPoint.
        MultiPoint MultiPoint {get;}

        // Returns the total number of points in this multipoint.
        int PointCount {get;}

        // Returns an array of the geographic points defining this multipoint.
        DPoint[] GetPoints();

        // Returns the z values of the Z ordinate of this multipoint
        double[] GetZValues();

        // Returns the z values of the M ordinate of this multipoint
        double[] GetMValues();

        // Returns the specified number of points beginning at the specified ordinal position within this multipoint, as an array of geographic points.
        DPoint[] GetPoints(int startIndex, int numPoints);

        // Returns the specified number of z values beginning at the specified ordinal position within this multipoint of this multipoint
        double[] GetZValues(int startIndex, int numPoints);

        // Returns the specified number of m values beginning at the specified ordinal position within this multipoint of this multipoint
        double[] GetMValues(int startIndex, int numPoints);

        // Fills the specified array with the geographic points of this Multipoint.
        void GetPoints(DPoint[] points);

        // Fills the specified array with the z values of the Z ordinate of this Multipoint.
        void GetZValues(double[] zValues);

        // Fills the specified array with the m values of the M ordinate of this Multipoint.
        void GetMValues(double[] mValues);

        // Fills the specified array with the specified number of points from this multipoint, beginning at the specified ordinal position.
        void GetPoints(int startIndex, int numPoints, DPoint[] points);

        // Fills the specified array with the specified number of z values of the Z ordinate from this multipoint, beginning at the specified ordinal position.
        void GetZValues(int startIndex, int numPoints, double[] zValues);

        // Fills the specified array with the specified number of m values of the M ordinate from this multipoint, beginning at the specified ordinal position.
        void GetMValues(int startIndex, int numPoints, double[] mValues);

        // Inserts geographic points into the multipoint, beginning at the specified ordinal position.
        void Insert(int index, DPoint[] points);

        /// <summary>
        /// Inserts points with Z and M values matched to the points by position.
        /// </summary>
        void Insert(int index, DPoint[] points, double[] zValues, double[] mValues);

        // Inserts a geographic point into the multipoint at the specified ordinal position of the geographic point.
        void Insert(int index, DPoint point);

        /// <summary>
        /// Inserts one point with its Z and M values.
        /// </summary>
        void Insert(int index, DPoint point, double z, double m);

        // Adds the specified points to the end of the multipoint.
        void Append(DPoint[] points);

        /// <summary>
        /// Appends points with Z and M values matched to the points by position.
        /// </summary>
        void Append(DPoint[] points, double[] zValues, double[] mValues);

        // Adds geographic point to the end of the multipoint.
        void Append(DPoint point);

        /// <summary>
        /// Appends one point with its Z and M values.
        /// </summary>
        void Append(DPoint point, double z, double m);

        // Adds points to the beginning of the multipoint.
        void Prepend(DPoint[] points);

        /// <summary>
        /// Prepends points with Z and M values matched to the points by position.
        /// </summary>
        void Prepend(DPoint[] points, double[] zValues, double[] mValues);

        // Prepends a geographic point to the beginning of the multipoint.
        void Prepend(DPoint point);

        /// <summary>
        /// Prepends one point with its Z and M values.
        /// </summary>
        void Prepend(DPoint point, double z, double m);

        // Sets the array as the points in this multipoint replacing the current geographic points.
        void ReplaceAll(DPoint[] points);

        /// <summary>
        /// Replaces all points using only the first numNodes entries of the array.
        /// </summary>
        void ReplaceAll(DPoint[] points, int numNodes);

        /// <summary>
        /// Replaces all points together with their Z and M values.
        /// </summary>
        void ReplaceAll(DPoint[] points, double[] zValues, double[] mValues);

        /// <summary>
        /// Replaces all points with Z and M values, using only the first numNodes entries of each
        /// array.
        /// </summary>
        void ReplaceAll(DPoint[] points, double[] zValues, double[] mValues, int numNodes);

        // Replaces the specified index of the point with another point.
        void Replace(int index, DPoint[] points);

        /// <summary>
        /// Replaces points from index onward, together with their Z and M values.
        /// </summary>
        void Replace(int index, DPoint[] points, double[] zValues, double[] mValues);

        // Replaces the specified index of the point with another point.
        void Replace(int index, DPoint point);

        /// <summary>
        /// Replaces the point at index and its Z and M values.
        /// </summary>
        void Replace(int index, DPoint point, double z, double m);

        // Removes the specified number geographic points beginning at the specified index from this multipoint.
        void Remove(int index, int numPoints);

        /// <summary>
        /// Removes the single point at index.
        /// </summary>
        void Remove(int index);

        // The point at the specified index.
        DPoint this[int index]{get;set;}

        /// <summary>
        /// Sets the Z value of the point at startIndex.
        /// </summary>
        void SetZValue(int startIndex, double z);

        /// <summary>
        /// Writes zValues onto consecutive points beginning at startIndex.
        /// </summary>
        void SetZValues(int startIndex, double[] zValues);

        /// <summary>
        /// Sets the M value of the point at startIndex.
        /// </summary>
        void SetMValue(int startIndex, double m);

        /// <summary>
        /// Writes mValues onto consecutive points beginning at startIndex.
        /// </summary>
        void SetMValues(int startIndex, double[] mValues);

        /// <summary>
        /// Returns the Z value of the point at index.
        /// </summary>
        double GetZValue(int index);

        /// <summary>
        /// Returns the M value of the point at index.
        /// </summary>
        double GetMValue(int index);

        /// <summary>
        /// True when points carry Z values.
        /// </summary>
        bool Is3D { get; }

        /// <summary>
        /// True when points carry M values.
        /// </summary>
        bool IsMeasured { get; }

        /// <summary>
        /// The span of Z values over all points.
        /// </summary>
        DRange ZRange { get; }

        /// <summary>
        /// The span of M values over all points.
        /// </summary>
        DRange MRange { get; }

        // Provides and enumerator for the geographic points of this multipoint.
        IPointEnumerator GetEnumerator();
    }

    /// <summary>
    /// Provides access to the properties and methods of the multipolygon geometry type.
    /// </summary>
    public interface IMultiPolygonEdit : IGeometryEdit, System.Collections.IEnumerable
    {
        // Returns the MultiPolygon.
        MultiPolygon MultiPolygon { get; }

        // Adds a polygon from the specified geographic points to the multipolygon.
        void AddPolygon(CurveSegmentType type, DPoint[] points);

        // Adds a polygon from the specified geographic points to the multipolygon.
        void AddPolygon(CurveSegmentType type, DPoint[] points, int numNodes);

        // Adds a polygon from the specified geographic and measure points to the multipolygon.
        void AddPolygon(CurveSegmentType type, DPoint[] points, double[] zValues, double[] mValues);

        // Adds a polygon from the specified geographic and measure points to the multipolygon.
        void AddPolygon(CurveSegmentType type, DPoint[] points, double[] zValues, double[] mValues, int numNodes);

        // Adds the specified ring to the multipolygon.
        void AddPolygon(Ring ring);

        // Adds the specified polygon to the multipolygon.
        void AddPolygon(Polygon polygon);

        // Removes the polygon at the specified index.
        void RemovePolygon(int index);

        // Clears all polygons of this multipolygon.
        void Clear();

        /// <summary>
        /// Returns an editor for the polygon at index, where index ranges from 0 to PolygonCount -
        /// 1.
        /// </summary>
        IPolygonEdit this[int index] { get; }

        // The number of polygons in this multipolygon.
        int PolygonCount { get; }

        /// <summary>
        /// Enumerates the polygon editors of this multipolygon.
        /// </summary>
        IPolygonEditEnumerator GetEnumerator();

        /// <summary>
        /// True when the multipolygon carries Z values.
        /// </summary>
        bool Is3D { get; }

        /// <summary>
        /// True when the multipolygon carries M values.
        /// </summary>
        bool IsMeasured { get; }

        /// <summary>
        /// The span of Z values over all polygons.
        /// </summary>
        DRange ZRange { get; }

        /// <summary>
        /// The span of M values over all polygons.
        /// </summary>
        DRange MRange { get; }

    }

    /// <summary>
    /// Provides access to the properties of a single point geometry, including its Z and M values.
    /// </summary>
    public interface IPointEdit : IGeometryEdit
    {
        // Gets the Point
        Point Point {get;}

        // Gets or sets the Point data.
        DPoint Data {get; set;}

        // Gets or sets the X value of the point.
        double X {get; set;}

        // Gets or sets the Y value of the point.
        double Y {get; set;}

        // Gets or sets the Z value of the point.
        double Z {get; set;}

        // Gets or sets the M value of the point.
        double M {get; set;}

        /// <summary>
        /// True when the point carries a Z value.
        /// </summary>
        bool Is3D { get; }

        /// <summary>
        /// True when the point carries an M value.
        /// </summary>
        bool IsMeasured { get; }

        /// <summary>
        /// The Z range of the point.
        /// </summary>
        DRange ZRange { get; }

        /// <summary>
        /// The M range of the point.
        /// </summary>
        DRange MRange { get; }
    }

    // An IEnumerator providing iteration access to DPoints within a DPoint[] array.
    public interface IPointEnumerator: System.Collections.IEnumerator
    {
        // The current DPoint.
        DPoint Current{get;}
    }

    /// <summary>
    /// Provides editing of a polygon as one exterior ring plus InteriorCount interior rings.
    /// </summary>
    public interface IPolygonEdit : IGeometryEdit
    {
        // Gets the polygon
        Polygon Polygon { get; }

        // Gets the total number of interior rings
        int InteriorCount { get; }
        
        // Gets the total number of control points
        int ControlPointTotal { get; }

        // Gets a ring object that allows easy editing of the exterior ring
        IRingEdit Exterior { get; }

        // Gets a ring object that allows easy editing of the specified interior ring.
        IRingEdit Interior(int index);

        /// Remove a ring.
        void RemoveInterior(int index);

        /// Remove multiple consecutive rings, beginning at index.
        void RemoveInteriors(int index, int count);
    }

    // An IEnumerator providing iteration access to Polygons.
    public interface IPolygonEditEnumerator : System.Collections.IEnumerator
    {
        // The current IPolygonEdit.
        IPolygonEdit Current { get; }
    }

    // An IEnumerator providing iteration access to geographic Polygons.
    public interface IPolygonEnumerator : System.Collections.IEnumerator
    {
        ///<summary>The current Polygon.</summary>
        Polygon Current { get; }
    }

    // Provides access to the properties and methods of the legacy rectangle geometry type.
    public interface IRectangleEdit: IGeometryEdit
    {
        // Returns the Rectangle.
        Rectangle Rectangle {get;}

        // Gets/sets the unrotated DRect boundary of this legacy Rectangle.
        DRect Data {get; set;}
    }

    /// <summary>
    /// Provides editing of a single ring as a sequence of curve segments.
    /// </summary>
    public interface IRingEdit : IGeometryEdit, System.Collections.IEnumerable
    {
        // Returns the ring.
        Ring Ring {get;}

        // Gets a Curve at a specified index.
        ICurveSegmentEdit this[int index]{get;}

        // The number of curves defining this ring.
        int CurveSegmentCount {get;}

        // The number of control points in the ring.
        int ControlPointCount {get;}

        // Gets an enumerator to this ring.
        ICurveSegmentEditEnumerator GetEnumerator();
    }

    // An IEnumerator providing iteration access to Rings.
    public interface IRingEnumerator: System.Collections.IEnumerator
    {
        // The current Ring.
        Ring Current{get;}
    }

    // Provides access to the properties and methods of the legacy roundedrectangle geometry type.
    public interface IRoundedRectangleEdit: IGeometryEdit
    {
        // Returns the RoundedRectangle.
        RoundedRectangle RoundedRectangle {get;}

        // Gets/sets the unrotated DRect boundary of the legacy RoundedRectangle.
        DRect Data {get; set;}

        // Returns the corner radius of the legacy RoundedRectangle defined by the specified sizes and units.
        double CornerRadius(DistanceUnit unit, DistanceType type);

        // Sets the corner radius of the legacy RoundedRectangle defined by the specified sizes ad units.
        void CornerRadius(double radius, DistanceUnit unit, DistanceType type);
    }
}
