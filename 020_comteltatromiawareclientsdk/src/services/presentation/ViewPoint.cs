using System;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.presentation
{
	///
	/// 
	/// This feature is experimental; it will allow a change to the rasterization based on the viewpoint. The actual X, Y, Z will have no meaning in Pres Services. The string in miv:ViewPointType will be anaysed by CGI/J2V and converted to X, Y, X.
	/// The Z value will control the rendering; input and create the X, Y, X values using the formula, Z=scale + (a slight adjustment). Where "Scale" is the scale denom (e.g., 250,000). Where the "slight adjustment" will depend on other factors, such as the DPI of the display monitor.
	/// 
	/// 
	public class ViewPoint
	{
		virtual public double X
		{
			get
			{
				return m_x;
			}
			
			set
			{
				m_x = value;
			}
			
		}
		virtual public double Y
		{
			get
			{
				return m_y;
			}
			
			set
			{
				m_y = value;
			}
			
		}
		virtual public double Z
		{
			get
			{
				return m_z;
			}
			
			set
			{
				m_z = value;
			}
			
		}
		virtual public System.String Value
		{
			get
			{
				return m_value;
			}
			
			set
			{
				m_value = value;
			}
			
		}
		virtual public System.String SRS
		{
			get
			{
				return m_srs;
			}
			
			set
			{
				m_srs = value;
			}
			
		}
		virtual public System.String Orientation
		{
			get
			{
				return m_orientation;
			}
			
			set
			{
				m_orientation = value;
			}
			
		}
		
		private System.String m_value;
		private System.String m_orientation;
		private System.String m_srs;
		private double m_x;
		private double m_y;
		private double m_z;
		public ViewPoint()
		{
		}
		
		public ViewPoint(System.String value_Renamed)
		{
			Value = value_Renamed;
		}
		
		public ViewPoint(double X, double Y, double Z)
		{
			this.X = X;
			this.Y = Y;
			this.Z = Z;
		}
		
		public virtual ViewPointType toXLS()
		{
			ViewPointType net = new ViewPointType();
			// An explicit Value string takes precedence over the coordinates.
			if (Value != null)
			{
				net.Value = Value;
			}
			else if (m_x != null && m_y != null && m_z != null)
			{
				// A double is never null, so this branch always runs when Value is null. It joins
				// the coordinates with spaces using the invariant culture, e.g. 1, 2, 250000 gives
				// "1 2 250000". Unset coordinates give "0 0 0".
				net.Value = m_x.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + m_y.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + m_z.ToString(System.Globalization.CultureInfo.InvariantCulture);
			}
			
			if (SRS != null)
			{
				net.SRS = SRS;
			}
			if (Orientation != null)
			{
				net.orientation = Orientation;
			}
			else
			{
				// This fixed default is sent when no orientation is set, so an orientation is
				// always present.
				net.orientation = "1 0 0 -1.57";
			}
			return net;
		}
	}
}
