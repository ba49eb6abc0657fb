using System;

using com.teltatro.miaware.clientsdk.stub;

using com.teltatro.miaware.clientsdk.common.geometry;
using com.teltatro.miaware.clientsdk.uom;



namespace com.teltatro.miaware.clientsdk.services.webfeature
{
	/// <summary>
	/// SpatialFilter.
	/// </summary>
	public class SpatialFilter:Filter
	{
		private string m_attr = null;
		public SpatialFilter()
		{
		}

		/// <summary>
		/// Gets or sets the name of the attribute.
		/// </summary>
		/// <value>The name of the attribute.</value>
		public virtual string AttributeName
		{
			get
			{
				return m_attr;
			}
			set
			{
				m_attr = value;
			}
		}
		

		public const string TYPE_CONTAINS = "Contains";
		public const string TYPE_WITHIN = "Within";
		public const string TYPE_OVERLAPS = "Overlaps";
		public const string TYPE_DWITHIN = "DWithin";

		/// <summary>
		/// Builds the request operator from Type. Contains, Overlaps and Within become binary
		/// operators, DWithin becomes a distance buffer, and any other value gives null.
		/// </summary>
		internal virtual SpatialOpsType SpatialOps
		{
			get
			{
				SpatialOpsType spatialOps = null;
				if(TYPE_CONTAINS.Equals(Type))
				{
					spatialOps = new ContainsType();
				}
				else if(TYPE_OVERLAPS.Equals(Type))
				{
					spatialOps = new OverlapsType();
				}
				else if(TYPE_WITHIN.Equals(Type))
				{
					spatialOps = new WithinType();
				}
				// This is a separate if, not part of the else-if chain; since the type strings
				// differ, at most one branch still matches.
				if(TYPE_DWITHIN.Equals(Type))
				{
					spatialOps = new DWithinType();
				}
				if(spatialOps != null)
				{
					if(spatialOps is BinarySpatialOpType)
					{
						BinarySpatialOpType op = (BinarySpatialOpType)spatialOps;
						op.PropertyName=AttributeName;
						// A bounding box takes priority, and every other geometry is ignored once
						// BBox is set.
						if(BBox != null)
						{
							op.Box = BBox.toXLS();
						}
						else
						{
							// Each set geometry overwrites the one before it, so the last non-null
							// in this order wins: Envelope, CircularArc, Ellipse, LinearRing,
							// LineString, MultiPolygon, Point, Polygon. For example, with both
							// Point and Polygon set, Polygon is sent.
							if(Envelope != null)
							{
								op._Geometry = Envelope.toXLS();
							}
							if(CircularArc != null)
							{
								op._Geometry = CircularArc.toXLS();
							}
							if(Ellipse != null)
							{
								op._Geometry = Ellipse.toXLS();
							}
							if(LinearRing != null)
							{
								op._Geometry = LinearRing.toXLS();
							}
							if(LineString != null)
							{
								op._Geometry = LineString.toXLS();
							}
							if(MultiPolygon != null)
							{
								op._Geometry = MultiPolygon.toXLS();
							}
							if(Point != null)
							{
								op._Geometry = Point.toXLS();
							}
							if(Polygon != null)
							{
								op._Geometry = Polygon.toXLS();
							}
						}
					}
					else if(spatialOps is DistanceBufferType)
					{
						// A distance buffer ignores BBox, and the same last-one-wins order decides
						// its geometry.
						DistanceBufferType op = (DistanceBufferType)spatialOps;
						op.PropertyName=AttributeName;
						if(Envelope != null)
						{
							op._Geometry = Envelope.toXLS();
						}
						if(CircularArc != null)
						{
							op._Geometry = CircularArc.toXLS();
						}
						if(Ellipse != null)
						{
							op._Geometry = Ellipse.toXLS();
						}
						if(LinearRing != null)
						{
							op._Geometry = LinearRing.toXLS();
						}
						if(LineString != null)
						{
							op._Geometry = LineString.toXLS();
						}
						if(MultiPolygon != null)
						{
							op._Geometry = MultiPolygon.toXLS();
						}
						if(Point != null)
						{
							op._Geometry = Point.toXLS();
						}
						if(Polygon != null)
						{
							op._Geometry = Polygon.toXLS();
						}
						// A null Distance leaves the operator's distance unset.
						if(Distance != null)
						{
							op.Distance = Distance.toXLS();
						}
					}
				}
				return spatialOps;
			}
		}
		private Envelope m_BBox;

		/// <summary>
		/// Gets or sets the B box.
		/// </summary>
		/// <value>The B box.</value>
		public Envelope BBox
		{
			get
			{
				return m_BBox;
			}
			set
			{
				m_BBox = value;
			}
		}

		private CircularArc m_CircularArc;

		/// <summary>
		/// Gets or sets the circular arc.
		/// </summary>
		/// <value>The circular arc.</value>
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
	
		private Ellipse m_Ellipse;
		
		/// <summary>
		/// Gets or sets the ellipse.
		/// </summary>
		/// <value>The ellipse.</value>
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

		private Envelope m_Envelope;

		/// <summary>
		/// Gets or sets the envelope.
		/// </summary>
		/// <value>The envelope.</value>
		public Envelope Envelope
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

		private LinearRing m_linearRing;

		/// <summary>
		/// Gets or sets the linear ring.
		/// </summary>
		/// <value>The linear ring.</value>
		public LinearRing LinearRing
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
	
		private LineString m_LineString;

		/// <summary>
		/// Gets or sets the line string.
		/// </summary>
		/// <value>The line string.</value>
		public LineString LineString
		{
			get
			{
				return m_LineString;
			}
			set
			{
				m_LineString = value;
			}
		}	
	
		private MultiPolygon m_MultiPolygon;

		/// <summary>
		/// Gets or sets the multi polygon.
		/// </summary>
		/// <value>The multi polygon.</value>
		public MultiPolygon MultiPolygon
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
	
		private Polygon m_Polygon;

		/// <summary>
		/// Gets or sets the polygon.
		/// </summary>
		/// <value>The polygon.</value>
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
	
		private Point m_Point;

		/// <summary>
		/// Gets or sets the point.
		/// </summary>
		/// <value>The point.</value>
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
		/// CircleByCenterPoint is never read when the operator is built, so setting it does not
		/// change the request.
		/// </summary>
		private CircleByCenterPoint m_CircleByCenterPoint;

		/// <summary>
		/// Gets or sets the circle by center point.
		/// </summary>
		/// <value>The circle by center point.</value>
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


		private Distance m_distance;

		/// <summary>
		/// Gets or sets the distance.
		/// </summary>
		/// <value>The distance.</value>
		public Distance Distance
		{
			get
			{
				return m_distance;
			}
			set
			{
				m_distance = value;
			}
		}	
	}
}
