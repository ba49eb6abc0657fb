using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.common.geometry;
using com.teltatro.miaware.clientsdk.uom;

namespace com.teltatro.miaware.clientsdk.services.presentation
{
	///
	/// 
	/// is used to specify the map extent by a center point and radius. This element is used in combination with a ScreenContext element with a structure of type ScreenCenterContextType.
	/// 
	/// 
	public class ScreenCenterContext
	{
		virtual public com.teltatro.miaware.clientsdk.common.geometry.Point CenterPoint
		{
			get
			{
				return centerPoint;
			}
			
			set
			{
				centerPoint = value;
			}
			
		}
		virtual public double ZoomFactor
		{
			get
			{
				return m_zoomFactor;
			}
			
			set
			{
				m_zoomFactor = value;
				// Any assignment marks the zoom as specified, 0 included. The radius constructors
				// never assign it, so their zoom stays unsent.
				m_zoomFactorSpecified = true;
			}
			
		}
		virtual public Distance Radius
		{
			get
			{
				return radius;
			}
			
			set
			{
				radius = value;
			}
			
		}
		private Point centerPoint = null;
		private Distance radius;
		
		private double m_zoomFactor = 0;
		
		private bool m_zoomFactorSpecified = false;
		
		/// <summary> Default constructor for a ScreenCenterContext. This constructor does nothing but
		/// instantiate a new ScreenCenterContext object
		/// </summary>
		public ScreenCenterContext()
		{
		}
		
		/// <summary> This constructor sets the x, y, and zoomFactor for a new ScreenCenterContext
		/// 
		/// </summary>
		public ScreenCenterContext(double x, double y, double zoomFactor)
		{
			this.centerPoint = GeometryUtils.newPoint(x, y);
			ZoomFactor = zoomFactor;
		}
		
		public ScreenCenterContext(double x, double y, Distance radius)
		{
			this.centerPoint = GeometryUtils.newPoint(x, y);
			this.radius = radius;
		}
		
		/// <summary> This constructor sets the centerPoint and zoomFactor for a new ScreenCenterContext
		/// 
		/// </summary>
		public ScreenCenterContext(Point centerPoint, double zoomFactor)
		{
			this.centerPoint = centerPoint;
			ZoomFactor = zoomFactor;
		}
		
		/// <summary> This constructor sets the centerPoint and the radius for a new ScreenCenterContext
		/// 
		/// </summary>
		public ScreenCenterContext(Point centerPoint, Distance radius)
		{
			this.centerPoint = centerPoint;
			Radius = radius;
		}
		
		/// <summary> This method is used to take the given object and convert it into
		/// it's corresponding stuff object. The stuff object is used when
		/// sanding the message.
		/// 
		/// </summary>
		public virtual ScreenCenterContextType toXLS()
		{
			ScreenCenterContextType net = new ScreenCenterContextType();
			if (CenterPoint != null)
			{
				net.CenterPoint = this.centerPoint.toXLS();
			}
			// Radius and zoom are independent here, and both are sent when both are set.
			if (Radius != null)
			{
				RadiusType rt = new RadiusType();
				rt.unit = radius.DistanceUnitType;
				// Casting to decimal throws OverflowException for NaN, infinity or magnitudes
				// beyond decimal's range.
				rt.Value = (decimal) radius.Value;
				net.Radius = rt;
			}
			if (m_zoomFactorSpecified)
			{
				net.ZoomFactor = this.m_zoomFactor;
				net.ZoomFactorSpecified = true;
			}
			else
			{
				// Keeping this false makes the serializer leave ZoomFactor out.
				net.ZoomFactorSpecified = false;
			}
			
			return net;
		}
	}
}
