using System;
using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.common.geometry;
using com.teltatro.miaware.clientsdk.uom;

namespace com.teltatro.miaware.clientsdk.services.presentation
{
	/// <summary>This option lets you specify attributes for a scale bar that displays on top of your map.</summary>
	public class ScaleBar
	{
		virtual public Font Font
		{
			get
			{
				return m_font;
			}
			
			set
			{
				m_font = value;
			}
			
		}
		virtual public System.String BGcolor
		{
			get
			{
				return m_bgColor;
			}
			
			set
			{
				m_bgColor = value;
			}
			
		}
		virtual public bool Transparent
		{
			get
			{
				return m_transparent;
			}
			
			set
			{
				m_transparent = value;
			}
			
		}
		virtual public System.String Format
		{
			get
			{
				return m_format;
			}
			
			set
			{
				m_format = value;
			}
			
		}
		virtual public int Width
		{
			get
			{
				return m_width != null?(int) m_width:0;
			}
			
			set
			{
				m_width = value;
			}
			
		}
		
		virtual public int Height
		{
			get
			{
				return m_height != null?(int) m_height:0;
			}
			
			set
			{
				m_height = value;
			}
			
		}
		virtual public presentationContentType ContentType
		{
			get
			{
				return m_content;
			}
			
			set
			{
				m_content = value;
			}
			
		}
		virtual public DistanceUnitType Unit
		{
			get
			{
				return m_unit;
			}
			
			set
			{
				m_unit = value;
			}
			
		}
		
		/// <summary>
		/// Width, height and interval are held boxed so that unset differs from 0. The getters
		/// return 0 when unset, but toXLS emits a value only once it has been assigned, e.g. Width
		/// = 0 sends "0".
		/// </summary>
		private System.Object m_width;
		private System.Object m_height;
		private System.String m_bgColor;
		
		private System.String m_format = null;
		/// <summary>
		/// The content type defaults to Data and is always sent.
		/// </summary>
		private presentationContentType m_content = presentationContentType.Data;
		private DistanceUnitType m_unit;
		
		private Font m_font = null;
		
		private System.Object m_interval;
		
		private bool m_transparent = false;
		
		/// <summary>
		/// Unit is sent only when this flag is true. Setting Unit alone does not raise it.
		/// </summary>
		private bool _isDistanceUnitSpecified = false;
		
		/// <summary> The no argument constructor required for this java bean.</summary>
		public ScaleBar()
		{
		}
		
		/// <summary> This constructor created the ScaleBar object with a format, width, and height</summary>
		/// <param name="width">An int value for the width of the scaleBar object.
		/// </param>
		/// <param name="height">An int value that is set for the height of the scale bar.
		/// </param>
		/// <param name="format">A String value set for the format of the size bar is set here
		/// </param>
		public ScaleBar(int width, int height, System.String format)
		{
			// A null format is left off the output.
			Format = format;
			Width = width;
			Height = height;
		}
		
		/// <summary> This constructor sets the content, format, width, and height</summary>
		/// <param name="width">An int value for the width of the scaleBar object.
		/// </param>
		/// <param name="height">An int value that is set for the height of the scale bar.
		/// </param>
		/// <param name="format">A String value set for the format of the size bar is set here
		/// </param>
		/// <param name="content">The content type for the scaleBar object. This value must be a presentationContentType
		/// </param>
		public ScaleBar(int width, int height, System.String format, presentationContentType content)
		{
			Format = format;
			Width = width;
			Height = height;
			ContentType = content;
		}
		
		public bool isDistanceUnitSpecified
		{
			get
			{
				return this._isDistanceUnitSpecified;
			}
			
			set
			{
				this._isDistanceUnitSpecified = value;
			}
			
		}
		
		public int interval
		{
			get
			{
				return m_interval != null?(int) m_interval:0;
			}
			
			set
			{
				m_interval = value;
			}
			
		}
		
		/// <summary> This creates a toStub method for the ScaleBar object</summary>
		/// <returns> ScaleBarType
		/// </returns>
		public virtual ScaleBarType toXLS()
		{
			ScaleBarType net = new ScaleBarType();
			
			if (m_interval != null)
			{
				net.interval = interval.ToString();
			}
			
			if (m_width != null)
				net.width = Width.ToString();
			if (m_height != null)
				net.height = Height.ToString();
			if (Format != null)
				net.format = Format;
			// The content type is written unconditionally, unlike the optional fields around it.
			net.content = ContentType;
			if (isDistanceUnitSpecified)
			{
				net.unit = Unit;
				net.unitSpecified = true;
			}
			
			if (this.Font != null)
			{
				net.Font = this.Font.toXLS();
			}
			if (BGcolor != null)
			{
				net.BGcolor = BGcolor;
			}
			// The transparent flag is always sent, and it is false unless set.
			net.transparent = m_transparent;
			
			return net;
		}
	}
}
