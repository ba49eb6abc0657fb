/*
 * Hosts a tree of a map's layers, feature style modifiers, label sources and label modifiers above
 * a tab control of properties editors, with a toolbar and a context menu for adding, removing,
 * reordering and renaming them. Hashtables keyed by System.Type hold the node helpers, properties
 * control lists, context menu lists and Add menu lists; lookups try the object's exact runtime
 * type first and then fall back to a broader bucket. Assigning Map attaches collection and map
 * event handlers and builds the tree, and collection changes made elsewhere are coalesced by a 250
 * ms timer that rebuilds the tree and reselects a remembered object. Edits made through the
 * control set _bSuppressHandlers while they change the model collection and the tree nodes
 * themselves, so their own collection events do not schedule another rebuild. Feature layer icons
 * come from per-layer or per-table images, predominant-geometry icons, or thumbnails drawn from
 * each table's first non-null style.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using System.Resources;
using System.Data.Common;
using System.Collections.Generic;
using System.Threading;

using TeltaTro.Data;
using TeltaTro.Engine;
using TeltaTro.Geometry;
using TeltaTro.Mapping;
using TeltaTro.Mapping.Thematics;
using TeltaTro.Persistence;
using TeltaTro.Styles;
using TeltaTro.Tools;
using TeltaTro.Windows.Dialogs;

namespace TeltaTro.Windows.Controls
{
    /// <summary>
    /// Summary description for LayerControl.
    /// </summary>
    public class LayerControl : System.Windows.Forms.UserControl
    {
        //*********************************
        // ENUMS AND SUCH
        // Layer Control Image Numbering
        // for drawing layer icons
        public enum LayerControlImage
        {
            /// <summary>
            /// Each value equals the position at which LoadImageLists adds the matching bitmap, so
            /// the values serve directly as image list indices; inserting a bitmap in that method
            /// shifts every later index and these values must follow.
            /// </summary>
            MapImageNumber = 0,
            MapLayerImageNumber = 1,
            GroupLayerImageNumber = 2,
            LabelLayerImageNumber = 3,
            LabelSourceImageNumber = 4,
            LabelModifierImageNumber = 5,
            RangedThemeImageNumber = 6,
            IndividualValueThemeImageNumber = 7,
            PieThemeImageNumber = 8,
            BarThemeImageNumber = 9,
            GraduatedSymbolThemeImageNumber = 10,
            DotDensityThemeImageNumber = 11,
            PointLayerImageNumber = 12,
            LineLayerImageNumber = 13,
            RegionLayerImageNumber = 14,
            RasterLayerImageNumber = 15,
            TextLayerImageNumber = 16,
            StyleOverrideImageNumber = 17,
            GraticuleLayerImageNumber = 18,
        }

        /// <summary>
        /// Various layer control menu items that may be removed.
        /// </summary>
        public enum LayerControlMenuItem
        {
            /// <summary>
            /// GetMenuItem maps each of these values to one shared menu item field; within this
            /// file the values serve only as switch keys, so their numbers carry no index meaning.
            /// </summary>
            AddLabelTheme = 0,
            AddStyleOverride = 1,
            AddTheme = 2,
            ClearMap = 3,
            DuplicateStyleOverride = 4,
            InsertGroupLayer = 5,
            InsertGroupLayerIntoGroup = 6,
            InsertLabelLayer = 7,
            InsertLabelLayerIntoGroup = 8,
            InsertLayers = 9,
            InsertLayersIntoGroup = 10,
            InsertLayersToBeLabeled = 11,
            MoveDown = 12,
            MoveUp = 13,
            OpenTables = 14,
            Remove = 15,
            Rename = 16,
            ViewEntireLayer = 17,
            ViewEntireMap = 18,
            MakeThisTheOnlySelectableLayer = 19,
            InsertGraticuleLayer = 20,
            ExportSelectedLayerThemeStyle = 21,
            ImportSelectedLayerStyle = 22,
        }
        /// <summary>
        /// Imagetype.  For feature layers, the LayerControl may display the same image
        /// for all layers, may represent the feature layer's predominant geometric type,
        /// or may use sample renders to show the actual style.
        /// </summary>
        public enum ImageType
        {
            /// <summary>
            /// Feature layers are drawn with the same image
            /// </summary>
            Plain = 0,
            /// <summary>
            /// Feature layers are drawn with an image
            /// that represents the table's Predominant Geometry type
            /// </summary>
            PredominantGeometry = 1,
            /// <summary>
            /// Feature layers are drawn with a sample image
            /// </summary>
            Sample = 2,
        }
        /// <summary>
        /// Define when to automatically remove label sources.
        /// </summary>
        public enum LabelRemoval
        {
            /// <summary>
            /// Do not automatically remove label sources.
            /// </summary>
            Never = 0,
            /// <summary>
            /// Automatically remove label sources when the associated table is
            /// removed, without any input from the end user.
            /// </summary>
            Always = 1,
            /// <summary>
            /// Ask the end user whether to remove the related
            /// label source when a table is removed.
            /// </summary>
            Prompt = 2,
        };
        //*********************************
        // MEMBERS
        private TeltaTro.Mapping.Map _map;
        /// <summary>
        /// Optional second map; when set, the view-entire commands apply the same view to it,
        /// finding its layers by alias, and each properties control receives it as OriginalMap.
        /// </summary>
        private TeltaTro.Mapping.Map _originalMap;
        /// <summary>
        /// Handed to each properties control as Tools before its Setup runs; assigning the Tools
        /// property also repopulates the tabs so the current controls get the new value.
        /// </summary>
        private MapTools _mapTools;
        /// <summary>
        /// The current map's Layers collection, cached when Map is assigned and set to null when
        /// Map is cleared; BuildTree starts from it and PerformUpOrDown uses it as the parent of
        /// top-level nodes.
        /// </summary>
        private TeltaTro.Mapping.Layers _layers;
        /// <summary>
        /// Static, so shared by every LayerControl; the GetNextName overloads raise it with
        /// Interlocked.Increment and append the result, which keeps generated names and aliases
        /// distinct across instances.
        /// </summary>
        private static int _counter = 0;
        /// <summary>
        /// Created on the first call to ChooseTables that finds more than one table, configured for
        /// multiple selection, and reused for later choices with a new title and item list.
        /// </summary>
        private TeltaTro.Windows.Dialogs.ListDlg _listDlg = null;
        /// <summary>
        /// Set while the control itself changes a model collection, so the collection event
        /// handlers neither detach handlers nor schedule a rebuild for a change whose tree nodes
        /// the control updates itself; the code resets it after each such change.
        /// </summary>
        private bool _bSuppressHandlers;
        /// <summary>
        /// Guards AfterCheck against reacting to its own write when it forces the map node back to
        /// checked.
        /// </summary>
        private bool _bSuppressCheckEvents;
        /// <summary>
        /// When true the map is the single root node with every layer beneath it; when false the
        /// top-level layers become the root nodes and Nodes[0] is a layer.
        /// </summary>
        private bool _bShowMapNode = true;
        // Imagetype for drawing feature layers
        private ImageType _imageType = ImageType.Sample;
        // Label source removal when the associated table is removed.
        private LabelRemoval _labelRemoval = LabelRemoval.Prompt;
        // For feature layer symbol samples
        private double _maxSymbolSamplePointSize = 18.0f;
        /// <summary>
        /// When false, PopulateContextMenu empties the context menu instead of filling it, and
        /// MouseDown does not mark a right click as pending.
        /// </summary>
        private bool _bShowContextMenu = true;
        /// <summary>
        /// PerformRemove shows its Yes/No prompt only when this is true and the object's helper
        /// also reports IsRemovalConfirmed.
        /// </summary>
        private bool _bConfirmRemoval = true;
        /// <summary>
        /// When false PopulateMenu leaves the Rename item out and F2 in KeyDown starts no edit.
        /// </summary>
        private bool _bAllowRenaming = true;
        /// <summary>
        /// When true, a new group layer or style override starts label editing as soon as its node
        /// is selected.
        /// </summary>
        private bool _bEditNameAfterInsertingLayer = true;
        /// <summary>
        /// Gates HandleMapViewChangedEvent; Dispose turns it off, and MenuItemViewEntireMap_Click
        /// selects the map node itself when it is off.
        /// </summary>
        private bool _bUpdateWhenMapViewChanges = true;
        /// <summary>
        /// Controls both whether collection handlers are attached (BuildTree, the insert paths) and
        /// whether attached ones react; when false, the control's own edits call RefreshLayerTree
        /// directly instead of waiting for events.
        /// </summary>
        private bool _bUpdateWhenCollectionChanges = true;
        /// <summary>
        /// Gates MapNameChangedEvent, which copies the map's new name into the root node text.
        /// </summary>
        private bool _bUpdateWhenNameChanges = true;
        // dictionary to keep track of PropertiesControls per datatype - initialized with standard controls
        private Hashtable _htPropertiesControls = new Hashtable();
        // dictionary to keep track of MenuItems per datatype - initialized with standard menus
        private Hashtable _htMenuItems = new Hashtable();
        // dictionary to keep track of AddMenuItems per datatype - initialized with standard menus
        private Hashtable _htAddMenuItems = new Hashtable();
        // dictionary to keep track of various NodeHelpers per datatype
        private Hashtable _htNodeHelpers = new Hashtable();
        // dictionary to keep track of layer and table images
        private Hashtable _htLayerImages = new Hashtable();
        /// <summary>
        /// Table alias to image list index, filled by SetTableImage, including thumbnails from
        /// RenderThumbnail, so a table whose thumbnail is stored is not drawn again; _htLayerImages
        /// above does the same keyed by layer alias.
        /// </summary>
        private Hashtable _htTableImages = new Hashtable();
        // helper objects - one for each supported type of layer
        private MapNodeHelper _mapHelper = new MapNodeHelper();
        private MapLayerNodeHelper _mapLayerHelper = new MapLayerNodeHelper();
        private GroupLayerNodeHelper _groupLayerHelper = new GroupLayerNodeHelper();
        private LabelLayerNodeHelper _labelLayerHelper = new LabelLayerNodeHelper();
        private LabelSourceNodeHelper _labelSourceHelper = new LabelSourceNodeHelper();
        private LabelModifierNodeHelper _labelModifierHelper = new LabelModifierNodeHelper();
        private LabelThemeNodeHelper _labelThemeHelper = new LabelThemeNodeHelper();
        private FeatureStyleModifierNodeHelper _featureStyleModifierHelper = new FeatureStyleModifierNodeHelper();
        private RangedThemeNodeHelper _rangedThemeHelper = new RangedThemeNodeHelper();
        private IndividualValueThemeNodeHelper _individualThemeHelper = new IndividualValueThemeNodeHelper();
        private DotDensityThemeNodeHelper _dotDensityThemeHelper = new DotDensityThemeNodeHelper();
        private PieThemeNodeHelper _pieThemeHelper = new PieThemeNodeHelper();
        private BarThemeNodeHelper _barThemeHelper = new BarThemeNodeHelper();
        private GradSymbolThemeNodeHelper _gradSymbolThemeHelper = new GradSymbolThemeNodeHelper();
        private GraticuleLayerNodeHelper _graticuleLayerHelper = new GraticuleLayerNodeHelper();
        /// <summary>
        /// Set around each programmatic tab rebuild in this file so RefreshTab, which runs from the
        /// tab control's SelectedIndexChanged, does not set up a control a second time while the
        /// tabs are being replaced.
        /// </summary>
        private bool _bRepopulatingTabControl = false;
        /// <summary>
        /// Set during PerformUpOrDown so the selection changes it makes do not rebuild the
        /// properties tabs for the same object.
        /// </summary>
        private bool _bSuppressTabPopulation = false;

        // Event handlers attached to the map and its collections
        private EventHandler _nameChangeHandler;
        /// <summary>
        /// Created in Setup and attached to each properties control's SettingChanged by
        /// PopulateTabControls; it re-reads the selected object's Enabled flag into its check box.
        /// </summary>
        private EventHandler _settingChangeHandler;
        /// <summary>
        /// Created when a map is first assigned and reused for later maps; the same instance is
        /// removed from the old map when Map changes and from the current map on Dispose.
        /// </summary>
        private ViewChangedEventHandler _viewChangeHandler;
        /// <summary>
        /// One shared handler per event kind, attached to every layers, modifier and label source
        /// collection the tree covers; the ClearHandlers methods detach them using these same
        /// instances.
        /// </summary>
        private CollectionEventHandler _collectionAddedHandler;
        private CollectionEventHandler _collectionMovedHandler;
        private CollectionEventHandler _collectionRemovedHandler;
        private CollectionEventHandler _collectionRemovedAllHandler;

        // Cursors to use while in LayerControl
        private Cursor _nextCursor;
        /// <summary>
        /// Drag cursors loaded from resources in Setup; DragOver picks one of them into _nextCursor
        /// and GiveFeedback shows it.
        /// </summary>
        private Cursor _cursorDragUp;
        private Cursor _cursorDragDown;
        private Cursor _cursorDragInto;
        private Cursor _cursorAdd;

        /// <summary>
        /// Static, loaded on the first GetResources call and shared by every LayerControl.
        /// </summary>
        private static TeltaTro.Windows.Resources _resources;
        /// <summary>
        /// Context menu of the tree view; PopulateContextMenu refills it for the node it targets
        /// each time.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuRightClick;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Debounce timer with a 250 ms interval that the tick handler stops on its first tick;
        /// while it is enabled AfterSelect skips tab and menu population and
        /// HandleMapViewChangedEvent does nothing.
        /// </summary>
        private System.Windows.Forms.Timer timerRebuild;

        // for samples
        private Pen _borderPen = new Pen(Color.White, 1.0f);
        // Needed to defer label source "removal" to avoid system exception.
        bool _bPendingRightClick = false;
        /// <summary>
        /// Tree tooltip; MouseMove sets its text from the hovered node's helper.
        /// </summary>
        System.Windows.Forms.ToolTip _toolTip;
        /// <summary>
        /// Object to reselect after a timer-driven rebuild; a later schedule call with null keeps
        /// the earlier value, and each tick clears it.
        /// </summary>
        object _scheduledObjectToSelect = null;
        /// <summary>
        /// Set by the SelectedObject setter while a rebuild is pending; the next tick uses it in
        /// preference to the scheduled object so a caller's choice is not lost to the rebuild.
        /// </summary>
        object _overrideObjectToSelect = null;
        // Needed for context menus
        private TreeNode _nodeUserClicked;
        private TreeNode _pendingSelectedNode = null; // use with contextMenu since right click does not change the selected node
        /// <summary>
        /// Tag captured when label editing starts; AfterLabelEdit renames this object through its
        /// helper rather than reading the tag of the edited node.
        /// </summary>
        object _objectToRename = null;
        /// <summary>
        /// Shown by DragOver when the target item sits at the same index as the dragged one.
        /// </summary>
        private System.Windows.Forms.Cursor _cursorDragStart = null;
        /// <summary>
        /// Set by ScheduleLayerTreeRefresh and consumed by the tick handler, so a tick with no
        /// request pending rebuilds nothing.
        /// </summary>
        private bool _bRefreshNeeded = false;

        // Context Menu Items for user interaction
        private System.Windows.Forms.ToolStripMenuItem menuItemMoveUp;
        private System.Windows.Forms.ToolStripMenuItem menuItemMoveDown;
        private System.Windows.Forms.ToolStripMenuItem menuItemRemove;
        private System.Windows.Forms.ToolStripMenuItem _menuItemOpenTable;
        private System.Windows.Forms.ToolStripMenuItem _menuItemInsertLayer;
        private System.Windows.Forms.ToolStripMenuItem _menuItemInsertGroupLayer;
        private System.Windows.Forms.ToolStripMenuItem _menuItemInsertLabelLayer;
        private System.Windows.Forms.ToolStripMenuItem _menuItemInsertLayerIntoGroup;
        private System.Windows.Forms.ToolStripMenuItem _menuItemInsertGroupLayerIntoGroup;
        private System.Windows.Forms.ToolStripMenuItem _menuItemInsertLabelLayerIntoGroup;
        private System.Windows.Forms.ToolStripMenuItem _menuItemInsertStyleOverride;
        private System.Windows.Forms.ToolStripMenuItem _menuItemDuplicateStyleOverride;
        private System.Windows.Forms.ToolStripMenuItem _menuItemInsertLayerToBeLabeled;
        private System.Windows.Forms.ToolStripMenuItem _menuItemInsertTheme;
        private System.Windows.Forms.ToolStripMenuItem _menuItemInsertLabelTheme;
        private System.Windows.Forms.ToolStripMenuItem _menuItemRename;
        private System.Windows.Forms.ToolStripMenuItem _menuItemRemoveAll;
        private System.Windows.Forms.ToolStripMenuItem _menuItemViewEntireLayer;
        private System.Windows.Forms.ToolStripMenuItem _menuItemViewEntireMap;
        private System.Windows.Forms.ToolStripMenuItem _menuItemMakeThisTheOnlySelectableLayer;
        private System.Windows.Forms.ToolStripMenuItem _menuItemExportSelectedLayerThemeStyle;
        private System.Windows.Forms.ToolStripMenuItem _menuItemImportSelectedLayerThemeStyle;
        private System.Windows.Forms.ToolStripMenuItem _menuItemInsertGraticuleLayer;
        
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Panel panelGap;

        /// <summary>
        /// Shows the PropertiesUserControl list chosen for the selected node's type, one tab per
        /// control.
        /// </summary>
        private PropertiesTabControl propertiesTabControl;
        /// <summary>
        /// Built lazily by DefaultOverrideStyle; CreateStyleOverride clones it rather than using it
        /// directly.
        /// </summary>
        private CompositeStyle _defaultOverrideStyle = null;

        /// <summary>
        /// The layer tree; each node's Tag holds the map object it stands for, and most handlers
        /// work from Tag rather than node text.
        /// </summary>
        private TeltaTro.Windows.Controls.TreeView treeViewLayerList;

        // Data swapping
        private FeatureRenderer _fr;
        private MapExport _mapexport;
        private CoordSys _csys;
        
        // items for touch labels and overlap forms
        private Map _mapHolder = null;

        // save delShortCut and restore after edit
        private System.Windows.Forms.Keys _delShortcut = Keys.None;
        // for DragOver scrolling
        private bool _bEnableDragAutoScroll = false;
        /// <summary>
        /// Time of the last drag auto scroll; DragOver scrolls again only once more than 0.2
        /// seconds have passed since this.
        /// </summary>
        private DateTime _latestAutoScroll = DateTime.Now;
        // pending modifications to make when dialog is dismissed.
        private List<PropertiesUserControl> _pendingChangeControls = new List<PropertiesUserControl>();
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripSplitButton toolStripSplitButtonAdd;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButtonRemove;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripButtonUp;
        private System.Windows.Forms.ToolStripButton toolStripButtonDown;
        // default value - F10 | Ctrl
        private System.Windows.Forms.Keys _AddMenuKeys = System.Windows.Forms.Keys.F10 | System.Windows.Forms.Keys.Control;
        // helpers for replacing direct logic on specific object types
        MapLayerPositioningHelper _mapLayerPositioningHelper = new MapLayerPositioningHelper();
        /// <summary>
        /// Positioning helpers that GetLayerHelper hands out for IndexOf, Move and Remove, one per
        /// kind of item; the map layer helper just above serves map layers and the map itself.
        /// </summary>
        FeatureModifierPositioningHelper _featureModifierPositioningHelper = new FeatureModifierPositioningHelper();
        LabelSourcePositioningHelper _labelSourcePositioningHelper = new LabelSourcePositioningHelper();
        LabelModifierPositioningHelper _labelModifierPositioningHelper = new LabelModifierPositioningHelper();
        // for drag/drop
        private bool _bAllowDragDrop = true;

        #region Events
        /// <summary>
        /// Event handler type for Selection Changed event.
        /// </summary>
        public event EventHandler SelectionChanged;

        /// <summary>
        /// Event handler for Label editing before.
        /// </summary>
        public event EventHandler BeforeLabelEdit;

        /// <summary>
        /// Event handler for Label editing after.
        /// </summary>
        public event EventHandler AfterLabelEdit;

        #endregion

        #region Constructor

        /// <summary>
        /// Lays out the child controls and then installs the full standard set of helpers,
        /// properties controls and menus.
        /// </summary>
        public LayerControl()
            : base()
        {
            // Must run first: Setup assigns the image list to the tree view, places the laid-out
            // menu items into its lists and enables the toolbar buttons.
            InitializeComponent();
            // setup control to contain standard nodehelpers and controls
            Setup(true, true, true);
        }

        /// <summary>
        /// Order matters: images and menu item instances must exist before the Register methods put
        /// those instances into per-type lists, and UpdateButtons reads the tree and toolbar. The
        /// flags let a caller skip the standard controls or menus while the helpers are registered
        /// regardless.
        /// </summary>
        private void Setup(bool useStandardControls, bool useStandardMenuItems, bool useStandardAddMenuItems)
        {
            // Setting LayerControl contained resources...
            Cursor tempCursor = Cursor.Current;
            // Wait cursor while resources load; the previous cursor is put back at the end.
            Cursor.Current = Cursors.WaitCursor;

            LoadImageLists();
            CreateMenuItems();

            // Helpers are registered regardless of the flags, because CreateTreeNode and the menu
            // filters depend on finding one for each node.
            RegisterStandardHelpers();

            if(useStandardControls)
                RegisterStandardControls();

            if(useStandardMenuItems)
                RegisterStandardMenuItems();

            if(useStandardAddMenuItems)
                RegisterStandardAddMenuItems();

            UpdateButtons();

            _cursorAdd = GetResources().GetCursor("DragAdd");
            _cursorDragInto = GetResources().GetCursor("DragInto");
            _cursorDragDown = GetResources().GetCursor("DragDown");
            _cursorDragUp = GetResources().GetCursor("DragUp");
            _cursorDragStart = GetResources().GetCursor("DragStart");

            // Created once here so PopulateTabControls can detach and reattach this same instance
            // on every rebuild.
            _settingChangeHandler = new EventHandler(settingChanged);

            // Done.
            Cursor.Current = tempCursor;
        }

        #endregion //end constructor

        #region Protected methods

        /// <summary>
        /// Fills the Add split button's drop-down from the Add list registered for the selected
        /// node's type. Clearing the context menu first releases the shared item instances, which
        /// the drop-down then takes over.
        /// </summary>
        private void PopulateAddMenu()
        {
            // Clean up the contextMenu's items
            contextMenuRightClick.Items.Clear();

            // With no selection GetAddMenuItems returns null and the drop-down is left as it was.
            TreeNode tn = treeViewLayerList.SelectedNode;

            // Collection of menu items for this node
            IList<ToolStripMenuItem> menuItemList = GetAddMenuItems(tn);
            if (menuItemList != null)
            {
                // Put each of the items from the collection into the actual ContextMenu
                PopulateMenu(toolStripSplitButtonAdd.DropDownItems, menuItemList, tn.Tag);
            }
        }

        // Configure and populate the ContextMenu
        private void PopulateContextMenu(TreeNode tn)
        {
            // Clean up the add menu's items
            toolStripSplitButtonAdd.DropDownItems.Clear();

            // The Add drop-down is cleared first so the shared items can move into the context
            // menu; with menus turned off or no map the else branch leaves the context menu empty.
            if (_bShowContextMenu && (_map != null))
            {
                // use continues to be able to use Shift:F10, RMB in blank areas to get
                // the map context menu, if ShowMapNode which mostly is the default
                // when working through the UI.
                if (tn == null)
                    tn = treeViewLayerList.SelectedNode;

                // No clicked node and no selection: returns with the context menu holding whatever
                // items it already has.
                if (tn == null)
                {
                    return;
                }

                // Collection of menu items for this node
                IList<ToolStripMenuItem> menuItemList = GetMenuItems(tn);
                // No list is registered for the tag's exact type or its GetBaseType bucket.
                if (menuItemList == null)
                {
                    return;
                }
                // Put each of the items from the collection into the actual ContextMenu
                PopulateMenu(contextMenuRightClick.Items, menuItemList, tn.Tag);
            }
            else
            {
                // reset the ContextMenu - there should be no user items
                contextMenuRightClick.Items.Clear();
            }
        }

        /// <summary>
        /// Copies a configured item list into a menu, filtering for the target object: items with
        /// text "-" become new separators, leading or doubled ones are skipped, and a trailing one
        /// is removed at the end. Example: [A, -, -, B, -] with B filtered out adds A and one
        /// separator, skips the rest, then drops the trailing separator, leaving [A]. Move Up and
        /// Move Down are enabled from the siblings of _nodeUserClicked, so the menu is expected to
        /// be built for that node.
        /// </summary>
        private void PopulateMenu(ToolStripItemCollection mnu, IList<ToolStripMenuItem> menuItemList, object obj)
        {
            // reset the ContextMenu
            mnu.Clear();

            bool bFirstItem = true;
            bool bLastItemIsSep = false;
            ToolStripMenuItem mi = null;

            // initialize some bits
            bool bRaster = false;
            bool bHybridRaster = false;
            bool bRasterLayer = false;
            bool bLayerIsHidden = false;
            // Only feature layers feed the raster and visibility flags; visibility is read through
            // MapLayer.
            if (obj is FeatureLayer)
            {
                bHybridRaster = (((FeatureLayer)obj).Type == LayerType.Hybrid);
                bRasterLayer = (((FeatureLayer)obj).Type == LayerType.Raster);
                bRaster = ((FeatureLayer)obj).Table.TableInfo.IsRaster;
                bLayerIsHidden = !((MapLayer)obj).IsVisible;
            }

            // With no helper, or a helper that refuses removal for this object, both Remove and
            // Clear Map are left out.
            ILayerNodeHelper helper = GetClosestLayerTypeHelper(obj);
            bool bRemovable = false;
            if (helper != null)
                bRemovable = helper.IsRemovalAllowed(obj);

            // Go through each of the items in the collection
            foreach (ToolStripMenuItem menuItemTmp in menuItemList)
            {
                // Check each to see if it should be enabled
                bool bEnabled = true;
                bool bAddMenuItem = true;
                mi = (ToolStripMenuItem)menuItemTmp;
                // Separator placeholders are recognised by their text alone.
                bool bTextIsSep = mi.Text.Equals("-");

                // Don't add a separator as the first item, at the end, or adjacent to another separator
                if (bTextIsSep && (bFirstItem || bLastItemIsSep))
                    bAddMenuItem = false;

                // Disable the 'remove' feature if it is not allowed for this layer type
                if (!bRemovable)
                {
                    if (mi == menuItemRemove || mi == _menuItemRemoveAll)
                        bAddMenuItem = false;
                }
                if (!AllowRenaming && mi == _menuItemRename)
                    bAddMenuItem = false;
                // Stop users from adding themes to raster layers
                if ((bRaster || bHybridRaster || bRasterLayer) && (mi == _menuItemInsertTheme))
                    bAddMenuItem = false;
                // Cannot add style override to rasters
                if (bRasterLayer && (mi == _menuItemInsertStyleOverride))
                    bAddMenuItem = false;

                // Raster tables are not offered the only-selectable item; for other layers it is
                // shown but disabled while the layer is hidden.
                if (mi == _menuItemMakeThisTheOnlySelectableLayer)
                    if (bRaster)
                        bAddMenuItem = false;
                    else if (bLayerIsHidden)
                        bEnabled = false;

                // if moving down and no more siblings, disable the 'move down' option 
                if (mi == menuItemMoveDown
                    && (GetNextSibling(_nodeUserClicked) == null))
                    bEnabled = false;
                // if moving up and no more siblings above, disable the 'move up' option 
                if (mi == menuItemMoveUp
                    && (GetPreviousSibling(_nodeUserClicked) == null))
                    bEnabled = false;

                // Disable open tables if there are no tables to select
                if (mi == _menuItemInsertLayer
                    || mi == _menuItemInsertLayerIntoGroup
                    || mi == _menuItemInsertLayerToBeLabeled)
                {

                    // The insert-layer items are enabled only if the catalog holds at least one
                    // table that is mappable and flagged for user maps; the enumerator is advanced
                    // once first when Current is still null before its first element.
                    ITableEnumerator tables = Session.Current.Catalog.EnumerateTables();
                    bEnabled = false;
                    if (Session.Current.Catalog.Count > 0)
                    {
                        if (tables.Current == null)
                            tables.MoveNext();
                        while (tables.Current != null)
                        {
                            if (tables.Current.IsMappable
                                && tables.Current.SessionInfo.UserMap)
                            {
                                bEnabled = true;
                                break;
                            }
                            tables.MoveNext();
                        }
                    }
                }

                // Enabled is set on the shared item instance, so the value stays until the next
                // population.
                if (bAddMenuItem)
                {
                    mi.Enabled = bEnabled;
                    if (bTextIsSep)
                        mnu.Add(new ToolStripSeparator());
                    else
                        mnu.Add(mi);
                    bFirstItem = false;
                    bLastItemIsSep = bTextIsSep;
                }
            }
            // A separator can end up last when every item after it was filtered out.
            if (bLastItemIsSep) // remove last separator
                mnu.RemoveAt(mnu.Count - 1);
            // Raised even when the menu comes out empty.
            OnContextMenuChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Exact-type registrations; SetLayerTypeHelper assigns by key, so registering a type again
        /// replaces its helper. ObjectThemeLayer is given the pie helper here, but
        /// GetClosestLayerTypeHelper swaps it for the helper matching the theme's kind.
        /// </summary>
        private void RegisterStandardHelpers()
        {
            // Register each of the standard layer type helpers...
            SetLayerTypeHelper(typeof(Map), _mapHelper);
            SetLayerTypeHelper(typeof(UserDrawLayer), _mapLayerHelper);
            SetLayerTypeHelper(typeof(MapLayer), _mapLayerHelper);
            SetLayerTypeHelper(typeof(FeatureLayer), _mapLayerHelper);
            SetLayerTypeHelper(typeof(FeatureStyleModifier), _featureStyleModifierHelper);
            SetLayerTypeHelper(typeof(TeltaTro.Mapping.Thematics.RangedTheme), _rangedThemeHelper);
            SetLayerTypeHelper(typeof(TeltaTro.Mapping.Thematics.IndividualValueTheme), _individualThemeHelper);
            SetLayerTypeHelper(typeof(TeltaTro.Mapping.Thematics.DotDensityTheme), _dotDensityThemeHelper);
            SetLayerTypeHelper(typeof(ObjectThemeLayer), _pieThemeHelper);
            SetLayerTypeHelper(typeof(FeatureOverrideStyleModifier), _featureStyleModifierHelper);
            SetLayerTypeHelper(typeof(GroupLayer), _groupLayerHelper);
            SetLayerTypeHelper(typeof(LabelLayer), _labelLayerHelper);
            SetLayerTypeHelper(typeof(LabelSource), _labelSourceHelper);
            SetLayerTypeHelper(typeof(LabelModifier), _labelModifierHelper);
            SetLayerTypeHelper(typeof(TeltaTro.Mapping.Thematics.RangedLabelTheme), _labelThemeHelper);
            SetLayerTypeHelper(typeof(TeltaTro.Mapping.Thematics.IndividualValueLabelTheme), _labelThemeHelper);
            SetLayerTypeHelper(typeof(OverrideLabelModifier), _labelModifierHelper);
            SetLayerTypeHelper(typeof(SelectionLabelModifier), _labelModifierHelper);
            SetLayerTypeHelper(typeof(GraticuleLayer), _graticuleLayerHelper);                
        }

        /// <summary>
        /// Context menu lists per exact type; "-" entries are placeholders that PopulateMenu turns
        /// into separators. Types with no list here, such as the theme types and GraticuleLayer,
        /// are looked up again in GetMenuItems under the bucket GetBaseType picks for them.
        /// </summary>
        private void RegisterStandardMenuItems()
        {
            List<ToolStripMenuItem> mapMenu = new List<ToolStripMenuItem>();
            mapMenu.Add(_menuItemOpenTable);
            mapMenu.Add(_menuItemInsertLayer);
            mapMenu.Add(_menuItemInsertGroupLayer);
            mapMenu.Add(_menuItemInsertLabelLayer);
            mapMenu.Add(_menuItemInsertGraticuleLayer);
            mapMenu.Add(new System.Windows.Forms.ToolStripMenuItem("-"));
            mapMenu.Add(_menuItemViewEntireMap);
            mapMenu.Add(new System.Windows.Forms.ToolStripMenuItem("-"));
            mapMenu.Add(_menuItemRename);
            mapMenu.Add(new System.Windows.Forms.ToolStripMenuItem("-"));
            mapMenu.Add(_menuItemRemoveAll);
            // The map gets no Move or Remove items; Clear Map stands in for removal.
            SetLayerTypeMenuItems(typeof(Map), mapMenu);

            List<ToolStripMenuItem> userDrawLayerMenu = new List<ToolStripMenuItem>();
            userDrawLayerMenu.Add(menuItemMoveUp);
            userDrawLayerMenu.Add(menuItemMoveDown);
            userDrawLayerMenu.Add(new System.Windows.Forms.ToolStripMenuItem("-"));
            userDrawLayerMenu.Add(menuItemRemove);
            userDrawLayerMenu.Add(new System.Windows.Forms.ToolStripMenuItem("-"));
            userDrawLayerMenu.Add(_menuItemRename);
            SetLayerTypeMenuItems(typeof(UserDrawLayer), userDrawLayerMenu);

            List<ToolStripMenuItem> mapLayerMenu = new List<ToolStripMenuItem>();
            mapLayerMenu.Add(menuItemMoveUp);
            mapLayerMenu.Add(menuItemMoveDown);
            mapLayerMenu.Add(new System.Windows.Forms.ToolStripMenuItem("-"));
            mapLayerMenu.Add(menuItemRemove);
            mapLayerMenu.Add(new System.Windows.Forms.ToolStripMenuItem("-"));
            mapLayerMenu.Add(_menuItemRename);
            SetLayerTypeMenuItems(typeof(MapLayer), mapLayerMenu);

            List<ToolStripMenuItem> featureLayerMenu = new List<ToolStripMenuItem>();
            featureLayerMenu.Add(_menuItemViewEntireLayer);
            featureLayerMenu.Add(new System.Windows.Forms.ToolStripMenuItem("-"));
            featureLayerMenu.Add(_menuItemInsertStyleOverride);
            featureLayerMenu.Add(_menuItemInsertTheme);
            featureLayerMenu.Add(new System.Windows.Forms.ToolStripMenuItem("-"));
            featureLayerMenu.Add(menuItemMoveUp);
            featureLayerMenu.Add(menuItemMoveDown);
            featureLayerMenu.Add(new System.Windows.Forms.ToolStripMenuItem("-"));
            featureLayerMenu.Add(_menuItemExportSelectedLayerThemeStyle);
            featureLayerMenu.Add(_menuItemImportSelectedLayerThemeStyle);
            featureLayerMenu.Add(new System.Windows.Forms.ToolStripMenuItem("-"));
            featureLayerMenu.Add(menuItemRemove);
            featureLayerMenu.Add(new System.Windows.Forms.ToolStripMenuItem("-"));
            featureLayerMenu.Add(_menuItemRename);
            featureLayerMenu.Add(new System.Windows.Forms.ToolStripMenuItem("-"));
            featureLayerMenu.Add(_menuItemMakeThisTheOnlySelectableLayer);
            // PopulateMenu later drops Insert Theme for raster-based layers and Insert Style
            // Override for raster layers, and leaves the only-selectable item out for raster
            // tables.
            SetLayerTypeMenuItems(typeof(FeatureLayer), featureLayerMenu);

            List<ToolStripMenuItem> featureStyleModifierMenu = new List<ToolStripMenuItem>();
            featureStyleModifierMenu.Add(menuItemMoveUp);
            featureStyleModifierMenu.Add(menuItemMoveDown);
            featureStyleModifierMenu.Add(new System.Windows.Forms.ToolStripMenuItem("-"));
            featureStyleModifierMenu.Add(menuItemRemove);
            featureStyleModifierMenu.Add(new System.Windows.Forms.ToolStripMenuItem("-"));
            featureStyleModifierMenu.Add(_menuItemRename);
            SetLayerTypeMenuItems(typeof(FeatureStyleModifier), featureStyleModifierMenu);

            List<ToolStripMenuItem> pieThemeMenu = new List<ToolStripMenuItem>();
            pieThemeMenu.Add(menuItemMoveUp);
            pieThemeMenu.Add(menuItemMoveDown);
            pieThemeMenu.Add(new System.Windows.Forms.ToolStripMenuItem("-"));
            pieThemeMenu.Add(menuItemRemove);
            pieThemeMenu.Add(new System.Windows.Forms.ToolStripMenuItem("-"));
            pieThemeMenu.Add(_menuItemRename);
            // ObjectThemeLayer reuses the plain layer layout.
            SetLayerTypeMenuItems(typeof(ObjectThemeLayer), pieThemeMenu);

            List<ToolStripMenuItem> featureOverrideStyleMenu = new List<ToolStripMenuItem>();
            featureOverrideStyleMenu.Add(_menuItemDuplicateStyleOverride);
            featureOverrideStyleMenu.Add(new System.Windows.Forms.ToolStripMenuItem("-"));
            featureOverrideStyleMenu.Add(menuItemMoveUp);
            featureOverrideStyleMenu.Add(menuItemMoveDown);
            featureOverrideStyleMenu.Add(new System.Windows.Forms.ToolStripMenuItem("-"));
            featureOverrideStyleMenu.Add(menuItemRemove);
            featureOverrideStyleMenu.Add(new System.Windows.Forms.ToolStripMenuItem("-"));
            featureOverrideStyleMenu.Add(_menuItemRename);
            // Overrides add Duplicate on top of the usual move, remove and rename items.
            SetLayerTypeMenuItems(typeof(FeatureOverrideStyleModifier), featureOverrideStyleMenu);

            List<ToolStripMenuItem> groupLayerMenu = new List<ToolStripMenuItem>();
            groupLayerMenu.Add(_menuItemInsertLayerIntoGroup);
            groupLayerMenu.Add(_menuItemInsertLabelLayerIntoGroup);
            groupLayerMenu.Add(_menuItemInsertGroupLayerIntoGroup);
            groupLayerMenu.Add(new System.Windows.Forms.ToolStripMenuItem("-"));
            groupLayerMenu.Add(menuItemMoveUp);
            groupLayerMenu.Add(menuItemMoveDown);
            groupLayerMenu.Add(new System.Windows.Forms.ToolStripMenuItem("-"));
            groupLayerMenu.Add(menuItemRemove);
            groupLayerMenu.Add(new System.Windows.Forms.ToolStripMenuItem("-"));
            groupLayerMenu.Add(_menuItemRename);
            // Group layers offer the into-group insert variants, which InsertNewLayers places
            // inside the clicked group.
            SetLayerTypeMenuItems(typeof(GroupLayer), groupLayerMenu);

            List<ToolStripMenuItem> labelLayerMenu = new List<ToolStripMenuItem>();
            labelLayerMenu.Add(_menuItemInsertLayerToBeLabeled);
            labelLayerMenu.Add(new System.Windows.Forms.ToolStripMenuItem("-"));
            labelLayerMenu.Add(menuItemMoveUp);
            labelLayerMenu.Add(menuItemMoveDown);
            labelLayerMenu.Add(new System.Windows.Forms.ToolStripMenuItem("-"));
            labelLayerMenu.Add(menuItemRemove);
            labelLayerMenu.Add(new System.Windows.Forms.ToolStripMenuItem("-"));
            labelLayerMenu.Add(_menuItemRename);
            // Label layers offer adding label sources for chosen tables.
            SetLayerTypeMenuItems(typeof(LabelLayer), labelLayerMenu);

            List<ToolStripMenuItem> labelSourceMenu = new List<ToolStripMenuItem>();
            labelSourceMenu.Add(_menuItemInsertLabelTheme);
            labelSourceMenu.Add(new System.Windows.Forms.ToolStripMenuItem("-"));
            labelSourceMenu.Add(menuItemMoveUp);
            labelSourceMenu.Add(menuItemMoveDown);
            labelSourceMenu.Add(new System.Windows.Forms.ToolStripMenuItem("-"));
            labelSourceMenu.Add(menuItemRemove);
            labelSourceMenu.Add(new System.Windows.Forms.ToolStripMenuItem("-"));
            labelSourceMenu.Add(_menuItemRename);
            // Label sources offer label themes, created by MenuItemCreateLabelTheme_Click on the
            // clicked source.
            SetLayerTypeMenuItems(typeof(LabelSource), labelSourceMenu);

            List<ToolStripMenuItem> labelModifierMenu = new List<ToolStripMenuItem>();
            labelModifierMenu.Add(menuItemMoveUp);
            labelModifierMenu.Add(menuItemMoveDown);
            labelModifierMenu.Add(new System.Windows.Forms.ToolStripMenuItem("-"));
            labelModifierMenu.Add(menuItemRemove);
            labelModifierMenu.Add(new System.Windows.Forms.ToolStripMenuItem("-"));
            labelModifierMenu.Add(_menuItemRename);
            SetLayerTypeMenuItems(typeof(LabelModifier), labelModifierMenu);

            List<ToolStripMenuItem> overrideLabelModifierMenu = new List<ToolStripMenuItem>();
            overrideLabelModifierMenu.Add(menuItemMoveUp);
            overrideLabelModifierMenu.Add(menuItemMoveDown);
            overrideLabelModifierMenu.Add(new System.Windows.Forms.ToolStripMenuItem("-"));
            overrideLabelModifierMenu.Add(menuItemRemove);
            overrideLabelModifierMenu.Add(new System.Windows.Forms.ToolStripMenuItem("-"));
            overrideLabelModifierMenu.Add(_menuItemRename);
            SetLayerTypeMenuItems(typeof(OverrideLabelModifier), overrideLabelModifierMenu);

            List<ToolStripMenuItem> selectLabelModifierMenu = new List<ToolStripMenuItem>();
            selectLabelModifierMenu.Add(menuItemMoveUp);
            selectLabelModifierMenu.Add(menuItemMoveDown);
            selectLabelModifierMenu.Add(new System.Windows.Forms.ToolStripMenuItem("-"));
            selectLabelModifierMenu.Add(menuItemRemove);
            selectLabelModifierMenu.Add(new System.Windows.Forms.ToolStripMenuItem("-"));
            selectLabelModifierMenu.Add(_menuItemRename);
            SetLayerTypeMenuItems(typeof(SelectionLabelModifier), selectLabelModifierMenu);
        }

        /// <summary>
        /// Add drop-down lists per type. The plain insert items put the new layer at the selected
        /// item's position in its parent collection; the into-group variants put it inside a
        /// selected group. The override and selection label modifiers get empty lists, so the Add
        /// button click falls through to ShowDropDown on an empty drop-down.
        /// </summary>
        private void RegisterStandardAddMenuItems()
        {
            List<ToolStripMenuItem> mapMenu = new List<ToolStripMenuItem>();
            mapMenu.Add(_menuItemOpenTable);
            mapMenu.Add(_menuItemInsertLayer);
            mapMenu.Add(_menuItemInsertGroupLayer);
            mapMenu.Add(_menuItemInsertLabelLayer);
            mapMenu.Add(_menuItemInsertGraticuleLayer);
            mapMenu.Add(new System.Windows.Forms.ToolStripMenuItem("-"));
            // The trailing "-" entry is removed again by PopulateMenu, since nothing follows it.
            SetLayerTypeAddMenuItems(typeof(Map), mapMenu);

            List<ToolStripMenuItem> userDrawLayerMenu = new List<ToolStripMenuItem>();
            userDrawLayerMenu.Add(_menuItemInsertLayer);
            userDrawLayerMenu.Add(_menuItemInsertGroupLayer);
            userDrawLayerMenu.Add(_menuItemInsertLabelLayer);
            SetLayerTypeAddMenuItems(typeof(UserDrawLayer), userDrawLayerMenu);

            List<ToolStripMenuItem> mapLayerMenu = new List<ToolStripMenuItem>();
            mapLayerMenu.Add(_menuItemInsertLayer);
            mapLayerMenu.Add(_menuItemInsertGroupLayer);
            mapLayerMenu.Add(_menuItemInsertLabelLayer);
            SetLayerTypeAddMenuItems(typeof(MapLayer), mapLayerMenu);

            List<ToolStripMenuItem> featureLayerMenu = new List<ToolStripMenuItem>();
            featureLayerMenu.Add(_menuItemInsertLayer);
            featureLayerMenu.Add(_menuItemInsertGroupLayer);
            featureLayerMenu.Add(_menuItemInsertLabelLayer);
            featureLayerMenu.Add(_menuItemInsertStyleOverride);
            featureLayerMenu.Add(_menuItemInsertTheme);
            SetLayerTypeAddMenuItems(typeof(FeatureLayer), featureLayerMenu);

            List<ToolStripMenuItem> featureStyleModifierMenu = new List<ToolStripMenuItem>();
            featureStyleModifierMenu.Add(_menuItemInsertStyleOverride);
            SetLayerTypeAddMenuItems(typeof(FeatureStyleModifier), featureStyleModifierMenu);

            List<ToolStripMenuItem> pieThemeMenu = new List<ToolStripMenuItem>();
            pieThemeMenu.Add(_menuItemInsertLayer);
            pieThemeMenu.Add(_menuItemInsertGroupLayer);
            pieThemeMenu.Add(_menuItemInsertLabelLayer);
            SetLayerTypeAddMenuItems(typeof(ObjectThemeLayer), pieThemeMenu);

            List<ToolStripMenuItem> groupLayerMenu = new List<ToolStripMenuItem>();
            groupLayerMenu.Add(_menuItemInsertLayerIntoGroup);
            groupLayerMenu.Add(_menuItemInsertLabelLayerIntoGroup);
            groupLayerMenu.Add(_menuItemInsertGroupLayerIntoGroup);
            groupLayerMenu.Add(_menuItemInsertLayer);
            groupLayerMenu.Add(_menuItemInsertLabelLayer);
            groupLayerMenu.Add(_menuItemInsertGroupLayer);
            // A group offers both the into-group variants and the beside-the-group inserts.
            SetLayerTypeAddMenuItems(typeof(GroupLayer), groupLayerMenu);

            List<ToolStripMenuItem> labelLayerMenu = new List<ToolStripMenuItem>();
            labelLayerMenu.Add(_menuItemInsertLayerToBeLabeled);
            labelLayerMenu.Add(_menuItemInsertLayer);
            labelLayerMenu.Add(_menuItemInsertGroupLayer);
            labelLayerMenu.Add(_menuItemInsertLabelLayer);
            SetLayerTypeAddMenuItems(typeof(LabelLayer), labelLayerMenu);

            List<ToolStripMenuItem> labelSourceMenu = new List<ToolStripMenuItem>();
            labelSourceMenu.Add(_menuItemInsertLayerToBeLabeled);
            labelSourceMenu.Add(_menuItemInsertLabelTheme);
            // A label source offers adding more sources beside it, which InsertNewLabelSources
            // supports for a clicked LabelSource.
            SetLayerTypeAddMenuItems(typeof(LabelSource), labelSourceMenu);

            List<ToolStripMenuItem> labelModifierMenu = new List<ToolStripMenuItem>();
            labelModifierMenu.Add(_menuItemInsertLabelTheme);
            SetLayerTypeAddMenuItems(typeof(LabelModifier), labelModifierMenu);

            List<ToolStripMenuItem> overrideLabelModifierMenu = new List<ToolStripMenuItem>();
            SetLayerTypeAddMenuItems(typeof(OverrideLabelModifier), overrideLabelModifierMenu);

            List<ToolStripMenuItem> selectLabelModifierMenu = new List<ToolStripMenuItem>();
            SetLayerTypeAddMenuItems(typeof(SelectionLabelModifier), selectLabelModifierMenu);
        }

        /// <summary>
        /// Properties control lists per type; each control is created once here and set up again
        /// for every selected object of that type. The map editing, map tool and feature layer
        /// option controls also go into PendingChangeControls so ProcessPendingChanges reaches
        /// them.
        /// </summary>
        private void RegisterStandardControls()
        {
            List<PropertiesUserControl> mapPropertiesControls = new List<PropertiesUserControl>();
            mapPropertiesControls.Add(new MapViewControl());
            MapEditingOptionsControl mapEditControl = new MapEditingOptionsControl();
            mapPropertiesControls.Add(mapEditControl);
            // Registered twice: as a tab for the map and as a receiver of ProcessPendingChanges.
            PendingChangeControls.Add(mapEditControl);
            MapToolOptionsControl mapToolOptions = new MapToolOptionsControl();
            mapPropertiesControls.Add(mapToolOptions);
            PendingChangeControls.Add(mapToolOptions);
            mapPropertiesControls.Add(new MapStyleControl());
            mapPropertiesControls.Add(new MapCoordSysControl());
            mapPropertiesControls.Add(new ViewEntireMapControl());
            mapPropertiesControls.Add(new MapRasterReprojectionControl());
            SetLayerTypeControls(typeof(Map), mapPropertiesControls);

            List<PropertiesUserControl> userDrawLayerPropertiesControls = new List<PropertiesUserControl>();
            userDrawLayerPropertiesControls.Add(new MapLayerVisibilityControl());
            SetLayerTypeControls(typeof(UserDrawLayer), userDrawLayerPropertiesControls);

            List<PropertiesUserControl> mapLayerPropertiesControls = new List<PropertiesUserControl>();
            mapLayerPropertiesControls.Add(new MapLayerVisibilityControl());
            SetLayerTypeControls(typeof(MapLayer), mapLayerPropertiesControls);

            List<PropertiesUserControl> featureLayerPropertiesControls = new List<PropertiesUserControl>();
            featureLayerPropertiesControls.Add(new FeatureLayerVisibilityControl());
            FeatureLayerOptionsControl featureLayerOptions = new FeatureLayerOptionsControl();
            featureLayerPropertiesControls.Add(featureLayerOptions);
            // Only this one of the feature layer controls takes part in pending changes.
            PendingChangeControls.Add(featureLayerOptions);
            featureLayerPropertiesControls.Add(new ViewEntireLayerControl());
            TableInfoControl detailsControl = new TableInfoControl();
            featureLayerPropertiesControls.Add(detailsControl);
            featureLayerPropertiesControls.Add(new GridLayerHillshadeControl());
            SetLayerTypeControls(typeof(FeatureLayer), featureLayerPropertiesControls);

            List<PropertiesUserControl> featureStyleModifierPropertiesControls = new List<PropertiesUserControl>();
            FeatureStyleModifierVisibilityControl featureStyleModifierVisibilityControl = new FeatureStyleModifierVisibilityControl(); 
            featureStyleModifierPropertiesControls.Add(featureStyleModifierVisibilityControl);
            featureStyleModifierPropertiesControls.Add(new FeatureStyleModifierThemeControl());
            SetLayerTypeControls(typeof(FeatureStyleModifier), featureStyleModifierPropertiesControls);

            // The same list object serves three types, so a change made to it through
            // GetLayerTypeControls shows for all three.
            SetLayerTypeControls(typeof(TeltaTro.Mapping.Thematics.RangedTheme), featureStyleModifierPropertiesControls);
            SetLayerTypeControls(typeof(TeltaTro.Mapping.Thematics.IndividualValueTheme), featureStyleModifierPropertiesControls);

            List<PropertiesUserControl> dotDensityTheme = new List<PropertiesUserControl>();
            // The visibility control instance is shared with the feature style modifier list.
            dotDensityTheme.Add(featureStyleModifierVisibilityControl);
            dotDensityTheme.Add(new DotDensityThemeSimplifiedControl());
            SetLayerTypeControls(typeof(TeltaTro.Mapping.Thematics.DotDensityTheme), dotDensityTheme);

            List<PropertiesUserControl> objectThemeLayerPropertiesControls = new List<PropertiesUserControl>();
            objectThemeLayerPropertiesControls.Add(new MapLayerVisibilityControl());
            objectThemeLayerPropertiesControls.Add(new ObjectThemeLayerThemeControl());
            SetLayerTypeControls(typeof(ObjectThemeLayer), objectThemeLayerPropertiesControls);

            List<PropertiesUserControl> featureOverrideStyleModifierPropertiesControls = new List<PropertiesUserControl>();
            featureOverrideStyleModifierPropertiesControls.Add(new FeatureLayerOverrideStyleControl());
            SetLayerTypeControls(typeof(FeatureOverrideStyleModifier), featureOverrideStyleModifierPropertiesControls);

            List<PropertiesUserControl> groupLayerPropertiesControls = new List<PropertiesUserControl>();
            groupLayerPropertiesControls.Add(new GroupLayerVisibilityControl());
            SetLayerTypeControls(typeof(GroupLayer), groupLayerPropertiesControls);

            // Graticule layers get visibility plus line style, spacing and extent pages.
            List<PropertiesUserControl> gridLayerDrawGridControls = new List<PropertiesUserControl>();
            gridLayerDrawGridControls.Add(new MapLayerVisibilityControl());
            gridLayerDrawGridControls.Add(new GridLayerLinePropertiesControl());
            gridLayerDrawGridControls.Add(new GridLayerLineSpacingControl());
            gridLayerDrawGridControls.Add(new GridLayerExtentsControl());
            SetLayerTypeControls(typeof(GraticuleLayer), gridLayerDrawGridControls);

            List<PropertiesUserControl> labelLayerPropertiesControls = new List<PropertiesUserControl>();
            labelLayerPropertiesControls.Add(new MapLayerVisibilityControl());
            SetLayerTypeControls(typeof(LabelLayer), labelLayerPropertiesControls);

            List<PropertiesUserControl> labelSourcePropertiesControls = new List<PropertiesUserControl>();
            labelSourcePropertiesControls.Add(new LabelSourceVisibilityControl());
            labelSourcePropertiesControls.Add(new LabelSourceAutolabelControl());
            labelSourcePropertiesControls.Add(new LabelSourceStyleControl());
            labelSourcePropertiesControls.Add(new LabelSourceExpressionControl());
            labelSourcePropertiesControls.Add(new LabelSourcePositionControl());
            labelSourcePropertiesControls.Add(new LabelSourceRulesControl());
            SetLayerTypeControls(typeof(LabelSource), labelSourcePropertiesControls);

            List<PropertiesUserControl> labelModifierPropertiesControls = new List<PropertiesUserControl>();
            labelModifierPropertiesControls.Add(new LabelModifierVisibilityControl());
            labelModifierPropertiesControls.Add(new FeatureStyleModifierThemeControl());
            SetLayerTypeControls(typeof(LabelModifier), labelModifierPropertiesControls);

            List<PropertiesUserControl> overrideLabelModifierPropertiesControls = new List<PropertiesUserControl>();
            overrideLabelModifierPropertiesControls.Add(new LabelModifierVisibilityControl());
            SetLayerTypeControls(typeof(OverrideLabelModifier), overrideLabelModifierPropertiesControls);

            List<PropertiesUserControl> selectLabelModifierPropertiesControls = new List<PropertiesUserControl>();
            selectLabelModifierPropertiesControls.Add(new LabelModifierVisibilityControl());
            SetLayerTypeControls(typeof(SelectionLabelModifier), selectLabelModifierPropertiesControls);
        }
        #endregion // End regions

        #region Public methods

        /// <summary>
        /// Sets a helper to be used when handling a particular layer type. You can create a class that extends ILayerNodeHelper
        /// to handle labels, tooltips, and expansion behavior of its associated layer type.
        /// </summary>
        /// <param name="layerType"></param>
        /// <param name="treeNodeHelper"></param>
        /// <example>
        /// myLayerControl1.SetLayerTypeHelper(typeof(TeltaTro.Mapping.LabelSource), new CustomLabelSourceNodeHelper());
        /// </example>
        public void SetLayerTypeHelper(Type layerType, ILayerNodeHelper treeNodeHelper)
        {
            // Replaces any earlier helper for this exact type; broader fallbacks happen only
            // inside GetClosestLayerTypeHelper.
            _htNodeHelpers[layerType] = treeNodeHelper;
        }

        /// <summary>
        /// Returns the helper being used for the specific layer type.
        /// See also SetLayerTypeHelper.
        /// </summary>
        /// <param name="layerType">System type for the TeltaTro.Mapping layer type.</param>
        /// <returns>Returns the ILayerNodeHelper for the given layer type.</returns>
        public ILayerNodeHelper GetLayerTypeHelper(Type layerType)
        {
            // Exact-type lookup only; returns null when nothing is registered for that type.
            return (ILayerNodeHelper)_htNodeHelpers[layerType];
        }

        /// <summary>
        /// Tries the exact runtime type first, then a fixed order of is-checks; LabelLayer comes
        /// before IMapLayer because a label layer is also an IMapLayer and would otherwise get the
        /// map layer helper. obj must not be null, since GetType is called on it. Returns null when
        /// nothing matches.
        /// </summary>
        private ILayerNodeHelper GetClosestLayerTypeHelper(object obj)
        {
            Type t = obj.GetType();
            ILayerNodeHelper helper = _htNodeHelpers[t] as ILayerNodeHelper;
            if (helper == null)
            {
                // closest matching helper
                // first check general classes (GroupLayer, MapLayer, LabelSource, LabelModifier, FeatureStyleModifier)
                if (obj is LabelLayer)
                    helper = _labelLayerHelper;
                else if (obj is IMapLayer)
                    helper = _mapLayerHelper;
                else if (obj is FeatureStyleModifier)
                    helper = _featureStyleModifierHelper;
                else if (obj is LabelSource)
                    helper = _labelSourceHelper;
                else if (obj is LabelModifier)
                    helper = _labelModifierHelper;
            }


            // special case - object theme for bar/pie/graduated
            ObjectThemeLayer otl = obj as ObjectThemeLayer;
            // Runs after the lookup above, so even an exact registration for ObjectThemeLayer is
            // replaced when its theme is a bar, graduated symbol or pie theme; other theme kinds
            // keep the earlier result.
            if (otl != null)
            {
                ObjectTheme theme = otl.Theme;
                if (theme is BarTheme)
                    helper = _barThemeHelper;
                else if (theme is GraduatedSymbolTheme)
                    helper = _gradSymbolThemeHelper;
                else if (theme is PieTheme)
                    helper = _pieThemeHelper;
            }
            return helper;
        }

        /// <summary>
        /// Sets which TeltaTro.Windows.Controls control should be shown on the tab page when items of the given type are selected in the tree view control.
        /// </summary>
        /// <param name="layerType"></param>
        /// <param name="propertiesControls"></param>
        /// <example>
        /// myLayerControl1.SetLayerTypeControls(typeof(TeltaTro.Mapping.LabelSource), new List<TeltaTro.Windows.Controls.PropertiesUserControl>(
        ///    new PropertiesUserControl[] {
        ///        new LabelSourceVisibilityControl(),
        ///        new LabelSourceAutolabelControl(),
        ///        new LabelSourceStyleControl(),
        ///        new LabelSourceExpressionControl(),
        ///        new LabelSourcePositionControl(),
        ///        new LabelSourceRulesControl() }));
        /// </example>
        public void SetLayerTypeControls(Type layerType, IList<PropertiesUserControl> propertiesControls)
        {
            // Stores the list reference itself, so later changes to the list are seen on the next
            // selection.
            _htPropertiesControls[layerType] = propertiesControls;
        }

        /// <summary>
        /// Returns a list of properties controls for a given layer type.
        /// </summary>
        /// <param name="layerType">System type for the TeltaTro.Mapping layer type.</param>
        /// <returns>Returns the IList<PropertiesUserControl> for the given layer type.</returns>
        public IList<PropertiesUserControl> GetLayerTypeControls(Type layerType)
        {
            // Exact-type lookup only; null when nothing is registered.
            return (IList<PropertiesUserControl>)_htPropertiesControls[layerType];
        }


        /// <summary>
        /// Sets the collection of menu items which should be displayed when the user right clicks on items of the specified
        /// type in the tree view.
        /// </summary>
        /// <param name="layerType"></param>
        /// <param name="menuItems"></param>
        /// <example>
        /// myLayerControl.SetLayerTypeMenuItems(typeof(TeltaTro.Mapping.Map),
        ///        new List<System.Windows.Forms.ToolStripMenuItem>(new System.Windows.Forms.ToolStripMenuItem[] {
        ///            _menuItemOpenTable,
        ///            _menuItemInsertLayer,
        ///            _menuItemInsertGroupLayer,
        ///            _menuItemInsertLabelLayer,
        ///            _menuItemInsertGraticuleLayer,
        ///            new System.Windows.Forms.ToolStripMenuItem("-"), // seperator
        ///            _menuItemViewEntireMap,
        ///            new System.Windows.Forms.ToolStripMenuItem("-"), // seperator
        ///            _menuItemRename,
        ///            new System.Windows.Forms.ToolStripMenuItem("-"), // seperator
        ///            _menuItemRemoveAll }));
        /// </example>
        public void SetLayerTypeMenuItems(Type layerType, IList<ToolStripMenuItem> menuItems)
        {
            // Stores the list by reference; PopulateMenu reads it each time a menu opens.
            _htMenuItems[layerType] = menuItems;
        }

        /// <summary>
        /// Returns a list of menu items for a given layer type.
        /// </summary>
        /// <param name="layerType">System type for the TeltaTro.Mapping layer type.</param>
        /// <returns>Returns the matching IList<ToolStripMenuItem> for the given layer type.</returns>
        public IList<ToolStripMenuItem> GetLayerTypeMenuItems(Type layerType)
        {
            // Exact-type lookup only; GetMenuItems adds the base-type fallback.
            return (IList<ToolStripMenuItem>)_htMenuItems[layerType];
        }

        /// <summary>
        /// Sets the collection of menu items which should be displayed when the user uses the 'Add' button
        /// for components of the specified type in the tree view.
        /// </summary>
        /// <param name="layerType"></param>
        /// <param name="menuItems"></param>
        /// <example>
        /// myLayerControl.SetLayerTypeAddMenuItems(typeof(TeltaTro.Mapping.Map),
        ///        new List<System.Windows.Forms.ToolStripMenuItem>(new System.Windows.Forms.ToolStripMenuItem[] {
        ///            _menuItemOpenTable,
        ///            _menuItemInsertLayer,
        ///            _menuItemInsertGroupLayer,
        ///            _menuItemInsertLabelLayer,
        ///            _menuItemInsertGraticuleLayer,
        ///            new System.Windows.Forms.ToolStripMenuItem("-") }));
        /// </example>
        public void SetLayerTypeAddMenuItems(Type layerType, IList<ToolStripMenuItem> menuItems)
        {
            // Stores the list by reference; PopulateAddMenu reads it each time the drop-down
            // opens.
            _htAddMenuItems[layerType] = menuItems;
        }

        /// <summary>
        /// Returns a the Add menu items for a given layer type.
        /// </summary>
        /// <param name="layerType">System type for the TeltaTro.Mapping layer type.</param>
        /// <returns>Returns the matching IList<ToolStripMenuItem> for the given layer type.</returns>
        public IList<ToolStripMenuItem> GetLayerTypeAddMenuItems(Type layerType)
        {
            // Exact-type lookup only.
            return (IList<ToolStripMenuItem>)_htAddMenuItems[layerType];
        }

        /// <summary>
        /// Returns a list of properties user controls based on the given layer.
        /// </summary>
        /// <returns>Returns an IList<PropertiesUserControl> based on the layer type.</returns>
        public IList<PropertiesUserControl> GetPropertiesControls()
        {
            // Looks controls up by the selected tag's exact type, then by its GetBaseType bucket,
            // and primes each with the map, original map and tools before calling Setup with the
            // tag. Returns null when nothing is selected or nothing is registered for the tag.
            IList<PropertiesUserControl> propertiesControls = null;

            TreeNode selectedTreeNode = this.treeViewLayerList.SelectedNode;
            if (selectedTreeNode != null)
                if (selectedTreeNode.Tag != null)
                {
                    Type LayerType = selectedTreeNode.Tag.GetType();
                    propertiesControls = (IList<PropertiesUserControl>)_htPropertiesControls[LayerType];
                    if (propertiesControls == null)
                    {
                        Type BaseLayerType = GetBaseType(selectedTreeNode.Tag);
                        propertiesControls = (IList<PropertiesUserControl>)_htPropertiesControls[BaseLayerType];
                    }
                    if (propertiesControls != null)
                    {
                        foreach (PropertiesUserControl propertiesControl in propertiesControls)
                        {
                            // Assigned before Setup so the control already holds them when Setup
                            // runs.
                            propertiesControl.Map = _map;
                            propertiesControl.OriginalMap = _originalMap;
                            propertiesControl.Tools = _mapTools;
                            // Better set the tag now, while we have the node control...
                            try
                            {
                                // A NullReferenceException or InvalidOperationException from one
                                // control's Setup is swallowed so the remaining controls are still
                                // set up.
                                propertiesControl.Setup(selectedTreeNode.Tag);
                            }
                            catch (System.NullReferenceException)
                            {
                                // Setup() didn't create an object for us, or something else bad happened, so get out.
                            }
                            catch (System.InvalidOperationException)
                            {
                                // The operation did not do what was expected.
                                // For example there was a select context exception.
                            }
                        }
                    }
                }
            return propertiesControls;
        }
        /// <summary>
        /// Associates the specified image with a given layer.  Images must be sized 18x18 in bitmap format.
        /// </summary>
        /// <param name="layer">Any type of TeltaTro layer.</param>
        /// <param name="image">Image must be in bitmap format and sized 18x18</param>
        /// <remarks>If the LayerControl's ImageList has been customized, SetLayerImage will add the specified image to the end of the list.</remarks>
        public int SetLayerImage(IMapLayer layer, Image image)
        {
            // Rejects an image whose size differs from the image list's and returns -1. Otherwise
            // appends it and stores the new index under the layer's alias, which CreateTreeNode
            // checks before any table image. A second call for the same alias replaces the mapping
            // while the earlier image stays in the list.
            if (image.Size != this.ImageList.ImageSize)
                return -1;
            int n = this.ImageList.Images.Count;
            this.ImageList.Images.Add(image);
            _htLayerImages[layer.Alias] = n;
            return n;
        }
        /// <summary>
        /// Associates the given image with a table.  Images must be sized 18x18 in bitmap format.  This
        /// thumbnail image is only used if the ImageType is set to 'Plain'. For 'ImageType.PredominantGeometry'
        /// predefined images are used. Othe the LayerControl will draw sample images from the tables existing themes and layer properties.
        /// </summary>
        /// <param name="table">Any type of TeltaTro table.</param>
        /// <param name="image">Image must be in bitmap format and be sized 18x18</param>
        /// <remarks>If the LayerControl's ImageList has been customized, SetTableImage will add the specified image to the end of the list.</remarks>
        public int SetTableImage(Table table, Image image)
        {
            // Same rules as SetLayerImage, keyed by table alias. Example: on the standard 19-image
            // list the first successful call returns 19.
            if (image.Size != this.ImageList.ImageSize)
                return -1;
            int n = this.ImageList.Images.Count;
            this.ImageList.Images.Add(image);
            _htTableImages[table.Alias] = n;
            return n;
        }
        /// <summary>
        /// Returns an IList<System.Windows.Forms.ToolStripMenuItem> containing the menu items to be displayed for a given tree node.
        /// </summary>
        /// <param name="tn">Tree node whose supporting object (tag) should be used to determine the menu.</param>
        /// <returns>Returns an IList<ToolStripMenuItem> containing the menu items to be displayed, or NULL if none are configured.</returns>
        private IList<ToolStripMenuItem> GetMenuItems(TreeNode tn)
        {
            // Context menu variant of the shared lookup.
            return GetMenuItems(tn, false);
        }
        private IList<ToolStripMenuItem> GetAddMenuItems(TreeNode tn)
        {
            return GetMenuItems(tn, true);
        }
        /// <summary>
        /// Exact type first, then the GetBaseType bucket; only a null result triggers the fallback,
        /// so a registered empty list stays empty.
        /// </summary>
        private IList<ToolStripMenuItem> GetMenuItems(TreeNode tn, bool bAddMenu)
        {
            IList<ToolStripMenuItem> addMenuItems = null;
            if (tn != null)
                if (tn.Tag != null)
                {
                    Type t = tn.Tag.GetType();
                    // get the custom list, if there is one
                    addMenuItems = bAddMenu ? (IList<ToolStripMenuItem>)_htAddMenuItems[t] : (IList<ToolStripMenuItem>)_htMenuItems[t];
                    if (addMenuItems == null)
                    {
                        // if we didn't get it the list, get the base type
                        Type baseType = GetBaseType(tn.Tag);
                        addMenuItems = bAddMenu ? (IList<ToolStripMenuItem>)_htAddMenuItems[baseType] : (IList<ToolStripMenuItem>)_htMenuItems[baseType];
                    }
                }
            return addMenuItems;
        }
        #endregion //end public methods

        #region Public properties
        /// <summary>
        /// Gets or sets the map object which is being displayed in the control.
        /// </summary>
        /// <remarks>This method expands the treeview and populates the properties tab control.</remarks>
        public Map Map
        {
            get { return _map; }
            // Detaches every collection handler from the old map's tree plus its name and view
            // handlers, then switches. A new map creates the shared handlers once, rebuilds the
            // tree, which attaches them, and subscribes to name and view changes; null empties the
            // tree and the tabs.
            set
            {
                Cursor tempCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;

                // If another map instance was already in use, unhook the handlers from the objects
                // they are attached to before reseting the items.
                if (_map != null)
                {
                    // Must run before _map is replaced, since it walks the old map's current
                    // layers.
                    ClearHandlersFromLayersBase(_map.Layers);
                    ((FeatureViewer)_map).NameChangedEvent -= _nameChangeHandler;
                    ((FeatureViewer)_map).ViewChangedEvent -= _viewChangeHandler;
                }
                // Assign the new map, and initialize some things...
                _map = value;
                if (_map != null)
                {

                    // The handlers must exist before RefreshLayerTree, because BuildTree attaches
                    // them as it walks.
                    if (_collectionAddedHandler == null)
                        _collectionAddedHandler = new CollectionEventHandler(CollectionAddedEvent);
                    if (_collectionMovedHandler == null)
                        _collectionMovedHandler = new CollectionEventHandler(CollectionMovedEvent);
                    if (_collectionRemovedHandler == null)
                        _collectionRemovedHandler = new CollectionEventHandler(CollectionRemovedEvent);
                    if (_collectionRemovedAllHandler == null)
                        _collectionRemovedAllHandler = new CollectionEventHandler(CollectionRemovedAllEvent);

                    _layers = _map.Layers;
                    // With null the first node is selected, which is the map node when it is
                    // shown.
                    RefreshLayerTree(null);
                    if (_nameChangeHandler == null)
                        _nameChangeHandler = new EventHandler(MapNameChangedEvent);
                    ((FeatureViewer)_map).NameChangedEvent += _nameChangeHandler;
                    if (_viewChangeHandler == null)
                        _viewChangeHandler = new ViewChangedEventHandler(HandleMapViewChangedEvent);
                    ((FeatureViewer)_map).ViewChangedEvent += _viewChangeHandler;
                }
                else
                {
                    this.treeViewLayerList.Nodes.Clear();
                    _layers = null;
                    // Keeps RefreshTab from reacting to the tab changes that Setup(null) causes.
                    _bRepopulatingTabControl = true;
                    this.propertiesTabControl.Setup(null);
                    _bRepopulatingTabControl = false;
                    UpdateButtons();
                }

                Cursor.Current = tempCursor;
            }
        }

        /// <summary>
        /// Sets and gets the original map associated with this LayerControl instance.
        /// </summary>
        public Map OriginalMap
        {
            get { return _originalMap; }
            set { _originalMap = value; }
        }

        /// <summary>
        /// Sets and gets the MapTools object associated with this LayerControl instance.
        /// </summary>
        public MapTools Tools
        {
            get { return _mapTools; }
            set
            {
                // Repopulating hands the new tools to the controls currently shown.
                _mapTools = value;
                PopulateTabControls();
            }
        }

        /// <summary>
        /// Sets whether to show check boxes in the tree view control.
        /// </summary>
        public bool CheckBoxes
        {
            // SetNodeStyle syncs the check state only while this is on.
            get { return treeViewLayerList.CheckBoxes; }
            set { treeViewLayerList.CheckBoxes = value; }
        }

        /// <summary>
        /// Sets whether the map itself is visible in the tree view control.
        /// </summary>
        public bool ShowMapNode
        {
            // Read when the tree is built; setting it does not rebuild by itself.
            get { return _bShowMapNode; }
            set { _bShowMapNode = value; }
        }

        /// <summary>
        /// Sets whether a context menu appears when the user right clicks in the tree view control.
        /// </summary>
        public bool ShowContextMenu
        {
            // Read by PopulateContextMenu and MouseDown.
            get { return _bShowContextMenu; }
            set { _bShowContextMenu = value; }
        }

        /// <summary>
        /// Sets whether the LayerControl should prompt the user before removing items from the tree control.
        /// </summary>
        public bool ConfirmLayerRemoval
        {
            // Checked together with the helper's IsRemovalConfirmed.
            get { return _bConfirmRemoval; }
            set { _bConfirmRemoval = value; }
        }

        /// <summary>
        /// Sets whether the user should be allowed to edit the name of map objects displayed in the tree view control.
        /// </summary>
        public bool AllowRenaming
        {
            // Read by PopulateMenu and by the F2 handling in KeyDown.
            get { return _bAllowRenaming; }
            set { _bAllowRenaming = value; }
        }

        /// <summary>
        /// Sets whether to enable drag-and-drop reordering of the elements in the tree view.
        /// </summary>
        public bool AllowDragAndDrop
        {
            // Read by ItemDrag, DragOver and DragDrop.
            get { return _bAllowDragDrop; }
            set { _bAllowDragDrop = value; }
        }

        /// <summary>
        /// Sets whether the LayerControl should update whenever the map's viewport changes.
        /// </summary>
        public bool UpdateWhenMapViewChanges
        {
            // Read by HandleMapViewChangedEvent and MenuItemViewEntireMap_Click.
            get { return _bUpdateWhenMapViewChanges; }
            set { _bUpdateWhenMapViewChanges = value; }
        }

        /// <summary>
        /// Sets whether the LayerControl should update when the map's underlying Layer collection
        /// is modified.
        /// </summary>
        public bool UpdateWhenCollectionChanges
        {
            // Read when handlers are attached and by each handler as it fires, so turning it off
            // also silences handlers already attached; the ClearHandlers methods detach only while
            // it is on.
            get { return _bUpdateWhenCollectionChanges; }
            set { _bUpdateWhenCollectionChanges = value; }
        }

        /// <summary>
        /// Sets whether the LayerControl should update when the map's name is changed.
        /// </summary>
        public bool UpdateWhenNameChanges
        {
            // Read by MapNameChangedEvent.
            get { return _bUpdateWhenNameChanges; }
            set { _bUpdateWhenNameChanges = value; }
        }
        /// <summary>
        /// Sets whether to display an input box where the user can enter the label for a newly added layer, label source, theme, or group layer.
        /// This setting only applies when the LayerControl adds the object on behalf of the end user.
        /// </summary>
        public bool EditNameAfterInsertingLayer
        {
            // Read by InsertNewLayers and CreateStyleOverride.
            get { return _bEditNameAfterInsertingLayer; }
            set { _bEditNameAfterInsertingLayer = value; }
        }
        /// <summary>
        /// Returns the PropertiesTabControl hosted by the LayerControl.
        /// </summary>
        public TeltaTro.Windows.Controls.PropertiesTabControl TabControl
        {
            get
            {
                return this.propertiesTabControl;
            }
        }

        /// <summary>
        /// Returns the ToolTip used within the control.
        /// </summary>
        public System.Windows.Forms.ToolTip ToolTip
        {
            get { return _toolTip; }
        }
        /// <summary>
        /// Returns the ToolStrip within the LayerControl.
        /// </summary>
        public System.Windows.Forms.ToolStrip ToolStrip
        {
            get { return this.toolStrip; }
        }
        /// <summary>
        /// Returns the Add SplitButton within the LayerControl.
        /// </summary>
        public System.Windows.Forms.ToolStripSplitButton AddButton
        {
            get { return this.toolStripSplitButtonAdd; }
        }
        /// <summary>
        /// Returns the Remove Button within the LayerControl.
        /// </summary>
        public System.Windows.Forms.ToolStripButton RemoveButton
        {
            get { return this.toolStripButtonRemove; }
        }
        /// <summary>
        /// Returns the Up Button within the LayerControl.
        /// </summary>
        public System.Windows.Forms.ToolStripButton UpButton
        {
            get { return this.toolStripButtonUp; }
        }
        /// <summary>
        /// Returns the Down Button within the LayerControl.
        /// </summary>
        public System.Windows.Forms.ToolStripButton DownButton
        {
            get { return this.toolStripButtonDown; }
        }

        /// <summary>
        /// Loaded on first use and shared by every LayerControl through the static field.
        /// </summary>
        private TeltaTro.Windows.Resources GetResources()
        {
            // Attempt to instantiate the objects...
            if (_resources == null)
                _resources = TeltaTro.Windows.Resources.GetResources();
            return _resources;
        }
        /// <summary>
        /// Provides access to the ImageList used in the LayerControl.  Use this for
        /// add custom images to the ImageList manually.
        /// <remarks>The user is responsible for setting image index and ordering for any images that they provide directply in the ImageList.</remarks>
        /// </summary>
        public System.Windows.Forms.ImageList ImageList
        {
            // LoadImageLists replaces this with the standard 19-image list during Setup; image
            // indices in LayerControlImage assume that list.
            get { return this.treeViewLayerList.ImageList; }
            set { this.treeViewLayerList.ImageList = value; }
        }
        /// <summary>
        /// Gets and sets the height of each node in the tree.
        /// </summary>
        public int ItemHeight
        {
            get { return this.treeViewLayerList.ItemHeight; }
            set { this.treeViewLayerList.ItemHeight = value; }
        }
        /// <summary>
        /// Gets/Set the currently selected tab in the tab control by category.
        /// </summary>
        public PropertiesCategory SelectedTab
        {
            get
            {
                // None when no properties control is showing.
                if (this.TabControl != null
                    && this.TabControl.SelectedUserControl != null)
                    return this.TabControl.SelectedUserControl.Category;
                else
                    return PropertiesCategory.None;
            }
            set
            {
                // Selects the first tab whose first control has the requested category; with no
                // match the selected tab stays as it was.
                PropertiesUserControl control = null;
                foreach (TabPage tab in this.TabControl.TabPages)
                {
                    control = tab.Controls[0] as PropertiesUserControl;
                    if (control != null)
                        if (control.Category == value)
                        {
                            this.TabControl.SelectedTab = tab;
                            break;
                        }
                }
            }
        }
        /// <summary>
        /// Gets the object that was 'right clicked' in the tree control.  If 'right click' was used to trigger
        /// a context menu, this method returns the object that the menu applies.  If SHIFT+F10 was used,
        /// this method returns the currently selected object in the tree control.
        /// </summary>
        public object ContextMenuTargetObject
        {
            get
            {
                // Set on MouseDown, KeyDown and AfterSelect, so after Shift+F10 it is the selected
                // node.
                TreeNode tn = _nodeUserClicked;
                return tn == null ? null : tn.Tag;
            }
        }
        /// <summary>
        /// Gets and sets the selected object in the tree's treeview.
        /// </summary>
        public object SelectedObject
        {
            get
            {
                // Null when nothing is selected.
                TreeNode tn = this.treeViewLayerList.SelectedNode;
                return tn == null ? null : tn.Tag;
            }

            set
            {
                // Null is ignored. Choosing the object already selected raises no AfterSelect, so
                // the context menu is refreshed for it here. While a rebuild is pending the value
                // is also stored as the override, so the rebuild selects it rather than the
                // scheduled object.
                if (value != null)
                {
                    if (value == this.SelectedObject)
                    {
                        _nodeUserClicked = this.treeViewLayerList.SelectedNode;
                        this.PopulateContextMenu(_nodeUserClicked);
                    }

                    if (this.timerRebuild != null && this.timerRebuild.Enabled)
                        _overrideObjectToSelect = value;
                    // Selects only if a node with this exact tag is in the current tree; otherwise
                    // the selection stays.
                    SelectNodeByTag(value, this.treeViewLayerList.Nodes);
                }
            }
        }
        /// <summary>
        /// Depth-first search comparing tags by reference; stops at the first match.
        /// </summary>
        private bool SelectNodeByTag(object obj, TreeNodeCollection nodes)
        {
            foreach (TreeNode n in nodes)
            {
                if (n.Tag == obj)
                {
                    this.treeViewLayerList.SelectedNode = n;
                    return true;
                }
                if (SelectNodeByTag(obj, n.Nodes))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Gets and sets the default override style for FeatureLayer objects.  This method assigns a new
        /// FeatureStyleModifier as a child to the currently selected layer, using the provided Style parameter.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CompositeStyle DefaultOverrideStyle
        {
            // Built on first use: an area style whose line and interior apply nothing, a line
            // style applying nothing, a default text style and a stock symbol applying nothing.
            // The interior's colors and pattern are set though it applies nothing.
            get
            {
                if (_defaultOverrideStyle == null)
                {
                    SimpleLineStyle ls = new SimpleLineStyle();
                    ls.SetApplyNone();
                    SimpleInterior ii = new SimpleInterior();
                    ii.ForeColor = System.Drawing.Color.LightGray;
                    ii.BackColor = System.Drawing.Color.White;
                    ii.Pattern = 1;
                    ii.SetApplyNone();
                    AreaStyle a = new AreaStyle(ls, ii);
                    SimpleLineStyle ls2 = new SimpleLineStyle();
                    ls2.SetApplyNone();
                    BasePointStyle bs = StockStyles.DefaultSymbol();
                    bs.SetApplyNone();
                    _defaultOverrideStyle = new CompositeStyle(a, ls2, new TextStyle(), bs);
                }
                return _defaultOverrideStyle;
            }
            set
            {
                // Null is ignored so the getter keeps returning a style.
                if (value != null)
                    _defaultOverrideStyle = value;
            }
        }

        /// <summary>
        /// Get/Set the type of image to be used for feature layers.
        /// </summary>
        public LayerControl.ImageType FeatureLayerImageType
        {
            // Read as each node is created; changing it affects only nodes built afterwards.
            get { return _imageType; }
            set { _imageType = value; }
        }

        /// <summary>
        /// Get/Set the max size for point styles to be used for feature layers.
        /// </summary>
        public double PointSampleMaximumPointSize
        {
            // RenderThumbnail shrinks larger point sizes to this value on the style read from the
            // table; smaller sizes are kept.
            get { return _maxSymbolSamplePointSize; }
            set { _maxSymbolSamplePointSize = value; }
        }

        /// <summary>
        /// Gets access to the pending change user controls.
        /// </summary>
        public IList<PropertiesUserControl> PendingChangeControls
        {
            // The live list; adding a control here makes ProcessPendingChanges reach it.
            get { return _pendingChangeControls; }
        }
        /// <summary>
        /// Get/Set Labelsource removal when its associated table is removed.
        /// The default setting is pop up a dialog which allows the end user
        /// to choose whether to automatically remove the related label source.
        /// </summary>
        public LayerControl.LabelRemoval AutomaticLabelRemoval
        {
            // Consulted by PerformRemove after a feature layer is removed.
            get { return _labelRemoval; }
            set { _labelRemoval = value; }
        }
        /// <summary>
        /// Gets and sets the hot key mnemonic key press (Ctrl+F10) for accessing the Add
        /// button.  This is only active when the Add button is visible.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Windows.Forms.Keys AddMenuMnemonic
        {
            // Compared against e.KeyData in KeyDown, so it must include the modifier keys.
            get { return _AddMenuKeys; }
            set { _AddMenuKeys = value; }
        }
        #endregion

        #region Put changes

        /// <summary>
        /// Executes pending changes identified in the contained controls.
        /// </summary>
        public void ProcessPendingChanges(bool bApply, bool bDialogIsDismissed)
        {
            // Forwards the flags to each registered control in the order they were added.
            if (_pendingChangeControls != null)
            {
                foreach (PropertiesUserControl propsControl in _pendingChangeControls)
                    propsControl.ProcessPendingChanges(bApply, bDialogIsDismissed);
            }
        }
        #endregion

        #region methods for working with names and classes
        /// <summary>
        /// Returns the specified menu item, which can then be modified or removed.
        /// </summary>
        public System.Windows.Forms.ToolStripMenuItem GetMenuItem(LayerControl.LayerControlMenuItem menuItemEnum)
        {
            // Returns the shared instance, so changing it affects every per-type list that holds
            // it; an undefined value returns null.
            System.Windows.Forms.ToolStripMenuItem m = null;
            switch (menuItemEnum)
            {
                case LayerControl.LayerControlMenuItem.AddLabelTheme:
                    m = _menuItemInsertLabelTheme;
                    break;
                case LayerControl.LayerControlMenuItem.AddStyleOverride:
                    m = _menuItemInsertStyleOverride;
                    break;
                case LayerControl.LayerControlMenuItem.AddTheme:
                    m = _menuItemInsertTheme;
                    break;
                case LayerControl.LayerControlMenuItem.ClearMap:
                    m = _menuItemRemoveAll;
                    break;
                case LayerControl.LayerControlMenuItem.DuplicateStyleOverride:
                    m = _menuItemDuplicateStyleOverride;
                    break;
                case LayerControl.LayerControlMenuItem.InsertGroupLayer:
                    m = _menuItemInsertGroupLayer;
                    break;
                case LayerControl.LayerControlMenuItem.InsertGroupLayerIntoGroup:
                    m = _menuItemInsertGroupLayerIntoGroup;
                    break;
                case LayerControl.LayerControlMenuItem.InsertLabelLayer:
                    m = _menuItemInsertLabelLayer;
                    break;
                case LayerControl.LayerControlMenuItem.InsertLabelLayerIntoGroup:
                    m = _menuItemInsertLabelLayerIntoGroup;
                    break;
                case LayerControl.LayerControlMenuItem.InsertLayers:
                    m = _menuItemInsertLayer;
                    break;
                case LayerControl.LayerControlMenuItem.InsertLayersIntoGroup:
                    m = _menuItemInsertLayerIntoGroup;
                    break;
                case LayerControl.LayerControlMenuItem.InsertLayersToBeLabeled:
                    m = _menuItemInsertLayerToBeLabeled;
                    break;
                case LayerControl.LayerControlMenuItem.MoveDown:
                    m = menuItemMoveDown;
                    break;
                case LayerControl.LayerControlMenuItem.MoveUp:
                    m = menuItemMoveUp;
                    break;
                case LayerControl.LayerControlMenuItem.OpenTables:
                    m = _menuItemOpenTable;
                    break;
                case LayerControl.LayerControlMenuItem.Remove:
                    m = menuItemRemove;
                    break;
                case LayerControl.LayerControlMenuItem.Rename:
                    m = _menuItemRename;
                    break;
                case LayerControl.LayerControlMenuItem.ViewEntireLayer:
                    m = _menuItemViewEntireLayer;
                    break;
                case LayerControl.LayerControlMenuItem.ViewEntireMap:
                    m = _menuItemViewEntireMap;
                    break;
                case LayerControl.LayerControlMenuItem.MakeThisTheOnlySelectableLayer:
                    m = _menuItemMakeThisTheOnlySelectableLayer;
                    break;
                case LayerControl.LayerControlMenuItem.InsertGraticuleLayer:
                    m = _menuItemInsertGraticuleLayer;
                    break;
                case LayerControl.LayerControlMenuItem.ExportSelectedLayerThemeStyle:
                    m = _menuItemExportSelectedLayerThemeStyle;
                    break;
                case LayerControl.LayerControlMenuItem.ImportSelectedLayerStyle:
                    m = _menuItemImportSelectedLayerThemeStyle;
                    break;
            }
            return m;
        }
        #endregion

        #region Protected ovverides
        /// <summary>
        /// Raisees the Selection Changed Event.
        /// </summary>
        /// <param name="e">Event Arguments.</param>
        protected void OnSelectionChanged(EventArgs e)
        {
            // Raised by AfterSelect for every selection change, including those made in code.
            if (SelectionChanged != null)
                SelectionChanged(this, e);
        }

        #endregion

        #region Private methods
        /// <summary>
        /// Rebuilds the whole tree from the map. BuildTree attaches collection handlers as it walks
        /// and returns the node tagged with objectToSelect; that node, or the first root, is then
        /// selected and the tabs and buttons refreshed. An empty tree instead empties the tabs, the
        /// context menu and the Add drop-down.
        /// </summary>
        private void RefreshLayerTree(object objectToSelect)
        {

            // Clean up...
            this.treeViewLayerList.Nodes.Clear();
            TreeNode tnToSelect = null;

            TreeNode rootNode = null;
            if (_bShowMapNode)
            {
                // Build the map node...
                rootNode = CreateTreeNode(_map, _mapHelper);
                this.treeViewLayerList.Nodes.Add(rootNode);
                // and build the nodes under it.
                tnToSelect = BuildTree(rootNode.Nodes, _layers, objectToSelect);
                // BuildTree only tags layers and their children, so the map node is chosen here.
                if (objectToSelect == _map)
                    tnToSelect = rootNode;
                rootNode.Expand();
            }
            else
                tnToSelect = BuildTree(this.treeViewLayerList.Nodes, _layers, objectToSelect);
            // Clean up feature renderer stuffs.
            if (FeatureLayerImageType == ImageType.Sample)
                CleanupFeatureRenderer();

            // select the map node or the first node...
            if (this.treeViewLayerList.Nodes.Count > 0)
            {
                // Setting SelectedNode raises AfterSelect, which may already populate the tabs;
                // they are populated here again so they match the selection even when AfterSelect
                // skipped it.
                this.treeViewLayerList.SelectedNode = tnToSelect != null ? tnToSelect : this.treeViewLayerList.Nodes[0];
                _bRepopulatingTabControl = true;
                PopulateTabControls();
                _bRepopulatingTabControl = false;
                UpdateButtons();
            }
            else
            {
                // map has no layers
                _bRepopulatingTabControl = true;
                // An empty list gives the tab control no pages.
                this.propertiesTabControl.Setup(new List<PropertiesUserControl>());
                _bRepopulatingTabControl = false;
                UpdateButtons();
                // reset the ContextMenu
                this.contextMenuRightClick.Items.Clear();
                this.toolStripSplitButtonAdd.DropDownItems.Clear();
            }
        }

        /// <summary>
        /// Builds the standard image list; the first bitmap fixes ImageSize for the whole list, so
        /// images later passed to SetLayerImage or SetTableImage must be that size. The add order
        /// must match LayerControlImage.
        /// </summary>
        private void LoadImageLists()
        {
            // Load the assorted image lists...

            ImageList imList = new ImageList();
            imList.ColorDepth = ColorDepth.Depth16Bit;
            Bitmap temp = GetResources().GetBitmap("LayerControlMap");
            imList.ImageSize = temp.Size;
            imList.Images.Add(temp); // 0
            imList.Images.Add(GetResources().GetBitmap("LayerControlLayer")); // 1
            imList.Images.Add(GetResources().GetBitmap("LayerControlGroup")); // 2
            imList.Images.Add(GetResources().GetBitmap("LayerControlLabel")); // 3
            imList.Images.Add(GetResources().GetBitmap("LayerControlLabelSource_old")); // 4
            imList.Images.Add(GetResources().GetBitmap("LayerControlLabelModifier")); // 5
            imList.Images.Add(GetResources().GetBitmap("LayerControlRanged")); // 6
            imList.Images.Add(GetResources().GetBitmap("LayerControlIndividual")); // 7
            imList.Images.Add(GetResources().GetBitmap("LayerControlPie")); // 8
            imList.Images.Add(GetResources().GetBitmap("LayerControlBar")); // 9
            imList.Images.Add(GetResources().GetBitmap("LayerControlGraduated")); // 10

            imList.Images.Add(GetResources().GetBitmap("LayerControlDotDensity")); // 11

            imList.Images.Add(GetResources().GetBitmap("LayerControlLayerPoint")); // 12
            imList.Images.Add(GetResources().GetBitmap("LayerControlLayerLine")); // 13
            imList.Images.Add(GetResources().GetBitmap("LayerControlLayerRegion")); // 14
            imList.Images.Add(GetResources().GetBitmap("LayerControlLayerRaster")); // 15
            imList.Images.Add(GetResources().GetBitmap("LayerControlLayerText")); // 16

            imList.Images.Add(GetResources().GetBitmap("LayerControlStyleOverride")); // 17
            imList.Images.Add(GetResources().GetBitmap("LayerControlGraticuleLayer")); // 18
            // Assigning through the property hands the list to the tree view.
            ImageList = imList;
        }

        /// <summary>
        /// Builds a TreeView Nodes collection using the layers from the passed-in Layers object.
        /// </summary>
        /// <param name="treeNodeCollection">The TreeNodeCollection where nodes should be inserted</param>
        /// <param name="layers">LayersBase object containing the source layers, could be Map.Layers</param>
        /// <param name="objToSelect">Object representing the node to highlight in the TreeView, for example a layer that was just added</param>
        /// <returns>TreeNode object that should be selected.</returns>
        private TreeNode BuildTree(TreeNodeCollection nodes, LayersBase layers, Object objToSelect)
        {
            // Recursively adds one node per layer and, when that layer's helper shows children,
            // nodes for its style modifiers, label sources and their label modifiers, expanding as
            // the helpers ask. Handlers are attached to every collection walked when updating on
            // collection changes is on. Returns the last node built whose tag is objToSelect, or
            // null.
            TreeNode tnToSelect = null;
            if (layers == null)
                return tnToSelect;

            // attach notifications before rebuilding the tree (which triggers the events, of course).
            if (_bUpdateWhenCollectionChanges)
            {
                // Layers collections get no RemovedAll handler, unlike modifier and label source
                // collections.
                layers.Added += _collectionAddedHandler;
                layers.Moved += _collectionMovedHandler;
                layers.Removed += _collectionRemovedHandler;
            }
            foreach (IMapLayer iml in layers)
            {
                // The helper may be null for an unrecognised type, in which case CreateTreeNode
                // gives the node a blank label.
                ILayerNodeHelper helper = GetClosestLayerTypeHelper(iml);
                FeatureLayer fl = iml as FeatureLayer;
                TreeNode newNode = CreateTreeNode(iml, helper);
                if (objToSelect == iml)
                    tnToSelect = newNode;
                nodes.Add(newNode);

                // Modifiers are listed, and their collection watched, only when the layer helper
                // shows children.
                if (fl != null)
                {
                    if (helper.ShowChildren)
                    {
                        FeatureStyleModifiers featStMod = fl.Modifiers;
                        foreach (FeatureStyleModifier fsm in featStMod)
                        {
                            ILayerNodeHelper fsmHelper = GetClosestLayerTypeHelper(fsm);
                            TreeNode fsmNode = CreateTreeNode(fsm, fsmHelper);
                            newNode.Nodes.Add(fsmNode);
                            if (objToSelect == fsm)
                                tnToSelect = fsmNode;
                        }
                        if (helper.ExpandChildren)
                            newNode.Expand();

                        // attach notifications after rebuilding the tree
                        if (_bUpdateWhenCollectionChanges)
                        {
                            featStMod.Added += _collectionAddedHandler;
                            featStMod.Moved += _collectionMovedHandler;
                            featStMod.Removed += _collectionRemovedHandler;
                            featStMod.RemovedAll += _collectionRemovedAllHandler;
                        }
                    }
                }
                else if (iml is LabelLayer)
                {
                    if (helper.ShowChildren)
                    {
                        LabelSources labelSources = ((LabelLayer)iml).Sources;
                        foreach (LabelSource ls in labelSources)
                        {
                            ILayerNodeHelper lsHelper = GetClosestLayerTypeHelper(ls);
                            TreeNode lsNode = CreateTreeNode(ls, lsHelper);
                            newNode.Nodes.Add(lsNode);
                            if (objToSelect == ls)
                                tnToSelect = lsNode;
                            // Label modifiers, and the handlers on their collection, depend on the
                            // label source helper rather than the label layer helper.
                            if (lsHelper.ShowChildren)
                            {
                                foreach (LabelModifier lm in ls.Modifiers)
                                {
                                    ILayerNodeHelper lmHelper = GetClosestLayerTypeHelper(lm);
                                    TreeNode lmNode = CreateTreeNode(lm, lmHelper);
                                    lsNode.Nodes.Add(lmNode);
                                    if (objToSelect == lm)
                                        tnToSelect = lmNode;
                                }
                                if (_bUpdateWhenCollectionChanges)
                                {
                                    ls.Modifiers.Added += _collectionAddedHandler;
                                    ls.Modifiers.Moved += _collectionMovedHandler;
                                    ls.Modifiers.Removed += _collectionRemovedHandler;
                                    ls.Modifiers.RemovedAll += _collectionRemovedAllHandler;
                                }
                                if (lsHelper.ExpandChildren)
                                    lsNode.Expand();
                            }
                        }
                        if (_bUpdateWhenCollectionChanges)
                        {
                            labelSources.Added += _collectionAddedHandler;
                            labelSources.Moved += _collectionMovedHandler;
                            labelSources.Removed += _collectionRemovedHandler;
                            labelSources.RemovedAll += _collectionRemovedAllHandler;
                        }
                        if (helper.ExpandChildren)
                            newNode.Expand();
                    }
                }
                else if (iml is GroupLayer)
                {
                    if (helper.ShowChildren)
                    {
                        // Recurses with the group as the layers collection; a match found inside
                        // replaces any earlier one.
                        TreeNode newTnToSelect = BuildTree(newNode.Nodes, (GroupLayer)iml, objToSelect);
                        if (newTnToSelect != null)
                            tnToSelect = newTnToSelect;
                        if (helper.ExpandChildren)
                            newNode.Expand();
                    }
                }
            }
            return tnToSelect;
        }

        /// <summary>
        /// Unhooks event handlers from a feature layer and its child elements.
        /// </summary>
        /// <param name="layer"></param>
        private void ClearHandlersFromFeatureLayer(FeatureLayer layer)
        {
            // Detaches only while the update flag is on, mirroring the condition under which
            // BuildTree attached.
            if (_bUpdateWhenCollectionChanges)
            {
                FeatureStyleModifiers m = layer.Modifiers;
                m.Added -= _collectionAddedHandler;
                m.Moved -= _collectionMovedHandler;
                m.Removed -= _collectionRemovedHandler;
                m.RemovedAll -= _collectionRemovedAllHandler;
            }
        }

        /// <summary>
        /// Unhooks event handlers from a label source.
        /// </summary>
        /// <param name="source"></param>
        private void ClearHandlersFromLabelSource(LabelSource source)
        {
            // Label modifiers have no child collections, so only this one collection is detached.
            if (_bUpdateWhenCollectionChanges)
            {
                LabelModifiers m = source.Modifiers;
                m.Added -= _collectionAddedHandler;
                m.Moved -= _collectionMovedHandler;
                m.Removed -= _collectionRemovedHandler;
                m.RemovedAll -= _collectionRemovedAllHandler;
            }
        }

        /// <summary>
        /// Unhooks event handlers from a label layer and its child elements.
        /// </summary>
        /// <param name="layer"></param>
        private void ClearHandlersFromLabelLayer(LabelLayer layer)
        {
            // Detaches each source's modifiers first, then the sources collection itself.
            if (_bUpdateWhenCollectionChanges)
            {
                LabelSources sources = layer.Sources;
                foreach (LabelSource ls in sources)
                    ClearHandlersFromLabelSource(ls);
                sources.Added -= _collectionAddedHandler;
                sources.Moved -= _collectionMovedHandler;
                sources.Removed -= _collectionRemovedHandler;
                sources.RemovedAll -= _collectionRemovedAllHandler;
            }
        }

        /// <summary>
        /// Unhooks event handlers from a layers collection (map.layers or grouplayer) and
        /// its child elements.
        /// </summary>
        /// <param name="layer"></param>
        private void ClearHandlersFromLayersBase(LayersBase layers)
        {
            // Walks the collection and recurses into groups; feature and label layers detach their
            // own child collections.
            if (layers != null)
            {
                if (_bUpdateWhenCollectionChanges)
                {
                    layers.Added -= _collectionAddedHandler;
                    layers.Moved -= _collectionMovedHandler;
                    layers.Removed -= _collectionRemovedHandler;
                }
                foreach (IMapLayer ml in layers)
                {
                    if (ml is FeatureLayer)
                        ClearHandlersFromFeatureLayer((FeatureLayer)ml);
                    else if (ml is LabelLayer)
                        ClearHandlersFromLabelLayer((LabelLayer)ml);
                    else if (ml is GroupLayer)
                        ClearHandlersFromLayersBase((GroupLayer)ml);
                }
            }
        }

        /// <summary>
        /// Unhooks event handlers from the supplied object and, if applicable, related
        /// child objects.
        /// </summary>
        /// <param name="obj"></param>
        private void ClearHandlers(object obj)
        {
            // Dispatches on the removed object's kind; a GroupLayer is a LayersBase, as the
            // recursive call above passes one, so removed groups take the second branch.
            if (obj is FeatureLayer)
                ClearHandlersFromFeatureLayer((FeatureLayer)obj);
            else if (obj is LayersBase)
                ClearHandlersFromLayersBase((LayersBase)obj);
            else if (obj is LabelLayer)
                ClearHandlersFromLabelLayer((LabelLayer)obj);
            else if (obj is LabelSource)
                ClearHandlersFromLabelSource((LabelSource)obj);
        }

        /// <summary>
        /// Update the buttons in the interface.
        /// </summary>
        private void UpdateButtons()
        {
            // see if the operation should be enabled...
            TreeNode tn = this.treeViewLayerList.SelectedNode;

            // Clear out all the buttons if there is no selection, or nothing in the tree
            if ((tn == null)
                || (tn.Tag == null))
            {
                // No selection, or a node without a tag, disables every toolbar button including
                // Add.
                if (this.toolStripButtonRemove != null)
                    this.toolStripButtonRemove.Enabled = false;
                if (this.toolStripButtonUp != null)
                    this.toolStripButtonUp.Enabled = false;
                if (this.toolStripButtonDown != null)
                    this.toolStripButtonDown.Enabled = false;
                if (this.toolStripSplitButtonAdd != null)
                    this.toolStripSplitButtonAdd.Enabled = false;
                return;
            }

            // if not clearing out all buttons, at least enable add
            this.toolStripSplitButtonAdd.Enabled = true;

            // Enable button if this is not the map (since that can't be removed)
            if (this.toolStripButtonRemove != null)
            {
                // Remove is off for the map node and for objects whose helper refuses removal;
                // with no helper it stays on.
                bool bEnable = true;
                ILayerNodeHelper helper = GetClosestLayerTypeHelper(tn.Tag);
                if (tn.Tag is Map)
                    bEnable = false;
                else if (helper != null)
                    if (!helper.IsRemovalAllowed(tn.Tag))
                        bEnable = false;
                this.toolStripButtonRemove.Enabled = bEnable;
            }

            // Enable button if there is a 'previous' node to swap with
            if (tn.Tag != null)
            {
                // Up and Down follow the tree's siblings, which mirror the order of the model
                // collection.
                if (this.toolStripButtonUp != null)
                    this.toolStripButtonUp.Enabled = GetPreviousSibling(tn) != null;

                // Enable button if there is a 'next' node to swap with
                if (this.toolStripButtonDown != null)
                    this.toolStripButtonDown.Enabled = GetNextSibling(tn) != null;
            }
        }

        /// <summary>
        /// Returns the siblings.
        /// </summary>
        /// <param name="tn"></param>
        /// <returns>TreeNode, null if siblings are not there.</returns>
        private TreeNode GetPreviousSibling(TreeNode tn)
        {
            // Siblings come from the parent's nodes, or the root collection for top-level nodes.
            // Example: at index 0 it returns null, at index 2 the node at 1; a node not in the
            // collection gives index -1 and null.
            TreeNode tnSibling = null;
            TreeNodeCollection tnc = null;

            TreeNode parent = tn.Parent;
            if (parent != null)
                tnc = parent.Nodes;
            else
                tnc = this.treeViewLayerList.Nodes;

            int nIndex = tnc.IndexOf(tn);
            if (nIndex >= 1)
                tnSibling = tnc[--nIndex];
            return tnSibling;
        }
        /// <summary>
        /// Returns the siblings.
        /// </summary>
        /// <param name="tn"></param>
        /// <returns>TreeNode, null if siblings are not there.</returns>
        private TreeNode GetNextSibling(TreeNode tn)
        {
            // Example: with three siblings, index 1 yields the node at 2 and index 2 yields null.
            TreeNode tnSibling = null;
            TreeNodeCollection tnc = null;

            TreeNode parent = tn.Parent;
            if (parent != null)
                tnc = parent.Nodes;
            else
                tnc = this.treeViewLayerList.Nodes;

            int nIndex = tnc.IndexOf(tn);
            if (nIndex >= 0 && nIndex < tnc.Count - 1)
                tnSibling = tnc[++nIndex];
            return tnSibling;
        }

        /// <summary>
        /// Simple method for getting a "bucket" type of object so we can categorize what things should have for their context menu
        /// Avoid lots of hard coded logic with type checking here for all types...
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private Type GetBaseType(object obj)
        {
            // Returns the bucket used when no list is registered for the exact type; more specific
            // checks come first so the narrowest bucket wins. Types matching none of the checks
            // return their own type, which repeats the exact lookup.
            if (obj is FeatureStyleModifier)
                return typeof(FeatureStyleModifier);
            else if (obj is FeatureLayer)
                return typeof(FeatureLayer);
            else if (obj is UserDrawLayer)
                return typeof(UserDrawLayer);
            else if (obj is MapLayer)
                return typeof(MapLayer);
            else if (obj is GroupLayer)
                return typeof(GroupLayer);
            else if (obj is IMapLayer)
                return typeof(IMapLayer);
            else if (obj is LabelSource)
                return typeof(LabelSource);
            else if (obj is LabelModifier)
                return typeof(LabelModifier);
            else if (obj is Map)
                return typeof(Map);
            return obj.GetType();
        }

        /// <summary>
        /// Picks the image in this order: the layer's alias image, the table's alias image, then by
        /// FeatureLayerImageType (predominant geometry icon, or for Sample a raster icon, stored
        /// table image or a newly drawn thumbnail), then the helper's default image. Without a
        /// helper the node gets a blank label and image 0. Tags the node with the object and syncs
        /// its check state.
        /// </summary>
        private TreeNode CreateTreeNode(object sourceObject, ILayerNodeHelper helper)
        {
            TreeNode retVal = null;
            if (helper != null)
            {
                // Creating tree node...
                int nImageIndex = -1;

                // fl is assigned only in the else branch, so a layer with its own alias image
                // skips all the feature layer logic below.
                FeatureLayer fl = null;
                TeltaTro.Mapping.IMapLayer iml = sourceObject as TeltaTro.Mapping.IMapLayer;
                // First, see if we have an item representing this particular layer...
                if (iml != null && _htLayerImages.ContainsKey(iml.Alias))
                    nImageIndex = (int)_htLayerImages[iml.Alias];
                else
                {
                    // Next, see if we have an item representing the table that this feature layer is
                    // basing it's display on
                    fl = sourceObject as FeatureLayer;
                    if ((fl != null) && _htTableImages.ContainsKey(fl.Table.Alias))
                        nImageIndex = (int)_htTableImages[fl.Table.Alias];
                }

                if ((nImageIndex == -1) && fl != null)
                {
                    // The table info drives both the geometry lookup and the raster check.
                    TableInfo ti = (sourceObject as FeatureLayer).Table.TableInfo;

                    // Otherwise, if we are configured to show 'predominant geometry types' for feature layers,
                    // determine these here.
                    if (FeatureLayerImageType == ImageType.PredominantGeometry)
                    {
                        // Uses the first geometry column found; a table with none keeps -1 and
                        // falls back to the helper image.
                        GeometryColumn col = null;
                        foreach (Column colTmp in ti.Columns)
                        {
                            col = colTmp as GeometryColumn;
                            if (col != null)
                                break;
                        }
                        // Draw the associated icon...
                        if (col != null)
                        {
                            // Geometry types not listed here, such as Polygon or LineString, leave
                            // -1.
                            switch (col.PredominantGeometryType)
                            {
                                case GeometryType.Point:
                                case GeometryType.MultiPoint:
                                    nImageIndex = (int)LayerControlImage.PointLayerImageNumber;
                                    break;
                                case GeometryType.Curve:
                                case GeometryType.MultiCurve:
                                    nImageIndex = (int)LayerControlImage.LineLayerImageNumber;
                                    break;
                                case GeometryType.MultiPolygon:
                                case GeometryType.FeatureGeometryCollection:
                                case GeometryType.Rectangle:
                                case GeometryType.RoundedRectangle:
                                case GeometryType.Ellipse:
                                    {
                                        // Region-type geometry on a raster table gets the raster
                                        // icon.
                                        if (ti.IsRaster)
                                            nImageIndex = (int)LayerControlImage.RasterLayerImageNumber;
                                        else
                                            nImageIndex = (int)LayerControlImage.RegionLayerImageNumber;
                                        break;
                                    }
                                case GeometryType.LegacyText:
                                    nImageIndex = (int)LayerControlImage.TextLayerImageNumber;
                                    break;
                            }
                        }
                    }

                    // Otherwise, if we are configured to show 'sample symbols' for feature layers,
                    // determine it here.
                    if (FeatureLayerImageType == ImageType.Sample)
                    {
                        // Raster tables get the raster icon even when a table image was stored for
                        // them.
                        if (ti.IsRaster)
                            // Raster layers
                            nImageIndex = (int)LayerControlImage.RasterLayerImageNumber;
                        else if (_htTableImages.ContainsKey(fl.Table.Alias))
                            nImageIndex = (int)_htTableImages[fl.Table.Alias];
                        else
                        {
                            // Created on demand and reused for every table in one build;
                            // RefreshLayerTree and InsertNewLayers release it afterwards.
                            // RenderThumbnail stores its result, so the next node for the same
                            // table takes the branch above.
                            SetupFeatureRenderer();
                            nImageIndex = RenderThumbnail(fl.Table);
                        }
                    }
                }

                // Times up for smarts.  If we haven't gotten an image index number yet, revert back
                // to the default image for this layer type.
                if (nImageIndex == -1)
                    nImageIndex = helper.Image;

                // Verify we know where the image is located in our image lists...
                retVal = new TreeNode(helper.GetName(sourceObject), nImageIndex, nImageIndex);
            }
            else
                retVal = new TreeNode(" ", 0, 0);
            // Tag the node with the object representation it
            retVal.Tag = sourceObject;

            // Syncs the check state from the model; SetNodeStyle does nothing when check boxes are
            // off.
            SetNodeStyle(retVal, true);

            return retVal;
        }

        /// <summary>
        /// Perform additional help node configuration such as the check state of the node.
        /// </summary>
        /// <param name="tn"></param>
        private void SetNodeStyle(TreeNode tn, bool updateCheckbox)
        {
            // Reads Enabled from each supported object kind into the node's check state; other
            // tags, the map among them, keep true and are shown checked.
            if (tn == null)
                return;
            if (tn.Tag == null)
                return;
            object tag = tn.Tag;
            // Disabled MapLayers and Disabled GroupLayers...
            bool bEnable = true;
            bool bVisible = true;
            if (tag is MapLayer)
            {
                bEnable = ((MapLayer)tag).Enabled;
                bVisible = ((MapLayer)tag).IsVisible;
            }
            else if (tag is GroupLayer)
            {
                bEnable = ((GroupLayer)tag).Enabled;
                bVisible = ((GroupLayer)tag).IsVisible;
            }
            else if (tag is LabelSource)
            {
                bEnable = ((LabelSource)tag).Enabled;
                bVisible = ((LabelSource)tag).Visible;
            }
            else if (tag is FeatureStyleModifier)
            {
                bEnable = ((FeatureStyleModifier)tag).Enabled;
                bVisible = ((FeatureStyleModifier)tag).Visible;
            }
            else if (tag is LabelModifier)
            {
                bEnable = ((LabelModifier)tag).Enabled;
                bVisible = ((LabelModifier)tag).Visible;
            }

            // Writes only when the value differs, because setting Checked raises AfterCheck, which
            // writes Enabled back and selects the node.
            if (updateCheckbox)
                if (this.CheckBoxes)
                    if (tn.Checked != bEnable)
                        tn.Checked = bEnable;
        }

        /// <summary>
        /// Recursive; visits every node of the tree when called with the root collection.
        /// </summary>
        private void UpdateNodeStyles(TreeNodeCollection nodes)
        {
            foreach (TreeNode n in nodes)
            {
                SetNodeStyle(n, true);
                UpdateNodeStyles(n.Nodes);
            }
        }

        /// <summary>
        /// Creates a FeatureRenderer.
        /// </summary>
        private void SetupFeatureRenderer()
        {
            // Runs only when no exporter exists: a non-earth coordinate system whose bounds span
            // the image size, a feature renderer under a unique generated name, and an exporter
            // sized to the image list with a white one-pixel border pen. Example: with 18x18
            // images the bounds run from 0 to 18 on both axes.
            if ((this.ImageList != null) && (_mapexport == null))
            {

                System.Drawing.Size size = this.ImageList.ImageSize;

                // Coordsys and bounds...
                _csys = Session.Current.CoordSysFactory.CreateCoordSys(CoordSysType.NonEarth, null, DistanceUnit.Meter, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, new DRect(0d, 0d, (double)size.Width, (double)size.Height), null);

                // Feature renderer...
                string tablename = GetNextName("tablethumbnails");
                // GetNextName gives each renderer a name no earlier one used.
                _fr = Session.Current.MapFactory.CreateFeatureRenderer(tablename, tablename, System.IntPtr.Zero, size, _csys);
                _fr.SetView(_csys.Bounds, _csys);

                // Map exporter / image res...
                _mapexport = new MapExport(_fr);
                _mapexport.BorderPen = _borderPen;
                TeltaTro.Mapping.ExportSize es = new TeltaTro.Mapping.ExportSize(size.Width, size.Height, (System.Int16)96);
                _mapexport.ExportSize = es;
            }
        }
        /// <summary>
        /// Disposes the exporter and drops the renderer so the next SetupFeatureRenderer builds
        /// both again.
        /// </summary>
        private void CleanupFeatureRenderer()
        {
            if (_mapexport != null)
            {
                _mapexport.Dispose();
                _mapexport = null;
            }
            if (_fr != null)
                _fr = null;
        }

        /// <summary>
        /// Determine what style is being used by the given FeatureLayer and render a sample of it in
        /// the image list.  Add the resulting thumbnail to the list's images, and save its image number
        /// in the _htTableImages hashtable for later use.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private int RenderThumbnail(Table t)
        {
            // Reads mi_style over a new connection and keeps the first non-null value; a composite
            // style is reduced to the part matching the first geometry column's predominant type.
            // A line, area, symbol or text sample is then drawn with it, exported and stored
            // through SetTableImage. Returns that index, or -1 when the renderer is missing, the
            // query fails, no style is found or the style has no sample kind.
            int thumbNail = -1;

            Style cs = null;
            // each table has an override column, 'MI_Style', specify what style should be used.
            // read the column, determine the style used, and pass in to f.RenderStyle...
            if (_fr != null && _mapexport != null)
            {
                MIConnection dbConnection = null;
                GalveTec dbCommand = null;
                MIDataReader dbReader = null;
                try
                {
                    dbConnection = new MIConnection();
                    dbConnection.Open();
                    dbCommand = dbConnection.CreateCommand();
                    // Wraps the alias in double quotes with any embedded quotes doubled, so the
                    // whole alias is read as one quoted name.
                    dbCommand.CommandText = "select mi_style from \"" + t.Alias.Replace("\"", "\"\"") + "\"";
                    dbCommand.CommandType = System.Data.CommandType.Text;
                    dbReader = dbCommand.ExecuteReader();
                    while (dbReader.Read())
                    {
                        // Rows with a null style are skipped until one has a value.
                        if (!dbReader.IsDBNull(0))
                        {
                            cs = dbReader.GetStyle(0);
                            break;
                        }
                    }
                    
                }
                catch (MIException)
                {
                }
                finally
                {
                    // Command, reader and connection are released whether or not the query
                    // succeeded; an MIException leaves cs null.
                    if (dbCommand != null)
                    {
                        dbCommand.Dispose();
                        dbCommand = null;
                    }
                    if (dbReader != null)
                        dbReader.Close();
                    if (dbConnection != null)
                    {
                        dbConnection.Close();
                        dbConnection = null;
                    }
                }

                if (cs != null)
                {
                    Feature feat = null;
                    // in the case of composite styles, extract the appropriate component and render it...
                    if (cs is CompositeStyle)
                    {
                        GeometryType gt = GeometryType.MultiPolygon;
                        bool foundGeometryColumn = false;
                        // Only the first geometry column decides which component is used.
                        foreach (Column col in t.TableInfo.Columns)
                        {
                            GeometryColumn gcol = col as GeometryColumn;
                            if (gcol != null)
                            {
                                gt = (col as GeometryColumn).PredominantGeometryType;
                                foundGeometryColumn = true;
                                break;
                            }
                        }
                        // if no geometry column then this is a raster (or seamless?) table
                        // this should never be reached, since raster tables are handled elsewhere..
                        if (foundGeometryColumn == true)
                        {
                            // A composite style whose geometry type is not listed stays composite,
                            // matches none of the sample branches and gives -1.
                            switch (gt)
                            {
                                case GeometryType.Point:
                                case GeometryType.MultiPoint:
                                    cs = (cs as CompositeStyle).SymbolStyle;
                                    break;
                                case GeometryType.Curve:
                                case GeometryType.LineString:
                                case GeometryType.Arc:
                                case GeometryType.MultiCurve:
                                    cs = (cs as CompositeStyle).LineStyle;
                                    break;
                                case GeometryType.Unknown:
                                case GeometryType.MultiPolygon:
                                case GeometryType.Polygon:
                                case GeometryType.Ring:
                                case GeometryType.Rectangle:
                                case GeometryType.RoundedRectangle:
                                case GeometryType.Ellipse:
                                    cs = (cs as CompositeStyle).AreaStyle;
                                    break;
                                case GeometryType.LegacyText:
                                    cs = (cs as CompositeStyle).TextStyle;
                                    break;
                            }
                        }
                    }
                    // The sample feature's own composite style takes on the component.
                    if (cs is SimpleLineStyle)
                    {
                        feat = _fr.LineSample(0.0, FeatureRenderer.LineSampleType.Short) as Feature;
                        ((CompositeStyle)feat.Style).ApplyStyle(cs);
                    }
                    else if (cs is SimpleInterior || cs is AreaStyle)
                    {
                        // Areas use the same sample for a whole AreaStyle or just an interior.
                        feat = _fr.AreaSample(15.0) as Feature;
                        ((CompositeStyle)feat.Style).ApplyStyle(cs);
                    }
                    else if (cs is BasePointStyle)
                    {
                        // A symbol flagged as applying nothing is switched to apply everything,
                        // then its size is clamped. Example: a 24-point symbol with the default
                        // maximum of 18 is drawn at 18, while a 10-point one stays 10.
                        if ((cs as BasePointStyle).IsApplyNone)
                            (cs as BasePointStyle).SetApplyAll();
                        (cs as BasePointStyle).PointSize = System.Math.Min((cs as BasePointStyle).PointSize, _maxSymbolSamplePointSize);
                        // Point styles other than bitmap, vector or font leave feat null and no
                        // image is stored.
                        if (cs is BitmapPointStyle)
                            feat = _fr.BitmapSymbolSample() as Feature;
                        else if (cs is SimpleVectorPointStyle || cs is FontPointStyle)
                            feat = _fr.VectorSymbolSample() as Feature;
                        if (feat != null)
                            ((CompositeStyle)feat.Style).SymbolStyle = cs as BasePointStyle;
                    }
                    else if (cs is TextStyle)
                        feat = _fr.TextSample(GetResources().GetString("LayerControl.Text.Sample")) as Feature;

                    // The sample becomes the renderer's feature before the export that draws it.
                    if (feat != null)
                    {
                        _fr.Feature = feat;
                        System.Drawing.Image newimage = _mapexport.Export();
                        // Stores under the table alias, so later nodes for the same table reuse
                        // the image.
                        thumbNail = SetTableImage(t, newimage);
                    }
                }
            }
            return thumbNail;
        }

        /// <summary>
        /// Override the Dispose method
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Detaches from the map while the update flags are still on, because the ClearHandlers
            // methods only detach while UpdateWhenCollectionChanges is true.
            if (disposing)
            {
                // Note: Re-Entrancy issue.  If you dispose of the control, but leave
                // active event handlers attached to objects, you might not be able to get
                // to your objects when you need to...
                if (_map != null)
                {
                    ClearHandlersFromLayersBase(_map.Layers);
                    ((FeatureViewer)_map).NameChangedEvent -= _nameChangeHandler;
                    ((FeatureViewer)_map).ViewChangedEvent -= _viewChangeHandler;
                }
                // Turning the flags off afterwards also makes any handler still attached ignore
                // later events.
                this.UpdateWhenCollectionChanges = this.UpdateWhenMapViewChanges = false;

                // Dispose...
                if (components != null)
                    components.Dispose();
            }

            // Do the rest...
            base.Dispose(disposing);
        }

        /// <summary>
        /// Used to construct and initialize the various menu items we will use throughout the control...
        /// </summary>
        private void CreateMenuItems()
        {
            // Menu items...
            _menuItemOpenTable = new System.Windows.Forms.ToolStripMenuItem(GetResources().GetString("LayerControl.Menu.OpenTables"), GetResources().GetBitmap("LayerControlAdd"), new System.EventHandler(MenuItemOpenTable_Click));
            // Each item gets localized text, an optional bitmap and its click handler; white in
            // the bitmaps is drawn transparent. These instances are later placed into several
            // per-type lists.
            _menuItemOpenTable.ImageTransparentColor = System.Drawing.Color.White;
            _menuItemInsertLayer = new System.Windows.Forms.ToolStripMenuItem(GetResources().GetString("LayerControl.Menu.InsertLayers"), GetResources().GetBitmap("LayerControlLayer"), new System.EventHandler(MenuItemAddFeatureLayer_Click));
            _menuItemInsertLayer.ImageTransparentColor = System.Drawing.Color.White;
            _menuItemInsertGroupLayer = new System.Windows.Forms.ToolStripMenuItem(GetResources().GetString("LayerControl.Menu.InsertGroup"), GetResources().GetBitmap("LayerControlGroup"), new System.EventHandler(MenuItemInsertGroupLayer_Click));
            _menuItemInsertGroupLayer.ImageTransparentColor = System.Drawing.Color.White;
            _menuItemInsertLabelLayer = new System.Windows.Forms.ToolStripMenuItem(GetResources().GetString("LayerControl.Menu.InsertLabelLayer"), GetResources().GetBitmap("LayerControlLabelSource"), new System.EventHandler(MenuItemInsertLabelLayer_Click));
            _menuItemInsertLabelLayer.ImageTransparentColor = System.Drawing.Color.White;
            _menuItemInsertLayerIntoGroup = new System.Windows.Forms.ToolStripMenuItem(GetResources().GetString("LayerControl.Menu.InsertLayersIntoGroup"), GetResources().GetBitmap("LayerControlLayer"), new System.EventHandler(MenuItemAddGroupMemberLayer_Click));
            _menuItemInsertLayerIntoGroup.ImageTransparentColor = System.Drawing.Color.White;
            _menuItemInsertGroupLayerIntoGroup = new System.Windows.Forms.ToolStripMenuItem(GetResources().GetString("LayerControl.Menu.InsertGroupIntoGroup"), GetResources().GetBitmap("LayerControlGroup"), new System.EventHandler(MenuItemInsertGroupLayerIntoGroup_Click));
            _menuItemInsertGroupLayerIntoGroup.ImageTransparentColor = System.Drawing.Color.White;
            _menuItemInsertLabelLayerIntoGroup = new System.Windows.Forms.ToolStripMenuItem(GetResources().GetString("LayerControl.Menu.InsertLabelLayerIntoGroup"), GetResources().GetBitmap("LayerControlLabelSource"), new System.EventHandler(MenuItemInsertLabelLayerIntoGroup_Click));
            _menuItemInsertLabelLayerIntoGroup.ImageTransparentColor = System.Drawing.Color.White;
            _menuItemInsertStyleOverride = new System.Windows.Forms.ToolStripMenuItem(GetResources().GetString("LayerControl.Menu.InsertStyleOverride"), GetResources().GetBitmap("LayerControlStyleOverride"), new System.EventHandler(MenuItemInsertStyleOverride_Click));
            _menuItemInsertStyleOverride.ImageTransparentColor = System.Drawing.Color.White;
            _menuItemDuplicateStyleOverride = new System.Windows.Forms.ToolStripMenuItem(GetResources().GetString("LayerControl.Menu.DuplicateStyleOverride"), null, new System.EventHandler(MenuItemDuplicateStyleOverride_Click));
            _menuItemInsertLayerToBeLabeled = new System.Windows.Forms.ToolStripMenuItem(GetResources().GetString("LayerControl.Menu.InsertLayersToBeLabeled"), GetResources().GetBitmap("LayerControlLabel"), new System.EventHandler(MenuItemAddLabelSource_Click));
            _menuItemInsertLayerToBeLabeled.ImageTransparentColor = System.Drawing.Color.White;
            _menuItemInsertTheme = new System.Windows.Forms.ToolStripMenuItem(GetResources().GetString("LayerControl.Menu.AddTheme"), GetResources().GetBitmap("LayerControlRanged"), new System.EventHandler(MenuItemCreateTheme_Click));
            _menuItemInsertTheme.ImageTransparentColor = System.Drawing.Color.White;
            _menuItemInsertLabelTheme = new System.Windows.Forms.ToolStripMenuItem(GetResources().GetString("LayerControl.Menu.AddLabelTheme"), GetResources().GetBitmap("LayerControlLabelModifier"), new System.EventHandler(MenuItemCreateLabelTheme_Click));
            _menuItemInsertLabelTheme.ImageTransparentColor = System.Drawing.Color.White;
            _menuItemRename = new System.Windows.Forms.ToolStripMenuItem(GetResources().GetString("LayerControl.Menu.Rename"), null, new System.EventHandler(MenuItemRename_Click));
            _menuItemRemoveAll = new System.Windows.Forms.ToolStripMenuItem(GetResources().GetString("LayerControl.Menu.ClearMap"), null, new System.EventHandler(MenuItemRemoveAll_Click));
            _menuItemViewEntireLayer = new System.Windows.Forms.ToolStripMenuItem(GetResources().GetString("LayerControl.Menu.ViewEntireLayer"), null, new System.EventHandler(MenuItemViewEntireLayer_Click));
            _menuItemViewEntireMap = new System.Windows.Forms.ToolStripMenuItem(GetResources().GetString("LayerControl.Menu.ViewEntireMap"), null, new System.EventHandler(MenuItemViewEntireMap_Click));
            _menuItemMakeThisTheOnlySelectableLayer = new System.Windows.Forms.ToolStripMenuItem(GetResources().GetString("LayerControl.Menu.MakeOnlySelectableLayer"), null, new System.EventHandler(MenuItemOnlySelectable_Click));
            _menuItemInsertGraticuleLayer = new System.Windows.Forms.ToolStripMenuItem(GetResources().GetString("LayerControl.Menu.InsertGraticuleLayer"), GetResources().GetBitmap("LayerControlGraticuleLayer"), new System.EventHandler(MenuItemInsertGraticuleLayer_Click));
            _menuItemInsertGraticuleLayer.ImageTransparentColor = System.Drawing.Color.White;

            // Import/Export
            _menuItemExportSelectedLayerThemeStyle = new System.Windows.Forms.ToolStripMenuItem(GetResources().GetString("LayerControl.Menu.ExportLayerThemeStyle"), null, new System.EventHandler(MenuItemExportSelLayerThemeStyle_Click));
            _menuItemImportSelectedLayerThemeStyle = new System.Windows.Forms.ToolStripMenuItem(GetResources().GetString("LayerControl.Menu.ImportLayerThemeStyle"), null, new System.EventHandler(MenuItemImportSelLayerThemeStyle_Click));
        }

        /// <summary>
        /// Nodes[0] is the map only when the map node is shown; otherwise it is a layer, so the
        /// update is skipped.
        /// </summary>
        private void MapNameChangedEvent(object sender, EventArgs e)
        {
            if (_bShowMapNode && UpdateWhenNameChanges)
                this.treeViewLayerList.Nodes[0].Text = ((FeatureViewer)_map).Name;
        }

        private void settingChanged(object sender, EventArgs e)
        {
            // A properties control changed a setting; re-read the selected object's Enabled flag
            // into its check box.
            SetNodeStyle(this.treeViewLayerList.SelectedNode, true);
        }

        /// <summary>
        /// Runs the load wizard modally, with pre and post hooks that release and reattach the map
        /// and an error hook. Removing with new delegate instances works because delegates to the
        /// same method and target compare equal.
        /// </summary>
        private void MenuItemOpenTable_Click(object sender, System.EventArgs e)
        {
            // Table Picker dialog from the API...
            LoadMapWizard wizard = new LoadMapWizard();
            wizard.ShowDbms = true;
            wizard.PreLoadMap += new EventHandler(loadMapWizard_PreLoadMap);
            wizard.PostLoadMap += new EventHandler(loadMapWizard_PostLoadMap);
            // Subscribe for the event to show the information about the errors
            wizard.LoadMapWizardErrorEvent += new LoadMapWizardErrorEventHandler(LoadMapWizardEventHandler);
            wizard.Run(this, this.Map);
            wizard.PreLoadMap -= new EventHandler(loadMapWizard_PreLoadMap);
            wizard.PostLoadMap -= new EventHandler(loadMapWizard_PostLoadMap);
            wizard.LoadMapWizardErrorEvent -= new LoadMapWizardErrorEventHandler(LoadMapWizardEventHandler);
            // Returns focus to the control after the modal wizard closes.
            this.Focus();
        }

        /// <summary>
        /// Setting Map to null detaches every handler and empties the tree while loading runs; the
        /// post hook reassigns the map, which rebuilds the tree once with the loaded layers.
        /// </summary>
        private void loadMapWizard_PreLoadMap(object sender, EventArgs e)
        {
            _mapHolder = Map;
            Map = null;
        }

        /// <summary>
        /// Reassigning goes through the Map setter, which rebuilds and reattaches everything.
        /// </summary>
        private void loadMapWizard_PostLoadMap(object sender, EventArgs e)
        {
            Map = _mapHolder;
            _mapHolder = null;
        }
        //UI to show errors happened during loading the layers
        private void LoadMapWizardEventHandler(object sender, LoadMapWizardErrorEventArgs e)
        {
            //Show the compiled messages
            string errString = null;
            // Builds one message listing each failed layer and its reason; concatenating onto the
            // initial null string treats it as empty.
            foreach (Tuple<string, string> errLayer in e.ErroneousLayersDetails)
            {
                errString += "ErrorneousLayer:" + errLayer.Item1 + " \n\tReason:" + errLayer.Item2 + ",\n";
            }
            TeltaTro.Windows.MessageBox.Show(null, errString, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void MenuItemAddFeatureLayer_Click(object sender, System.EventArgs e)
        {
            // Inserts at the clicked layer's position.
            InsertNewFeatureLayer(false);
        }

        private void MenuItemAddGroupMemberLayer_Click(object sender, System.EventArgs e)
        {
            // Inserts inside the clicked group; InsertNewLayers falls back to beside the node if
            // it is not a group.
            InsertNewFeatureLayer(true);
        }

        /// <summary>
        /// Continues only when ChooseTables returns at least one table; null means no catalog
        /// tables or a cancelled dialog.
        /// </summary>
        private void InsertNewFeatureLayer(bool intoGroup)
        {
            // see if there is anything to insert...
            ArrayList tables = ChooseTables(GetResources().GetString("LayerControl.Select.TablesToAdd"));

            // insert the layer(s)...
            if ((tables != null) && (tables.Count > 0))
                InsertNewLayers(LayerType.Feature, intoGroup, tables);
        }

        private void MenuItemInsertGroupLayer_Click(object sender, System.EventArgs e)
        {
            // Group and label inserts need no table choice; the bool says whether to insert inside
            // the selected group.
            InsertNewLayers(LayerType.Group, false, null);
        }

        private void MenuItemInsertGroupLayerIntoGroup_Click(object sender, System.EventArgs e)
        {
            InsertNewLayers(LayerType.Group, true, null);
        }

        private void MenuItemInsertLabelLayer_Click(object sender, System.EventArgs e)
        {
            InsertNewLayers(LayerType.Label, false, null);
        }

        private void MenuItemInsertLabelLayerIntoGroup_Click(object sender, System.EventArgs e)
        {
            InsertNewLayers(LayerType.Label, true, null);
        }

        /// <summary>
        /// Zooms the map to the clicked feature layer, and the original map too when one is set,
        /// finding its layer by alias since the two maps need not share layer objects. An
        /// InvalidOperationException from SetView is shown as a warning.
        /// </summary>
        private void MenuItemViewEntireLayer_Click(object sender, System.EventArgs e)
        {
            // Get the selected layer name...
            TreeNode tn = this._nodeUserClicked;
            if (tn == null)
                return;
            if (tn.Tag == null)
                return;
            FeatureLayer fl = (TeltaTro.Mapping.FeatureLayer)tn.Tag;
            if (fl != null)
            {
                try
                {
                    _map.SetView(fl);
                    if (_originalMap != null)
                    {
                        // Protect against the possibility that the layers are no longer available... 
                        bool bFound = false;
                        int index = -1;
                        // Only the returned layer is used; bFound and index are discarded here.
                        FeatureLayer flOrig = FindLayerByAlias(_originalMap.Layers, fl.Alias, ref bFound, ref index) as FeatureLayer;
                        if (flOrig != null)
                            _originalMap.SetView(flOrig);
                    }
                }
                catch (System.InvalidOperationException)
                {
                    TeltaTro.Windows.MessageBox.Show(GetResources().GetString("ViewEntireLayerDlg.MessageBox1"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// Depth-first, case-insensitive alias search through groups; bFound reports success.
        /// nIndex counts the non-group layers passed before the match, including those inside
        /// groups searched earlier, and a matching group sets it to -1. Example: for [A, Group(B,
        /// C), D] searching D, A makes it 1, the group adds 2, and D returns with nIndex 3.
        /// </summary>
        internal static IMapLayer FindLayerByAlias(LayersBase layers, string alias, ref bool bFound, ref int nIndex)
        {
            nIndex = 0;
            foreach (object innerObj in layers)
            {
                IMapLayer curLayer = innerObj as IMapLayer;
                if (string.Compare(alias, curLayer.Alias, true) == 0)
                {
                    if (curLayer is GroupLayer)
                        nIndex = -1;
                    bFound = true;
                    return curLayer;
                }
                if (!(curLayer is GroupLayer))
                    nIndex = nIndex + 1;
                if (curLayer is GroupLayer)
                {
                    IMapLayer il = null;
                    int n = 0;
                    // n starts at 0 for each group and is added to the outer count whether or not
                    // the search inside succeeded.
                    il = FindLayerByAlias(curLayer as GroupLayer, alias, ref bFound, ref n);
                    nIndex = nIndex + n;
                    if (bFound)
                        return il;
                }
            }
            return null;
        }

        /// <summary>
        /// Asks for an XML file, then writes the clicked feature layer's theme and style to it; a
        /// cancelled dialog or a missing node does nothing. Persistence errors are reported with
        /// the layer's name.
        /// </summary>
        private void MenuItemExportSelLayerThemeStyle_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.SaveFileDialog saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            saveFileDialog1.DefaultExt = "XML";
            saveFileDialog1.Filter = GetResources().GetString("FileDialog.Filter_Xml");
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.RestoreDirectory = true;
            string exportfileName = ""; //the file to export the style of selected tab for feature layer / mapper theme to.
            TreeNode tn = this._nodeUserClicked;
            try
            {
                if (saveFileDialog1.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    exportfileName = saveFileDialog1.FileName;
                    if (tn == null)
                        return;
                    if (tn.Tag == null)
                        return;
                    // The clicked node's tag is cast to FeatureLayer, matching the menu this item
                    // is registered in.
                    ExportImportThemeStyle Eobject = new ExportImportThemeStyle();
                    Eobject.Export(exportfileName, (FeatureLayer)tn.Tag);
                }
            }
            catch (PersistThemeStyleException persistException)
            {
                TeltaTro.Windows.MessageBox.Show(null, "Unable to export the styles of layer \"" + (tn.Tag as FeatureLayer).Name + "\". \nReason: " + persistException.Message + ".", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Reads styles from the chosen XML file into the clicked feature layer, then rebuilds the
        /// tree selecting the map. Persistence errors are reported with the layer's name.
        /// </summary>
        private void MenuItemImportSelLayerThemeStyle_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            openFileDialog1.Multiselect = false;
            openFileDialog1.CheckFileExists = true;
            openFileDialog1.DefaultExt = "XML";
            openFileDialog1.Filter = GetResources().GetString("FileDialog.Filter_Xml");
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.RestoreDirectory = true;
            string exportfileName = "";
            if (openFileDialog1.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                exportfileName = openFileDialog1.FileName;
                TreeNode tn = this._nodeUserClicked;
                if (tn == null)
                    return;
                if (tn.Tag == null)
                    return;
                ExportImportThemeStyle Eobject = new ExportImportThemeStyle();
                try
                {
                    Eobject.Import(exportfileName, (FeatureLayer)tn.Tag);
                    // Imported themes may add modifiers, so the whole tree is rebuilt.
                    RefreshLayerTree(Map);
                }
                catch (PersistThemeStyleException persistException)
                {
                    TeltaTro.Windows.MessageBox.Show(null, "Unable to import the styles of layer \"" + (tn.Tag as FeatureLayer).Name + "\". \nReason: " + persistException.Message + ".", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Makes the clicked feature layer selectable and every other non-raster feature or hybrid
        /// layer, found recursively, not selectable; then selects the layer, shows the selection
        /// properties tab and refreshes it.
        /// </summary>
        private void MenuItemOnlySelectable_Click(object sender, System.EventArgs e)
        {
            // Get the selected feature layer name...
            FeatureLayer targetLayer = this.ContextMenuTargetObject as TeltaTro.Mapping.FeatureLayer;
            if (targetLayer != null)
            {
                // Set the user selected layer to selectable
                LayerHelper.SetSelectable(targetLayer, true);

                // Unselect all other layers except vector layers
                FilterByLayerType filter = new FilterByLayerType(new TeltaTro.Mapping.LayerType[] { TeltaTro.Mapping.LayerType.Feature, TeltaTro.Mapping.LayerType.Hybrid });
                // Recurse walks into groups as well.
                TeltaTro.Mapping.MapLayerEnumerator enumerator = Map.Layers.GetMapLayerEnumerator(filter, MapLayerEnumeratorOptions.Recurse);
                foreach (TeltaTro.Mapping.MapLayer mapLayer in enumerator)
                {
                    FeatureLayer featureLayer = mapLayer as FeatureLayer;
                    if (featureLayer != null)
                        if (featureLayer != targetLayer) // don't reset the targetLayer, just in case it is a hybrid layer
                            if (!featureLayer.Table.TableInfo.IsRaster)
                                TeltaTro.Mapping.LayerHelper.SetSelectable(featureLayer, false);
                }

                // It's possible none of the active features remain active, due to the FilterByLayerType filter.
                // Therefore, explicitly set the selected map object to the targetlayer, which will reset the user's
                // active feature.
                this.SelectedObject = targetLayer;
                // Switches to the page that shows the new selectability.
                this.SelectedTab = TeltaTro.Windows.Controls.PropertiesCategory.SelectionProperties;
                // Setting a tab that is already shown raises no SelectedIndexChanged, so the page
                // is refreshed here.
                this.RefreshTab();
            }
        }
        /// <summary>
        /// Zooms to all layers of the map, and of the original map when one is set.
        /// ArgumentNullException and InvalidOperationException from SetView are ignored.
        /// </summary>
        private void MenuItemViewEntireMap_Click(object sender, System.EventArgs e)
        {
            TeltaTro.Mapping.MapLayerEnumerator mle = _map.Layers.GetMapLayerEnumerator();
            if (mle != null)
            {
                try
                {
                    _map.SetView(mle);
                    if (_originalMap != null)
                    {
                        TeltaTro.Mapping.MapLayerEnumerator mleOrig = _originalMap.Layers.GetMapLayerEnumerator();
                        if (mleOrig != null)
                            _originalMap.SetView(mleOrig);
                    }
                    // No map view change to trigger the tree node selection
                    if (!UpdateWhenMapViewChanges)
                        this.SelectedObject = this._map;
                }
                catch (ArgumentNullException)
                {
                }
                catch (InvalidOperationException)
                {
                }
            }
        }

        /// <summary>
        /// Asks with the map helper's prompt; on Yes it selects the map, detaches all handlers,
        /// clears the map and rebuilds with suppression on, so the map's own removal events do not
        /// schedule another rebuild. The context menu is repopulated for the resulting selection
        /// either way.
        /// </summary>
        private void MenuItemRemoveAll_Click(object sender, System.EventArgs e)
        {
            // Are you sure?
            string msg = GetClosestLayerTypeHelper(_map).RemovalPrompt;
            System.Windows.Forms.MessageBoxButtons btn = MessageBoxButtons.YesNo;
            DialogResult res = TeltaTro.Windows.MessageBox.Show(this, msg, btn, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (res == DialogResult.Yes)
            {
                SelectedObject = _map;
                _bSuppressHandlers = true;
                // Detach first: after Clear the layers are gone from _map.Layers, so the walk
                // could no longer reach their child collections.
                ClearHandlersFromLayersBase(_map.Layers);
                _map.Clear();
                RefreshLayerTree(this._map);
                _bSuppressHandlers = false;
            }

            _nodeUserClicked = this.treeViewLayerList.SelectedNode;
            this.PopulateContextMenu(_nodeUserClicked);
        }
        private void MenuItemInsertGraticuleLayer_Click(object sender, System.EventArgs e)
        {
            PerformAddGraticuleLayer();
        }
        /// <summary>
        /// Inserts a graticule at the top of the map's layers, with major lines and labels every 15
        /// and minor spacing 5 in degrees, minor drawing off, and an extent built from -180, 180,
        /// 90 and -90. With collection updates on, the Added event schedules a rebuild and
        /// SelectedObject records the layer as the override for it; otherwise the tree is rebuilt
        /// selecting it.
        /// </summary>
        private void PerformAddGraticuleLayer()
        {
            GraticuleLayer gridLayer = new GraticuleLayer(GetResources().GetString("LayerControl.GraticuleLayer.DefaultLabel"));
            gridLayer.DrawMajorLines = true;
            gridLayer.DrawMajorLabels = true;
            gridLayer.DrawMinorLabels = false;
            gridLayer.DrawMinorLines = false;
            gridLayer.GridExtent = new GridExtents(-180.0, 180.0, 90.0, -90.0);
            gridLayer.MajorGridLineSpacingType = GraticuleLayer.LINE_SPACING_TYPE_DEGREES;
            gridLayer.MajorGridLineSpacingValue = 15.0;
            gridLayer.MinorGridLineSpacingType = GraticuleLayer.LINE_SPACING_TYPE_DEGREES;
            gridLayer.MinorGridLineSpacingValue = 5.0;
            _map.Layers.Insert(0, gridLayer);
            if (!UpdateWhenCollectionChanges)
                RefreshLayerTree(gridLayer);
            else
            {
                // Select the new map node...
                SelectedObject = gridLayer;
            }
        }
        private void MenuItemRename_Click(object sender, System.EventArgs e)
        {
            PerformRename();
        }

        /// <summary>
        /// Label editing is switched on only here; AfterSelect and AfterLabelEdit turn it off
        /// again. The object is remembered for AfterLabelEdit.
        /// </summary>
        private void PerformRename()
        {
            this.treeViewLayerList.LabelEdit = true;
            TreeNode tn = _nodeUserClicked;
            if (tn != null)
                if (!tn.IsEditing)
                {
                    _objectToRename = tn.Tag;
                    tn.BeginEdit();
                }
        }

        /// <summary>
        /// Public entry for the toolbar and Ctrl+U; honours the button's enabled state, so it does
        /// what UpdateButtons allows.
        /// </summary>
        public void PerformUp()
        {
            if (!this.toolStripButtonUp.Enabled)
                return;
            PerformUpOrDown(true, this.treeViewLayerList.SelectedNode);
        }

        /// <summary>
        /// Public entry for the toolbar and Ctrl+W, guarded the same way.
        /// </summary>
        public void PerformDown()
        {
            if (!this.toolStripButtonDown.Enabled)
                return;
            PerformUpOrDown(false, this.treeViewLayerList.SelectedNode);
        }

        /// <summary>
        /// Moves the node in the tree and its object in the model collection by one place, with tab
        /// population and collection handlers suppressed meanwhile. The model index comes from the
        /// positioning helper and the tree from sibling nodes, so both must be in the same order.
        /// Example: moving up the item at index 2 reinserts its node before its previous sibling
        /// and calls Move(parent, 2, 1).
        /// </summary>
        private void PerformUpOrDown(bool bUp, TreeNode tnSelected)
        {
            if ((tnSelected == null)
                || (this.treeViewLayerList.Nodes.Count == 0))
                return;

            _bSuppressTabPopulation = true;
            int nChildIndex = -1;
            TreeNodeCollection tnc = null;
            ILayerPositioningHelper layerHelper = GetLayerHelper(tnSelected.Tag);
            object objParent = null;
            TreeNode tnParent = tnSelected.Parent;
            if (tnParent != null)
            {
                objParent = tnParent.Tag;
                tnc = tnParent.Nodes;
            }
            else
            {
                // Top-level nodes belong to the map's layers collection.
                objParent = _layers;
                tnc = this.treeViewLayerList.Nodes;
            }
            nChildIndex = layerHelper.IndexOf(tnSelected.Tag);

            if (bUp)
            {
                // Swap the node itself with the previous sibling
                TreeNode tnPrevious = GetPreviousSibling(tnSelected);
                if (tnPrevious == null)
                {
                    _bSuppressTabPopulation = false;
                    return;
                }

                _bSuppressHandlers = true;
                // Make sure the swapped node is visible
                if (GetNextSibling(tnSelected) == null)
                    this.treeViewLayerList.SelectedNode = tnPrevious;
                // Removing the selected node moves the selection, which is set back after the
                // move.
                tnc.Remove(tnSelected);
                // IndexOf is read after removal, so the node takes the previous sibling's place
                // and that sibling moves down one.
                tnc.Insert(tnc.IndexOf(tnPrevious), tnSelected);
                layerHelper.Move(objParent, nChildIndex, nChildIndex - 1);
                this.treeViewLayerList.SelectedNode = tnSelected;
                _bSuppressHandlers = false;
            }
            else
            {
                // Swap the node itself with the next sibling
                TreeNode tnNext = GetNextSibling(tnSelected);
                if (tnNext == null)
                {
                    _bSuppressTabPopulation = false;
                    return;
                }

                _bSuppressHandlers = true;
                // Reinserting before the node after next, or appending when there is none, puts
                // the node one place lower.
                TreeNode tnPastNext = null;
                if (tnNext != null)
                    tnPastNext = GetNextSibling(tnNext);

                tnc.Remove(tnSelected);
                if (tnPastNext != null)
                    tnc.Insert(tnc.IndexOf(tnPastNext), tnSelected);
                else
                    tnc.Add(tnSelected);

                // The model gets the same one-step move the tree just made.
                layerHelper.Move(objParent, nChildIndex, nChildIndex + 1);
                this.treeViewLayerList.SelectedNode = tnSelected;
                _bSuppressHandlers = false;
            }
            _bSuppressTabPopulation = false;
        }

        /// <summary>
        /// Public entry for the toolbar and Delete; honours the button's enabled state.
        /// </summary>
        public void PerformRemove()
        {
            if (!this.toolStripButtonRemove.Enabled)
                return;
            PerformRemove(this.treeViewLayerList.SelectedNode);
        }

        /// <summary>
        /// Removes the node and its object after checks and an optional confirmation. The selection
        /// moves to the next sibling, or else the previous one, handlers on the removed object are
        /// detached, and its positioning helper removes it from the model under suppression. A
        /// removed feature layer may then also take label sources with it, per
        /// AutomaticLabelRemoval.
        /// </summary>
        private void PerformRemove(TreeNode tnSelected)
        {
            if ((tnSelected == null)
                || (this.treeViewLayerList.Nodes.Count == 0)
                || (tnSelected.IsEditing))
                return;

            bool bEnableRemove = false;
            ILayerNodeHelper helper = GetClosestLayerTypeHelper(tnSelected.Tag);
            if (tnSelected.Tag is Map)
                bEnableRemove = false;
            else if (helper != null)
                if (helper.IsRemovalAllowed(tnSelected.Tag))
                    bEnableRemove = true;
            if (!bEnableRemove)
                return;

            // Are you sure?
            DialogResult dlgRes = DialogResult.Yes;
            // Prompts only when both the control setting and the helper ask for confirmation;
            // otherwise the answer counts as Yes.
            if (this._bConfirmRemoval && helper.IsRemovalConfirmed(tnSelected.Tag))
            {
                string msg = "\"" + helper.GetName(tnSelected.Tag) + "\"\n" + helper.RemovalPrompt;
                System.Windows.Forms.MessageBoxButtons btn = MessageBoxButtons.YesNo;
                dlgRes = TeltaTro.Windows.MessageBox.Show(this, msg, btn, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            }

            if (dlgRes == DialogResult.Yes)
            {
                // keep track of the table for later (in case the associated label source should be removed as well).
                Table removedTable = null;
                // The table is kept so label sources for it can be checked once the layer is gone.
                if (tnSelected.Tag is FeatureLayer)
                    removedTable = ((FeatureLayer)tnSelected.Tag).Table;

                _bSuppressHandlers = true; // activate flag to prevent resancity with this method

                // Selection moves before the node is removed so the tree never selects the removed
                // node.
                TreeNode tnNext = GetNextSibling(tnSelected);
                if (tnNext == null)
                    tnNext = GetPreviousSibling(tnSelected);
                if (tnNext != null)
                    this.treeViewLayerList.SelectedNode = tnNext;

                TreeNodeCollection tnc = null;
                if (tnSelected.Parent != null)
                    tnc = tnSelected.Parent.Nodes;
                else
                    tnc = this.treeViewLayerList.Nodes;
                tnc.Remove(tnSelected);

                // Detached before the model removal, since the removed object's own collections
                // are out of reach of any later walk from the map.
                ClearHandlers(tnSelected.Tag);

                // Associate helper object with layer type and use more appropriate "Remove" function
                GetLayerHelper(tnSelected.Tag).Remove(tnSelected.Tag);

                UpdateButtons();
                _bSuppressHandlers = false;

                // Check to see if the associated, orphaned, label source should also be removed...
                if (removedTable != null)
                    if (AutomaticLabelRemoval != LabelRemoval.Never)
                    {
                        try
                        {
                            // Label sources are removed only when no remaining feature layer uses
                            // the table and at least one label source does.
                            if (!TableIsUsedInFeatureLayer(Map.Layers, removedTable))
                                if (TableIsUsedInLabelSource(Map.Layers, removedTable))
                                {
                                    DialogResult dlgRetVal = DialogResult.Yes;
                                    if (AutomaticLabelRemoval == LabelRemoval.Prompt)
                                    {
                                        string message = GetResources().GetString("LayerControl.ConfirmLabelSourceRemoval");
                                        System.Windows.Forms.MessageBoxButtons MesBox = MessageBoxButtons.YesNo;
                                        dlgRetVal = TeltaTro.Windows.MessageBox.Show(this, message, MesBox, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                                    }
                                    if (dlgRetVal == DialogResult.Yes)
                                    {
                                        RemoveLabelSources(Map.Layers, removedTable);
                                        // With collection updates on, the Removed events from the
                                        // sources trigger the rebuild; otherwise it is rebuilt
                                        // here, keeping the selection.
                                        if (!UpdateWhenCollectionChanges)
                                        {
                                            object objectToSelect = null;
                                            if (this.treeViewLayerList.SelectedNode != null)
                                                objectToSelect = this.treeViewLayerList.SelectedNode.Tag;
                                            RefreshLayerTree(objectToSelect);
                                        }
                                    }
                                }
                        }
                        catch (System.NullReferenceException)
                        {
                            // A NullReferenceException during these checks leads to a full rebuild
                            // selecting the first node.
                            RefreshLayerTree(null);
                        }
                    }

                // An emptied tree leaves nothing for either menu to act on.
                if (this.treeViewLayerList.Nodes.Count == 0)
                {
                    this.toolStripSplitButtonAdd.DropDownItems.Clear();
                    this.contextMenuRightClick.Items.Clear();
                }
            }

        }

        /// <summary>
        /// Recurses into groups and compares tables with ==.
        /// </summary>
        private bool TableIsUsedInFeatureLayer(LayersBase layers, Table table)
        {
            foreach (IMapLayer layer in layers)
            {
                if (layer is GroupLayer)
                {
                    GroupLayer gl = layer as GroupLayer;
                    if (TableIsUsedInFeatureLayer(gl, table))
                        return true;
                }
                else if (layer is FeatureLayer)
                    if ((layer as FeatureLayer).Table == table)
                        return true;
            }
            return false;
        }
        /// <summary>
        /// Recurses into groups and checks each label layer's sources.
        /// </summary>
        private bool TableIsUsedInLabelSource(LayersBase layers, Table table)
        {
            foreach (IMapLayer layer in layers)
            {
                if (layer is GroupLayer)
                {
                    GroupLayer gl = layer as GroupLayer;
                    if (TableIsUsedInLabelSource(gl, table))
                        return true;
                }
                else if (layer is LabelLayer)
                {
                    foreach (LabelSource source in (layer as LabelLayer).Sources)
                        if (source.Table == table)
                            return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Collects the matching sources first and removes them afterwards, so Sources is not
        /// changed while it is being enumerated; handlers are detached from each before removal.
        /// </summary>
        private void RemoveLabelSources(LayersBase layers, Table table)
        {
            foreach (IMapLayer layer in layers)
            {
                if (layer is GroupLayer)
                {
                    GroupLayer gl = layer as GroupLayer;
                    RemoveLabelSources(gl, table);
                }
                else if (layer is LabelLayer)
                {
                    LabelLayer ll = layer as LabelLayer;
                    System.Collections.ArrayList al = new System.Collections.ArrayList();

                    foreach (LabelSource source in ll.Sources)
                        if (source.Table == table)
                            al.Add(source);

                    foreach (LabelSource toRemove in al)
                    {
                        ClearHandlers(toRemove);
                        ll.Sources.Remove(toRemove);
                    }
                }
            }
        }

        /// <summary>
        /// Finds the model collection and tree collection to insert into from the clicked node: top
        /// of the map, inside a clicked group, or at the clicked layer's position in its parent.
        /// Group and label layers get one node inserted and selected, then renaming starts for
        /// groups and a label source choice for label layers; feature layers are made one per
        /// table. Handlers are attached to new collections here, since suppression keeps their
        /// Added events from triggering a rebuild.
        /// </summary>
        private void InsertNewLayers(LayerType layerType, bool insertInsideSelectedGroup, System.Collections.ArrayList tables)
        {
            // Nodes and node collections...
            LayersBase newNodeCollection = null;
            int nOffset = 0;
            TreeNodeCollection parentNode = null;
            int nOffsetInParent = 0;
            TreeNode tn = _nodeUserClicked;

            // The into-group variants fall back to beside the node when the clicked item is not a
            // group.
            if (insertInsideSelectedGroup && !(tn.Tag is GroupLayer))
                insertInsideSelectedGroup = false;

            // No clicked node: insert at the top of the map's layers.
            if (tn == null)
            {
                newNodeCollection = _map.Layers;
                if (_bShowMapNode)
                    parentNode = this.treeViewLayerList.Nodes[0].Nodes;
                else
                    parentNode = this.treeViewLayerList.Nodes;
            }
            else if (tn.Tag is Map)
            {
                newNodeCollection = _map.Layers;
                // Map node: insert at the top of the map's layers, under the root node.
                parentNode = this.treeViewLayerList.Nodes[0].Nodes;
            }
            else if (tn.Tag is IMapLayer)
                if (insertInsideSelectedGroup)
                {
                    newNodeCollection = (LayersBase)tn.Tag;
                    parentNode = tn.Nodes;
                }
                else
                {
                    IMapLayer iml = (IMapLayer)tn.Tag;
                    newNodeCollection = iml.Parent;
                    // The new layer takes the clicked layer's index, so it appears just above it.
                    nOffset = newNodeCollection.IndexOf(iml);

                    TreeNode tnParent = tn.Parent;
                    if (tnParent != null)
                    {
                        parentNode = tnParent.Nodes;
                        nOffsetInParent = parentNode.IndexOf(tn);
                    }
                    else
                    {
                        parentNode = this.treeViewLayerList.Nodes;
                        nOffsetInParent = parentNode.IndexOf(tn);
                    }
                }

            if ((newNodeCollection != null)
                && (parentNode != null))
            {

                TreeNode tnGroup = null;
                TreeNode tnNewTables = null;
                if (layerType == LayerType.Group)
                {
                    _bSuppressHandlers = true;
                    GroupLayer gl = null;
                    int retry = 0;
                    // Retries up to 1000 times when InsertGroup throws ArgumentException, each
                    // time with a new numbered alias.
                    while (gl == null && retry++ < 1000)
                    {
                        try
                        {
                            gl = newNodeCollection.InsertGroup(nOffset,
                                GetResources().GetString("LayerControl.GroupLayer.DefaultLabel"),
                                GetNextName(GetResources().GetString("LayerControl.GroupLayer.DefaultAlias")));
                        }
                        catch (System.ArgumentException)
                        {
                        }
                    }

                    // Double check, just in case...
                    if (_groupLayerHelper.ShowChildren && _bUpdateWhenCollectionChanges)
                    {
                        gl.Added += _collectionAddedHandler;
                        gl.Moved += _collectionMovedHandler;
                        gl.Removed += _collectionRemovedHandler;
                    }

                    // Create the tree node...
                    if (!insertInsideSelectedGroup || _groupLayerHelper.ShowChildren)
                        tnGroup = CreateTreeNode(gl, _groupLayerHelper);
                    _bSuppressHandlers = false;
                }
                else if (layerType == LayerType.Label)
                {
                    _bSuppressHandlers = true;
                    LabelLayer ll = new LabelLayer(GetResources().GetString("LayerControl.LabelLayer.DefaultLabel"));
                    newNodeCollection.Insert(nOffset, ll);

                    // Double check, just in case...
                    if (_labelLayerHelper.ShowChildren && _bUpdateWhenCollectionChanges)
                    {
                        ll.Sources.Added += _collectionAddedHandler;
                        ll.Sources.Moved += _collectionMovedHandler;
                        ll.Sources.Removed += _collectionRemovedHandler;
                        ll.Sources.RemovedAll += _collectionRemovedAllHandler;
                    }

                    // Create the node...
                    if (!insertInsideSelectedGroup || _labelLayerHelper.ShowChildren)
                        tnGroup = CreateTreeNode(ll, _labelLayerHelper);
                    _bSuppressHandlers = false;
                }
                else if (tables != null)
                {
                    _bSuppressHandlers = true;
                    // Every table is inserted at the same offset, so later tables end up above
                    // earlier ones in both model and tree. Example: tables [T1, T2] at offset 0
                    // give T2 then T1.
                    foreach (Table t in tables)
                    {
                        FeatureLayer fl = new FeatureLayer(t);
                        newNodeCollection.Insert(nOffset, fl);

                        // Double check, just in case...
                        if (!insertInsideSelectedGroup || _groupLayerHelper.ShowChildren)
                        {
                            if (_mapLayerHelper.ShowChildren && _bUpdateWhenCollectionChanges)
                            {
                                fl.Modifiers.Added += _collectionAddedHandler;
                                fl.Modifiers.Moved += _collectionMovedHandler;
                                fl.Modifiers.Removed += _collectionRemovedHandler;
                                fl.Modifiers.RemovedAll += _collectionRemovedAllHandler;
                            }

                            // Create the node...
                            tnNewTables = CreateTreeNode(fl, _mapLayerHelper);
                            parentNode.Insert(nOffsetInParent, tnNewTables);
                        }
                    }
                    _bSuppressHandlers = false;
                }

                // Group or label layer: insert the single new node at the clicked node's position
                // and select it.
                if (tnGroup != null)
                {
                    // Insert and select...
                    parentNode.Insert(nOffsetInParent, tnGroup);
                    // Selecting the node makes AfterSelect set _nodeUserClicked to it, so the
                    // label source choice that follows for a label layer inserts into the new
                    // layer.
                    this.treeViewLayerList.SelectedNode = tnGroup;

                    // Groups start name editing; a new label layer goes straight on to choosing
                    // tables to label.
                    if (layerType == LayerType.Group)
                    {
                        // Enable editing..
                        this.treeViewLayerList.LabelEdit = true;
                        if (!tnGroup.IsEditing)
                            if (_bEditNameAfterInsertingLayer)
                            {
                                _objectToRename = tnGroup.Tag;
                                tnGroup.BeginEdit();
                            }
                    }
                    else
                        MenuItemAddLabelSource_Click(null, null);
                }
                // With several tables the last one inserted, which sits topmost, is selected.
                if (tnNewTables != null)
                    this.treeViewLayerList.SelectedNode = tnNewTables;
            }

            // Releases the thumbnail renderer that CreateTreeNode may have created for the new
            // nodes.
            if (FeatureLayerImageType == ImageType.Sample)
                CleanupFeatureRenderer();
        }
        /// <summary>
        /// Appends the next shared counter value to the trimmed base. Example: a base of "Group "
        /// with the counter at 4 gives "Group5".
        /// </summary>
        private static string GetNextName(string name)
        {
            return name.Trim() + Interlocked.Increment(ref _counter).ToString();
        }
        /// <summary>
        /// Draws numbers until no modifier of the layer has the name.
        /// </summary>
        private static string GetNextName(FeatureLayer layer, string name)
        {
            string retVal = null;
            bool bok = true;
            while (bok)
            {
                retVal = name.Trim() + Interlocked.Increment(ref _counter).ToString();
                if ((layer.Modifiers[retVal]) == null)
                    bok = false;
            }
            return retVal;
        }
        /// <summary>
        /// Draws numbers until no label source of the layer has the name.
        /// </summary>
        private static string GetNextName(LabelLayer layer, string name)
        {
            string retVal = null;
            bool bok = true;
            while (bok)
            {
                retVal = name.Trim() + Interlocked.Increment(ref _counter).ToString();
                if ((layer.Sources[retVal]) == null)
                    bok = false;
            }
            return retVal;
        }
        /// <summary>
        /// Inserts one label source per table either at the start of a clicked label layer or at a
        /// clicked label source's position, adds nodes when the label layer helper shows children,
        /// and selects the last node added. Same-offset insertion puts later tables above earlier
        /// ones.
        /// </summary>
        private void InsertNewLabelSources(System.Collections.ArrayList tables)
        {
            // Nodes and node collections...
            int nOffset = 0;
            LabelSources newNodeSourceCollection = null;
            TreeNodeCollection parentNode = null;
            int nOffsetInParent = 0;
            TreeNode tn = _nodeUserClicked;
            if (tn == null)
                return;

            if (tn.Tag is LabelLayer)
            {
                newNodeSourceCollection = ((LabelLayer)tn.Tag).Sources;
                parentNode = tn.Nodes;
            }
            else if (tn.Tag is LabelSource)
            {
                LabelSource lsSelected = (LabelSource)tn.Tag;
                newNodeSourceCollection = lsSelected.Parent.Sources;
                // The IList cast gives the index of the clicked source in its collection.
                nOffset = ((System.Collections.IList)newNodeSourceCollection).IndexOf(lsSelected);

                TreeNode tnParent = tn.Parent;
                if (tnParent != null)
                {
                    parentNode = tnParent.Nodes;
                    nOffsetInParent = parentNode.IndexOf(tn);
                }
                else
                    return;
            }

            if ((newNodeSourceCollection != null)
                && (parentNode != null)
                && (tables.Count > 0))
            {

                _bSuppressHandlers = true;

                // Create new label sources...
                TreeNode tnNewLabelSource = null;
                foreach (Table t in tables)
                {
                    LabelSource ls = BuildNewLabelSource(t);
                    newNodeSourceCollection.Insert(nOffset, ls);
                    // Node creation follows the label layer helper's ShowChildren, the same
                    // setting BuildTree uses for sources.
                    if (_labelLayerHelper.ShowChildren)
                    {
                        // Double check, just in case...
                        if (_bUpdateWhenCollectionChanges)
                        {
                            ls.Modifiers.Added += _collectionAddedHandler;
                            ls.Modifiers.Moved += _collectionMovedHandler;
                            ls.Modifiers.Removed += _collectionRemovedHandler;
                            ls.Modifiers.RemovedAll += _collectionRemovedAllHandler;
                        }

                        // Create the node...
                        tnNewLabelSource = CreateTreeNode(ls, _labelSourceHelper);
                        parentNode.Insert(nOffsetInParent, tnNewLabelSource);
                    }
                }

                _bSuppressHandlers = false;

                // Select it...
                if (tnNewLabelSource != null)
                    this.treeViewLayerList.SelectedNode = tnNewLabelSource;
            }
        }

        /// <summary>
        /// Null table gives a null label source.
        /// </summary>
        private LabelSource BuildNewLabelSource(Table table)
        {
            LabelSource ls = null;
            if (table != null)
                ls = new LabelSource(table);
            return ls;
        }
        private void MenuItemInsertStyleOverride_Click(object sender, System.EventArgs e)
        {
            // New override starts from a clone of DefaultOverrideStyle, or a raster or grid style
            // for raster layers.
            CreateStyleOverride(DefaultOverrideStyle, false);
        }

        private void MenuItemDuplicateStyleOverride_Click(object sender, System.EventArgs e)
        {
            // Duplicate takes its style and visible range from the clicked override.
            CreateStyleOverride(null, true);
        }

        /// <summary>
        /// Creates a label theme on the clicked label source with the map's first legend when it
        /// has one; any exception from the wizard becomes a generic error message. With collection
        /// updates on the theme is selected once the rebuild runs; otherwise the tree is rebuilt
        /// selecting it.
        /// </summary>
        private void MenuItemCreateLabelTheme_Click(object sender, System.EventArgs e)
        {
            LabelSource ls = this._nodeUserClicked.Tag as LabelSource;
            if (ls != null)
            {
                // getting the Theme utilizes the helper class in TeltaTro.Windows.Dialogs
                CreateThemeWizard wizard = null;
                if (Map.Legends.Count > 0)
                    wizard = new CreateThemeWizard(Map, Map.Legends[0], this);
                else
                    wizard = new CreateThemeWizard(Map, this);
                TeltaTro.Mapping.Thematics.ITheme theme = null;
                try
                {
                    // The theme alias is made unique among the sources of the source's label
                    // layer.
                    theme = wizard.CreateLabelTheme(ls, GetNextName(ls.Parent, GetResources().GetString("LayerControl.LabelTheme.DefaultAlias")));
                }
                catch (Exception)
                {
                    TeltaTro.Windows.MessageBox.Show(GetResources().GetString("LayerControl.ErrorCreatingTheme"));
                }
                if (theme != null)
                {
                    if (!UpdateWhenCollectionChanges)
                        RefreshLayerTree(theme);
                    else
                    {
                        // Select the new map node...
                        SelectedObject = theme;
                    }
                }
            }
        }
        /// <summary>
        /// Same flow as the label theme handler for a clicked feature layer; the wizard picks the
        /// name since null is passed.
        /// </summary>
        private void MenuItemCreateTheme_Click(object sender, System.EventArgs e)
        {
            FeatureLayer fl = this._nodeUserClicked.Tag as FeatureLayer;
            if (fl != null)
            {
                // getting the Theme utilizes the helper class in TeltaTro.Windows.Dialogs
                CreateThemeWizard wizard = null;
                if (Map.Legends.Count > 0)
                    wizard = new CreateThemeWizard(Map, Map.Legends[0], this);
                else
                    wizard = new CreateThemeWizard(Map, this);
                TeltaTro.Mapping.Thematics.ITheme theme = null;
                try
                {
                    theme = wizard.CreateFeatureTheme(fl, null);
                }
                catch (Exception)
                {
                    TeltaTro.Windows.MessageBox.Show(GetResources().GetString("LayerControl.ErrorCreatingTheme"));
                }
                if (theme != null)
                {
                    if (!UpdateWhenCollectionChanges)
                        RefreshLayerTree(theme);
                    else
                    {
                        // Select the new map node...
                        SelectedObject = theme;
                    }
                }
            }
        }

        /// <summary>
        /// Adds a FeatureOverrideStyleModifier at the top of a feature layer's modifiers, reached
        /// from a clicked feature layer or one of its modifiers. Vector layers get a clone of the
        /// given style or of DefaultOverrideStyle; raster tables get a composite of just a grid or
        /// raster style, from the given style or read from the table. Duplicating also copies the
        /// clicked override's visible range.
        /// </summary>
        private void CreateStyleOverride(CompositeStyle compStyle, bool bClone)
        {
            // Child was right clicked...
            TreeNode tn = _nodeUserClicked;
            FeatureOverrideStyleModifier fosmTmp = null;
            if (tn != null)
            {

                // Example of building a tree node and insertion used for a display override...
                bool bParentIsFl = true;
                FeatureStyleModifiers lsmParent = null;
                FeatureLayer fl = tn.Tag as FeatureLayer;
                if (fl != null)
                    lsmParent = fl.Modifiers;
                else
                {
                    FeatureStyleModifier fsm = tn.Tag as FeatureStyleModifier;
                    if (fsm != null)
                    {
                        lsmParent = fsm.Parent;
                        bParentIsFl = false;
                        // Only an override can be duplicated; another modifier kind leaves
                        // compStyle null and the default is used.
                        if (bClone && compStyle == null)
                        {
                            fosmTmp = fsm as FeatureOverrideStyleModifier;
                            if (fosmTmp != null)
                                compStyle = fosmTmp.Style;
                        }
                    }
                }
                if (lsmParent != null)
                {
                    bool blnAdd = true;
                    FeatureLayer fl2 = lsmParent.Parent as FeatureLayer;
                    RasterStyle rStyle = null;
                    GridStyle gStyle = null;
                    // Raster tables skip the vector path; grid tables use a grid style and other
                    // raster tables a raster style.
                    if ((fl2 != null) && fl2.Table.TableInfo.IsRaster)
                    {
                        blnAdd = false;
                        if (fl2.Table.TableInfo.TableType == TeltaTro.Data.TableType.Grid)
                        {
                            if (compStyle != null && compStyle.GridStyle != null)
                                gStyle = (TeltaTro.Styles.GridStyle)compStyle.GridStyle.Clone();
                            else
                                gStyle = GetGridStyle(fl2.Table);
                        }
                        else
                        {
                            if (compStyle != null && compStyle.RasterStyle != null)
                                rStyle = (TeltaTro.Styles.RasterStyle)compStyle.RasterStyle.Clone();
                            else
                                rStyle = GetRasterStyle(fl2.Table);
                        }
                    }
                    CompositeStyle newStyle = null;
                    if (blnAdd)
                    {
                        // The style is cloned so the new override does not share it with its
                        // source.
                        if (compStyle != null)
                            newStyle = (CompositeStyle)compStyle.Clone();
                        else
                            newStyle = (CompositeStyle)DefaultOverrideStyle.Clone();
                    }
                    else if (gStyle != null)
                        newStyle = new CompositeStyle(gStyle);
                    else
                        newStyle = new CompositeStyle(rStyle);

                    FeatureOverrideStyleModifier fsmNew = new FeatureOverrideStyleModifier(bClone ? GetResources().GetString("LayerControl.LayerName.CopyOfDisplayOverride") : GetResources().GetString("LayerControl.LayerName.DisplayOverride"), newStyle); // "Display Override"/"Copy of Display Override")
                    if (bClone && fosmTmp != null)
                    {
                        fsmNew.VisibleRangeEnabled = fosmTmp.VisibleRangeEnabled;
                        fsmNew.VisibleRange = fosmTmp.VisibleRange;
                    }

                    // The node is added by hand below, so the Added event must not schedule a
                    // rebuild.
                    _bSuppressHandlers = true;
                    lsmParent.Insert(0, fsmNew);
                    _bSuppressHandlers = false;

                    // Check to see if we should add a node to represent it... if so, insert it 
                    // as the first sibling of this node, then make the tnNew node the selected node...
                    if (_mapLayerHelper.ShowChildren)
                    {
                        // The node goes first among the layer's children, matching index 0 in the
                        // model.
                        TreeNode tnNew = CreateTreeNode(fsmNew, _featureStyleModifierHelper);
                        if (bParentIsFl)
                            tn.Nodes.Insert(0, tnNew);
                        else
                            tn.Parent.Nodes.Insert(0, tnNew);

                        this.treeViewLayerList.SelectedNode = tnNew;
                        this.treeViewLayerList.LabelEdit = true;

                        // Check to see if label editing should be invoked...
                        if (!tnNew.IsEditing)
                            if (_bEditNameAfterInsertingLayer)
                            {
                                _objectToRename = tnNew.Tag;
                                tnNew.BeginEdit();
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the first row of the MI_Style selection; each column reported as a style type
        /// overwrites the result with its style cast to GridStyle, so the last such column decides.
        /// Read and cast errors give null.
        /// </summary>
        private GridStyle GetGridStyle(Table table)
        {
            GridStyle gStyle = null;
            MIDataReader miReader = null;
            string sel = "MI_Style";
            try
            {
                // Now, does this style have a MI_Style key?  If not, render "dumb"... if so, render with the external style key...
                miReader = table.ExecuteReader(sel);
                int nCols = miReader.FieldCount;
                if (miReader.Read())
                {
                    nCols = miReader.FieldCount;
                    for (int i = 0; i < nCols; i++)
                    {
                        if (miReader.GetDataTypeName(i).Equals("TeltaTro.Styles.Style"))
                            gStyle = miReader.GetStyle(i) as GridStyle;
                    }
                }
            }
            catch (System.InvalidOperationException)
            {
            }
            catch (System.IndexOutOfRangeException)
            {
            }
            catch (InvalidCastException)
            {
            }
            finally
            {
                if (miReader != null)
                {
                    miReader.Close();
                    miReader.Dispose();
                    miReader = null;
                }
            }
            return gStyle;
        }
        /// <summary>
        /// Same as GetGridStyle but casting to RasterStyle.
        /// </summary>
        private RasterStyle GetRasterStyle(Table table)
        {
            RasterStyle rStyle = null;
            MIDataReader miReader = null;
            string sel = "MI_Style";
            try
            {
                // Now, does this style have a MI_Style key?  If not, render "dumb"... if so, render with the external style key...
                miReader = table.ExecuteReader(sel);
                int nCols = miReader.FieldCount;
                if (miReader.Read())
                {
                    nCols = miReader.FieldCount;
                    for (int i = 0; i < nCols; i++)
                    {
                        if (miReader.GetDataTypeName(i).Equals("TeltaTro.Styles.Style"))
                            rStyle = miReader.GetStyle(i) as RasterStyle;
                    }
                }
            }
            catch (System.InvalidOperationException)
            {
            }
            catch (System.IndexOutOfRangeException)
            {
            }
            catch (InvalidCastException)
            {
            }
            finally
            {
                if (miReader != null)
                {
                    miReader.Close();
                    miReader.Dispose();
                    miReader = null;
                }
            }
            return rStyle;
        }

        /// <summary>
        /// Label source variant of the table chooser flow.
        /// </summary>
        private void MenuItemAddLabelSource_Click(object sender, System.EventArgs e)
        {
            ArrayList tables = ChooseTables(GetResources().GetString("LayerControl.Select.TablesToLabel"));
            if ((tables != null) && (tables.Count > 0))
                InsertNewLabelSources(tables);
        }

        /// <summary>
        /// Collects tables that are mappable, flagged for user maps, not hidden and not temporary.
        /// With more than one it shows a multi-select list and returns the picked items, or null
        /// when cancelled; one table is returned without asking, no match gives an empty list and
        /// an empty catalog gives null.
        /// </summary>
        private ArrayList ChooseTables(string title)
        {
            ArrayList names = null;

            // Check to see if there are tables
            ITableEnumerator tables = Session.Current.Catalog.EnumerateTables();

            if (Session.Current.Catalog.Count > 0)
            {
                names = new System.Collections.ArrayList();
                if (tables.Current == null)
                    tables.MoveNext();
                while (tables.Current != null)
                {
                    // User Map
                    if (tables.Current.IsMappable
                        && tables.Current.SessionInfo.UserMap
                        && !tables.Current.SessionInfo.Hidden && !tables.Current.TableInfo.Temporary)
                        names.Add(tables.Current);
                    tables.MoveNext();
                }
                if (names.Count > 1)
                {
                    if (_listDlg == null)
                    {
                        _listDlg = new TeltaTro.Windows.Dialogs.ListDlg();
                        // allow multiple selection
                        _listDlg.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
                    }
                    _listDlg.Text = title;

                    _listDlg.Items = names;
                    if (_listDlg.ShowDialog() == DialogResult.OK)
                    {
                        names.Clear(); // Free up space in an existing table, if present. reassign names
                        names = _listDlg.SelectedItems;
                    }
                    else
                        names = null;
                }
            }
            return names;
        }
        #endregion //end Private methods

        #region Component Designer generated code
        /// <summary>
        /// Builds the layout: the tree fills the space above the properties panel, below the
        /// toolbar, and tree, toolbar, tab control and timer events are wired here. The Remove, Up
        /// and Down toolbar buttons have no click handler of their own; toolStrip1_ItemClicked
        /// dispatches them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TeltaTro.Windows.Controls.LayerControl));
            this.contextMenuRightClick = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItemMoveUp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemMoveDown = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemRemove = new System.Windows.Forms.ToolStripMenuItem();
            this._toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.panelBottom = new System.Windows.Forms.Panel();
            this.propertiesTabControl = new TeltaTro.Windows.Controls.PropertiesTabControl();
            this.panelGap = new System.Windows.Forms.Panel();
            this.treeViewLayerList = new TeltaTro.Windows.Controls.TreeView();
            this.timerRebuild = new System.Windows.Forms.Timer(this.components);
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripSplitButtonAdd = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonRemove = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonUp = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDown = new System.Windows.Forms.ToolStripButton();
            this.contextMenuRightClick.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuRightClick
            // 
            this.contextMenuRightClick.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemMoveUp,
            this.menuItemMoveDown,
            this.menuItemRemove});
            this.contextMenuRightClick.Name = "contextMenuRightClick";
            resources.ApplyResources(this.contextMenuRightClick, "contextMenuRightClick");
            // 
            // menuItemMoveUp
            // 
            resources.ApplyResources(this.menuItemMoveUp, "menuItemMoveUp");
            this.menuItemMoveUp.Name = "menuItemMoveUp";
            this.menuItemMoveUp.Click += new System.EventHandler(this.menuItemMoveUp_Click);
            // 
            // menuItemMoveDown
            // 
            resources.ApplyResources(this.menuItemMoveDown, "menuItemMoveDown");
            this.menuItemMoveDown.Name = "menuItemMoveDown";
            this.menuItemMoveDown.Click += new System.EventHandler(this.menuItemMoveDown_Click);
            // 
            // menuItemRemove
            // 
            resources.ApplyResources(this.menuItemRemove, "menuItemRemove");
            this.menuItemRemove.Name = "menuItemRemove";
            this.menuItemRemove.Click += new System.EventHandler(this.menuItemRemove_Click);
            // 
            // _toolTip
            // 
            this._toolTip.AutoPopDelay = 3000;
            this._toolTip.InitialDelay = 800;
            this._toolTip.ReshowDelay = 300;
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.propertiesTabControl);
            this.panelBottom.Controls.Add(this.panelGap);
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Name = "panelBottom";
            // 
            // propertiesTabControl
            // 
            resources.ApplyResources(this.propertiesTabControl, "propertiesTabControl");
            this.propertiesTabControl.Name = "propertiesTabControl";
            this.propertiesTabControl.SelectedIndex = 0;
            this.propertiesTabControl.SelectedIndexChanged += new System.EventHandler(this.propertiesTabControl_SelectedIndexChanged);
            // 
            // panelGap
            // 
            resources.ApplyResources(this.panelGap, "panelGap");
            this.panelGap.Name = "panelGap";
            // 
            // treeViewLayerList
            // 
            this.treeViewLayerList.AllowDrop = true;
            this.treeViewLayerList.ContextMenuStrip = this.contextMenuRightClick;
            resources.ApplyResources(this.treeViewLayerList, "treeViewLayerList");
            this.treeViewLayerList.HideSelection = false;
            this.treeViewLayerList.ItemHeight = 20;
            this.treeViewLayerList.Name = "treeViewLayerList";
            this.treeViewLayerList.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeViewLayerList_AfterCheck);
            this.treeViewLayerList.GiveFeedback += new System.Windows.Forms.GiveFeedbackEventHandler(this.treeViewLayerList_GiveFeedback);
            this.treeViewLayerList.DragLeave += new System.EventHandler(this.treeViewLayerList_DragLeave);
            this.treeViewLayerList.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeViewLayerList_AfterLabelEdit);
            this.treeViewLayerList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeViewLayerList_MouseUp);
            this.treeViewLayerList.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeViewLayerList_DragDrop);
            this.treeViewLayerList.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewLayerList_AfterSelect);
            this.treeViewLayerList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.treeViewLayerList_MouseMove);
            this.treeViewLayerList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeViewLayerList_MouseDown);
            this.treeViewLayerList.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeViewLayerList_BeforeLabelEdit);
            this.treeViewLayerList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeViewLayerList_KeyDown);
            this.treeViewLayerList.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeViewLayerList_ItemDrag);
            this.treeViewLayerList.DragOver += new System.Windows.Forms.DragEventHandler(this.treeViewLayerList_DragOver);
            // 
            // timerRebuild
            // 
            this.timerRebuild.Interval = 250;
            this.timerRebuild.Tick += new System.EventHandler(this.timerRebuild_Tick);
            // 
            // toolStrip
            // 
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSplitButtonAdd,
            this.toolStripSeparator1,
            this.toolStripButtonRemove,
            this.toolStripSeparator2,
            this.toolStripButtonUp,
            this.toolStripButtonDown});
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStrip1_ItemClicked);
            // 
            // toolStripSplitButtonAdd
            // 
            this.toolStripSplitButtonAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripSplitButtonAdd, "toolStripSplitButtonAdd");
            this.toolStripSplitButtonAdd.Name = "toolStripSplitButtonAdd";
            this.toolStripSplitButtonAdd.ButtonClick += new System.EventHandler(this.toolStripSplitButtonAdd_Click);
            this.toolStripSplitButtonAdd.DropDownOpening += new System.EventHandler(this.toolStripSplitButtonAdd_DropDownOpening);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // toolStripButtonRemove
            // 
            this.toolStripButtonRemove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonRemove, "toolStripButtonRemove");
            this.toolStripButtonRemove.Name = "toolStripButtonRemove";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // toolStripButtonUp
            // 
            this.toolStripButtonUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonUp, "toolStripButtonUp");
            this.toolStripButtonUp.Name = "toolStripButtonUp";
            // 
            // toolStripButtonDown
            // 
            this.toolStripButtonDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonDown, "toolStripButtonDown");
            this.toolStripButtonDown.Name = "toolStripButtonDown";
            // 
            // LayerControl
            // 
            this.Controls.Add(this.treeViewLayerList);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.panelBottom);
            this.Name = "LayerControl";
            resources.ApplyResources(this, "$this");
            this.contextMenuRightClick.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Returns the closest helper for the given object that should be used in the context of the LayerControl.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private ILayerPositioningHelper GetLayerHelper(object obj)
        {
            // Chooses the positioning helper by kind, with the map sharing the map layer helper;
            // other objects give null.
            ILayerPositioningHelper helper = null;
            if (obj is IMapLayer || obj is Map)
                helper = _mapLayerPositioningHelper;
            else if (obj is FeatureStyleModifier)
                helper = _featureModifierPositioningHelper;
            else if (obj is LabelSource)
                helper = _labelSourcePositioningHelper;
            else if (obj is LabelModifier)
                helper = _labelModifierPositioningHelper;
            return helper;
        } 

        #region Event Handlers
        /// <summary>
        /// Records the clicked node and, unless a rebuild is pending, refreshes the tabs, focus,
        /// buttons and context menu. SelectionChanged is raised in every case and label editing is
        /// switched back off.
        /// </summary>
        private void treeViewLayerList_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            _nodeUserClicked = this.treeViewLayerList.SelectedNode;

            // While the timer runs the tree is about to be rebuilt, so refreshing now would target
            // nodes about to be replaced.
            if (!timerRebuild.Enabled)
            {
                _bRepopulatingTabControl = true;
                if(!_bSuppressTabPopulation)
                    PopulateTabControls();
                _bRepopulatingTabControl = false;
                if (!this.treeViewLayerList.Focused)
                    this.treeViewLayerList.Focus();
                UpdateButtons();

                PopulateContextMenu(this.treeViewLayerList.SelectedNode);
            }

            OnSelectionChanged(EventArgs.Empty);
            // Reset to clean state. BeforeEdit sets this on MouseDown when Shift+Right is pressed causing InvalidOperationException
            this.treeViewLayerList.LabelEdit = false;
        }

        /// <summary>
        /// Removes the Remove item's shortcut while editing so the key reaches the edit box;
        /// AfterLabelEdit restores it.
        /// </summary>
        private void treeViewLayerList_BeforeLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
        {
            if (menuItemRemove.ShortcutKeys != Keys.None)
            {
                _delShortcut = menuItemRemove.ShortcutKeys;
                menuItemRemove.ShortcutKeys = Keys.None;
            }
            if (BeforeLabelEdit != null)
                BeforeLabelEdit(this, e);
        }

        /// <summary>
        /// A null label means the edit ended unchanged; an empty label is rejected with a message.
        /// Otherwise the remembered object is renamed through its helper. The saved shortcut is
        /// restored in every case.
        /// </summary>
        private void treeViewLayerList_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
        {
            if (e.Label != null)
            {
                if (e.Label.Length > 0)
                {
                    // Ends the edit keeping the new text before the model is renamed.
                    e.Node.EndEdit(false);
                    ILayerNodeHelper helper = GetClosestLayerTypeHelper(_objectToRename);
                    if (helper != null)
                        helper.SetName(_objectToRename, e.Label);
                    _objectToRename = null;
                }
                else
                {
                    e.CancelEdit = true;
                    TeltaTro.Windows.MessageBox.Show(GetResources().GetString("LayerControl.InvalidName.Message"));
                }
                this.treeViewLayerList.LabelEdit = false;
                if (AfterLabelEdit != null)
                    AfterLabelEdit(this, e);
            }
            // restore the shortcut saved before editing
            if (_delShortcut != Keys.None)
                menuItemRemove.ShortcutKeys = _delShortcut;
        }

        /// <summary>
        /// Sets the tooltip only when the hovered node's text differs from what is shown; empty
        /// space clears it.
        /// </summary>
        private void treeViewLayerList_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            TreeNode tn = this.treeViewLayerList.GetNodeAt(e.X, e.Y);
            if (tn != null)
            {
                if (tn.Tag != null)
                {
                    if (GetToolTipText(tn.Tag) == this._toolTip.GetToolTip(this.treeViewLayerList))
                        return;
                    else
                        this._toolTip.SetToolTip(this.treeViewLayerList, GetToolTipText(tn.Tag));
                }
                else
                    this._toolTip.SetToolTip(this.treeViewLayerList, "");
            }
            else
                this._toolTip.SetToolTip(this.treeViewLayerList, "");
        }

        /// <summary>
        /// Helpers implementing ILayerNodeToolTipHelper give text per object; others give one fixed
        /// text.
        /// </summary>
        private string GetToolTipText(object obj)
        {
            ILayerNodeHelper helper = GetClosestLayerTypeHelper(obj);
            if (helper is ILayerNodeToolTipHelper)
                return ((ILayerNodeToolTipHelper)helper).GetToolTipText(obj);
            else
                return helper.ToolTipText;
        }
        /// <summary>
        /// Reacts only to changes not made through the control. All handlers on the map are
        /// detached first because the rebuild reattaches them to whatever collections then exist,
        /// and the rebuild is scheduled so a burst of changes gives one rebuild.
        /// </summary>
        private void CollectionAddedEvent(object sender, CollectionEventArgs e)
        {
            if (!_bSuppressHandlers)
                if (_bUpdateWhenCollectionChanges)
                    if (_map != null)
                    {
                        // Attempt to refresh layers in case the layers changes from an outside source...
                        ClearHandlersFromLayersBase(_map.Layers);
                        object objectToSelect = null;
                        if (this.treeViewLayerList.SelectedNode != null)
                            objectToSelect = this.treeViewLayerList.SelectedNode.Tag;
                        ScheduleLayerTreeRefresh(objectToSelect);
                    }
        }

        /// <summary>
        /// Same flow as CollectionAddedEvent for moves.
        /// </summary>
        private void CollectionMovedEvent(object sender, CollectionEventArgs e)
        {
            if (!_bSuppressHandlers)
                if (_bUpdateWhenCollectionChanges)
                    if (_map != null)
                    {
                        // Attempt to refresh layers in case the layers changes from an outside source...
                        ClearHandlersFromLayersBase(_map.Layers);
                        object objectToSelect = null;
                        if (this.treeViewLayerList.SelectedNode != null)
                            objectToSelect = this.treeViewLayerList.SelectedNode.Tag;
                        ScheduleLayerTreeRefresh(objectToSelect);
                    }
        }

        /// <summary>
        /// The removed item can no longer be reached from the map, so its own handlers are detached
        /// through e.Item first.
        /// </summary>
        private void CollectionRemovedEvent(object sender, CollectionEventArgs e)
        {
            if (!_bSuppressHandlers)
                if (_bUpdateWhenCollectionChanges)
                {
                    // The item removed from the collection will be available in item...
                    if (e != null)
                        ClearHandlers(e.Item);

                    // Attempt to refresh layers in case the layers changes from an outside source...
                    if (_map != null)
                    {
                        ClearHandlersFromLayersBase(_map.Layers);
                        object objectToSelect = null;
                        if (this.treeViewLayerList.SelectedNode != null)
                            objectToSelect = this.treeViewLayerList.SelectedNode.Tag;
                        ScheduleLayerTreeRefresh(objectToSelect);
                    }
                }
        }
        /// <summary>
        /// Schedules a rebuild that keeps the current selection.
        /// </summary>
        private void CollectionRemovedAllEvent(object sender, CollectionEventArgs e)
        {
            if (!_bSuppressHandlers)
                if (_bUpdateWhenCollectionChanges)
                    if (_map != null)
                    {
                        // Attempt to refresh layers in case the layers changes from an outside source...
                        object objectToSelect = null;
                        if (this.treeViewLayerList.SelectedNode != null)
                            objectToSelect = this.treeViewLayerList.SelectedNode.Tag;
                        ScheduleLayerTreeRefresh(objectToSelect);
                    }
        }
        /// <summary>
        /// Skipped until the window handle exists and while a rebuild is pending; refreshes the
        /// tabs and every node's check state.
        /// </summary>
        private void HandleMapViewChangedEvent(object sender, ViewChangedEventArgs e)
        {
            if ((_bUpdateWhenMapViewChanges) && this.IsHandleCreated && !timerRebuild.Enabled)
            {
                // Attempt to update layers if the map node changes as part of a programmatic zoom event...
                _bRepopulatingTabControl = true;
                PopulateTabControls();
                _bRepopulatingTabControl = false;
                UpdateNodeStyles(this.treeViewLayerList.Nodes);
            }
        }

        /// <summary>
        /// Detaching before attaching leaves one subscription per control however often this runs.
        /// </summary>
        private void PopulateTabControls()
        {
            IList<PropertiesUserControl> propertiesControls = GetPropertiesControls();

            this.propertiesTabControl.Setup(propertiesControls);

            if (propertiesControls != null)
            {
                foreach (PropertiesUserControl ctrl in propertiesControls)
                {
                    ctrl.SettingChanged -= _settingChangeHandler;
                    ctrl.SettingChanged += _settingChangeHandler;
                }
            }
        }

        /// <summary>
        /// F2 renames when allowed; the Add mnemonic opens the drop-down only when the Add button
        /// is visible and on the toolbar; Delete removes; Ctrl+U and Ctrl+W move up and down. Each
        /// key acted on is marked Handled.
        /// </summary>
        private void treeViewLayerList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Keyboard actions target the selected node.
            _nodeUserClicked = this.treeViewLayerList.SelectedNode;

            if ((e.KeyCode == Keys.F2)
                && (this.AllowRenaming))
            {
                TreeNode tn = this.treeViewLayerList.SelectedNode;
                if ((tn == null)
                    || (tn.IsEditing))
                    return;

                this.treeViewLayerList.LabelEdit = true;
                _objectToRename = tn.Tag;
                tn.BeginEdit();
                e.Handled = true;
            }
            else if ((e.KeyData == this.AddMenuMnemonic)
                && toolStrip.Visible
                && toolStripSplitButtonAdd.Visible
                && toolStrip.Items.Contains(toolStripSplitButtonAdd))
            {
                toolStripSplitButtonAdd.ShowDropDown();
                e.Handled = true;
            }
            else if (e.KeyData == Keys.Delete)
            {
                PerformRemove();
                e.Handled = true;
            }
            else if (e.KeyData == (Keys.U | Keys.Control))
            {
                PerformUp();
                e.Handled = true;
            }
            else if (e.KeyData == (Keys.W | Keys.Control))
            {
                PerformDown();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Applies a right-click selection deferred from MouseDown; when the pending node is
        /// already selected it is left pending.
        /// </summary>
        private void treeViewLayerList_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (_pendingSelectedNode != null)
            {
                if (this.treeViewLayerList.SelectedNode != _pendingSelectedNode)
                {
                    this.treeViewLayerList.SelectedNode = _pendingSelectedNode;
                    PopulateContextMenu(_pendingSelectedNode);
                    // clean up ref to be sure not to trigger another selection
                    _pendingSelectedNode = null;
                }
            }
        }

        /// <summary>
        /// Records the node under the mouse, or the selection over empty space, and fills the
        /// context menu for it before the menu opens. A right click on another node only marks it
        /// pending; MouseUp selects it.
        /// </summary>
        private void treeViewLayerList_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Auto scrolling starts only once a drag has moved onto another node.
            _bEnableDragAutoScroll = false;
            _nodeUserClicked = null;
            TreeNode tn = this.treeViewLayerList.GetNodeAt(e.X, e.Y);
            if (tn != null)
            {
                _nodeUserClicked = tn;
                // Right click on a different node changes the selection on mouse up
                if (e.Button == MouseButtons.Right)
                    if (tn != this.treeViewLayerList.SelectedNode)
                        _pendingSelectedNode = tn;
            }
            if (_nodeUserClicked == null)
                _nodeUserClicked = this.treeViewLayerList.SelectedNode;
            PopulateContextMenu(_nodeUserClicked);
            // Lets the popup handler skip refilling a menu that was just filled here.
            _bPendingRightClick = (_bShowContextMenu && (e.Button == MouseButtons.Right));
        }

        /// <summary>
        /// Applies the drop DragOver allowed. A feature layer on a label source, or on a label
        /// layer without bKeyControl, adds a label source for its table; a map layer moves into a
        /// target group, beside the target, or to the top of the map; an override dropped on a
        /// feature layer is copied; modifiers, label sources and label modifiers reorder within
        /// their parent. The moved or new object is then selected.
        /// </summary>
        private void treeViewLayerList_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (_bAllowDragDrop)
            {
                object objectToSelect = null;

                System.Drawing.Point pDragDrop = new System.Drawing.Point(e.X, e.Y);
                // e.X and e.Y are screen coordinates.
                pDragDrop = treeViewLayerList.PointToClient(pDragDrop);

                TreeNode tnDropTarget = treeViewLayerList.GetNodeAt(pDragDrop);
                if (tnDropTarget != null)
                {
                    // bKeyControl comes from the drag's KeyState and turns a group or label layer
                    // target from into to beside.
                    bool bKeyControl = (e.KeyState & 4) != 0;
                    TreeNode tnDraggedNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
                    // Dropping a node on itself does nothing.
                    if (tnDraggedNode == tnDropTarget)
                        return;

                    if (tnDraggedNode.Tag is IMapLayer)
                    {
                        if ((tnDraggedNode.Tag is FeatureLayer)
                            &&
                            (((tnDropTarget.Tag is LabelSource)
                            || ((tnDropTarget.Tag is LabelLayer) && (!bKeyControl)))))
                        {
                            // Insert a label source...
                            int nInsertPosition = 0;
                            LabelLayer ll = tnDropTarget.Tag as LabelLayer;
                            if (ll == null)
                            {
                                LabelSource ls = tnDropTarget.Tag as LabelSource;
                                ll = ls.Parent;
                                // A drop on a label source inserts at that source's position in
                                // its label layer.
                                nInsertPosition = ll.Sources.IndexOf(ls);
                            }

                            // see if a new label source should be created...
                            Table t = ((FeatureLayer)tnDraggedNode.Tag).Table;
                            bool bCreateNew = true;
                            foreach (LabelSource ls in ll.Sources)
                                if (ls.Table == t)
                                {
                                    bCreateNew = false;
                                    break;
                                }

                            // if the layer exists, ask if the label source should be created a second time...
                            if (!bCreateNew)
                            {
                                string msg = string.Format(GetResources().GetString("LayerControl.ConfirmNewLabelSource"), t.TableInfo.Description);
                                System.Windows.Forms.MessageBoxButtons btn = MessageBoxButtons.YesNo;
                                // Default button is No, so pressing Enter keeps the existing label
                                // source.
                                DialogResult res = TeltaTro.Windows.MessageBox.Show(this, msg, btn, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                                if (res == DialogResult.Yes)
                                    bCreateNew = true;
                            }

                            // finally, create it or just insert a reference...
                            if (bCreateNew)
                            {
                                LabelSource ls = BuildNewLabelSource(((FeatureLayer)tnDraggedNode.Tag).Table);
                                ll.Sources.Insert(nInsertPosition, ls);
                                objectToSelect = ls;
                            }
                            else
                                objectToSelect = (FeatureLayer)tnDraggedNode.Tag;
                        }
                        else
                        {
                            IMapLayer imlDragged = (IMapLayer)tnDraggedNode.Tag;
                            LayersBase lyrContainerDragged = imlDragged.Parent;
                            IMapLayer imlTarget = tnDropTarget.Tag as IMapLayer;
                            if (imlTarget != null)
                            {
                                if (lyrContainerDragged != null)
                                {
                                    LayersBase newNodeCollection = null;
                                    if (imlTarget is GroupLayer)
                                    {
                                        GroupLayer glTarget = (GroupLayer)imlTarget;
                                        if (!bKeyControl)
                                            newNodeCollection = glTarget;
                                    }

                                    if (newNodeCollection == null)
                                        newNodeCollection = imlTarget.Parent;
                                    if (newNodeCollection != null)
                                    {
                                        int nOldPosition = lyrContainerDragged.IndexOf(imlDragged);
                                        int nNewPosition = newNodeCollection.IndexOf(imlTarget);
                                        // Dropped into a group, the group's IndexOf itself is -1
                                        // and clamps to 0, so the layer goes to the group's first
                                        // position.
                                        nNewPosition = Math.Max(0, nNewPosition);
                                        if (nOldPosition >= 0 && nNewPosition >= 0)
                                        {
                                            // The move can cross containers, taking the layer out
                                            // of its old parent.
                                            lyrContainerDragged.Move(nOldPosition, newNodeCollection, nNewPosition);
                                            objectToSelect = imlDragged;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                Map targetMap = tnDropTarget.Tag as Map;
                                if ((targetMap != null) && (lyrContainerDragged != null))
                                {
                                    int nOldPosition = lyrContainerDragged.IndexOf(imlDragged);
                                    // Dropped on the map node, the layer goes to the top of the
                                    // map's layers.
                                    lyrContainerDragged.Move(nOldPosition, targetMap.Layers, 0);
                                    objectToSelect = imlDragged;
                                }
                            }
                        }
                    }
                    else if (tnDraggedNode.Tag is FeatureOverrideStyleModifier && tnDropTarget.Tag is FeatureLayer)
                    {
                        // Copy the override and create a new style modifier...
                        FeatureOverrideStyleModifier fsmTmp = tnDraggedNode.Tag as FeatureOverrideStyleModifier;
                        FeatureLayer flTmp = tnDropTarget.Tag as FeatureLayer;
                        if (fsmTmp != null && flTmp != null)
                        {
                            // The copy gets a cloned style, so the two overrides do not share one.
                            FeatureOverrideStyleModifier fsm = new FeatureOverrideStyleModifier(fsmTmp.Name, (CompositeStyle)fsmTmp.Style.Clone());
                            fsm.OverrideType = fsmTmp.OverrideType;
                            fsm.VisibleRange = fsmTmp.VisibleRange;
                            fsm.VisibleRangeEnabled = fsmTmp.VisibleRangeEnabled;
                            objectToSelect = fsm;
                            // Insert, fire events, etc...
                            _bSuppressHandlers = true;
                            flTmp.Modifiers.Insert(0, fsm);
                            _bSuppressHandlers = false;

                            // Insert a node...
                            if (_mapLayerHelper.ShowChildren)
                            {
                                TreeNode tn = CreateTreeNode(fsm, _featureStyleModifierHelper);
                                tnDropTarget.Nodes.Insert(0, tn);
                            }
                        }
                    }
                    else if (tnDraggedNode.Tag is FeatureStyleModifier)
                    {
                        FeatureStyleModifier fsmDragged = tnDraggedNode.Tag as FeatureStyleModifier;
                        FeatureStyleModifier fsmTarget = tnDropTarget.Tag as FeatureStyleModifier;
                        // Reorders only within one parent collection.
                        if (fsmDragged != null && fsmTarget != null && fsmDragged.Parent == fsmTarget.Parent)
                        {
                            FeatureStyleModifiers fsmParent = fsmDragged.Parent;
                            int nOldPosition = fsmParent.IndexOf(fsmDragged);
                            int nNewPosition = fsmParent.IndexOf(fsmTarget);
                            if (nOldPosition >= 0 && nNewPosition >= 0)
                            {
                                fsmParent.Move(nOldPosition, nNewPosition);
                                objectToSelect = fsmDragged;
                            }
                        }
                    }
                    else if (tnDraggedNode.Tag is LabelSource)
                    {
                        LabelSource lsDragged = tnDraggedNode.Tag as LabelSource;
                        LabelSource lsTarget = tnDropTarget.Tag as LabelSource;
                        if (lsDragged != null && lsTarget != null && lsDragged.Parent == lsTarget.Parent)
                        {
                            LabelSources lsParent = lsDragged.Parent.Sources;
                            int nOldPosition = lsParent.IndexOf(lsDragged);
                            int nNewPosition = lsParent.IndexOf(lsTarget);
                            if (nOldPosition >= 0 && nNewPosition >= 0)
                            {
                                lsParent.Move(nOldPosition, nNewPosition);
                                objectToSelect = lsDragged;
                            }
                        }
                    }
                    else if (tnDraggedNode.Tag is LabelModifier)
                    {
                        LabelModifier lsDragged = tnDraggedNode.Tag as LabelModifier;
                        LabelModifier lsTarget = tnDropTarget.Tag as LabelModifier;
                        if (lsDragged != null && lsTarget != null && lsDragged.Parent == lsTarget.Parent)
                        {
                            LabelModifiers lsParent = lsDragged.Parent.Modifiers;
                            int nOldPosition = lsParent.IndexOf(lsDragged);
                            int nNewPosition = lsParent.IndexOf(lsTarget);
                            if (nOldPosition >= 0 && nNewPosition >= 0)
                            {
                                lsParent.Move(nOldPosition, nNewPosition);
                                objectToSelect = lsDragged;
                            }
                        }
                    }
                }

                // With collection updates on, the Moved or Added events already scheduled a
                // rebuild and SelectedObject becomes its override.
                if (objectToSelect != null)
                {
                    if (!UpdateWhenCollectionChanges)
                        RefreshLayerTree(objectToSelect);
                    else
                        // Select the dragged / new node...
                        SelectedObject = objectToSelect;
                }
            }
        }

        /// <summary>
        /// Starts a move drag for the node recorded on MouseDown, and only for layers, modifiers,
        /// label sources and label modifiers, so the map node is never dragged.
        /// </summary>
        private void treeViewLayerList_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
        {
            if (_bAllowDragDrop)
            {
                // Move the dragged node when the left mouse button is used.
                TreeNode nodeMoveTmp = this._nodeUserClicked;
                if (nodeMoveTmp != null)
                    if (nodeMoveTmp.Tag is IMapLayer
                        || nodeMoveTmp.Tag is FeatureStyleModifier
                        || nodeMoveTmp.Tag is LabelSource
                        || nodeMoveTmp.Tag is LabelModifier)
                        treeViewLayerList.DoDragDrop(nodeMoveTmp, DragDropEffects.Move);
            }
        }

        /// <summary>
        /// GiveFeedback falls back to the default cursors.
        /// </summary>
        private void treeViewLayerList_DragLeave(object sender, EventArgs e)
        {
            // mouse left the treeview, so..
            _nextCursor = null;
        }

        /// <summary>
        /// On each hover decides whether a drop is allowed, selects the hovered target and picks
        /// the cursor GiveFeedback shows. It also scrolls while the pointer is in the lower or
        /// upper half, waiting more than 0.2 seconds between steps.
        /// </summary>
        private void treeViewLayerList_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (_bAllowDragDrop)
            {
                // A drop is refused unless a case below allows it.
                e.Effect = DragDropEffects.None; // no drop by default
                if (e.Data.GetData(typeof(TreeNode)) != null)
                {
                    bool bKeyControl = (e.KeyState & 4) != 0;

                    _nextCursor = null;
                    TreeNode tnDraggedNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
                    System.Drawing.Point pDragOver = new System.Drawing.Point(e.X, e.Y);
                    pDragOver = treeViewLayerList.PointToClient(pDragOver);

                    TreeNode tnDropTarget = treeViewLayerList.GetNodeAt(pDragOver);

                    // Handle Scrolling when the scrollbar exists, i.e when the treeview control is longer than the panel
                    if (tnDropTarget != null && tnDraggedNode != null)
                        if (tnDropTarget.Tag != tnDraggedNode.Tag) // do not scroll for the same node
                            _bEnableDragAutoScroll = true;
                    // Example: in a 200-pixel tree a pointer at y 150 is 50 from the bottom, below
                    // half of 200, so the tree scrolls down; at y 40 it is 160 from the bottom and
                    // scrolls up.
                    int verticalFromBottom = this.treeViewLayerList.Height - pDragOver.Y;
                    if (verticalFromBottom < (this.treeViewLayerList.Height / 2) && verticalFromBottom > 0)
                    {
                        // scroll down
                        if (tnDropTarget != null && tnDropTarget.NextVisibleNode != null && _bEnableDragAutoScroll)
                            if ((DateTime.Now - _latestAutoScroll).TotalSeconds > 0.2)
                            {
                                tnDropTarget.NextVisibleNode.EnsureVisible();
                                _latestAutoScroll = DateTime.Now;
                            }
                    }
                    else if (verticalFromBottom > (this.treeViewLayerList.Height / 2) && verticalFromBottom < this.treeViewLayerList.Height)
                        // scroll up 
                        if (tnDropTarget != null && tnDropTarget.PrevVisibleNode != null && _bEnableDragAutoScroll)
                            if ((DateTime.Now - _latestAutoScroll).TotalSeconds > 0.2)
                            {
                                tnDropTarget.PrevVisibleNode.EnsureVisible();
                                _latestAutoScroll = DateTime.Now;
                            }

                    // Determine if something should happen...
                    if ((tnDropTarget != null)
                        && (tnDraggedNode != null)
                        && (tnDraggedNode.Tag != null))
                    {
                        if (
                            (tnDraggedNode.Tag is FeatureLayer)
                            &&
                            ((tnDropTarget.Tag is LabelSource)
                            || ((tnDropTarget.Tag is LabelLayer) && (!bKeyControl)))
                            )
                        {
                            e.Effect = DragDropEffects.Move;
                            this.treeViewLayerList.SelectedNode = tnDropTarget;
                            _nextCursor = _cursorAdd;
                        }
                        else if ((tnDropTarget.Tag is IMapLayer)
                            && (tnDraggedNode.Tag is IMapLayer))
                        {
                            IMapLayer imlDragged = (IMapLayer)tnDraggedNode.Tag;
                            IMapLayer imlTarget = (IMapLayer)tnDropTarget.Tag;
                            // A group cannot be dropped onto one of its own descendants.
                            if (tnDraggedNode.Tag is GroupLayer && IsAChildOf(imlTarget, (GroupLayer)tnDraggedNode.Tag))
                                return;

                            // Otherwise...
                            e.Effect = DragDropEffects.Move;
                            this.treeViewLayerList.SelectedNode = tnDropTarget;
                            // Over another group, bKeyControl chooses between dropping into it and
                            // dropping beside it.
                            if ((tnDropTarget.Tag is GroupLayer)
                                && (tnDropTarget.Tag != tnDraggedNode.Tag))
                            {
                                if (!bKeyControl)
                                {
                                    // Drop into the group...
                                    _nextCursor = _cursorDragInto;
                                }
                                else
                                {
                                    // Drop next to the group...
                                    LayersBase dropParentContainer = imlDragged.Parent;
                                    LayersBase targetParentContainer = imlTarget.Parent;
                                    if (dropParentContainer == targetParentContainer)
                                    {
                                        // Check using order..
                                        if (dropParentContainer.IndexOf(imlDragged) < targetParentContainer.IndexOf(imlTarget))
                                            _nextCursor = _cursorDragDown;
                                        else
                                            _nextCursor = _cursorDragUp;
                                    }
                                    else
                                    {
                                        // Up
                                        _nextCursor = _cursorDragUp;
                                    }
                                }
                            }
                            else
                            {
                                // Allow drop as long as it is not across groups
                                _nextCursor = _cursorDragUp;
                                // For non-group targets the drop stays allowed; the cursor only
                                // varies by index when both share a parent.
                                LayersBase dropParentContainer = imlDragged.Parent;
                                LayersBase targetParentContainer = imlTarget.Parent;
                                if (dropParentContainer == null || targetParentContainer == null || dropParentContainer != targetParentContainer)
                                    return;

                                int nDropIndex = dropParentContainer.IndexOf(imlDragged);
                                int nTargetIndex = targetParentContainer.IndexOf(imlTarget);
                                if (nDropIndex < nTargetIndex)
                                    _nextCursor = _cursorDragDown;
                                else if (nDropIndex == nTargetIndex)
                                    _nextCursor = _cursorDragStart;
                            }
                        }
                        else if ((tnDropTarget.Tag is Map)
                            && (tnDraggedNode.Tag is IMapLayer))
                        {
                            e.Effect = DragDropEffects.Move;
                            this.treeViewLayerList.SelectedNode = tnDropTarget;
                            _nextCursor = _cursorDragDown;
                        }
                        else if ((tnDropTarget.Tag is FeatureStyleModifier)
                            && (tnDraggedNode.Tag is FeatureStyleModifier))
                        {
                            // Style modifiers may only reorder within their own parent.
                            FeatureStyleModifier fsmDropTarget = tnDropTarget.Tag as FeatureStyleModifier;
                            FeatureStyleModifier fsmDragged = tnDraggedNode.Tag as FeatureStyleModifier;
                            // Don't drag across parents...
                            if (fsmDropTarget.Parent != fsmDragged.Parent)
                                return;

                            // Otherwise...
                            e.Effect = DragDropEffects.Move;
                            this.treeViewLayerList.SelectedNode = tnDropTarget;
                            _nextCursor = _cursorDragUp;
                            int nDropIndex = fsmDragged.Parent.IndexOf(fsmDragged);
                            int nTargetIndex = fsmDropTarget.Parent.IndexOf(fsmDropTarget);
                            if (nDropIndex < nTargetIndex)
                                _nextCursor = _cursorDragDown;
                            else if (nDropIndex == nTargetIndex)
                                _nextCursor = _cursorDragStart;
                        }
                        else if ((tnDraggedNode.Tag is FeatureOverrideStyleModifier)
                            && (tnDropTarget.Tag is FeatureLayer))
                        {
                            // Copy and override it...
                            bool bThrowException = false;
                            // An override copy is allowed only when source and target kinds match:
                            // grid to grid, raster to non-grid raster, vector to vector;
                            // bThrowException ends up true exactly when the drop is allowed.
                            FeatureStyleModifiers fsm = ((FeatureOverrideStyleModifier)tnDraggedNode.Tag).Parent;
                            if (fsm != null)
                            {
                                FeatureLayer flSource = fsm.Parent as FeatureLayer;
                                if (flSource != null)
                                {
                                    FeatureLayer flTarget = tnDropTarget.Tag as FeatureLayer;
                                    if (flSource.Type == LayerType.Grid)
                                    {
                                        // Can only change grid to grid...
                                        if (flTarget.Type == LayerType.Grid)
                                            bThrowException = true;
                                    }
                                    else
                                    {
                                        // Check for a vector layer..
                                        if (flSource.Table.TableInfo.IsRaster)
                                        {
                                            // Raster...
                                            if (flTarget.Table.TableInfo.IsRaster && (flTarget.Type != LayerType.Grid))
                                                bThrowException = true;
                                        }
                                        else
                                            // Vector...
                                            if (!flTarget.Table.TableInfo.IsRaster)
                                            bThrowException = true;
                                    }
                                }
                            }

                            // Shouldn't be an allowed drop...
                            if (!bThrowException)
                                return;
                            e.Effect = DragDropEffects.Move;
                            this.treeViewLayerList.SelectedNode = tnDropTarget;
                            _nextCursor = _cursorAdd;
                        }
                        else if ((tnDropTarget.Tag is LabelSource)
                            && (tnDraggedNode.Tag is LabelSource))
                        {
                            // Don't drag across parents...
                            if (((LabelSource)tnDropTarget.Tag).Parent != ((LabelSource)tnDraggedNode.Tag).Parent)
                                return;

                            // Otherwise...
                            e.Effect = DragDropEffects.Move;
                            this.treeViewLayerList.SelectedNode = tnDropTarget;
                            _nextCursor = _cursorDragUp;
                            // Cursor direction compares the two sources' indices in their shared
                            // collection.
                            LabelSource ls1 = ((LabelSource)tnDropTarget.Tag);
                            LabelSource ls2 = ((LabelSource)tnDraggedNode.Tag);
                            LabelSources lss = ls1.Parent.Sources;
                            int nDropIndex = lss.IndexOf(ls2);
                            int nTargetIndex = lss.IndexOf(ls1);
                            if (nDropIndex < nTargetIndex)
                                _nextCursor = _cursorDragDown;
                            else if (nDropIndex == nTargetIndex)
                                _nextCursor = _cursorDragStart;
                        }
                        else if ((tnDropTarget.Tag is LabelModifier)
                            && (tnDraggedNode.Tag is LabelModifier))
                        {
                            // Don't drag across parents...
                            if (((LabelModifier)tnDropTarget.Tag).Parent != ((LabelModifier)tnDraggedNode.Tag).Parent)
                                return;

                            // Otherwise...
                            e.Effect = DragDropEffects.Move;
                            this.treeViewLayerList.SelectedNode = tnDropTarget;
                            _nextCursor = _cursorDragUp;
                            // Same index comparison for label modifiers.
                            LabelModifier lm1 = ((LabelModifier)tnDropTarget.Tag);
                            LabelModifier lm2 = ((LabelModifier)tnDraggedNode.Tag);
                            LabelModifiers lms = lm1.Parent.Modifiers;
                            int nDropIndex = lms.IndexOf(lm2);
                            int nTargetIndex = lms.IndexOf(lm1);
                            if (nDropIndex < nTargetIndex)
                                _nextCursor = _cursorDragDown;
                            else if (nDropIndex == nTargetIndex)
                                _nextCursor = _cursorDragStart;
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Walks up Parent links while they are group layers; the map's top-level collection ends
        /// the walk. Example: for a layer in group B inside group A, testing A visits B, then A,
        /// and returns true.
        /// </summary>
        private bool IsAChildOf(IMapLayer childLayer, GroupLayer potentialParentGroupLayer)
        {
            bool isChild = false;

            LayersBase parentLayer = childLayer.Parent;
            while (parentLayer != null && parentLayer is GroupLayer)
            {
                GroupLayer parentGL = parentLayer as GroupLayer;
                if (parentGL == potentialParentGroupLayer)
                {
                    isChild = true;
                    break;
                }
                parentLayer = parentGL.Parent;

            }

            return isChild;
        }
        private void propertiesTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Sets up the newly shown page for the selected object.
            RefreshTab();
        }

        /// <summary>
        /// Re-runs Setup on the shown properties control with the current map, tools and selected
        /// object; skipped while the tabs are being rebuilt, which would set the control up twice.
        /// </summary>
        private void RefreshTab()
        {
            if (!_bRepopulatingTabControl
                && this.propertiesTabControl.TabCount > 0
                && this.treeViewLayerList != null
                && this.treeViewLayerList.SelectedNode != null)
            {
                PropertiesUserControl propertiesControl = this.propertiesTabControl.SelectedUserControl;
                if (propertiesControl != null)
                {
                    propertiesControl.Map = _map;
                    propertiesControl.OriginalMap = _originalMap;
                    propertiesControl.Tools = _mapTools;
                    propertiesControl.Setup(this.treeViewLayerList.SelectedNode.Tag);
                }
            }
        }

        /// <summary>
        /// Shows the cursor DragOver picked, or the default cursors when none was picked.
        /// </summary>
        private void treeViewLayerList_GiveFeedback(object sender, System.Windows.Forms.GiveFeedbackEventArgs e)
        {
            if (_nextCursor != null)
            {
                e.UseDefaultCursors = false;
                Cursor.Current = _nextCursor;
            }
            else
                e.UseDefaultCursors = true;
        }
        /// <summary>
        /// Restarting the timer pushes the rebuild 250 ms past the latest change. Example: events
        /// at 0, 100 and 200 ms give one rebuild at about 450 ms. A null objectToSelect keeps the
        /// object scheduled earlier.
        /// </summary>
        private void ScheduleLayerTreeRefresh(object objectToSelect)
        {
            // Refreshing tree / tab controls...
            timerRebuild.Stop();

            _bRefreshNeeded = true;

            if (objectToSelect != null)
                _scheduledObjectToSelect = objectToSelect;

            timerRebuild.Start();
        }

        /// <summary>
        /// Stops first so it fires once per burst; an object set through SelectedObject during the
        /// wait wins over the scheduled one, which is cleared after every tick.
        /// </summary>
        private void timerRebuild_Tick(object sender, EventArgs e)
        {
            timerRebuild.Stop();

            if (_bRefreshNeeded)
            {
                _bRefreshNeeded = false;
                if (_overrideObjectToSelect != null)
                {
                    RefreshLayerTree(_overrideObjectToSelect);
                    _overrideObjectToSelect = null;
                }
                else
                    RefreshLayerTree(_scheduledObjectToSelect);
            }

            _scheduledObjectToSelect = null;
        }

        private void menuItemMoveUp_Click(object sender, System.EventArgs e)
        {
            // Menu moves act on the node the menu was opened for, not necessarily the selection.
            PerformUpOrDown(true, _nodeUserClicked);
        }

        private void menuItemMoveDown_Click(object sender, System.EventArgs e)
        {
            PerformUpOrDown(false, _nodeUserClicked);
        }

        private void menuItemRemove_Click(object sender, System.EventArgs e)
        {
            // Removes the node the menu was opened for.
            PerformRemove(_nodeUserClicked);
        }

        /// <summary>
        /// Skips once after a right-click MouseDown, which already filled the menu for the clicked
        /// node; otherwise targets the selection.
        /// </summary>
        private void contextMenuRightClick_Popup(object sender, System.EventArgs e)
        {
            if (_bPendingRightClick)
            {
                _bPendingRightClick = false;
                return;
            }

            _nodeUserClicked = this.treeViewLayerList.SelectedNode;

            PopulateContextMenu(_nodeUserClicked);
        }

        /// <summary>
        /// Writes the check into the object's Enabled flag; the map node is forced back to checked
        /// with the guard on so this handler ignores that change. Then the tab refreshes and the
        /// changed node is selected.
        /// </summary>
        private void treeViewLayerList_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            if (!this._bSuppressCheckEvents)
            {
                bool bChecked = e.Node.Checked;
                object tag = e.Node.Tag;
                if (tag is MapLayer)
                    ((MapLayer)tag).Enabled = bChecked;
                else if (tag is GroupLayer)
                    ((GroupLayer)tag).Enabled = bChecked;
                else if (tag is LabelSource)
                    ((LabelSource)tag).Enabled = bChecked;
                else if (tag is FeatureStyleModifier)
                    ((FeatureStyleModifier)tag).Enabled = bChecked;
                else if (tag is LabelModifier)
                    ((LabelModifier)tag).Enabled = bChecked;
                else if (tag is Map)
                {
                    this._bSuppressCheckEvents = true;
                    e.Node.Checked = true; // never uncheck the map node
                    this._bSuppressCheckEvents = false;
                }

                // Update the tab control if necessary...
                RefreshTab();

                // Update associated node if the check changed post map...
                SetNodeStyle(e.Node, false);

                // select the node whose check state changed
                if (this.treeViewLayerList.SelectedNode != e.Node)
                    this.treeViewLayerList.SelectedNode = e.Node;
            }
        }

        /// <summary>
        /// Single dispatch point for the Up, Down and Remove toolbar buttons.
        /// </summary>
        private void toolStrip1_ItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem == toolStripButtonUp)
                PerformUp();
            else if (e.ClickedItem == toolStripButtonDown)
                PerformDown();
            else if (e.ClickedItem == toolStripButtonRemove)
                PerformRemove();
        }

        /// <summary>
        /// The drop-down is rebuilt for the current selection each time it opens.
        /// </summary>
        private void toolStripSplitButtonAdd_DropDownOpening(object sender, EventArgs e)
        {
            // Populate the add menu with the menu items for this node
            PopulateAddMenu();
        }

        /// <summary>
        /// Runs the first Add item directly when it is enabled, else opens the drop-down. Example:
        /// on a feature layer the first item is Insert Layers, enabled only when a mappable
        /// user-map table exists.
        /// </summary>
        private void toolStripSplitButtonAdd_Click(object sender, EventArgs e)
        {
            PopulateAddMenu();
            if (toolStripSplitButtonAdd.DropDownItems.Count > 0
                && toolStripSplitButtonAdd.DropDownItems[0].Enabled)
                toolStripSplitButtonAdd.DropDownItems[0].PerformClick();
            else
                toolStripSplitButtonAdd.ShowDropDown();
        }
        #endregion //end event handlers
    }
}
