// This file containes the implementaion of geometry creation methods
using System;
using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.uom;

namespace com.teltatro.miaware.clientsdk.common.geometry
{
    /// <summary>
    /// Utilities for creating geometry objects
    /// </summary>
    public class GeometryUtils
    {
        #region Methods for Creating a Point Object

        // Create a point using x and y values
        public static Point newPoint(double x, double y)
        {
            // Every factory in this class builds its object inside try. Any exception raised while
            // building is rethrown as an ApplicationException that carries the original as its
            // inner exception, so callers only need to catch one type.
            Point point = null;
            try
            {
                point = new Point();
                // The two-value DirectPosition constructor stores the coordinates as an en-US,
                // space-separated string such as "1.5 2", sets dimension to 2 and leaves srsName
                // null.
                DirectPosition dp = new DirectPosition(x, y);
                point.DirectPosition = dp;

            }
            catch (Exception pEx)
            {
                throw new ApplicationException("Error creating point object: ", pEx);
            }
            return point;
        }

        // Create a point using positionm srsName
        public static Point newPoint(double x, double y, string SRSName)
        {
            Point point = null;
            try
            {
                point = new Point();
                // The coordinate system name goes on the DirectPosition, not on the Point, and a
                // null SRSName leaves it unset.
                DirectPosition dp = new DirectPosition(x, y, SRSName);
                point.DirectPosition = dp;
            }
            catch (Exception pEx)
            {
                throw new ApplicationException("Error creating point object", pEx);
            }
            return point;
        }

        // Create a point using position, dimension and srsName
        public static Point newPoint(double x, double y, string SRSName, int dimension)
        {
            Point point = null;
            try
            {
                point = new Point();
                DirectPosition dp = new DirectPosition(x, y, SRSName);
                point.DirectPosition = dp;
            }
            catch (Exception pEx)
            {
                throw new ApplicationException("Error creating point object", pEx);
            }
            return point;
        }

        #endregion

        #region Methods for Creating a Polygon / Poly

        // Create a newMultiPolygon
        public static MultiPolygon newMultiPolygon(Polygon[] polygon, string SRSName)
        {
            MultiPolygon multiPoly = null;
            try
            {
                multiPoly = new MultiPolygon();
                if (polygon != null && polygon.Length > 0)
                    multiPoly.Polygon = polygon;
                if (SRSName != null)
                    multiPoly.SrsName = SRSName;
            }
            catch (Exception pEx)
            {
                throw new ApplicationException("Error creating Polygon object", pEx);
            }
            return multiPoly;
        }
        // Create a polygon with exterior
        public static Polygon newPolygon(double[,] exterior, string SRSName)
        {
            Polygon poly = null;
            try
            {
                // Unlike the overload that takes interiors, this one returns null instead of an
                // empty Polygon when exterior is null or has no elements.
                if (exterior != null && exterior.Length > 0)
                {
                    poly = new Polygon();
                    LinearRing lr = new LinearRing();
                    if (SRSName != null)
                        lr.SrsName = SRSName;
                    // exterior is read with one row per vertex, x in column 0 and y in column 1.
                    // Length counts every element, so halving it gives the row count for a
                    // two-column array: a 4 by 2 array has Length 8 and yields 4 positions.
                    DirectPosition[] dPosition = new DirectPosition[exterior.Length / 2];
                    for (int count = 0; count < dPosition.Length; count++)
                    {
                        dPosition[count] = new DirectPosition();
                        // Setting doubleValue formats the pair as an en-US string such as "0 0".
                        // Each position keeps the default dimension of 2 and gets no srsName; the
                        // name is set only on the ring.
                        dPosition[count].doubleValue = new Double[] { exterior[count, 0], exterior[count, 1] };
                    }
                    lr.DirectPosition = dPosition;
                    poly.Exterior = lr;
                }
            }
            catch (Exception pEx)
            {
                throw new ApplicationException("Error creating Polygon object", pEx);
            }
            return poly;
        }

        // Create a polygon with exteriors & interiors
        public static Polygon newPolygon(double[,] exterior, double[][,] interiors, string SRSName)
        {
            Polygon poly = null;
            try
            {
                // The Polygon is created before any checks, so this overload returns a Polygon
                // even when both exterior and interiors are null or empty.
                poly = new Polygon();
                if (exterior != null && exterior.Length > 0)
                {
                    LinearRing lr = new LinearRing();
                    if (SRSName != null)
                        lr.SrsName = SRSName;
                    DirectPosition[] dPosition = new DirectPosition[exterior.Length / 2];
                    for (int count = 0; count < dPosition.Length; count++)
                    {
                        dPosition[count] = new DirectPosition();
                        dPosition[count].doubleValue = new Double[] { exterior[count, 0], exterior[count, 1] };
                    }
                    lr.DirectPosition = dPosition;
                    poly.Exterior = lr;
                }
                // Each element of interiors is a separate n by 2 array for one hole. Every hole
                // becomes its own LinearRing, in the same order, and each ring is tagged with
                // SRSName. A null element makes the Length read throw, which surfaces as an
                // ApplicationException.
                if (interiors != null && interiors.Length > 0)
                {
                    LinearRing[] lr = null;
                    if (interiors != null && interiors.Length > 0)
                    {
                        double[,] arrCoord = null;
                        int interiorCount = interiors.Length;
                        int vCount = 0;
                        lr = new LinearRing[interiorCount];
                        for (int arrCount = 0; arrCount < interiorCount; arrCount++)
                        {
                            vCount = interiors[arrCount].Length;
                            // As with the exterior, the element count is halved to get the vertex
                            // count: a 5 by 2 hole gives 10 / 2 = 5 positions.
                            DirectPosition[] dPosition = new DirectPosition[vCount / 2];
                            for (int count = 0; count < vCount / 2; count++)
                            {
                                dPosition[count] = new DirectPosition();
                                arrCoord = interiors[arrCount];
                                dPosition[count].doubleValue = new Double[] { arrCoord[count, 0], arrCoord[count, 1] };
                            }
                            lr[arrCount] = new LinearRing();
                            if (SRSName != null)
                                lr[arrCount].SrsName = SRSName;
                            lr[arrCount].DirectPosition = dPosition;
                        }
                        poly.Interior = lr;
                    }
                }
            }
            catch (Exception pEx)
            {
                throw new ApplicationException("Error creating Polygon object", pEx);
            }
            return poly;
        }
        #endregion

        #region  Methods for Creating a Geometric Primitive

        // Create a CircleByCenterPoint
        public static CircleByCenterPoint newCircleByCenterPoint(Point centerPoint, double Radius, DistanceUnitType distanceUnitType)
        {
            CircleByCenterPoint cbcp = null;
            try
            {
                cbcp = new CircleByCenterPoint();
                DirectPosition dp = new DirectPosition();
                // Reading doubleValue parses the center's coordinate string into doubles, and the
                // setter formats them again. The circle therefore gets its own DirectPosition with
                // equal coordinates, no srsName, and the default dimension of 2. A null
                // centerPoint, or one with no position, throws and is wrapped below.
                dp.doubleValue = centerPoint.DirectPosition.doubleValue;
                cbcp.DirectPosition = dp;
                Length rad = new Length();
                rad.Value = Radius;
                // The unit is stored as the text that ToString produces for the enum member.
                rad.Uom = distanceUnitType.ToString();
                cbcp.Radius = rad;
            }
            catch (Exception pEx)
            {
                throw new ApplicationException("Error creating CircleByCenterPoint object", pEx);
            }
            return cbcp;
        }

        // Create a newEllipse
        public static Ellipse newEllipse(Point centerPoint, Length majorAxis, Length minorAxis, Angle rotation, string SRSName)
        {
            Ellipse ep = null;
            try
            {
                // Unlike newCircleByCenterPoint, the center DirectPosition object is assigned by
                // reference. The ellipse and centerPoint therefore share it, and a change to the
                // coordinates of one shows in the other. A null argument leaves the matching
                // property unset.
                ep = new Ellipse();

                if (centerPoint != null)
                    ep.DirectPosition = centerPoint.DirectPosition;
                if (majorAxis != null)
                    ep.MajorAxis = majorAxis;
                if (minorAxis != null)
                    ep.MinorAxis = minorAxis;
                if (rotation != null)
                    ep.Rotation = rotation;
                if (SRSName != null)
                    ep.SrsName = SRSName;
            }
            catch (Exception pEx)
            {
                throw new ApplicationException("Error creating CircleByCenterPoint object", pEx);
            }
            return ep;
        }
        // Create a CircularArc
        public static CircularArc newCircularArc(Point centerPoint, Angle startAngle, Angle endAngle, Length innerRadius, Length outerRadius, string SRSName)
        {
            CircularArc ca = null;
            try
            {
                // As in newEllipse, null arguments are skipped and the center position object is
                // shared with centerPoint.
                ca = new CircularArc();
                if (centerPoint != null)
                    ca.DirectPosition = centerPoint.DirectPosition;
                if (startAngle != null)
                    ca.StartAngle = startAngle;
                if (endAngle != null)
                    ca.EndAngle = endAngle;
                if (innerRadius != null)
                    ca.InnerRadius = innerRadius;
                if (outerRadius != null)
                    ca.OuterRadius = outerRadius;
                if (SRSName != null)
                    ca.SrsName = SRSName;
            }
            catch (Exception pEx)
            {
                throw new ApplicationException("Error creating CircularArc object", pEx);
            }
            return ca;
        }

        // Create a Envelope
        public static Envelope newEnvelope(Point[] vertex, string SRSName)
        {
            Envelope en = null;
            try
            {
                en = new Envelope();
                // Only an array of exactly two points is taken, as the two corners. Any other
                // count, or null, leaves the envelope without positions, but it is still returned
                // with SRSName set.
                if (vertex != null && vertex.Length == 2)
                {
                    DirectPosition[] dp = new DirectPosition[vertex.Length];
                    for (int count = 0; count < vertex.Length; count++)
                    {
                        // Each point's DirectPosition object is shared, not copied. A null point
                        // in the array throws, and the exception is wrapped as an
                        // ApplicationException.
                        dp[count] = vertex[count].DirectPosition;
                    }
                    en.DirectPosition = dp;
                }
                if (SRSName != null)
                    en.srsName = SRSName;
            }
            catch (Exception pEx)
            {
                throw new ApplicationException("Error creating Envelope object", pEx);
            }
            return en;
        }

        // Create a LinearRing
        public static LinearRing newLinearRing(Point[] vertex, string SRSName)
        {
            LinearRing ln = null;
            try
            {
                ln = new LinearRing();
                // Any non-empty array is accepted and its points are used in array order, with
                // each point's DirectPosition shared by reference. A null or empty array leaves
                // the positions null.
                if (vertex != null && vertex.Length > 0)
                {
                    DirectPosition[] dp = new DirectPosition[vertex.Length];
                    for (int count = 0; count < vertex.Length; count++)
                    {
                        dp[count] = vertex[count].DirectPosition;
                    }
                    ln.DirectPosition = dp;
                }
                if (SRSName != null)
                    ln.SrsName = SRSName;
            }
            catch (Exception pEx)
            {
                throw new ApplicationException("Error creating LinearRing object", pEx);
            }
            return ln;
        }

        //Create a LineString
        public static LineString newLineString(Point[] vertex, string SRSName)
        {
            LineString ln = null;
            try
            {
                // Built the same way as in newLinearRing: vertex DirectPositions are shared by
                // reference in array order, and a null or empty array leaves the positions null.
                ln = new LineString();
                if (vertex != null && vertex.Length > 0)
                {
                    DirectPosition[] dp = new DirectPosition[vertex.Length];
                    for (int count = 0; count < vertex.Length; count++)
                    {
                        dp[count] = vertex[count].DirectPosition;
                    }
                    ln.DirectPosition = dp;
                }
                if (SRSName != null)
                    ln.SrsName = SRSName;
            }
            catch (Exception pEx)
            {
                throw new ApplicationException("Error creating LineString object", pEx);
            }
            return ln;
        }
        #endregion
    }
}
