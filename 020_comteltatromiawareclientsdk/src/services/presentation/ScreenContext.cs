using System;
using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.common.geometry;
using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.uom;

namespace com.teltatro.miaware.clientsdk.services.presentation
{
	/// <summary> specifies the extent of the area to display on the map. To specify the extent, choose either the ScreenCenterContext (center and radius) or the BBOXContext (bounding box).
	/// 
	/// </summary>
	public class ScreenContext
	{
		virtual public Point CenterPoint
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
				return zoomFactor;
			}
			
			set
			{
				zoomFactor = value;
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
		
		virtual public Envelope BoxContext
		{
			get
			{
				return bBBoxContext;
			}
			
			set
			{
				bBBoxContext = value;
			}
			
		}
		/// <summary> BBoxContext and ScreenCenterContext  are the Except part of the choice of sequence</summary>
		private Envelope bBBoxContext = null;
		private Point centerPoint = null;
		private double zoomFactor;
		private Distance radius;
		
		/// <summary> * This method is used to take the given object and convert it into
		/// * its corresponding stuff object. The stuff object is used when
		/// * sending the message.
		/// </summary>
		public ScreenContextType toXLS()
		{
			ScreenContextType net = new ScreenContextType();
			System.Object net_Center = null;
			// A bounding box takes precedence. When it is set, the center point, radius and zoom
			// are ignored.
			if (BoxContext != null)
			{
				net_Center = this.BoxContext.toXLS();
				net.BBoxContext = (EnvelopeType) net_Center;
			}
			else
			{
				net_Center = new ScreenCenterContextType();
				if (centerPoint != null)
					((ScreenCenterContextType) net_Center).CenterPoint = centerPoint.toXLS();
				
				// Radius takes precedence over zoom. Without a radius, the zoom is sent even if
				// never assigned, in which case it is 0.
				if (radius != null)
				{
					RadiusType rt = new RadiusType();
					// Casting to decimal throws OverflowException for NaN, infinity or
					// out-of-range values.
					rt.Value = (decimal) radius.Value;
					rt.unit = radius.DistanceUnitType;
					((ScreenCenterContextType) net_Center).Radius = rt;
				}
				else
				{
					((ScreenCenterContextType) net_Center).ZoomFactor = zoomFactor;
					((ScreenCenterContextType) net_Center).ZoomFactorSpecified = true;
				}
				net.ScreenCenterContext = (ScreenCenterContextType) net_Center;
			}
			return net;
		}
	}
}
