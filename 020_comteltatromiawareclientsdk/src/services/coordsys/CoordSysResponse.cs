/*
 * Converts a stub coordinate-system response into SDK geometry objects, grouped by kind into
 * arrays. Only the constructor reads the stub: it copies the target system's srsName and then, for
 * each geometry kind present in the stub's geometry block, builds a same-length array of SDK
 * objects from the stub elements, in order. Each kind is handled independently, so a response can
 * hold several kinds at once, and kinds absent from the stub leave their property null. Point and
 * Envelope are skipped when their stub array is empty, while the other kinds are converted even
 * when empty.
 */
using System;
using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.common.geometry;
using CoordSysResponseType = com.teltatro.miaware.clientsdk.stub.CoordSysResponseType;

namespace com.teltatro.miaware.clientsdk.services.coordsys
{
    /// <summary>
    /// The class encapsulates the coordinate system response
    /// <see cref="CoordSysRequest"/>
    /// </summary>
    public class CoordSysResponse : Response
    {
        /// <summary>
        /// Like every geometry array here, this stays null until the constructor finds matching
        /// geometry in the stub or a caller assigns it.
        /// </summary>
        private Point[] m_GMLPoint = null;

        private String m_SourceCoordSys = null;
        private String m_TargetCoordSys = null;

        /// <summary>
        /// Each array holds one SDK object per stub element of that kind, at the same index as in
        /// the stub.
        /// </summary>
        private CircularArc[] m_CircularArc = null;
        private Ellipse[] m_Ellipse = null;
        private Envelope[] m_Envelope = null;
        private LinearRing[] m_linearRing = null;
        private LineString[] m_LineString = null;
        private MultiPolygon[] m_MultiPolygon = null;
        private Polygon[] m_Polygon = null;
        private CircleByCenterPoint[] m_CircleByCenterPoint = null;

        #region Constructors

        /// <summary>
        /// Construct a response from a stub response.
        /// </summary>
        /// <param name="cs">good old stub response</param>
        public CoordSysResponse(CoordSysResponseType cs)
        {
            // Only the srsName string of the target system is kept; with no target system in the
            // stub, TargetCoordSys stays null.
            if (cs.TargetCoordSys != null)
                TargetCoordSys = cs.TargetCoordSys.srsName;

            // With no geometry block, all geometry array properties remain null.
            if (cs.Geometry != null)
            {

                // Point requires a non-empty stub array, so a zero-length stub Point array leaves
                // the Point property null rather than empty.
                if (cs.Geometry.Point != null && cs.Geometry.Point.Length > 0)
                {
                    Point[] tmpP = new Point[cs.Geometry.Point.Length];

                    for (int i = 0; i < cs.Geometry.Point.Length; i++)
                        tmpP[i] = new Point(cs.Geometry.Point[i]);

                    Point = tmpP;
                }

                // Envelope uses the same non-empty check as Point, so an empty stub array also
                // leaves it null.
                if (cs.Geometry.Envelope != null && cs.Geometry.Envelope.Length > 0)
                {
                    Envelope[] tmp = new Envelope[cs.Geometry.Envelope.Length];

                    for (int i = 0; i < cs.Geometry.Envelope.Length; i++)
                        tmp[i] = new Envelope(cs.Geometry.Envelope[i]);

                    Envelope = tmp;
                }
                // From here on each kind is checked only for null, so a zero-length stub array
                // produces a zero-length SDK array. For example, an empty stub CircleByCenterPoint
                // array sets CircleByCenterPoint to a new array of length 0 instead of leaving it
                // null.
                if (cs.Geometry.CircleByCenterPoint != null)
                {
                    CircleByCenterPoint[] tmp = new CircleByCenterPoint[cs.Geometry.CircleByCenterPoint.Length];
                    for (int i = 0; i < cs.Geometry.CircleByCenterPoint.Length; i++)
                        tmp[i] = new CircleByCenterPoint(cs.Geometry.CircleByCenterPoint[i]);

                    CircleByCenterPoint = tmp;
                }
                // The arc array is built the same way: element i of the stub becomes element i of
                // the SDK array.
                if (cs.Geometry.CircularArc != null)
                {
                    CircularArc[] tmp = new CircularArc[cs.Geometry.CircularArc.Length];

                    for (int i = 0; i < cs.Geometry.CircularArc.Length; i++)
                        tmp[i] = new CircularArc(cs.Geometry.CircularArc[i]);

                    CircularArc = tmp;
                }

                if (cs.Geometry.Ellipse != null)
                {
                    Ellipse[] tmp = new Ellipse[cs.Geometry.Ellipse.Length];

                    for (int i = 0; i < cs.Geometry.Ellipse.Length; i++)
                        tmp[i] =
                            new Ellipse(cs.Geometry.Ellipse[i]);
                    Ellipse = tmp;
                }

                // Linear rings are converted one by one through the LinearRing constructor that
                // takes the stub ring.
                if (cs.Geometry.LinearRing != null)
                {
                    LinearRing[] tmp = new LinearRing[cs.Geometry.LinearRing.Length];

                    for (int i = 0; i < cs.Geometry.LinearRing.Length; i++)
                        tmp[i] = new LinearRing(cs.Geometry.LinearRing[i]);

                    LinearRing = tmp;
                }

                if (cs.Geometry.LineString != null)
                {
                    LineString[] tmp = new LineString[cs.Geometry.LineString.Length];

                    for (int i = 0; i < cs.Geometry.LineString.Length; i++)
                        tmp[i] = new LineString(cs.Geometry.LineString[i]);

                    LineString = tmp;
                }

                // A multipolygon stays one SDK object per stub element; its member polygons are
                // not flattened into the Polygon array.
                if (cs.Geometry.MultiPolygon != null)
                {
                    MultiPolygon[] tmp = new MultiPolygon[cs.Geometry.MultiPolygon.Length];

                    for (int i = 0; i < cs.Geometry.MultiPolygon.Length; i++)
                        tmp[i] = new MultiPolygon(cs.Geometry.MultiPolygon[i]);

                    MultiPolygon = tmp;
                }

                // Polygons are handled last, but every kind writes its own property, so the order
                // of these blocks does not change the result.
                if (cs.Geometry.Polygon != null)
                {
                    Polygon[] tmp = new Polygon[cs.Geometry.Polygon.Length];
                    for (int i = 0; i < cs.Geometry.Polygon.Length; i++)
                        tmp[i] = new Polygon(cs.Geometry.Polygon[i]);

                    Polygon = tmp;
                }
            }
        }
        #endregion Constructors

        /// <summary>
        /// Returns an array of Point objects.
        /// </summary>
        public Point[] Point
        {
            // The stored array itself is returned, so changes a caller makes to its elements are
            // seen by every later reader of this response.
            get { return m_GMLPoint; }
            set { m_GMLPoint = value; }
        }

        /// <summary>
        /// Returns the source coordinate system.
        /// </summary>
        public virtual String SourceCoordSys
        {
            get { return m_SourceCoordSys; }
            set { m_SourceCoordSys = value; }
        }

        /// <summary>
        /// Returns the target coordinate system.
        /// </summary>
        public virtual String TargetCoordSys
        {
            get { return m_TargetCoordSys; }
            // A caller may overwrite the value read from the stub's target system; the constructor
            // does not read this property again.
            set { m_TargetCoordSys = value; }
        }

        /// <summary>
        /// Returns an array of CircularArc objects.
        /// </summary>
        public CircularArc[] CircularArc
        {
            get { return m_CircularArc; }
            set { m_CircularArc = value; }
        }

        /// <summary>
        /// Returns an array of Ellipse objects.
        /// </summary>
        public Ellipse[] Ellipse
        {
            get { return m_Ellipse; }
            set { m_Ellipse = value; }
        }

        /// <summary>
        /// Returns an array of Envelope objects.
        /// </summary>
        public Envelope[] Envelope
        {
            get { return m_Envelope; }
            set { m_Envelope = value; }
        }

        /// <summary>
        /// Returns an array of LinearRing objects.
        /// </summary>
        public LinearRing[] LinearRing
        {
            get { return m_linearRing; }
            set { m_linearRing = value; }
        }

        /// <summary>
        /// Returns an array of LineString objects.
        /// </summary>
        public LineString[] LineString
        {
            get { return m_LineString; }
            set { m_LineString = value; }
        }

        /// <summary>
        /// Returns an array of MultiPolygon objects.
        /// </summary>
        public MultiPolygon[] MultiPolygon
        {
            get { return m_MultiPolygon; }
            set { m_MultiPolygon = value; }
        }

        /// <summary>
        /// Returns an array of Polygon objects.
        /// </summary>
        public Polygon[] Polygon
        {
            get { return m_Polygon; }
            set { m_Polygon = value; }
        }

        /// <summary>
        /// Returns an array of CircleByCenterPoint objects.
        /// </summary>
        public CircleByCenterPoint[] CircleByCenterPoint
        {
            get { return m_CircleByCenterPoint; }
            set { m_CircleByCenterPoint = value; }
        }

    }
}
