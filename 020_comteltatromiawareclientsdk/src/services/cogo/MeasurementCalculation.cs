using System;
using MeasurementCalculationType = com.teltatro.miaware.clientsdk.stub.MeasurementCalculationType;
using com.teltatro.miaware.clientsdk.common.geometry;
using com.teltatro.miaware.clientsdk.stub;
using MeasurementType = com.teltatro.miaware.clientsdk.stub.MeasurementType;
namespace com.teltatro.miaware.clientsdk.services.cogo
{
    /// <summary>
    /// This class represents measurement calculation in the SDK.
    /// A measurement can be of types area for measuring the area,
    /// perimeter for measuring the parameter or volume
    /// for measuring the volume.
    /// <see cref="MeasurementCalculationType"/>
    /// </summary>
    public class MeasurementCalculation : CogoCalculation
    {
        /// <summary>
        /// Defaults to perimeter; measurementTypeSpecified is always sent as true, so this value
        /// always goes out.
        /// </summary>
        private MeasurementCalculationType _MeasurementCalculationType = MeasurementCalculationType.perimeter;
        /// <summary>
        /// The default is the enum's zero member, which is sent when no unit is set.
        /// </summary>
        private DistanceUnitType m_DistanceUnit = default(DistanceUnitType);

        /// <summary>
        /// Sent only for area measurements; perimeter and volume requests leave the dimension off.
        /// </summary>
        private DimensionType m_dimensionType = DimensionType.Item2;

        private CircularArc m_CircularArc = null;
        private Ellipse m_Ellipse = null;
        private Polygon m_Polygon = null;
        private CircleByCenterPoint m_CircleByCenterPoint = null;

        /// <summary>Constructs a measurement calculation.</summary>
        public MeasurementCalculation()
        {
        }

        /// <summary>Gets and sets the type (area, perimeter or volume) of this
        /// measurement. </summary>
        public MeasurementCalculationType MeasurementCalculationType
        {
            get
            {
                return _MeasurementCalculationType;
            }
            set
            {
                _MeasurementCalculationType = value;
            }
        }

        /// <summary>Gets and sets the type of unit distance (terrestrial, or aeronautical)
        /// behind the measurement.
        ///  <see cref="DistanceUnitType"/> </summary>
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

        /// <summary>Gets and sets the dimension of this measurement, that is whether
        /// or not it is two-dimensional. The default is true (or TwoD in the API).
        /// <see cref="DimensionType"/></summary>
        public virtual DimensionType DimensionType
        {
            get
            {
                return m_dimensionType;
            }
            set
            {
                m_dimensionType = value;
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
        /// Convert this MeasurementCalculation to the corresponding stub type.
        /// </summary>
        /// <returns>Measurement representation for SDK.</returns>
        public MeasurementType toXLS()
        {
            // Only one geometry is sent, picked in this order: Polygon, then CircleByCenterPoint,
            // then CircularArc, then Ellipse; any later ones that are set are dropped.
            MeasurementType req = new MeasurementType();
            req.measurementType = MeasurementCalculationType;
            req.measurementTypeSpecified = true;
            req.distanceUnit = DistanceUnit;
            // Changing the measurement type to perimeter or volume drops the dimension even if one
            // was set.
            if (req.measurementType == MeasurementCalculationType.area)
            {
                req.dimension = DimensionType;
            }

            // With no geometry set, the request carries the type and unit but no shape.
            if (Polygon != null)
            {
                req.Polygon = Polygon.toXLS();
            }
            else if (CircleByCenterPoint != null)
            {
                req.CircleByCenterPoint = CircleByCenterPoint.toXLS();
            }
            else if (CircularArc != null)
            {
                req.CircularArc = CircularArc.toXLS();
            }
            else if (Ellipse != null)
            {
                req.Ellipse = Ellipse.toXLS();
            }
            return req;
        }
    }
}
