#pragma warning disable 1591

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TeltaTro.Engine;
using TeltaTro.Mapping;
using TeltaTro.Mapping.Legends;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Control that renders legends.
	/// </summary>
	[System.ComponentModel.Designer("TeltaTro.Design.Windows.LegendControlDesigner, TeltaTro.Design, Version=9.3.0.93, Culture=neutral,	PublicKeyToken=93e298a0f6b95eb1")]
	[System.ComponentModel.Design.Serialization.DesignerSerializer("TeltaTro.Design.Windows.LegendControlSerializer, TeltaTro.Design, Version=9.3.0.93, Culture=neutral,	PublicKeyToken=93e298a0f6b95eb1", typeof(System.ComponentModel.Design.Serialization.CodeDomSerializer))]
	[TypeConverterAttribute(typeof(LegendControlTypeConverter))]
	public class LegendControl : System.Windows.Forms.ScrollableControl
	{
		/// <summary>
		/// Win32 scroll message numbers: 276 is WM_HSCROLL and 277 is WM_VSCROLL.
		/// </summary>
		private const int WM_HSCROLL = 276;
		private const int WM_VSCROLL = 277;
		private const int SB_THUMBTRACK = 5;
		private const int SB_THUMBPOSITION = 4;

		#region Fields

		internal System.ComponentModel.Container _components;
		Legend _legend;
		/// <summary>
		/// True only for a legend this control created itself; such a legend is removed from the
		/// map or released on dispose.
		/// </summary>
		bool _bOwnLegend;
		Map _map;
		string _legendAlias;
		/// <summary>
		/// When false the legend's handle and DPI are not set at handle creation; the adornment
		/// subclass passes false.
		/// </summary>
		bool _bOwnWindow;
		#endregion

		#region Constructors

		/// <summary>Create an unattached legend control.</summary>
		public LegendControl() : this(null, null)
		{
		}

		/// <summary>Create an unattached legend control.</summary>
		public LegendControl(string legendAlias) : this(null, null)
		{
			// Kept until a legend with this alias is found on the map assigned later.
			_legendAlias = legendAlias;
		}

	
		/// <summary>Create a legend control attached to a specified map.</summary>
		/// <param name="map">map</param>
		public LegendControl(Map map) : this(map, null)
		{
		}
	
		/// <summary>Create a legend control attached to a specified map and legend.</summary>
		public LegendControl(Map map, Legend legend) : this(map, legend, true)
		{
		}
	
	
		internal LegendControl(Map map, Legend legend, bool bOwnWindow)
		{
			_bOwnWindow = bOwnWindow;
			_map = map;

			InitializeComponent();

			// Resizes are repainted through ResizeHandler's Invalidate.
			ResizeRedraw = false;

			AutoScroll = true;

			if (legend == null)
			{
				// create a new legend to use
				if (_map != null)
					_legend = map.Legends.CreateLegend(Size);	
				else
					_legend = null;
			
				_bOwnLegend = true;
			}
			else
			{
                // we don't take ownership of the caller's legend
                _legend = legend;
                _bOwnLegend = false;
            }

			if (_legend != null)
				AutoScrollMinSize = _legend.Size;

			Resize += new EventHandler(ResizeHandler);

			SubscribeToLegendEvents();

			// if we don't do this then the handle may not get created until we need it
			// and we don't want to actually draw just yet.
			CreateControl();
		}

		#endregion

		#region Methods

		protected override void Dispose(bool disposing)
		{
			// Runs also from a finalizer call, so owned legend cleanup happens whether or not
			// disposing is true.
			if (_map!=null && _legendAlias!=null)
				SubscribeToLegendsEvents(false);
			UnsubscribeFromLegendEvents();
			//get rid of any legend we've created ourselves
			if (_bOwnLegend && _legend != null)
			{
				// A map-owned legend is removed through the map's collection; without a map its
				// resources are released directly.
				if (_map != null)
					_map.Legends.Remove(_legend);
				else
					_legend.ReleaseResources();

				_bOwnLegend = false;
				_legend = null;
			}	

			if (disposing)
			{
				if (_components != null)
				{
					_components.Dispose();
				}
			}
			
			base.Dispose(disposing);
		}

		void SubscribeToLegendEvents()
		{
			if (_legend!=null)
			{
				_legend .ViewChangedEvent += new ViewChangedEventHandler(Legend_ViewChanged);

				if (_legend.Frames!=null)
				{
					_legend.Frames.Added += new CollectionEventHandler(LegendFrame_Added);
					_legend.Frames.Removed += new CollectionEventHandler(LegendFrame_Removed);
				}
			}
		}

		void UnsubscribeFromLegendEvents()
		{
			if (_legend!=null)
			{
				_legend .ViewChangedEvent -= new ViewChangedEventHandler(Legend_ViewChanged);

				if (_legend.Frames!=null)
				{
					_legend.Frames.Added -= new CollectionEventHandler(LegendFrame_Added);
					_legend.Frames.Removed -= new CollectionEventHandler(LegendFrame_Removed);
				}
			}
		}
	

		void InitializeComponent()
		{
			this._components = new System.ComponentModel.Container();
		}
	
		#endregion

		#region Properties

		protected override Size DefaultSize
		{
			get
			{
				return new Size(300, 400);
			}
		}



		/// <summary>Specifies the map to which this legend control is attached.</summary>
		/// <remarks>A legend control need not be attached to a map. It may be linked to a 
		/// legend directly, leaving to that the task of locating the next map that shares the 
		/// same legend.</remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Map Map
		{
			get
			{
				return _map;
			}
			set
			{
				// if changed, remove legends
				if (value!=_map)
				{
					// Dropping the old legend through the property also removes it from the old
					// map if this control owns it.
					if (_legend!=null)
						Legend = null;

					if (_map!=null && _legendAlias!=null)
						SubscribeToLegendsEvents(false);

					_map = value;

					//if we have a legend alias, try and get the legend for our map
					//and attach that to our control
					if (_map!=null && _legendAlias!=null)
					{
						TeltaTro.Mapping.Legends.Legend lg = GetLegend(_map, _legendAlias);
						if (lg!=null)
						{
							Legend = lg;
							_legendAlias = null;
						}
						else
							//see if map gets this legend later
							SubscribeToLegendsEvents(true);

					}
				}
			}
		}

		private void SubscribeToLegendsEvents(bool subscribe)
		{
			if (subscribe)
				_map.Legends.Added +=new CollectionEventHandler(MapLegends_Added);
			else
				_map.Legends.Added -=new CollectionEventHandler(MapLegends_Added);
		}

		private void MapLegends_Added(object sender, CollectionEventArgs e)
		{
			TeltaTro.Mapping.Legends.Legend lg = e.Item as TeltaTro.Mapping.Legends.Legend;
			if (lg!=null && lg.Alias==_legendAlias)
			{
				// Unsubscribing first means the handler attaches at most once.
				SubscribeToLegendsEvents(false);

				_legendAlias = null;
				Legend = lg;
				lg.Invalidate();
			}
		}

		Legend GetLegend(Map map, string alias)
		{
			System.Collections.IEnumerator e = map.Legends.GetEnumerator();
			while(e.MoveNext())
			{
				Legend lgFound = (e.Current as TeltaTro.Mapping.Legends.Legend);
				if (lgFound!=null && lgFound.Alias==alias)
					return lgFound;
			}
			return null;
		}

		/// <summary>Specifies the legend to which this legend control is attached.</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Legend Legend
		{
			get
			{
				return _legend;
			}
			set
			{
				//Unsubscribe from old legend events.
				UnsubscribeFromLegendEvents();

				// Only a legend this control created is removed; a caller's legend is left on the
				// map.
				if (_bOwnLegend && _map!=null && _legend!=null)
					_map.Legends.Remove(_legend);

				_legend = value;
				// A legend assigned through this property is never owned, so disposing never
				// removes it.
				_bOwnLegend = false;

				if (_legend!=null)
				{
					// Reading Handle creates the window if needed, so the legend can draw into it.
					_legend.Handle = Handle;
					SubscribeToLegendEvents();
				}
				// With no legend the scroll range collapses to empty.
				AutoScrollMinSize = (_legend!=null ? _legend.Size : Size.Empty);

				Refresh();
			}
		}
		#endregion

		#region Overrides

		protected override void OnHandleCreated(EventArgs e)
		{
			if (_bOwnWindow && _legend!=null)
			{
				_legend.Handle = this.Handle;
				// The legend is given the screen DPI so its layout matches the window it draws
				// into.
				using (Graphics g = Graphics.FromHwnd(this.Handle))
				{
					_legend.DpiX = g.DpiX;
				}
			}
			base.OnHandleCreated (e);
		}

		protected override void OnHandleDestroyed(EventArgs e)
		{
			if (_legend!=null)
				_legend.Handle = IntPtr.Zero;
			base.OnHandleDestroyed (e);
		}

		/// <summary>
		/// Background painting is left to OnPaint, which clears and draws in one pass to avoid
		/// flicker.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
		}

		#endregion

		#region Event Handlers

		private void ResizeHandler(object sender, EventArgs e)
		{
			Invalidate();
		}
		
		private void Legend_ViewChanged(object sender, ViewChangedEventArgs e)
		{
			if (!(sender is Legend))
				return;

			if (e.SizeChange)
				if (_legend!=null)
					AutoScrollMinSize = _legend.Size;
		}

		protected override void OnPaint( PaintEventArgs e )
		{
			base.OnPaint(e);

			if (_legend !=null)
			{
				Point p = AutoScrollPosition;
				Point org = new Point(0,0);
				// AutoScrollPosition is zero or negative, so the legend is drawn shifted up and
				// left by the scrolled amount.
				org.Offset(p.X, p.Y);

				e.Graphics.Clear(this.BackColor);
				this._legend.Draw(e.Graphics,e.ClipRectangle, org);
			}
			else
			{
				base.OnPaintBackground(e);
			}
		}		
		#endregion

		/// <summary>
		/// Give the legend control the focus when we get clicked on
		/// </summary>
		/// <param name="mea"></param>
		protected override void OnMouseDown(MouseEventArgs mea)
		{
			Focus();
			base.OnMouseDown (mea);
		}

		void LegendFrame_Added(object sender, CollectionEventArgs e)
		{
		}

		void LegendFrame_Removed(object sender, CollectionEventArgs e)
		{
		}

		protected override void WndProc(ref Message m)
		{
			if (m.Msg == WM_HSCROLL || m.Msg == WM_VSCROLL)
			{
				//legend frame scrolling
				Invalidate();
			}
		
			base.WndProc (ref m);
		}

	}

	internal class LegendControlTypeConverter : TypeConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
		{
			if( destType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) )
				return true;
			return base.CanConvertTo (context, destType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
		{
			if( destType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) )
			{
				LegendControl legendControl = value as LegendControl;
				if (legendControl != null)
				{
					if (legendControl.Legend!=null)
						return new System.ComponentModel.Design.Serialization.InstanceDescriptor( typeof(LegendControl).GetConstructor(new Type[]{typeof(string)}), new object[]{legendControl.Legend.Alias}) ;
					else
						return new System.ComponentModel.Design.Serialization.InstanceDescriptor( typeof(LegendControl).GetConstructor(new Type[] {}), null) ;
				}
			}
			return base.ConvertTo (context, culture, value, destType);
		}
	}


	/// <summary>
	/// Control that renders legend frames.
	/// </summary>
	[ToolboxItem(false) ]
	public class LegendFrameControl : System.Windows.Forms.Control
	{
		#region Fields

        internal System.ComponentModel.Container _components;

        LegendFrame _legendFrame;

		#endregion Fields

		#region Constructors

		public LegendFrameControl(LegendFrame frame)
		{
			InitializeComponent();

			ResizeRedraw = false;

			// set the legend region
			_legendFrame = frame;

			// set the size of the control to match the legend swatch
			Size = _legendFrame.Size;

			// if we don't do this then the handle may not get created until we need it
			// and we don't want to actually draw just yet.
			CreateControl(); 
		}

		#endregion
	
		#region Methods

	    protected override void Dispose(bool disposing)
	    {
	        if (disposing && _components != null) _components.Dispose();
	        base.Dispose(disposing);
	    }

		void InitializeComponent()
		{
			this._components = new System.ComponentModel.Container();
		}

		#endregion Methods
			
		#region Properties

		public LegendFrame LegendFrame
		{
			get
			{
				return _legendFrame;
			}
			set
			{
				_legendFrame = value;
				Refresh();
			}
			
		}
			

		#endregion Properties
				
		#region	overrides

		protected override void OnHandleCreated(EventArgs e)
		{
			using (Graphics g = Graphics.FromHwnd(this.Handle))
			{
				// The frame gets the window's DPI before first paint so its sizes match the
				// screen.
				_legendFrame.DpiX = g.DpiX;
			}

			base.OnHandleCreated (e);
		}

		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
		}


		protected override void OnMouseDown(MouseEventArgs mea)
		{
			Focus();
			base.OnMouseDown (mea);
		}

		#endregion
	}
}
#pragma warning restore 1591
