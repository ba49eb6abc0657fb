/*
 * Holds one located resource as a set of optional parts (a point, several shape types, quality of
 * position, direction, speed, time and a level-of-conformance string) and converts it to and from
 * the PositionType stub. Building from a stub goes through fromXLS, which wraps each non-null stub
 * member in its own object and leaves the rest null. Both toXLS overloads walk the same fields in
 * the same order and write only the non-null ones. When no explicit Point is set, getInnerPoint
 * picks a representative point from the shapes, so the stub can still carry a point.
 */
using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.common.geometry;
using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.uom;

namespace com.teltatro.miaware.clientsdk.common
{
    /// <summary>
    /// Summary description for Position.
    /// A technology-dependent measure of geographic position. This element places the resource somewhere 
    /// on the Earth's surface. One or more of the individual position measure sub-elements represents this information. 
    /// </summary>
    public class Position : Location
    {

        /// <summary>
        /// Explicitly set point; when it is null, both toXLS overloads fall back to a point derived
        /// from the shapes by getInnerPoint.
        /// </summary>
        private Point point=null;
        /// <summary>
        /// Kept as a plain string: fromXLS copies it from the stub, and toXLS writes it back
        /// unchanged whenever it is non-null.
        /// </summary>
        private string m_levelOfConf=null;
        private Ellipse ellipse=null;
        private CircleByCenterPoint circleByCenterPoint = null;
        private CircularArc circularArc = null;
        private Polygon polygon = null;
        private MultiPolygon multiPolygon = null;
        private Time m_time=null;
        private Speed m_speed=null;
        /// <summary>
        /// Backs the Direction property; fromXLS and both toXLS overloads use the field directly
        /// rather than the property.
        /// </summary>
        private Angle m_angle=null;
        private com.teltatro.miaware.clientsdk.common.QualityOfPosition qop = null;

        /// <summary>
        /// Default Construcor
        /// </summary>
        public Position()
        {
        }

        /// <summary>
        /// Only the point is set and every other part stays null, so toXLS emits just the point.
        /// </summary>
        public Position(com.teltatro.miaware.clientsdk.common.geometry.Point p) 
        {
            this.Point = p;
        }

        /// <summary>
        /// Gets or Sets the LevelOfConformance
        /// The LOCT (Level of Conformance Test) for the Location.
        /// -2 = Test manually performed and returned Failed.
        /// -1 = Test automatically performed and returned Failed.
        ///  0 = Test has not been performed or no information is available as to whether conformance has been invoked or not.
        /// 1 = Test automatically performed and returned Passed.
        /// 2 = Test manually performed and returned Passed.
        /// 3 = Test automatically performed and returned fully passed (operator sign-off).
        /// 4 = Test manually performed and returned fully passed (operator sign-off).
        /// </summary>
        public virtual string LevelOfConf 
        {
            get { return m_levelOfConf; }
            set { this.m_levelOfConf = value; }
        }
        /// <summary>
        /// Returns the Point
        /// </summary>
        public virtual Point Point 
        {
            get { return this.point; }
            set { this.point = value; }
        }

        public virtual CircleByCenterPoint CircleByCenterPoint
        {
            get { return this.circleByCenterPoint; }
            set { this.circleByCenterPoint = value; }
        }

        public virtual CircularArc CircularArc
        {
            get { return this.circularArc; }
            set { this.circularArc = value; }
        }

        public virtual Ellipse Ellipse
        {
            get { return this.ellipse; }
            set { this.ellipse = value; }
        }

        public virtual Polygon Polygon
        {
            get { return this.polygon; }
            set { this.polygon = value; }
        }

        public virtual MultiPolygon MultiPolygon
        {
            get { return this.multiPolygon; }
            set { this.multiPolygon = value; }
        }

        /// <summary>
        /// Gets or sets the Quality of position information
        /// </summary>
        public virtual QualityOfPosition QualityOfPosition
        {
            get { return this.qop; }
            set { this.qop = value; }
        }

        /// <summary>
        /// Retuns the Time
        /// </summary>
        public virtual Time Time 
        {
            get { return this.m_time; }
            set { this.m_time = value; }
        }
        /// <summary>
        /// Returns the Speed
        /// </summary>
        public virtual Speed Speed 
        {
            get { return this.m_speed; }
            set { this.m_speed = value; }
        }
        /// <summary>
        /// Returns the Direction
        /// </summary>
        public virtual Angle Direction 
        {
            get { return this.m_angle; }
            set { this.m_angle = value; }
        }

        /// <summary>
        /// Builds the wrapper from a stub; the stub must not be null, since fromXLS reads its
        /// members without checking it first.
        /// </summary>
        public Position(PositionType positionType)
        {
            this.fromXLS(positionType);
        }

        /// <summary>
        /// Each stub member is converted only when present, so parts absent from the stub stay null
        /// here and are skipped again by toXLS.
        /// </summary>
        private void fromXLS(PositionType pT)
        {
            if (pT.Point != null)
                this.Point = new Point(pT.Point);

            if (pT.CircleByCenterPoint != null)
                this.CircleByCenterPoint = new CircleByCenterPoint(pT.CircleByCenterPoint);

            if (pT.CircularArc != null)
                this.CircularArc = new CircularArc(pT.CircularArc);

            if (pT.Ellipse != null)
                this.Ellipse = new Ellipse(pT.Ellipse);

            if (pT.MultiPolygon != null)
                this.MultiPolygon = new MultiPolygon(pT.MultiPolygon);

            if (pT.Polygon != null)
                this.Polygon = new Polygon(pT.Polygon);

            if (pT.QoP != null)
                this.QualityOfPosition = new QualityOfPosition(pT.QoP);

            if (pT.Direction != null) 
            {
                // The direction is rebuilt from just the stub's numeric value, cast to double,
                // rather than passing the whole stub to an Angle constructor.
                this.m_angle = new Angle();
                this.m_angle.Value = (double)pT.Direction.value;
            }

            if (pT.levelOfConf != null)
                this.LevelOfConf = pT.levelOfConf;

            if (pT.Speed != null)
                this.Speed = new Speed(pT.Speed);

            if (pT.Time != null)
            {
                this.Time = new Time(pT.Time);
            }

        }

        /// <summary>
        /// Returns a new PositionType typed as the base location stub, so callers that need the
        /// concrete type must cast.
        /// </summary>
        public override AbstractLocationType toXLS() 
        {
            PositionType xlsPT = new PositionType();

            if(this.QualityOfPosition != null)
                xlsPT.QoP = this.QualityOfPosition.toXLS();

            if (CircleByCenterPoint != null)
                xlsPT.CircleByCenterPoint = CircleByCenterPoint.toXLS();

            if (CircularArc != null)
                xlsPT.CircularArc = CircularArc.toXLS();

            if (Ellipse != null)
                xlsPT.Ellipse = Ellipse.toXLS();

            if (Polygon != null)
                xlsPT.Polygon = Polygon.toXLS();

            if (MultiPolygon != null)
                xlsPT.MultiPolygon = MultiPolygon.toXLS();

            // Without an explicit point, the point found by getInnerPoint is written instead; if
            // no shape yields one, Point stays unset in the stub.
            if (Point != null)
            {
                xlsPT.Point = Point.toXLS();
            } 
            else 
            {
                Point p = getInnerPoint();
                if (p != null)
                {
                    xlsPT.Point = p.toXLS();
                }

            }

            if (this.m_angle != null)
            {
                xlsPT.Direction =this.m_angle.toXLS();
            }

            if (this.m_time != null)
            {
                xlsPT.Time = this.m_time.toXLS();
            }

            if (this.m_speed != null)
            {
                xlsPT.Speed = this.m_speed.toXLS();
            }

            if (this.m_levelOfConf != null)
            {
                xlsPT.levelOfConf = this.m_levelOfConf;
            }

            return xlsPT;
        }

        /// <summary>
        /// Fills a stub supplied by the caller and returns that same instance; stub members whose
        /// counterpart here is null are left as they were, so values already in xlsPT survive.
        /// </summary>
        internal PositionType toXLS(PositionType xlsPT) 
        {
            if(this.QualityOfPosition!= null)
                xlsPT.QoP = this.QualityOfPosition.toXLS();

            if (CircleByCenterPoint != null)
                xlsPT.CircleByCenterPoint = CircleByCenterPoint.toXLS();

            if (CircularArc != null)
                xlsPT.CircularArc = CircularArc.toXLS();

            if (Ellipse != null)
                xlsPT.Ellipse = Ellipse.toXLS();

            if (Polygon != null)
                xlsPT.Polygon = Polygon.toXLS();

            if (MultiPolygon != null)
                xlsPT.MultiPolygon = MultiPolygon.toXLS();

            if (Point != null)
            {
                xlsPT.Point = Point.toXLS();
            } 
            else 
            {
                Point p = getInnerPoint();
                if (p != null)
                {
                    xlsPT.Point = p.toXLS();
                }

            }

            if (this.m_angle != null)
            {
                xlsPT.Direction = this.m_angle.toXLS();
            }

            if (this.m_time != null)
            {
                xlsPT.Time = this.m_time.toXLS();
            }

            if (this.m_speed != null)
            {
                xlsPT.Speed = this.m_speed.toXLS();
            }

            if (this.m_levelOfConf != null)
            {
                xlsPT.levelOfConf = this.m_levelOfConf;
            }

            return xlsPT;
        }

        /// <summary>
        /// Checks the shapes in a fixed order and lets each later match overwrite the earlier one,
        /// so the result comes from the last shape that yields a position, in the order circle or
        /// arc, ellipse, polygon, multi-polygon. For example, with an ellipse and a polygon whose
        /// exterior holds three positions, the polygon's first position wins; if that exterior is
        /// empty, the ellipse position is kept. Returns null when no shape gives a position.
        /// </summary>
        private Point getInnerPoint()
        {
            Point resultPoint = null;
            // Circle and arc exclude each other here: when both are set, the circle's position is
            // used and the arc is never read.
            if (CircleByCenterPoint != null) 
            {
                resultPoint = new Point(CircleByCenterPoint.DirectPosition);
            }
            else if (CircularArc != null) 
            {
                resultPoint = new Point(CircularArc.DirectPosition);
            }

            // Not part of the else-if chain above, so an ellipse replaces a point already taken
            // from a circle or arc.
            if (Ellipse != null) 
            {
                resultPoint = new Point(Ellipse.DirectPosition);
            }

            if (Polygon != null) 
            {
                // A polygon with no exterior or no exterior positions leaves any earlier result
                // untouched.
                if (Polygon.Exterior != null &&
                    Polygon.Exterior.DirectPosition!=null &&
                    Polygon.Exterior.DirectPosition.Length>0)
                {
                    resultPoint = new Point(Polygon.Exterior.DirectPosition[0]);
                }
            }

            if (MultiPolygon != null) 
            {
                // Only the first polygon of the multi-polygon is inspected, and only its first
                // exterior position is used.
                if (MultiPolygon.Polygon != null && MultiPolygon.Polygon.Length>0)
                {
                    Polygon p = MultiPolygon.Polygon[0];
                    if (p.Exterior != null &&
                        p.Exterior.DirectPosition!=null &&
                        p.Exterior.DirectPosition.Length>0)
                    {                    
                        resultPoint = new Point(p.Exterior.DirectPosition[0]);
                    }
                }
            }

            return resultPoint;
        }
    } // end class Position
} // namespace com.teltatro.miaware.clientsdk.common
