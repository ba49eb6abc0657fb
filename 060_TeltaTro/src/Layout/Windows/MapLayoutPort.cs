using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using TeltaTro.Geometry;
using TeltaTro.Layout;
using TeltaTro.Layout.Windows;
using TeltaTro.Mapping;
using TeltaTro.Printing;
using TeltaTro.Styles;
using TeltaTro.Windows.Commands;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Controls;
using TeltaTro.Windows.Framework;
using TeltaTro.Windows.Printing;
using TeltaTro.Tools;
using TeltaTro.Data;

namespace TeltaTro.Layout.Windows
{
	/// <summary>
	/// This is a subclass of a LayoutDocumentPort, which produces a
	/// document typical to the standard  Windows Layout window.
	/// It supports all of the tools and commands applicable to a Map view, plus
	/// others that effect it's display in the Layout window.
	/// </summary>
	public class MapLayoutPort : LayoutDocumentPort, IMapDocumentView
	{
		#region Member variables and instantiation

		#region members
		private static System.Diagnostics.TraceSwitch traceMapLayoutPort =
			new System.Diagnostics.TraceSwitch("traceMapLayoutPort", "AppFramework");
		private EmbeddedMapControl _mapControl = null;
		private TeltaTro.Windows.MapProperties _mapProperties = null;
		private TeltaTro.Mapping.FeatureViewerViewList _viewList = null;
		private TeltaTro.Windows.Commands.MapViewController _mapViewController;
		private MapViewDragDropController _ddController;
		private MapPrinting _mapPrinting;

		// Cursor that existed before Map Drawing
		private Cursor _currentCursor;

		#endregion

		/// <summary>
		/// Takes a Map object to create a LayoutDocumentPort.
		/// </summary>
		/// <param name="map">Map object used to generate the port.</param>
		public MapLayoutPort(TeltaTro.Mapping.Map map)
		{

			//init the map control
			_mapControl = new EmbeddedMapControl(this, map);

			// Make the title sensitive to changes on a setting for the document level info then.
			base.Caption = map.Alias;

			// Setup the placeholder tag
			this.PlaceholderTag = AppResourceManager.Resources.GetString("MapLayoutPort.DefaultPlaceholderTag");

			// Subscribe to the Layers Collection events (maybe ALL Map events) so that tables are opened and closed correctly.
			MapControl.Map.Layers.Removed += new TeltaTro.Engine.CollectionEventHandler(Layers_Removed);
			MapControl.Disposed += new EventHandler(MapControl_Disposed); 

			this.IsDraggable = true;

			// make sure the map reflects the size of the port
			MapControl.Map.ResizeMethod = ResizeMethod.PreserveScale;
			
			_viewList = new MapViewList(MapControl.Map);

			// This port is specific to map documents as well as 
			// specific menus on the window menubar.  Set it's initial menu Id. 
			InitialMenuId = MenuId.Map;

			_mapProperties = new TeltaTro.Windows.MapProperties();

			// Get the map view commad controller for the menu controls.
			_mapViewController = new MapViewController(this);
			_mapViewController.Register();

			// Create new controller for dragging between maps and the desktop.
			_ddController = new MapViewDragDropController(this);

			// The control is taken off the popup menu while the port is inactive. Activate adds it
			// back and Deactivate removes it again.
			if ( null != _mapViewController.PopupMenu)
			{
				// Remove MapControl from the popup menu because it will be passed to the parent LayoutControl.
				_mapViewController.PopupMenu.RemoveControl(MapControl);
			}

			// Subscribe to the DrawEventHandler.
			map.DrawEvent += new MapDrawEventHandler(Map_DrawEventHandler);

			// Create new MapPrinting object for printing handlers.
			_mapPrinting = new MapPrinting();
			_mapPrinting.PrinterSettings = TeltaTro.Windows.Application.Application.GetApplication().PreferencesReader.PreferredPrinterSettings;

			// Cosmetic tables opened after construction are picked up through the catalog, and
			// those already on the map are subscribed just below.
			TeltaTro.Engine.Session.Current.Catalog.TableOpenedEvent += new TableOpenedEventHandler(Catalog_TableOpenedHandler);
			SubscribeToEventsOnExistingCosmeticLayers(true);
		}

		#endregion

		/// <summary>
		/// Clone for a new map document.
		/// </summary>
		/// <returns>New map document</returns>
		public override object Clone()
		{
			// Clone the Map
			Map newWindowMap =
				(Map)MapControl.Map.Clone();    

			// Create the new win32 window, parenting the view map to the embedded map control.
			MapLayoutPort langBarAddMapPort =  new MapLayoutPort(newWindowMap);

			// Parent the view's map to the new management win32 window.
			// Replace the embedded window handle with null so the ParentHandle or Visibility is not set in OnChanged 
			(langBarAddMapPort.Control as TeltaTro.Windows.Controls.MapControl).Map.Handle = IntPtr.Zero;

			// Return new map platform document
			return langBarAddMapPort;
		}

		// This method will be called before the Win32 Window is shown, and after the
		// ParentControl and Frame (IFrameManager) have been set.
		protected override void OnInitializing()
		{
			// Subscribed here rather than in the constructor because ParentControl is only
			// available from this point. The direct call that follows applies the current paper
			// scale immediately.
			base.ParentControl.LayoutDoc.ViewChangedEvent +=new ViewChangedEventHandler(HandleLayoutViewChanged);

			//pass off the initialize call to get this instance of the map to reflect correct extents.
			HandleLayoutViewChanged(base.ParentControl.LayoutDoc, null);
		}

		/// <summary>
		/// Return the actual Windows Form control that is doing the drawing.
		/// </summary>
		override public Control Control
		{
			get { return _mapControl; }
		}

		#region IWindowDocument methods

		/// <summary>
		/// Override of method to activate the map.
		/// </summary>
		override public void Activate()
		{
			// Add the MapControl to the PopupMenu for the active port.
			if ( null != _mapViewController.PopupMenu)
			{
				_mapViewController.PopupMenu.AddControl(MapControl);
			}

			base.Activate();
		}

		/// <summary>
		/// Override of method to deactivate the map.
		/// </summary>
		override public void Deactivate()
		{
			if ( null != _mapViewController.PopupMenu)
			{
				_mapViewController.PopupMenu.RemoveControl(MapControl);
			}

			base.Deactivate();
		}

		/// <summary>
		/// Override of method to close the map and relevent events.
		/// </summary>
		override public void Dispose() 
		{ 
			// Unsubscribe to some events
            TeltaTro.Engine.Session.Current.Catalog.TableOpenedEvent -= new TableOpenedEventHandler(Catalog_TableOpenedHandler);
            
            // Captured before the base dispose and the detach below, because afterwards the map
            // may no longer expose its layers; these tables are closed only after base.Dispose has
            // closed the frame.
            System.Collections.IList listOfCosmeticTables = GetListOfCosmeticTables();
           

			// Unsubscribe to the Layers Collection and Layout events before the tables get closed
			base.ParentControl.LayoutDoc.ViewChangedEvent -= new ViewChangedEventHandler(HandleLayoutViewChanged);
			_mapControl.Map.Layers.Removed -= new TeltaTro.Engine.CollectionEventHandler(Layers_Removed);
			_mapControl.Disposed -= new EventHandler(MapControl_Disposed); 

			// Clean up the Map instance.
			_mapControl.Map.DrawEvent -= new MapDrawEventHandler(Map_DrawEventHandler);

 			// The base closes the frame. The cosmetic tables are closed only after this, once the
 			// port is gone.
 			base.Dispose(); // base closes the frame
            
            // Need unsubscribe to events before the tables are closed
            foreach (Table tab in listOfCosmeticTables)
            {
                // Unsubscribe before closing so the close request handler does not veto closing a
                // table that is still on this map.
                SubscribeToTableEvents(tab, false);
                tab.Close(); 
            }
            
		}	
		#endregion

		#region Drag and drop handlers
		/// <summary>
		/// Handle the pre checks that must pass for the map or MapControl 
		/// to accept the dragging object as a source.
		/// </summary>
		/// <param name="dea">The MapControl or Map being passed.</param>
		/// <returns>If the drag source is accepted or not.</returns>
		override public bool AcceptsDragSource(DragEventArgs dea)
		{
			return dea.Data.GetDataPresent(typeof(IMapDocumentView));
		}
		#endregion
		#region MapLayoutPort
		/// <summary>
		/// Returns the EmbeddedMapControl
		/// </summary>
		public TeltaTro.Windows.Controls.MapControl MapControl
		{
			get { return _mapControl; }
		}

		/// <summary>
		/// Returns the property sheet for reconcilling with the LayoutDocumentPort.
		/// </summary>
		public TeltaTro.Windows.MapProperties MapProperties
		{
			get { return _mapProperties; }
		}

		/// <summary>
		/// Update the display of the map.
		/// </summary>
		override public void Redraw()
		{
			_mapControl.Map.Invalidate();
		}

		/// <summary>
		/// Draws the map and its border while the port is not active.
		/// </summary>
		/// <param name="graphic">Graphic that holds the image</param>
		/// <param name="rectBounds">Bounds to draw into</param>
		/// <param name="printing">True, if doing a print else false</param>
		public override void DrawInactiveView(Graphics graphic, ref System.Drawing.Rectangle rectBounds, bool printing)
		{
			if (base.Activated == false)
			{
				(MapControl.Map).Draw(graphic, rectBounds, true, printing);
				this.DrawBorder(graphic, ref rectBounds, printing);
			}
		}

		/// <summary>
		/// Update the image of the map based on DpiX
		/// </summary>
		/// <param name="dpi">Amount to use as "dots/Inch</param>
		/// 
		public override void SetDpiX(float dpi)
		{
			// The current size in inches is width or height divided by the old DpiX, so this must
			// be read before DpiX is overwritten. For example, 800 px at 96 dpi is about 8.33 in,
			// which at 300 dpi becomes 2500 px.
			ExportSize exportSize = new ExportSize(MapControl.Map.Size.Width / MapControl.Map.DpiX, MapControl.Map.Size.Height / MapControl.Map.DpiX, (short)dpi);

			// Only DpiX is set. The height in inches above is also derived from DpiX, on the
			// premise that DpiX and DpiY stay equal.
			MapControl.Map.DpiX = dpi; // Don't need to do DpiY because its aways the same as DpiX
            MapControl.Map.Size = new Size(exportSize.PixelSize.Width, exportSize.PixelSize.Height); 
		}

		/// <summary>
		/// Updates the draw attributes if necessary when the layout uses the high contrast mode.
		/// </summary>
		/// <param name="drawingAttributes">drawing attributes for themes, styles, pointmaps, etc.</param>
		public override void SetDrawingAttributes(DrawingAttributes drawingAttributes)
		{
			MapControl.Map.DrawingAttributes = drawingAttributes;
		}
		#endregion MapLayoutPort

		#region Event handlers

		public void HandleLayoutViewChanged(object sender, ViewChangedEventArgs e)
		{
			TeltaTro.Layout.Layout layout = sender as TeltaTro.Layout.Layout;
			if (layout != null)
			{
				// This keeps the map's paper scale in step with the layout zoom so that the map
				// content scales with the page.
				SetDoubleProperty(_mapControl, "PaperScale", layout.PaperScale);
			}
		}

		public TeltaTro.Tools.MapTools Tools
		{
			get { return _mapControl.Tools; }
		}

		public TeltaTro.Mapping.FeatureViewerViewList ViewList
		{
			get { return _viewList; }
		}

		#endregion

		#region Scale bar

		public event System.EventHandler ScaleBarAdded;
		public event System.EventHandler ScaleBarRemoved;

		public ScaleBarAdornmentControl ScaleBarAdornmentControl
		{
			get
			{
				foreach (Control c in MapControl.Controls)
				{
					if (c is TeltaTro.Windows.Controls.ScaleBarAdornmentControl)
					return c as TeltaTro.Windows.Controls.ScaleBarAdornmentControl;
				}
				return null;
			}
		}

		public void AddScaleBar()
		{
			TeltaTro.Windows.Controls.ScaleBarAdornmentControl sbc = ScaleBarAdornmentControl;
			if (sbc == null)
			{
				// A scale bar previously removed is reused so that its settings survive a remove
				// and add cycle, for example an undo.
				if (_oldControl != null)
				{
					sbc = _oldControl;
				}
				else
				{
					TeltaTro.Mapping.ScaleBarAdornment saa =
						new TeltaTro.Mapping.ScaleBarAdornment(this.MapControl.Map);
					// A new bar goes at the top-left corner and is 1.0 paper unit wide.
					saa.Location = new System.Drawing.Point(0,0);
					saa.PaperWidth = 1.0;
					sbc = new TeltaTro.Windows.Controls.ScaleBarAdornmentControl(
						saa, this.MapControl.Map);
				}
				MapControl.AddAdornment(sbc.Adornment, sbc);
				if (ScaleBarAdded != null)
					ScaleBarAdded(this, EventArgs.Empty);
			}
		}

		public ScaleBarAdornmentControl RemoveScaleBar()
		{
			// This is kept even when null, so a later AddScaleBar after an empty remove builds a
			// fresh adornment.
			_oldControl = this.ScaleBarAdornmentControl;
			if (_oldControl != null)
			{
				// Only the control is removed from MapControl.Controls. The adornment object is
				// kept in _oldControl for reuse.
				MapControl.Controls.Remove(_oldControl);
				if (ScaleBarRemoved != null)
					ScaleBarRemoved(this, EventArgs.Empty);
			}
			return _oldControl;
		}

		private TeltaTro.Windows.Controls.ScaleBarAdornmentControl _oldControl;

		#endregion Scale bar

		/// <summary>
		/// PaperScale is not public on MapControl, so reflection is used. If the property is
		/// renamed or made public, GetProperty returns null and SetValue throws.
		/// </summary>
		private static void SetDoubleProperty(TeltaTro.Windows.Controls.MapControl mapControl, string property, double dVal)
		{
			System.Type objType = typeof(TeltaTro.Windows.Controls.MapControl);
			System.Reflection.PropertyInfo propInfo = objType.GetProperty(property, 
				System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
			propInfo.SetValue(mapControl, dVal, null);
		}

		// MapControl_Disposed() should not get called. It should stay in this code, just in case.
		// It was put in to make sure the port shuts down if the MapControl is not accessible by the MDI Desktop.
		// This will happen leaking Frames that might get left hanging around.
		private void MapControl_Disposed(object sender, EventArgs e)
		{
			base.Close();
		}

		// This will initiate closing the port when the last Layer on the Map has been removed.
		// This will close it's port on the window and restore the initial port.
		private void Layers_Removed(object sender, TeltaTro.Engine.CollectionEventArgs e)
		{
            TeltaTro.Mapping.FeatureLayer fL = e.Item as TeltaTro.Mapping.FeatureLayer;
            // Disposing the layer's table as well as the layer. Events are detached first so the
            // close request handler does not block this close.
            if ((null != fL) && (IsCosmeticTable(fL.Table)))
            {   
                // If its a layer type we can control then we need to full close it.
                SubscribeToTableEvents(fL.Table, false);
                fL.Table.Close();
            }

            // If there are no more layers to display then close down the layout port (theres no map to display)   
			TeltaTro.Mapping.IMapLayerFilter mapFilter = new TeltaTro.Mapping.FilterByLayerType(LayerType.Normal, LayerType.Grid, LayerType.Image, LayerType.TileServer);
			TeltaTro.Mapping.MapLayerEnumerator mapEnum = _mapControl.Map.Layers.GetMapLayerEnumerator(mapFilter);
			// An empty enumeration means nothing is left to show. Closing the port then leaves no
			// blank map frame on the page.
			if (!mapEnum.MoveNext()) 
			{
				base.Close();
			}
		}

		private void Map_DrawEventHandler(object sender, MapDrawEventArgs e)
		{
			// The wait cursor is shown only when this map has focus, so that redraws of inactive
			// maps on the layout do not flicker the cursor.
			if (_mapControl.ContainsFocus == true )
			{
				switch (e.Status)
				{
					case DrawStatus.BeginDraw:
						// Remember current cursor
						_currentCursor = Cursor.Current;
						// Change the cursor to an hourglass
						Cursor.Current = Cursors.WaitCursor;
						break;

					case DrawStatus.EndDraw:
					case DrawStatus.DrawCancelled:
						// Restore original cursor
						Cursor.Current = _currentCursor;
						break;

					default:
						break;
				}
				
			}
		}

        
		#region IDocumentView Members

		public override string Title
		{
			get
			{
				return _mapControl.Map.Name;
			}
		}

		bool IDocumentView.IsPrintable()
		{
            // This is not printable when no preferred printer settings were found or the printer
            // is no longer valid.
            bool printable = _mapPrinting.PrinterSettings != null &&
                               _mapPrinting.PrinterSettings.IsValid;
			return printable;
		}

		void IDocumentView.Print()
		{
			// Printing shows the print dialog first. The map is attached on every call because the
			// same MapPrinting instance is shared.
			_mapPrinting.ShowDialog = true;
			_mapPrinting.Map = _mapControl.Map;
			_mapPrinting.Print();
		}

		void IDocumentView.PrintPreview()
		{
			_mapPrinting.Map = _mapControl.Map;
			_mapPrinting.PrintPreview();
		}

		void IDocumentView.PageSetup()
		{
			_mapPrinting.Map = _mapControl.Map;
			_mapPrinting.PageSettingsDialog();
		}

		void IDocumentView.Close()
		{
			base.Close();
		}

		TeltaTro.Windows.Framework.Menu IDocumentView.Menu
		{
			get { return base.Menu; }
			set { base.Menu = value; }
		}

		PopupMenu IDocumentView.PopupMenu
		{
			get { return base.PopupMenu; }
			set { base.PopupMenu = value; }
		}

		string IDocumentView.InitialMenuId
		{
			get { return base.InitialMenuId; }
			set { base.InitialMenuId = value; }
		}

		event EventHandler IDocumentView.Closed
		{
			add { base.Closed += value; }
			remove { base.Closed -= value; }
		}
		#endregion
		#region Cosmetic Layer - Close Instead of Remove Helper Methods and EventHandlers


        private bool IsCosmeticTable(TeltaTro.Data.Table t)
        {
            return (null != t) && (t.TableInfo.TableType == TableType.Cosmetic); 
        }

        // Get the list of any existing tables in the map layers that is cosmetic based and return an IList
        // of all of the tables found; the list is empty if nothing is found.
        private System.Collections.IList GetListOfCosmeticTables()
        {
            System.Collections.IList listOfCosmeticTables = new System.Collections.ArrayList();
              
            TeltaTro.Mapping.IMapLayerFilter mapFilter = new TeltaTro.Mapping.FilterByLayerType(LayerType.Normal);
            // Nested layers are included so that cosmetic tables inside groups are found too.
            TeltaTro.Mapping.MapLayerEnumerator mapEnum = this.MapControl.Map.Layers.GetMapLayerEnumerator(mapFilter, TeltaTro.Mapping.MapLayerEnumeratorOptions.Recurse);
            foreach (TeltaTro.Mapping.MapLayer mapLayer in mapEnum)
            {
                TeltaTro.Mapping.FeatureLayer fl = mapLayer as TeltaTro.Mapping.FeatureLayer;
                if ((null != fl))
                {
                    if (IsCosmeticTable(fl.Table))
                    {
                        // This branch cannot be taken because the list is created above. The
                        // method always returns a list, possibly empty.
                        if (listOfCosmeticTables == null)
                            listOfCosmeticTables = new System.Collections.ArrayList();
                        listOfCosmeticTables.Add(fl.Table); 
                    }
                }
            } 
            return listOfCosmeticTables;
        }

        // subscribe or unsubscribe to TableCloseRequest and TableClosed events
        private void SubscribeToTableEvents(Table t, bool subscribe)
        {
            if (subscribe == true)
            {
                t.TableCloseRequestEvent += new TableCloseRequestEventHandler(Table_CloseRequestHandler);
                t.TableClosedEvent += new TableClosedEventHandler(Table_ClosedHandler); 
            }
            else
            {
                t.TableCloseRequestEvent -= new TableCloseRequestEventHandler(Table_CloseRequestHandler);
                t.TableClosedEvent -= new TableClosedEventHandler(Table_ClosedHandler);
            }
        }

        // subscribe or unsubscribe to TableCloseRequest and TableClosed events for preexisting layers
        private void SubscribeToEventsOnExistingCosmeticLayers(bool subscribe)
        {
            System.Collections.IList listOfCosmeticTables = GetListOfCosmeticTables();
            foreach (TeltaTro.Data.Table t in listOfCosmeticTables)
            {
                SubscribeToTableEvents(t, subscribe);
            }
        }

        // subscribe to new cosmetic tables if the table type is cosmetic
        private void Catalog_TableOpenedHandler(object sender, TableOpenedEventArgs e)
        {
            TeltaTro.Data.Table t = e.Table;
            if (IsCosmeticTable(t))
            {
                SubscribeToTableEvents(t, true);
            }
        }

        // check to see if the cosmetic table is being shown on the map, if it is not being used then let it close
        private void Table_CloseRequestHandler(object sender, TableCloseRequestEventArgs args)
        {
            TeltaTro.Data.Table t = sender as TeltaTro.Data.Table;
            TeltaTro.Mapping.Map map = _mapControl.Map; 
            if ((null != t) && (null != map))
            {
                TeltaTro.Mapping.IMapLayerFilter mapFilter = new TeltaTro.Mapping.FilterByLayerType(LayerType.Normal);
                // Nested layers are searched as well, so a table shown only inside a group layer
                // still vetoes the close.
                TeltaTro.Mapping.MapLayerEnumerator mapEnum = map.Layers.GetMapLayerEnumerator(mapFilter, TeltaTro.Mapping.MapLayerEnumeratorOptions.Recurse);
                foreach (TeltaTro.Mapping.MapLayer mapLayer in mapEnum)
                {
                    TeltaTro.Mapping.FeatureLayer fl = mapLayer as TeltaTro.Mapping.FeatureLayer;
                    if ((null != fl))
                    {
                        if (object.ReferenceEquals(fl.Table, t))
                        {
                            // don't allow the close if the cosmetic table is being shown in a layer
                            args.LetClose = false;
                            break;
                        }
                    }
                } 
            }
        }

        // Event has closed stop listening for any table events
        private void Table_ClosedHandler(object sender, TableClosedEventArgs e)
        {
            // Exceptions are swallowed because detaching from a table that is already closing must
            // not stop the close.
            try
            {
                TeltaTro.Data.Table t = sender as TeltaTro.Data.Table;
                if (null != t)
                {
                    SubscribeToTableEvents(t, false); 
                }
            }
            catch (Exception)
            {}
        }
		#endregion
	}
}
