using System;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Text;

using TeltaTro.L10N;

using TeltaTro.Geometry;
using TeltaTro.Windows.Framework;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Controls;
using TeltaTro.Printing;
using TeltaTro.Windows.Commands;
using TeltaTro.Engine;
using TeltaTro.Data;
using TeltaTro.Mapping;
using TeltaTro.Mapping.Windows.Application;
using TeltaTro.Tools;

namespace TeltaTro.Windows.Forms {

    /// <summary>
    /// Create MapForm that contains a MapControl.
    /// Passing multiple Tables into constructor
    ///  will create multi-layered map with one child window in SDI.
    /// </summary>
    public class MapForm : DocumentForm, IMapDocumentView, IFeatureViewerDocumentView, IDocumentView {
        /// <summary>
        /// Only read in OnLoad, for forms built from tables, where it becomes the loader's
        /// AutoPosition.
        /// </summary>
        private bool _autoPosition = true;
        private FeatureViewerViewList _viewList = null;
        private MapProperties _mapProperties = null;

        /// <summary>
        /// True when a Map was passed in. OnLoad then skips loading _tables, because the map
        /// already holds its layers.
        /// </summary>
        private bool bConstructedByMap  = false;
        private bool _customTitle = false;
        private const string CustomTitleKey = "CustomTitle";
        private MapViewController _mapViewController;
        private MapViewDragDropController _ddController;
        private MapPrinting _mapPrinting;
        /// <summary>
        /// Built once from _formIcon in the static constructor. Setting FormIcon later does not
        /// update this bitmap.
        /// </summary>
        private static Bitmap _formBitmap;
        private System.Windows.Forms.Cursor _currentCursor;
        private Controls.ScaleBarAdornmentControl _oldControl;

        /// <summary>
        /// Runs before any instance exists, so every constructor can read _formIcon.
        /// </summary>
        static MapForm()
        {
            _formIcon = ResourceManager.Resources.GetIcon("TBWinMap");
            _formBitmap = _formIcon.ToBitmap();
        }

        /// <summary>
        /// MapForm constructor to be used in SDI application for multi-layered Maps, where each layer is UITable.Table.
        /// </summary>
        /// <param name="tables">Array of UITable objects</param>
        public MapForm(UITable[] tables)
            : this(tables, true)
        {
        }

        /// <summary>
        /// MapForm constructor to be used in SDI application for multi-layered Maps, where each layer is UITable.Table.
        /// </summary>
        /// <param name="tables">Array of UITable objects</param>
        public MapForm(UITable[] tables, bool autoPosition) : base() {
            this.Icon = _formIcon;
            
            // The tables are only collected here. Their layers are loaded in OnLoad.
            Initialize(tables, autoPosition);
            //Hook up the drag and drop
            _ddController = new MapViewDragDropController(this);

            InitialMenuId = MenuId.Map;
            _mapViewController = new MapViewController(this);
            _mapViewController.Register();
            _mapPrinting = new MapPrinting();
            _mapPrinting.PrinterSettings = ((TeltaTro.Windows.Application.Application)TeltaTro.Windows.Application.Application.GetApplication()).PreferencesReader.PreferredPrinterSettings;

            // Listen for newly opened tables, some might be cosmetic layers.
            // Then we need to do some tricks with them
            TeltaTro.Engine.Session.Current.Catalog.TableOpenedEvent += new TableOpenedEventHandler(Catalog_TableOpenedHandler);
            // Covers only cosmetic tables already in the map. Tables opened later are caught by
            // TableOpenedEvent. Layers loaded in OnLoad are not covered by this call.
            SubscribeToEventsOnExistingCosmeticLayers(true);
        }

        /// <summary>
        /// MapForm constructor to be used in SDI application for multi-layered Maps, where each layer is UITable.Table.
        /// </summary>
        /// <param name="map">Map object containing layers of data</param>
        public MapForm(Map map) {
            this.Icon = _formIcon;
            
            initMapControl(map);

            if (map != null)
            {
                // If Name is non-empty and differs from Alias, the title counts as custom unless a
                // stored flag says false. If Name equals Alias or is empty, the mere presence of
                // the key marks it custom, whatever its value.
                bool bHasProp = map.CustomProperties.Contains(CustomTitleKey);
                // The cast assumes the stored property is a bool.
                bool bCustomTitle = bHasProp ? (bool)map.CustomProperties[CustomTitleKey] : false;
                if ((map.Name != map.Alias ) && (map.Name.Length > 0 )) {
                    if (!bHasProp || bCustomTitle) {
                        this.CustomTitle = true;
                    }
                } else {
                    if ( bHasProp ) {
                        this.CustomTitle = true;
                    }
                }
            }

            //Hook up the drag and drop
            _ddController = new MapViewDragDropController(this);

            InitialMenuId = MenuId.Map;

            _mapViewController = new MapViewController(this);
            _mapViewController.Register();

            _mapPrinting = new MapPrinting();
            _mapPrinting.PrinterSettings = ((TeltaTro.Windows.Application.Application)TeltaTro.Windows.Application.Application.GetApplication()).PreferencesReader.PreferredPrinterSettings;

            // Listen for newly opened tables, some might be cosmetic layers.
            // Then we need to do some tricks with them
            TeltaTro.Engine.Session.Current.Catalog.TableOpenedEvent += new TableOpenedEventHandler(Catalog_TableOpenedHandler);
            SubscribeToEventsOnExistingCosmeticLayers(true);
        }

        /// <summary>
        /// This is the FormIcon that will be displayed at the top left corner of each map form
        /// </summary>
        public static Icon FormIcon {
            get {
                return _formIcon;
            }
            set {
                _formIcon = value;
            }
        }

        /// <summary>
        /// Get reference to MapControl
        /// </summary>
        public MapControl MapControl {
            get {
                return _mapControl;
            }
        }

        /// <summary>
        /// Gets MapTools object that contains a collection of tool instances
        /// </summary>
        public MapTools Tools {
            get {
                return _mapControl.Tools;
            }
        }

        public override void Redraw() {
            _mapControl.Map.Invalidate();
        }

        #region OnLoad
        private MapControl _mapControl;
        private ArrayList _tables;
        private static Icon _formIcon;
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);

            if (_mapControl != null && (_mapControl.Map != null) ) {

                // Runs at most once, because _tables is set to null afterwards. This releases the
                // form's references to the tables once the map holds them.
                if (false == bConstructedByMap && (_tables != null)) {
                    MapTableLoader maploader = new MapTableLoader((Data.Table[])_tables.ToArray(typeof(Data.Table)));
                    maploader.AutoPosition = _autoPosition;
                    _mapControl.Map.Load(maploader);
                    _tables.Clear();
                    _tables = null;
                }

                // Both views start at the loaded bounds, so PreviousView before any pan or zoom
                // leaves the view unchanged.
                this._previousView = _mapControl.Map.Bounds;
                this._currentView = this._previousView;
                _mapControl.Map.ViewChangedEvent += new ViewChangedEventHandler(Map_ViewChanged);
                this._viewList = new MapViewList(_mapControl.Map);
                this._mapProperties = new MapProperties();
                // Layer handlers are attached only after the initial load, so the load itself does
                // not run Layers_Added or Layers_Removed.
                _mapControl.Map.Layers.Removed += new CollectionEventHandler(Layers_Removed);
                _mapControl.Map.Layers.Added += new CollectionEventHandler(Layers_Added);

                SubscribeToNameChangedEvent(_mapControl.Map, true);
            }
            
            SetTitle();
        }
        #endregion

        /// <summary>
        /// Only the focused form swaps the cursor. The cursor saved at BeginDraw is restored on
        /// either end or cancel.
        /// </summary>
        void Map_DrawEventHandler(object sender, MapDrawEventArgs e) {
            if (ContainsFocus) {
                switch (e.Status) {
                    case DrawStatus.BeginDraw:
                        _currentCursor = Cursor.Current;
                        Cursor.Current = Cursors.WaitCursor;
                        break;
                    case DrawStatus.EndDraw:
                    case DrawStatus.DrawCancelled:
                        Cursor.Current = _currentCursor;
                        break;
                }
            }
        }

        DRect _previousView;
        DRect _currentView;
        /// <summary>
        /// A resize moves the current view without shifting the previous one, so resizing is not
        /// recorded as a step back. Example: view A, then view B, then a resize to B2 leaves the
        /// previous view at A.
        /// </summary>
        void Map_ViewChanged(object sender, ViewChangedEventArgs e) {
            Map map = sender as Map;
            if ( map == null )
                return;
            if (true == e.SizeChange) {
                _currentView = map.Bounds;                
                return;
            }

            _previousView = _currentView;
            _currentView = map.Bounds;                
        }

        /// <summary>
        /// Drops a user title and rebuilds it from the layers. Does nothing when the title is not
        /// custom.
        /// </summary>
        public void SetDefaultTitle()
        {
            if (CustomTitle) {
                CustomTitle = false;
                SetTitle();
            }
        }

        /// <summary>
        /// Only one earlier view is kept.
        /// </summary>
        public void PreviousView() {
            this._mapControl.Map.Bounds = _previousView;
        }

        public FeatureViewerViewList ViewList
        {
            get
            {
                return _viewList;
            }
        }

        public MapProperties MapProperties
        {
            get
            {
                return _mapProperties;
            }
            set
            {
                _mapProperties = value;
            }
        }


        #region OnClosed
        /// <summary>
        /// Cosmetic tables are collected first, while their layers are still in the map. They are
        /// closed only after base.OnClosed.
        /// </summary>
        protected override void OnClosed(EventArgs e) {
            TeltaTro.Engine.Session.Current.Catalog.TableOpenedEvent -= new TableOpenedEventHandler(Catalog_TableOpenedHandler);
            IList tables_to_close = GetListOfCosmeticTables();
            _mapControl.Map.Layers.Removed -= new CollectionEventHandler(Layers_Removed);
            _mapControl.Map.Layers.Added -= new CollectionEventHandler(Layers_Added);
            _mapControl.Map.ViewChangedEvent -= new ViewChangedEventHandler(Map_ViewChanged);
            _mapControl.Map.DrawEvent -= new MapDrawEventHandler(Map_DrawEventHandler);
            SubscribeToNameChangedEvent(_mapControl.Map, false);

			//make sure the map is removed from map factory
			if (TeltaTro.Engine.Session.Current.MapFactory.Contains(_mapControl.Map))
				TeltaTro.Engine.Session.Current.MapFactory.Remove(_mapControl.Map);

            _mapControl.IgnoreLostFocusEvent = true;
            base.OnClosed(e);

            // Table events are removed before Close, so closing does not call back into this
            // form's handlers.
            foreach (Data.Table t in tables_to_close){
                SubscribeToTableEvents(t, false);
                t.Close();
            }
        }
        #endregion

        private void SubscribeToNameChangedEvent(Map map, bool subscribe) {
            if (subscribe) {
                map.NameChangedEvent += new EventHandler(Map_NameChangedEvent);
            } else {
                map.NameChangedEvent -= new EventHandler(Map_NameChangedEvent);
            }
        }

        #region Initialize
        /// <summary>
        /// Centralizes Map Control cosntructor code
        /// </summary>
        private void initMapControl(Map map) {
            // A null map yields an empty control; this is the path used by the table constructor.
            if (map == null) {
                bConstructedByMap = false;
                _mapControl = new MapControl();
            } else {
                bConstructedByMap = true;
                _mapControl = new MapControl( map );
            }
            _mapControl.Location = new System.Drawing.Point(0, 0);
            _mapControl.Dock = System.Windows.Forms.DockStyle.Fill;
            _mapControl.Name = "_mapControl";
            _mapControl.TabIndex = 1;
            // Hooked for both constructors and removed in OnClosed.
            _mapControl.Map.DrawEvent += new MapDrawEventHandler(Map_DrawEventHandler);
            Controls.Add(_mapControl);
        }

        private void Initialize(UITable[] tables, bool autoPosition) {
            initMapControl(null);
            _tables = new ArrayList();
            // Only the underlying Table of each UITable is kept. A null array throws here.
            foreach (UITable ut in tables) {
                _tables.Add(ut.Table);
            }
            _autoPosition = autoPosition;
        }
        #endregion
        private void Layers_Added(object sender, CollectionEventArgs e) {
            this.SetTitle();
        }

        private void Layers_Removed(object sender, CollectionEventArgs e) {
            // If it was a cosmetic layer, close the table as well
            FeatureLayer layer = e.Item as FeatureLayer;
            // The cosmetic table is unhooked first, so its close request is not vetoed by
            // Table_CloseRequestHandler.
            if (layer != null && IsCosmeticTable(layer.Table)) {
                SubscribeToTableEvents(layer.Table, false);
                layer.Table.Close();
            }

            // Close MapWindow, if there are no map layers left.
            TeltaTro.Mapping.IMapLayerFilter filter = new TeltaTro.Mapping.FilterByLayerType(new TeltaTro.Mapping.LayerType[] {
                            (TeltaTro.Mapping.LayerType.Wms),
                            (TeltaTro.Mapping.LayerType.Seamless),
                            (TeltaTro.Mapping.LayerType.Normal),
                            (TeltaTro.Mapping.LayerType.Image),
                            (TeltaTro.Mapping.LayerType.Raster) });
            TeltaTro.Mapping.MapLayerEnumerator layers = _mapControl.Map.Layers.GetMapLayerEnumerator(filter);
            if (!layers.MoveNext()) {
                Close();
            } else {
                _mapControl.Map.Invalidate();
                SetTitle();
            }
        }

        /// <summary>
        /// Fires when the map is renamed from outside this form, and marks the title custom.
        /// SetTitle unhooks this handler while it writes the name itself.
        /// </summary>
        private void Map_NameChangedEvent(object sender, EventArgs e) {
            this.Text = this.MapControl.Map.Name;
            CustomTitle = true;
        }

        #region SetMapTitle

        /// <summary>
        /// The top layer (last index) comes last. Other major layers follow in index order,
        /// separated by commas, within maxLen. Example: maxLen 10 and layers Roads, States, Cities.
        /// Cities takes 6, leaving room 4. Roads needs 5, so "...," is added, giving "...,Cities"
        /// before formatting.
        /// </summary>
        private void SetTitle()
        {

            int maxLen = ((TeltaTro.Windows.Application.Application)TeltaTro.Windows.Application.Application.GetApplication()).WindowManager.MaxTitleLength;
            int topLayerLen = 0;
            int titleLen = 0;
            string newTitle = "";

            // don't do anything if the title has been customized by the user
		    if (!_customTitle)
		    {
                string topLayer;
                TeltaTro.Mapping.IMapLayer layer = null;

                if (_mapControl.Map.Layers.Count > 0)
                {
                    layer = _mapControl.Map.Layers[_mapControl.Map.Layers.Count-1];
				    // An empty Name falls back to Alias. Assumes the top entry is an IMapLayer.
				    topLayer = (layer.Name != null && layer.Name.Length >0) ? layer.Name : layer.Alias;
                }
			    else
			    {
				    topLayer = "";
			    }

                // The top layer's name is cut to at most maxLen characters.
                topLayerLen = Math.Min(maxLen, topLayer.Length);
			    if (topLayer.Length > maxLen) {
				    topLayer = topLayer.Remove(maxLen, topLayer.Length-maxLen);
			    }

			    // Add the rest of the layers to newTitle
                for (int i=0, count=_mapControl.Map.Layers.Count; i < count-1 && newTitle.Length < maxLen-topLayerLen; i++)
                {
                    layer = _mapControl.Map.Layers[i];
                    if (IsMajorLayer(layer))
                    {
                        string name = (layer.Name != null && layer.Name.Length >0) ? layer.Name : layer.Alias;

                        // now add the MajorLayer name, if it doesn't take us over the limit
                        if (titleLen + name.Length > maxLen-topLayerLen) {
                            newTitle = newTitle + "...,";
                            break;
                        }

                        newTitle += name;
                    }

                    // count the number of characters so far (to not use loops)
                    titleLen = newTitle.Length;
                    if (titleLen > 0) {
                        // add a comma to all but the last name in the title
                        newTitle += ",";
                        titleLen ++;
                    }
                }

                // and finally add the top layer
                newTitle += topLayer;
            
                // The resource string is a format pattern that takes the layer list as {0}.
                string resTitle = ResourceManager.Resources.GetString("WindowTitles.MapWinTitle");
                newTitle = String.Format(resTitle, newTitle);
		    }
		    else
			{
				newTitle = _mapControl.Map.Name;
			}
			
			// Unhooked around the write so this form's own rename does not set CustomTitle.
			SubscribeToNameChangedEvent(_mapControl.Map, false);
			this.Text = _mapControl.Map.Name = newTitle;
			SubscribeToNameChangedEvent(_mapControl.Map, true);
        }

        /// <summary>
        /// we don't want to include themes or intensity mapping in the mapwindow name
        /// </summary>
        public bool IsMajorLayer(TeltaTro.Mapping.IMapLayer layer)
        {
            // Theme layer types are excluded from the window title.
            return (layer.Type != TeltaTro.Mapping.LayerType.ObjectTheme);
        }

        #endregion

        private bool CustomTitle
        {
            get
            {
                return _customTitle;
            }
            set
            {
                // Stored in the map's CustomProperties so a form built from this Map later
                // restores the flag.
                if (value != _customTitle)
                {
                    _customTitle = value;
                    MapControl.Map.CustomProperties[CustomTitleKey] = _customTitle;
                }
            }
        }


        /// <summary>
        /// Gets a flag indicating whether this window can be printed.
        /// </summary>
        /// <returns>True for map forms with valid printer settings.</returns>
        public override bool IsPrintable() {
            // Printing needs valid preferred printer settings, read once in the constructor.
            return ((_mapPrinting.PrinterSettings != null) && _mapPrinting.PrinterSettings.IsValid);
        }

        /// <summary>
        /// Perform a print command.
        /// </summary>
        public override void Print() {
            // Only Print shows the dialog. Map is reassigned on every call so the current map is
            // used.
            _mapPrinting.ShowDialog = true;
            _mapPrinting.Map = _mapControl.Map;
            _mapPrinting.Print();
        }

        /// <summary>
        ///  Perform a print preview command.
        /// </summary>
        public override void PrintPreview() {
            _mapPrinting.Map = _mapControl.Map;
            _mapPrinting.PrintPreview();
        }

        /// <summary>
        /// Perform a Page Setup command.
        /// </summary>
        public override void PageSetup() {
            _mapPrinting.Map = _mapControl.Map;
            _mapPrinting.PageSettingsDialog();
        }

        /// <summary>
        /// Event fired when a scale bar is added.
        /// </summary>
        public event EventHandler ScaleBarAdded;

        /// <summary>
        /// Event fired when a scale bar is removed.
        /// </summary>
        public event EventHandler ScaleBarRemoved;

        /// <summary>
        /// Get the map view scale bar control that manages the scale bar adornment.
        /// </summary>
        public Controls.ScaleBarAdornmentControl ScaleBarAdornmentControl
        {
            get
            {
                // Returns the first scale bar control found, or null.
                foreach (Control control in MapControl.Controls)
                {
                    if (control is Controls.ScaleBarAdornmentControl)
                    {
                        return control as Controls.ScaleBarAdornmentControl;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Add a scale bar to the map view.
        /// </summary>
        /// <remarks>
        /// If a scale bar has already been added, no new scale bar will be created.
        /// If a scale bar has already been added and then removed, the last instance of the
        /// removed scale bar will be added back into the view.
        /// If this is the first time a scale bar is added, a default scale bar is created
        /// with these properties:
        /// <list type="bullet">
        /// <item>
        /// <description>placed at the top left corner</description>
        /// <description>all other settings are taking from the default scale bar</description>
        /// </item>
        /// </list>
        /// </remarks>
        /// <seealso cref="RemoveScaleBar">Remove Scale Bar</seealso>
        public void AddScaleBar()
        {
            // A removed bar is re-added as the same instance, so it keeps its settings.
            Controls.ScaleBarAdornmentControl barControl = ScaleBarAdornmentControl;
            
            // Don't add scale bar if there is already one displayed.
            if (barControl == null )
            {
                // Add previously removed scale bar
                if (_oldControl != null)
                {
                    barControl = _oldControl;
                }

                // Else we need to create the scale bar from scratch
                else
                {
                    ScaleBarAdornment newbar = new ScaleBarAdornment(MapControl.Map);

                    // Top left corner of the map.
                    newbar.Location = new System.Drawing.Point(0, 0);

                    // Set the scale bar paper width.
                    newbar.PaperWidth = 1.0; // This sets the length of the bar (in inches)
                    barControl = new ScaleBarAdornmentControl(newbar, MapControl.Map);
                }

                // Now add the scalebar to the MapControl adornment layer
                MapControl.AddAdornment(barControl.Adornment, barControl);

                if( ScaleBarAdded != null )
                {
	                ScaleBarAdded(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Removes the map scale bar, if it exists
        /// </summary>
        /// <returns>Returns the ScaleBarControl that was detached.</returns>
        /// <remarks>This does not remove the associated ScaleBarAdornment from the map's adornment collection.</remarks>
        /// <seealso cref="AddScaleBar">Add Scale Bar</seealso>
        public Controls.ScaleBarAdornmentControl RemoveScaleBar()
        {
            // Overwritten on every call. With no bar shown it becomes null, and the next
            // AddScaleBar creates a new default bar.
            _oldControl = ScaleBarAdornmentControl;
            if (_oldControl != null)
            {
                this.MapControl.Controls.Remove(_oldControl);
                if( ScaleBarRemoved != null )
                {
                    ScaleBarRemoved(this, EventArgs.Empty);
                }
            }
            return _oldControl;
        }
     
        public MapPrinting MapPrinting
        {
            get
            {
                return _mapPrinting;
            }
        }

        public static Bitmap Bitmap
        {
            get
            {
                return _formBitmap;
            }
        }

        #region Dynamic tables support

        // Return true if this table is cosmetic.
        private bool IsCosmeticTable(TeltaTro.Data.Table t) {
            // A null table is never cosmetic.
            return(t != null && t.TableInfo.TableType == TableType.Cosmetic);
        }

        /// <summary>
        /// Gets the unique list of cosmetic tables
        /// </summary>
        private IList GetListOfCosmeticTables() {
            IList tableList = new ArrayList();
            TeltaTro.Mapping.FilterByLayerType filter;
            TeltaTro.Mapping.MapLayerEnumerator mapLayerEnumerator;

            TeltaTro.Mapping.LayerType[] filteredTypes = { TeltaTro.Mapping.LayerType.Normal };
            filter = new TeltaTro.Mapping.FilterByLayerType(filteredTypes);
            // Sublayers are included, so cosmetic layers nested in groups are found too.
            mapLayerEnumerator = _mapControl.Map.Layers.GetMapLayerEnumerator(filter, MapLayerEnumeratorOptions.Recurse);
            foreach (MapLayer mapLayer in mapLayerEnumerator) {
                FeatureLayer featLayer = mapLayer as FeatureLayer;
                if (featLayer != null) {
                    if (IsCosmeticTable(featLayer.Table)) {
                        if (tableList == null)
                            tableList = new ArrayList();
                        tableList.Add(featLayer.Table);
                    }
                }
            }

            return tableList;
        }


        /// <summary>
        /// Start listening and stop listening to Table's CloseRequest and Close events
        /// </summary>
        private void SubscribeToTableEvents(TeltaTro.Data.Table t, bool subscribe) {
            if (subscribe) {
                t.TableCloseRequestEvent += new TableCloseRequestEventHandler(Table_CloseRequestHandler);
                t.TableClosedEvent += new TableClosedEventHandler(Table_ClosedHandler);
            } else {
                t.TableCloseRequestEvent -= new TableCloseRequestEventHandler(Table_CloseRequestHandler);
                t.TableClosedEvent -= new TableClosedEventHandler(Table_ClosedHandler);
            }
        }

        /// <summary>
        /// On page load, map window should listed to events from all cosmetic layers
        /// </summary>
        private void SubscribeToEventsOnExistingCosmeticLayers(bool subscribe) {
            IList tables = GetListOfCosmeticTables();
            foreach (TeltaTro.Data.Table t in tables) {
                SubscribeToTableEvents(t, subscribe);
            }
        }

        // A new table has been opened. Checks if it's a cosmetic layer,
        // and start listening to some events if it is. 
        private void Catalog_TableOpenedHandler(object sender, TableOpenedEventArgs e) {
            TeltaTro.Data.Table table = e.Table;
            if (IsCosmeticTable(table)) {
                SubscribeToTableEvents(table, true);
            }
        }

        // Cosmetic layer table Close Request handler
        // Do not let the table close if there is a dependant layer
        private void Table_CloseRequestHandler(object sender, TableCloseRequestEventArgs e) {
            // Do not let table close if its layer exists in map window
            TeltaTro.Data.Table table = sender as TeltaTro.Data.Table;
            // The close is vetoed for any table that still backs a feature layer in this map.
            if(table != null) {
                TeltaTro.Mapping.FilterByLayerType filter;
                TeltaTro.Mapping.MapLayerEnumerator mapLayerEnumerator;

                TeltaTro.Mapping.LayerType[] filteredTypes = { TeltaTro.Mapping.LayerType.Normal };
                filter = new TeltaTro.Mapping.FilterByLayerType(filteredTypes);
                mapLayerEnumerator = _mapControl.Map.Layers.GetMapLayerEnumerator(filter, MapLayerEnumeratorOptions.Recurse);
                foreach (MapLayer mapLayer in mapLayerEnumerator) {
                    FeatureLayer featLayer = mapLayer as FeatureLayer;
                    if (featLayer != null) {
                        if (Object.ReferenceEquals(featLayer.Table, table)) {
                            e.LetClose = false;
                            return;
                        }
                    }
                }
            }
        }

        // Cosmetic layer table closed handler
        // Remove itself from handling any more events
        private void Table_ClosedHandler(object sender, TableClosedEventArgs e) {
            // Unhooks the closed table so it keeps no reference to this form.
            try {
                TeltaTro.Data.Table table = sender as TeltaTro.Data.Table;
                if( table != null ) {
                    SubscribeToTableEvents(table,false);
                }
            } catch (Exception ) {
            }
        }

        #endregion


    }
}
