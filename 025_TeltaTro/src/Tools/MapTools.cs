#region Imports
using System;
using System.Drawing;
using System.Windows.Forms;
using TeltaTro.Mapping;
using TeltaTro.AllTypeWrapper;
using TeltaTro.Engine;
using System.Collections;
using TeltaTro.Tools;
using TeltaTro.Windows.Controls;
using TeltaTro.ToolsWrapper;
using mCoordSysWrapper = TeltaTro.CoordSysWrapper;
using TeltaTro.GeoObjectDocWrapper;
using TeltaTro.Geometry;
using TeltaTro.Styles;
using TeltaTro.Data;
using System.Collections.Generic;
using TeltaTro.WindowWrapper;
#endregion
namespace TeltaTro.Tools
{
	#region MapTools.cs
	/// <summary>
	/// A collection of MapTool objects
	/// </summary>
	public class MapTools : SortedList, IDisposable
	{
		private bool _infoTipsEnabled = true;
		private int _infoTipTimerDelay = 500; //milliseconds
		private int _infoTipDisplayDelay; //seconds

		//default property providers
		private IMouseToolProperties _mouseToolProperties;
		private MapToolData _mapToolData;
		private SelectMapToolData _selectMapToolData;
		private AddMapToolData _addMapToolData;

		//stock tools
		private bool _bStockToolsLoaded = false;
		internal FeatureViewerControl _featureViewerControl;
		private MapTool _activetool = null;

		internal MapControlToolStatus _toolstatus;		
		internal MapControlAddToolStatus _addtoolstatus;
		internal MapControlSelectToolStatus _selecttoolstatus;		

		private string _lbTool;
		private string _mbTool;
		private string _rbTool;
		private bool _bToolInUse = false; //guard against multiple mouse button mouse down events, or spurious key presses
		private MouseButtons _button; // guard against the left key being released while using the middle mouse button tool...etc.

		//events
		private event DistanceComputedEventHandler _distanceComputedEvent;
		/// <summary>
		/// Events use private backing fields so the nested status classes can raise them through
		/// _maptools; the public accessors only add and remove handlers.
		/// </summary>
		private event ToolActivatingEventHandler _toolActivatingEvent;
		private event ToolActivatedEventHandler _toolActivatedEvent;
		private event ToolEndingEventHandler _toolEndingEvent;
		private event ToolUsedEventHandler _toolUsedEvent;
		private event FeatureAddingEventHandler _featureAddingEvent;
		private event FeatureAddedEventHandler _featureAddedEvent;
		private event FeatureSelectingEventHandler _featureSelectingEvent;
		private event FeatureSelectedEventHandler _featureSelectedEvent;
		private event FeatureChangingEventHandler _featureChangingEvent;
		private event FeatureChangedEventHandler _featureChangedEvent;
		private event NodeChangingEventHandler _nodeChangingEvent;
		private event NodeChangedEventHandler _nodeChangedEvent;
		private event LabelAddingEventHandler _labelAddingEvent;
		private event LabelAddedEventHandler _labelAddedEvent;
		private event SnappedToNodeEventHandler _snappedToNodeEvent;
		private event UnsnappedFromNodeEventHandler _unsnappedFromNodeEvent;
		/// <summary>Initializes an empty MapTools object</summary>
		public MapTools(FeatureViewerControl featureViewerControl) : base(CaseInsensitiveComparer.Default)
		{
			// The base list uses CaseInsensitiveComparer, so "zoomin" and "ZoomIn" name the same
			// tool and tools are sorted by key ignoring case.
			_featureViewerControl = featureViewerControl;
			_toolstatus = new MapControlToolStatus(this, TeltaTro.Engine.Session.Current.Catalog.Engine);
			_addtoolstatus = new MapControlAddToolStatus(this, TeltaTro.Engine.Session.Current.Catalog.Engine);
			_selecttoolstatus = new MapControlSelectToolStatus(this, TeltaTro.Engine.Session.Current.Catalog.Engine);

			// These property holders start with fresh defaults. SetFeatureViewer below swaps in
			// the per-viewer instances kept in the viewer's CustomProperties.
			_mouseToolProperties = CreateDefaultMouseToolProperties();
			_mapToolData = new MapToolData(this.FeatureViewer as Map, CreateDefaultMapToolProperties(this.FeatureViewer as Map));
			_selectMapToolData = new SelectMapToolData(this.FeatureViewer, CreateDefaultSelectMapToolProperties(this.FeatureViewer as Map));
			_addMapToolData = new AddMapToolData(this.FeatureViewer, CreateDefaultAddMapToolProperties(this.FeatureViewer as Map));

			// need to inititialize the current feature viewer
			SetFeatureViewer(null, _featureViewerControl.Viewer);

			// Each stock tool is given the control's window handle, so loading waits for
			// HandleCreated unless the handle already exists. Testing IsHandleCreated avoids
			// forcing creation by reading Handle.
			if (_featureViewerControl.IsHandleCreated)
				MapControlHandleCreatedEventHandler(this, null);
			else
				_featureViewerControl.HandleCreated += new EventHandler(MapControlHandleCreatedEventHandler);
		}
		/// <summary>Destructor</summary>
		~MapTools()
		{
			// The finalizer path releases nothing; all cleanup runs only from Dispose().
			Dispose(false);
		}

		/// <summary>Dispose the MapTools object if it has not already been disposed</summary>
		public void Dispose()
		{
			GC.SuppressFinalize(this);
			Dispose(true);
		}

		private void Dispose(bool disposing)
		{
			if (disposing && _featureViewerControl != null)
			{
				//take the active tool out

				if (_activetool != null)
				{
                    RemoveEventListeners();
                    _activetool.Dispose();
                    _activetool = null;
				}

				//dispose of all the tools
				foreach (MapTool tool in this)
					tool.Dispose();

				//Description: Remove the hash table tools
				Clear();

				// A new delegate for the same method matches the subscribed one on removal.
				// Removing one that was never added does nothing, which covers a handle that
				// already existed at construction.
				_featureViewerControl.HandleCreated -= new EventHandler(MapControlHandleCreatedEventHandler);
				RemoveViewerEventHandlers(_featureViewerControl.Viewer);

				//tear down stock tools
				if (_bStockToolsLoaded)
				{
					_featureViewerControl.KeyDown -= new KeyEventHandler(MapToolsKeyDownEventHandler);
					_featureViewerControl.KeyUp -= new KeyEventHandler(MapToolsKeyUpEventHandler);
					_featureViewerControl.MouseDown -= new MouseEventHandler(MouseDownHandler);

					Used -= new ToolUsedEventHandler(ToolUsed);
					Activated -= new ToolActivatedEventHandler(ToolActivated);
				}

				// The control reference is cleared only here, because the unsubscription steps
				// above still use it.
				_featureViewerControl = null;
				_toolstatus = null;
				_addtoolstatus = null;
                _selecttoolstatus.Dispose();
				_selecttoolstatus = null;
				_mouseToolProperties = null;
				_mapToolData = null;
				_selectMapToolData = null;
				_addMapToolData = null;
			}
		}

		/// <summary>Get a new IMouseToolProperties implementation that can be used as a default</summary>
		private static IMouseToolProperties CreateDefaultMouseToolProperties()
		{
			Cursor cursor = Cursors.Default;
			Cursor shiftCursor = Cursors.Default;
			Cursor controlCursor = Cursors.Default;

			return new MouseToolProperties(cursor, shiftCursor, controlCursor);
		}

		/// <summary>Get a new IMapToolProperties implementation that can be used as a default</summary>
		/// <exception cref="ArgumentNullException">if featurewViewer is null</exception>
		internal static IMapToolProperties CreateDefaultMapToolProperties(FeatureViewer featureViewer)
		{
			// Defaults: info tips on with a 500 ms timer, and snapping off with a 5 pixel
			// tolerance. Info tips cover most layer types and snapping only Normal layers, both
			// limited to visible layers.
			bool enableInfoTips = true;
			bool snapSelection = false;
			IMapLayerFilter infoTipLayerFilter = new FilterByLayerType(
				LayerType.Drilldown,
				LayerType.Grid,
				LayerType.Normal,
				LayerType.Raster,
				LayerType.Seamless,
				LayerType.Wms,
                LayerType.TileServer);

			IMapLayerFilter snappableLayerFilter = MapLayerFilterFactory.FilterByLayerType(LayerType.Normal);
			Hashtable infoTipHashTable = null;
			short infoTipTimerInterval = 500;
			short snapPixelTol = 5;

			return new MapToolProperties(MapLayerFilterFactory.FilterForTools(featureViewer, infoTipLayerFilter, MapLayerFilterFactory.FilterVisibleLayers(true), "TeltaTro.Tools.MapToolsDefault.InfoTipLayers"), infoTipHashTable, enableInfoTips, infoTipTimerInterval, MapLayerFilterFactory.FilterForTools(featureViewer, snappableLayerFilter, MapLayerFilterFactory.FilterVisibleLayers(true), "TeltaTro.Tools.MapToolsDefault.SnapLayers"), snapSelection, snapPixelTol);
		}

		/// <summary>Get a new ISelectMapToolProperties implementation that can be used as a default</summary>
		internal static ISelectMapToolProperties CreateDefaultSelectMapToolProperties(FeatureViewer featureViewer)
		{
			// Defaults: Normal layers are selectable, no layer is editable, and the mode is object
			// editing. The selection is whichever one the session has active when this runs.
			IMapLayerFilter selectableLayerFilter = MapLayerFilterFactory.FilterByLayerType(LayerType.Normal);
			IMapLayerFilter editableLayerFilter = MapLayerFilterFactory.FilterNoLayers();
			TeltaTro.Engine.Selection selection = TeltaTro.Engine.Session.Current.Selections.GetActiveSelection();
			EditMode editMode = EditMode.Objects;
			bool nodeSnap = false;
			bool postEditSnap = true;

			DuplicateNode snapTolerance = DuplicateNode.None;
			DuplicateNode currentNodeTolerance = DuplicateNode.None;

			return new SelectMapToolProperties(MapLayerFilterFactory.FilterForTools(featureViewer, selectableLayerFilter, MapLayerFilterFactory.FilterVisibleLayers(true), "TeltaTro.Tools.MapToolsDefault.SelectLayers"), MapLayerFilterFactory.FilterForTools(featureViewer, editableLayerFilter, MapLayerFilterFactory.FilterVisibleLayers(true), "TeltaTro.Tools.MapToolsDefault.EditLayers"), selection, editMode, nodeSnap, postEditSnap, snapTolerance, currentNodeTolerance);
		}

		/// <summary>Get a new IAddMapToolProperties implementation that can be used as a default</summary>
		internal static IAddMapToolProperties CreateDefaultAddMapToolProperties(FeatureViewer featureViewer)
		{
			// No insertion layer is set by default, so add tools have no target layer until one is
			// chosen.
			IMapLayerFilter insertionLayerFilter = MapLayerFilterFactory.FilterNoLayers();
			CompositeStyle primaryCompositeStyle = new CompositeStyle(); //use default

			return new AddMapToolProperties(MapLayerFilterFactory.FilterForTools(featureViewer, insertionLayerFilter, MapLayerFilterFactory.FilterVisibleLayers(true), "TeltaTro.Tools.MapToolsDefault.InsertionLayers"), primaryCompositeStyle);
		}

		/// <summary>Populate the MapTools with stock tools</summary>
		private void LoadStockTools()
		{
			//Description: Add the control-owned custom point maptool. 
			Add("Arrow", new CustomPointMapTool(true, _featureViewerControl.Viewer, _featureViewerControl.Handle.ToInt32(), this, this.MouseToolProperties, this.MapToolProperties));
			this["Arrow"].SetCursors(Session.Current.Resources.GetCursor("ArrowTool"), Session.Current.Resources.GetCursor("ArrowTool"), Session.Current.Resources.GetCursor("ArrowTool"));

			//Description: Add the control-owned zoom-in, zoom-out, center, and pan objects
			Add("ZoomIn", new ZoomMapTool(true, _featureViewerControl.Viewer, _featureViewerControl.Handle.ToInt32(), this, this.MouseToolProperties, this.MapToolProperties));
			// ZoomIn's second cursor is the zoom-out one, and ZoomOut's is the zoom-in one.
			this["ZoomIn"].SetCursors(Session.Current.Resources.GetCursor("ZoomInTool"), Session.Current.Resources.GetCursor("ZoomOutTool"), Session.Current.Resources.GetCursor("ZoomInTool"));

			Add("ZoomOut", new ZoomMapTool(false, _featureViewerControl.Viewer, _featureViewerControl.Handle.ToInt32(), this, this.MouseToolProperties, this.MapToolProperties));
			this["ZoomOut"].SetCursors(Session.Current.Resources.GetCursor("ZoomOutTool"), Session.Current.Resources.GetCursor("ZoomInTool"), Session.Current.Resources.GetCursor("ZoomOutTool"));

			Add("Center", new CenterMapTool(_featureViewerControl.Viewer, _featureViewerControl.Handle.ToInt32(), this, this.MouseToolProperties, this.MapToolProperties));
			this["Center"].SetCursors(Session.Current.Resources.GetCursor("CenterTool"), Session.Current.Resources.GetCursor("CenterTool"), Session.Current.Resources.GetCursor("CenterTool"));

			Add("Pan", new PanMapTool(false, _featureViewerControl.Viewer, _featureViewerControl.Handle.ToInt32(), this, this.MouseToolProperties, this.MapToolProperties));
			this["Pan"].SetCursors(Session.Current.Resources.GetCursor("GrabberTool"), Session.Current.Resources.GetCursor("GrabberTool"), Session.Current.Resources.GetCursor("GrabberTool"));

			Add("Distance", new DistanceMapTool(true, true, true, _featureViewerControl.Viewer, _featureViewerControl.Handle.ToInt32(), this, this.MouseToolProperties, this.MapToolProperties));
			this["Distance"].SetCursors(Cursors.Arrow, Cursors.Arrow, Cursors.Arrow);

			Add("Select", new SelectPointMapTool(_featureViewerControl.Viewer, _featureViewerControl.Handle.ToInt32(), this, this.MouseToolProperties, this.MapToolProperties, this.SelectMapToolProperties));
			this["Select"].SetCursors(Session.Current.Resources.GetCursor("SelectTool"), Session.Current.Resources.GetCursor("SelectToolPlus"), Session.Current.Resources.GetCursor("SelectToolMinus"));

			Add("SelectRect", new SelectRectMapTool(false, _featureViewerControl.Viewer, _featureViewerControl.Handle.ToInt32(), this, this.MouseToolProperties, this.MapToolProperties, this.SelectMapToolProperties));
			this["SelectRect"].SetCursors(Session.Current.Resources.GetCursor("SelectRectTool"), Session.Current.Resources.GetCursor("SelectRectToolPlus"), Session.Current.Resources.GetCursor("SelectRectToolMinus"));

			Add("SelectRadius", new SelectRadiusMapTool(false, _featureViewerControl.Viewer, _featureViewerControl.Handle.ToInt32(), this, this.MouseToolProperties, this.MapToolProperties, this.SelectMapToolProperties));
			this["SelectRadius"].SetCursors(Session.Current.Resources.GetCursor("SelectRadiusTool"), Session.Current.Resources.GetCursor("SelectRadiusToolPlus"), Session.Current.Resources.GetCursor("SelectRadiusToolMinus"));

			Add("SelectPolygon", new SelectPolygonMapTool(false, _featureViewerControl.Viewer, _featureViewerControl.Handle.ToInt32(), this, this.MouseToolProperties, this.MapToolProperties, this.SelectMapToolProperties));
			this["SelectPolygon"].SetCursors(Session.Current.Resources.GetCursor("SelectPolygonTool"), Session.Current.Resources.GetCursor("SelectPolygonToolPlus"), Session.Current.Resources.GetCursor("SelectPolygonToolMinus"));

			Add("SelectRegion", new SelectRegionMapTool(false, _featureViewerControl.Viewer, _featureViewerControl.Handle.ToInt32(), this, this.MouseToolProperties, this.MapToolProperties, this.SelectMapToolProperties));
			this["SelectRegion"].SetCursors(Session.Current.Resources.GetCursor("SelectRegTool"), Session.Current.Resources.GetCursor("SelectRegToolPlus"), Session.Current.Resources.GetCursor("SelectRegToolMinus"));

			Cursor addCursor = Session.Current.Resources.GetCursor("AddTool");
			Add("AddPoint", new AddPointMapTool(_featureViewerControl.Viewer, _featureViewerControl.Handle.ToInt32(), this, this.MouseToolProperties, this.MapToolProperties, this.AddMapToolProperties));
			this["AddPoint"].SetCursors(addCursor, addCursor, addCursor);

			Add("AddLine", new AddLineMapTool(true, _featureViewerControl.Viewer, _featureViewerControl.Handle.ToInt32(), this, this.MouseToolProperties, this.MapToolProperties, this.AddMapToolProperties));
			this["AddLine"].SetCursors(addCursor, addCursor, addCursor);

			Add("AddPolyline", new AddPolylineMapTool(true, _featureViewerControl.Viewer, _featureViewerControl.Handle.ToInt32(), this, this.MouseToolProperties, this.MapToolProperties, this.AddMapToolProperties));
			this["AddPolyline"].SetCursors(addCursor, addCursor, addCursor);

			Add("AddPolygon", new AddPolygonMapTool(true, _featureViewerControl.Viewer, _featureViewerControl.Handle.ToInt32(), this, this.MouseToolProperties, this.MapToolProperties, this.AddMapToolProperties));
			this["AddPolygon"].SetCursors(addCursor, addCursor, addCursor);

			Add("AddRectangle", new AddRectangleMapTool(true, _featureViewerControl.Viewer, _featureViewerControl.Handle.ToInt32(), this, this.MouseToolProperties, this.MapToolProperties, this.AddMapToolProperties));
			this["AddRectangle"].SetCursors(addCursor, addCursor, addCursor);

			Add("AddCircle", new AddCircleMapTool(true, _featureViewerControl.Viewer, _featureViewerControl.Handle.ToInt32(), this, this.MouseToolProperties, this.MapToolProperties, this.AddMapToolProperties));
			this["AddCircle"].SetCursors(addCursor, addCursor, addCursor);

			Add("AddEllipse", new AddEllipseMapTool(true, _featureViewerControl.Viewer, _featureViewerControl.Handle.ToInt32(), this, this.MouseToolProperties, this.MapToolProperties, this.AddMapToolProperties));
			this["AddEllipse"].SetCursors(addCursor, addCursor, addCursor);

			Add("AddText", new AddTextMapTool(_featureViewerControl, this, this.MouseToolProperties, this.MapToolProperties, this.SelectMapToolProperties, this.AddMapToolProperties));
			this["AddText"].SetCursors(Cursors.IBeam, Cursors.IBeam, Cursors.IBeam);

			Add("Label", new LabelMapTool(_featureViewerControl, this, this.MouseToolProperties, this.MapToolProperties, this.SelectMapToolProperties));
			this["Label"].SetCursors(Session.Current.Resources.GetCursor("LabelTool"), Session.Current.Resources.GetCursor("LabelTool"), Session.Current.Resources.GetCursor("LabelTool"));

			//Description: Set the default left and middle button tools
			this.LeftButtonTool = "Select";
			this.MiddleButtonTool = "Pan";
		}

		/// <summary>Get or set a MapTool that is a member of the collection</summary>
		/// <exception cref="System.ArgumentException">if the key is already a member of this collection</exception>
		public MapTool this[object key]
		{
			get
			{
				return (MapTool)base[key];
			}
			set
			{
				base[key] = value;
			}
		}

		/// <summary>Add a MapTool to the collection</summary>
		/// <param name="key">the key of the map tool, typically its name</param>
		/// <param name="maptool">the map tool to be added</param>
		/// <exception cref="ArgumentNullException">if MapTool is null</exception>
		/// <exception cref="ArgumentException">if key is already a member of this collection</exception>
		public void Add(object key, MapTool maptool)
		{
			base.Add(key, maptool);
		}

		/// <summary>Get an enumerator that can iterate through the MapTools collection</summary>
		/// <returns>An IDictionaryEnumerator object</returns>
		public override IDictionaryEnumerator GetEnumerator()
		{
			// Replaces SortedList's own enumerator so that foreach yields MapTool values instead
			// of DictionaryEntry items. Every foreach (MapTool ...) loop in this class depends on
			// that cast succeeding.
			return new ToolsEnumerator(this);
		}

		/// <summary>Returns a string that represents the current object</summary>
		/// <remarks>see Object.ToString()</remarks>
		public override string ToString()
		{
			return string.Format("[Count: {0}]", this.Count);
		}

        /// <summary>Gets or sets the MapTool that is active</summary>
		private string Active
		{
			get
			{
				// The key is found by searching for the tool instance. If the same tool were
				// stored under two keys, the first key in sort order is returned.
				if (_activetool != null)
					return (string)this.GetKey(this.IndexOfValue(_activetool));
				else
					return null;
			}
			set
			{
				// The old tool's handlers must be detached while _activetool, and so CurrentTool,
				// still point to it. Swapping first would detach from the new tool and leave the
				// old one receiving mouse and key events.
				RemoveEventListeners();
				RemoveCurrentMouseToolPropertiesChangedEventListeners();
				RemoveCurrentSelectMapToolPropertiesChangedEventListeners();

				// A key not in the list gives null from the indexer and ends in
				// ArgumentOutOfRangeException; a null key makes SortedList throw
				// ArgumentNullException.
				_activetool = this[value];
				if (_activetool == null)
					throw new ArgumentOutOfRangeException(value);

				AddEventListeners();
				_featureViewerControl.Cursor = _activetool.Cursor;
				AddCurrentMouseToolPropertiesChangedEventListeners();
				AddCurrentSelectMapToolPropertiesChangedEventListeners();
			}
		}

        /// <summary>Gets the current map tool</summary>
		public MapTool CurrentTool
		{
			get
			{
				// Before any press has activated a tool, the left-button tool stands in, so cursor
				// and selection listeners attach to it.
				if (_activetool != null)
					return _activetool;
				else if (LeftButtonTool != null)
					return this[LeftButtonTool];
				else
					return null;
			}
		}

        /// <summary>
        /// The button that activated the current tool. It goes into every event's arguments and
        /// decides which presses reach the tool.
        /// </summary>
        private MouseButtons ActiveButtonTool
        {
            get { return _button;}
            set { _button = value;}
        }

		/// <summary>Gets or sets the tool attached to the left mouse button</summary>
		public string LeftButtonTool
		{
			get
			{
				return _lbTool;
			}
			set
			{
				MapTool leftTool = null;

				//see if the key exists, if so put in the MapTool, throw an exception
				//if it doesn't exist
				if (value != null)
				{
					// A key not in the list becomes ArgumentOutOfRangeException. Null is allowed
					// and clears the left-button assignment.
					leftTool = this[value];					
					if (leftTool == null)
						throw new ArgumentOutOfRangeException(value);
				}

				// If an Activating handler sets Cancel, nothing changes and Activated is not
				// raised.
				bool fireActivatedEvent = true;
				if (_toolActivatingEvent != null)
				{
					ToolActivatingEventArgs args = new ToolActivatingEventArgs(value, MouseButtons.Left);
					_toolActivatingEvent(this, args);
					fireActivatedEvent = !args.Cancel;
				}

				if (fireActivatedEvent)
				{
					if (value != null)
					{
						_featureViewerControl.Cursor = leftTool.Cursor;
						// Listeners come off before _lbTool changes, because CurrentTool may
						// resolve through LeftButtonTool. They are reattached after the assignment
						// so they follow the new tool.
						RemoveCurrentMouseToolPropertiesChangedEventListeners();
						RemoveCurrentSelectMapToolPropertiesChangedEventListeners();
						// Choosing a select tool makes its selection the session's active
						// selection.
						SelectMapTool smTool = leftTool as SelectMapTool;
						if (smTool != null)
							Session.Current.Selections.SetActiveSelection(smTool.Selection);
					}

					_lbTool = value;
					AddCurrentMouseToolPropertiesChangedEventListeners();
					AddCurrentSelectMapToolPropertiesChangedEventListeners();
					if (_toolActivatedEvent != null)
					{
						ToolActivatedEventArgs args = new ToolActivatedEventArgs(value, MouseButtons.Left);
						_toolActivatedEvent(this, args);
					}
				}
			}
		}
		
		/// <summary>Gets or sets the tool attached to the middle mouse button</summary>
		public string MiddleButtonTool
		{
			get
			{
				return _mbTool;
			}
			set
			{
				//see if the key exists, if so put in the MapTool, throw an exception
				//if it doesn't exist
				if ((value != null) && (this[value] == null))
					throw new ArgumentOutOfRangeException(value);

				// Same check and event sequence as LeftButtonTool, but the cursor and listeners
				// are left alone; this tool only takes over while its button is pressed.
				bool fireActivatedEvent = true;
				if (_toolActivatingEvent != null)
				{
					ToolActivatingEventArgs args = new ToolActivatingEventArgs(value, MouseButtons.Middle);
					_toolActivatingEvent(this, args);
					fireActivatedEvent = !args.Cancel;
				}

				if (fireActivatedEvent)
				{
					_mbTool = value;
					if (_toolActivatedEvent != null)
					{
						ToolActivatedEventArgs args = new ToolActivatedEventArgs(value, MouseButtons.Middle);
						_toolActivatedEvent(this, args);
					}
				}
			}
		}

		/// <summary>Gets or sets the tool attached to the right mouse button</summary>
		public string RightButtonTool
		{
			get
			{
				return _rbTool;
			}
			set
			{
				//see if the key exists, if so put in the MapTool, throw an exception
				//if it doesn't exist
				if ((value != null) && (this[value] == null))
					throw new ArgumentOutOfRangeException(value);

				bool fireActivatedEvent = true;
				if (_toolActivatingEvent != null)
				{
					ToolActivatingEventArgs args = new ToolActivatingEventArgs(value, MouseButtons.Right);
					_toolActivatingEvent(this, args);
					fireActivatedEvent = !args.Cancel;
				}

				if (fireActivatedEvent)
				{
					_rbTool = value;
					if (_toolActivatedEvent != null)
					{
						ToolActivatedEventArgs args = new ToolActivatedEventArgs(value, MouseButtons.Right);
						_toolActivatedEvent(this, args);
					}
				}
			}
		}

		private void AddViewerEventHandlers(FeatureViewer viewer)
		{
			if (viewer != null)
			{
				viewer.HandleChanged += new HandleChangeEventHandler(MapHandleChanged);
				viewer.DisplayCoordSysChangedEvent += new EventHandler(OnCoordSysChanged);
			}

			Map map = viewer as Map;
			if (map != null)
				map.Layers.Removed += new TeltaTro.Engine.CollectionEventHandler(OnLayerRemoved);
		}

		private void RemoveViewerEventHandlers(FeatureViewer viewer)
		{
			if (viewer != null)
			{
				viewer.HandleChanged -= new HandleChangeEventHandler(MapHandleChanged);
				viewer.DisplayCoordSysChangedEvent -= new EventHandler(OnCoordSysChanged);
			}

			Map map = viewer as Map;
			if (map != null)
				map.Layers.Removed -= new TeltaTro.Engine.CollectionEventHandler(OnLayerRemoved);
		}

		/// <summary>Gets the FeatureViewer currently associated with this MapTools object</summary>
		public FeatureViewer FeatureViewer
		{
			get
			{
				return _featureViewerControl.Viewer;
			}
		}
		
		/// <summary>Set the current active control of a registered MapTool</summary>
		/// <exception cref="ArgumentNullException">if FeatureViewer is null</exception>
		public void SetFeatureViewer(FeatureViewer previousFeatureViewer, FeatureViewer newFeatureViewer)
		{
			RemoveViewerEventHandlers(previousFeatureViewer);
			AddViewerEventHandlers(newFeatureViewer);
			// Listeners come off before the property objects are replaced, because the generic
			// listeners are attached to the current SelectMapToolProperties instance. Removing
			// them afterwards would target the new instance and leave the old one calling back.
			RemoveCurrentMouseToolPropertiesChangedEventListeners();
			RemoveCurrentSelectMapToolPropertiesChangedEventListeners();
			
			//reset the cached map tool properties to fit the new map
			if (_mapToolData != null)
				_mapToolData.MapToolProperties = MapTools.GetMapToolProperties(newFeatureViewer);

			//reset the cached selectmap tool properties to fit the new map
			if (_selectMapToolData != null)
				_selectMapToolData.SelectMapToolProperties = MapTools.GetSelectMapToolProperties(newFeatureViewer);

			//reset the cached addmap tool properties to fit the new map
			if (_addMapToolData != null)
				_addMapToolData.AddMapToolProperties = MapTools.GetAddMapToolProperties(newFeatureViewer);

			foreach (MapTool tool in this)
				tool.FeatureViewer = newFeatureViewer;

			AddCurrentMouseToolPropertiesChangedEventListeners();
			AddCurrentSelectMapToolPropertiesChangedEventListeners();
			// The new viewer's edit mode and editable layers are pushed to the map window here,
			// because swapping the properties object raises no change event. Passing the generic
			// properties as sender applies them even when the current tool is a select tool with
			// its own settings.
			MapToolsEditModeChangedEventHandler(this.SelectMapToolProperties, new EventArgs());
			MapToolsEditableLayerFilterChangedEventHandler(this.SelectMapToolProperties, new MapLayerFilterChangedEventArgs(this.SelectMapToolProperties.EditableLayerFilter));
		}

		/// <summary>Gets or sets whether infotips are generally enabled.</summary>
		/// <remarks>individual tool behavior for infotips can be viewed using MapTool.InfoTipsEnabled</remarks>
		public bool InfoTipsEnabled
		{
			get
			{
				return _infoTipsEnabled;
			}
			set
			{
				_infoTipsEnabled = value;
				// The setting is also passed on to the control when it is a MapControl.
				MapControl mapControl = _featureViewerControl as MapControl;
				if (mapControl != null)
					mapControl.InfoTipsEnabled = value;
			}
		}

		/// <summary>Gets whether the infotip is currently enabled.</summary>
		public bool InfoTipsActive
		{
			get
			{
				bool infoTipsActive = false;

				// Only the left-button tool counts: info tips are active when both the global flag
				// and that tool's flag are on.
				if (LeftButtonTool != null)
				{
					MapTool mapTool = this[LeftButtonTool];
					if (mapTool != null)
						infoTipsActive = (InfoTipsEnabled && mapTool.InfoTipsEnabled);
				}

				return infoTipsActive;
			}
		}

		/// <summary>Gets or sets how long (in milliseconds) to wait until infotip will appear</summary>
		public int InfoTipTimerDelay
		{
			get
			{
				return _infoTipTimerDelay;
			}
			set
			{
				_infoTipTimerDelay = value;
			}
		}

		/// <summary>Gets or sets how long (in seconds) the infotip is displayed before it disappears</summary>
		public int InfoTipDisplayDelay
		{
			get
			{
				return _infoTipDisplayDelay;
			}
			set
			{
				_infoTipDisplayDelay = value;
			}
		}

		internal MapControlToolStatus ToolStatus
		{
			get
			{
				return _toolstatus;
			}
		}
		internal MapControlAddToolStatus AddToolStatus
		{
			get
			{
				return _addtoolstatus;
			}
		}

		internal MapControlSelectToolStatus SelectToolStatus
		{
			get
			{
				return _selecttoolstatus;
			}
		}

		private void RemoveEventListeners()
		{
			if (_activetool != null)
			{
				_featureViewerControl.MouseMove -= new MouseEventHandler(_activetool.OnMouseMove);
				_featureViewerControl.MouseUp -= new MouseEventHandler(_activetool.OnMouseUp);
				_featureViewerControl.KeyDown -= new KeyEventHandler(_activetool.OnKeyDown);
				_featureViewerControl.KeyUp -= new KeyEventHandler(_activetool.OnKeyUp);
			}
		}

		private void AddEventListeners()
		{
			if (_activetool != null)
			{
				_featureViewerControl.MouseMove += new MouseEventHandler(_activetool.OnMouseMove);
				_featureViewerControl.MouseUp += new MouseEventHandler(_activetool.OnMouseUp);
				_featureViewerControl.KeyDown += new KeyEventHandler(_activetool.OnKeyDown);
				_featureViewerControl.KeyUp += new KeyEventHandler(_activetool.OnKeyUp);
			}
		}

		private void RemoveCurrentMouseToolPropertiesChangedEventListeners()
		{
			MapTool tool = this.CurrentTool; //attempt to get currently selected tools
			if (tool != null)
			{
				tool.CursorChanged -= new EventHandler(MapToolsCursorChangedEventHandler);
				tool.ControlCursorChanged -= new EventHandler(MapToolsCursorChangedEventHandler);
				tool.ShiftCursorChanged -= new EventHandler(MapToolsCursorChangedEventHandler);
			}
		}

		private void AddCurrentMouseToolPropertiesChangedEventListeners()
		{
			MapTool tool = this.CurrentTool; //attempt to get currently selected tools
			if (tool != null)
			{
				tool.CursorChanged += new EventHandler(MapToolsCursorChangedEventHandler);
				tool.ControlCursorChanged += new EventHandler(MapToolsCursorChangedEventHandler);
				tool.ShiftCursorChanged += new EventHandler(MapToolsCursorChangedEventHandler);
			}
		}

		private void RemoveCurrentSelectMapToolPropertiesChangedEventListeners()
		{
			bool isGenericProperties = true;
			MapTool tool = this.CurrentTool; //attempt to get currently selected tools
			if (tool != null)
			{
				SelectMapTool smTool = tool as SelectMapTool;
				if (smTool != null)
				{
					//remove event handlers
					smTool.EditModeChanged -= new EventHandler(MapToolsEditModeChangedEventHandler);					
					smTool.EditableLayerFilterChanged -= new MapLayerFilterChangedEventHandler(MapToolsEditableLayerFilterChangedEventHandler);
					smTool.SelectionChanged -= new EventHandler(MapToolsSelectionChangedEventHandler);
					isGenericProperties = false;
				}
			}

			//handle generic properties
			if (isGenericProperties && _selectMapToolData != null && this.SelectMapToolProperties != null)
			{
				this.SelectMapToolProperties.EditModeChanged -= new EventHandler(MapToolsEditModeChangedEventHandler);
				this.SelectMapToolProperties.EditableLayerFilterChanged -= new MapLayerFilterChangedEventHandler(MapToolsEditableLayerFilterChangedEventHandler);
				this.SelectMapToolProperties.SelectionChanged -= new EventHandler(MapToolsSelectionChangedEventHandler);
			}
		}

		private void AddCurrentSelectMapToolPropertiesChangedEventListeners()
		{
			bool isGenericProperties = true;
			MapTool tool = this.CurrentTool; //attempt to get currently selected tools
			if (tool != null)
			{
				SelectMapTool smTool = tool as SelectMapTool;
				if (smTool != null)
				{
					//hookup event handlers
					smTool.EditModeChanged += new EventHandler(MapToolsEditModeChangedEventHandler);
					smTool.EditableLayerFilterChanged += new MapLayerFilterChangedEventHandler(MapToolsEditableLayerFilterChangedEventHandler);
					smTool.SelectionChanged += new EventHandler(MapToolsSelectionChangedEventHandler);
					isGenericProperties = false;
				}
			}

			//handle generic properties
			if (isGenericProperties && _selectMapToolData != null && this.SelectMapToolProperties != null)
			{
				this.SelectMapToolProperties.EditModeChanged += new EventHandler(MapToolsEditModeChangedEventHandler);
				this.SelectMapToolProperties.EditableLayerFilterChanged += new MapLayerFilterChangedEventHandler(MapToolsEditableLayerFilterChangedEventHandler);
				this.SelectMapToolProperties.SelectionChanged += new EventHandler(MapToolsSelectionChangedEventHandler);
			}
		}

		#region Control Event Handlers
		// map control handle has been created
		private void MapControlHandleCreatedEventHandler(object sender, EventArgs e)
		{
			// Add throws ArgumentException on a duplicate key, so the stock tools must be loaded
			// exactly once. This flag keeps a later HandleCreated from reloading them.
			if (!_bStockToolsLoaded)
			{
				//populate the mCollection with default mMapTools
				LoadStockTools();
				_bStockToolsLoaded = true;

				//Description: Handle the map control key eventArgs insted of letting the map tools handle them
				_featureViewerControl.KeyDown += new KeyEventHandler(MapToolsKeyDownEventHandler);
				_featureViewerControl.KeyUp += new KeyEventHandler(MapToolsKeyUpEventHandler);
				_featureViewerControl.MouseDown += new MouseEventHandler(MouseDownHandler);

				//Description: Handle Tool State transition events
				Used += new ToolUsedEventHandler(ToolUsed);
				Activated += new ToolActivatedEventHandler(ToolActivated);
			}
		}

		//user has issued a mouse down inside map window.
		private void MouseDownHandler(object sender, MouseEventArgs mea)
		{
			//guard against the mouse down case
			if (!_bToolInUse)
				if (mea.Button == MouseButtons.Left)
				{
					// While a tool is busy, no press switches the active tool; the press is still
					// passed on below if it matches the active button.
					if (_lbTool != null)
					{
						// Active is assigned on every press, even to the tool that is already
						// active. It detaches and reattaches that tool's handlers, so they never
						// pile up.
						Active = _lbTool;
						ActiveButtonTool = MouseButtons.Left;
					}
				}
				else if (mea.Button == MouseButtons.Middle)
				{
					if (_mbTool != null)
					{
						Active = _mbTool;
						ActiveButtonTool = MouseButtons.Middle;
					}
				}
				else if (_rbTool != null)
				{
					// Any button other than left or middle, including the extra X buttons,
					// switches to the right-button tool. ActiveButtonTool is recorded as Right,
					// though, so only a real right click is forwarded to it.
					Active = _rbTool;
					ActiveButtonTool = MouseButtons.Right;
				}

			// Only a press of the button that activated the current tool reaches it. For example,
			// a left press while the middle-button Pan is in use is not forwarded.
			if (_activetool != null && mea.Button == ActiveButtonTool)
				_activetool.OnMouseDown(sender, mea);
		}

		//a tool reported its usage state
		private void ToolUsed(object sender, ToolUsedEventArgs e)
		{
			// Start marks the tool as busy, so further presses do not swap tools mid-operation.
			// End and Cancel free it and hand control back to the left-button tool, so middle and
			// right tools stay active for one use only.
			if (e.ToolStatus == TeltaTro.Tools.ToolStatus.Start)
			{
				_bToolInUse = true;
			}
			else if ((e.ToolStatus == TeltaTro.Tools.ToolStatus.End) || (e.ToolStatus == TeltaTro.Tools.ToolStatus.Cancel))
			{
				_bToolInUse = false;

				if (LeftButtonTool != null)
					Active = LeftButtonTool;
			}
		}

		//user has picked a new tool
		private void ToolActivated(object sender, ToolActivatedEventArgs e)
		{
			// Any uncancelled button assignment raises Activated and lands here. Assigning the
			// middle or right tool therefore also clears the busy flag and makes the left-button
			// tool active again.
			_bToolInUse = false;

			if (LeftButtonTool != null)
				Active = LeftButtonTool;
		}

		//user pressed a key
		private void MapToolsKeyDownEventHandler(object sender, KeyEventArgs kea)
		{
			if (_activetool != null)
			{
				// Modifier state is read from Control.ModifierKeys, not from kea. Shift wins when
				// both Shift and Ctrl are held. KeyDown only switches to a modifier cursor; the
				// plain cursor comes back on KeyUp.
				bool isShift = ((Control.ModifierKeys & System.Windows.Forms.Keys.Shift) != 0);
				bool isCtrl = ((Control.ModifierKeys & System.Windows.Forms.Keys.Control) != 0);

				// shift key down
				if (isShift)
				{
					_featureViewerControl.Cursor = _activetool.ShiftCursor;
				}
					// ctrl key down
				else if (isCtrl)
				{
					_featureViewerControl.Cursor = _activetool.ControlCursor;
				}
			}
		}

		//user let an already pressed key go
		private void MapToolsKeyUpEventHandler(object sender, KeyEventArgs kea)
		{
			if (_activetool != null)
			{
				// After a release, whichever modifier is still held picks the cursor; with none
				// held, the tool's plain cursor returns.
				bool isShift = ((Control.ModifierKeys & System.Windows.Forms.Keys.Shift) != 0);
				bool isCtrl = ((Control.ModifierKeys & System.Windows.Forms.Keys.Control) != 0);

				// shift key down
				if (isShift)
				{
					_featureViewerControl.Cursor = _activetool.ShiftCursor;
				}
					// ctrl key down
				else if (isCtrl)
				{
					_featureViewerControl.Cursor = _activetool.ControlCursor;
				}
				else
				{
					_featureViewerControl.Cursor = _activetool.Cursor;
				}
			}
		}

		//tool changed its cursors
		private void MapToolsCursorChangedEventHandler(object sender, EventArgs ea)
		{
			// The sender is the tool whose cursor changed; which of its cursors is shown depends
			// on the modifier keys held right now.
			IMouseToolProperties tool = sender as IMouseToolProperties;
			if (tool != null)
			{
				bool isShift = ((Control.ModifierKeys & System.Windows.Forms.Keys.Shift) != 0);
				bool isCtrl = ((Control.ModifierKeys & System.Windows.Forms.Keys.Control) != 0);

				// shift key down
				if (isShift)
				{
					_featureViewerControl.Cursor = tool.ShiftCursor;
				}
					// ctrl key down
				else if (isCtrl)
				{
					_featureViewerControl.Cursor = tool.ControlCursor;
				}
					// default cursor
				else
				{
					_featureViewerControl.Cursor = tool.Cursor;
				}
			}
		}

		//tool changed its edit mode
		private void MapToolsEditModeChangedEventHandler(object sender, EventArgs ea)
		{
			ISelectMapToolProperties tool = sender as ISelectMapToolProperties;
			if (tool != null)
			{
				EditMode userEditMode = tool.EditMode;
				Map map = this.FeatureViewer as Map;
				// Only a Map viewer has a window to take the edit mode; other viewers ignore the
				// change.
				if (map != null)
					map.mObjWin.SetEditMode((TeltaTro.ToolsWrapper.eEditMode)userEditMode);
			}
		}

		//tool changed its editable layers
		private void MapToolsEditableLayerFilterChangedEventHandler(object sender, MapLayerFilterChangedEventArgs ea)
		{
			//notify mWrapper that the editable layer list has changed
			if (ea.SingleLayerChanged)
			{
				//possibly add or remove just one layer
				FeatureLayer fl = ea.MapLayer as FeatureLayer;
				if (fl == null)
					return;

				mGeoObjectVLayer vlayer = fl.GeoObjectViewLayer;
				if (vlayer == null)
					return;

				EditMode userEditMode = EditMode.None;
				Map map = this.FeatureViewer as Map;
				if (map != null)
					userEditMode = (TeltaTro.Tools.EditMode)map.mObjWin.GetEditMode();

				if (ea.AddingSingleLayer)
				{
					//add this vlayer to editable layer list
					if (ea.IncludeSingleLayer)
						//layer is editable, needs draw handles
						vlayer.DrawEditMode((TeltaTro.ToolsWrapper.eEditMode)userEditMode);
					else
						//layer is not editable, show objects as selected instead
						vlayer.DrawEditMode(TeltaTro.ToolsWrapper.eEditMode.MI_EM_NONE);
				}
				else
				{
					//remove this vlayer from editable layer list
					//layer is editable, needs draw handles
					if (ea.IncludeSingleLayer)
						vlayer.DrawEditMode((TeltaTro.ToolsWrapper.eEditMode)userEditMode);
					else
					{
						vlayer.DrawEditMode((TeltaTro.ToolsWrapper.eEditMode)userEditMode);
						vlayer.DrawEditMode(TeltaTro.ToolsWrapper.eEditMode.MI_EM_NONE);
					}
				}
			}
			else
			{
				//mass add or remove layers. Assume write access for all layers
				ISelectMapToolProperties tool = sender as ISelectMapToolProperties;
				if (tool != null)
				{
					EditMode userEditMode = tool.EditMode;
					// A bulk change replaces the window's whole editable-layer set with the layers
					// the filter passes on this map.
					IMapLayerFilter editableLayerFilter = tool.EditableLayerFilter;
					Map map = this.FeatureViewer as Map;
					if (map != null)
					{
						IViewLayerFilter itemsToProcess = new MapLayerFilterFactory.IxbemexViewLayerFilter(map, editableLayerFilter);
						map.mObjWin.SetEditLayers(itemsToProcess);
					}
				}
			}
		}

		//tool changed its selection
		private void MapToolsSelectionChangedEventHandler(object sender, EventArgs ea)
		{
			ISelectMapToolProperties tool = sender as ISelectMapToolProperties;
			if (tool != null)
			{
				Map map = this.FeatureViewer as Map;
				// Handles are drawn twice: first for the outgoing selection to clear them, then
				// for the new selection once it is active. Without a map, itemsToProcess stays
				// null and both draw calls are skipped.
				EditMode userEditMode = tool.EditMode;
				IMapLayerFilter editableLayerFilter = null;
				IViewLayerFilter itemsToProcess = null;
				if (map != null)
				{
					editableLayerFilter = tool.EditableLayerFilter;
					itemsToProcess = new MapLayerFilterFactory.IxbemexViewLayerFilter(map, editableLayerFilter);
					//clear current handles
					map.mObjWin.DrawEditMode((TeltaTro.ToolsWrapper.eEditMode)userEditMode, itemsToProcess);
				}

				Selection selection = tool.Selection; //new selection
				if (selection != null)
				{
					//set as active selection
					Session.Current.Selections.SetActiveSelection(selection);

					//turn on hanldes for active selection
					if (map != null)
						map.mObjWin.DrawEditMode((TeltaTro.ToolsWrapper.eEditMode)userEditMode, itemsToProcess);
				}
			}
		}
		#endregion

		#region Events
		/// <summary>Occurs before a map tool is activated</summary>
		public event ToolActivatingEventHandler Activating
		{
			add
			{
				_toolActivatingEvent += value;
			}
			remove
			{
				_toolActivatingEvent -= value;
			}
		}

		/// <summary>Occurs after a map tool has been activated</summary>
		public event ToolActivatedEventHandler Activated
		{
			add
			{
				_toolActivatedEvent += value;
			}
			remove
			{
				_toolActivatedEvent -= value;
			}
		}

		/// <summary>Occurs when a map tool is ending. EndTool can be cancelled.</summary>
		public event ToolEndingEventHandler Ending
		{
			add
			{
				_toolEndingEvent += value;
			}
			remove
			{
				_toolEndingEvent -= value;
			}
		}

		/// <summary>Occurs when distance is computed.</summary>
		public event DistanceComputedEventHandler DistanceComputed
		{
			add
			{
				_distanceComputedEvent += value;
			}
			remove
			{
				_distanceComputedEvent -= value;
			}
		}

		/// <summary>Occurs when a tool is used.</summary>
		public event ToolUsedEventHandler Used
		{
			add
			{
				_toolUsedEvent += value;
			}
			remove
			{
				_toolUsedEvent -= value;
			}
		}

		/// <summary>Occurs when a feature is being added to the Map.</summary>
		public event FeatureAddingEventHandler FeatureAdding
		{
			add
			{
				_featureAddingEvent += value;
			}
			remove
			{
				_featureAddingEvent -= value;
			}
		}

		/// <summary>Occurs when a feature has been added to the Map.</summary>
		public event FeatureAddedEventHandler FeatureAdded
		{
			add
			{
				_featureAddedEvent += value;
			}
			remove
			{
				_featureAddedEvent -= value;
			}
		}

		/// <summary>Occurs when a feature is being selected.</summary>
		public event FeatureSelectingEventHandler FeatureSelecting
		{
			add
			{
				_featureSelectingEvent += value;
			}
			remove
			{
				_featureSelectingEvent -= value;
			}
		}

		/// <summary>Occurs when a feature has been selected.</summary>
		public event FeatureSelectedEventHandler FeatureSelected
		{
			add
			{
				_featureSelectedEvent += value;
			}
			remove
			{
				_featureSelectedEvent -= value;
			}
		}

		/// <summary>Occurs when the cursor point is snapped to a selectable layer feature node.</summary>
		public event SnappedToNodeEventHandler SnappedToNode
		{
			add
			{
				_snappedToNodeEvent += value;
			}
			remove
			{
				_snappedToNodeEvent -= value;
			}
		}

		/// <summary>Occurs when the cursor point is unsnapped from the selectable layer feature node.</summary>
		public event UnsnappedFromNodeEventHandler UnsnappedFromNode
		{
			add
			{
				_unsnappedFromNodeEvent += value;
			}
			remove
			{
				_unsnappedFromNodeEvent -= value;
			}
		}

		/// <summary>Occurs when a feature is being changed.</summary>
		public event FeatureChangingEventHandler FeatureChanging
		{
			add
			{
				_featureChangingEvent += value;
			}
			remove
			{
				_featureChangingEvent -= value;
			}
		}

		/// <summary>Occurs when a feature has been changed.</summary>
		public event FeatureChangedEventHandler FeatureChanged
		{
			add
			{
				_featureChangedEvent += value;
			}
			remove
			{
				_featureChangedEvent -= value;
			}
		}

		/// <summary>Occurs when a label is being added to the Map.</summary>
		public event LabelAddingEventHandler LabelAdding
		{
			add
			{
				_labelAddingEvent += value;
			}
			remove
			{
				_labelAddingEvent -= value;
			}
		}

		/// <summary>Occurs when a label has been added to the Map.</summary>
		public event LabelAddedEventHandler LabelAdded
		{
			add
			{
				_labelAddedEvent += value;
			}
			remove
			{
				_labelAddedEvent -= value;
			}
		}

		/// <summary>Occurs when a feature node is being changed.</summary>
		public event NodeChangingEventHandler NodeChanging
		{
			add
			{
				_nodeChangingEvent += value;
			}
			remove
			{
				_nodeChangingEvent -= value;
			}
		}

		/// <summary>Occurs when a feature node has been changed.</summary>
		public event NodeChangedEventHandler NodeChanged
		{
			add
			{
				_nodeChangedEvent += value;
			}
			remove
			{
				_nodeChangedEvent -= value;
			}
		}
		#endregion

        #region Internal Event Handlers
        #region Window changed
        private void UpdateWindow(mWindow pWindow)
        {
            // Every tool gets the new native window and is told the view changed, so no tool keeps
            // the old window.
            foreach (MapTool tool in this)
            {
                tool.Window = pWindow;
                tool.OnViewChanged();
            }
        }

        private void MapHandleChanged(object objSender, HandleChangeEventArgs e)
        {
            UpdateWindow(e.Window);
        }
        #endregion
        #region Layer removed
        private void UpdateInsertionLayers(FeatureLayer layerRemoved)
        {
            foreach (MapTool tool in this)
            {
                //get addmaptool from collection of all maptools
                AddMapTool addMapTool = (tool as AddMapTool);
            }
        }
        #endregion

        #region FeatureLayer removed
        private void OnLayerRemoved(object sender, TeltaTro.Engine.CollectionEventArgs e)
        {
            FeatureLayer flRemoved = e.Item as FeatureLayer;

            if (flRemoved != null)
            {
                UpdateInsertionLayers(flRemoved);
            }
        }
        #endregion

        #region CoordSys Change
        // OnFeatureViewerCoordSysChanged
        private void OnCoordSysChanged(object sender, EventArgs e)
        {
            // A change of display coordinate system makes every tool refresh its view state.
            foreach (MapTool mtool in this)
            {
                mtool.OnViewChanged();
            }
        }
        #endregion
        #endregion

        #region Properties
        #region Data Editing Properties

        /// <summary>
        /// Gets or sets the mouse tool properies.
        /// </summary>
        public IMouseToolProperties MouseToolProperties
		{
			get
			{
				return _mouseToolProperties;
			}
			set
			{
				_mouseToolProperties = value;
			}
		}

		/// <summary>
		/// Gets or sets the map tool properies.
		/// </summary>
		public IMapToolProperties MapToolProperties
		{
			get
			{
				return _mapToolData.MapToolProperties;
			}
			set
			{
				_mapToolData.MapToolProperties = value;
			}
		}

		/// <summary>
		/// Gets or sets the selectable map tool properies.
		/// </summary>
		public ISelectMapToolProperties SelectMapToolProperties
		{
			get
			{
				return _selectMapToolData.SelectMapToolProperties;
			}
			set
			{
				_selectMapToolData.SelectMapToolProperties = value;
			}
		}

		/// <summary>
		/// Gets or sets the addable map tool properies.
		/// </summary>
		public IAddMapToolProperties AddMapToolProperties
		{
			get
			{
				return _addMapToolData.AddMapToolProperties;
			}
			set
			{
				_addMapToolData.AddMapToolProperties = value;
			}
		}
		#endregion

		#region Static Data Editing Properties

		/// <summary>Get the current mouse tool properties for the current viewer</summary>
		/// <param name="featureViewer">current map viewer</param>
		/// <returns>mouse tool properties for the current map viewer</returns>
		/// <exception cref="ArgumentNullException">if featureViewer is null</exception>
		public static IMouseToolProperties GetMouseToolProperties(FeatureViewer featureViewer)
		{
			IMouseToolProperties mouseToolProperties = null;

			if (featureViewer == null)
				throw new ArgumentNullException();

			// The default is created once per viewer and kept in its CustomProperties. Every
			// MapTools on the same viewer shares that instance and sees changes made to it. If the
			// stored value is of another type, the as cast yields null.
			if (!featureViewer.CustomProperties.Contains("TeltaTro.Tools.MapToolsDefault.MouseToolProperties"))
				featureViewer.CustomProperties["TeltaTro.Tools.MapToolsDefault.MouseToolProperties"] = MapTools.CreateDefaultMouseToolProperties();

			//get the property information
			mouseToolProperties = featureViewer.CustomProperties["TeltaTro.Tools.MapToolsDefault.MouseToolProperties"] as IMouseToolProperties;

			return mouseToolProperties;
		}
		
		/// <summary>Get the current map tool properties for the current viewer</summary>
		/// <param name="featureViewer">current map viewer</param>
		/// <returns>map tool properties for the current map viewer</returns>
		/// <exception cref="ArgumentNullException">if featureViewer is null</exception>
		public static IMapToolProperties GetMapToolProperties(FeatureViewer featureViewer)
		{
			IMapToolProperties mapToolProperties = null;

			if (featureViewer == null)
				throw new ArgumentNullException();

			if (!featureViewer.CustomProperties.Contains("TeltaTro.Tools.MapToolsDefault.MapToolProperties"))
				featureViewer.CustomProperties["TeltaTro.Tools.MapToolsDefault.MapToolProperties"] = MapTools.CreateDefaultMapToolProperties(featureViewer);

			//get the property information
			mapToolProperties = featureViewer.CustomProperties["TeltaTro.Tools.MapToolsDefault.MapToolProperties"] as IMapToolProperties;

			return mapToolProperties;
		}

		/// <summary>Get the current selectable map tool properties for the current viewer</summary>
		/// <param name="featureViewer">current map viewer</param>
		/// <returns>selectable map tool properties for the current map viewer</returns>
		/// <exception cref="ArgumentNullException">if featureViewer is null</exception>
		public static ISelectMapToolProperties GetSelectMapToolProperties(FeatureViewer featureViewer)
		{
			ISelectMapToolProperties selectMapToolProperties = null;

			if (featureViewer == null)
				throw new ArgumentNullException();

			// Same per-viewer caching as GetMouseToolProperties.
			if (!featureViewer.CustomProperties.Contains("TeltaTro.Tools.MapToolsDefault.SelectMapToolProperties"))
			{
				selectMapToolProperties = CreateDefaultSelectMapToolProperties(featureViewer);
				featureViewer.CustomProperties["TeltaTro.Tools.MapToolsDefault.SelectMapToolProperties"] = selectMapToolProperties;
			}
			else
				selectMapToolProperties = featureViewer.CustomProperties["TeltaTro.Tools.MapToolsDefault.SelectMapToolProperties"] as ISelectMapToolProperties;

			return selectMapToolProperties;
		}

		/// <summary>Get the current addable map tool properties for the current viewer</summary>
		/// <param name="featureViewer">current map viewer</param>
		/// <returns>addable map tool properties for the current map viewer</returns>
		/// <exception cref="ArgumentNullException">if featureViewer is null</exception>
		public static IAddMapToolProperties GetAddMapToolProperties(FeatureViewer featureViewer)
		{
			IAddMapToolProperties addMapToolProperties = null;

			if (featureViewer == null)
				throw new ArgumentNullException();

			if (!featureViewer.CustomProperties.Contains("TeltaTro.Tools.MapToolsDefault.AddMapToolProperties"))
				featureViewer.CustomProperties["TeltaTro.Tools.MapToolsDefault.AddMapToolProperties"] = CreateDefaultAddMapToolProperties(featureViewer);

			//get the property information
			addMapToolProperties = featureViewer.CustomProperties["TeltaTro.Tools.MapToolsDefault.AddMapToolProperties"] as IAddMapToolProperties;

			return addMapToolProperties;
		}
		#endregion
		#endregion
		#region Nested Classes

		private class ToolsEnumerator : IDictionaryEnumerator
		{
			private int _index;
			private MapTools _tools;

			public ToolsEnumerator(MapTools tools)
			{
				_tools = tools;
				_index = -1;
			}

			/// <summary>
			/// The enumerator walks by index and does not detect changes to the list. Adding or
			/// removing tools inside a foreach over this collection skips or repeats entries
			/// instead of throwing.
			/// </summary>
			public bool MoveNext()
			{
				_index++;
				return _index < _tools.Count;
			}

			public object Current
			{
				get
				{
					return _tools[_tools.GetKey(_index)];
				}
			}

			public void Reset()
			{
				_index = -1;
			}

			public DictionaryEntry Entry
			{
				get
				{
					return new DictionaryEntry(this.Key, this.Value);
				}
			}

			/// <summary>
			/// Key casts to string, so a tool added under a non-string key makes Key and Entry
			/// throw InvalidCastException.
			/// </summary>
			public object Key
			{
				get
				{
					return (string)_tools.GetKey(_index);
				}
			}

			public object Value
			{
				get
				{
					return _tools[_tools.GetKey(_index)];
				}
			}
		}


		internal class MapControlToolStatus : IToolStatus
		{
			/// <summary>
			/// Callback target for the native mToolStatus. Each callback becomes the matching
			/// MapTools event, carrying the last cursor position and modifier keys recorded by
			/// CurrentPosition.
			/// </summary>
			internal TeltaTro.ToolsWrapper.mToolStatus _mtoolstatus;
			internal MapTools _maptools;

			internal TeltaTro.Geometry.DPoint _currentMapCoord;
			internal TeltaTro.Geometry.DPoint _previousMapCoord;
			internal PointF _currentClientCoord;

			// Distance and Polyline
			internal List<DPoint> _startMapCoord = new List<TeltaTro.Geometry.DPoint>();
			internal List<PointF> _startClientCoord = new List<PointF>();
		
			internal bool _shiftKey;
            internal bool _ctrlKey;
            internal TeltaTro.DataAccessWrapper.mMIDataAccessEngine _mDAE;

			public MapControlToolStatus(MapTools maptools, TeltaTro.DataAccessWrapper.mMIDataAccessEngine mDAE)
			{
                _mDAE           = mDAE;
                _mtoolstatus    = new mToolStatus(this, _mDAE);
				_maptools		= maptools;
			}

			// Api that the map tool will call to notify that the tool has been started
			public virtual bool Start(TeltaTro.AllTypeWrapper.AllType alltype)
			{
				bool retValue = true;
				OnToolStart();
				
				return retValue;
			}
			
			// Api that the map tool will call to notify progress has been made on the tool. The parameter tells the current position logical position
			public virtual bool InProgress(TeltaTro.AllTypeWrapper.AllType alltype)
			{
				bool retValue = true;
				OnToolInProgress();
				
				return retValue;				
			}

			// Api that the map tool will call to notify that the tool is about to finish. The parameter tells the final logical position
			public virtual bool Finish(TeltaTro.AllTypeWrapper.AllType alltype)
			{
				// Fire event where client can cancel ending of tool.
				return OnToolEnding();
			}

			/// <summary>
			/// Returning false from any Finish overload is how an Ending handler's Cancel reaches
			/// the tool.
			/// </summary>
			public virtual bool Finish(TeltaTro.ToolsWrapper.mOperationMode mMode)
			{
				return OnToolEnding();
			}

			public virtual bool Finish(TeltaTro.SelectionWrapper.mKeyListSet mKeyListSet, TeltaTro.ToolsWrapper.SelectionType mSelType)
			{
				// Fire event where client can cancel ending of tool.
				return OnToolEnding();
			}
			
			// API that the mSelectMapTool will call to notify that the start position of
			// polyline or distance has been updated.
			public virtual void SelectedNodeUpdated()
			{
				OnStartPostionsComputed();
			}

			// Api that the map tool will call to notify that the tool is being completed. The parameter tells the final logical position
			public virtual bool Complete(TeltaTro.AllTypeWrapper.AllType alltype)
			{
				bool retValue = true;
				OnToolEnd();

				return retValue;
			}

			public virtual void Cancel(TeltaTro.AllTypeWrapper.AllType alltype)
			{
				OnToolCancel();
			}
			
			// Api that the mSelectMapTool and mAddMapTool will call to pass the cursor position on every mouse motion event. 
			// The parameter tells is the current screen position where:
			public void CurrentPosition(TeltaTro.Geometry.LPoint lpntClient, bool bShift, bool bCtrl)
			{
				_currentClientCoord = new PointF((float)lpntClient.x, (float)lpntClient.y);
				// The point is converted with the viewer's current display transform; positions
				// already stored are not updated by a later zoom or pan.
				_maptools.FeatureViewer.DisplayTransform.FromDisplay(_currentClientCoord, out _currentMapCoord);

				_shiftKey = bShift;
				_ctrlKey = bCtrl;
			}

			public virtual void CurrentPosition(TeltaTro.AllTypeWrapper.AllType alltypeLogicalPosition, ref TeltaTro.Geometry.LPoint lpntClient, bool bShift, bool bCtrl)
			{
				CurrentPosition(lpntClient, bShift, bCtrl);
			}

			public void SnappedToNode(TeltaTro.Geometry.LPoint lpntClient, bool bShift, bool bCtrl)
			{
				_currentClientCoord = new PointF((float)lpntClient.x, (float)lpntClient.y);
				// When SnappedLayerMapCoordinates is set, the map coordinate comes from the
				// snapped node itself rather than from the pixel position. This path needs the
				// viewer to be a Map, because _mapToolData.Map is used.
				if (_maptools.MapToolProperties.SnappedLayerMapCoordinates)
					_maptools._mapToolData.Map.mObjWin.GetSnappedLayerMapPoint(ref this._currentMapCoord);
				else
					_maptools.FeatureViewer.DisplayTransform.FromDisplay(_currentClientCoord, out _currentMapCoord);

				_shiftKey = bShift;
				_ctrlKey = bCtrl;

				// Fire event if the current point has changed. If it has not changed
				// (and the client has asked to be notified of it, then this method will
				// be propagated along the following mouse reports.
				if (_currentMapCoord != _previousMapCoord)
				{
					OnSnapToNode();
					_previousMapCoord = _currentMapCoord;
				}
			}

			// Api that the mSelectMapTool and mAddMapTool will call to pass the cursor position on every mouse motion event
			// when the cursor is snapped to node of nearby selectable layer feature.
			// The parameter tells is the current screen position where
			public virtual void SnappedToNodeStart(TeltaTro.AllTypeWrapper.AllType alltypeLogicalPosition, ref TeltaTro.Geometry.LPoint lpntClient, bool bShift, bool bCtrl)
			{
				SnappedToNode(lpntClient, bShift, bCtrl);
			}

			public virtual void SnappedToNodeComplete(TeltaTro.AllTypeWrapper.AllType alltypeLogicalPosition, ref TeltaTro.Geometry.LPoint lpntClient, bool bShift, bool bCtrl)
			{
				// Reset previous point to ensure OnSnapToNode is fired at first point during next snap
				_previousMapCoord = new DPoint(Double.MinValue, Double.MinValue);

				OnUnSnapFromNode();
			}

			private void OnSnapToNode()
			{
				if (_maptools._snappedToNodeEvent != null)
				{
					SnappedToNodeEventArgs args = new SnappedToNodeEventArgs(_maptools.Active, _maptools.ActiveButtonTool, _currentMapCoord, _currentClientCoord, _shiftKey, _ctrlKey);
					_maptools._snappedToNodeEvent(this, args);
				}
			}

			private void OnUnSnapFromNode()
			{
				if (_maptools._unsnappedFromNodeEvent != null)
				{
					UnsnappedFromNodeEventArgs args = new UnsnappedFromNodeEventArgs(_maptools.Active, _maptools.ActiveButtonTool, _currentMapCoord, _currentClientCoord, _shiftKey, _ctrlKey);
					_maptools._unsnappedFromNodeEvent(this, args);
				}
			}

			private void OnToolStart()
			{
				if (_maptools._toolUsedEvent != null)
				{
						ToolUsedEventArgs args = new ToolUsedEventArgs(_maptools.Active, _maptools.ActiveButtonTool, TeltaTro.Tools.ToolStatus.Start, _currentMapCoord, _currentClientCoord, _shiftKey, _ctrlKey);
						_maptools._toolUsedEvent(this, args);
				}
			}

			private void OnToolInProgress()
			{
				if (_maptools._toolUsedEvent != null)
				{	
						ToolUsedEventArgs args = new ToolUsedEventArgs(_maptools.Active, _maptools.ActiveButtonTool, TeltaTro.Tools.ToolStatus.InProgress, _currentMapCoord, _currentClientCoord, _shiftKey, _ctrlKey);
						_maptools._toolUsedEvent(this, args);
				}
			}

			private bool OnToolEnding()
			{
				bool retValue = true;

				if (_maptools._toolEndingEvent != null)
				{
						ToolEndingEventArgs args = new ToolEndingEventArgs(_maptools.Active, _maptools.ActiveButtonTool, _currentMapCoord, _currentClientCoord, _shiftKey, _ctrlKey);
						_maptools._toolEndingEvent(this, args);

						retValue = !args.Cancel;
				}
				return retValue;
			}
			
			private void OnToolEnd()
			{
				if (_maptools._toolUsedEvent != null)
				{
						ToolUsedEventArgs args = new ToolUsedEventArgs(_maptools.Active, _maptools.ActiveButtonTool, TeltaTro.Tools.ToolStatus.End, _currentMapCoord, _currentClientCoord, _shiftKey, _ctrlKey);
						_maptools._toolUsedEvent(this, args);
				}
			}
			private void OnStartPostionsComputed()
			{
				// Only a SelectPointMapTool tracks start nodes; with any other active tool the
				// lists are left as they are.
				if (_maptools._activetool is SelectPointMapTool)
				{
					DPoint selectedNode = ((SelectPointMapTool) _maptools._activetool).SelectMapToolData.GetSelectedNode();
					PointF currentClientPoint = new PointF(float.MinValue, float.MinValue);
					DPoint currentMapPoint = new TeltaTro.Geometry.DPoint(double.MinValue, double.MinValue);

					// The selected node is taken as a client (pixel) position and converted to map
					// coordinates below.
					currentClientPoint.X = (float)selectedNode.x;
					currentClientPoint.Y = (float)selectedNode.y;

					_maptools.FeatureViewer.DisplayTransform.FromDisplay(currentClientPoint, out currentMapPoint);

					//DeselectAll
					if(((SelectPointMapTool) _maptools._activetool).SelectMapToolData.GetIsDeselectedAllNodes())
					{
						// Deselect-all is handled before the select check. When both happen in one
						// update, the list ends up holding just the newly selected node.
						_startClientCoord.Clear();
						_startMapCoord.Clear();
					}
					//Select
					if(((SelectPointMapTool) _maptools._activetool).SelectMapToolData.GetIsSelectedNode())
					{
						//This is a unique point we always add/update it
						if(_startClientCoord.Contains(currentClientPoint))
							return;

						_startClientCoord.Add(currentClientPoint);
						_startMapCoord.Add(currentMapPoint);
					}
					//Deselect
					else
					{
						//This point was selected, so we deselect it i.e. remove it from the list
						if(_startClientCoord.Contains(currentClientPoint))
						{
							// The map point is removed first, using the index found in the client
							// list. If the client point went first, the second IndexOf would no
							// longer find it.
							_startMapCoord.RemoveAt(_startClientCoord.IndexOf(currentClientPoint));
							_startClientCoord.RemoveAt(_startClientCoord.IndexOf(currentClientPoint));
						}
					}					
				}
			}

			internal void OnDistanceComputed(TeltaTro.Geometry.DistanceType distanceType, TeltaTro.Geometry.DistanceUnit distanceUnit, double distance)
			{
				if (_maptools._distanceComputedEvent != null)
				{
						DistanceToolEventArgs args = new DistanceToolEventArgs(_maptools.Active, _maptools.ActiveButtonTool, _currentMapCoord, _currentClientCoord, _shiftKey, _ctrlKey, distanceType, distanceUnit, distance);
						_maptools._distanceComputedEvent(this, args);
				}
			}

			private void OnToolCancel()
			{
				// Distance points are cleared before Cancel is raised, so Cancel handlers see an
				// empty point list.
				if (_maptools._activetool is DistanceMapTool)
					((DistanceMapTool)_maptools._activetool).Points.Clear();

				if (_maptools._toolUsedEvent != null)
				{
						ToolUsedEventArgs args = new ToolUsedEventArgs(_maptools.Active, _maptools.ActiveButtonTool, TeltaTro.Tools.ToolStatus.Cancel, _currentMapCoord, _currentClientCoord, _shiftKey, _ctrlKey);
						_maptools._toolUsedEvent(this, args);
				}
			}
 
            internal bool OnLabelAdding(ref TeltaTro.Data.Feature feature, ref LabelProperties properties)
			{
				if (_maptools._labelAddingEvent != null)
				{
						LabelAddingEventArgs args = new LabelAddingEventArgs(_maptools.Active, _maptools.ActiveButtonTool, _currentMapCoord, _currentClientCoord, _shiftKey, _ctrlKey, feature, properties);
						_maptools._labelAddingEvent(this, args);
						// On Cancel this returns false and leaves feature and properties as passed
						// in. Otherwise a handler's replacements flow back to the caller through
						// the ref parameters.
						if (args.Cancel)
							return false;

						feature = args.Feature;
						properties = args.Properties;
				}
				return true;
			}

			internal void OnLabelAdded(TeltaTro.Data.Feature feature, LabelProperties properties)
			{
				if (_maptools._labelAddedEvent != null)
				{
						LabelAddedEventArgs args = new LabelAddedEventArgs(_maptools.Active, _maptools.ActiveButtonTool, _currentMapCoord, _currentClientCoord, _shiftKey, _ctrlKey, feature, properties);
						_maptools._labelAddedEvent(this, args);
				}
			}
		}

		internal class MapControlAddToolStatus : MapControlToolStatus
		{
			private TeltaTro.Styles.CompositeStyle _savedStyle;

			public MapControlAddToolStatus(MapTools maptools, TeltaTro.DataAccessWrapper.mMIDataAccessEngine mDAE) : base(maptools, mDAE)
			{
			}

			public override bool Finish(TeltaTro.AllTypeWrapper.AllType alltype)
			{
				// Ending handlers run first; FeatureAdding is raised only if none of them
				// cancelled.
				bool retValue = base.Finish(alltype);

				if (retValue)
				  retValue = OnFeatureAdding(alltype); // This function decides whether the tool will proceed to feature creation		
				
				return retValue;
			}
			
			
			public override bool Complete(TeltaTro.AllTypeWrapper.AllType alltype)
			{	
				// This function proceeds to feature creation if started in Finish method of this class
				bool retValue = base.Complete(alltype); 

				// base.Complete always returns true, so this branch runs on every completion.
				if (retValue)
				{	
					OnFeatureAdded(alltype);
					retValue = true;
				}

				return retValue;
			}

			private bool OnFeatureAdding(TeltaTro.AllTypeWrapper.AllType alltype)
			{
				bool retValue = true;
				
				// Cleared on every attempt, so a style saved for an earlier feature is never
				// restored onto the tool later.
				_savedStyle = null;
				
				if (_maptools._featureAddingEvent != null)
				{						
					FeatureGeometry mFeatureGeometry =  AllTypeToObject.GetFeatureGeometry(alltype);
					AddMapTool addMapTool = _maptools._activetool as AddMapTool;

					if (addMapTool != null)
					{
						// Handlers get a clone of the tool's style, so editing it on the args does
						// not touch the tool unless StyleAltered is set.
						FeatureAddingEventArgs args = new FeatureAddingEventArgs(_maptools.Active, _maptools.ActiveButtonTool, _currentMapCoord, _currentClientCoord, _shiftKey, _ctrlKey, mFeatureGeometry, (TeltaTro.Styles.CompositeStyle)addMapTool.CompositeStyle.Clone());						
						_maptools._featureAddingEvent(this, args);

						retValue = !(args.Cancel);

						if (retValue)
						{
							// The AllType is rebuilt around the handler's feature and coordinate
							// system and marked unowned.
							if (args.FeatureAltered)
								alltype.ResetAllType(args.Feature.GetInternal(), args.Feature.CoordSys.GetInternal(), TeltaTro.AllTypeWrapper.ALLTYPE_OWNERSHIP.ALLTYPE_OS_UNOWNED);

							if (args.StyleAltered)
							{
								// The original style is saved and the handler's style is applied
								// for this feature only; OnFeatureAdded puts the saved one back.
								_savedStyle = (TeltaTro.Styles.CompositeStyle)addMapTool.CompositeStyle.Clone();										
								addMapTool.CompositeStyle = args.CompositeStyle;
							}
						}
					}
				}
				return retValue;
			}

			private void OnFeatureAdded(TeltaTro.AllTypeWrapper.AllType alltype)
			{
				AddMapTool addMapTool = _maptools._activetool as AddMapTool;

				if (addMapTool != null)
				{					
					if (_maptools._featureAddedEvent != null)
					{						
						TeltaTro.Geometry.FeatureGeometry mFeatureGeometry =  TeltaTro.Engine.AllTypeToObject.GetFeatureGeometry(alltype);

						FeatureAddedEventArgs args = new FeatureAddedEventArgs(_maptools.Active, _maptools.ActiveButtonTool, _currentMapCoord, _currentClientCoord, _shiftKey, _ctrlKey, mFeatureGeometry, (TeltaTro.Styles.CompositeStyle)addMapTool.CompositeStyle.Clone());						
						_maptools._featureAddedEvent(this, args);
						
						_maptools._featureViewerControl.Invalidate();
					}

                    // The saved style is restored even when no FeatureAdded handler is attached.
                    if (_savedStyle != null)
                        addMapTool.CompositeStyle = _savedStyle;
				}
			}
		}

		internal class MapControlSelectToolStatus : MapControlToolStatus
		{
			private enum EventMode { None, FeatureSelecting, FeatureChanging, NodeChanging };
            private Selection _selection;
			private SelectionMode _selectionMode;

			private EventMode _eventMode;

			private FeatureChangeMode _featureChangeMode;
			private NodeChangeMode _nodeChangeMode;

            internal void Dispose()
            {
                if (_selection != null)
                {
                    _selection.Dispose();
                    _selection = null;
                }
            }

			public MapControlSelectToolStatus(MapTools maptools, TeltaTro.DataAccessWrapper.mMIDataAccessEngine mDAE) : base (maptools, mDAE)
			{
				_selection = null;
				_eventMode = EventMode.None;
			}

			public override bool Start(TeltaTro.AllTypeWrapper.AllType alltype)
			{
				// Resetting the mode on each start means Complete raises only the "changed" event
				// that matches this operation's Finish. A mode outside the handled ones leaves
				// None, and Complete raises nothing.
				_eventMode = EventMode.None;
				return base.Start(alltype);
			}		

			public override bool Finish(TeltaTro.SelectionWrapper.mKeyListSet mKeyListSet, TeltaTro.ToolsWrapper.SelectionType mSelType)
			{
                bool ignoreChangingFeature = false;

                // The previous selection is released before a new one is taken. _selection stays
                // alive after Finish because FeatureSelected reuses it; it is freed at the next
                // Finish or in Dispose.
                if (_selection != null)
                {
                    if (mSelType == SelectionType.SELECTION_TYPE_SELECT_ALL)
                        TeltaTro.Engine.Session.Current.Selections.DefaultSelection.Clear();
                    else if (mSelType == SelectionType.SELECTION_TYPE_SELECT_REGION)
                    {
                        // For a region selection: if the default selection holds exactly one
                        // feature of the table of the new selection's first row, that first row is
                        // removed from the default selection after the event below. The temporary
                        // Selection is disposed right away.
                        Selection selection = new Selection(mKeyListSet);
                        if (selection != null && selection.Count > 0)
                        {
                            IResultSetFeatureCollection array = TeltaTro.Engine.Session.Current.Selections.DefaultSelection[selection[0].BaseTable];
                            if (array != null && array.Count == 1)
                                ignoreChangingFeature = true;
                        }
                        selection.Dispose();
                        selection = null;
                    }
                    _selection.Dispose();
                    _selection = null;
                }
          
				_selection = new Selection(mKeyListSet);
				_selectionMode = (SelectionMode)mSelType;
				bool retValue = base.Finish(mKeyListSet, mSelType);
				if (retValue)
				{
					retValue = OnFeatureSelecting();
					_eventMode = EventMode.FeatureSelecting;
				}

                if (ignoreChangingFeature && _selection != null && _selection.Count > 0)
                    TeltaTro.Engine.Session.Current.Selections.DefaultSelection.Remove(_selection[0]);

				return retValue;
			}

			public override bool Finish(TeltaTro.ToolsWrapper.mOperationMode mode)
			{
				bool retValue = base.Finish(mode);

				if (retValue)
				{				
					switch (mode)
					{
						case mOperationMode.OP_MODE_MOVE:
						case mOperationMode.OP_MODE_RESIZE:
						case mOperationMode.OP_MODE_ROTATE:
						case mOperationMode.OP_MODE_DELETE:
							retValue = OnFeatureChanging(mode);
							_eventMode = EventMode.FeatureChanging;			
						break;

						case mOperationMode.OP_MODE_NODE_MOVE:
						case mOperationMode.OP_MODE_NODE_ADD:
						case mOperationMode.OP_MODE_NODE_DELETE:
							retValue = OnNodeChanging(mode);
							_eventMode = EventMode.NodeChanging;
						break;          
					}
				}
				return retValue;
			}
			
			public override bool Complete(TeltaTro.AllTypeWrapper.AllType alltype)
			{
				bool retValue = base.Complete(alltype);

				if (retValue)
				{
					if (_eventMode == EventMode.FeatureSelecting)
						OnFeatureSelected();
					else if (_eventMode == EventMode.FeatureChanging)						
						OnFeatureChanged();
					else if (_eventMode == EventMode.NodeChanging)						
						OnNodeChanged();

					retValue = true;
				}
				return retValue;
			}

			private bool OnFeatureSelecting()
			{
				bool retValue = true;

				// Selecting and selected events are raised only while a SelectMapTool is active.
				if (_maptools._featureSelectingEvent != null  && (_maptools._activetool is SelectMapTool))
				{					
					 FeatureSelectingEventArgs args = new FeatureSelectingEventArgs(_maptools.Active, _maptools.ActiveButtonTool, _currentMapCoord, _currentClientCoord, _shiftKey, _ctrlKey, _selection, _selectionMode);
					_maptools._featureSelectingEvent(this, args);
					retValue = !(args.Cancel);
				}
				return (retValue);
			}

			private void OnFeatureSelected()
			{
                // this forces a window update even if there are no visible animation layers.
                if (_maptools._featureViewerControl != null && _maptools._featureViewerControl.Viewer is TeltaTro.Mapping.Map)
                {
                    Mapping.Map map = _maptools._featureViewerControl.Viewer as Mapping.Map;
                    if ( map.HasVisibleAnimationLayers() )
                        map.Invalidate(true);
                }

				if (_maptools._featureSelectedEvent != null  && (_maptools._activetool is SelectMapTool))
				{
					FeatureSelectedEventArgs args = new FeatureSelectedEventArgs(_maptools.Active, _maptools.ActiveButtonTool, _currentMapCoord, _currentClientCoord, _shiftKey, _ctrlKey, _selection, _selectionMode);
					_maptools._featureSelectedEvent(this, args);
				}
			}

			private bool OnFeatureChanging(TeltaTro.ToolsWrapper.mOperationMode mode)
			{
				bool retValue = true;
				_featureChangeMode = GetFeatureChangeMode(mode);

				if (_maptools._featureChangingEvent != null)
				{
					FeatureChangingEventArgs args = new FeatureChangingEventArgs(_maptools.Active, _maptools.ActiveButtonTool, _currentMapCoord, _currentClientCoord, _shiftKey, _ctrlKey, _featureChangeMode);
					_maptools._featureChangingEvent(this, args);
					retValue = !(args.Cancel);
				}
				return retValue;
			}
			
			private void OnFeatureChanged()
			{
				if (_maptools._featureChangedEvent != null)
				{
					FeatureChangedEventArgs args = new FeatureChangedEventArgs(_maptools.Active, _maptools.ActiveButtonTool, _currentMapCoord, _currentClientCoord, _shiftKey, _ctrlKey, _featureChangeMode);
					_maptools._featureChangedEvent(this, args);
				}
			}

			private FeatureChangeMode GetFeatureChangeMode(mOperationMode mode)
			{
				// Only the four feature modes map; anything else throws ArgumentException. Finish
				// calls this only for those four.
				if (mode == mOperationMode.OP_MODE_MOVE)				
					return FeatureChangeMode.Move;

				else if (mode == mOperationMode.OP_MODE_RESIZE)				
					return FeatureChangeMode.Resize;

				else if (mode == mOperationMode.OP_MODE_ROTATE)				
					return FeatureChangeMode.Rotate;

				else if (mode == mOperationMode.OP_MODE_DELETE)				
					return FeatureChangeMode.Delete;

				else
					throw new ArgumentException();
			}

			private bool OnNodeChanging(mOperationMode mode)
			{
				bool retValue = true;
				_nodeChangeMode = GetNodeChangeMode(mode);

				if (_maptools._nodeChangingEvent != null)
				{
					// Node events carry the tracked start nodes as well as the cursor position.
					NodeChangingEventArgs args = new NodeChangingEventArgs(_maptools.Active, _maptools.ActiveButtonTool, _currentMapCoord, _currentClientCoord, _startMapCoord, _startClientCoord, _shiftKey, _ctrlKey, _nodeChangeMode);
					_maptools._nodeChangingEvent(this, args);
					retValue = !(args.Cancel);
				}
				return retValue;
			}
		
			private void OnNodeChanged()
			{
				if (_maptools._nodeChangedEvent != null)
				{
					NodeChangedEventArgs args = new NodeChangedEventArgs(_maptools.Active, _maptools.ActiveButtonTool, _currentMapCoord, _currentClientCoord, _startMapCoord, _startClientCoord, _shiftKey, _ctrlKey, _nodeChangeMode);
					_maptools._nodeChangedEvent(this, args);
					UpdateMoveNodes();
				}
			}

			/// <summary>
			/// Assumes the active tool is a SelectPointMapTool; with any other active tool the
			/// casts throw InvalidCastException. This runs only when a NodeChanged handler is
			/// attached, because it is called from inside that check.
			/// </summary>
			private void UpdateMoveNodes()
			{
				//Update nodes if mode is movenode only
				if (((SelectPointMapTool) _maptools._activetool).SelectMapToolData.GetIsDeletedNode())
				{
					// After a node delete the tracked nodes no longer match the feature, so both
					// lists are emptied and the delete and select flags are reset for the next
					// operation.
					_startClientCoord.Clear();
					_startMapCoord.Clear();
					((SelectPointMapTool) _maptools._activetool).SelectMapToolData.SetIsDeletedNode(false);
					((SelectPointMapTool) _maptools._activetool).SelectMapToolData.SetIsSelectedNode(false);
				}
				else
				{
					// Every tracked node is shifted by the screen offset the selected node moved.
					// Example: selected node at client (100, 50), cursor now at (110, 45), so dx =
					// 10 and dy = -5, and a tracked node at (20, 30) becomes (30, 25).
					DPoint selectedNode = ((SelectPointMapTool) _maptools._activetool).SelectMapToolData.GetSelectedNode();
					float dx = _currentClientCoord.X - (float)selectedNode.x;
					float dy = _currentClientCoord.Y - (float)selectedNode.y;
				
					// Move all nodes by amount we have moved selected node
					_startMapCoord.Clear();
					for(int i=0; i < _startClientCoord.Count; i++)
					{
						PointF currentClientPoint = new PointF(float.MinValue, float.MinValue);
						TeltaTro.Geometry.DPoint currentMapPoint = new TeltaTro.Geometry.DPoint(double.MinValue, double.MinValue);

						currentClientPoint.X = _startClientCoord[i].X + dx;
						currentClientPoint.Y = _startClientCoord[i].Y + dy;

					    _maptools.FeatureViewer.DisplayTransform.FromDisplay(currentClientPoint, out currentMapPoint);					   

						// RemoveAt then Insert at the same index replaces the client point in
						// place, keeping both lists aligned.
						_startClientCoord.RemoveAt(i);
						_startClientCoord.Insert(i, currentClientPoint);

						_startMapCoord.Insert(i, currentMapPoint);
					}
				}
			}

			private NodeChangeMode GetNodeChangeMode(mOperationMode mode)
			{
				if (mode == mOperationMode.OP_MODE_NODE_MOVE)				
					return NodeChangeMode.Move;

				else if (mode == mOperationMode.OP_MODE_NODE_ADD)				
					return NodeChangeMode.Add;

				else if (mode == mOperationMode.OP_MODE_NODE_DELETE)				
					return NodeChangeMode.Delete;

				else
					throw new ArgumentException();
			}
		}
		#endregion
	}
	#endregion
}
