using System;
using System.Drawing;
using System.Windows.Forms;
using TeltaTro.ApplicationWrapper;
using TeltaTro.CoordSysWrapper;
using TeltaTro.Engine;
using TeltaTro.GeoObjectDocWrapper;
using TeltaTro.Geometry;
using TeltaTro.WindowWrapper;

namespace TeltaTro.Mapping
{
	using Rectangle = System.Drawing.Rectangle;

	/// <summary>
	/// The base of everything that shows features in a window: maps, layouts and legends. It holds
	/// the native window and document, the size, the center and the zoom of the view, and raises
	/// ViewChangedEvent, HandleChanged and DisplayCoordSysChangedEvent.
	/// </summary>
	public abstract class FeatureViewer : IObjWinCallbackWrapper, IWindowCallbackWrapper
	{
		private IntPtr _handle;
		private Size _size;
		private object _parent;
		private string _name;
		internal string _alias;
		private DPoint _center;
		private float _dpiX = 96f;
		private DrawingAttributes _drawingAttributes = new DrawingAttributes();
		private CustomProperties _customProperties;
		private Brush _backgroundBrush = new SolidBrush(Color.White);
		private bool _drawSelections = true;
		private IncrementalDraw _incrementalDraw;
		private DRect _nativeBoundsLast;
		private double _stretchRatio = 1.0;
		private int _blockViewChanged;
		private int _blockCSysChanged;
		private mWindow _window;
		private mOBJWINCLASSREC _objWin;
		private mGeoObjectVLayer _geoObjectViewLayer;
		private event ViewChangedEventHandler _viewChangedEvent;

		/// <summary>The layers the viewer shows; only a map has them.</summary>
		internal Layers _layers;

		protected FeatureViewer(IntPtr handle, Size size, object parent)
		{
			_handle = handle;
			_size = size;
			_parent = parent;
		}

		#region Native window and document

		private mMIApp App
		{
			get { return Session.InternalCurrent.GetInternalApp(); }
		}

		private void CreateWindow(mMIDocument doc)
		{
			_objWin = doc as mOBJWINCLASSREC;
			_window = new mWindow(App, doc, _handle, this);
			if (_size.Width != 0 && _size.Height != 0)
				_window.OnSize(new LPoint(_size.Width, _size.Height), _stretchRatio);
		}

		/// <summary>Creates the native map document and its window.</summary>
		internal mViewDoc InitForMap()
		{
			mViewDoc doc = new mViewDoc(App, this);
			CreateWindow(doc);
			return doc;
		}

		/// <summary>Creates the native layout document and its window.</summary>
		internal mLayoutDoc InitForLayout(IManagedLayoutFeatureProperties properties, int dpiX, int dpiY, LRect printArea,
			int docWidthInPixels, int docHeightInPixels)
		{
			mLayoutDoc doc = new mLayoutDoc(App, this, properties);
			CreateWindow(doc);
			doc.InitDoc(_window, dpiX, dpiY, ref printArea, docWidthInPixels, docHeightInPixels);
			_geoObjectViewLayer = doc.GetGeoObjectVLayer();
			return doc;
		}

		/// <summary>Creates the native legend document and its window.</summary>
		internal mLegendDoc InitForLegend()
		{
			mLegendDoc doc = new mLegendDoc(App, this);
			CreateWindow(doc);
			return doc;
		}

		/// <summary>The native window the viewer draws through.</summary>
		internal mWindow Window
		{
			get { return _window; }
			set { _window = value; }
		}

		/// <summary>The native document of the viewer.</summary>
		internal mOBJWINCLASSREC mObjWin
		{
			get { return _objWin; }
		}

		/// <summary>The layer that holds a layout's frames; null for a map, whose layers are its own.</summary>
		internal mGeoObjectVLayer GeoObjectViewLayer
		{
			get { return _geoObjectViewLayer; }
		}

		/// <summary>How much the window stretches the view when its size changes.</summary>
		internal double StretchRatio
		{
			get { return _stretchRatio; }
			set { _stretchRatio = value; }
		}

		#endregion

		#region Identity

		/// <summary>A friendly name.</summary>
		public string Name
		{
			get { return _name; }
			set
			{
				if (_name == value)
					return;
				_name = value;
				if (NameChangedEvent != null)
					NameChangedEvent(this, EventArgs.Empty);
			}
		}

		/// <summary>Raised when <see cref="Name"/> changes.</summary>
		public event EventHandler NameChangedEvent;

		/// <summary>The viewer's unique alias within its parent.</summary>
		public virtual string Alias
		{
			get { return _alias; }
			set { _alias = value; }
		}

		/// <summary>The factory or control that owns this viewer.</summary>
		public object Parent
		{
			get { return _parent; }
		}

		/// <summary>Custom properties of the viewer, e.g. the default tool properties.</summary>
		public CustomProperties CustomProperties
		{
			get
			{
				if (_customProperties == null)
					_customProperties = new CustomProperties();
				return _customProperties;
			}
			set
			{
				if (value == null)
					throw new ArgumentNullException("CustomProperties");
				_customProperties = value;
			}
		}

		/// <summary>The layers of the viewer; null for a layout or a legend.</summary>
		public Layers Layers
		{
			get { return _layers; }
		}

		#endregion

		#region Window

		/// <summary>Handle of the window the viewer draws into.</summary>
		public virtual IntPtr Handle
		{
			get { return _handle; }
			set
			{
				if (_handle == value)
					return;
				_handle = value;
				if (_window != null)
					_window.SetHandle(value);
				if (HandleChanged != null)
					HandleChanged(this, new HandleChangeEventArgs(value, _window));
			}
		}

		/// <summary>Raised when the viewer moves to another window.</summary>
		public event HandleChangeEventHandler HandleChanged;

		/// <summary>Size of the view, in pixels.</summary>
		public virtual Size Size
		{
			get { return _size; }
			set { _size = value; }
		}

		/// <summary>Horizontal resolution the viewer draws at.</summary>
		public virtual float DpiX
		{
			get { return _dpiX; }
			set { _dpiX = value; }
		}

		/// <summary>Brush the background is filled with.</summary>
		public Brush BackgroundBrush
		{
			get { return _backgroundBrush; }
			set { _backgroundBrush = value; }
		}

		/// <summary>Whether selected features are drawn highlighted.</summary>
		public bool DrawSelections
		{
			get { return _drawSelections; }
			set { _drawSelections = value; }
		}

		public IncrementalDraw IncrementalDraw
		{
			get { return _incrementalDraw; }
			set { _incrementalDraw = value; }
		}

		/// <summary>Drawing options of the viewer.</summary>
		public virtual DrawingAttributes DrawingAttributes
		{
			get { return _drawingAttributes; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("DrawingAttributes");
				_drawingAttributes = value;
			}
		}

		/// <summary>Marks the whole view to be drawn again.</summary>
		public void Invalidate()
		{
			Invalidate(new Rectangle(System.Drawing.Point.Empty, _size), true);
		}

		public void Invalidate(bool fullRedraw)
		{
			Invalidate(new Rectangle(System.Drawing.Point.Empty, _size), fullRedraw);
		}

		public void Invalidate(Rectangle rectangle)
		{
			Invalidate(rectangle, true);
		}

		/// <summary>
		/// Marks the rectangle to be drawn again; a full redraw also drops what the native window
		/// keeps of the last drawing.
		/// </summary>
		public void Invalidate(Rectangle rectangle, bool fullRedraw)
		{
			if (fullRedraw && _window != null)
				_window.InvalidateBackingStore();
			Control control = Control.FromHandle(_handle);
			if (control != null)
				control.Invalidate(rectangle);
		}

		/// <summary>Draws the part of the view within updateArea.</summary>
		public abstract void Draw(Graphics graphics, Rectangle updateArea);

		/// <summary>Frees the native resources of the viewer.</summary>
		public virtual void ReleaseResources()
		{
			_window = null;
			_objWin = null;
			_geoObjectViewLayer = null;
		}

		/// <summary>True when the viewer shows nothing.</summary>
		public abstract bool Empty { get; }

		#endregion

		#region View

		/// <summary>Center of the view.</summary>
		public virtual DPoint Center
		{
			get { return _center; }
			set { _center = value; }
		}

		/// <summary>Width of the view.</summary>
		public abstract Distance Zoom { get; set; }

		/// <summary>The coordinate system the view shows its features in.</summary>
		public CoordSys GetDisplayCoordSys()
		{
			return new CoordSys(_objWin.GetCoordSys());
		}

		/// <summary>Converts between display (pixel) and view coordinates.</summary>
		public DisplayTransform DisplayTransform
		{
			get { return new DisplayTransform(_objWin); }
		}

		/// <summary>The rectangle the view shows, in the display coordinate system.</summary>
		public DRect Bounds
		{
			get
			{
				DRect rect = new DRect();
				_objWin.NativeCurView(ref rect);
				_objWin.GetCoordSys().NativeToUserRect(ref rect, ref rect);
				return rect;
			}
			set
			{
				DRect rect = value;
				_objWin.GetCoordSys().UserToNativeRect(ref rect, ref rect);
				_objWin.ChangeViewWithRect(_window, ref rect, true, true);
				OnViewChanged(new ViewChangedEventArgs());
			}
		}

		/// <summary>The native bounds of the view when it was last saved.</summary>
		public DRect NativeBoundsLast
		{
			get { return _nativeBoundsLast; }
			set { _nativeBoundsLast = value; }
		}

		/// <summary>Sets the center (given in csys) and the zoom of the view with one ViewChanged event.</summary>
		public void SetView(DPoint center, CoordSys csys, Distance zoom)
		{
			BlockViewChangedEvent();
			try
			{
				Center = mCoordSysXForm.InitCXFORM(csys.GetInternal(), _objWin.GetCoordSys()).User1ToUser2(center);
			}
			finally
			{
				UnblockViewChangedEvent();
			}
			Zoom = zoom;
		}

		#endregion

		#region Events

		/// <summary>Raised when the center, zoom, size or coordinate system of the view changes.</summary>
		public event ViewChangedEventHandler ViewChangedEvent
		{
			add { _viewChangedEvent += value; }
			remove { _viewChangedEvent -= value; }
		}

		/// <summary>Raised when the coordinate system of the view changes.</summary>
		public event EventHandler DisplayCoordSysChangedEvent;

		protected virtual void OnViewChanged(ViewChangedEventArgs e)
		{
			FireViewChangedEvent(e);
		}

		protected void FireViewChangedEvent(ViewChangedEventArgs e)
		{
			if (_blockViewChanged == 0 && _viewChangedEvent != null)
				_viewChangedEvent(this, e);
		}

		/// <summary>Tells the listeners that the size of the view changed.</summary>
		protected void OnViewSizeChanged()
		{
			ViewChangedEventArgs e = new ViewChangedEventArgs();
			e.SizeChange = true;
			OnViewChanged(e);
		}

		internal void BlockViewChangedEvent()
		{
			_blockViewChanged++;
		}

		internal void UnblockViewChangedEvent()
		{
			if (_blockViewChanged > 0)
				_blockViewChanged--;
		}

		internal void BlockCSysEvent()
		{
			_blockCSysChanged++;
		}

		internal void UnblockCSysEvent()
		{
			if (_blockCSysChanged > 0)
				_blockCSysChanged--;
		}

		void IObjWinCallbackWrapper.CSysChanged()
		{
			if (_blockCSysChanged == 0 && DisplayCoordSysChangedEvent != null)
				DisplayCoordSysChangedEvent(this, EventArgs.Empty);
		}

		bool IWindowCallbackWrapper.EraseBackground(Graphics graphic, int x, int y, int w, int h)
		{
			if (_backgroundBrush == null)
				return false;
			graphic.FillRectangle(_backgroundBrush, x, y, w, h);
			return true;
		}

		bool IWindowCallbackWrapper.EraseBackground(Graphics graphic, Region region)
		{
			if (_backgroundBrush == null)
				return false;
			graphic.FillRegion(_backgroundBrush, region);
			return true;
		}

		Region IWindowCallbackWrapper.OnBeginBlt(Graphics graphic)
		{
			return null;
		}

		void IWindowCallbackWrapper.OnEndBlt(Graphics graphic)
		{
		}

		#endregion
	}
}
