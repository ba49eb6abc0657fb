using System;


using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.common.geometry;
using com.teltatro.miaware.clientsdk.uom;

namespace com.teltatro.miaware.clientsdk.services.presentation
{
	/// <summary>RasterLayer is an extension to the presentation service map.
	/// <para>The portayMapResponse can return information about the blank map used by a client to decorate, 
	/// annotate, and render a map. The map information can include such information as the map ID, 
	/// map title, height and width of the map, the coordinate reference system, and the map extents.</para> 
	/// 
	/// <p><b>For Example</b></p> The following portayMapResponse for a TeltaTro RasterLayer
	/// <p><code>&lt;?xml version=&quot;1.0&quot; encoding=&quot;UTF-8&quot;?&gt;</code></p>
	/// <p><code>&lt;sce:PortrayMapResponse&gt;</code></p>
	/// <p><code>&lt;Map mapID=&quot;default&quot; height=&quot;400&quot; width=&quot;400&quot;&gt;	</code></p>
	/// <p><code> &lt;BoundingBox srs=&quot;EPSG:4326&quot;&gt;	</code></p>
	/// <p><code>    &lt;miv:Envelope&gt;	</code></p>
	/// <p><code>     &lt;miv:LowerCorner&gt;	</code></p>
	/// <p><code>      &lt;miv:X&gt;-2.21&lt;/miv:X&gt;	</code></p>
	/// <p><code>      &lt;miv:Y&gt;53.47&lt;/miv:Y&gt;	</code></p>
	/// <p><code>     &lt;/miv:LowerCorner&gt;	</code></p>
	/// <p><code>     &lt;miv:UpperCorner&gt;	</code></p>
	/// <p><code>      &lt;miv:X&gt;-2.17&lt;/miv:X&gt;	</code></p>
	/// <p><code>      &lt;miv:Y&gt;53.49&lt;/miv:Y&gt;	</code></p>
	/// <p><code>     &lt;/miv:UpperCorner&gt;	</code></p>
	/// <p><code>    &lt;/miv:Envelope&gt;	</code></p>
	/// <p><code> &lt;/BoundingBox&gt;	</code></p>
	/// <p><code> &lt;ImageArea&gt;	</code></p>
	/// <p><code>   &lt;miv:Rectangle&gt;	</code></p>
	/// <p><code>     &lt;miv:pmin x=&quot;0&quot; y=&quot;0&quot;/&gt;	</code></p>
	/// <p><code>     &lt;miv:pmax x=&quot;400&quot; y=&quot;400&quot;/&gt;	</code></p>
	/// <p><code>   &lt;/miv:Rectangle&gt;	</code></p>
	/// <p><code> &lt;/ImageArea&gt;	</code></p>
	/// <p><code> &lt;RasterLayer mapID=&quot;data/Images/StressTest/512x512ts7_3/512x512ts7_3.jp2&quot;&gt;	</code></p>
	/// <p><code> &lt;/RasterLayer&gt;	</code></p>
	/// <p><code>&lt;/Map&gt;      	</code></p>
	/// <p><code>&lt;/sce:PortrayMapResponse&gt;</code></p>
	/// </summary>
	public class RasterLayer:com.teltatro.miaware.clientsdk.common.Map
	{
		virtual public DisplayRange DisplayRange
		{
			get
			{
				return m_displayRange;
			}
			
			set
			{
				m_displayRange = value;
			}
			
		}
		virtual public System.String name
		{
			get
			{
				return m_name;
			}
			
			set
			{
				m_name = value;
			}
			
		}
		virtual public System.String order
		{
			get
			{
				return m_order;
			}
			
			set
			{
				m_order = value;
			}
			
		}
		virtual public bool compositeRendering
		{
			get
			{
				return m_compositeRendering;
			}
			
			set
			{
				m_compositeRendering = value;
			}
			
		}
		private DisplayRange m_displayRange = null;
		private System.String m_name = null;
		private System.String m_order = null;
		private bool m_compositeRendering = false;
		
		
		/// <summary> The Default Constructor required for Bean Constructors.</summary>
		public RasterLayer()
			: base()
		{
		}
		
		/// <summary> Constructor to marshal RasterLayer Stub into a Map Simple Object</summary>
		public RasterLayer(RasterLayerType xlsRasterLayer):base(xlsRasterLayer)
		{
			// The stub must be non-null. The base constructor reads it first for the common Map
			// fields.
			if (xlsRasterLayer.DisplayRange != null)
			{
				m_displayRange = new DisplayRange(xlsRasterLayer.DisplayRange);
			}
			
			// The name and order are copied as-is, null included.
			m_name = xlsRasterLayer.name;
			
			m_order = xlsRasterLayer.order;
			
			// This is a plain bool, so unlike the overlays' flag it is always sent. Unset and
			// false look the same.
			m_compositeRendering = xlsRasterLayer.compositeRendering;
		}
		
		/// <summary> toXLS converts this RasterLayer into its stub object</summary>
		/// <returns>RasterLayerType
		/// 
		/// </returns>
		public RasterLayerType toXLS()
		{
			RasterLayerType xlsRasterLayer = new RasterLayerType();
			
			// The return value is discarded. The base Map fields are written into this same stub
			// before the layer-specific ones.
			toXLS(xlsRasterLayer);
			
			if (m_displayRange != null)
			{
				xlsRasterLayer.DisplayRange = m_displayRange.toXLS();
			}
			// A null name or order is written through as null.
			xlsRasterLayer.name = m_name;
			
			xlsRasterLayer.order = m_order;
			
			xlsRasterLayer.compositeRendering = m_compositeRendering;
			
			return xlsRasterLayer;
		}
	}
}
