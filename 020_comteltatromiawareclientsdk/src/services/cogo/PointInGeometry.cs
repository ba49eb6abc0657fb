using System;
using com.teltatro.miaware.clientsdk.stub;
using PointInGeometryType = com.teltatro.miaware.clientsdk.stub.PointInGeometryType;
using com.teltatro.miaware.clientsdk.common.geometry;
using CircularArc = com.teltatro.miaware.clientsdk.common.geometry.CircularArc;
using CircleByCenterPoint = com.teltatro.miaware.clientsdk.common.geometry.CircleByCenterPoint;

namespace com.teltatro.miaware.clientsdk.services.cogo
{
    /// <summary>
    /// A point in geometry information with the specified point and geometry.
    /// </summary>
    public class PointInGeometry : CogoCalculation
    {
        /// <summary>
        /// Both flags are only set by the caller; assigning Tolerance or DistanceUnit does not turn
        /// them on.
        /// </summary>
        private Boolean m_isToleranceSpecified;
        /// <summary>
        /// When false, the distance unit is left out of the request even if DistanceUnit was
        /// assigned.
        /// </summary>
        private Boolean m_isDistanceUnitSpecified;
        private DistanceUnitType m_DistanceUnit;
        /// <summary>
        /// Sent only while isToleranceSpecified is true; the value is in DistanceUnit.
        /// </summary>
        private double m_Tolerance;

        private CircularArc m_CircularArc;
        private Ellipse m_Ellipse;
        private Point m_Point;
        private Polygon m_Polygon;
        private CircleByCenterPoint m_CircleByCenterPoint;

        /// <summary>
        /// Defaults to two dimensions and is always sent.
        /// </summary>
        private DimensionType m_dimension = DimensionType.Item2;

        /// <summary>
        /// Constructs a point in geometry object.
        /// </summary>
        public PointInGeometry()
        {
        }

        #region Public Properties

        /// <summary>
        /// Gets and sets specifies whether the tolerance is specified.
        /// </summary>
        public Boolean isToleranceSpecified
        {
            get
            {
                return m_isToleranceSpecified;
            }
            set
            {
                m_isToleranceSpecified = value;
            }
        }

        /// <summary>
        /// Gets and sets specifies whether the distanceUnit is specified.
        /// </summary>
        public Boolean isDistanceUnitSpecified
        {
            get
            {
                return m_isDistanceUnitSpecified;
            }
            set
            {
                m_isDistanceUnitSpecified = value;
            }
        }

        /// <summary>
        /// Builds the stub request; every geometry that is not null is copied, so a point and one
        /// or more shapes can go out together.
        /// </summary>
        internal com.teltatro.miaware.clientsdk.stub.PointInGeometryType toXLS()
        {
            PointInGeometryType req = new PointInGeometryType();

            // The stub's Specified flags must be set together with the values, or the stub leaves
            // those values out.
            if (isDistanceUnitSpecified)
            {
                req.distanceUnit = DistanceUnit;
                req.distanceUnitSpecified = true;
            }

            // A tolerance of 0 is sent as 0 once the flag is true.
            if (isToleranceSpecified)
            {
                req.toleranceSpecified = true;
                req.tolerance = Tolerance;
            }

            if (Point != null)
            {
                req.Point = Point.toXLS();
            }
            if (Polygon != null)
            {
                req.Polygon = Polygon.toXLS();
            }
            if (CircleByCenterPoint != null)
            {
                req.CircleByCenterPoint = CircleByCenterPoint.toXLS();
            }
            if (CircularArc != null)
            {
                req.CircularArc = CircularArc.toXLS();
            }
            if (Ellipse != null)
            {
                req.Ellipse = Ellipse.toXLS();
            }

            req.dimension = m_dimension;

            return req;
        }

        /// <summary>
        /// Gets and sets the type of unit distance (terrestrial, or aeronautical)
        /// behind the measurement.
        /// <see cref="DistanceUnitType"/>
        /// </summary>
        public virtual DistanceUnitType DistanceUnit
        {
            get
            {
                return m_DistanceUnit;
            }
            set
            {
                m_DistanceUnit = value;
            }
        }

        /// <summary>
        /// Gets and sets the tolerance (in DistanceUnit) within which the returned
        /// Geometry must be presented.
        /// </summary>
        public virtual double Tolerance
        {
            get
            {
                return m_Tolerance;
            }
            set
            {
                m_Tolerance = value;
            }
        }

        /// <summary>
        /// Gets and sets the GML entity that integrates all geometric constructs,
        /// such as Points, LineStrings, and Polygons.
        /// </summary>
        /// <see cref="CircularArc"/>
        public CircularArc CircularArc
        {
            get
            {
                return m_CircularArc;
            }
            set
            {
                m_CircularArc = value;
            }
        }

        /// <summary>
        /// Gets and sets the GML entity that integrates all geometric constructs,
        /// such as Points, LineStrings, and Polygons.
        /// </summary>
        /// <see cref="Ellipse"/>
        public Ellipse Ellipse
        {
            get
            {
                return m_Ellipse;
            }
            set
            {
                m_Ellipse = value;
            }
        }

        /// <summary>
        /// Gets and sets the GML entity that integrates all geometric constructs,
        /// such as Points, LineStrings, and Polygons.
        /// </summary>
        /// <see cref="Point"/>
        public Point Point
        {
            get
            {
                return m_Point;
            }
            set
            {
                m_Point = value;
            }
        }

        /// <summary>
        /// Gets and sets the GML entity that integrates all geometric constructs,
        /// such as Points, LineStrings, and Polygons.
        /// </summary>
        /// <see cref="Polygon"/>
        public Polygon Polygon
        {
            get
            {
                return m_Polygon;
            }
            set
            {
                m_Polygon = value;
            }
        }

        /// <summary>
        /// Gets and sets the circle defined by a list of three coordinate
        /// tuples, the last of which is the second point on a circle of the given radius
        /// with the first point as center.
        /// <see cref="CircleByCenterPoint"/>
        /// </summary>
        public CircleByCenterPoint CircleByCenterPoint
        {
            get
            {
                return m_CircleByCenterPoint;
            }
            set
            {
                m_CircleByCenterPoint = value;
            }
        }

        /// <summary>
        /// Gets and sets the dimension.
        /// <see cref="DimensionType"/>
        /// </summary>
        public virtual DimensionType dimension
        {
            get
            {
                return m_dimension;
            }
            set
            {
                m_dimension = value;
            }
        }

        #endregion Public Properties
    }
}
