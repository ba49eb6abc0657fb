using System;
using com.teltatro.miaware.clientsdk.common;
using  com.teltatro.miaware.clientsdk.stub;
using  com.teltatro.miaware.clientsdk.common.geometry;
using LineString = com.teltatro.miaware.clientsdk.common.geometry.LineString;

namespace com.teltatro.miaware.clientsdk.services.presentation
{
	/// <summary>
	/// This class represents a line string drawn over the map when a request for a map is made.
	/// </summary>
	[Serializable]
	public class LineStringOverlay
	{
		private LineString m_lineString;
		/// <summary>
		/// These styles apply only to the two end points; no style for the line itself is held
		/// here.
		/// </summary>
		private Style  m_startPointStyle;
		private Style  m_endPointStyle;

		/// <summary>
		/// The LineString to be drawn
		/// </summary>
		virtual public LineString LineString
		{
			get
			{
				return m_lineString;
			}
			set
			{
	                   m_lineString = value;
			}
		}
		/// <summary>
		/// The style associated with the starting point of the line
		/// </summary>
		virtual public Style StartPointStyle
		{
			get 
			{
				return m_startPointStyle;
			}
			set
			{
				m_startPointStyle = value;
			}
		}		
		/// <summary>
		/// The style associated with the end point of the line
		/// </summary>
		virtual public Style EndPointStyle
		{
			get 
			{
				return m_endPointStyle;
			}
			set
			{
				m_endPointStyle = value;
			}
		}
		/// <summary>
		/// The constructor
		/// </summary>
		public LineStringOverlay()
		{}
		/// <summary>
		/// constructor that takes the LineString.
		/// </summary>
		/// <param name="ls">LineString</param>
		public LineStringOverlay(LineString  ls )
		{
			m_lineString  = ls;
		}

		/// <summary>
		/// Each part of the message is optional. A missing part, or a null argument, leaves that
		/// field null.
		/// </summary>
		public LineStringOverlay(LineStringOverlayType xlsLineStringOverlay)
		{
			if ( xlsLineStringOverlay != null )
			{
				if( xlsLineStringOverlay.LineString != null )
				{
					m_lineString = new LineString( xlsLineStringOverlay.LineString );
				}
				if( xlsLineStringOverlay.StartPointStyle != null )
				{
					m_startPointStyle = new Style(xlsLineStringOverlay.StartPointStyle);
				}
				if( xlsLineStringOverlay.EndPointStyle != null )
				{
					m_endPointStyle = new Style(xlsLineStringOverlay.EndPointStyle);
				}
			}
		}

		/// <summary>
		/// Only non-null parts are written, so an overlay from the parameterless constructor gives
		/// an empty LineStringOverlayType.
		/// </summary>
		public LineStringOverlayType toXLS()
		{
			LineStringOverlayType xlsLineStringOverlay = new LineStringOverlayType();

			if (m_lineString != null)
			{
				xlsLineStringOverlay.LineString = m_lineString.toXLS();
			}
			if (m_startPointStyle != null)
			{
				xlsLineStringOverlay.StartPointStyle = m_startPointStyle.toXLS();
			}
			if (m_endPointStyle != null)
			{
				xlsLineStringOverlay.EndPointStyle = m_endPointStyle.toXLS();
			}
			return xlsLineStringOverlay	;
		}
	}
}
