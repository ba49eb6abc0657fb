/*
 * Holds a name and up to five geometry shapes, and turns them into the stub GeometryPropertyType
 * for a request. The shape slots are plain settable fields with no checks between them, so several
 * may be set at once, and toXLS decides which one is actually sent.
 */
using com.teltatro.miaware.clientsdk.common.geometry;

namespace  com.teltatro.miaware.clientsdk.common
{
	public class GeometryProperty
	{
		public Point Point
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
		private Point m_GMLPoint;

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
		private Envelope m_Envelope;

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
		private LineString m_LineString;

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
		private MultiPolygon m_MultiPolygon;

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
		private Polygon m_Polygon;

		public string Name
		{
			get
			{
				return m_PropertyName;
			}
			set
			{
				m_PropertyName = value;
			}
		}
		private string m_PropertyName;

		/// <summary>
		/// Writes at most one geometry, picked in the fixed order Point, Envelope, LineString,
		/// Polygon, MultiPolygon. For example, with both Polygon and Point set, only the Point goes
		/// out. With no shape set, the result carries just the name, or nothing at all.
		/// </summary>
		public com.teltatro.miaware.clientsdk.stub.GeometryPropertyType toXLS()
		{
			com.teltatro.miaware.clientsdk.stub.GeometryPropertyType geometryProperty = new com.teltatro.miaware.clientsdk.stub.GeometryPropertyType();
			if(Name != null)
			{
				geometryProperty.name = Name;	
			}
				
			if (Point != null)
				geometryProperty.Point = Point.toXLS();
			else if (Envelope != null)
				geometryProperty.Envelope = Envelope.toXLS();
			else if (LineString != null)
				geometryProperty.LineString =LineString.toXLS();
			else if (Polygon != null)
				geometryProperty.Polygon = Polygon.toXLS();
			else if (MultiPolygon != null)
				geometryProperty.MultiPolygon = MultiPolygon.toXLS();

			return geometryProperty;
		}
	}
}
