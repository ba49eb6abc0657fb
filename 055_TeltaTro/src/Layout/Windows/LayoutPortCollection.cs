using System;
using System.Collections;
using System.Drawing;

namespace TeltaTro.Layout.Windows
{
	/// <summary>
	/// Collection of Layout Ports
	/// </summary>
	internal class LayoutPortCollection : System.Collections.CollectionBase, IDisposable, ILayoutPortCollection
	{
		/// <summary>
		/// Dispose only clears the collection, which disposes every port it holds.
		/// </summary>
		public void Dispose()
		{
			Clear();
		}

		#region Member fields

		private LayoutPort _activePort = null;

        private event EventHandler _activePortChanged;

		private LayoutControl _layoutControl = null;

        /// <summary>
        /// This is true only while Clear runs, so that linked ports do not close themselves during
        /// a bulk clear.
        /// </summary>
        private bool _clearing = false;
        
		#endregion
		
		#region Ctor and callbacks
		internal LayoutPortCollection(LayoutControl layoutControl)
		{
			_layoutControl = layoutControl;
		}

		public Boolean Clearing
		{
			get { return _clearing; }
		}

		public void Clear()
		{
            _clearing = true;
            // The ports are disposed first and the list is emptied afterwards, and the Closed handler
            // is unhooked first so disposal does not call Remove while the list is being
            // enumerated.
            foreach (LayoutPort port in InnerList)
            {
                port.Closed -= new EventHandler(this.Port_Closed);
                port.Dispose();
            }
            InnerList.Clear();
            _clearing = false;
		}

		internal void Embed(Layout layout, LayoutPort layoutPort, Rectangle rectClient)
		{
			TeltaTro.Geometry.LRect lRect = new TeltaTro.Geometry.LRect(rectClient.Left, rectClient.Top, rectClient.Right, rectClient.Bottom);
			// The layout gives each embedded port its key, and Add uses that key to reject
			// duplicates.
			layoutPort.Key = layout.EmbedPort(ref lRect);

			Add(layoutPort);
			// The port is added first, so the collection already holds it when it hides its
			// control and repaints.
			layoutPort.HideControlAndRepaint();
		}
        #endregion

		#region Add/Remove and others
		internal void Add(LayoutPort port)
		{
			// Ports whose key is already present are silently ignored and get no Closed handler.
			if (!Exists(port.Key))
			{
				List.Add(port);
				port.Closed += new EventHandler(this.Port_Closed);
				
				port._collection = this;
			}
		}
		#endregion

		#region Exists and other nodifiers

		public bool Exists(string keyString)
		{           
			// This is a linear search by key, so the cost grows with the number of ports.
			LayoutPort port = (LayoutPort)this[keyString];
			return (port != null);
		}

		public TeltaTro.Geometry.DRect Bounds(string keyString)
		{
			LayoutPort port = (LayoutPort)this[keyString];
			return port.Bounds;
		}

		#endregion
		
		#region Accessors

		/// <summary>
		/// This returns the first port whose Key matches, or null when none does.
		/// </summary>
		public object this [string keyString]
		{

			get 
			{ 
				foreach (LayoutPort port in List)
				{
					if (port.Key == keyString)	return port; 
				}

				return null;
			}
		}
		#endregion

		#region Active Port accessors/mutators

		internal Boolean IsActive(LayoutPort port)
		{
			return _activePort != null && _activePort.Equals(port);
		}
        
        public LayoutPort ActivePort
        {
            get 
            {
                return _activePort; 
            }
            set
            {
                Boolean bFireEvent = false;

                LayoutPort prevActivePort = null;

                // This compares references, so setting the same port again neither redraws nor
                // raises the event, but focus is still checked below.
                if ((object)_activePort != (object)value)
                {
                    if (_activePort != null)
                    {
                        // The old port's activation marks are drawn again to take them off before
                        // the switch.
                        _activePort.DrawActivationMarks();
                    }

                    prevActivePort = _activePort;
                    _activePort = value;
                    bFireEvent = true;
                }

                if (_activePort != null)
                {
                    if (!_activePort.Focused)
                        _activePort.Focus();
                }
                else if (prevActivePort != null)
                {
                    // When the active port is cleared, focus goes back to the parent control of
                    // the port that was active.
                    prevActivePort.ParentControl.Focus();
                }

                // The marks for the new port are drawn only after focus has moved, and then
                // listeners are told.
                if (bFireEvent)
                {
                    if (_activePort != null)
                    {
                        _activePort.DrawActivationMarks();
                    }

                    OnActivePortChanged();
                }
            }
        }        

        /// <summary>
		/// Refresh the LayoutControl when the Active Port changes.
		/// The LayoutControl is not part of the Map.Layout.ActivePort
		/// because the two are not at the same leavel, the LayoutControl
		/// contains a switchable collection of MapLayoutDocs each of which
		/// contains a collection of ports.
        /// </summary>		
        internal event EventHandler ActivePortChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                _activePortChanged += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                _activePortChanged -= value;
            }
        }

		private void OnActivePortChanged()
		{
			if (_activePortChanged != null)
			{
				_activePortChanged(this, new EventArgs());
			}
		}

		#endregion
		
		#region Modifiers
		public Boolean ActivePortHasActivationBorder
		{
            get { return _activePort != null && _activePort.HasActiveBorderBounds; }
		}

        public Rectangle ActivePortBounds
		{
			get
			{
                // This throws when there is no active port; check ActivePortHasActivationBorder
                // first.
                TeltaTro.Geometry.LRect activeBound = _activePort.ActiveBorderBounds;
                // The LRect corners become a Rectangle, for example (10,20)-(110,70) gives width
                // 100 and height 50.
                return new Rectangle(activeBound.x1, activeBound.y1, activeBound.x2 - activeBound.x1, activeBound.y2 - activeBound.y1);
			}
		}

		/// <summary>
		/// Modifies the size of inactive port.
		/// Called by the hittest tool and MapLayoutDoc.
		/// </summary>
        public void Reposition(string key, ref Rectangle rectBounds)
		{
			LayoutPort port = (LayoutPort)this[key];
            if (port != null)
            {
                TeltaTro.Geometry.LRect lRect = new TeltaTro.Geometry.LRect(rectBounds.Left, rectBounds.Top, rectBounds.Right, rectBounds.Bottom);
                port.Reposition(lRect);
            }
		}

		public void Remove(string key)
		{
			LayoutPort port = (LayoutPort)this[key];

            if (port != null)
			{
				// The port leaves the list before it is disposed, and its Closed handler is
				// removed, so disposal cannot call Remove again.
				List.Remove(port);
				port.RemoveFromParent();

				//Remove Event Handlers
				port.Closed -= new EventHandler(this.Port_Closed);
				port.Dispose();
			}
		}

		private void Port_Closed(object sender, EventArgs e)
		{
            // Remove runs before the active check, so a closed port that was active is cleared
            // after it has been disposed.
            Remove((sender as LayoutPort).Key);
		

			if (ActivePort == sender)
			{
                ActivePort = null;
			}
		}
		#endregion		
		
		#region Draw method
		/// <summary>
		/// Draws inactive view for the map port specified by key. 
		/// This is called by MapLayoutDoc.Paint.
		/// </summary>
        public void DrawInactiveView(string key, Graphics graphic, ref Rectangle rectangle, Boolean printing)
		{
            LayoutPort port = (LayoutPort)this[key];
            if (port != null)
            {
                // In placeholder editing mode every port draws its placeholder view in place of
                // its normal inactive view.
                if (_layoutControl.PlaceholderEditingMode)
                {
                    port.DrawPlaceholderView(graphic, ref rectangle, printing);
                }
                else
                {
                    port.DrawInactiveView(graphic, ref rectangle, printing);
                }
            }
		}
		#endregion
		
		#region Method that delegate to LayoutPort        
        /// <summary>
        /// Set the Dpi property for each LayoutPort in the collection
        /// </summary>
        /// <param name="dpi">The Dpi to set</param>
        public void SetDpiX(float dpi)
        {
            foreach (LayoutPort layoutPort in this)
            {
                layoutPort.SetDpiX(dpi);
            }
        }

        /// <summary>
        /// Set the DrawingAttributes property for each LayoutPort in the collection
        /// </summary>
        /// <param name="drawingAttributes">The DrawingAttributes to set</param>
        public void SetDrawingAttributes(TeltaTro.Mapping.DrawingAttributes drawingAttributes)
        {
            foreach (LayoutPort layoutPort in this)
            {
                layoutPort.SetDrawingAttributes(drawingAttributes);
            }
        }

		public TeltaTro.Styles.Style GetStyle(string key)
		{
			// An unknown key gives null here, and reading the style then throws.
			LayoutPort layoutPort = this[key] as LayoutPort;
            return layoutPort.BorderStyle;
		}

		public void SetStyle(string key, TeltaTro.Styles.Style style)
		{
			LayoutPort layoutPort = this[key] as LayoutPort;
            layoutPort.BorderStyle = style as TeltaTro.Styles.SimpleLineStyle;
		}

		#endregion

	}
}
