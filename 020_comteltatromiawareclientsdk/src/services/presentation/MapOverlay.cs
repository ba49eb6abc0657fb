/*
 * Extends the common Map with a style, a z-order and an optional composite-rendering flag, and
 * turns it into an OverlayType stub for a map request. toOverlayType fills the map from the
 * inherited toXLS, then sets its Content and BBoxContext from this object's own fields.
 */
using System;
using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.common.geometry;
using OverlayType = com.teltatro.miaware.clientsdk.stub.OverlayType;
using MapType     = com.teltatro.miaware.clientsdk.stub.MapType;
using Convert	  =	System.Convert;

namespace com.teltatro.miaware.clientsdk.services.presentation
{
	/// <summary>
	/// Class to define the properties of a map overlay
	/// 
	/// </summary>
	[Serializable]
	public class MapOverlay : com.teltatro.miaware.clientsdk.common.Map, com.teltatro.miaware.clientsdk.services.presentation.Overlay
	{
		public virtual Style Style			{ get{return style;  } set{ style = value;}  }
		private Style style;
		public virtual int Zorder			{ get{return zorder; } set{zorder=value;}     }
		private int zorder;
		/// <summary>
		/// Kept as a boxed object so that null means never set. The getter reports false in that
		/// case, but toOverlayType tells the two apart.
		/// </summary>
		private object m_compositeRendering;
        public bool IsCompositeRendering
        {
            set
            {
                m_compositeRendering = value;
            }

            get
            {
                return m_compositeRendering != null ? (bool) m_compositeRendering : false;
            }
        }

		public com.teltatro.miaware.clientsdk.stub.OverlayType toOverlayType()
		{
			OverlayType overlayType = null;
			// The extended OverlayTypeEx is used only when the flag was set, even to false;
			// otherwise the plain type carries no compositeRendering field.
			if( m_compositeRendering != null )
			{
				overlayType = new OverlayTypeEx();
				((OverlayTypeEx)overlayType).compositeRendering = Convert.ToBoolean( IsCompositeRendering );
			}
			else
			{
				overlayType = new OverlayType();
			}
			// -1 counts as no value for Zorder, Width and Height, so those fields stay unset in
			// the stub.
			if (Zorder != -1) overlayType.zorder = Zorder+"";
			if (this.Style != null) overlayType.Style = this.Style.toXLS();
			MapType map  = new MapType();
			map          = toXLS(map);
			ContentType content=new ContentType();
			if(Data !=null)
			{
				// The whole byte array is sent as one Base64 string.
				content.Data = Convert.ToBase64String(this.Data,0,this.Data.Length);
			}
			if(URL != null)
			{
				content.URL = this.URL;
			}

			if(Format != null)
			{
				content.format = this.Format;
			}

			if(Width != -1)
			{
				content.width = this.Width + "";
			}

			if(Height != -1)
			{
				content.height = this.Height + "";
			}
			map.Content = content;
			if(BBoxContext  != null)
			{
				map.BBoxContext = BBoxContext.toXLS();
			}
			overlayType.Map = map;
			return overlayType;
		}
	}
}
