using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.common.geometry;
using com.teltatro.miaware.clientsdk.stub;
namespace com.teltatro.miaware.clientsdk.services.presentation
{
	///
	/// 
	/// contains extended objects for customizing a position that is used in a PortrayMapRequest. This object is an extension to the PositionOverlayType.
	/// <para></para>
	/// <para>for example</para>
	/// <para>&lt;complexType name="PositionOverlayType" &gt;</para>
	/// <para>&lt;complexContent&gt; <para>(readonly element)</para></para>
	/// <para>&lt;sequence&gt; <para>(readonly element)</para></para>
	/// <para>&lt;element name="Point" minOccurs="0"&gt; <para>(1..*)</para></para>
	/// <para>&lt;element name="Envelope" type="miv:EnvelopeType" minOccurs="0"&gt; <para>(0..*)</para></para>
	/// <para>&lt;element name="Polyline" type="presentation:LineStringOverlayType" minOccurs="0" maxOccurs="unbounded"/&gt; <para>(0..*)</para></para>
	/// <para>&lt;element name="Content" type="presentation:ContentType" minOccurs="0"/&gt;</para>
	/// <para>&lt;/sequence&gt;</para>
	/// <para>&lt;/complexContent&gt;</para>
	/// </summary>
	public class PositionOverlayEx:Position
	{
		virtual public Point[] Points
		{
			get
			{
				return m_points;
			}
			
			set
			{
				m_points = value;
			}
			
		}
		virtual public Envelope[] Envelopes
		{
			get
			{
				return m_envelopes;
			}
			
			set
			{
				m_envelopes = value;
			}
			
		}
		virtual public LineStringOverlay[] Polylines
		{
			get
			{
				return m_polylines;
			}
			
			set
			{
				m_polylines = value;
			}
			
		}
		
		/// <summary>
		/// These stay null until they are assigned or filled from a non-empty stub array. An empty
		/// stub array counts as absent.
		/// </summary>
		private Point[] m_points = null;
		private Envelope[] m_envelopes = null;
		private LineStringOverlay[] m_polylines = null;
		
	    /// <summary> Main constructor for position overlay.
	    /// 
	    /// <para>An optional content as per ContentType in Presentation Services XML Schema
	    /// 
	    /// </para>
	    /// </summary>
	    public PositionOverlayEx()
		{
		}
		
	    /// <summary> Constructor from auto-generated stubs</summary>
	    public PositionOverlayEx(PositionOverlayTypeEx xlsPOT)
		{
			// A null stub leaves all three arrays null.
			if (xlsPOT != null)
			{
				// Point is required element in Schema so If you get here, it should already exist
				
				if (xlsPOT.Points != null && xlsPOT.Points.Length > 0)
				{
					// A null stub entry leaves a null slot at the same index, so lengths and
					// positions match the stub.
					m_points = new Point[xlsPOT.Points.Length];
					for (int i = 0; i < xlsPOT.Points.Length; i++)
					{
						if (xlsPOT.Points[i] != null)
						{
							m_points[i] = new Point(xlsPOT.Points[i]);
						}
					}
				}
				if (xlsPOT.Envelope != null && xlsPOT.Envelope.Length > 0)
				{
					m_envelopes = new Envelope[xlsPOT.Envelope.Length];
					for (int i = 0; i < xlsPOT.Envelope.Length; i++)
					{
						if (xlsPOT.Envelope[i] != null)
						{
							m_envelopes[i] = new Envelope(xlsPOT.Envelope[i]);
						}
					}
				}
				
				if (xlsPOT.Polyline != null && xlsPOT.Polyline.Length > 0)
				{
					m_polylines = new LineStringOverlay[xlsPOT.Polyline.Length];
					for (int i = 0; i < xlsPOT.Polyline.Length; i++)
					{
						if (xlsPOT.Polyline[i] != null)
						{
							m_polylines[i] = new LineStringOverlay(xlsPOT.Polyline[i]);
						}
					}
				}
			}
		}
		
	    /// <summary> Takes this object and converts it into its corresponding stuff object</summary>
	    public PositionOverlayTypeEx toXLSPositionOverlayTypeEx()
		{
			PositionOverlayTypeEx overlay = new PositionOverlayTypeEx();
			// The base conversion is given the extended type, so the inherited position fields
			// land in the same object that gets the arrays below.
			overlay = (PositionOverlayTypeEx) toXLS(overlay);
			
			// Null or empty arrays are left off, so the element is absent rather than serialized
			// empty.
			if (m_points != null && m_points.Length > 0)
			{
				overlay.Points = new PointType[m_points.Length];
				for (int i = 0; i < m_points.Length; i++)
				{
					// Null entries stay as null slots in the output array.
					if (m_points[i] != null)
					{
						overlay.Points[i] = m_points[i].toXLS();
					}
				}
			}
			if (m_envelopes != null && m_envelopes.Length > 0)
			{
				overlay.Envelope = new EnvelopeType[m_envelopes.Length];
				for (int i = 0; i < m_envelopes.Length; i++)
				{
					if (m_envelopes[i] != null)
					{
						overlay.Envelope[i] = m_envelopes[i].toXLS();
					}
				}
			}
			if (m_polylines != null && m_polylines.Length > 0)
			{
				overlay.Polyline = new LineStringOverlayType[m_polylines.Length];
				for (int i = 0; i < m_polylines.Length; i++)
				{
					if (m_polylines[i] != null)
					{
						overlay.Polyline[i] = m_polylines[i].toXLS();
					}
				}
			}
			return overlay;
		}
	}
}
