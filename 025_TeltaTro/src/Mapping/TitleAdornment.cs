namespace TeltaTro.Mapping
{
	using System;
	using System.Runtime.Serialization;
	
	using TeltaTro.Engine;

	/// <summary>
	/// An adornment that displays a title text box on a map.
	/// </summary>
	[Serializable()]
	public class TitleAdornment : IAdornment, ISerializable
	{
        #region member variables

		private Map _map;
        private string _alias;

		private string _name = "";
		private System.Drawing.Size _size;
		private System.Drawing.Point _location;
		private string _title = "";
		private System.Drawing.Font _textFont;
		private System.Drawing.SolidBrush _textBrush;
		private System.Drawing.SolidBrush _backgroundBrush;
		private System.Drawing.Pen _borderPen;
		private bool _border = true;
		private bool _autoSize = true;
		private System.Drawing.StringFormat _stringFormat;
		private bool _blockingViewChangedEvent;
		/// <summary>
		/// Baseline map size captured once in Initialize and never re-read. Printing scales
		/// positions by the current map size divided by this value. SetObjectData leaves it alone,
		/// so a deserialized adornment uses the map size at its construction.
		/// </summary>
		private double _mapScreenWidth = 1.0;
		private double _mapScreenHeight = 1.0;

		#region Delegator Instances
		internal CallDelegator _titleDrawDelegator = new CallDelegator();
		#endregion

		#endregion

		#region constructors
		/// <summary>
		/// Construction with name and size
		/// </summary>
		/// <param name="name"></param>
		/// <param name="size"></param>
		/// <param name="map"></param>
		public TitleAdornment(string name, System.Drawing.Size size, Map map)
		{
			Initialize(name, size, map);
		}

        /// <summary>
        /// Construction that only takes size
        /// </summary>
        /// <param name="size"></param>
        /// <param name="map"></param>
        public TitleAdornment(System.Drawing.Size size, Map map)
        {
            Initialize("", size, map);
        }

		/// <summary>
		/// The map must be non-null because its Size is read here. The name is stored as given,
		/// without checks.
		/// </summary>
		void Initialize(string name, System.Drawing.Size size, Map map)
		{
			_map = map;
			_name = name;
			_size = size;

			//set defaults
			_location = new System.Drawing.Point(0, 0);
			// These defaults are overwritten by SetObjectData when the adornment is restored by
			// the deserializer.
			_textFont = new System.Drawing.Font("Microsoft Sans Serif", 10);
			_textBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
			_backgroundBrush = new System.Drawing.SolidBrush(System.Drawing.Color.White);
			_borderPen = new System.Drawing.Pen(System.Drawing.Color.Black, 1);
			_stringFormat = new System.Drawing.StringFormat();
			_stringFormat.Alignment = System.Drawing.StringAlignment.Center;
			_stringFormat.LineAlignment = System.Drawing.StringAlignment.Center;

			// Get the initial Map Screen Size
			_mapScreenWidth = _map.Size.Width;
			_mapScreenHeight = _map.Size.Height;
		}

		/// <summary>
		/// While true, OnViewChanged drops events without queuing them. This includes size changes
		/// raised by autosizing inside Draw.
		/// </summary>
		internal bool BlockViewChangedEvents
		{
			get
			{
				return _blockingViewChangedEvent;
			}
			set
			{
				_blockingViewChangedEvent = value;
			}
		}
		#endregion

		#region properties

		/// <summary>
		/// The name of the TitleAdornment
		/// </summary>
		public string Name 
		{
			get { return _name; }
			set { _name = value; }
		}

		/// <summary>
		/// The alias of the TitleAdornment.
		/// </summary>
		public string Alias
		{
			get { return _alias; }
			set
			{
				if (_map != null)
				{
					// The alias must be unique among the map's adornments. Re-assigning an alias
					// this adornment already holds is allowed. With no map, nothing is checked.
					IAdornment adornment = _map.Adornments[value];

					if (adornment != null && this != adornment)
						throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Mapping.Adornment.AliasNotUnique"));
				}
				_alias = value;
			}
		}

		/// <summary>
		/// The Map that the adornment is associated with
		/// </summary>
		public Map Map
		{
			get { return _map; }
		}

		/// <summary>
		/// The size of the TitleAdornment display.
		/// </summary>
		public System.Drawing.Size Size
		{
			get { return _size; }
            set
            {
                // Raises only on a real change, so autosizing in Draw signals only when the
                // measured size differs.
                if (_size != value)
                {
                    _size = value;
                    OnViewSizeChanged();
                }
            }

		}

		/// <summary>
		/// Returns the point where the TitleAdornment is
		/// displayed
		/// </summary>
		public System.Drawing.Point Location
		{
			get { return _location; }
			set
			{
                if (_location != value)
                {
                    _location = value;
                    OnViewLocationChanged();
                }
			}
		}

		/// <summary>
		/// The title text being displayed
		/// </summary>
		public string Title
		{
			get { return _title; }
			set 
			{
				// Raises the event even when the text is unchanged.
				_title = value;
				OnViewChanged();
			}
		}

		/// <summary>
		/// The color the text is displayed
		/// </summary>
		public System.Drawing.SolidBrush TextBrush
		{
			get { return _textBrush; }
			set 
			{
				// The brush is kept by reference and the previous one is not disposed here. Later
				// changes to the same brush show at the next draw without an event.
				_textBrush = value;
				OnViewChanged();
			}
		}

		/// <summary>
		/// The font the text is displayed
		/// </summary>
		public System.Drawing.Font TextFont
		{
			get { return _textFont; }
			set 
			{
				_textFont = value;
				OnViewChanged();
			}
		}

		/// <summary>
		/// The color the background is displayed
		/// </summary>
		public System.Drawing.SolidBrush BackgroundBrush
		{
			get { return _backgroundBrush; }
			set 
			{
				_backgroundBrush = value;
				OnViewChanged();
			}
		}
        
		/// <summary>
		/// te color the border is displayed
		/// </summary>
		public System.Drawing.Pen BorderPen
		{
			get { return _borderPen; }
			set 
			{
				_borderPen = value;
				OnViewChanged();
			}
		}

		/// <summary>
		/// Whether a border is drawn around the title
		/// </summary>
		public bool Border
		{
			get { return _border; }
			set
			{
				_border = value;
				OnViewChanged();
			}
		}
		
		/// <summary>
		/// The Autosize display is adjusted to fit the text
		/// </summary>
		public bool AutoSize
		{
			get { return _autoSize; }
			set
			{
				_autoSize = value;
				OnViewChanged();
			}
		}
		#endregion

		/// <summary>
		/// Draw the adornment
		/// </summary>
		/// <param name="graphics">System.Drawing.Graphics</param>
		/// <param name="updateArea">The area to update</param>
		/// <param name="drawPnt">Point to Draw the title</param>
		public void Draw(System.Drawing.Graphics graphics, System.Drawing.Rectangle updateArea, System.Drawing.Point drawPnt)
		{
			Draw(graphics,updateArea,drawPnt,false);
		}

		/// <summary>
		/// Draw the adornment
		/// </summary>
		/// <param name="graphics">System.Drawing.Graphics</param>
		/// <param name="updateArea">The area to update</param>
		/// <param name="drawPnt">Point to Draw the title</param>
		/// <param name="bPrinting">To print the adornment</param>
		internal void Draw(System.Drawing.Graphics graphics, System.Drawing.Rectangle updateArea, System.Drawing.Point drawPnt, bool bPrinting)
		{
			// Goes through the Size property, not the field, so a new measured size raises a
			// size-changed event during drawing. Example: measured 57.4 x 15.8 becomes 59.4 x
			// 15.8, rounded to 59 x 16.
			if(_autoSize)
			{
				System.Drawing.SizeF sizeF = graphics.MeasureString(_title, _textFont);
				sizeF.Width += 2.0F; 
				Size = System.Drawing.Size.Round(sizeF);
			}
			double widthRatio = 1.0;
			double heightRatio = 1.0;

			// Printing scales only the location, never the size. Example: map 800 wide on screen
			// and 3200 when printing gives ratio 4, so X 25 becomes 100.
			if (bPrinting == true)
			{
				widthRatio = (double) _map.Size.Width / _mapScreenWidth;
				heightRatio = (double) _map.Size.Height / _mapScreenHeight;
			}
			
			System.Drawing.Point locationPoint = drawPnt;
			// The int cast truncates toward zero, so 25.9 becomes 25.
			locationPoint.X = (int) (drawPnt.X * widthRatio );
			locationPoint.Y = (int) (drawPnt.Y * heightRatio);
			System.Drawing.Rectangle rect = new System.Drawing.Rectangle(new System.Drawing.Point(locationPoint.X, locationPoint.Y), _size);

			graphics.FillRectangle(_backgroundBrush, rect);

			if(_border)
			{
				// One pixel smaller because GDI+ DrawRectangle covers width+1 by height+1. This
				// keeps the right and bottom edges inside the filled area.
				System.Drawing.Rectangle outLine = new System.Drawing.Rectangle(locationPoint.X, locationPoint.Y, _size.Width - 1, _size.Height - 1);
				graphics.DrawRectangle(_borderPen, outLine);
			}
			graphics.DrawString(_title, _textFont, _textBrush, rect, _stringFormat);			
		}

		#region ViewChangedEvent members
		private event ViewChangedEventHandler _viewChangedEvent = null;

		/// <summary>
		/// Occurs when the Map content changes.
		/// </summary>
		public event ViewChangedEventHandler ViewChangedEvent
		{
			add
			{
				_viewChangedEvent += value;
			}
			remove
			{
				_viewChangedEvent -= value;
			}
		}
		/// <summary>
		/// Raises the ViewChanged event.
		/// </summary>
		/// <param name="e">A TeltaTro.Mapping.ViewChangedEventArgs that contains event data.</param>
		protected void OnViewChanged(ViewChangedEventArgs e)
		{
			if (this._blockingViewChangedEvent) return;
			if (_viewChangedEvent != null)
				_viewChangedEvent(this, e);
		}

		/// <summary>
		/// Raises the ViewChanged event.
		/// </summary>
		protected void OnViewChanged()
		{
			ViewChangedEventArgs e = new ViewChangedEventArgs();
			OnViewChanged(e);
		}

        /// <summary>
        /// Raises the ViewChanged event for size changed.
        /// </summary>
        protected void OnViewSizeChanged()
        {
            ViewChangedEventArgs theEvent = new ViewChangedEventArgs();

            theEvent.SizeChange = true;
            OnViewChanged(theEvent);
        }

        /// <summary>
        /// Raises the ViewChanged event for location changed.
        /// </summary>
        protected void OnViewLocationChanged()
        {
            ViewChangedEventArgs theEvent = new ViewChangedEventArgs();

            theEvent.LocationChange = true;
            OnViewChanged(theEvent);
        }
        #endregion

        #region Serialization
        // Serialization.
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
            // Keys must match those read by TitleAdornmentDeserializer and SetObjectData. Brushes
            // and pen keep only color and width; the map is kept only by alias.
            info.AddValue("_alias", _alias);
            info.AddValue("_name", _name);
			info.AddValue("_size", _size);
			// Requires a non-null map.
			info.AddValue("map", _map.Alias);
			info.AddValue("_location", _location);
			info.AddValue("_title", _title);
			info.AddValue("_textFont", _textFont);
			info.AddValue("_textBrush", _textBrush.Color);
			info.AddValue("_backgroundBrush", _backgroundBrush.Color);
			info.AddValue("_borderPen.Color", _borderPen.Color);
			info.AddValue("_borderPen.Width", _borderPen.Width);
			info.AddValue("_border", _border);
			info.AddValue("_autoSize", _autoSize);

			// Redirects deserialization to TitleAdornmentDeserializer, which rebuilds or reuses
			// the instance on the owning map.
			info.SetType(typeof(TitleAdornmentDeserializer));
		}

		/// <summary>
		/// Alias and map are not read here; the deserializer has already applied them. Fields are
		/// set directly, so no view-changed event is raised.
		/// </summary>
		internal void SetObjectData(SerializationInfo info, StreamingContext context)
		{
			_name = info.GetString("_name");
			_size = (System.Drawing.Size)info.GetValue("_size", typeof(System.Drawing.Size));
			_location = (System.Drawing.Point)info.GetValue("_location", typeof(System.Drawing.Point));
			_title = info.GetString("_title");
			_textFont = (System.Drawing.Font)info.GetValue("_textFont", typeof(System.Drawing.Font));

			System.Drawing.Color textBrushColor = (System.Drawing.Color)info.GetValue("_textBrush", typeof(System.Drawing.Color));
			System.Drawing.Color backgroundBrushColor = (System.Drawing.Color)info.GetValue("_backgroundBrush", typeof(System.Drawing.Color));
			// An existing brush or pen is kept when its values already match; otherwise a new one
			// is created.
			if (_textBrush == null || _textBrush.Color != textBrushColor) _textBrush = new System.Drawing.SolidBrush(textBrushColor);
			if (_backgroundBrush == null || _backgroundBrush.Color != backgroundBrushColor) _backgroundBrush = new System.Drawing.SolidBrush(backgroundBrushColor);

			System.Drawing.Color borderPenColor = (System.Drawing.Color)info.GetValue("_borderPen.Color", typeof(System.Drawing.Color));
			int borderPenWidth = info.GetInt32("_borderPen.Width");
			if (_borderPen == null || _borderPen.Width != borderPenWidth || _borderPen.Color != borderPenColor) _borderPen = new System.Drawing.Pen(borderPenColor, borderPenWidth);

			_border = info.GetBoolean("_border");
            _autoSize = info.GetBoolean("_autoSize");
		}
		
        #endregion
	}

	// Class that does actual TitleAdornment wrapper deserialization.
	[Serializable]
	internal sealed class TitleAdornmentDeserializer : IObjectReference, ISerializable
	{
		private TitleAdornment _adornment;

		/// <summary>
		/// The map must already be registered in the MapFactory under the stored alias. Otherwise a
		/// SerializationException is thrown.
		/// </summary>
		private TitleAdornmentDeserializer(SerializationInfo info, StreamingContext context)
		{
			string alias = info.GetString("_alias");
			string name = info.GetString("_name");
			System.Drawing.Size size = (System.Drawing.Size)info.GetValue("_size", typeof(System.Drawing.Size));
			string mapAlias = info.GetString("map");
			Map map = Session.Current.MapFactory[mapAlias];
			if (map == null) throw new SerializationException(Session.Current.Resources.GetString("TeltaTro.Serialization.AdornmentMapNotFound", name, mapAlias));

			// An adornment already holding the alias is updated in place, so restoring does not
			// duplicate it. A different adornment type under that alias is removed and replaced.
			IAdornment adornment = map.Adornments[alias];
			if (adornment != null)
			{
				if (adornment is TitleAdornment)
					_adornment = (TitleAdornment)adornment;
				else
				{
					map.Adornments.Remove(alias);
					_adornment = null;
					adornment = null;
				}
			}
			if (adornment == null)
			{
				_adornment = new TitleAdornment(name, size, map);
				// Set before Append. The uniqueness check passes because any conflicting adornment
				// was removed above.
				_adornment.Alias = alias;
				adornment = _adornment;
				map.Adornments.Append(_adornment);
			}

			// Stored state overwrites the constructor defaults for both reused and new adornments.
			_adornment.SetObjectData(info, context);
		}

		/// <summary>
		/// The formatter substitutes this adornment for the deserializer object.
		/// </summary>
		object IObjectReference.GetRealObject(StreamingContext context)
		{
			return _adornment;
		}

		// Serialization.
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) { }
	}
}
