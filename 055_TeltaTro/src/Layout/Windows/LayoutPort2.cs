using System;
using System.Drawing;
using System.Windows.Forms;
using TeltaTro.Windows.Framework;
using TeltaTro.Mapping;
using TeltaTro.Geometry;
using System.Drawing.Drawing2D;
using TeltaTro.Styles;
using TeltaTro.Windows.Controls;
using TeltaTro.Windows;
using TeltaTro.Windows.Application;

namespace TeltaTro.Layout.Windows
{
	/// <summary>
	/// Base class for all ports that are displayed in a LayoutViewer. This class is abstract.
	/// </summary>
    public abstract class LayoutPort : IDisposable
	{
		#region members
		/// <summary>
		/// The parent control (window) alert LayoutPortCollection when the size of LayoutPort is changed
		/// </summary>
		LayoutControl _parentControl = null;
		/// <summary>
		/// Unique string key identifying the port with a layout
		/// </summary>
		string _strKey;
		/// <summary>
		/// LayoutPortCollection to which this LayoutPort belongs (friend)
		/// </summary>
		internal LayoutPortCollection _collection = null;
		/// <summary>
		/// Flag indicating whether the LayoutPort is draggable (friend)
		/// </summary>
		internal bool _isDraggable = true;
		/// <summary>
		/// Flitter border pen width (pixels)
		/// Used to inflate dirty erase and redraw client bounds
		/// </summary>
		int _editHandleSize;
		/// <summary>
		/// Client bounds, updated in the Reposition function
		/// </summary>
		TeltaTro.Geometry.LRect _lrectClient;
		///<summary>
		///Bounds when this port was last a size or position.
		///</summary>
		TeltaTro.Geometry.LRect _lrectLast;

		/// <summary>
		/// Flag indicating whether this port is disposed or semi-dispose in progress
		/// </summary>
		bool _disposed = false;
		/// <summary>
		/// Flag indicating if the port is not activate and draw it based on the DisplayView handle
		/// </summary>
		bool _closed = false;

		///<summary>
		/// The LayoutPort disposed event
		///</summary>
		public event EventHandler Disposed;
		/// <summary>
		/// Subscribe cancel close event for ports wanting to cancel closing
		/// </summary>
		public event System.ComponentModel.CancelEventHandler Closing; 
		/// <summary>
		/// Subscribe to this event when you want to close this port
		/// </summary>
		public event EventHandler Closed;  

		/// <summary>
		/// Border color, line weight etc
		/// </summary>
		TeltaTro.Styles.SimpleLineStyle _borderStyle = null;
		/// <summary>
		/// Return a pen to represent this port's border style
		/// </summary>
		Pen BorderPen
		{
			get
			{
				// A new Pen is built on every read, so DrawBorder creates two pens per call and
				// disposes neither.
				Pen borderPen = new Pen(_borderStyle.Color, (float)_borderStyle.Width.Value);
				// Patterns 1 to 6 map to pen styles; any other value gives a solid pen. Pattern 3
				// gives the same dot style as 4, and 6 the same dash style as 5.
				if(_borderStyle.Pattern == 1)       // no border
					borderPen.Width = 0f;       //width must be 0 to disable border
				else if(_borderStyle.Pattern == 2)  //solid line
				{	//do nothing
				}
				else if(_borderStyle.Pattern == 3)
					borderPen.DashStyle = DashStyle.Dot;
				else if(_borderStyle.Pattern == 4)  //dot
					borderPen.DashStyle = DashStyle.Dot;
				else if(_borderStyle.Pattern == 5)  //dash
					borderPen.DashStyle = DashStyle.Dash;
				else if(_borderStyle.Pattern == 6)
					borderPen.DashStyle = DashStyle.Dash;
					
				// A zero width is what DrawBorder tests to skip drawing altogether.
				return borderPen; //default
			}
		}
        
		/// <summary>
		/// The menu for general placeholder editing context menu options (replace, replace with empty, pan to)
		/// </summary>
		static TeltaTro.Windows.Framework.PopupMenu _placeholderContextMenu = null; 
		/// <summary>
		/// Accessor for the General placeholder editing context menu (static member)
		/// </summary>
		public static TeltaTro.Windows.Framework.PopupMenu PlaceholderContextMenu
		{
			get {return LayoutPort._placeholderContextMenu;}
			set {LayoutPort._placeholderContextMenu = value;}
		}
		
		/// <summary>
		/// The menu for general layout editing context menu options (delete)
		/// </summary>
		static TeltaTro.Windows.Framework.PopupMenu _layoutContextMenu = null; 
		/// <summary>
		/// Accessor for the General layout editing context menu (static member)
		/// </summary>
		public static TeltaTro.Windows.Framework.PopupMenu LayoutContextMenu
		{
			get {return LayoutPort._layoutContextMenu;}
			set {LayoutPort._layoutContextMenu = value;}
		}

		/// <summary>
		/// Inplace edit control instance for this LayoutPort.
		/// </summary>
		private TeltaTro.Layout.Windows.InPlaceEditControl _editControl = null;
		
		/// <summary>
		/// Flag that controls whether the border activation bounds are displayed.
		/// </summary>
		bool _hasActiveBorderBounds = true;

		/// <summary>Custom cursor displayed over this port when it is activated.</summary>
		private Cursor _activePortCursor = null;

		///<summary>
		///The event raised by Replacing supporting ports (currently Map and Browser) before replacing themselves with another port.
		///</summary>
		private event ReplacingEventHandler _replacingEvent = null;
        #endregion

		#region abstract members
		/// <summary>
		/// Return the control embedded in this port.
		/// </summary>
		public abstract System.Windows.Forms.Control Control { get; }

		/// <summary>
		/// Clone this port.
		/// </summary>
		public abstract object Clone();

		/// <summary>
		/// Draw the port when it's inactive.
		/// </summary>
		public abstract void DrawInactiveView(Graphics graphic, ref System.Drawing.Rectangle rectBounds, bool printing);

		/// <summary>
		/// Called by owner of ports when the screen resolution has changed.
		/// </summary>
		public abstract void SetDpiX(float dpi);

		/// <summary>
		/// Sets drawing attributes.
		/// </summary>
		public abstract void SetDrawingAttributes(TeltaTro.Mapping.DrawingAttributes drawingAttributes);
		#endregion

        #region construction/disposing

		/// <summary>Create a serializable layout port object.</summary>
		protected LayoutPort()
		{
			_borderStyle = StockStyles.BlackLineStyle();
			FontFamily ff = new FontFamily("Arial");
			_placeholderTagFont = new System.Drawing.Font(ff, 8, FontStyle.Regular, GraphicsUnit.Point);
			_placeholderTagColor = Color.Gray;
		}
		/// <summary>
		/// Dispose this layout port
		/// </summary>
		public virtual void Dispose() 	
		{
			if(!this.IsDisposed)
			{
				// Passing true closes without raising Closing, so a listener cannot cancel a
				// dispose.
				Close(true);

				// Unsubscribe from the layout document's events.
				// The port may not have been initialized, so test for a null parent control.
				if(this._parentControl != null)
				{
					// The handlers must be removed; otherwise the layout document keeps this port
					// alive and keeps moving a disposed control.
					_parentControl.LayoutDoc.ViewChangedEvent -= new TeltaTro.Mapping.ViewChangedEventHandler(ViewChangedHandler);
					_parentControl.LayoutDoc.Scrolled -= new LayoutScrolledEventHandler(this.LayoutScrolledHandler);
				}

				if(_editControl != null)
					_editControl.Dispose();

				// The flag is set before Disposed is raised, so handlers already see IsDisposed as
				// true and a second Dispose call does nothing.
				_disposed = true;
				if (Disposed != null)
					Disposed(this, EventArgs.Empty);
			}
		}
		
		/// <summary>
		/// Return true if port is disposed or semi-disposed.
		/// </summary>
		public bool IsDisposed
		{
			get{return _disposed;}
		}

		/// <summary>
		/// Close this layout port (without disposing it)
		/// </summary>
		public void Close() 	
		{
			// The layout feature is removed only when the port is closed; a Closing listener that
			// cancelled the close leaves it in place. This needs an initialized port whenever
			// Key is set.
			Close(false);
			if(Key != null && IsClosed)
			{
				LayoutFeature layoutFeature = new LayoutFeature(Key, _parentControl.LayoutDoc);
				if (_parentControl.LayoutDoc.Features.Contains(layoutFeature))
					_parentControl.LayoutDoc.Features.Remove(layoutFeature);
			}
		}

		/// <summary>
		/// Close the port (without disposing it)
		/// </summary>
		/// <param name="disposing"></param>
		private void Close(bool disposing)
		{
			// Closing twice raises Closing and Closed only once.
			if (!IsClosed)
			{
				if (!disposing && Closing != null)
				{
					//send cancel during "LayoutPort.Closing" event
					System.ComponentModel.CancelEventArgs eventArgs = new System.ComponentModel.CancelEventArgs(false);
					Closing(this, eventArgs);
					if (eventArgs.Cancel)
						return;	//user canceled
				}
				_closed = true;
				if (Closed != null)
					Closed(this, EventArgs.Empty);//inform listeners
			}
		}
		
		/// <summary>
		/// Return true if port has been closed.
		/// </summary>
		public bool IsClosed
		{
			get{return _closed;}
		}
        #endregion
		
		/// <summary>
		/// Inform layout port so it can remove all flitter and border size XOR stuff as well as remove the contained user control
		/// Otherwise, the layout port's control will remain in LayoutControl and look odd
		/// </summary>
		internal void RemoveFromParent()
		{
			CheckInitializeState();
			// Without this the embedded control stays among the layout control's children and
			// keeps drawing.
			_parentControl.Controls.Remove(Control);
		}

		///<summary>
		///Attach this port to its parent layout control at the given bounds.
		///</summary>
		public void Initialize(LayoutControl parentControl, System.Drawing.Rectangle rect)
		{
			// This runs before the null check and stores the control's current cursor as the one
			// shown on activation.
			SetCursorWhileDeactivated();
			
			if(parentControl == null)
			{
				throw new ArgumentNullException();
			}
			_parentControl = parentControl;
			// The pen width is read once here; a later change to the document's PortBorderPenWidth
			// does not reach this port.
			_editHandleSize = _parentControl.LayoutDoc.PortBorderPenWidth;
			LRect lrect = new LRect(rect.Left, rect.Top, rect.Right, rect.Bottom);
			//config the client bounds
			Reposition(lrect);
            // _lrectLast is the origin for scroll offsets. It is updated only here and on
            // ViewChanged, not by MoveTo.
            _lrectLast = lrect;
			OnInitializing();
			// The control is added only after Reposition has set its bounds, so it never shows at
			// a stale position.
			_parentControl.AddControl(this.Control);
			//redraw ourselves when the scroll bar position of the parent view changes
			_parentControl.LayoutDoc.ViewChangedEvent += new ViewChangedEventHandler(ViewChangedHandler);
			_parentControl.LayoutDoc.Scrolled += new LayoutScrolledEventHandler(this.LayoutScrolledHandler);
		}

		/// <summary>
		/// Move control and redraw.
		/// </summary>
		private void LayoutScrolledHandler(object sender, LayoutScrolledEventArgs e)
		{
			// The displacement is added to the last settled position, not to the current one, so
			// repeated scroll events do not add up. For example, with last x1 of 100 and
			// displacements of -20 then -30, the port ends at 70, not 50.
			MoveTo(new System.Drawing.Point(_lrectLast.x1 + e.xDisplacement, _lrectLast.y1 + e.yDisplacement));
		}

		/// <summary>
		/// Update frame when value is changed.
		/// </summary>
		private void ViewChangedHandler(object sender, TeltaTro.Mapping.ViewChangedEventArgs e)
		{
			// This re-reads the frame rectangle from the document by Key and takes it as the new
			// scroll origin.
			Reposition(_parentControl.LayoutDoc.GetFrameRect(Key));
            _lrectLast = _lrectClient;
		}

		/// <summary>
		/// Derived classes implement this function to be notifed when this layout port is fully initialized.
		/// </summary>
		protected virtual void OnInitializing()
		{
		}

		/// <summary>
		/// This is called only by the layout to manage all positioning as it is good for performance to have only one class 
		/// "know" about positioning and and also set sizes on contained 'Sibbling' frames when one frame moves. All other managers of 
		/// ports "should" call "LayoutPort.MoveTo.
		/// 
		/// Move, size notification from parent LayoutControl
		/// don't call this directly, as you will break some XORs
		/// Called by LayoutDoc.Resize and others
		/// Derived classes must implement this function
		/// </summary>
		/// <param name="lrectClient"></param>
		protected internal virtual void Reposition(TeltaTro.Geometry.LRect lrectClient)
		{
			// An unchanged rectangle returns before the initialization check, so an uninitialized
			// port does not throw here.
			if (lrectClient == _lrectClient)
				return;

			CheckInitializeState();
			//do now,; as layout may iterate from higher level to lower. In this way only top level is flitted to avoid redraw
			_lrectClient = lrectClient;
			// LRect holds corners and Bounds needs a size. For example, (10,20)-(110,70) becomes
			// width 100 and height 50.
			Control.Bounds = new System.Drawing.Rectangle(lrectClient.x1, lrectClient.y1, lrectClient.x2 - lrectClient.x1, lrectClient.y2 - lrectClient.y1);
		}
        
		/// <summary>
		/// Move the port to the specified position.  Resizing the port 
		/// is accomplished through the Reposition command.
		/// 
		/// The Point specifies the new coordinates of the port in Layout pixels.
		/// This is in effect, the layout client coordinates.
		/// </summary>
		/// <param name="point">The new position of the port in Layout pixels.</param>
		public void MoveTo(System.Drawing.Point point)
		{
			// Width and height are kept from the current client rectangle; only the top-left
			// corner changes.
			Reposition(new TeltaTro.Geometry.LRect(
				point.X, 
				point.Y, 
				point.X + (this._lrectClient.x2 - this._lrectClient.x1),
				point.Y + (this._lrectClient.y2 - this._lrectClient.y1)));
		}

		///<summary>
		///Return size in layout coordinates.
		///</summary>
		public Size UnscaledSize
		{
			get
			{
				// Dividing by PaperScale turns screen pixels back into layout units. For example,
				// 200 pixels at scale 2 gives 100.
				return new Size(
					Utilities.Scale(Control.Size.Width, (1d/_parentControl.PaperScale)), 
					Utilities.Scale(Control.Size.Height, (1d/_parentControl.PaperScale))); 
			}
		}

		/// <summary>
		/// Forcefully redraw this port
		/// Called outside LayoutPort rarely.
		/// </summary>
		public void Invalidate()
		{
			Control.Invalidate();
		}

		/// <summary>
		/// Invalidate the portion of the screen we painted and the layout border (activation region).
		/// </summary>
		public void InvalidateBounds()
		{
			System.Drawing.Rectangle rectScreen = this.ClientBounds;
			// The region is grown by the border pen width on every side, so the border drawn
			// outside the client bounds is repainted too.
			rectScreen.Inflate(this._editHandleSize, this._editHandleSize);
			this.ParentControl.LayoutDoc.Invalidate(rectScreen, false);
		}

		///<summary>
		///Invalidate bounds then update the display.
		///</summary>
		public void UpdateNow()
		{
			InvalidateBounds();
			this.ParentControl.Update();
		}

		/// <summary>
		/// Gets a value indicating whether this control has focus.
		/// Delegated down to embedded control
		/// </summary>
		public bool Focused
		{
			get{return Control.Focused;}
		}

		/// <summary>
		/// Attempt to switch focus to the LayoutPort.
		/// Usually not succesful because Win32 only allows the main *APP* thread to set focus to us.
		/// The only option is to programatically simulate a mouse-down on the view
		/// to cause the OS to give the App's main thread focus, at which point we can
		/// transfer focus to the child :-)
		/// </summary>
		public void Focus()
		{
			// Activate the document view form containing the control before focusing the control.
			if(Control.FindForm() as IDocumentView != null)
				((IDocumentView) Control.FindForm()).Activate();

			Control.Focus();
		}

		/// <summary>
		/// Returns the LayoutControl within which we're embedded.
		/// </summary>
		protected internal LayoutControl ParentControl
		{
			get {return _parentControl;}
		}

		///<summary>
		///Return true if this port is in the active state.
		///</summary>
		public bool Activated
		{
			get
			{
				return (_collection != null && _collection.IsActive(this));
			}
		}

		/// <summary>
		/// This function is called to pass mouse events to the Layout port for thing like resizing
		/// Derived classes should implement this function instead of overriding WndProc
		/// </summary>
		/// <param name="mea"></param>
		public virtual void InternalOnMouseDown(MouseEventArgs mea)
		{
			// Mouse input goes to the in-place editor only in placeholder mode, and only after it
			// was created by Activate.
			if (this.PlaceholderEditingMode && this._editControl != null)
				this._editControl.InternalOnMouseDown(mea);
		}		

        ///<summary>
        ///Call Activate to give input focus to this port.
        ///</summary>
        public virtual void Activate()
        {
            Control itemToActivate = null;
            if(PlaceholderEditingMode)
            {
                // The editor is created lazily once and reused on later activations. Dispose
                // disposes it.
                if(_editControl == null)
                {
                    _editControl = new InPlaceEditControl(this);
                    this.ParentControl.AddControl(_editControl);
                }

                this.ParentControl.BringToFront(_editControl);
                System.Drawing.Rectangle rect = this.ClientBounds;
                // The editor is shrunk by one pixel on each side so the mouse over its edge still
                // reaches the editor, not the parent.
                rect.Inflate(-1,-1);	//shrink bounds so cursor is not capturedby parent
                _editControl.Initialize(this._placeholderTag, rect, this.ScaledFont(Font), this.FontColor, StringAlignment.Center, StringAlignment.Center);

                itemToActivate = _editControl;
            }
            else
            {
                itemToActivate = Control;
            }

            itemToActivate.Visible = true;            
            SetCursorWhileActivated();

            // _collection must be set before Activate is called; a null collection throws here.
            // Only one port in the collection is active at a time.
            if(_collection.ActivePort != null && _collection.ActivePort != this)
                _collection.ActivePort.Deactivate();

            _collection.ActivePort = this;

            //assure we are on top of the ZOrder.
            this.ParentControl.BringToFront(itemToActivate);
        }
		
		///<summary>
		///Invalidate associated client bounds then make control object invisible.
		///</summary>
		internal virtual void HideControlAndRepaint()
		{
			// In placeholder mode with an editor, only the editor is hidden; the port's own
			// control keeps its visibility.
			if(PlaceholderEditingMode && _editControl != null)
			{
				_editControl.Visible = false;
            }
            else
            {
                Control.Visible = false;
            }

			this.ParentControl.LayoutDoc.Invalidate(this.ClientBounds, false);				
		}

		/// <summary>
		/// Called when user chooses to deactivate this port.
		/// Attempt streaming flitter invalidation to only
		/// invalidate what we need.
		/// </summary>
		public virtual void Deactivate()
		{
			if(PlaceholderEditingMode && _editControl != null)
				_placeholderTag = _editControl.Text;

			
			HideControlAndRepaint();
			SetCursorWhileDeactivated();
			_collection.ActivePort = null;
			// This restores the front-most control that was in place before this port was raised
			// in Activate.
			ParentControl.RestorePreviousFrontmostControl();
		}

        /// <summary>
        /// Return true if this port accepts the drag source.
        /// Default return is false.  Derived classes 
        /// should overrride for appropriate drag-n-drops.
        /// </summary>
        /// <param name="dea"></param>
        /// <returns></returns>
        public virtual bool AcceptsDragSource(System.Windows.Forms.DragEventArgs dea)
        {
            return false;
        }


		/// <summary>
		/// This is used to identify the Port in the collecton
		/// </summary>
		public string Key
		{
			get{return _strKey;}
			set{_strKey = value;}
		}

		/// <summary>
		/// Flag controling whether this port is draggable
		/// </summary>
		public bool IsDraggable
		{
			get{return _isDraggable;}
			set{_isDraggable = value;}
		}

		/// <summary>
		/// Modify point as if the parent container had received a mouse event
		/// I.e. the point modified by the LayoutPort's client coordinates
		/// </summary>
		/// <param name="mea">mouse event</param>
		MouseEventArgs OffsetMouseEventArgs(MouseEventArgs mea)
		{
			// This turns control-relative coordinates into layout-control coordinates. For
			// example, a click at (5,5) in a control at (100,40) becomes (105,45).
			return new MouseEventArgs(mea.Button, mea.Clicks, mea.X + Control.Bounds.Left, mea.Y + Control.Bounds.Top, mea.Delta);
		}

		/// <summary>
		/// Forward the mouse event to the layout control so Windows Forms controls will Behave correctly.
		/// This affects how controls which may be embedded in LayoutPort's control get the Control's
		/// coordinates from the mouse event rather than modifying their wndproc.
		/// </summary>
		/// <param name="mea"></param>
		public void ForwardMouseDownToContainer(MouseEventArgs mea)
		{
			CheckInitializeState();
			_parentControl.InternalOnMouseDown(OffsetMouseEventArgs(mea));
		}

		/// <summary>
		/// Forward the mouse event to the layout control so Windows Forms controls will Behave correctly.
		/// This affects how controls which may be embedded in LayoutPort's control get the Control's
		/// coordinates from the mouse event rather than modifying their wndproc.
		/// </summary>
		/// <param name="mea"></param>
		public void ForwardMouseUpToContainer(MouseEventArgs mea)
		{
			CheckInitializeState();
			_parentControl.InternalOnMouseUp(OffsetMouseEventArgs(mea));
		}

		/// <summary>
		/// Forward the mouse event to the layout control so Windows Forms controls will Behave correctly.
		/// This affects how controls which may be embedded in LayoutPort's control get the Control's
		/// coordinates from the mouse event rather than modifying their wndproc.
		/// </summary>
		/// <param name="mea"></param>
		public void ForwardMouseMoveToContainer(MouseEventArgs mea)
		{
			CheckInitializeState();
			_parentControl.InternalOnMouseMove(OffsetMouseEventArgs(mea));
		}

        /// <summary>
        /// Used to implement overloads of Equals.
        /// </summary>
        /// <param name="rhs"></param>
        /// <returns></returns>
		public bool Equals(LayoutPort rhs)
		{
			// This throws if either Key is null, and it throws on a null rhs.
			return this.Key.Equals(rhs.Key);
		}

		/// <summary>
		/// Border color, line weight etc
		/// </summary>
		public SimpleLineStyle BorderStyle
		{
			get{return _borderStyle;}
			set{this._borderStyle = value;}
		}
        #region this
        /// <summary>
		/// Virtual function called each time that the port's "bounds" need to be painted on top of base map
		/// </summary>
		/// <param name="graphic">this graphics context can be expected to be no clipped</param>
		/// <param name="rectBounds"></param>
		/// <param name="printing"></param>
		public virtual void DrawBorder(Graphics graphic, ref System.Drawing.Rectangle rectBounds, bool printing)
		{
			if(BorderPen.Width > 0)
			{
				// The rectangle is shrunk by one pixel because DrawRectangle paints its right and
				// bottom edges on the pixel past the given size.
				System.Drawing.Rectangle rectAdjustedBounds = new System.Drawing.Rectangle(rectBounds.Location, new Size(rectBounds.Width-1, rectBounds.Height-1));
				graphic.DrawRectangle(this.BorderPen, rectAdjustedBounds);
			}
		}
		#endregion

		///<summary>
		///Called to draw activation marks when the port is switched to *inactive*
		///</summary>
		public virtual void DrawActivationMarks()
		{
			CheckInitializeState();

			// Activation marks are drawn only outside placeholder mode.
			if(this.PlaceholderEditingMode == false)
			{
				TeltaTro.Geometry.LRect lrectActiveBounds = this.ActiveBorderBounds;

				// Draw the layout border XOR'd against the paper color.
				using(Graphics graphics = _parentControl.CreateGraphics())
					this._parentControl.LayoutDoc.XorPortBorder(graphics, ref lrectActiveBounds);
			}
		}

		/// <summary>
		/// The Active Border Bounds is the area used to activate the port.
		/// This is different than the normal border.  This bounds is in client coordinates.
		/// </summary>
		internal virtual TeltaTro.Geometry.LRect ActiveBorderBounds
		{
			get
			{
				//compute border bounds with buffer
				System.Drawing.Rectangle rectSelectArea = this.Control.Bounds;
				// Half the pen width on each side makes the selection area straddle the border
				// line. For example, width 6 grows each side by 3.
				rectSelectArea.Inflate(this._editHandleSize/2, this._editHandleSize/2);
				return new TeltaTro.Geometry.LRect(rectSelectArea.Left, rectSelectArea.Top, rectSelectArea.Right, rectSelectArea.Bottom);
			}
		}
		
		/// <summary>
		/// Return the Layout Port bounds as an LRectangle
		/// </summary>
		public TeltaTro.Geometry.DRect Bounds
		{
			get
			{
 				CheckInitializeState();
				TeltaTro.Geometry.DRect rect = new TeltaTro.Geometry.DRect();
				_parentControl.LayoutDoc.ClientToUserRect(ref _lrectClient, ref rect);
				return rect;
			}
		}

		/// <summary>
		/// Returns the client bounds as a Rectangle.
		/// </summary>
		internal System.Drawing.Rectangle ClientBounds
		{
			get
			{
				return new System.Drawing.Rectangle(_lrectClient.x1, _lrectClient.y1, 
					_lrectClient.x2 - _lrectClient.x1, _lrectClient.y2 - _lrectClient.y1);
			}
			set
			{
				// The document's frame takes the new bounds too, as ViewChangedHandler reads them back.
				TeltaTro.Geometry.LRect lrect = new TeltaTro.Geometry.LRect(value.Left, value.Top, value.Right, value.Bottom);
				_parentControl.LayoutDoc.SetFrameRect(Key, lrect);
				Reposition(lrect);
			}
		}


        #region private:
		/// <summary>
		/// Throw an exception if this port isn't initialized.
		/// </summary>
		private void CheckInitializeState()
		{
			if(_parentControl == null)
			{
				// This is thrown both for a null parent and for an uninitialized port, so an
				// ArgumentNullException here may mean Initialize was never called.
				throw new ArgumentNullException();
			}
		}
		#endregion
		
		/// <summary>Text displayed during placeholder editing.</summary>
		private string _placeholderTag = ResourceManager.Resources.GetString("ReplaceableText.DefaultPlaceholderTag");

		/// <summary>Return the placeholder tag.</summary>
		public string PlaceholderTag { get { return _placeholderTag; } set { _placeholderTag = value; } }

        /// <summary>
		/// Caption displayed during placeholder editing
		/// </summary>
		private string _caption = ResourceManager.Resources.GetString("LayoutPort.FrameCaption");

		/// <summary>
		/// Return the caption string.
		/// </summary>
		public string Caption { get { return _caption; } set { _caption = value; } }

        /// <summary>
		/// Font for placeholder == font used for caption also.
		/// </summary>
		System.Drawing.Font _placeholderTagFont = null;

		/// <summary>
		///  Return the font.
		/// </summary>
		public System.Drawing.Font Font { get { return _placeholderTagFont; } set { _placeholderTagFont = value; } }

		/// <summary>
		/// Color of the text.
		/// </summary>
		Color _placeholderTagColor;

		/// <summary>
		/// Returns the font color.
		/// </summary>
		public Color FontColor { get { return _placeholderTagColor; } set { _placeholderTagColor = value; } }

		/// <summary>
		/// Virtual function called each time that the port's caption needs to be drawn
		/// </summary>
		public virtual void DrawCaption(Graphics graphic, ref System.Drawing.Rectangle rectBounds, bool printing)
		{
			// The caption always uses 8-point gray Arial and ignores the Font and FontColor
			// properties. The font, brush and format are built on each call and never disposed.
			FontFamily ff = new FontFamily("Arial");
			System.Drawing.Font fnt = new System.Drawing.Font(ff, 8, FontStyle.Regular, GraphicsUnit.Point);
			SolidBrush brush = new SolidBrush(Color.Gray);
			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Near;
			sf.LineAlignment = StringAlignment.Far;

			// Near and Far alignment place the caption in the bottom-left corner of the bounds.
			graphic.DrawString(_caption, ScaledFont(fnt), brush, rectBounds, sf);
		}
		/// <summary>
		/// Virtual function called each time that the port's tag and border need to be painted
		/// </summary>
		public virtual void DrawPlaceholderTag(Graphics graphic, ref System.Drawing.Rectangle rectBounds, bool printing)
		{
			SolidBrush brush = new SolidBrush(_placeholderTagColor);
			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Center;
			sf.LineAlignment = StringAlignment.Center;

			// A null tag draws nothing; an empty tag is still passed to DrawString.
			if(_placeholderTag != null)
				graphic.DrawString(_placeholderTag, ScaledFont(_placeholderTagFont), brush, rectBounds, sf);
		}

		///<summary>
		///Placeholder border draw.
		///</summary>
		public virtual void DrawPlaceholderBorder(Graphics graphic, ref System.Drawing.Rectangle rectBounds, bool printing)
		{
			this.DrawBorder(graphic, ref rectBounds, printing);
		}

		/// <summary>
		/// Virtual function called each time that the port's view needs to be painted
		/// whilst in placeholder editing mode.
		/// 
		/// Base class impl simply draw border and placeholder tag.
		/// </summary>
		public virtual void DrawPlaceholderView(Graphics graphic, ref System.Drawing.Rectangle rectBounds, bool printing)
		{
			// The order matters: the border is drawn first and the text is painted over it.
			DrawPlaceholderBorder(graphic, ref rectBounds, printing);
			DrawPlaceholderTag(graphic, ref rectBounds, printing);
			DrawCaption(graphic, ref rectBounds, printing);
		}

		/// <summary>
		/// Return the placeholder editing status
		/// </summary>
		public bool PlaceholderEditingMode
		{
			// This throws NullReferenceException before Initialize, because there is no parent
			// control yet.
			get {return _parentControl.PlaceholderEditingMode;}
		}

		/// <summary>
		/// Flag that controls whether the border activation bounds are displayed.
		/// </summary>
		internal bool HasActiveBorderBounds
		{
			get {return this._hasActiveBorderBounds;}
			set {this._hasActiveBorderBounds = value;}
		}

		///<summary>
		///Sub-classes to use to keep controls in sync.
		///</summary>
		public virtual void Synchronize()
		{
		}

		/// <summary>
		/// Scale the specified font by the current paperscale factor.
		/// </summary>
		protected System.Drawing.Font ScaledFont(System.Drawing.Font font)
		{
			// The size is multiplied by PaperScale. For example, 8 points at scale 1.5 gives 12. A
			// new Font is returned on every call.
			return new System.Drawing.Font(font.FontFamily, 
				font.Size * (float)ParentControl.LayoutDoc.PaperScale, 
				font.Style, font.Unit, font.GdiCharSet);
		}

		///<summary>
		///Event raised by a port that might be replacing itself with another port.
		///</summary>
		public event ReplacingEventHandler Replacing { add {this._replacingEvent += value;} remove {this._replacingEvent -= value;} }

		/// <summary>Raise the Replacing event.</summary>
		internal void OnReplacing(LayoutPort replacementPort)
		{
			if(this._replacingEvent != null)
			{
				// A replacement that does not implement IMapDocumentView has no map, so the event
				// then carries a null map.
				IMapDocumentView view = replacementPort as IMapDocumentView;
				MapControl control = view != null ? view.MapControl : null;

				this._replacingEvent(this, new LayoutPortReplacingEventArgs(replacementPort, control != null ? control.Map : null));
			}
		}

		///<summary>
		///Return an appropriate custom cursor to display when this port is active.
		///Inheritors can override this method to present custom cursor graphics.
		///</summary>
		protected void SetCursorWhileActivated()
		{
			// This restores the cursor saved by SetCursorWhileDeactivated. It is null if no cursor
			// was set on the control before that call.
			this.Control.Cursor = this._activePortCursor;
		}

		///<summary>
		///Set the cursor to the default cursor (or nothing) and store off the cursor
		///for the SetCursorWhileActivated to use later.
		///</summary>
		protected void SetCursorWhileDeactivated()
		{
			//Store off the cursor for the SetActiveCursor to use later.
			this._activePortCursor = this.Control.Cursor;

			//Set our cursor to null we are not active and have no cursor to display.
			this.Control.Cursor = null;
		}

		///<summary>Gets / Sets the default PopupMenu to display when user right mouse clicks 
		///on the layout port.  Derived classes can override this to handle retrieving
		///context menus based on conditional logic.</summary>
		public virtual PopupMenu ContextMenu 
		{
			// Placeholder mode chooses between the two shared static menus, so every port without
			// an override shows the same menu.
			get { return this.PlaceholderEditingMode ? LayoutPort.PlaceholderContextMenu : LayoutPort.LayoutContextMenu; }
		}
	}

	/// <summary>
	/// Abstract base class for all LayoutPorts supporting document port interface
	/// </summary>
	public abstract class LayoutDocumentPort : LayoutPort, IEmbeddedDocumentView
	{
		#region members
		private TeltaTro.Windows.Framework.Menu _menu = null;
		private PopupMenu _contextMenu = null;
		private string _initialMenuId = null;
		#endregion

		/// <summary>Client code can call this method to redraw the frame. Only the map FeatureViewer is redrawn.
		/// This isn't the normal way to redraw a LayoutPort.</summary>
		public abstract void Redraw();

		/// <summary>
		/// Return the title Embedded document view title string
		/// </summary>
		public abstract String Title { get; }

        /// <summary>
		/// Return the Container control that implements a set of IDocument interfaces
		/// This implements a set of common document interfaces
		/// </summary>
		public IDocumentViewContainer Container
		{
			get
			{
				Control lastChild = this.Control;
				Control parentCtrl = null;
				// This walks up the parent chain until it finds the nearest ancestor that is a
				// container. It returns null if there is none, including when the control has no
				// parent.
				do
				{
					parentCtrl = lastChild.Parent;
					if (parentCtrl != null)
					{
						if (parentCtrl is IDocumentViewContainer)
							return parentCtrl as IDocumentViewContainer;
						else
							lastChild = parentCtrl;			//store off parent of current control
					}
				}
				while(parentCtrl != null);

				return null;
			}
		}
		/// <summary>
		/// Return the popup menu as specified in Menu Xml file.
		/// </summary>
		public TeltaTro.Windows.Framework.Menu Menu
		{
			get{return _menu;}
			set{_menu = value;}
		}
		/// <summary>
		/// Return the popup context menu as specified in Menu Xml file.
		/// </summary>
		public PopupMenu PopupMenu
		{
			get{return _contextMenu;}
			set{_contextMenu = value;}
		}
		/// <summary>
		/// Return the name of the menu ID to retrieve the popup menu from the menu manager
		/// </summary>
		public String InitialMenuId
		{
			get{return _initialMenuId;}
			set{_initialMenuId = value;}
		}
	}

	///<summary>
	///Empty layout port.
	///</summary>
	public class EmptyLayoutPort : LayoutDocumentPort
	{
		#region members
		private EmbeddedEmptyControl _control = null;
		#endregion

		///<summary>
		///Construct a empty layout port that is a simple visible label and not much else except clone and paint.
		///</summary>
		public EmptyLayoutPort():base()
		{
			// The control needs this port passed in, because it asks the port for the active state
			// and for mouse forwarding.
			_control = new EmbeddedEmptyControl(this);
			PlaceholderTag = ResourceManager.Resources.GetString("EmptyLayoutPort.DefaultPlaceholderTag");
		}

		/// <summary>
		/// Client code can call this method to redraw the frame. Only the map FeatureViewer is redrawn.
		/// This isn't the normal way to redraw a LayoutPort.
		/// </summary>
		public override void Redraw()
		{
		}

		///<summary>
		///Return control.
		///</summary>
		public override System.Windows.Forms.Control Control
		{
			get 
			{
				return _control;
			}
		}

		/// <summary>
		/// Clone this port. 
		/// </summary>
		public override object Clone()
		{
			// The clone is a fresh port with default tag, caption and border. None of this
			// instance's settings are copied.
			return new EmptyLayoutPort();
		}

		/// <summary>
		/// Return the view title.
		/// </summary>
		public override String Title
		{
			get{return _control.Text;}
		}

		/// <summary>
		/// Draw the port when it's inactive after ddeactivation or normal paint.
		/// </summary>
		public override void DrawInactiveView(Graphics graphic, ref System.Drawing.Rectangle rectBounds, bool printing)
		{
			// The white fill covers whatever lies under an empty frame before the border and tag
			// are drawn. The brush is not disposed.
			SolidBrush paperBrush = new SolidBrush(Color.White);
			graphic.FillRectangle(paperBrush, rectBounds);
			DrawBorder(graphic, ref rectBounds, printing);
			DrawPlaceholderTag(graphic, ref rectBounds, printing);
		}

		/// <summary>
		/// Called by owner of ports when the screen resolution has changed.
		/// </summary>
		public override void SetDpiX(float dpi)
		{
		}

		/// <summary>
		/// Sets drawing attributes.
		/// </summary>
		public override void SetDrawingAttributes(TeltaTro.Mapping.DrawingAttributes drawingAttributes)
		{
		}

		///<summary>
		///Call Activate to give input focus to this port.
		///Empty ports use placeholder editing as their normal
		///editing mode.
		///</summary>
		public override void Activate()
		{
			// Outside placeholder mode an empty port never becomes active, so double clicks on it
			// do nothing.
			if(this.PlaceholderEditingMode == true)
				base.Activate();
		}

		/// <summary>
		/// Accepts drag data from browser or map.
		/// </summary>
		public override bool AcceptsDragSource(System.Windows.Forms.DragEventArgs dea)
		{
			// The browser view is matched by a format name string and the map view by its type.
			// The subclass repeats the same string, so both must stay equal.
			return dea.Data.GetDataPresent("TeltaTro.Windows.Forms.IBrowserDocumentView") || dea.Data.GetDataPresent(typeof(IMapDocumentView));
		}
	}

	///<summary>
	///Empty browser layout port.
	///</summary>
	public class EmptyBrowserLayoutPort : EmptyLayoutPort
	{
		///<summary>
		///Construct a empty browser layout port.
		///</summary>
		public EmptyBrowserLayoutPort() : base()
		{
			PlaceholderTag = ResourceManager.Resources.GetString("EmptyBrowserLayoutPort.DefaultPlaceholderTag");
			Caption = ResourceManager.Resources.GetString("EmptyBrowserLayoutPort.Caption");
		}

		/// <summary>
		/// Accepts browser data source through drag-n-drop.
		/// </summary>
		public override bool AcceptsDragSource(System.Windows.Forms.DragEventArgs dea)
		{
			// Only a browser view is accepted; a map view dropped on this frame is refused.
			return dea.Data.GetDataPresent("TeltaTro.Windows.Forms.IBrowserDocumentView");
		}
    }
}
