using System;
using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.services.route;

namespace com.teltatro.miaware.clientsdk.services.presentation
{
	///
	/// 
	/// is a line geometry overlay denoting a route on PortrayMapResponse.
	/// <para></para>
	/// <para>for example,</para>
	/// <para>&lt;xsd:complexType xsd:name="OverlayType"&gt;</para>
	/// <para>...</para>
	/// <para>    &lt;xsd:element xsd:name="Style" xsd:type="xsd:string" xsd:minOccurs="0"/&gt;</para>
	/// <para>    &lt;xsd:element xsd:name="RouteGeometry" xsd:type="psv:RouteGeometryType" xsd:minOccurs="0"/&gt;</para>
	/// <para>            </para>
	/// <para>    &lt;xsd:attribute xsd:name="zorder" xsd:type="xsd:integer" xsd:use="optional"/&gt;</para>
	/// <para>&lt;/xsd:complexType&gt;.</para>
	/// <para>Example.</para>
	/// <para>&lt;PortrayMapResponse&gt;</para>
	/// <para>...</para>
	/// <para>        &lt;!-- RouteGeometryOverlay--&gt;</para>
	/// <para>        &lt;iterate&gt;</para>
	/// <para>            &lt;Overlay zorder="7"&gt;</para>
	/// <para>                &lt;Style&gt;  &lt;/Style&gt;</para>
	/// <para>                &lt;RouteGeometry&gt;</para>
	/// <para>                    &lt;LineStringType&gt;...&lt;/LineStringType&gt;</para>
	/// <para>                &lt;/RouteGeometry&gt;</para>
	/// <para>                &lt;Points&gt;...&lt;/Points&gt;</para>
	/// <para>                &lt;Text&gt;...&lt;/Text&gt;</para>
	/// <para>                &lt;Orientation&gt;...&lt;/Orientation&gt;</para>
	/// <para>            &lt;/Overlay&gt;</para>
	/// <para>        &lt;/iterate&gt;</para>
	/// <para>...</para>
	/// <para>&lt;/PortrayMapResponse&gt;</para>
	/// 
	/// 
	public class RouteGeometryOverlay:RouteGeometry, Overlay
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
		/// The value -1 means unset, and toOverlayType then leaves zorder off. Other values are
		/// sent as text.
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
		/// This is held boxed so that "never set" differs from false. Only a set value produces an
		/// OverlayTypeEx with the flag.
		/// </summary>
		private System.Object m_compositeRendering = null;
		
		/// <summary> Converts a route geometry overlay object into its corresponding stuff object
		/// 
		/// </summary>
		/// <returns>OverlayType stub object
		/// 
		/// </returns>
		public OverlayType toOverlayType()
		{
			OverlayType overlay = null;
			if (m_compositeRendering != null)
			{
				overlay = new OverlayTypeEx();
				((OverlayTypeEx) overlay).compositeRendering = Convert.ToBoolean(IsCompositeRendering);
			}
			else
			{
				overlay = new OverlayType();
			}
			
			if (Zorder != - 1)
				overlay.zorder = Zorder.ToString();
			if (this.Style != null)
				overlay.Style = this.Style.toXLS();
			
			// Without a LineString, no RouteGeometry element is sent.
			if (LineString != null)
			{
				// A fresh RouteGeometry holding only the line string is converted, so other
				// inherited route fields are not sent.
				RouteGeometry rg = new RouteGeometry();
				rg.LineString = LineString;
				overlay.RouteGeometry = rg.toXLS();
			}
			
			return overlay;
		}
	}
}
