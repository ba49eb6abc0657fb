/*
 * Hosts one layout control in a document window. The form acts both as a layout document view and
 * as a container whose active view follows the layout's active port. The constructor builds or
 * adopts the control, connects printing to it and registers a LayoutController, and OnLoad then
 * hooks the view and port events. View changes are tracked as a previous/current pair so
 * PreviousView can step back one view, and port changes switch the active document view and the
 * window title. Printing, preview, page setup and ResizeToShowPage all work on the same control.
 */
using System;
using TeltaTro.Windows;
using TeltaTro.Engine;
using TeltaTro.Layout.Windows;
using TeltaTro.Geometry;
using TeltaTro.Layout;
using TeltaTro.Tools;
using TeltaTro.Mapping;
using TeltaTro.Windows.Framework;
using TeltaTro.Printing;
using TeltaTro.Windows.Application;
using System.Diagnostics;

namespace TeltaTro.Layout.Windows.Application
{
	/// <summary>
	/// Summary description for LayoutForm.
	/// </summary>
	public class LayoutForm : TeltaTro.Windows.Framework.DocumentForm, ILayoutDocumentView, IFeatureViewerDocumentView, TeltaTro.Windows.Framework.IDocumentView, TeltaTro.Windows.Framework.IDocumentViewContainer
	{
		static TraceSwitch traceLayoutForm = new TraceSwitch( "traceLayoutForm", "AppFramework" );

		LayoutController _layoutController;
		LayoutPrinting   _layoutPrinting;
		LayoutControl    _layoutControl;
		
		public LayoutForm(LayoutControl layoutControl)
		{
			// The form is its own active view until a port becomes active, and PortChanged
			// replaces it after that.
			_activeDocView = this;
			this.Icon      = FormIcon;
			
			// Initialize must run before printing is set up, because it fills _layoutControl,
			// which is a new control when null was passed.
			Initialize(layoutControl);

			_layoutPrinting = new LayoutPrinting();
			
			_layoutPrinting.LayoutControl = _layoutControl;
			_layoutPrinting.PrinterSettings = TeltaTro.Windows.Application.Application.GetApplication().PreferencesReader.PreferredPrinterSettings;
			InitialMenuId = MenuId.Layout;
			
			// The controller receives the fully set-up form, so it is created last.
			_layoutController = new LayoutController( this );
			_layoutController.Register();

			_layoutControl.LostFocus+=new EventHandler(this.layoutControl_LostFocus);
			_layoutControl.GotFocus +=new EventHandler(this.layoutControl_GotFocus);
		}
		
		/// <summary>
		/// Passing null makes Initialize create a new LayoutControl.
		/// </summary>
		public LayoutForm() : this(null)
		{
		}

		
		private static System.Drawing.Icon      _formIcon;
		private static System.Drawing.Bitmap    _formBitmap;
		static LayoutForm()
		{
			_formIcon   = ResourceManager.Resources.GetIcon("TBLayoutWindow");
			// The bitmap is derived only once, here, so assigning FormIcon later does not change
			// it.
			_formBitmap = FormIcon.ToBitmap();
		}
		
		public static System.Drawing.Icon FormIcon
		{
			get
			{
				return _formIcon;
			}
			set
			{
				_formIcon=value;
			}
		}
		
		public static System.Drawing.Bitmap Bitmap 
		{
			get
			{
				return _formBitmap;
			}
		}
		
		public LayoutControl LayoutControl
		{
			get
			{
				return _layoutControl;
			}
		}
		
		public TeltaTro.Tools.MapTools Tools 
		{
			get
			{
				return _layoutControl.Tools;
			}
		}
		
		public override void Redraw() 
		{
			_layoutControl.LayoutDoc.Invalidate();
		}


		//
		// Event handlers
		//
		TeltaTro.Geometry.DRect _previousView;
		TeltaTro.Geometry.DRect _currentView;

		
		TeltaTro.Mapping.FeatureViewerViewList _viewList = null;
		TeltaTro.Windows.LayoutProperties      _layoutProperties = null;
		
		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad (e);
			// Events are hooked only when both a control and a document exist, but the title is
			// set in either case.
			if (_layoutControl != null  && _layoutControl.LayoutDoc != null)
			{
				// Before attaching to the event
				_previousView = _layoutControl.LayoutDoc.Bounds;
				_currentView  = _previousView;
				
				_layoutControl.LayoutDoc.ViewChangedEvent +=new ViewChangedEventHandler(ViewChanged);
				_viewList = new TeltaTro.Mapping.FeatureViewerViewList(_layoutControl.LayoutDoc);
				LayoutProperties = new TeltaTro.Windows.LayoutProperties( );
				
				_layoutControl.ActivePortChanged +=new EventHandler(PortChanged);
			}
		    SetTitle();

		}
		
		private void ViewChanged(object sender, ViewChangedEventArgs e)
		{
			TeltaTro.Layout.Layout layout = sender as TeltaTro.Layout.Layout;
			if (layout == null)
				return;
			
			// A size change only refreshes the current bounds and keeps _previousView, so resizing
			// does not count as a step. For example, after panning from view A to view B and then
			// resizing to B', the previous view is still A.
			if (e.SizeChange == true)
			{
				_currentView = layout.Bounds;
				return;
			}

			// Any other change shifts the pair, so the old current view becomes the one that
			// PreviousView restores.
			_previousView = _currentView;
			_currentView  = layout.Bounds;
			
		}

		internal void PreviousView()
		{
			_layoutControl.LayoutDoc.Bounds = _previousView;
		}



		//
		// IFeatureViewerDocumentView interface
		//
		public TeltaTro.Mapping.FeatureViewerViewList ViewList 
		{
			get 
			{
				// With an active port, this returns the port's own list, or null if the port is
				// not a feature-viewer view. With no active port, it returns the form's list built
				// in OnLoad, which is null before loading.
				TeltaTro.Mapping.FeatureViewerViewList viewList = null;
				
				LayoutPort activePort = _layoutControl.ActivePort;
				
				if (activePort != null)
				{
					IFeatureViewerDocumentView activePortView = activePort as IFeatureViewerDocumentView;
					if (activePortView!=null)
					{
							  viewList = activePortView.ViewList;
					}
				}
				else
				{
					viewList = _viewList;
				}
				return viewList;
			}
		}
		public TeltaTro.Windows.LayoutProperties LayoutProperties 
		{
			get 
			{
				return _layoutProperties; 
			}
			
			set 
			{ 
				_layoutProperties = value; 
			}
		}


		//
		// IDocumentViewContainer interface
		//
		TeltaTro.Windows.Framework.IDocumentView _activeDocView;
		public TeltaTro.Windows.Framework.IDocumentView ActiveDocumentView
		{
			get {return _activeDocView;}
		}

		public event EventHandler ActiveDocumentViewChanged;
		protected void OnActiveDocumentViewChanged()
		{
			// This is called only from SetActiveDocumentView, and only when the view actually
			// changes.
			if( ActiveDocumentViewChanged != null )
			{
				ActiveDocumentViewChanged(this, new EventArgs());
			}
		}


		protected override void OnClosed(EventArgs e)
		{
			// The controller is closed before the control reference is dropped and the base class
			// finishes closing.
			_layoutController.Close();
			_layoutControl = null;
			base.OnClosed(e);
		}

		/// <summary>
		/// Initialize the layout form "visually speaking".
		/// </summary>
		/// <remarks>Creates the LayoutDocument.</remarks>
		private void Initialize(LayoutControl layoutControl)
		{
			this._layoutControl = layoutControl;
			if (_layoutControl == null)
			{
				_layoutControl = new LayoutControl();
			}
			this._layoutControl.AllowDrop = true;
			this._layoutControl.Location = new System.Drawing.Point(0, 0);
			this._layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this._layoutControl.Name = "_layoutControl";
			this._layoutControl.TabIndex = 1;
			this._layoutControl.Parent = this;
			this.Controls.Add(this._layoutControl);

			_layoutControl.AddScrollBars();
		}

		private void PortChanged(object sender, EventArgs e)
		{
			if (_layoutControl == null)
				return;
			
			// If the control is not a document view, then it must
			// the the layout doc, so "this" is the active document
			// view container.
			TeltaTro.Windows.Framework.IDocumentView newDocView = _layoutControl.ActivePort as TeltaTro.Windows.Framework.IDocumentView;
			// A null port, or a port that is not a document view, makes the form itself the active
			// view again.
			if (newDocView==null)
			{
				SetActiveDocumentView(this);
				return;
			}

			SetActiveDocumentView(newDocView);
		}

		private void SetActiveDocumentView(TeltaTro.Windows.Framework.IDocumentView newDocView)
		{
			// The event fires only on a real change, but the title is refreshed every time.
			if (newDocView!=_activeDocView)
			{
				_activeDocView = newDocView;
				OnActiveDocumentViewChanged();
			}
			SetTitle(newDocView);
		}

		private void SetTitle(TeltaTro.Windows.Framework.IDocumentView newDocView)
		{
			SetTitle();
			LayoutDocumentPort docPort = newDocView as LayoutDocumentPort;
			// Only document ports add their title, in brackets, after the base title.
			if (docPort!=null)
				this.Text = this.Text + " [" + docPort.Title + "]";
		}
		private void SetTitle()
		{
			string defaultName = TeltaTro.Engine.Session.Current.Resources.GetString("Layout.Name");
			this.Text = _layoutControl.LayoutDoc.Name;
			// A layout that still has the default resource name shows just that name, and any
			// other name is formatted through the Layout.WinTitle resource.
			if (defaultName != _layoutControl.LayoutDoc.Name)
			{
				this.Text = string.Format(TeltaTro.Engine.Session.Current.Resources.GetString("Layout.WinTitle"),_layoutControl.LayoutDoc.Name);
			}
		}
        public override bool IsPrintable()
		{
			// Printing needs stored printer settings that report themselves as valid.
			return _layoutPrinting.PrinterSettings != null && _layoutPrinting.PrinterSettings.IsValid;
		}

		public override void Print()
		{
			_layoutPrinting.ShowDialog= true;

			// The control is assigned again before each print, preview and page setup, so the
			// printing object always uses the form's current control.
			_layoutPrinting.LayoutControl = _layoutControl;
			_layoutPrinting.Print();
		}

		public override void PrintPreview()
		{
			_layoutPrinting.LayoutControl = _layoutControl;
			_layoutPrinting.PrintPreview();
		}

		public override void PageSetup()
		{
			_layoutPrinting.LayoutControl = _layoutControl;
			_layoutPrinting.PageSettingsDialog();
		}
		

		public void ResizeToShowPage()
		{
			double screenResolution = TeltaTro.Windows.Framework.DesktopWindow.ScreenResolution;		
			
			// Set up the defaults in case the printer is not set
			System.Drawing.Size scaledSize = 
				new System.Drawing.Size( 
				(int)(LayoutControl.DefaultPageWidthInInches * screenResolution), 
				(int)(LayoutControl.DefaultPageHeightInInches * screenResolution));
			
			// retrieve the printer settings and resize the layout if available
			
			try
			{
				System.Drawing.Printing.PrinterSettings printerSettings = _layoutControl.PrinterSettings;
				
				if (printerSettings != null)
				{
					// PaperSize is measured in hundredths of an inch, so 850 × 1100 gives 8.5 × 11
					// inches. At 96 pixels per inch that is 816 × 1056 pixels, or 1056 × 816 in
					// landscape.
					double width    = ((double)printerSettings.DefaultPageSettings.PaperSize.Width)/100.0;
					double height   = ((double)printerSettings.DefaultPageSettings.PaperSize.Height)/100.0;
					
     				if (printerSettings.DefaultPageSettings.Landscape == true)
					{
						scaledSize = new System.Drawing.Size( 
							(int)(height * screenResolution), 
							(int)(width * screenResolution));
					}
					else
					{
						scaledSize = new System.Drawing.Size( 
							(int)(width * screenResolution), 
							(int)(height * screenResolution));
					}
				}
			}
			catch (System.Drawing.Printing.InvalidPrinterException)
			{
				// the printer settings are not valid, so reset the size of the 
				// form to the default height and width
			}	
			
			// add the rulers to take care of rulers
			scaledSize.Width  += _layoutControl.LayoutDoc.RulerWidth;
			scaledSize.Height += _layoutControl.LayoutDoc.RulerHeight;
			
			// The ruler sizes are added to the page size so the page area keeps its computed size,
			// and a paper scale of 1.0 then draws the page at that size.
			ClientSize = scaledSize;
			_layoutControl.LayoutDoc.PaperScale = 1.0;
		}

		private void layoutControl_LostFocus(object sender, EventArgs e)
		{
		}
		private void layoutControl_GotFocus(object sender, EventArgs e)
		{
		}
	}

}
