/*
 * Hosts a cloned browser grid on a layout page as a port that switches between an inactive,
 * page-scaled picture and an active, interactive control. Activate and Deactivate rescale the
 * control's bounds, by 1/PaperScale and by PaperScale, through Reposition. They also add and
 * remove the browser control from the browser controller's popup menu. While inactive, the port
 * claims the control's key, mouse and cursor events: a left double-click activates it, other mouse
 * input is forwarded to the page container, and the wheel is swallowed. Selection synchronization
 * and the current table are delegated to a BrowserDocument built in the constructor, and disposal
 * of the layout control closes the port.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TeltaTro.Geometry;
using TeltaTro.Mapping;
using TeltaTro.Data;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Controls;
using TeltaTro.Windows.Dialogs;
using TeltaTro.Windows.Framework;
using TeltaTro.Windows.Commands;
using TeltaTro.Windows;
using TeltaTro.Browser.Windows;
using TeltaTro.Browser.Windows.Application;


namespace TeltaTro.Layout.Windows
{
	public class BrowserLayoutPort : LayoutDocumentPort, IBrowserDocumentView, IDocumentView, ISupportClipboard
	{
		private BrowserLayoutControl _layoutControl;

		/// <summary>
		/// Created in the constructor and disposed in Dispose; the selection members, the current
		/// view and the popup menu access all go through it.
		/// </summary>
		BrowserDocument _browserDocument = null;

		/// <summary>
		/// Clones the source view's browser control rather than sharing it, so each port owns its
		/// own control. When the source is an inactive BrowserLayoutPort, its control's page size
		/// is scaled by 1/PaperScale of the source page; for example, at PaperScale 0.5 the width
		/// and height are scaled by a factor of 2.
		/// </summary>
		public BrowserLayoutPort(IBrowserDocumentView browserDocumentView)
		{
			_layoutControl = new BrowserLayoutControl(this, browserDocumentView.BrowserControl.Clone() as BrowserControl);

			BrowserLayoutPort sourceLayoutBrowser = browserDocumentView as BrowserLayoutPort;
			if (sourceLayoutBrowser != null && !sourceLayoutBrowser.Activated)
			{
				_layoutControl.Size = new Size(Utilities.Scale(sourceLayoutBrowser.Control.Size.Width, 1 / sourceLayoutBrowser.ParentControl.PaperScale), Utilities.Scale(sourceLayoutBrowser.Control.Size.Height, 1 / sourceLayoutBrowser.ParentControl.PaperScale));
			}
			else
				_layoutControl.Size = browserDocumentView.BrowserControl.Size;

			_browserDocument = new BrowserDocument(this, browserDocumentView.SynchronizeSelection);

			InitialMenuId = MenuId.Browse;

			// The cloned control starts out of the popup menu; Activate adds it and Deactivate
			// removes it again.
			if (_browserDocument.BrowserController.PopupMenu != null)
				_browserDocument.BrowserController.PopupMenu.RemoveControl(_layoutControl.BrowserControl);

			PlaceholderTag = ResourceManager.Resources.GetString("BrowserLayoutPort.DefaultPlaceholderTag");
			Caption = browserDocumentView.Title;
		}

		protected override void OnInitializing()
		{
			// Each handler wired here is unhooked in Dispose with a matching delegate.
			_layoutControl.Disposed += new System.EventHandler(this.LayoutControl_Disposed);

			_layoutControl.HandleKeyDown += new TeltaTro.Windows.Controls.HandleKeyEventHandler(LayoutControl_HandleKeyDown);
			_layoutControl.HandleCursorChanging += new HandleCursorChangingEventHandler(LayoutControl_HandleCursorChanging);
			_layoutControl.HandleMouseDown += new HandleMouseEventHandler(LayoutControl_HandleMouseDown);
			_layoutControl.HandleMouseMove += new HandleMouseEventHandler(LayoutControl_HandleMouseMove);
			_layoutControl.HandleMouseUp += new HandleMouseEventHandler(LayoutControl_HandleMouseUp);
			_layoutControl.HandleMouseWheel += new HandleMouseEventHandler(LayoutControl_HandleMouseWheel);
		}

		public double PaperScale
		{
			// Falls back to 1 when the port has no parent page, so sizes scaled by it stay
			// unchanged.
			get
			{
				if (ParentControl == null)
					return 1;
				return ParentControl.PaperScale;
			}
		}

		public override Control Control
		{
			get
			{
				return _layoutControl;
			}
		}

		public override object Clone()
		{
			return new BrowserLayoutPort(this);
		}

		/// <summary>
		/// Disposed is unhooked before the control is disposed, so LayoutControl_Disposed does not
		/// reposition and close the port from inside Dispose; the IsDisposed check avoids disposing
		/// the control a second time.
		/// </summary>
		public override void Dispose()
		{
			_browserDocument.Dispose();

			_layoutControl.Disposed -= new System.EventHandler(this.LayoutControl_Disposed);

			_layoutControl.HandleKeyDown -= new TeltaTro.Windows.Controls.HandleKeyEventHandler(LayoutControl_HandleKeyDown);
			_layoutControl.HandleCursorChanging -= new HandleCursorChangingEventHandler(LayoutControl_HandleCursorChanging);
			_layoutControl.HandleMouseDown -= new HandleMouseEventHandler(LayoutControl_HandleMouseDown);
			_layoutControl.HandleMouseMove -= new HandleMouseEventHandler(LayoutControl_HandleMouseMove);
			_layoutControl.HandleMouseUp -= new HandleMouseEventHandler(LayoutControl_HandleMouseUp);
			_layoutControl.HandleMouseWheel -= new HandleMouseEventHandler(LayoutControl_HandleMouseWheel);

			if (!_layoutControl.IsDisposed)
				_layoutControl.Dispose();
			base.Dispose ();
		}

		string IBrowserDocumentView.Title
		{
			get { return Title; }
		}

		BrowserControl IBrowserDocumentView.BrowserControl
		{
			get { return _layoutControl.BrowserControl; }
		}

		bool IBrowserDocumentView.SynchronizeSelection
		{
			get { return _browserDocument.SynchronizeSelection; }
			set { _browserDocument.SynchronizeSelection = value; }
		}

		event EventHandler IBrowserDocumentView.SynchronizeSelectionChanged
		{
			add { _browserDocument.SynchronizeSelectionChanged += value; }
			remove { _browserDocument.SynchronizeSelectionChanged -= value; }
		}

		Table IBrowserDocumentView.CurrentView
		{
			get { return _browserDocument.CurrentView; }
		}

		/// <summary>
		/// Only the change from inactive sets Active and rescales; the popup menu registration and
		/// base.Activate run on every call.
		/// </summary>
		public override void Activate()
		{
			if (!Activated)
			{
				_layoutControl.Active = true;

				// when coming out of edit placeholder mode, the Resize event is fired
				// when actually resizing, the reposition in Reposition is called, Reposition will not be 
				// called in OnDeactivated if port is cloned to activate
				// In place editing mode the Resize event which happens above will resize and reposition 
				// the control and the code below will cause the control to be sized and positioned incorrectly.
				// In this case it is not necessary to call the Reposition here, 
				if (!PlaceholderEditingMode)
				{
					// Width and height are scaled by 1/PaperScale while the top-left corner is
					// kept, the inverse of the factor Deactivate applies.
					Reposition(new LRect(_layoutControl.Bounds.Left, _layoutControl.Bounds.Top, _layoutControl.Bounds.Left + Utilities.Scale(_layoutControl.Bounds.Width, 1 / ParentControl.PaperScale), _layoutControl.Bounds.Top + Utilities.Scale(_layoutControl.Bounds.Height, 1 / ParentControl.PaperScale)));
					_layoutControl.Invalidate(true);
				}
			}

			// Add browser window's control to page's popup menu
			if (_browserDocument.BrowserController.PopupMenu != null)
				_browserDocument.BrowserController.PopupMenu.AddControl(_layoutControl.BrowserControl);

			// base activate does the zorder moving and the callout as well as render and draw
			base.Activate ();
		}

		/// <summary>
		/// Activated is read before base.Deactivate, because the rescale and reset below depend on
		/// whether the port was active when the call began.
		/// </summary>
		public override void Deactivate()
		{
			// if deactivating when Activated is false, then port was cloned from
			// an active port.  in this case we need to resize and reposition after it is deactivated
			bool wasActive = Activated;

			// Remove browser control from page's popup menu
			if (_browserDocument.BrowserController.PopupMenu != null)
				_browserDocument.BrowserController.PopupMenu.RemoveControl(_layoutControl.BrowserControl);

			// base deactivate does the zorder moving and the callout as well as render and erase 
			base.Deactivate ();

			// Scales the bounds by PaperScale, reversing Activate's 1/PaperScale factor; a port
			// that was not active keeps its bounds.
			if (wasActive)
			{
				// DONT! resize
				// will be resized when moved to page in ActivateView
				Reposition(new LRect(_layoutControl.Bounds.Left, _layoutControl.Bounds.Top, _layoutControl.Bounds.Left + Utilities.Scale(_layoutControl.Bounds.Width, ParentControl.PaperScale), _layoutControl.Bounds.Top + Utilities.Scale(_layoutControl.Bounds.Height, ParentControl.PaperScale)));

				_layoutControl.Active = false;
				_layoutControl.Invalidate(true);
			}
		}

		public override void Redraw()
		{
			// force repaint
			_layoutControl.Invalidate(true);
		}

		/// <summary>
		/// The border is drawn only while inactive, marking the port's edge both on screen and when
		/// printing.
		/// </summary>
		public override void DrawInactiveView(Graphics graphic, ref System.Drawing.Rectangle rectBounds, bool printing)
		{
			_layoutControl.DrawControl(graphic, rectBounds);

			// if not active, draw a border around it to differentiate
			if (!this.Activated)
				DrawBorder(graphic, ref rectBounds, printing);
		}

		/// <summary>
		/// Does nothing, so DPI changes from the page are not passed to the browser control;
		/// SetDrawingAttributes below likewise ignores its argument.
		/// </summary>
		public override void SetDpiX(float dpi)
		{
			return;
		}

		public override void SetDrawingAttributes(DrawingAttributes drawingAttributes)
		{
			return;
		}

		public override string Title
		{
			get
			{
				// Built from a resource format string filled with the description of the browser
				// control's data.
				return string.Format(ResourceManager.Resources.GetString("WindowTitles.BrowserWinTitle"), _layoutControl.BrowserControl.Data.Description);
			}
		}

		/// <summary>
		/// When active, the incoming rectangle keeps its top-left corner but its width and height
		/// are scaled by 1/PaperScale; at PaperScale 0.5 a 100 by 50 rectangle is scaled by a
		/// factor of 2 in each direction. Inactive ports pass the rectangle through unchanged.
		/// </summary>
		protected override void Reposition(TeltaTro.Geometry.LRect lrectClient)
		{
			System.Drawing.Rectangle curBounds = _layoutControl.Bounds;

			if (Activated)
			{
				base.Reposition(new LRect(lrectClient.x1, lrectClient.y1, lrectClient.x1 + Utilities.Scale(lrectClient.Width(), 1 / ParentControl.PaperScale), lrectClient.y1 + Utilities.Scale(lrectClient.Height(), 1 / ParentControl.PaperScale)));
			}
			else
			{
				base.Reposition(lrectClient);
			}


			// Repaints only when the size changed, so a pure move does not invalidate.
			if (_layoutControl.Bounds.Size != curBounds.Size)
			{
				// force repaint
				_layoutControl.Invalidate(true);
			}
		}

		/// <summary>
		/// Accepts a drop only when the drag data carries this format name for a browser document
		/// view.
		/// </summary>
		public override bool AcceptsDragSource(DragEventArgs dea)
		{
			// check if a browser view is being dragged
			return dea.Data.GetDataPresent("TeltaTro.Windows.Forms.IBrowserDocumentView");
		}

		/// <summary>
		/// Escape leaves active mode and is marked handled.
		/// </summary>
		private void LayoutControl_HandleKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				Deactivate ();
				e.Handled = true;
			}
		}

		private void LayoutControl_HandleCursorChanging(object sender, HandleCursorChangingEventArgs e)
		{
			// Claimed as handled only while inactive; an active port leaves cursor changes to the
			// browser control.
			e.Handled = !Activated;
		}

		private void LayoutControl_HandleMouseDown(object sender, HandleMouseEventArgs e)
		{
			// In inactive mode, a left double-click activates the port, and any other press is
			// forwarded to the page container.
			if (!Activated)
			{
				if (e.Button == MouseButtons.Left && e.Clicks == 2)
				{
					Activate ();
					e.Handled = true;
				}
				else
				{
					ForwardMouseDownToContainer (e);
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// Forwarded only while inactive; an active port leaves moves to the browser control.
		/// </summary>
		private void LayoutControl_HandleMouseMove(object sender, HandleMouseEventArgs e)
		{
			if (!Activated)
			{
				ForwardMouseMoveToContainer (e);
				e.Handled = true;
			}
		}

		/// <summary>
		/// Forwarded only while inactive, matching the mouse down and move handlers.
		/// </summary>
		private void LayoutControl_HandleMouseUp(object sender, HandleMouseEventArgs e)
		{
			if (!Activated)
			{
				ForwardMouseUpToContainer (e);
				e.Handled = true;
			}
		}

		private void LayoutControl_HandleMouseWheel(object sender, HandleMouseEventArgs e)
		{
			// Swallowed while inactive rather than forwarded.
			if (!Activated)
				e.Handled = true;
		}

		/// <summary>
		/// If the control is disposed while active, its bounds are scaled by PaperScale as in
		/// Deactivate before the port closes.
		/// </summary>
		private void LayoutControl_Disposed(object sender, EventArgs e)
		{
			// Do an un-resize via reposition
			if (Activated)
				Reposition(new LRect(_layoutControl.Bounds.Left, _layoutControl.Bounds.Top, _layoutControl.Bounds.Left + Utilities.Scale(_layoutControl.Bounds.Width, ParentControl.PaperScale), _layoutControl.Bounds.Top + Utilities.Scale(_layoutControl.Bounds.Height, ParentControl.PaperScale)));
			Close ();
		}

		#region IDocumentView Members

		/// <summary>
		/// Reports the port as not printable; the print, preview and page setup members below do
		/// nothing.
		/// </summary>
		bool TeltaTro.Windows.Framework.IDocumentView.IsPrintable()
		{
			return false;
		}

		void TeltaTro.Windows.Framework.IDocumentView.Print()
		{
		}

		void TeltaTro.Windows.Framework.IDocumentView.PrintPreview()
		{
		}

		void TeltaTro.Windows.Framework.IDocumentView.PageSetup()
		{
		}

		#endregion

		#region ISupportClipboard Members

		/// <summary>
		/// Only copying is offered; cut and paste return null.
		/// </summary>
		ICommand ISupportClipboard.CutCommand
		{
			get { return null; }
		}

		ICommand ISupportClipboard.CopyCommand
		{
			get { return BrowserCopyCommand.Instance; }
		}

		ICommand ISupportClipboard.PasteCommand
		{
			get { return null; }
		}

		#endregion

		void IDocumentView.Close()
		{
			Close ();
		}

		TeltaTro.Windows.Framework.Menu IDocumentView.Menu
		{
			get
			{
				return Menu;
			}
			set
			{
				Menu = value;
			}
		}

		TeltaTro.Windows.Framework.PopupMenu IDocumentView.PopupMenu
		{
			get
			{
				return PopupMenu;
			}
			set
			{
				PopupMenu = value;
			}
		}

		string IDocumentView.InitialMenuId
		{
			get
			{
				return InitialMenuId;
			}
			set
			{
				InitialMenuId = value;
			}
		}

		event System.EventHandler IDocumentView.Closed
		{
			add
			{
				Closed += value;
			}
			remove
			{
				Closed -= value;
			}
		}

	}
}
