using System;
using com.teltatro.miaware.clientsdk.common.geometry;
using com.teltatro.miaware.clientsdk.stub;
using BufferType = com.teltatro.miaware.clientsdk.stub.BufferType;


namespace com.teltatro.miaware.clientsdk.services.cogo
{
    /// <summary>
    /// This class is the representation of a calculation that gets a buffer around
    /// the specified Geometry at the specified distance. For the point, multipoint,
    /// linestring and multilinestring,  getBuffer produces a polygon
    /// "corridor" around the geometry. Specify distance as a positive number.
    /// For polygons and multipolygons, getBuffer returns a polygon or multipolygon
    /// whose outer boundary has been expanded and whose inner boundary
    ///has been retracted by the specified distance.
    /// </summary>
    public class Buffer : CogoCalculation
    {
        /// <summary>
        /// toXLS copies every geometry that is not null, so setting more than one puts all of them
        /// into the same buffer request.
        /// </summary>
        private Point m_point = null;
        private LineString m_lineString = null;
        private CircleByCenterPoint m_circleByCenterPoint = null;
        private Ellipse m_ellipse = null;
        private CircularArc m_circularArc = null;
        private Polygon m_polygon = null;

        /// <summary>
        /// Kept apart from m_isDistanceSpecified so that a distance of 0 set on purpose can still
        /// be sent.
        /// </summary>
        private double m_distance;
        /// <summary>
        /// Becomes true on the first assignment to distance and is never reset; until then the
        /// distance field is left out of the request.
        /// </summary>
        private Boolean m_isDistanceSpecified = false;
        /// <summary>
        /// Defaults to meters, and toXLS always sends a unit even when no distance was set.
        /// </summary>
        private DistanceUnitType m_distanceUnit = DistanceUnitType.M;
        /// <summary>
        /// Held as text because the stub takes a string; the default "4" means four intervals per
        /// quarter circle at each corner.
        /// </summary>
        private String m_resolution = "4";

        /// <summary>
        /// Constructs a buffer calculation.
        /// </summary>
        public Buffer()
        {
        }

        #region Public Parameters

        /// <summary>
        /// Gets and sets the point used in the getBuffer operation.
        /// It represents a zero-dimensional object and is used to represent positions.
        /// <see cref="Point"/>
        /// </summary>
        public Point Point
        {
            get { return m_point; }
            set { m_point = value; }
        }

        /// <summary>
        /// Gets and sets the one-dimensional geometric object that may be used
        /// to represent linestring positions and curved spatial features.
        /// <see cref="LineString"/>
        /// </summary>
        public LineString LineString
        {
            get { return m_lineString; }
            set { m_lineString = value; }
        }

        /// <summary>
        /// Gets and sets the circle defined by a list of three coordinate
        /// tuples, the last of which is the second point on a circle of the given radius
        /// with the first point as center.
        /// <see cref="CircleByCenterPoint"/>
        /// </summary>
        public CircleByCenterPoint CircleByCenterPoint
        {
            get { return m_circleByCenterPoint; }
            set { m_circleByCenterPoint = value; }
        }

        /// <summary>
        /// Gets and sets a sequence of connected points with the same curvature,
        /// defined by a list of four coordinate tuples.
        /// <see cref="Ellipse"/>
        /// </summary>
        public Ellipse Ellipse
        {
            get { return m_ellipse; }
            set { m_ellipse = value; }
        }

        /// <summary>
        /// Gets and sets a circle arc, which is an elliptical arc with the same curvature,
        /// defined by a list of 4 coordinate tuples.
        /// <seealso cref="CircularArc"/>
        /// </summary>
        public CircularArc CircularArc
        {
            get { return m_circularArc; }
            set { m_circularArc = value; }
        }

        /// <summary>
        /// Gets and sets the Surface comprised of a set of point arrays that represent
        /// its boundaries. The first array contained within the Surface is the only
        /// external boundary restricted to a single occurrence. Successive point arrays
        /// are interpreted as internally bounded holes, meaning spatial features,
        /// such as measurement of area, perimeter, and so forth, consider
        /// it for calculations while ignoring the hole.
        /// </summary>
        public Polygon Polygon
        {
            get { return m_polygon; }
            set { m_polygon = value; }
        }

        /// <summary>
        /// Gets and sets the distance of the buffer. Specify distance as a positive number.
        /// </summary>
        public double distance
        {
            get { return m_distance; }
            // Any assignment, including 0 or a negative number, marks the distance as given; the
            // setter does not check the sign.
            set
            {
                m_distance = value;
                m_isDistanceSpecified = true;
            }
        }

        /// <summary>
        /// Gets and sets the distance unit defining the unit of specified distance
        /// used for the buffer generation.
        /// </summary>
        public virtual DistanceUnitType DistanceUnit
        {
            get { return m_distanceUnit; }
            set { m_distanceUnit = value; }
        }

        /// <summary>
        /// Gets and sets the resolution of the buffer, defined as the number of intervals
        /// (one larger than the number of points) per quarter circle of arc at
        /// each corner of the buffer. The greater the value of resolution, the
        /// greater the fidelity of the buffer to the actual distance of the buffer
        /// from the target geometry. Specify resolution as as an integer.
        /// </summary>
        public String resolution
        {
            get { return m_resolution; }
            set { m_resolution = value; }
        }

        #endregion

        /// <summary>
        /// Returns a stub request object whose properties are set with the values
        /// specified in this Buffer object.
        /// </summary>
        /// <returns>Buffer representation for SDK.</returns>
        internal BufferType toXLS()
        {
            // Builds a new stub object on each call, so repeated calls do not share state.
            BufferType req = new BufferType();

            if (m_point != null)
            {
                req.Point = m_point.toXLS();
            }
            if (m_lineString != null)
            {
                req.LineString = m_lineString.toXLS();
            }
            if (m_circleByCenterPoint != null)
            {
                req.CircleByCenterPoint = m_circleByCenterPoint.toXLS();
            }
            if (m_ellipse != null)
            {
                req.Ellipse = m_ellipse.toXLS();
            }
            if (m_circularArc != null)
            {
                req.CircularArc = m_circularArc.toXLS();
            }
            if (m_polygon != null)
            {
                req.Polygon = m_polygon.toXLS();
            }
            // Without this flag the stub's distance would always go out, and an unset 0 could not
            // be told apart from a chosen 0.
            if (m_isDistanceSpecified)
            {
                req.distance = m_distance;
            }

            // The unit and resolution are sent unconditionally, whether or not a distance was set.
            req.distanceUnit = m_distanceUnit;
            req.resolution = m_resolution;

            return req;
        }
    }
}
