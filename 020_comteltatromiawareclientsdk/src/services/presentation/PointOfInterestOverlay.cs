/*
 * Turns a point of interest, together with its display style and z-order, into an OverlayType stub
 * for a map request. toOverlayType builds an OverlayTypeEx only when composite rendering has been
 * set. It copies the z-order unless it is -1, adds the style if there is one, and adds the POI
 * stub from the inherited toXLS.
 */
using System;
using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.presentation
{
	/// <summary> PointOfInterestOverlay information attached to a PortrayMap map image.
	/// 
	/// </summary>
	public class PointOfInterestOverlay : com.teltatro.miaware.clientsdk.common.PointOfInterest, Overlay
	{
		private Style style;
		private int zorder;
		
		// Variable to support compositeRendering, not part of the construct os the PointOfInterestOverlay.
		private System.Object m_compositeRendering;

		public virtual Style Style
		{
			get
			{
				return style;
			}
			
			set
			{
				this.style = value;
			}
		}

		public virtual int Zorder
		{
			get
			{
				return zorder;
			}
			
			set
			{
				this.zorder = value;
			}
		}

		
		/// <summary>
		/// The backing field is a boxed object that stays null until this setter runs, so
		/// toOverlayType can tell "never set" apart from an explicit false.
		/// </summary>
		public bool IsCompositeRendering
		{
			get
			{
				return this.m_compositeRendering != null ? (bool)this.m_compositeRendering : false;
			}

			set
			{
				this.m_compositeRendering = value;
			}
		}

		public OverlayType toOverlayType()
		{
			OverlayType xlsType = null;

			if(this.m_compositeRendering != null)
			{
				xlsType = new OverlayTypeEx();

				((OverlayTypeEx)xlsType).compositeRendering = Convert.ToBoolean(this.IsCompositeRendering);
			}else
			{
				xlsType = new OverlayType();
			}


			// -1 means "send no z-order". The field starts at 0, though, so an overlay that never
			// had Zorder set sends "0".
			if(this.Zorder != -1)xlsType.zorder = this.Zorder.ToString();

			if(this.Style != null)
                xlsType.Style = this.Style.toXLS();
			
			// The cast throws an InvalidCastException if the inherited toXLS returns something
			// other than a PointOfInterestType.
			PointOfInterestType xlsPOIType = (PointOfInterestType) this.toXLS();
            
			xlsType.POI = xlsPOIType;

			return xlsType;
			
		}

		/// <summary> default constructor
		/// </summary>
		public PointOfInterestOverlay()
		{
		}
	}
}
