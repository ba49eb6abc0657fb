using System;
using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.common.geometry;

namespace com.teltatro.miaware.clientsdk.services.presentation
{
	///
	/// <summary>*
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
	/// <para>&lt;/complexType&gt;</para>
	/// </summary>
	public class PositionOverlay:PositionOverlayEx, Overlay
	{
		virtual public Style Style
		{
			get
			{
				return style;
			}
			
			set
			{
				style = value;
			}
			
		}
		virtual public int Zorder
		{
			get
			{
				return zorder;
			}
			
			set
			{
				zorder = value;
			}
			
		}
		private Style style = null;
		/// <summary>
		/// The value -1 means unset, and toOverlayType then leaves zorder off. Any other value,
		/// even another negative, is sent as text, e.g. 7 gives "7".
		/// </summary>
		private int zorder = - 1; // Used to verify positive value if set.
		
		public bool IsCompositeRendering
		{
			get
			{
				return this.m_compositeRendering != null?(bool) this.m_compositeRendering:false;
			}
			
			set
			{
				this.m_compositeRendering = value;
			}
			
		} //Defaults to alpha-blended merge
		/// <summary>
		/// This is held boxed so that "never set" differs from false. Only once it is assigned does
		/// toOverlayType build an OverlayTypeEx carrying the flag.
		/// </summary>
		private System.Object m_compositeRendering = null;
		
	    /// <summary> Main constructor for position overlay.
	    /// 
	    /// <para>An optional content as per ContentType in Presentation Services XML Schema
	    /// 
	    /// </para>
	    /// </summary>
	    public PositionOverlay()
			: base()
		{
		}
		
	    /// <summary> Converts a position overlay object into its corresponding stuff object
	    /// 
	    /// </summary>
	    /// <returns>OverlayType stub object
	    /// 
	    /// </returns>
	    public OverlayType toOverlayType()
		{
			OverlayType overlay = null;
			// If the flag was never set, a plain OverlayType is sent without it.
			if (m_compositeRendering != null)
			{
				overlay = new OverlayTypeEx();
				((OverlayTypeEx) overlay).compositeRendering = System.Convert.ToBoolean(IsCompositeRendering);
			}
			else
			{
				overlay = new OverlayType();
			}
			
			if (Zorder != - 1)
				overlay.zorder = Zorder.ToString();
			if (this.Style != null)
				overlay.Style = this.Style.toXLS();
			
			PositionType tempPos = null;
			// The extended position type is used only when there is at least one point, envelope
			// or polyline. Otherwise a plain PositionType is sent.
			if (Points != null && Points.Length > 0 || Envelopes != null && Envelopes.Length > 0 || Polylines != null && Polylines.Length > 0)
			{
				tempPos = new PositionOverlayTypeEx();
				if (Points != null && Points.Length > 0)
				{
					// Unlike toXLSPositionOverlayTypeEx, these loops do not skip nulls, so every
					// element must be non-null.
					PointType[] temp = new PointType[Points.Length];
					for (int i = 0; i < Points.Length; i++)
					{
						temp[i] = Points[i].toXLS();
					}
					((PositionOverlayTypeEx) tempPos).Points = temp;
				}
				if (Envelopes != null && Envelopes.Length > 0)
				{
					EnvelopeType[] temp = new EnvelopeType[Envelopes.Length];
					for (int i = 0; i < Envelopes.Length; i++)
					{
						temp[i] = Envelopes[i].toXLS();
					}
					((PositionOverlayTypeEx) tempPos).Envelope = temp;
				}
				if (Polylines != null && Polylines.Length > 0)
				{
					LineStringOverlayType[] temp = new LineStringOverlayType[Polylines.Length];
					for (int i = 0; i < Polylines.Length; i++)
					{
						temp[i] = Polylines[i].toXLS();
					}
					((PositionOverlayTypeEx) tempPos).Polyline = temp;
				}
			}
			else
			{
				tempPos = new PositionType();
			}
			
			// The inherited Position fields are copied onto whichever position type was chosen
			// above. Null fields are left off.
			if (Point != null)
				tempPos.Point = Point.toXLS();
			if (QualityOfPosition != null)
				tempPos.QoP = QualityOfPosition.toXLS();
			if (LevelOfConf != null)
				tempPos.levelOfConf = LevelOfConf;
			if (Time != null)
				tempPos.Time = Time.toXLS();
			if (Speed != null)
				tempPos.Speed = Speed.toXLS();
			if (Direction != null)
				tempPos.Direction = Direction.toXLS();
			if (Polygon != null)
			{
				tempPos.Polygon = Polygon.toXLS();
			}
			if (CircleByCenterPoint != null)
			{
				tempPos.CircleByCenterPoint = CircleByCenterPoint.toXLS();
			}
			if (CircularArc != null)
			{
				tempPos.CircularArc = CircularArc.toXLS();
			}
			if (Ellipse != null)
			{
				tempPos.Ellipse = Ellipse.toXLS();
			}
			if (MultiPolygon != null)
			{
				tempPos.MultiPolygon = MultiPolygon.toXLS();
			}
			
			overlay.Position = tempPos;
			return overlay;
		}
	}
}
