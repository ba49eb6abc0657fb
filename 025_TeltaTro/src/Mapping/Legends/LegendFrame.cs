using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using System.Xml;

using TeltaTro.Engine;
using TeltaTro.Geometry;
using TeltaTro.Persistence;
using TeltaTro.Styles;
using TeltaTro.StylesWrapper;
using TeltaTro.WindowWrapper;
using TeltaTro.LegendWrapper;
using TeltaTro.GeoObjectDocWrapper;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;

namespace TeltaTro.Mapping.Legends
{
	/// <summary>
	/// A Legend Frame is a type of Legend that displays information about a given theme or thematic layer.  Legend Frame types include Ranged, Value and Individual.
	/// </summary>
	public abstract class LegendFrame : ICloneable
	{

		#region Private members

		#region User Private members

		private string _name;
		private string _alias;
		private SolidBrush _backgroundBrush;
		private LRect _bounds;

		private CustomProperties _customProperties;

		#endregion User Private members
		#region Internal Private members

		private bool _bIgnoreSizeChangedEvents;

		internal object _parent;
		private Legend _legend;

		internal mWindow _pWindow;
		internal mLegend _pLegend;
		internal mLegendDoc _pLegendDoc;
		internal mViewDoc _pViewDoc;

		internal LegendFrameRows _rows;
		internal AllOthersLegendFrameRow _AllOthersLegendRow;

		/// <summary>
		/// This starts as true so the first read of the bounds asks the native legend for the real
		/// size.
		/// </summary>
		internal bool _sizeChanged = true;

		internal TeltaTro.Styles.Font _subTitleFont;
		internal TeltaTro.Styles.Font _titleFont;
		internal TeltaTro.Styles.Font _compactTitleFont;
		internal TeltaTro.Styles.Font _rowTextFont;

		internal BaseLineStyle _borderLineStyle;

		private float _logicalUnitsPerInch = 96;

		internal bool _autoRecalc = true;

		internal string _strTitle = "";
		internal string _strSubTitle = "";

		#endregion


		#endregion

		#region Constructors
		internal LegendFrame(string name, string alias, object parent)
		{
			_parent = parent;
	
			_backgroundBrush = new SolidBrush(System.Drawing.Color.White);
			_bounds = new LRect(0, 0, 0, 0);

			Name = name;
			Alias = alias;
		}
		#endregion

		internal abstract void Initialize();

		internal virtual void ReleaseResources()
		{ 
			
			// The native legend is set to null after disposal, so a second call does nothing. Most
			// members throw after this until the legend is rebuilt.
			if(_pLegend != null)
			{
				_pLegend.Dispose();
				_pLegend = null;
			}
		}

		#region Internal Properties

		internal mLegend InternalLegend
		{
			get
			{
				return _pLegend;
			}
		}
		internal mLegendDoc InternalLegendDoc
		{
			get
			{
				return _pLegendDoc;
			}
		}

		internal bool SizeChanged
		{
			get
			{
				return _sizeChanged;
			}
			set
			{
				_sizeChanged = value;
			}
		}
		#endregion

		#region Public Properties

		public Legend Legend
		{
			get
			{
				return ParentLegend;
			}
		}

		internal Legend ParentLegend
		{
			get
			{
				return _legend;
			}

			// The window, documents and view are cached from the new legend before Initialize
			// runs, so that subclass initialization can use them.
			set
			{
				_legend = value;
				// The value must not be null, because it is dereferenced at once.
				_pWindow = _legend.Window;
				_pLegendDoc = _legend.LegendDoc;
				_pViewDoc = _legend.ViewDoc;
				Initialize();
			}
		}

		#endregion

		#region Clone

		public object Clone()
		{
			// Cloning goes through binary serialization, so the frame must be attached to a parent
			// collection, a window and a native legend first. Without them the serialized state
			// could not be rebuilt.
			if (_parent == null || _pWindow == null || _pLegend == null)
				throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Legend.LegendFrameNoParent"));
			MemoryStream stream = new MemoryStream();

			System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
			LegendFrame newFrame = null;

			string tempAlias = this.Alias;
			try
			{
				LegendFrames frames = (_parent as LegendFrames);
				string uniqueName = frames.GetNextName(Session.Current.Resources.GetString("LegendFrame.Name"));
				// The alias is swapped for a fresh unique name only while serializing, so the copy
				// carries that name and does not collide with this frame in the same collection.
				// The original alias is put back before deserializing.
				this.Alias = uniqueName;
				formatter.Serialize(stream, this);
				stream.Position = 0;
				this.Alias = tempAlias;
				newFrame = (LegendFrame)formatter.Deserialize(stream);
			}
			finally
			{
				// This restores the alias again in case GetNextName, Serialize or Deserialize
				// throws, so a failed clone leaves this frame's alias unchanged.
				this.Alias = tempAlias;
			}

			return newFrame;
		}

		#endregion
		#region Events


		private event LegendFrameChangedEventHandler _changedEvent;
		public event LegendFrameChangedEventHandler Changed
		{
			add
			{
				_changedEvent += value;
			}
			remove
			{
				_changedEvent -= value;
			}
		}


		internal void OnChanged()
		{
			if (_changedEvent != null)
				_changedEvent(this, new System.EventArgs());
		}


		private event EventHandler _regeneratedEvent;
		internal event EventHandler Regenerated
		{
			add
			{
				_regeneratedEvent += value;
			}
			remove
			{
				_regeneratedEvent -= value;
			}
		}

		internal void OnRegenerated()
		{
			if (_regeneratedEvent != null)
				_regeneratedEvent(this, new System.EventArgs());
		}
		#endregion

		#region User Accessed Properties

		/// <summary>
		/// Gets or sets the LegendFrame name.
		/// Used as part of the legend key.  Not for user display.
		/// </summary>
		public string Name
		{
			set
			{
				_name = value;
			}
			get
			{
				return _name;
			}
		}

		/// <summary>
		/// Gets or sets the LegendFrame display name.
		/// </summary>
		public string Alias
		{
			set
			{
				// Uniqueness is only checked when the parent is a LegendFrames collection. With
				// any other parent, or none, any alias is accepted.
				LegendFrames frames = _parent as LegendFrames;
				if (frames != null)
				{
					//check to see if we have duplicate alias
					LegendFrame frame = frames[value];
					// Assigning a frame's own current alias back to it is allowed, because the
					// lookup returns this same frame.
					if (frame != this && frame != null)
						throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Engine.LegendFrame.AliasNotUnique"));
				}
				_alias = value;
			}
			get
			{
				return _alias;
			}
		}

		internal float DpiX
		{
			get
			{
				return _logicalUnitsPerInch;
			}
			set
			{
				// The value must be strictly positive; zero or negative values are rejected. It
				// starts at 96 logical units per inch.
				if (value <= 0.0f)
					throw new ArgumentOutOfRangeException();
				_logicalUnitsPerInch = value;
			}
		}

		#endregion User Accessed Properties

		#region User Properties using LFws


		internal void UpdateBounds(ref int width, ref int height)
		{
			if (_pWindow == null || _pLegend == null)
				throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Legend.LegendFrameNoParent"));
			// The native size query runs only when something has marked the size as stale and
			// updates are not being suppressed. Otherwise the cached bounds are returned as they
			// are.
			if (_sizeChanged && !_bIgnoreSizeChangedEvents)
			{
				// check if we need to update
				_pLegend.GetSize(_pWindow, ref height, ref width);
				// The frame keeps its top-left corner and grows from it. For example, x1 = 10 with
				// a width of 120 gives x2 = 130.
				_bounds.x2 = _bounds.x1 + width;
				_bounds.y2 = _bounds.y1 + height;
				// The stale flag is cleared before repositioning, so a PositionFrames call that
				// reads this frame's bounds does not trigger the query again.
				_sizeChanged = false;
				// With auto-sizing on, a new frame size can shift every frame in the legend, so
				// all frames are laid out again.
				if (_legend.Format.AutoSizeLegend)
					_legend.PositionFrames();
			}
		}

		internal void UpdateBounds()
		{
			int height = 0, width = 0;
			UpdateBounds(ref width, ref height);
		}

		/// <summary>
		/// Gets the height of the legend frame.
		/// </summary>
		public int Height
		{
			get
			{
				UpdateBounds();
				return _bounds.Height();
			}
		}

		/// <summary>
		/// Gets the width of the legend frame.
		/// </summary>
		public int Width
		{
			get
			{
				UpdateBounds();
				return _bounds.Width();
			}
		}

		/// <summary>
		/// Gets or sets the left of the legend frame.
		/// </summary>
		public int Left
		{
			set
			{
				// Moving the left edge keeps the current width.
				int nWidth = _bounds.Width();
				_bounds.x1 = value;
				_bounds.x2 = _bounds.x1 + nWidth;
			}
			get
			{
				return _bounds.x1;
			}
		}

		/// <summary>
		/// Gets or sets the top of the legend frame.
		/// </summary>
		public int Top
		{
			set
			{
				// Moving the top edge keeps the current height.
				int nHeight = _bounds.Height();
				_bounds.y1 = value;
				_bounds.y2 = _bounds.y1 + nHeight;
			}
			get
			{
				return _bounds.y1;
			}
		}

		/// <summary>
		/// Gets or sets the bounds where the given legend frame will be drawn by the collection.
		/// </summary>
		public Rectangle Bounds
		{
			set
			{
				// Bounds and Size are derived from the native legend's measured size and cannot be
				// assigned.
				throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.LegendFrame.SetBoundsNotSupported"));
			}
			get
			{
				UpdateBounds();
				return new Rectangle(_bounds.x1, _bounds.y1, _bounds.Width(), _bounds.Height());
			}
		}

		/// <summary>
		/// Gets or sets the size of the legend frame.
		/// </summary>
		public Size Size
		{
			set
			{
				throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.LegendFrame.SetBoundsNotSupported"));
			}
			get
			{
				// This returns the cached bounds without calling UpdateBounds, so it may lag
				// behind a pending size change until Width, Height or Bounds is read.
				return new Size(_bounds.Width(), _bounds.Height());
			}
		}

		/// <summary>
		/// Redraws legend.
		/// </summary>
		public void Invalidate()
		{
			// Redrawing needs the owning legend; the invalidated area is this frame's freshly
			// updated bounds.
			if(_legend == null)
				throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Legend.LegendFrameNoParent"));
			_legend.Invalidate(this.Bounds);
		}

		/// <summary>
		/// Gets or sets the legend's sub-title.
		/// </summary>
		public virtual string SubTitle
		{
			get
			{
				if (_pLegend == null)
					throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Legend.LegendFrameNoParent"));
				// The getter refreshes the cached text from the native legend on every read, so
				// text set natively shows up here.
				_pLegend.GetSubTitle(ref _strSubTitle);
				return _strSubTitle;
			}
			set
			{
				if (_pLegend == null)
					throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Legend.LegendFrameNoParent"));
				_pLegend.SetSubTitle(value);
				// This marks the sub-title as set by hand on the native legend.
				_pLegend.ManualSubTitle(true);
				_strSubTitle = value;
				// Title text affects the frame's measured size, so the bounds are flagged to be
				// queried again on the next read.
				_sizeChanged = true;
				Invalidate();
				OnChanged();
			}
		}

		/// <summary>
		/// Gets or sets the font used for the legend's sub-title. The font's size is in points.
        /// ex.  new System.Drawing.Font("Arial", 12) represents a Arial font 12 points high.        
		/// </summary>
		public TeltaTro.Styles.Font SubTitleStyle
		{
			get
			{
				if (_pLegend == null)
					throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Legend.LegendFrameNoParent"));
				if (null == _subTitleFont)
				{
					// The font wrapper is built lazily from the native legend's current font and
					// then kept. Later edits to it are pushed back through the Changed handler.
					_subTitleFont = new TeltaTro.Styles.Font ( _pLegend.SubTitleFont());
					_subTitleFont.Changed += new System.EventHandler(OnSubTitleStyleChanged);
				}
				return _subTitleFont;
			}
			set
			{
				if (_pLegend == null)
					throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Legend.LegendFrameNoParent"));
				// The handler is detached from the previous font so its later edits stop reaching
				// this frame. Removing a newly built delegate works because delegates compare by
				// target and method.
				if ( _subTitleFont != null)
					_subTitleFont.Changed -= new System.EventHandler(OnSubTitleStyleChanged);
				// A null value would throw when the handler is attached below.
				_subTitleFont = value;
				_subTitleFont.Changed += new System.EventHandler(OnSubTitleStyleChanged);
				HandleSubTitleStyleChanged();
			}
		}

		private void OnSubTitleStyleChanged(object sender, System.EventArgs e)
		{
			HandleSubTitleStyleChanged();
		}

		private void HandleSubTitleStyleChanged()
		{
			// This does nothing until a sub-title font wrapper exists.
			if(_subTitleFont != null)
			{
				mFont font = _subTitleFont.GetInternal();
				_pLegend.SubTitleFont(font);
				_sizeChanged = true;
				Invalidate();
				OnChanged();
			}
		}
		/// <summary>
		/// Gets or sets the legend's title.
		/// </summary>
		public virtual string Title
		{
			get
			{
				if (_pLegend == null)
					throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Legend.LegendFrameNoParent"));
				_pLegend.GetTitle(ref _strTitle);
				return _strTitle;
			}
			set
			{
				if (_pLegend == null)
					throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Legend.LegendFrameNoParent"));
				_pLegend.SetTitle(value);
				// This marks the title as set by hand on the native legend.
				_pLegend.ManualTitle(true);
				_strTitle = value;
				_sizeChanged = true;
				Invalidate();
				OnChanged();
			}
		}

		/// <summary>
		/// Gets or sets the font used for the legend's title. The font's size is in points.
		/// ex.  new System.Drawing.Font("Arial", 12) represents a Arial font 12 points high.
		/// </summary>
		public TeltaTro.Styles.Font TitleStyle
		{
			get
			{
				if (_pLegend == null)
					throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Legend.LegendFrameNoParent"));
				if (null == _titleFont)
				{
			_titleFont = new TeltaTro.Styles.Font(_pLegend.TitleFont()) ;
					_titleFont.Changed += new System.EventHandler(OnTitleStyleChanged);
				}
				return _titleFont;
			}
			set
			{
				if (_pLegend == null)
					throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Legend.LegendFrameNoParent"));
				if (_titleFont != null)
					_titleFont.Changed -= new System.EventHandler(OnTitleStyleChanged);
				_titleFont = value;
				_titleFont.Changed += new System.EventHandler(OnTitleStyleChanged);
				HandleTitleStyleChanged();
			}
		}

		private void OnTitleStyleChanged(object sender, System.EventArgs e)
		{
			HandleTitleStyleChanged();
		}

		private void HandleTitleStyleChanged()
		{
			if(_titleFont != null)
			{
				mFont font = _titleFont.GetInternal();
				_pLegend.TitleFont(font);
				_sizeChanged = true;
				Invalidate();
				OnChanged();
			}
		}

		/// <summary>
		/// Gets or sets the legend's border.
		/// </summary>
		public LegendFrameBorder Border
		{
			get
			{
				if (_pLegend == null)
					throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Legend.LegendFrameNoParent"));
				if (_pLegend.Border())
					return LegendFrameBorder.On;
				else
					return LegendFrameBorder.Off;
			}
			set
			{
				if (_pLegend == null)
					throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Legend.LegendFrameNoParent"));
				// Toggling the border does not mark the size as stale and does not redraw; it only
				// raises Changed.
				_pLegend.Border(value == LegendFrameBorder.On);
				OnChanged();
			}
		}

		/// <summary>
		/// Gets or sets the legend's border style.
		/// </summary>
		public BaseLineStyle BorderLineStyle
		{
			get
			{
				if (_pLegend == null)
					throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Legend.LegendFrameNoParent"));
				if (null == _borderLineStyle)
				{
					_borderLineStyle = new SimpleLineStyle(_pLegend.GetBorderPen());
					_borderLineStyle.Changed += new System.EventHandler(OnBorderLineStyleChanged);
				}
				return _borderLineStyle;
			}
			set
			{
				if (_pLegend == null)
					throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Legend.LegendFrameNoParent"));
				// Only SimpleLineStyle is accepted, because HandleBorderLineStyleChanged casts the
				// stored style to that type to get its native pen.
				if (value is SimpleLineStyle)
				{
					if (_borderLineStyle != null)
						_borderLineStyle.Changed -= new System.EventHandler(OnBorderLineStyleChanged);
					_borderLineStyle = value;
					_borderLineStyle.Changed += new System.EventHandler(OnBorderLineStyleChanged);
					HandleBorderLineStyleChanged();
				}
				else
					throw new NotImplementedException(Session.Current.Resources.GetString("TeltaTro.Styles.NotImplemented"));
			}
		}

		private void OnBorderLineStyleChanged(object sender, System.EventArgs e)
		{
			HandleBorderLineStyleChanged();
		}

		private void HandleBorderLineStyleChanged()
		{
			if(_borderLineStyle != null)
			{
				mPen pen = ((SimpleLineStyle)_borderLineStyle).GetInternal();
				_pLegend.SetBorderPen(pen);
				OnChanged();
			}

		}

		/// <summary>
		/// Gets or sets the legend's background brush.
		/// </summary>
		public SolidBrush BackgroundBrush
		{
			get
			{
				return _backgroundBrush;
			}
			set
			{
				if (value == null)
					throw new ArgumentNullException();
				_backgroundBrush = value;
				Invalidate();
				OnChanged();
			}
		}

		/// <summary>
		/// Gets or sets the legend's label font.
		/// </summary>
		public TeltaTro.Styles.Font RowTextStyle
		{
			get
			{
				if (_pLegend == null)
					throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Legend.LegendFrameNoParent"));
				if (null == _rowTextFont)
				{
					_rowTextFont = new TeltaTro.Styles.Font(_pLegend.LabelsFont());
					_rowTextFont.Changed += new System.EventHandler(OnRowTextFontChanged);
				}
				return _rowTextFont;
			}
			set
			{
				if (_pLegend == null)
					throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Legend.LegendFrameNoParent"));
				if (_rowTextFont != null)
					_rowTextFont.Changed -= new System.EventHandler(OnRowTextFontChanged);
				_rowTextFont = value;
				_rowTextFont.Changed += new System.EventHandler(OnRowTextFontChanged);
				HandleRowTextStyleChanged();
			}
		}

		private void OnRowTextFontChanged(object sender, System.EventArgs e)
		{
			HandleRowTextStyleChanged();
		}

		private void HandleRowTextStyleChanged()
		{
			if (_rowTextFont != null)
			{
				mFont font = _rowTextFont.GetInternal();
				_pLegend.LabelsFont(font);
				_sizeChanged = true;
				Invalidate();
				OnChanged();
			}

		}

		/// <summary>
		/// Gets or sets visibility flag for the legend.
		/// </summary>
		public bool Visible
		{
			get
			{
				if (_pLegend == null)
					throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Legend.LegendFrameNoParent"));
				return _pLegend.Visible();
			}

			set
			{
				if (_pLegend == null)
					throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Legend.LegendFrameNoParent"));
				_pLegend.Visible(value);
				Invalidate();
				OnChanged();
			}
		}

		/// <summary>
		/// Gets or sets Compact display mode flag for the legend.
		/// </summary>
		public bool Compact
		{
			get
			{
				if (_pLegend == null)
					throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Legend.LegendFrameNoParent"));
				return _pLegend.Compact();
			}
			set
			{
				if (_pLegend == null)
					throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Legend.LegendFrameNoParent"));
				_pLegend.Compact(value);
				_sizeChanged = true;
				Invalidate();
				OnChanged();
			}
		}

		/// <summary>
		/// Gets or sets the legend's compact title.
		/// </summary>
		public string CompactTitle
		{
			get
			{
				if (_pLegend == null)
					throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Legend.LegendFrameNoParent"));
				// The native call fills in the compact title on every read; nothing is cached for
				// it.
				string sCompactTitle = "";
				_pLegend.GetCompactTitle(ref sCompactTitle);

				return sCompactTitle;
			}
			set
			{
				if (_pLegend == null)
					throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Legend.LegendFrameNoParent"));
				_pLegend.SetCompactTitle(value);
				_sizeChanged = true;
				Invalidate();
				OnChanged();
			}
		}

		/// <summary>
		/// Gets or sets the font used for the legend's compact title. 
		/// </summary>
		public TeltaTro.Styles.Font CompactTitleStyle
		{
			get
			{
				if (_pLegend == null)
					throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Legend.LegendFrameNoParent"));
				if (null == _compactTitleFont)
				{
					_compactTitleFont = new TeltaTro.Styles.Font (_pLegend.CompactTitleFont());
					_compactTitleFont.Changed += new System.EventHandler(OnCompactTitleStyleChanged);
				}
				return _compactTitleFont;
			}
			set
			{
				if (_pLegend == null)
					throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Legend.LegendFrameNoParent"));

				if(_compactTitleFont != null)
					_compactTitleFont.Changed -= new System.EventHandler(OnCompactTitleStyleChanged);
				_compactTitleFont = value;
				_compactTitleFont.Changed += new System.EventHandler(OnCompactTitleStyleChanged);
				HandleCompactTitleStyleChanged();
			}
		}

		private void OnCompactTitleStyleChanged(object sender, System.EventArgs e)
		{
			HandleCompactTitleStyleChanged();
		}

		private void HandleCompactTitleStyleChanged()
		{
			if(_compactTitleFont != null)
			{
				mFont mFont = _compactTitleFont.GetInternal();
				_pLegend.CompactTitleFont(mFont);
				_sizeChanged = true;
				Invalidate();
				OnChanged();
			}
		}

		/// <summary>
		/// Gets the collection of LegendFrameRows objects in the given legend frame.
		/// </summary>
		public LegendFrameRows Rows
		{
			get
			{
				if (_pLegend == null)
					throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Legend.LegendFrameNoParent"));
				return _rows;
			}
		}

		/// <summary>
		/// Gets or sets AutoRecalculate property.
		/// When set to true, adding, removing or modifying rows 
		/// will cause the given legend frame to recalculate.
		/// </summary>
		public bool AutoRecalculate
		{
			set
			{
				_autoRecalc = value;
			}
			get
			{
				return _autoRecalc;
			}
		}


		/// <summary>
		/// Gets or sets IgnoreSizeChangedEvents property.
		/// When <code>true</code>, setting ths to 
		/// <code>false</code> will update the legend <code>size</code>
		/// </summary>
		public bool IgnoreSizeChangedEvents
		{
			get
			{
				return _bIgnoreSizeChangedEvents;
			}
			set
			{
				// Turning suppression off forces an immediate size query, so changes made while it
				// was on are picked up.
				_bIgnoreSizeChangedEvents = value;
				if(!_bIgnoreSizeChangedEvents)
				{
					_sizeChanged = true;
					UpdateBounds();
				}
			}
		}

		
		/// <summary>
		/// Gets or sets you own custom properties class.
		/// </summary>
		public CustomProperties CustomProperties
		{
			get 
			{
				// Custom properties are created on first read, so serialization always has an
				// object to store.
				if (_customProperties == null)
					_customProperties = new CustomProperties();
				return _customProperties;
			}
			set 
			{ 
				// Null is rejected; the getter therefore never hands out null.
				if (value == null )
					throw new ArgumentNullException("CustomProperties");
				_customProperties = value; 
			}
		}

		#endregion

		#region User Methods using LFws

		/// <summary>
		/// Recalculate the legend completely.  This method will redo series operations.
		/// </summary>
		virtual public void Regenerate()
		{
			if (_pLegend == null)
				throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Legend.LegendFrameNoParent"));
			// Passing true makes the native legend regenerate fully, including series operations.
			// Passing false in Recalculate only recalculates.
			_pLegend.Recalc(true);
			_sizeChanged = true;
			// Regenerated listeners are notified before the redraw and before the general Changed
			// event.
			OnRegenerated();
			Invalidate();
			OnChanged();
		}

		/// <summary>
		/// Recalculate the legend frame without regenerating it.  Series operations are not done.
		/// </summary>
		virtual public void Recalculate()
		{
			if (_pLegend == null)
				throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Legend.LegendFrameNoParent"));
			_pLegend.Recalc(false);
			_sizeChanged = true;
			Invalidate();
			OnChanged();
		}

		
		#region Framework specific draw code
		/// <summary>
		/// Draws the legend frame at the given point.
		/// </summary>
		/// <param name="graphics">Device context with Graphics in Device units</param>
		/// <param name="updateArea">Rectangle to draw in device units</param>
		/// <param name="drawPnt">Point to draw in Device units</param>
		virtual public void Draw(Graphics graphics, Rectangle updateArea, Point drawPnt)
		{
			if (_pWindow == null || _pLegend == null)
				throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Legend.LegendFrameNoParent"));

			LPoint point = new LPoint(drawPnt.X, drawPnt.Y);

			LRect area = new LRect(updateArea.Left, updateArea.Top, updateArea.Right, updateArea.Bottom);
			// The destination rectangle uses the cached Size, placed at the given device point.
			System.Drawing.Rectangle rect = new System.Drawing.Rectangle(drawPnt.X, drawPnt.Y, this.Size.Width, this.Size.Height);
			// Drawing is done at a scale of 1.0 with this frame's background brush.
			_pLegend.Draw(_pWindow, graphics, ref point, area, 1.0, _backgroundBrush, rect);
		}
		#endregion
		#endregion

		#region ISerializable Members

		/// <summary>
		/// Method supports .NET serialization and is not intended to be called by a user.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		virtual public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The frame's full state is written out as XML through the persistence layer. The
			// owning legend and its map must be set, because their aliases are stored alongside
			// it.
			XmlElement frameElement = new LegendPersistence(new XmlDocument(), true).SaveLegendFrame(this);
			info.AddValue("MapAlias", _legend.Map.Alias);
			info.AddValue("LegendAlias", _legend.Alias);
			info.AddValue("FrameName", _name);
			info.AddValue("FrameAlias", _alias);
			info.AddValue("AutoRecalculate", _autoRecalc);
			info.AddValue("Xml", frameElement.OuterXml);
			info.AddValue("CustomProperties", this.CustomProperties);
		}

		/// <summary>
		/// Method supports .NET serialization and is not intended to be called by a user.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		virtual public void SetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Only custom properties are restored here; the other stored values are not read by
			// this method.
			_customProperties = (CustomProperties)info.GetValue("CustomProperties", typeof(CustomProperties));
		}

		#endregion
	}

}
