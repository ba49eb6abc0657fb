/*
 * Describes a coordinate-system request: a source and a target coordinate system name, plus arrays
 * of nine geometry kinds held in plain get/set properties with no checks. toXLS turns this state
 * into a stub RequestType. It copies the method name, ID, version and maximum responses from the
 * base request and attaches a CoordSysRequestType. Each geometry array is converted element by
 * element through the elements' own toXLS. Properties must be set before toXLS is called for their
 * values to appear.
 */
using System;
using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.common.geometry;

namespace com.teltatro.miaware.clientsdk.services.coordsys
{
	public class CoordSysRequest:Request
	{
		#region Private Data
			private Point[] m_GMLPoint = null;
			private String m_SourceCoordSys = null;
			private String m_TargetCoordSys=null;

			private CircularArc[] m_CircularArc=null;
			private Ellipse[] m_Ellipse= null;
			private Envelope[] m_Envelope=null;
			private LinearRing[] m_linearRing=null;
			private LineString[] m_LineString=null;
			private MultiPolygon[] m_MultiPolygon=null;
			private Polygon[] m_Polygon=null;
			private CircleByCenterPoint[] m_CircleByCenterPoint=null;
			
		#endregion

		#region ToXLS method

		/// <summary>
		/// Reads state through the properties rather than the fields, so a subclass that overrides
		/// SourceCoordSys or TargetCoordSys changes what is sent.
		/// </summary>
		public override stub.RequestType toXLS()
		{
			stub.RequestType request = new stub.RequestType();   
			request.methodName	= this.MethodName;
			request.requestID	= this.RequestID;
			request.version		= this.Version;
			request.maximumResponses = this.MaximumResponses;
			stub.CoordSysRequestType crqt = new stub.CoordSysRequestType();
			// Source and target elements are added only for non-null names; an empty string is
			// still sent.
			if (SourceCoordSys !=null)
			{
				stub.SourceCoordSys scs = new stub.SourceCoordSys();
				scs.srsName = SourceCoordSys;
				crqt.SourceCoordSys = scs;
			}
			if (TargetCoordSys!=null)
			{
				stub.TargetCoordSys tcs = new stub.TargetCoordSys();
				tcs.srsName = TargetCoordSys;
				crqt.TargetCoordSys = tcs;
			}

			// The geometry container is created when any array is non-null, even an empty one. For
			// example, with Point set to a zero-length array and everything else null, an
			// XLSGeometry with no fields set is still attached.
			if (Point != null  ||
				CircleByCenterPoint != null  ||
				CircularArc != null ||
				Ellipse != null ||
				Envelope != null ||
				LinearRing != null ||
				LineString != null ||
				MultiPolygon != null ||
				Polygon != null)
			{
				stub.XLSGeometry xLSGeometry = new stub.XLSGeometry();

				// Every element must be non-null, because toXLS is called on each one; the output
				// keeps the input order.
				if (Point !=null && Point.Length > 0)
				{
					stub.PointType[] points = new stub.PointType[Point.Length];
					for (int i=0;i<points.Length; i++)
					{
						points[i]=Point[i].toXLS();
					}
					xLSGeometry.Point=points;
				}
				if (CircleByCenterPoint !=null && CircleByCenterPoint.Length >0)
				{
					stub.CircleByCenterPointType[] circles = new stub.CircleByCenterPointType[CircleByCenterPoint.Length];
					for (int i=0; i<circles.Length; i++)
					{
						circles[i] = CircleByCenterPoint[i].toXLS();
					}
					xLSGeometry.CircleByCenterPoint=circles;
				}
				if (CircularArc !=null && CircularArc.Length>0)
				{
					stub.CircularArcType[] circularArcs = new stub.CircularArcType[CircularArc.Length];
					for(int i=0; i<circularArcs.Length;i++)
					{
						circularArcs[i] = CircularArc[i].toXLS();
					}
					xLSGeometry.CircularArc=circularArcs;
				}
				if (Ellipse != null && Ellipse.Length > 0)
				{
					stub.EllipseType[] ellipses = new stub.EllipseType[Ellipse.Length];
					for (int i=0; i<ellipses.Length; i++)
					{
						ellipses[i]= Ellipse[i].toXLS();
					}
					xLSGeometry.Ellipse=ellipses;
				}
				// Envelopes are skipped when the array is null or empty, as with every other kind
				// here.
				if (Envelope != null && Envelope.Length > 0)
				{
					stub.EnvelopeType[] envelopes = new stub.EnvelopeType[Envelope.Length];
					for (int i=0;i<envelopes.Length;i++)
					{
						envelopes[i] = Envelope[i].toXLS();
					}
					xLSGeometry.Envelope=envelopes;
				}
				if (LinearRing != null && LinearRing.Length > 0)
				{
					stub.LinearRingType[] linearRings = new stub.LinearRingType[LinearRing.Length];
					for (int i=0;i<linearRings.Length;i++)
					{
						linearRings[i]= LinearRing[i].toXLS();
					}
					xLSGeometry.LinearRing=linearRings;
				}
				if (LineString != null && LineString.Length > 0)
				{
					stub.LineStringType[] linestring = new stub.LineStringType[LineString.Length];
					for (int i=0;i<linestring.Length;i++)
					{
						linestring[i] =LineString[i].toXLS();
					}
					xLSGeometry.LineString=linestring;
				}
				if (MultiPolygon != null && MultiPolygon.Length > 0)
				{
					stub.MultiPolygonType[] multipolygons = new stub.MultiPolygonType[MultiPolygon.Length];
					for (int i=0;i<multipolygons.Length;i++)
					{
						multipolygons[i] = MultiPolygon[i].toXLS();
					}
					xLSGeometry.MultiPolygon=multipolygons;
				}
				// Polygons are the last kind converted; after this the container is attached to
				// the request parameters.
				if (Polygon != null && Polygon.Length > 0)
				{
					stub.PolygonType[] polygons = new stub.PolygonType[Polygon.Length];
					for (int i=0; i<polygons.Length; i++)
					{
						polygons[i]=Polygon[i].toXLS();
					}
					xLSGeometry.Polygon=polygons;
				}
				crqt.Geometry =xLSGeometry;
			}
			// Request parameters are always attached, even when no coordinate system or geometry
			// was set.
			request._RequestParameters= crqt;
			return request;
		}
		#endregion

		#region properties
		/// <summary>
		/// The setter stores the array reference itself, so element changes made after setting and
		/// before toXLS runs are included in the request.
		/// </summary>
		public Point[] Point
		{
			get
			{
				return m_GMLPoint;
			}
			set
			{
				m_GMLPoint = value;
			}
		}
		
		/// <summary>
		/// Virtual, and read by toXLS through this property; null means no source element is sent.
		/// </summary>
		public virtual String SourceCoordSys
		{
			get
			{
				return m_SourceCoordSys;
			}
			set
			{
				m_SourceCoordSys = value; 
			}
		}
		/// <summary>
		/// Virtual like SourceCoordSys; null means no target element is sent.
		/// </summary>
		public virtual String TargetCoordSys
		{
			get
			{
				return m_TargetCoordSys;
			}
			set
			{
				m_TargetCoordSys = value;
			}
		}

		public CircularArc[] CircularArc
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
		public Ellipse[] Ellipse
		{
			get
			{
				return m_Ellipse;
			}
			set
			{
				m_Ellipse =value;
			}
		}
		public Envelope[] Envelope
		{
			get
			{
				return m_Envelope;
			}
			set
			{
				m_Envelope = value;
			}
		}
		public LinearRing[] LinearRing
		{
			get
			{
				return m_linearRing;
			}
			set
			{
				m_linearRing = value;
			}
		}
		public  LineString[] LineString
		{
			get
			{
				return m_LineString;
			}
			set
			{
				m_LineString =value;
			}
		}
		public MultiPolygon[] MultiPolygon
		{
			get
			{
				return m_MultiPolygon;
			}
			set
			{
				m_MultiPolygon = value;
			}
		}
		
	 	public Polygon[] Polygon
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
		public CircleByCenterPoint[] CircleByCenterPoint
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
		#endregion
	}
}
