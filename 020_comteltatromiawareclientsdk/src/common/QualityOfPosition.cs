/*
 * Describes the accuracy of a position and converts it to and from QualityOfPositionType. It holds
 * a horizontal accuracy given either as a distance or as an angle, a vertical accuracy distance,
 * an optional response timer and a response requirement. The stub constructor runs fromXLS, which
 * accepts a null stub and copies only the members that are present. toXLS builds a fresh stub and
 * adds the vertical and horizontal accuracy blocks only when their values exist.
 */
using System;
using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.uom;


namespace com.teltatro.miaware.clientsdk.common
{
    /// <summary>
    /// Summary description for QualityOfPosition.
    /// </summary>
    public class QualityOfPosition
    {
        private Angle m_HorAccAngle = null;
        /// <summary>
        /// Horizontal accuracy as a distance; the angle form is held separately in m_HorAccAngle,
        /// and toXLS writes only one of the two.
        /// </summary>
        private Distance m_HorAccMeasureDistance = null; //can be a distance or angle
        /// <summary>
        /// Vertical accuracy, exposed as VerAccDistance.
        /// </summary>
        private Distance distance = null;
        private string responseTimer = null;
        /// <summary>
        /// The response requirement defaults to No_Delay, and toXLS always writes it.
        /// </summary>
        private responseReqType m_responseReqType = responseReqType.No_Delay;
        private Boolean hasm_responseReqType = true;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public QualityOfPosition()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="horizontalDistance">Horizontal Distance</param>
        /// <param name="verticalDistance">Vertical distance</param>
        public QualityOfPosition(Distance horizontalDistance, Distance verticalDistance)
        {
            // Sets the two distances through the properties and leaves the horizontal angle null,
            // so toXLS writes the horizontal accuracy as a distance when one is given.
            HorAccDistance = horizontalDistance;
            VerAccDistance = verticalDistance;
        }

        /// <summary>
        /// Gets or Sets the Horizontal Acc Angle
        /// </summary>
        public virtual Angle HorAccAngle
        {
            get { return this.m_HorAccAngle;}
            set { this.m_HorAccAngle = value;}
        }

        /// <summary>
        /// Gets or Sets the Horizontal Acc Distance
        /// </summary>
        public virtual Distance HorAccDistance
        {
            get { return this.m_HorAccMeasureDistance;}
            set { this.m_HorAccMeasureDistance = value;}
        }

        /// <summary>
        /// Gets or Sets the Vertical Acc Distance
        /// </summary>
        public virtual Distance VerAccDistance
        {
            get { return this.distance; }
            set { this.distance = value; }
        }

        /// <summary>
        /// Gets or Sets Response Timer
        /// </summary>
        public virtual string ResponseTimer
        {
            get { return this.responseTimer; }
            set { this.responseTimer = value; }
        }

        public QualityOfPosition(QualityOfPositionType qopType)
        {
            this.fromXLS(qopType);
        }

        /// <summary>
        /// A null stub leaves every member at its default, including the No_Delay requirement and
        /// null accuracies.
        /// </summary>
        private void fromXLS(QualityOfPositionType qopType)
        {
            if (qopType != null)
            {
                String rTimer = qopType.responseTimer;
                if (rTimer != null)
                {
                    ResponseTimer = rTimer;
                }

                HorAccType horAcc = qopType.HorizontalAcc;
                VerAccType verAcc = qopType.VerticalAcc;

                if (horAcc != null)
                {
                    AngleType a = null;
                    if (horAcc.Angle != null)
                    {
                        a = (AngleType)horAcc.Angle;
                    }

                    DistanceType d = null;
                    if (horAcc.Distance != null)
                        d = horAcc.Distance;

                    // When the stub carries both forms of horizontal accuracy, the angle is taken
                    // and the distance ignored, so after parsing at most one of the two is set.
                    if (a != null)
                    {
                        HorAccAngle = new Angle();
                        // Only the numeric value is copied into a new Angle, cast to double.
                        HorAccAngle.Value = (double)a.value;
                    }
                    else if (d != null)
                    {
                        HorAccDistance = new Distance(d);
                    }

                }

                if (verAcc != null)
                {
                    DistanceType distance = verAcc.Distance;
                    if (distance != null)
                    {
                        VerAccDistance = new Distance(distance);
                    }

                }
            }
        }

        public responseReqType requirementType
        {
            get { return this.m_responseReqType; }
            set { this.m_responseReqType = value; }
        }

        [Obsolete("This method should not be used as the responseReqType has a value regardless of this setting ")]
        public Boolean specifyResponseReqType
        {
            get { return hasm_responseReqType; }
            set { this.hasm_responseReqType = value; }
        }

        /**
         * Generates the corresponding stubs based on this class. 
         * @return QualityOfPositionType 
         * 				The stubs generates.
         */
        public virtual QualityOfPositionType toXLS()
        {
            QualityOfPositionType xlsQopT = new QualityOfPositionType();
            // Unlike the other members, this is copied without a null or presence check.
            xlsQopT.responseReq = requirementType;

            if (ResponseTimer != null)
                xlsQopT.responseTimer = ResponseTimer;

            // The VerAccType is built up front but attached only when a vertical distance exists,
            // so VerticalAcc stays unset otherwise.
            VerAccType verAccStub = new VerAccType();
            if (VerAccDistance != null)
            {
                verAccStub.Distance = VerAccDistance.toXLS();
                xlsQopT.VerticalAcc = verAccStub;
            }

            // If both horizontal forms are set, only the distance is written; for example, a
            // distance plus an angle yields a HorAccType that holds just the distance.
            if (HorAccDistance != null || HorAccAngle != null)
            {
                HorAccType horAccStub = new HorAccType();
                if (HorAccDistance != null)
                    horAccStub.Distance = HorAccDistance.toXLS();
                else if (HorAccAngle != null)
                {
                    horAccStub.Angle = HorAccAngle.toXLS();
                }

                xlsQopT.HorizontalAcc = horAccStub;
            }

            return xlsQopT;

        }


    }
}
