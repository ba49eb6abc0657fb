using System;
using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.common.geometry;

namespace com.teltatro.miaware.clientsdk.services.cogo
{
    /// <summary>
    /// Encapsulates the point to point distance of a cogo calculation.
    /// </summary>
    public class PointToPointDistance : CogoCalculation
    {
        /// <summary>
        /// The default unit is the enum's zero member and is sent when nothing is set.
        /// </summary>
        private DistanceUnitType m_DistanceUnit = default(DistanceUnitType);
        /// <summary>
        /// Never given an initial value, so the enum's zero member is sent unless DistanceType is
        /// assigned.
        /// </summary>
        private DistanceCalculationType mDistanceCalculationType;
        private Point m_StartPoint = null;
        private Point m_EndPoint = null;

        private DimensionType m_dimension = DimensionType.Item2;

        /// <summary>
        /// Constructs a PointToPointDistance object.
        /// </summary>
        public PointToPointDistance()
        {
        }

        /// <summary>
        /// Convert to the corresponding stub class.
        /// </summary>
        /// <returns> a new stub class set with current parameters.</returns>
        /// <see cref="DistanceCalculationType"/>
        public PointToPointDistanceType toXLS()
        {
            PointToPointDistanceType req = new PointToPointDistanceType();

            // distanceTypeSpecified is always true, so a distance type is always sent, even the
            // default one.
            req.distanceTypeSpecified = true;
            req.distanceType = DistanceType;
            req.distanceUnit = DistanceUnit;

            // A missing start or end point is just left out; no check is made that both are
            // present.
            if (StartPoint != null)
                req.startPoint = StartPoint.toXLS();

            if (EndPoint != null)
                req.endPoint = EndPoint.toXLS();

            // Dimension defaults to two and is always sent.
            req.dimension = m_dimension;

            return req;
        }

        /// <summary>
        /// Gets and sets the type of distance behind the calculation.
        /// </summary>
        public virtual DistanceCalculationType DistanceType
        {
            get
            {
                return mDistanceCalculationType;
            }
            set
            {
                mDistanceCalculationType = value;
            }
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
        /// Gets and sets the start point.
        /// </summary>
        public virtual Point StartPoint
        {
            get
            {
                return m_StartPoint;
            }
            set
            {
                m_StartPoint = value;
            }
        }

        /// <summary>
        /// Gets and sets the finish point.
        /// </summary>
        public virtual Point EndPoint
        {
            get
            {
                return m_EndPoint;
            }
            set
            {
                m_EndPoint = value;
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
    }
}
