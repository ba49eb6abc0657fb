using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TeltaTro.Data;
using TeltaTro.Geometry;
using TeltaTro.Mapping;
using TeltaTro.Styles;
using TeltaTro.Tools;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Controls;
using TeltaTro.Windows.Forms;
using TeltaTro.Windows.Framework;

namespace TeltaTro.Layout.Windows
{
	/// <summary> Summary description for LayoutControl </summary>

	public class LayoutControl : FeatureViewerControl
	{
		// Statics
		// Default width of each page in the Layout in Inches.  An inch is a default 
		// 100 Layout units.  If a page is 8.5 inches, its default page width is 850
		public static readonly double DefaultPageWidthInInches = 8.5;
		// Default height of each page in the Layout in Inches.  An inch is a default 
		// 100 Layout units.  If a page is 11 inches, its default page height is 1100
		public static readonly double DefaultPageHeightInInches = 11;

		private static LayoutFactory _layoutFactory = null;

		/// <summary>
		/// LayoutFactory to create and destroy layouts.
		/// </summary>
		public static LayoutFactory LayoutFactory
		{
			get
			{
				// The factory is created on first use. This creation has no locking.
				if (_layoutFactory == null)
				{
					_layoutFactory = new LayoutFactory();
				}
				return _layoutFactory;
			}
		}

		// controls
		Layout _layout = null;
		bool _ownsLayout = false;
		LayoutPortCollection _layoutPorts = null;
		HorizontalRulerControl _horizontalRuler = null;
		VerticalRulerControl _verticalRuler = null;
		HScrollBar _hScrollBar = null;
		VScrollBar _vScrollBar = null;
		SizeGrip _sizeGrip = null;
		System.Windows.Forms.Control _blankGrip = null;
		System.Windows.Forms.Control _frontmostControl = null;
		System.Windows.Forms.Control _previousFrontmostControl = null;

		PrinterSettings _printerSettings = null;
		bool _inPlaceholderEditingMode = false;
		LayoutPort _portForContextMenu = null;

		// state
		bool _scrolling = false;
		bool _resizing = false;
		bool _tabbedMdi = false;
		bool _ignoreLostFocusEvent = false;
	
		//tracing switch
		static TraceSwitch traceLayoutControl = new System.Diagnostics.TraceSwitch("traceLayoutControl","layoutcontrol");

		/// <summary>
		/// Default compnent constructor; creates a visual component within a container
		/// </summary>
		public LayoutControl() : this((Layout)null)
		{
			CreateControl();
		}

		/// <summary>
		/// Constructs a control for viewing and editing a layout
		/// </summary>
		/// <param name="layout">The layout for the control to display</param>
		public LayoutControl(Layout layout)
		{
			_layoutPorts = new LayoutPortCollection(this);

			if (layout == null)
			{
				Margins defaultMargins = new Margins(25, 25, 25, 25);
				// With no layout given, an empty one is created with margins of 25 on every side
				// and owned by this control, so Dispose removes it from the factory.
				LayoutDoc = LayoutFactory.CreateEmptyLayout(null, null, Size, defaultMargins, _layoutPorts);
				_ownsLayout = true;
			}
			else
			{
				LayoutDoc = layout;
				// Viewer is also assigned by the LayoutDoc setter, so this repeat leaves it
				// unchanged.
				Viewer = LayoutDoc;
				_ownsLayout = false;
			}

			// Assigning null still runs OnPrinterSettingsChanged, which applies the default 8.5 by
			// 11 inch page and 25 unit margins.
			PrinterSettings = null;
			_horizontalRuler = new HorizontalRulerControl(this);
			_verticalRuler = new VerticalRulerControl(this);

			_layoutPorts.ActivePortChanged += new EventHandler(_layoutPorts_ActivePortChanged);
		}

		/// <summary>
		/// Create an exact copy of this object.
		/// </summary>
		/// <returns>A copy of this object.</returns>
		public object Clone()
		{
			LayoutControl clone = new LayoutControl((Layout) null);

			Layout cloneLayout = clone.LayoutDoc;
			// The clone's layout handle is cleared so it does not share a window handle with this
			// control's layout.
			cloneLayout.Handle = IntPtr.Zero;
			clone.Size = Size;

			Layout currentLayout = LayoutDoc;
			cloneLayout.Name = currentLayout.Name;
			cloneLayout.Rulers = currentLayout.Rulers;
			cloneLayout.ShowPageBreaks = currentLayout.ShowPageBreaks;
			cloneLayout.WidthInPages = currentLayout.WidthInPages;
			cloneLayout.HeightInPages = currentLayout.HeightInPages;
			cloneLayout.PaperUnit = currentLayout.PaperUnit;
			// Page settings are applied before zoom and center, so these two are read against the
			// cloned page size.
			cloneLayout.UpdatePageSettings(currentLayout.PageWidth,
				currentLayout.PageHeight, currentLayout.Margins);
			cloneLayout.Zoom = currentLayout.Zoom;
			cloneLayout.Center = currentLayout.Center;
			
			foreach (LayoutFeature feature in currentLayout.Features)
			{
				if (feature.IsFrame)
				{
					LayoutPort currentPort = feature.Port as LayoutPort;
					LayoutPort clonePort = currentPort.Clone() as LayoutPort;
					clone.Embed (clonePort, currentPort.Bounds);

					// Is there a shadow to clone?
					if (feature.DropShadow)
					{
						// The shadow offsets are copied through a feature looked up by the new
						// port's key, because the frame feature was just created by Embed.
						LayoutFeature shadowFeature = new LayoutFeature(clonePort.Key,
							cloneLayout); 
						shadowFeature.DropShadowXOffset = 
							feature.DropShadowXOffset;
						shadowFeature.DropShadowYOffset = 
							feature.DropShadowYOffset;
					}
				}
				else
				{
					LayoutFeature cloneFeature = cloneLayout.Features.Add (
						feature.Geometry, feature.Style);
					if (feature.DropShadow)
					{
						cloneFeature.DropShadowXOffset = 
							feature.DropShadowXOffset;
						cloneFeature.DropShadowYOffset = 
							feature.DropShadowYOffset;
					}
				}
			}
			return clone;
		}

		/// <summary>
		/// Shows an embedded layout control's scrollbars.
		/// </summary>
		public void AddScrollBars()
		{
			_hScrollBar = new HScrollBar();

			Controls.Add (_hScrollBar);
			_hScrollBar.Anchor = AnchorStyles.Left | AnchorStyles.Bottom | AnchorStyles.Right;
			_hScrollBar.Cursor = Cursors.Default;
			_hScrollBar.Scroll += new ScrollEventHandler(HandleHorizontalScrollEvent);
			_hScrollBar.Location = new System.Drawing.Point(0, Size.Height - SystemInformation.HorizontalScrollBarHeight);
			_hScrollBar.Size = new Size(Size.Width - SystemInformation.VerticalScrollBarWidth, SystemInformation.HorizontalScrollBarHeight);
			_hScrollBar.Visible = false;

			_vScrollBar = new VScrollBar();

			Controls.Add (_vScrollBar);
			_vScrollBar.Anchor = AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
			_vScrollBar.Cursor = Cursors.Default;
			_vScrollBar.Scroll += new ScrollEventHandler(HandleVerticalScrollEvent);
			_vScrollBar.Location = new System.Drawing.Point(Size.Width - SystemInformation.VerticalScrollBarWidth, 0);
			_vScrollBar.Size = new Size(SystemInformation.VerticalScrollBarWidth, Size.Height - SystemInformation.HorizontalScrollBarHeight);
			_vScrollBar.Visible = false;

			_sizeGrip = new SizeGrip(this);

			Controls.Add (_sizeGrip);
			_sizeGrip.Parent = this;

			_blankGrip = new System.Windows.Forms.Control();

			Controls.Add (_blankGrip);
			_blankGrip.Parent = this;
			_blankGrip.Cursor = Cursors.Default;
			_blankGrip.Location = new System.Drawing.Point(Size.Width - SystemInformation.VerticalScrollBarWidth, Size.Height - SystemInformation.HorizontalScrollBarHeight);
			_blankGrip.Size = new Size(SystemInformation.VerticalScrollBarWidth, SystemInformation.HorizontalScrollBarHeight);
			_blankGrip.Anchor = _sizeGrip.Anchor;
			_blankGrip.Cursor = Cursors.Default;
			_blankGrip.Visible = false;

			LayoutDoc.ViewChangedEvent += new ViewChangedEventHandler(HandleLayoutViewChangedEvent);
		}

		void HandleLayoutViewChangedEvent(object sender, ViewChangedEventArgs args)
		{
			// Skipped while a scroll or the size reset inside DisplayScrollBars is under way,
			// because both change the view themselves and would otherwise recurse back here.
			if (!_scrolling && !_resizing)
			{
				DisplayScrollBars();
				UpdateScrollBars();
			}
		}

		void DisplayScrollBars()
		{
			if (LayoutDoc.ScrollBarState == ScrollBarState.ShowAlways)
			{
				_hScrollBar.Visible = LayoutDoc.DisplayHorizontalScrollBar = true;
				_vScrollBar.Visible = LayoutDoc.DisplayVerticalScrollBar = true;
				return;
			}

			if (LayoutDoc.ScrollBarState == ScrollBarState.ShowNever)
			{
				_hScrollBar.Visible = LayoutDoc.DisplayHorizontalScrollBar = false;
				_vScrollBar.Visible = LayoutDoc.DisplayVerticalScrollBar = false;
				return;
			}

			LRect documentClientRect = LayoutDoc.DocumentClientRect;
			LRect contentRect = LayoutDoc.ContentRect;

			bool refreshScrollbar = false;
			bool shouldDisplayVerticalScrollBar = false;

			// Each bar's need depends on whether the other bar takes space. Here the opposite
			// bar's current visibility widens the allowed content extent, because that strip is
			// handed back to the content area once the bar is hidden.
			if (documentClientRect.x1 < contentRect.x1 || documentClientRect.x2 > 
				(LayoutDoc.DisplayVerticalScrollBar ? contentRect.x2 + SystemInformation.VerticalScrollBarWidth : contentRect.x2))
				refreshScrollbar = true;

			if (documentClientRect.y1 < contentRect.y1 || documentClientRect.y2 > 
				(LayoutDoc.DisplayHorizontalScrollBar ? contentRect.y2 + SystemInformation.HorizontalScrollBarHeight : contentRect.y2))
				shouldDisplayVerticalScrollBar = true;

			// The horizontal bar alone takes height from the content area, which can push the
			// document past the bottom edge. In that case the vertical bar is needed as well, even
			// if the first test did not call for it.
			if (refreshScrollbar && !shouldDisplayVerticalScrollBar)
				if (documentClientRect.y2 > (LayoutDoc.DisplayHorizontalScrollBar ? contentRect.y2 : contentRect.y2 - 
					SystemInformation.HorizontalScrollBarHeight))
					shouldDisplayVerticalScrollBar = true;
			// The same cross-check in the other direction: showing only the vertical bar takes
			// width, which can make the horizontal bar necessary.
			if (shouldDisplayVerticalScrollBar && !refreshScrollbar)
				if (documentClientRect.x2 > (LayoutDoc.DisplayVerticalScrollBar ? contentRect.x2 : contentRect.x2 -
					SystemInformation.VerticalScrollBarWidth))
					refreshScrollbar = true;

			_hScrollBar.Visible = refreshScrollbar;
			_vScrollBar.Visible = shouldDisplayVerticalScrollBar;

			if (refreshScrollbar != LayoutDoc.DisplayHorizontalScrollBar || 
				shouldDisplayVerticalScrollBar != LayoutDoc.DisplayVerticalScrollBar)
			{
				LayoutDoc.DisplayHorizontalScrollBar = refreshScrollbar;
				LayoutDoc.DisplayVerticalScrollBar = shouldDisplayVerticalScrollBar;
				// Reassigning the same size makes the layout recompute its client area for the new
				// scroll bar state. The flag stops the resulting view-changed event from
				// re-entering this method through HandleLayoutViewChangedEvent.
				_resizing = true;
				LayoutDoc.Size = LayoutDoc.Size;
				_resizing = false;
			}
		}

		/// <summary>
		/// Indicates whether a scroll grip should be displayed.  This is primarily used
		/// to detect when a layout is embedded within a tabbed MDI window (where the scroll
		/// bars should not be visible).
		/// </summary>
		public bool TabbedMdi
		{
			get
			{
				return _tabbedMdi;
			}

			set
			{
				_tabbedMdi = value;
				UpdateSizeGrip();
			}
		}

		internal bool DisplaySizeGrip
		{
			get
			{
				Form wnd = FindForm();
				bool fMaximized = wnd != null && wnd.WindowState == FormWindowState.Maximized;

				// The size grip needs both bars visible and is hidden in tabbed MDI or when the
				// parent form is maximized. In those cases the blank grip fills the corner
				// instead.
				return LayoutDoc.DisplayHorizontalScrollBar && 
					LayoutDoc.DisplayVerticalScrollBar && !TabbedMdi && !fMaximized;
			}
		}

		void UpdateSizeGrip()
		{
            if (DisplaySizeGrip)
			{
				_blankGrip.Visible = false;
				_sizeGrip.Visible = true;
			}
			else if (LayoutDoc.DisplayHorizontalScrollBar && LayoutDoc.DisplayVerticalScrollBar)
			{
				_sizeGrip.Visible = false;
				_blankGrip.Visible = true;
			}
			else
			{
				_sizeGrip.Visible = false;
				_blankGrip.Visible = false;
			}
		}

		internal void UpdateScrollBars()
		{
			UpdateSizeGrip();

			if (LayoutDoc.ScrollBarState == ScrollBarState.ShowNever)
				return;

			LRect documentDrawArea = LayoutDoc.DocumentClientRect;
			LRect layoutContentBounds = LayoutDoc.ContentRect;

			if (_hScrollBar.Visible)
			{
				_hScrollBar.Size = new Size(Size.Width - (_vScrollBar.Visible ? _vScrollBar.Width : 0), _hScrollBar.Height);
				_hScrollBar.BringToFront();
				_hScrollBar.Minimum = Math.Min (documentDrawArea.x1, layoutContentBounds.x1);
				// Maximum is inclusive and LargeChange spans the visible content width, so one is
				// subtracted. This lets the thumb reach the far end, where Value + LargeChange - 1
				// equals Maximum.
				_hScrollBar.Maximum = Math.Max (documentDrawArea.x2, layoutContentBounds.x2) - 1;
				_hScrollBar.LargeChange = layoutContentBounds.x2 - layoutContentBounds.x1;
				_hScrollBar.SmallChange = 1;
				// Value equals the left edge of the visible content, so a scroll delta of old
				// Value minus new value is exactly the pan distance in client units.
				_hScrollBar.Value = layoutContentBounds.x1;
			}

			if (_vScrollBar.Visible)
			{
				_vScrollBar.Size = new Size(_vScrollBar.Width, Size.Height - (_hScrollBar.Visible ? _hScrollBar.Height : 0));
				_vScrollBar.BringToFront();
				_vScrollBar.Minimum = Math.Min (documentDrawArea.y1, layoutContentBounds.y1);
				_vScrollBar.Maximum = Math.Max (documentDrawArea.y2, layoutContentBounds.y2) - 1;
				_vScrollBar.LargeChange = layoutContentBounds.y2 - layoutContentBounds.y1;
				_vScrollBar.SmallChange = 1;
				_vScrollBar.Value = layoutContentBounds.y1;
			}
		}

		void HandleHorizontalScrollEvent(Object sender, ScrollEventArgs args)
		{
			// Mono & XP GC auto correction
			if (args.NewValue < _hScrollBar.Minimum)
			{
				args.NewValue = _hScrollBar.Minimum;
			}
			else if (args.NewValue > _hScrollBar.Maximum)
			{
				args.NewValue = _hScrollBar.Maximum;
			}
			_scrolling = true;
			// The pan amount is computed from the bar's Value before the scroll event commits the
			// new value. The _scrolling flag keeps the resulting view change from re-laying out
			// the bars in the middle of a scroll.
			LayoutDoc.Pan (_hScrollBar.Value - args.NewValue, 0); 
			_scrolling = false;
		}

		void HandleVerticalScrollEvent(Object sender, ScrollEventArgs args)
		{
			// Mono & XP GC auto correction
			if (args.NewValue < _vScrollBar.Minimum)
			{
				args.NewValue = _vScrollBar.Minimum;
			}
			else if (args.NewValue > _vScrollBar.Maximum)
			{
				args.NewValue = _vScrollBar.Maximum;
			}
			_scrolling = true;
			LayoutDoc.Pan (0, _vScrollBar.Value - args.NewValue); 
			_scrolling = false;
		}

		/// <summary>
		/// Adds a control to be placed on top of the embedded layout.  Useful for having other
		/// controls to be embedded on top of the layout control.  Note that the added control
		/// will have its parent set to the embedded layout.
		/// </summary>
		/// <param name="control">The control to be added.</param>
		public void AddControl(System.Windows.Forms.Control control)
		{
			Controls.Add (control);
			control.Parent = this;
			BringToFront(control);
		}

		internal void BringToFront(System.Windows.Forms.Control control)
		{
			// Only one level of history is kept. RestorePreviousFrontmostControl can undo the most
			// recent raise, but not earlier ones.
			_previousFrontmostControl = _frontmostControl;

			control.BringToFront();
			_frontmostControl = control;

			// The rulers, grips and scroll bars are raised again after the new control, so
			// embedded controls never cover the control's own chrome.
			_horizontalRuler.BringToFront();
			_verticalRuler.BringToFront();
		
			if (_blankGrip != null && _blankGrip.Visible)
				_blankGrip.BringToFront();
			if (_sizeGrip != null && _sizeGrip.Visible)
				_sizeGrip.BringToFront();
			if (_hScrollBar != null && _hScrollBar.Visible)
				_hScrollBar.BringToFront();
			if (_vScrollBar != null && _vScrollBar.Visible)
				_vScrollBar.BringToFront();
		}

		internal void RestorePreviousFrontmostControl()
		{
			if (_previousFrontmostControl != null)
				BringToFront(_previousFrontmostControl);
		}

		/// <summary>
		/// Gets/sets the Layout being edited/displayed by the layout control.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Layout LayoutDoc
		{
			get
			{
				return _layout;
			}

			set
			{
				Layout layoutxxx = _layout;

				_layout = value;
				Viewer = _layout;

				if (Tools == null)
				{
					Tools = new MapTools(this);
					Tools.Add("AddLayoutFrame", new LayoutFrameTool(this,
						Tools, Tools.MouseToolProperties, Tools.MapToolProperties));
					
					((MouseTool)Tools["AddLayoutFrame"]).SetCursors(
						Cursors.Cross, Cursors.Cross, Cursors.Cross);

					Tools.Add("AddNorthArrow", new LayoutNorthArrowTool(this,
						Tools, Tools.MouseToolProperties, Tools.MapToolProperties));
					
					((MouseTool)Tools["AddNorthArrow"]).SetCursors(
						Cursors.Cross, Cursors.Cross, Cursors.Cross);

					Tools.Add("AddScaleBar", new LayoutScaleBarTool(this,
						Tools, Tools.MouseToolProperties, Tools.MapToolProperties));
					
					((MouseTool)Tools["AddScaleBar"]).SetCursors(
						Cursors.Cross, Cursors.Cross, Cursors.Cross);

					Tools.Add("ReplaceableText", new ReplaceableTextTool(this,
						Tools, Tools.MouseToolProperties, Tools.MapToolProperties));
					
					((MouseTool)Tools["ReplaceableText"]).SetCursors(
						Cursors.IBeam, Cursors.IBeam, Cursors.IBeam);
				}
				else
				{
					// The tools are built only once, when the first layout is assigned. Later
					// assignments only point the existing tools at the new layout.
					Tools.SetFeatureViewer (layoutxxx, _layout);
				}

				// Refresh the contents of the window after updating the FeatureViewer, 
				// otherwise we don't paint in the correct location when first initializing.
				Refresh();
			}
		}

		/// <summary>
		/// Called by the system whenever the window is required to paint.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaint (PaintEventArgs e)
		{
			base.OnPaint (e);
			if (_layout != null)
			{
				bool horizontalScrollBarVisible = _hScrollBar != null && _hScrollBar.Visible;
				bool verticalScrollBarVisible = _vScrollBar != null && _vScrollBar.Visible; 
				_layout.Draw(e.Graphics, e.ClipRectangle);
				// Drawing can hide a scroll bar. When a bar disappears during the paint, the
				// layout is resized to reclaim that strip and then repainted.
				if ((horizontalScrollBarVisible && !_hScrollBar.Visible) || 
					(verticalScrollBarVisible && !_vScrollBar.Visible))
				{
					LayoutDoc.SetSize (LayoutDoc.Size);
					LayoutDoc.Invalidate();
				}
			}
			else
			{
				OnPaintBackground (e);
			}
		}

		internal LayoutPort PortAt (System.Drawing.Point point)
		{
			LayoutPort currentPort = null;
			// Every frame is scanned and the last one that matches wins. When frames overlap, the
			// one later in the feature order is returned.
			foreach (LayoutFeature feature in _layout.Features)
			{
				if (feature.IsFrame)
				{
					LayoutPort port = feature.Port as LayoutPort;
					System.Drawing.Rectangle clientBounds = port.ClientBounds;
					if (clientBounds.Contains(point))
						currentPort = port;
				}
			}
			return currentPort;
		}

		/// <summary>
		/// Called by the system whenever the user presses a mouse button down
		/// over a window.
		/// </summary>
		/// <param name="mea"></param>
		protected override void OnMouseDown (MouseEventArgs mea)
		{
			// A double-click on a frame activates it and passes the click to the frame, not to the
			// layout tools.
			if (mea.Button == MouseButtons.Left && mea.Clicks == 2 /* Double click */)
			{
				System.Drawing.Point point = new System.Drawing.Point (mea.X, mea.Y);
				LayoutPort foundPort = PortAt (point);
				if (foundPort != null)
				{
					foundPort.Activate();
					foundPort.InternalOnMouseDown (mea);
					return;
				}
			}
			else if (mea.Button == MouseButtons.Right)
			{
				System.Drawing.Point point = new System.Drawing.Point (mea.X, mea.Y);
				_portForContextMenu = PortAt (point);
				if (_portForContextMenu != null)
				{
					Focus();
					// A right-click over a frame is handed to the base class as a single
					// left-click, so the frame under the cursor is selected before the context
					// menu uses PortForContextMenu.
					base.OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, mea.X, mea.Y, mea.Delta));
					return;
				}
				// Fall through....
			}
			else
			{
				// Any other click first only deactivates an active frame, and it is consumed by
				// doing so. A second click is needed to reach the layout tools.
				LayoutPort activePort = _layoutPorts.ActivePort;
				if (activePort != null)
				{
					activePort.Deactivate();
					return;
				}
			}

			Focus();
			base.OnMouseDown (mea);
		}

		/// <summary>
		/// The port we should display context help for on next context menu.
		/// PortForContextMenu will be set automatically on OnMouseDown().
		/// </summary>
		public LayoutPort PortForContextMenu
		{
			get
			{
				return _portForContextMenu;
			}
		}

		/// <summary>
		/// Called by the system whenever the user presses a mouse button down
		/// over a layout port control.
		/// </summary>
		/// <param name="mea"></param>
		internal void InternalOnMouseDown (MouseEventArgs mea)
		{
			OnMouseDown(mea);
		}

		/// <summary>
		/// Called by the system whenever the user releases a mouse button down
		/// over a layout port control.
		/// </summary>
		/// <param name="mea"></param>
		internal void InternalOnMouseUp (MouseEventArgs mea)
		{
			base.OnMouseUp(mea);
		}
		/// <summary>
		/// Called by the system whenever the user moves the mouse over a layout port control.
		/// </summary>
		/// <param name="mea"></param>
		internal void InternalOnMouseMove (MouseEventArgs mea)
		{
			base.OnMouseMove(mea);
		}

		/// <summary>
		/// Called by the system whenever the user spins the mouse wheel.
		/// </summary>
		/// <param name="mea"></param>
		protected override void OnMouseWheel (MouseEventArgs mea)
		{
			// While a frame is active, wheel input is left to that frame and the layout neither
			// zooms nor scrolls.
			if (_layoutPorts.ActivePort != null)
				return;

			Focus();
			base.OnMouseWheel(mea);
			if (MouseWheelSupport.MouseWheelBehavior != MouseWheelBehavior.None)
				ZoomAndScroll(-mea.Delta);
		}

		/// <summary>
		/// Called when the user presses a key while the control has focus.
		/// </summary>
		/// <param name="kea"></param>
		protected override void OnKeyDown (KeyEventArgs kea)
		{
			uint keyValue = (uint) kea.KeyCode;
			if (keyValue >= (uint) Keys.D1 && keyValue <= (uint) Keys.D9)
			{
				// Keys D1 through D9 map to zoom exponents -4 through 4, so paper scale runs from
				// 2^-4 = 0.0625 at key 1, through 1.0 at key 5, to 16 at key 9. D0 falls outside
				// the range checked above and is passed to the base handler like any other key.
				double zoomFactor = (int) keyValue - (int) Keys.D0 - 5;
				_layout.PaperScale = Math.Pow (2.0, zoomFactor);
			}
			else
			{
				base.OnKeyDown (kea);
			}
		}

		/// <summary>
		/// Ignore the lost focus event, even if the cursor is not within layout control's
		/// bounds.
		/// </summary>
		public bool IgnoreLostFocusEvent
		{
			get
			{
				return _ignoreLostFocusEvent;
			}

			set
			{
				_ignoreLostFocusEvent = value;
			}
		}

		/// <summary>
		/// Gets called when the layout control receives focus.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnGotFocus (EventArgs e)
		{
			if (_layoutPorts.ActivePort != null)
			{
				_layoutPorts.ActivePort.Focus();
			}
			else
			{
				base.OnGotFocus (e);
			}
		}

		/// <summary>
		/// Gets called when the layout control loses focus.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLostFocus (EventArgs e)
		{
			if (!_ignoreLostFocusEvent)
			{
				MapTool tool = Tools.CurrentTool;
				if (tool != null)
				{
					string typeName = tool.ToString();
					// The comparison ignores case. For every current tool except the one with this
					// type name, an Escape key press is simulated on focus loss to cancel the
					// operation in progress.
					if (string.Compare (@"TeltaTro.Tools.AddTextMapTool", typeName, true) != 0)
					{
						((MouseTool)tool).OnKeyDown(this, new KeyEventArgs(Keys.Escape));
					}
				}
			}

			base.OnLostFocus (e);
		}

		/// <summary>
		/// Gets called when dead or explicitly disposed by the program
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose (bool disposing)
		{
			if (disposing)
			{
				_layoutPorts.ActivePortChanged -= new EventHandler(_layoutPorts_ActivePortChanged);
				_layoutPorts.Dispose();
				// Only a layout created by this control is removed from its factory. A layout
				// passed in by the caller stays with the caller.
				if (_ownsLayout && _layout != null)
				{
					LayoutFactory layoutFactory = _layout.Parent as LayoutFactory;
					layoutFactory.Remove (_layout);
					_layout = null;
				}
				_ownsLayout = false;
			}
			base.Dispose (disposing);
		}		

		/// <summary>
		/// Embeds a LayoutPort into this Layout.
		/// </summary>
		/// <param name="layoutPort">The LayoutPort cooresponding to this LayoutPort's
		///		bounds within the parent LayoutControl.</param>
		/// <param name="userBounds">The bounds in user coordinates that the port should occupy
		///		in the layout.</param>
		public void Embed (LayoutPort layoutPort, DRect userBounds)
		{
			LRect clientBounds = new LRect();
			_layout.UserToClientRect (ref userBounds, ref clientBounds);
			System.Drawing.Rectangle rect = new System.Drawing.Rectangle (clientBounds.x1, clientBounds.y1, clientBounds.x2 - clientBounds.x1,
				clientBounds.y2 - clientBounds.y1);
			EmbedWithoutScaling (layoutPort, rect);
		}

		/// <summary>
		/// Embeds a LayoutPort into this Layout.
		/// </summary>
		/// <param name="layoutPort">The LayoutPort cooresponding to this LayoutPort's bounds
		///		within the parent LayoutControl.</param>
		/// <param name="rectBounds">The bounds in pixels that the port should occupy in the layout.</param>
		public void Embed (LayoutPort layoutPort, System.Drawing.Rectangle rectBounds)
		{
			// The size is scaled by the paper scale but the top-left corner is not, so the port
			// keeps its drop point while its size follows the zoom.
			System.Drawing.Rectangle sizedRect = Utilities.Scale (new System.Drawing.Rectangle (0, 0, rectBounds.Width, rectBounds.Height), LayoutDoc.PaperScale);
			sizedRect.Offset (rectBounds.Left, rectBounds.Top);
			EmbedWithoutScaling (layoutPort, sizedRect);
		}

		/// <summary>
		/// Embeds a LayoutPort into this Layout, without scaling the rectangle.
		/// This method is used when the Rectangle already has had scale applied
		/// to it.
		/// </summary>
		/// <param name="layoutPort">The LayoutPort cooresponding to this LayoutPort's bounds
		/// within the parent LayoutControl.</param>
		/// <param name="rectBounds">The bounds in pixels that the port should occupy in the layout.</param>
		public void EmbedWithoutScaling (LayoutPort layoutPort, System.Drawing.Rectangle rectBounds)
		{
			layoutPort.Initialize (this, rectBounds);
			_layoutPorts.Embed (_layout, layoutPort, rectBounds);
		}

		bool DragSourceIsEmbedded (DragEventArgs dea)
		{
			bool fEmbedded = false;
			IDocumentView view = null;
			if (dea.Data.GetDataPresent("TeltaTro.Windows.Application.IMapDocumentView"))
				view = (IDocumentView)dea.Data.GetData("TeltaTro.Windows.Application.IMapDocumentView");
			if (dea.Data.GetDataPresent("TeltaTro.Windows.Forms.IBrowserDocumentView"))
				view = (IDocumentView)dea.Data.GetData("TeltaTro.Windows.Forms.IBrowserDocumentView");
			if (view != null && view is IEmbeddedDocumentView)
				fEmbedded = true;

			return fEmbedded;
		}

		bool DragSourceIsEmbeddedMap (DragEventArgs dea)
		{
			bool fEmbedded = false;
			IDocumentView view = null;
			if (dea.Data.GetDataPresent("TeltaTro.Windows.Application.IMapDocumentView"))
				view = (IDocumentView)dea.Data.GetData("TeltaTro.Windows.Application.IMapDocumentView");
			if (view != null && view is IEmbeddedDocumentView)
				fEmbedded = true;

			return fEmbedded;
		}

		LayoutPort PortAt (DragEventArgs dea)
		{
			System.Drawing.Point point = base.PointToClient (new System.Drawing.Point (dea.X, dea.Y));
			return PortAt (point);
		}

		/// <summary>
		/// Called when the mouse pointer moves over the control while a drag occurs.
		/// </summary>
		/// <param name="dea"></param>
		protected override void OnDragOver (DragEventArgs dea)
		{
			if (dea.Data.GetDataPresent (DataFormats.StringFormat))
			{
				// Allow dropping copies of text.
				if ((dea.AllowedEffect & DragDropEffects.Copy) != 0)
				{
					dea.Effect = DragDropEffects.Copy;
				}
				// Holding Ctrl switches to Move when the source allows it, and this takes
				// precedence over the Copy chosen above.
				if ((dea.AllowedEffect & DragDropEffects.Move) != 0 && (dea.KeyState & (int)DragKeys.KeyCtrl) != 0)
				{
					dea.Effect = DragDropEffects.Move;
				}
			}
			else if (dea.Data.GetDataPresent ("TeltaTro.Layout.Windows.LayoutPort"))
			{
				// Make sure that this LayoutPort can be dropped over the current LayoutPort.
				LayoutPort portOver = PortAt (dea);
				if (portOver != null && !portOver.AcceptsDragSource (dea))
				{
					dea.Effect = DragDropEffects.None;
					return;
				}

				// Allow embedding this layout.
				if ((dea.AllowedEffect & DragDropEffects.Copy) != 0)
				{
					// A port coming from an embedded view is moved rather than copied, because it
					// already belongs to a layout.
					dea.Effect = 
					DragSourceIsEmbedded(dea) ?
						DragDropEffects.Move :
						DragDropEffects.Copy;
				}

				if ((dea.AllowedEffect & DragDropEffects.Move) != 0 && (dea.KeyState & (int)DragKeys.KeyCtrl) != 0)
				{
					dea.Effect = DragDropEffects.Move;
				}
			}
		}

		/// <summary>
		/// Called when the user releases the mouse during a drag operation.
		/// </summary>
		/// <param name="dea"></param>
		protected override void OnDragDrop (DragEventArgs dea)
		{
			if (dea.Data.GetDataPresent (DataFormats.StringFormat))
			{
				string text = (string) dea.Data.GetData (DataFormats.StringFormat);
				// Dropped text always lands in the same fixed box, from (1, 1) to (3, 1.5) in user
				// coordinates, whatever the drop position.
				DRect dataBounds = new DRect(1, 1, 3, 1.5);
				LegacyText textGeometry = new LegacyText (_layout.FeatureCoordSys, dataBounds, text);
				_layout.Features.Add (textGeometry, null);
			}
			else if (dea.Data.GetDataPresent ("TeltaTro.Layout.Windows.LayoutPort"))
			{
				// Cast to a LayoutPort and Embed at the location.
				LayoutPort port = (LayoutPort) dea.Data.GetData ("TeltaTro.Layout.Windows.LayoutPort");

				if (port != null)
				{
					System.Drawing.Point point = base.PointToClient (new System.Drawing.Point (dea.X, dea.Y));
					LayoutPort portOver = PortAt (dea);
					if (portOver != null)
					{
						if (portOver.AcceptsDragSource (dea))
						{
							// Save the border style of the port to be replaced
							SimpleLineStyle borderStyle = portOver.BorderStyle;
							portOver.OnReplacing (port);
							System.Drawing.Rectangle replaceBounds = portOver.ClientBounds;
							portOver.Close();
							EmbedWithoutScaling (port, replaceBounds);
							// Restore border style of the new port
							port.BorderStyle = borderStyle;
						}
					}
					else
					{
						System.Drawing.Rectangle bounds = new System.Drawing.Rectangle (point.X, point.Y, port.Control.Width, port.Control.Height);

						// An embedded map's control size is already scaled, so it is placed
						// without scaling again. Other ports are scaled by Embed.
						if (DragSourceIsEmbeddedMap (dea))
						{
							EmbedWithoutScaling (port, bounds);
						}
						else
						{ // Create an embedded control at the current position.
							Embed (port, bounds);
						}
					}

					// Is there a shadow to clone?
					string oldLayoutPortKey = (string)dea.Data.GetData ("TeltaTro.Layout.Core.LayoutFeature.Key");
					if (oldLayoutPortKey != null)
					{
						LayoutFeature oldLayoutPortFeature = new LayoutFeature (oldLayoutPortKey, LayoutDoc);
						if (oldLayoutPortFeature.DropShadow)
						{
							LayoutFeature shadowFeature = new LayoutFeature(port.Key, LayoutDoc); 
							shadowFeature.DropShadowXOffset = oldLayoutPortFeature.DropShadowXOffset;
							shadowFeature.DropShadowYOffset = oldLayoutPortFeature.DropShadowYOffset;

							// The shadow rectangle is the port bounds shifted by the offsets. For
							// example, bounds (1,1)-(3,2) with offsets 0.1 give
							// (1.1,1.1)-(3.1,2.1).
							DRect shadowBounds = new DRect(port.Bounds.x1 + oldLayoutPortFeature.DropShadowXOffset,
								port.Bounds.y1 + oldLayoutPortFeature.DropShadowYOffset, 
								port.Bounds.x2 + oldLayoutPortFeature.DropShadowXOffset,
								port.Bounds.y2 + oldLayoutPortFeature.DropShadowYOffset);

							LRect shadowBoundsInDisplayPixels = new LRect();
							_layout.UserToClientRect (ref shadowBounds, ref shadowBoundsInDisplayPixels);
							System.Drawing.Rectangle shadowDrawRect = new System.Drawing.Rectangle (shadowBoundsInDisplayPixels.x1,
								shadowBoundsInDisplayPixels.y1,
								shadowBoundsInDisplayPixels.x2 - shadowBoundsInDisplayPixels.x1,
								shadowBoundsInDisplayPixels.y2 - shadowBoundsInDisplayPixels.y1);
							port.ParentControl.LayoutDoc.Invalidate(shadowDrawRect, false);
						}
					}
					FindForm().Activate();
				}
			}
		}

		/// <summary>
		/// Gets the active LayoutPort.
		/// </summary>
		public LayoutPort ActivePort
		{
			get
			{
				return _layoutPorts.ActivePort;
			}
		}

		event EventHandler _activePortChanged;

		/// <summary>
		/// An event called when the value of the ActivePort property changes.
		/// </summary>
		public event EventHandler ActivePortChanged
		{
			// The add and remove accessors lock on the instance, so handlers can be attached and
			// detached from other threads without losing updates.
			[MethodImpl (MethodImplOptions.Synchronized)]
			add
			{
				_activePortChanged += value;
			}
            [MethodImpl (MethodImplOptions.Synchronized)]
			remove
			{
				_activePortChanged -= value;
			}
		}

		void _layoutPorts_ActivePortChanged(object sender, EventArgs e)
		{
			if (_activePortChanged != null)
			{
				_activePortChanged (this, new EventArgs());
			}
		}

		/// <summary>
		///	The current paper scale of the Layout.
		/// Shortcut to Layout.PaperScale
		/// </summary>
		public double PaperScale
		{
			get
			{
				return _layout.PaperScale;
			}
		}

		/// <summary>
		/// The printer settings curently associated with this layout.  May be null
		/// if printer settings have never been initialized.
		/// </summary>
		public PrinterSettings PrinterSettings 
		{ 
			get 
			{ 
				return _printerSettings;
			} 

			set 
			{ 
				_printerSettings = value;
				OnPrinterSettingsChanged();
			}
		}

		/// <summary>
		/// Inserts a scalebar into the layout control.
		/// </summary>
		/// <param name="linkedLayoutPort">LayoutPort with which this scaleBar
		/// will be linked.</param>
		/// <param name="dpointOffset">Point in user coordinates where the top left of
		/// the scalebar will be placed.</param>
		public void InsertScaleBar (LayoutPort linkedLayoutPort, TeltaTro.Geometry.DPoint dpointOffset)
		{
			ScaleBarLayoutPort sbPort = new ScaleBarLayoutPort(linkedLayoutPort);
			TeltaTro.Geometry.LRect lRect = new TeltaTro.Geometry.LRect
				(0, 0, sbPort.ScaleBar.Size.Width, sbPort.ScaleBar.Size.Height);
			TeltaTro.Geometry.DRect userBounds =new TeltaTro.Geometry.DRect();
			// Converting the scale bar's pixel size to user units gives its width and height. Only
			// that size is kept, and the rectangle is then moved to the offset.
			LayoutDoc.ClientToUserRect (ref lRect, ref userBounds);

			double width = userBounds.Width();
			double height = userBounds.Height();

			userBounds.x1 = dpointOffset.x;
			userBounds.y1 = dpointOffset.y;
			userBounds.x2 = dpointOffset.x + width;
			userBounds.y2 = dpointOffset.y + height;

			Embed(sbPort,userBounds);
		}

		/// <summary>
		/// Inserts a North Arrow into the layout control.
		/// </summary>
		/// <param name="linkedLayoutPort">LayoutPort with which the NorthArrow will be linked.</param>
		/// <param name="dpointOffset">Point in user coordinates where the top left of the NorthArrow 
		/// will be placed.</param>
		public void InsertNorthArrow (LayoutPort linkedLayoutPort, TeltaTro.Geometry.DPoint dpointOffset)
		{
			NorthArrowLayoutPort nArrowPort = new NorthArrowLayoutPort(linkedLayoutPort);

			// Set the bounds of the north arrow.
			// Note that a northarrow is always 1.0 width.
			TeltaTro.Geometry.DRect userBounds = new TeltaTro.Geometry.DRect ();
			userBounds.x1 = dpointOffset.x;
			userBounds.y1 = dpointOffset.y;
			// The north arrow always occupies a 1 by 1 square in user units, starting at the given
			// offset.
			userBounds.x2 = dpointOffset.x + 1;
			userBounds.y2 = dpointOffset.y + 1;

			Embed (nArrowPort, userBounds);
		}

		/// <summary>
		/// Inserts a replaceable text into the layout control.
		/// </summary>
		/// <param name="dpointOffset">Point in user coordinates where the text
		/// will be placed.</param>
		/// <param name="placeholderTag">The placeholder tag of the text.</param>
		/// <param name="text">The text to be placed into the control.</param>
		/// <param name="font">The font to be used.</param>
		/// <param name="textColor">The text color.</param>
		public void InsertReplaceableText (TeltaTro.Geometry.DPoint dpointOffset, string placeholderTag, string text, System.Drawing.Font font,
			Color textColor)
		{
			// The text's client position comes from a zero-size rectangle at the offset. Its own
			// control then sets the size.
			TeltaTro.Geometry.DRect userBounds = new TeltaTro.Geometry.DRect (dpointOffset, dpointOffset);
			TeltaTro.Geometry.LRect clientRect = new TeltaTro.Geometry.LRect ();
			LayoutDoc.UserToClientRect (ref userBounds, ref clientRect);
			System.Drawing.Point point = new System.Drawing.Point(clientRect.x1, clientRect.y1);
			ReplaceableText replaceableText = new ReplaceableText (point,
				placeholderTag, text, font, textColor);
			Embed (replaceableText, replaceableText.Control.Bounds);
		}

		/// <summary>
		/// Returns the LayoutPort that is closest to the given point.
		/// </summary>
		/// <param name="point">A point on the layout.</param>
		/// <returns></returns>
		public LayoutPort GetClosestMapLayoutPort (System.Drawing.Point point)
		{
			LayoutPort currentPort = null;
			double distance = Double.MaxValue;
			foreach (LayoutFeature feature in LayoutDoc.Features)
			{
				if (feature.IsFrame)
				{
					LayoutPort port = feature.Port as LayoutPort;
					IMapDocumentView mapDocumentView = port as IMapDocumentView;
					if (mapDocumentView != null)
					{
						// Only frames that show a map are candidates, and the return is null when
						// none exist. On a tie, the earlier frame is kept because the comparison
						// is strict.
						double currentDistance = feature.DistanceTo(point);
						if (currentDistance < distance)
						{
							currentPort = port;
							distance = currentDistance;
						}
					}
				}
			}
			return currentPort;
		}

		void OnPrinterSettingsChanged()
		{
			double pageWidthInInches = DefaultPageWidthInInches;
			double pageHeightInInches = DefaultPageHeightInInches;
			Margins defaultMargins = new Margins(25, 25, 25, 25);

			try
			{
				if (PrinterSettings != null)
				{
					// By default, set the Layout width and height based on what printer
					// has is set as the default page settings
					pageWidthInInches = PrinterSettings.DefaultPageSettings.Bounds.Width / 100.0;
					pageHeightInInches = PrinterSettings.DefaultPageSettings.Bounds.Height / 100.0;
					defaultMargins = PrinterSettings.DefaultPageSettings.Margins;
				}
			}
			catch (InvalidPrinterException)
			{
			}	
			
			LayoutDoc.UpdatePageSettings(pageWidthInInches, pageHeightInInches, defaultMargins);
		}

		/// <summary>
		/// Returns whether this layout control is placeholder editing test mode.
		/// </summary>
		public bool PlaceholderEditingMode
		{
			get
			{
				return _inPlaceholderEditingMode;
			}

			set
			{
				// The layout is repainted only when the mode actually changes.
				if (_inPlaceholderEditingMode == value)
					return;
					
				_inPlaceholderEditingMode = value;
				_layout.Invalidate();
			}
		}
	}
}
