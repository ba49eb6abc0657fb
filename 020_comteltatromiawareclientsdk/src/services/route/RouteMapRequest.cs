using System;
using com.teltatro.miaware.clientsdk.common.geometry;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.route
{
	/// <summary>
	/// Asks for one map image of the route: its extent, size, image format and style.
	/// </summary>
	public class RouteMapRequest
	{
		private Envelope m_bbox;
		private int m_width;
		private int m_height;
		private string m_format;
		private string m_bgColor;
		private bool m_transparent;
		private bool m_transparentSpecified;
		private RouteMapStyleType m_style;

		public RouteMapRequest()
		{
		}

		public RouteMapRequest(int width, int height, string format, RouteMapStyleType style)
		{
			m_width = width;
			m_height = height;
			m_format = format;
			m_style = style;
		}

		public Envelope BBoxContext
		{
			get { return m_bbox; }
			set { m_bbox = value; }
		}

		public int Width
		{
			get { return m_width; }
			set { m_width = value; }
		}

		public int Height
		{
			get { return m_height; }
			set { m_height = value; }
		}

		public string Format
		{
			get { return m_format; }
			set { m_format = value; }
		}

		public string BGcolor
		{
			get { return m_bgColor; }
			set { m_bgColor = value; }
		}

		public bool Transparent
		{
			get { return m_transparent; }
			set { m_transparent = value; m_transparentSpecified = true; }
		}

		public RouteMapStyleType Style
		{
			get { return m_style; }
			set { m_style = value; }
		}

		internal RouteMapOutputType toXLS()
		{
			RouteMapOutputType rmot = new RouteMapOutputType();
			if (m_bbox != null)
				rmot.BBoxContext = m_bbox.toXLS();
			rmot.width = m_width.ToString();
			rmot.height = m_height.ToString();
			rmot.format = m_format;
			rmot.BGcolor = m_bgColor;
			rmot.transparent = m_transparent;
			rmot.transparentSpecified = m_transparentSpecified;
			rmot.style = m_style;
			return rmot;
		}
	}
}
