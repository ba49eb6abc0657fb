/*
 * Builds the main window of a desktop mapping application on top of the framework's Application
 * base class. The constructor sets the window icon and captions, gives each window type its own
 * status bar panels, builds every menu, context menu and toolbar, and then adjusts the layer
 * control's menus. Every menu entry is made the same way: create a framework MenuItem, add it to
 * the menu manager, pass its command wrapped in a controller to Register, then place that same
 * item object into menus, popup menus and toolbar bars. Toolbar bitmaps go into the manager's one
 * image list in fixed groups. The position where each group starts is kept in a field, so an
 * item's icon is that start plus an offset. Main creates the application, runs Start, disposes it,
 * and reports a LicenseException with a message read from the assembly's string resources.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Resources;

using TeltaTro.Windows.Framework;
using TeltaTro.Windows.Commands;
using TeltaTro.Windows.Application;
using TeltaTro.Mapping.Windows.Application;
using TeltaTro.Layout.Windows.Application;
using TeltaTro.Browser.Windows.Application;
using TeltaTro.Windows.Controls;

using MfMenuItem = TeltaTro.Windows.Framework.MenuItem; 
using SfMenuItem = System.Windows.Forms.ToolStripMenuItem; 
using Menu = TeltaTro.Windows.Framework.Menu;

namespace TeltaTro.GrandePreview
{
	/// <summary>
	/// Create the GrandePreview application and setup the menu/toolbar functionality.
	/// </summary>
	public class GrandePreviewApplication : TeltaTro.Windows.Application.Application
	{
		/// <summary>
		/// Backing store for the Name property. The constructor sets it before any other setup
		/// runs.
		/// </summary>
		private string _name;
		#region Menu/Toolbar

		/// <summary>
		/// The Grande Preview has an instance of MenuManager to build menus and toolbars.
		/// </summary>
		private IMenuManager _menuMgr;

		/// <summary>
		/// Tool items for selection, drawing and layout work. Each is created once in
		/// BuildMenuAndToolbar and then placed on one of the toolbar bars. _toolSelect is also
		/// checked at the end of the build, so a tool is already marked when the window first
		/// appears.
		/// </summary>
		private MfMenuItem _toolSelect;
		private MfMenuItem _toolRadius;
		private MfMenuItem _toolRectangle;
		private MfMenuItem _toolPolygon;
		private MfMenuItem _toolClearSelections;
		private MfMenuItem _toolInvertSelections;
		private MfMenuItem _toolAddRect;
		private MfMenuItem _toolAddEllipse;
		private MfMenuItem _toolAddText;
		private MfMenuItem _toolAddRegion;
		private MfMenuItem _toolAddPolyline;
		private MfMenuItem _toolAddPoint;
		private MfMenuItem _toolAddLine;
		
		/// <summary>
		/// Style items for symbols, lines, areas and text. Each gets a function-key shortcut after
		/// it is built (Alt+F8, Shift+F8, Ctrl+F8 and F8) and sits at the end of the Layout
		/// toolbar.
		/// </summary>
		private MfMenuItem _menuItemSetStyleSymbol;
		private MfMenuItem _menuItemSetStyleLine;
		private MfMenuItem _menuItemSetStyleArea;
		private MfMenuItem _menuItemSetStyleText;
		
		/// <summary>
		/// Zoom, pan and layout-element tools. Zoom and pan are built by hand with category literal
		/// 8. The four layout-element tools come from MakeNewToolbarItem.
		/// </summary>
		private MfMenuItem _toolZoomIn;
		private MfMenuItem _toolZoomOut;
		private MfMenuItem _toolPan;
		private MfMenuItem _toolAddLayoutFrame;
		private MfMenuItem _toolAddNorthArrow;
		private MfMenuItem _toolAddScaleBar;
		private MfMenuItem _toolAddReplaceableText;

		/// <summary>
		/// Previous and next view are each one object that appears in three places: the Map menu,
		/// the map context menu and the Navigation Tools bar.
		/// </summary>
		private MfMenuItem _menuItemMapPreviousView;
		private MfMenuItem _menuItemMapNextView;

		/// <summary>
		/// The Change View item used by the Map menu and the map context menu. The navigation
		/// toolbar gets a second item with the same ID and command, built by MakeNewToolbarItem so
		/// that it carries a tool name and a group number.
		/// </summary>
		private MfMenuItem _menuItemMapChangeView;
		
		/// <summary>
		/// Separator objects created in the toolbar section. Separator 1 splits the sort buttons
		/// from the filter button on the Browser bar. Separators 3 and 4 divide the Navigation
		/// Tools bar. Separator 6 comes before the style items on the Layout bar.
		/// </summary>
		private MfMenuItem _separator1;
		private MfMenuItem _separator3;
		private MfMenuItem _separator4;
		private MfMenuItem _separator6;

		/// <summary>
		/// Layout view items built by the five-argument MakeNewMenuItem, so they have no toolbar
		/// icon. They appear in the Layout menu and the layout context menu.
		/// </summary>
		private MfMenuItem _menuItemLayoutViewActualSize;
		private MfMenuItem _menuItemLayoutViewEntireLayout;
		
		/// <summary>
		/// Many of these layout items are shared by the Layout menu, the layout context menu, the
		/// placeholder and replaceable-text context menus and the Layout toolbar. They are only
		/// ever passed around by reference, never copied.
		/// </summary>
		private MfMenuItem _menuItemLayoutBringToFront;
		private MfMenuItem _menuItemLayoutSendToBack;
		/// <summary>
		/// The "Self" set aligns the selected objects to one another. It uses layout image offsets
		/// 7 to 12.
		/// </summary>
		private MfMenuItem _menuItemLayoutAlignFeaturesLeftSelf;
		private MfMenuItem _menuItemLayoutAlignFeaturesRightSelf;
		private MfMenuItem _menuItemLayoutAlignFeaturesHorizontalCenterSelf;
		private MfMenuItem _menuItemLayoutAlignFeaturesTopSelf;
		private MfMenuItem _menuItemLayoutAlignFeaturesBottomSelf;
		private MfMenuItem _menuItemLayoutAlignFeaturesVerticalCenterSelf;

		/// <summary>
		/// The "Layout" set aligns the selected objects to the edges or centres of the layout page.
		/// It uses layout image offsets 13 to 18.
		/// </summary>
		private MfMenuItem _menuItemLayoutAlignFeaturesLeftLayout;
		private MfMenuItem _menuItemLayoutAlignFeaturesRightLayout;
		private MfMenuItem _menuItemLayoutAlignFeaturesHorizontalCenterLayout;
		private MfMenuItem _menuItemLayoutAlignFeaturesTopLayout;
		private MfMenuItem _menuItemLayoutAlignFeaturesBottomLayout;
		private MfMenuItem _menuItemLayoutAlignFeaturesVerticalCenterLayout;

		/// <summary>
		/// Drop shadow, ruler, option and template items. The ruler and template-mode items are
		/// built by MakeNewCheckableMenuItem, so a CheckableCommandController drives them. The rest
		/// use a plain CommandController.
		/// </summary>
		private MfMenuItem _menuItemLayoutAddDropShadows;
		private MfMenuItem _menuItemLayoutRemoveDropShadows;
		private MfMenuItem _menuItemLayoutToggleRulers;
		private MfMenuItem _menuItemLayoutOptions;
		private MfMenuItem _menuItemLayoutToggleTemplateMode;
		private MfMenuItem _menuItemLayoutSaveTemplateAs;


		/// <summary>
		/// The File menu object. It is filled by a single AddRange call after all of its items
		/// exist, so the order of that call is the order shown.
		/// </summary>
		private Menu _menuFile;
		private MfMenuItem _menuItemFileOpen;
		private MfMenuItem _menuItemSaveWorkspaceAs;
		private MfMenuItem _menuItemCloseTable;
		private MfMenuItem _menuItemCloseAll;
		private MfMenuItem _menuItemPageSetup;
		private MfMenuItem _menuItemPrint;
		private MfMenuItem _menuItemPrintPreview;
		private MfMenuItem _menuItemExit;

		/// <summary>
		/// Static, so all instances share it. BuildMenuAndToolbar replaces it on every construction
		/// with resources from the assembly that defines IApplication, and every toolbar bitmap is
		/// looked up there. The window icon comes from a separate Resources object over the
		/// executing assembly.
		/// </summary>
		private static TeltaTro.Windows.Resources _resources = null;

		// Toolbar Icon Indexes
		private int _tbSelectIconsIndex;
		/// <summary>
		/// Each of these fields holds the image-list position where one group of toolbar bitmaps
		/// begins. It is captured by reading Images.Count just before the group is added. Items
		/// then use start plus offset. Inserting a bitmap into a group moves the start of every
		/// later group automatically, but offsets inside that group past the insertion point must
		/// be changed by hand.
		/// </summary>
		private int _tbNavigateIconsIndex;
		private int _tbDrawIconsIndex;
		private int _tbLayoutIconsIndex;
		private int _tbOtherIconsIndex;
		private int _tbCutCopyPasteIndex;
		private int _tbSort;
		private int _tbFilter;

		/// <summary>
		/// The standard toolbar: file, print, new-window and undo/redo buttons. It is filled while
		/// the bars are locked and added right after the main menu bar.
		/// </summary>
		private Bar _barStandard;
		
		/// <summary>
		/// New-window items with the F2, F3 and F5 shortcuts. They are reused as buttons on the
		/// standard toolbar.
		/// </summary>
		private MfMenuItem _menuItemNewBrowserWindow;		
		private MfMenuItem _menuItemNewMapWindow;
		private MfMenuItem _menuItemNewLayoutWindow;

		/// <summary>
		/// Cut, Copy and Paste are built in the Edit section but are never added to the Edit menu.
		/// Their only placement is the top of the browser context menu.
		/// </summary>
		private MfMenuItem _menuItemCut;
		private MfMenuItem _menuItemCopy;
		private MfMenuItem _menuItemPaste;

		/// <summary>
		/// Both fields are UndoItem instances built over the inherited UndoStack. The redo instance
		/// is told to show the redo side by setting ShowUndo to false.
		/// </summary>
		private TeltaTro.Windows.Framework.UndoItem _menuItemUndo;
		private TeltaTro.Windows.Framework.UndoItem _menuItemRedo;

		#endregion

		/// <summary>
		/// The order of steps matters. BuildMenuAndToolbar runs first and ends by storing its own
		/// document-form menu position and setting AllowDocumentFormMenuPosition to false. The two
		/// MenuManager assignments after it overwrite both values. The layer control changes need
		/// LayerControlForm from the base class, which is set up by the base constructor call.
		/// </summary>
		public GrandePreviewApplication() : base(new GrandePreviewApplicationForm())
		{
            // Sets the property, not the field directly, so a later override of Name's setter
            // would still see this value.
            Name = "GrandePreviewApplication";
            // setup the icon
            TeltaTro.Windows.Resources resources = new TeltaTro.Windows.Resources(System.Reflection.Assembly.GetExecutingAssembly());
            ApplicationForm.Icon = resources.GetIcon("GrandePreviewLogo");
            
            // The form caption, the message box caption and AppName each hold their own copy of
            // the title string. Renaming the application means editing all of them.
            ApplicationForm.Text = "Grande Preview";

            //  Set some defaults
            TeltaTro.Windows.MessageBox.Caption = "Grande Preview";
            TeltaTro.Windows.BaseStandardDialog.DefaultIcon = ApplicationForm.Icon;
			
			//Build Status Bar
			PopulateStatusBar();

			// Setup menus & toolbars
			BuildMenuAndToolbar();

			// Worked number: BuildMenuAndToolbar added the top-level menus in the order File,
			// Edit, View, Browser, Map, Layout, Window, Help. It therefore stored Window's index 6
			// minus 1, which is 5. This line turns the setting back on, and the next line replaces
			// 5 with 2.
			MenuManager.AllowDocumentFormMenuPosition = true;
			// i.e. after the view menu
			MenuManager.DocumentFormMenuPosition = 2;

			// Enhance Layer Control
			IList featureLayerMenuItems = (IList)LayerControlForm.LayerControl.GetLayerTypeControls(typeof(TeltaTro.Mapping.FeatureLayer));
			// Reads the FeatureLayer control list by position. Its second entry must be a
			// FeatureLayerOptionsControl: the as cast gives null for any other type, and the next
			// line would then throw a NullReferenceException.
			FeatureLayerOptionsControl ctrl = featureLayerMenuItems[1] as FeatureLayerOptionsControl;
			// Hides the drawing and editing check boxes of the feature-layer options control. The
			// layer's other options stay as the layer control provides them.
			ctrl.ShowDrawingCheckBox = false;
			ctrl.ShowEditingCheckBox = false;

			// Adjust insert and remove menu entries for layer control item menus
			// This layer control's map menu has no insert-after entry and its group layer menu no clone, convert or
			// replace entries, so there is nothing to remove from them.

			// Add Grande specific shortcut to delete menu entry
			LayerControlForm.LayerControl.GetMenuItem(LayerControl.LayerControlMenuItem.ClearMap).ShortcutKeys = Keys.Delete;
            
			// create the required enhancer objects for the preview
			LayerControlEnhancer layerControlEnhancer = new LayerControlEnhancer();
			// The enhancer is pointed at this window's layer control first. The three calls after
			// it then add label-layer, cosmetic-layer and label-selection support to that control.
			layerControlEnhancer.LayerControl = LayerControlForm.LayerControl;
			layerControlEnhancer.AddLayerToLabelEnhancement(true);
			layerControlEnhancer.AddCosmeticLayerSupport();
			layerControlEnhancer.AddLabelSelectionSupport();
            // replace GUI
            ReplaceGraticuleGUI();
        }

		/// <summary>
		/// Name of this application
		/// </summary>
		public string Name
		{
			get {return _name;}
			set {_name = value;}
		}

		/// <summary>
		/// A fixed literal, independent of the Name property that the constructor sets.
		/// </summary>
		public override string AppName
		{
			get
			{
				return "Grande Preview";
			}
		}


		/// <summary>
		/// Each version part is a fixed string literal returned by its own getter. Changing the
		/// version means editing MajorVersion, MinorVersion, BuildNumber and Revision separately.
		/// </summary>
		public override String MajorVersion
		{
			get
			{
				return "0";
			}
		}

		public override String MinorVersion
		{
			get
			{
				return "3";
			}
		}

		public override String BuildNumber
		{
			get
			{
				return "0";
			}
		}

		public override String Revision
		{
			get
			{
				return "371";
			}
		}


		/// <summary>
		/// Creates the status bar that will be placed at the bottom of the window.
		/// </summary>
		private void PopulateStatusBar()
		{
			// The as cast needs the form's status bar to be the framework's StatusBar type. With
			// any other type statusBar is null, and the first SetPanels call throws.
			TeltaTro.Windows.Application.StatusBar statusBar = ApplicationForm.StatusBar as TeltaTro.Windows.Application.StatusBar;

			//Sets panels for the MapForm window -- tooltip icons + scale + zoom + coordinates
			IList mapControls = new System.Collections.ArrayList();
			// Each SetPanels call pairs a window type with a list of panels. The two MapViewPanel
			// constructions differ only in their first flag.
			mapControls.Add(new MapViewPanel(true, false));
			mapControls.Add(new MapViewPanel(false, false));
			mapControls.Add(new MapCoordsPanel());
			// A fixed-width separator of 20 sits between the coordinates panel and the snap panel.
			mapControls.Add(new StatusBarPanelSeparator(20));
            mapControls.Add(new SnapPanel(true));
			// Map windows and map layout ports get the same five kinds of panel, but in separately
			// built lists, so each type gets its own panel instances.
			statusBar.SetPanels(typeof(TeltaTro.Windows.Forms.MapForm), mapControls);

			//Sets panels for LayoutPort window -- tooltip label + coordinates
			IList layoutControls = new System.Collections.ArrayList();
			// Built exactly like the map list above but as new objects, so no panel instance is
			// shared with MapForm.
			layoutControls.Add(new MapViewPanel(true, false));
			layoutControls.Add(new MapViewPanel(false, false));
			layoutControls.Add(new MapCoordsPanel());
			layoutControls.Add(new StatusBarPanelSeparator(20));
            layoutControls.Add(new SnapPanel(true));
			statusBar.SetPanels(typeof(TeltaTro.Layout.Windows.MapLayoutPort), layoutControls);

			//Sets panels for LayoutForm window -- zoom + page
			IList formControls = new System.Collections.ArrayList();
			// Layout forms get only the zoom and mode panels, with no coordinate or snap panels.
			formControls.Add(new LayoutZoomPanel());
			formControls.Add(new LayoutModePanel());
			statusBar.SetPanels(typeof(TeltaTro.Layout.Windows.Application.LayoutForm), formControls);

			//Sets panels for BrowserForm window
			IList browserControls = new System.Collections.ArrayList();
			// Browser windows get two BrowserViewStatusBarPanel instances that differ only in
			// their flag.
			browserControls.Add(new BrowserViewStatusBarPanel(true));
			browserControls.Add(new BrowserViewStatusBarPanel(false));
			// The same browserControls list object is passed again on the next line for browser
			// layout ports. Both window types therefore share one list and the same two panel
			// instances.
			statusBar.SetPanels(typeof(TeltaTro.Windows.Forms.BrowserForm), browserControls);

			//Sets panels for Browser layout window
			statusBar.SetPanels(typeof(TeltaTro.Layout.Windows.BrowserLayoutPort), browserControls);
		}
		/// <summary>
		/// Helper method to construct MenuItem objects
		/// </summary>
		/// <param name="categoryIndex">Category Key</param>
		/// <param name="ID">Unique identifier string</param>
		/// <param name="menuText">Text displayed on menu</param>
		/// <param name="tooltipText">Text displayed on toolbar as tooltip</param>
		/// <param name="command">Command to perform on menu select</param>
		/// <returns></returns>
		private TeltaTro.Windows.Framework.MenuItem MakeNewMenuItem
			(int categoryIndex,
			 string ID,
			 string menuText,
			 string tooltipText,
			 TeltaTro.Windows.Commands.ICommand command)
		{
			// Shared helper for plain items. It fills in the category, ID, text and tooltip, adds
			// the item to the menu manager, registers a CommandController that binds the command
			// to the item, and returns the item so the caller can place it in menus and bars. It
			// needs _menuMgr to be assigned already.
			TeltaTro.Windows.Framework.MenuItem item;
			item = new TeltaTro.Windows.Framework.MenuItem();
			item.CategoryIndex = categoryIndex;
			item.ID = ID;
			item.Text = menuText;
			item.Tooltip = tooltipText;
			
			// The item is added to the manager before its controller is registered. Every helper
			// and every hand-built item in this class keeps that order.
			_menuMgr.AddItem(item);
			
			Register(new CommandController(command, item));
			
			return item;
		}

		/// <summary>
		/// Same as the five-argument overload, except that ImageIndex is set before AddItem. The
		/// item reaches the manager with its icon already assigned.
		/// </summary>
		private TeltaTro.Windows.Framework.MenuItem MakeNewMenuItem
			(int categoryIndex,
			string ID,
			string menuText,
			string tooltipText,
			TeltaTro.Windows.Commands.ICommand command,
			int imageIndex)
		{
			TeltaTro.Windows.Framework.MenuItem item;
			item = new TeltaTro.Windows.Framework.MenuItem();
			item.CategoryIndex = categoryIndex;
			item.ID = ID;
			item.Text = menuText;
			item.Tooltip = tooltipText;
			item.ImageIndex = imageIndex;
			_menuMgr.AddItem(item);
			Register(new CommandController(command, item));
			return item;
		}

		/// <summary>
		/// Checkable version for two-state entries. It takes an ICheckableCommand and registers a
		/// CheckableCommandController instead of a plain CommandController. No image index is set.
		/// </summary>
		private TeltaTro.Windows.Framework.MenuItem MakeNewCheckableMenuItem
			(int categoryIndex,
			string ID,
			string menuText,
			string tooltipText,
			TeltaTro.Windows.ICheckableCommand command)
		{
			TeltaTro.Windows.Framework.MenuItem item;
			item = new TeltaTro.Windows.Framework.MenuItem();
			item.CategoryIndex = categoryIndex;
			item.ID = ID;
			item.Text = menuText;
			item.Tooltip = tooltipText;

			_menuMgr.AddItem(item);
			Register(new CheckableCommandController(command, item));			
			return item;
		}

		/// <summary>
		/// Checkable version with an icon. The layout ruler and template-mode toggles use it.
		/// </summary>
		private TeltaTro.Windows.Framework.MenuItem MakeNewCheckableMenuItem
			(int categoryIndex,
			string ID,
			string menuText,
			string tooltipText,
			TeltaTro.Windows.ICheckableCommand command,
			int imageIndex)
		{
			TeltaTro.Windows.Framework.MenuItem item;
			item = new TeltaTro.Windows.Framework.MenuItem();
			item.CategoryIndex = categoryIndex;
			item.ID = ID;
			item.Text = menuText;
			item.Tooltip = tooltipText;
			item.ImageIndex = imageIndex;
			_menuMgr.AddItem(item);
			Register(new CheckableCommandController(command, item));			
			return item;
		}

		/// <summary>
		/// Builds a toolbar tool item. It delegates to the five-argument MakeNewMenuItem and then
		/// sets ToolName, ImageIndex and GroupNumber on the returned item. Those three properties
		/// are therefore assigned after the item was already added to the manager and its
		/// controller registered.
		/// </summary>
		private TeltaTro.Windows.Framework.MenuItem MakeNewToolbarItem
			(int categoryIndex,
			 string ID,
			 int groupNumber,
			 string toolName,
			 int imageIndex,
			 string menuText,
			 string tooltipText,
			 TeltaTro.Windows.Commands.ICommand command)
		{
			TeltaTro.Windows.Framework.MenuItem item;
			// The image index is not passed here but set afterwards, because this overload of
			// MakeNewMenuItem has no image parameter.
			item = MakeNewMenuItem(categoryIndex, ID, menuText, tooltipText, command);
			item.ToolName = toolName;
			item.ImageIndex = imageIndex;
			item.GroupNumber = groupNumber;
			return item;
		}

		/// <summary>
		/// Creates the necessary menus and toolbars and adds them to the ApplicationForm.
		/// </summary>
		private void BuildMenuAndToolbar()
		{
			// a handy reference to simplify code
			_menuMgr = MenuManager;

			// Replaces the static field on each call. The assembly is found through the
			// IApplication type, so bitmaps are read from the framework's assembly, not from the
			// executing one.
			_resources = new TeltaTro.Windows.Resources(System.Reflection.Assembly.GetAssembly(typeof(TeltaTro.Windows.Application.IApplication)));

			#region Toolbar Icons

			// Toolbar icons collection
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBOpen"));
			// Assuming the image list starts empty, the first eleven bitmaps take positions 0 to
			// 10 in this order: open, new, save workspace, undo, redo, print, preview, browser,
			// new map, new layout, close all. ToolbarIconType values cast to int index this block
			// directly, so those enum values must match these positions.
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBNew"));
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBSaveWorkspace"));
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBUndo"));
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBRedo"));
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBPrint"));
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBPreview"));
			// The browser-window bitmap is taken from BrowserForm's static Bitmap property rather
			// than from the resources, but it still fills one position in the block.
			_menuMgr.ImageList.Images.Add(TeltaTro.Windows.Forms.BrowserForm.Bitmap);
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBNewMap"));
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBNewLayout"));
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBCloseAll"));
			// select tool section
			_tbSelectIconsIndex = _menuMgr.ImageList.Images.Count;
			// With eleven images before it, the select group starts at 11. Select is 11, radius
			// 12, rectangle 13, polygon 14, clear selections 15 and invert selections 16.
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBSelect"));
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBSelectRadius"));
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBSelectRect"));
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBSelectPolygon"));
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBClearSelections"));	
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBInvertSelections"));
			// Navigation tool section
			_tbNavigateIconsIndex = _menuMgr.ImageList.Images.Count;                 
			// The navigation group starts at 17: zoom in 17, zoom out 18, pan 19, previous view
			// 20, next view 21 and change view 22. The Map menu uses offsets 3, 4 and 5 into this
			// group.
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBZoomIn"));
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBZoomOut"));
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBPan"));
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBViewPrevious"));
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBViewNext"));
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBChangeView"));
			// Drawing & Styling tool section
			_tbDrawIconsIndex = _menuMgr.ImageList.Images.Count;
			// The drawing group starts at 23 and holds thirteen bitmaps, 23 to 35. Point is offset
			// 0 and line offset 1. Polyline, polygon, circle and rectangle are offsets 3 to 6, and
			// label is 7. The symbol, line, area and text style icons are offsets 9 to 12.
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBDrawPoint"));
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBDrawLine"));
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBDrawArc"));
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBDrawPolyline"));
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBDrawPolygon"));
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBDrawCircle"));
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBDrawRect"));
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBDrawLabel"));
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBDragDrop"));
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBStylePoint"));
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBStyleLine"));
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBStyleArea"));
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBStyleText"));
			// Layout tool section
			_tbLayoutIconsIndex = _menuMgr.ImageList.Images.Count;
			// The layout group starts at 36 and holds twenty-three bitmaps, 36 to 58. Frame is
			// offset 0, text 1, front and back 2 and 3, rulers 4, and the self-align icons 7 to
			// 12. Page-align icons are 13 to 18, north arrow 19, scale bar 20, template mode 21
			// and replaceable text 22.
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBLayoutFrame"));
 			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBDrawText"));
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBSendToFront"));
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBSendToBack"));
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBToggleRulers"));
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBTogglePageBreaks"));
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBActivateLayout"));
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBAlignSelfLeft"));
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBAlignSelfHorzCenter"));
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBAlignSelfRight"));
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBAlignSelfTop"));
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBAlignSelfVertCenter"));
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBAlignSelfBottom"));
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBAlignPageLeft"));
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBAlignPageHorzCenter"));
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBAlignPageRight"));
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBAlignPageTop"));
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBAlignPageVertCenter"));
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBAlignPageBottom"));
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBNorthArrow"));
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBScaleBar"));
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBTemplateMode"));
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBReplaceableText"));
			// Other tools
			_tbOtherIconsIndex = _menuMgr.ImageList.Images.Count;
			// The "other" group starts at 59. The layer control icon is 59 (offset 0) and the
			// graticule icon is 61 (offset 2).
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBLayerControl"));
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBIndent"));
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBGraticule"));
			// Cut, Copy and Paste are kept together
			_tbCutCopyPasteIndex = _menuMgr.ImageList.Images.Count;
			// Cut, copy and paste take 62, 63 and 64. The Edit section addresses them as
			// _tbCutCopyPasteIndex plus 0, 1 and 2.
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBCut"));
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBCopy"));
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBPaste"));
			_tbSort = _menuMgr.ImageList.Images.Count;
			// Sort ascending and descending take 65 and 66. The filter icon that follows is 67 and
			// is the last image added.
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBSortAscending"));
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBSortDescending"));
			_tbFilter = _menuMgr.ImageList.Images.Count;
			_menuMgr.ImageList.Images.Add(_resources.GetBitmap("TBFilter"));

			// Set once for the whole list after all bitmaps are added. Pixels of this exact gray
			// are drawn transparent in every toolbar and menu icon taken from the list.
			_menuMgr.ImageList.TransparentColor = Color.FromArgb(192, 192, 192);
			#endregion

			_menuMgr.Style = DisplayStyle.OfficeXP;

			#region Categories

			// Order is important

			// File
			_menuMgr.Categories.Add("File");
			// Edit
			_menuMgr.Categories.Add("Edit");
			// View
			_menuMgr.Categories.Add("View");
			// Window
			_menuMgr.Categories.Add("Window");
			// Help
			_menuMgr.Categories.Add("Help");
			// Map
			_menuMgr.Categories.Add("Map");
			// Layout
			_menuMgr.Categories.Add("Layout");
			// Browser
			_menuMgr.Categories.Add("Browser");
			// Tools
			_menuMgr.Categories.Add("Tools");
			#endregion

			#region Main Menu

			// The main menu bar. Top-level menus are added in section order, and that index order
			// is what the document-form menu position is later computed from.
			Bar barMainMenu = new Bar();
			barMainMenu.Name = "Main Menu";
			barMainMenu.IsMainMenuBar = true;

			#endregion

			#region File Menu

			// Top-level menus are registered with AddMenu and then added to the main menu bar.
			// Nested submenus later in this method use AddItem instead.
			_menuFile = new Menu();
			_menuFile.Text = "&File";
			_menuFile.ID = MenuId.File;
			_menuMgr.AddMenu(_menuFile);
			barMainMenu.AddItem(_menuFile);

			// Open
			_menuItemFileOpen = new TeltaTro.Windows.Framework.MenuItem();
			// Categories are added in the order File, Edit, View, Window, Help, Map, Layout,
			// Browser, Tools, giving positions 0 to 8. The literal 0 here means File and must
			// agree with MenuCategoryIndex.File used for the other File items.
			_menuItemFileOpen.CategoryIndex = 0;	// File
			// This cast value is used directly as an image-list position, so it has to match the
			// open bitmap's place in the first eleven images.
			_menuItemFileOpen.ImageIndex = (int)ToolbarIconType.Open;		// Folder icon
			_menuItemFileOpen.Text = "&Open";
			_menuItemFileOpen.ID = "File.Open";
			_menuItemFileOpen.Tooltip = "Open tables or workspace files";
			_menuItemFileOpen.StatusBarText = "Opens tables (.tab files) or workspaces (.mws, .gst and .wor files).";
			_menuItemFileOpen.Shortcut = Shortcut.CtrlO;
			_menuMgr.AddItem(_menuItemFileOpen);
			// Commands are shared singletons reached through Instance. The same command object can
			// back several items, as with SetAreaStyleCommand behind both the Border item and the
			// Area Style tool.
			Register(new CommandController(FileOpenCommand.Instance, _menuItemFileOpen));
			
			// Save Workspace
			_menuItemSaveWorkspaceAs = new TeltaTro.Windows.Framework.MenuItem();
			// Built by hand rather than with a helper, because it also needs StatusBarText, which
			// the helpers do not set.
			_menuItemSaveWorkspaceAs.Text = "&Save Workspace As...";
			_menuItemSaveWorkspaceAs.Tooltip = "Save workspace";
			_menuItemSaveWorkspaceAs.StatusBarText = "Save current session in an .mws file.";
			_menuItemSaveWorkspaceAs.ID="File.SaveWorkspace";
			_menuItemSaveWorkspaceAs.CategoryIndex = (int) MenuCategoryIndex.File;
			_menuItemSaveWorkspaceAs.ImageIndex = (int)ToolbarIconType.Save; // ToolbarIconType.Save floppy
			_menuMgr.AddItem(_menuItemSaveWorkspaceAs);
			Register(new CommandController(FileSaveWorkSpaceAsCommand.Instance, _menuItemSaveWorkspaceAs));

			// Close Table
			_menuItemCloseTable = new TeltaTro.Windows.Framework.MenuItem();
			// Close Table has no image index, so unlike Close All it is left off the standard
			// toolbar.
			_menuItemCloseTable.Text = "&Close Table...";
			_menuItemCloseTable.ID = "File.CloseTable";
			_menuItemCloseTable.CategoryIndex = (int) MenuCategoryIndex.File;
			_menuItemCloseTable.Tooltip="Close tables";
			_menuItemCloseTable.StatusBarText="Close one or more tables.";
			_menuItemCloseTable.CategoryIndex = 0;	// File
			_menuMgr.AddItem(_menuItemCloseTable);
			Register(new CommandController(FileCloseTableCommand.Instance, _menuItemCloseTable));
			
			// Close All
			_menuItemCloseAll = new TeltaTro.Windows.Framework.MenuItem();
			_menuItemCloseAll.Text = "Close &All";
			_menuItemCloseAll.ID = "File.CloseAll";
			_menuItemCloseAll.CategoryIndex = (int) MenuCategoryIndex.File;
			_menuItemCloseAll.ImageIndex = (int)ToolbarIconType.Close;
			_menuItemCloseAll.Tooltip="Close all";
			_menuItemCloseAll.StatusBarText="Close all open tables and layouts.";
			_menuMgr.AddItem(_menuItemCloseAll);
			Register(new CommandController(FileCloseAllCommand.Instance, _menuItemCloseAll));			
			
			// Page Setup
			_menuItemPageSetup = new TeltaTro.Windows.Framework.MenuItem();
			// Page Setup, Print Preview and Print each keep their controller in a local variable
			// before Register. The effect is the same as registering inline.
			_menuItemPageSetup.Text = "Page Set&up...";
			_menuItemPageSetup.Tooltip="Printer Page Setup";
			_menuItemPageSetup.ID="File.PageSetup";
			_menuItemPageSetup.StatusBarText="Setup printer page settings for the active window";
			_menuMgr.AddItem(_menuItemPageSetup);			
			CommandController comPageSetup = new CommandController(PageSetupCommand.Instance,
				_menuItemPageSetup);
			Register(comPageSetup);		

   			// Print Preview
			_menuItemPrintPreview = new TeltaTro.Windows.Framework.MenuItem();
			_menuItemPrintPreview.Text = "Print Pre&view...";
			_menuItemPrintPreview.Tooltip="Print Preview";
			_menuItemPrintPreview.ID="File.PrintPreview";
			_menuItemPrintPreview.StatusBarText="Print preview the active window";
			_menuItemPrintPreview.ImageIndex = (int)ToolbarIconType.PrintPreview;
			_menuMgr.AddItem(_menuItemPrintPreview);
			CommandController comPrintPreview = new CommandController(PrintPreviewCommand.Instance,
				_menuItemPrintPreview);
			Register(comPrintPreview);		

			// Print
			_menuItemPrint = new TeltaTro.Windows.Framework.MenuItem();
			_menuItemPrint.Text = "&Print...";
   			_menuItemPrint.Tooltip="Print";
   			_menuItemPrint.ID="File.Print";
   			_menuItemPrint.StatusBarText="Prints the active window";
			// Ctrl+P prints the active window. Ctrl+O on Open is the only other shortcut in the
			// File menu.
			_menuItemPrint.Shortcut = Shortcut.CtrlP;
			_menuItemPrint.ImageIndex = (int)ToolbarIconType.Print;
			_menuMgr.AddItem(_menuItemPrint);
			CommandController comPrint = new CommandController(PrintCommand.Instance,
				_menuItemPrint);
			Register(comPrint);		

			// MRU
			SubMenuListItem menuItem = new SubMenuListItem();
			// The recent-files entry is a SubMenuListItem with its own FileMruMenuController, not
			// a plain CommandController.
			menuItem.Text="Recent &Files";
			menuItem.ID="File.Mru";
			menuItem.Tooltip="Displays recently opened files.";
			menuItem.CategoryIndex = (int)MenuCategoryIndex.File;
			_menuMgr.AddItem(menuItem);
			Register(new FileMruMenuController(FileMruCommand.Instance, menuItem));

			// Exit
			_menuItemExit = new TeltaTro.Windows.Framework.MenuItem();
			// Exit uses the literal category 0, meaning File, like Open.
			_menuItemExit.Text = "E&xit";
			_menuItemExit.ID = "File.Exit";
			_menuItemExit.CategoryIndex = 0;
			_menuItemExit.Tooltip="Exit the application";
			_menuMgr.AddItem(_menuItemExit);
			Register(new CommandController(FileExitCommand.Instance, _menuItemExit));
			
			// File Menu Separator
			TeltaTro.Windows.Framework.MenuItem menuSeparatorFile = new TeltaTro.Windows.Framework.MenuItem();
			// One separator item is registered once and passed three times to the AddRange below.
			// The File menu gets a divider at each of those three places.
			menuSeparatorFile.Text = "-";			
			
			_menuMgr.AddItem(menuSeparatorFile);
		
			// The argument order is the menu order: Open, Save Workspace As, Close Table, Close
			// All, divider, Page Setup, Print Preview, Print, divider, Recent Files, divider,
			// Exit.
			_menuFile.AddRange(
				_menuItemFileOpen,
				_menuItemSaveWorkspaceAs,
				_menuItemCloseTable,
				_menuItemCloseAll,
				menuSeparatorFile,
				_menuItemPageSetup,
				_menuItemPrintPreview,
				_menuItemPrint,
				menuSeparatorFile,
				menuItem,
				menuSeparatorFile,

				_menuItemExit);

			#endregion // File Menu

			#region Edit Menu

			// The Edit menu ends up holding only Undo, Redo and a trailing separator. The Cut,
			// Copy and Paste items built below are not added to it.
			Menu menuEdit = new Menu();
			menuEdit.Text = "&Edit";
			menuEdit.ID = MenuId.Edit;
			_menuMgr.AddMenu(menuEdit);
			barMainMenu.AddItem(menuEdit);
			
			// Undo
			_menuItemUndo = new UndoItem(UndoStack);
			// Undo uses an UndoCommandController, which pairs UndoCommand with the UndoItem built
			// over the shared UndoStack. Ctrl+Z is bound here.
			_menuItemUndo.Text = "&Undo";
			_menuItemUndo.ID="Edit.Undo";
			_menuItemUndo.CategoryIndex = (int)MenuCategoryIndex.Edit;
			_menuItemUndo.ImageIndex = (int)ToolbarIconType.Undo;
			_menuItemUndo.Tooltip="Undo";
			_menuItemUndo.StatusBarText="Undo the last operation";
			_menuItemUndo.Shortcut = Shortcut.CtrlZ;
			_menuMgr.AddItem(_menuItemUndo);
			Register(new UndoCommandController(UndoCommand.Instance, _menuItemUndo));
			
			menuEdit.AddItem(_menuItemUndo);

			// Redo

			_menuItemRedo = new UndoItem(UndoStack);
			// Redo is a second UndoItem over the same stack. ShowUndo is set to false so it
			// represents the redo side, and Ctrl+Shift+Z is bound further down.
			_menuItemRedo.ShowUndo=false;
			_menuItemRedo.Text = "&Redo";
			_menuItemRedo.ID="Edit.Redo";
			_menuItemRedo.CategoryIndex = (int)MenuCategoryIndex.Edit;
			_menuItemRedo.ImageIndex = (int)ToolbarIconType.Redo;
			_menuItemRedo.Tooltip="Redo";
			_menuItemRedo.StatusBarText="Redo the last undone operation";
			_menuItemRedo.Shortcut = Shortcut.CtrlShiftZ;
			_menuMgr.AddItem(_menuItemRedo);
			Register(new UndoCommandController(RedoCommand.Instance, _menuItemRedo));
			
			menuEdit.AddItem(_menuItemRedo);

			// AddSeparator is given the manager, so the separator it creates can be registered
			// there as well.
			menuEdit.AddSeparator(_menuMgr);

            // Cut
            _menuItemCut = new TeltaTro.Windows.Framework.MenuItem();
            // Cut, Copy and Paste are filed under the Browser category. Their images are offsets
            // 0, 1 and 2 from _tbCutCopyPasteIndex, which is 62, 63 and 64.
            _menuItemCut.CategoryIndex = (int)MenuCategoryIndex.Browser;
            _menuItemCut.Text = "Cu&t";
            _menuItemCut.ImageIndex = this._tbCutCopyPasteIndex;
            _menuItemCut.Tooltip = "Cut current selection to the clipboard";
            _menuItemCut.Shortcut = Shortcut.CtrlX;
            _menuMgr.AddItem(_menuItemCut);
            // The cut, copy and paste controllers take the window manager, reached through the
            // static GetApplication call rather than through this instance.
            this.Register(new ApplicationCutController(Windows.Framework.Application.GetApplication().WindowManager, _menuItemCut));

			// Copy
			_menuItemCopy = new TeltaTro.Windows.Framework.MenuItem();
			_menuItemCopy.CategoryIndex = (int) MenuCategoryIndex.Browser;
			_menuItemCopy.Text = "&Copy";
			_menuItemCopy.ImageIndex = this._tbCutCopyPasteIndex + 1;
			_menuItemCopy.Tooltip="Copy current selection to the clipboard";
			_menuItemCopy.Shortcut = Shortcut.CtrlC;
			_menuMgr.AddItem(_menuItemCopy);
            this.Register(new ApplicationCopyController(Windows.Framework.Application.GetApplication().WindowManager, _menuItemCopy));

			// Paste
			_menuItemPaste = new TeltaTro.Windows.Framework.MenuItem();
			_menuItemPaste.CategoryIndex = (int) MenuCategoryIndex.Browser;
			_menuItemPaste.Text = "&Paste";
			_menuItemPaste.ImageIndex = this._tbCutCopyPasteIndex + 2;
			_menuItemPaste.Tooltip="Paste from clipboard";
			_menuItemPaste.Shortcut = Shortcut.CtrlV;
			_menuMgr.AddItem(_menuItemPaste);
            this.Register(new ApplicationPasteController(Windows.Framework.Application.GetApplication().WindowManager, _menuItemPaste));

			#endregion //Edit Menu

			#region View Menu

            // The View menu holds the Layer Control and Status Bar entries. The Layer Control item
            // is also reused on the Navigation Tools bar.
            Menu menuView = new Menu();
            menuView.Text = "&View";
            menuView.ID = MenuId.View;
            _menuMgr.AddMenu(menuView);
            barMainMenu.AddItem(menuView);

			// Other Menu items
			//  Menu item for Layer Control
			TeltaTro.Windows.Framework.MenuItem menuItemLayerControl = new TeltaTro.Windows.Framework.MenuItem();
			menuItemLayerControl.Text = "&Layer Control";
			menuItemLayerControl.ID = "View.LayerControl";
			// The literal 2 is the View category by the order categories were added. The icon is
			// the first image of the "other" group, position 59.
			menuItemLayerControl.CategoryIndex = 2;
			menuItemLayerControl.ImageIndex = _tbOtherIconsIndex;
			menuItemLayerControl.Tooltip = "Layer Control";
			menuItemLayerControl.StatusBarText = "Activate the Layer Control window";
			// Casting a Keys combination to Shortcut gives Ctrl+Alt+L even though Shortcut has no
			// named member for it.
			menuItemLayerControl.Shortcut = (Shortcut)(Keys.Control | Keys.Alt | Keys.L);
			_menuMgr.AddItem(menuItemLayerControl);
			Register(new CommandController(ViewLayerControlCommand.Instance, menuItemLayerControl));
			menuView.AddItem(menuItemLayerControl);

			//  Menu item for the the status bar
			TeltaTro.Windows.Framework.MenuItem menuItemStatusBar = new TeltaTro.Windows.Framework.MenuItem();
			menuItemStatusBar.Text = "&Status Bar";
			menuItemStatusBar.ID = "View.StatusBar";
			menuItemStatusBar.CategoryIndex = 2;
			menuItemStatusBar.Tooltip = "Show or hide the status bar";
			_menuMgr.AddItem(menuItemStatusBar);
			// The status bar entry is checkable, so ViewStatusBarCommand must implement
			// ICheckableCommand for this controller.
			Register(new CheckableCommandController(ViewStatusBarCommand.Instance, menuItemStatusBar));
			menuView.AddItem(menuItemStatusBar);

			#endregion // View Menu

			#region Browser Menu

			// This is *always* a MDI Package: we're using the MDI browser
			// and we're not using the Browser UIC
			Menu menuBrowse = new Menu();
			// The Browser menu is created hidden and sits between View and Map on the main menu
			// bar.
			menuBrowse.Visible=false;
			menuBrowse.Text="&Browser";
			menuBrowse.ID = MenuId.Browse;
			_menuMgr.AddMenu(menuBrowse);
			barMainMenu.AddItem(menuBrowse);

			// Sync with Map
			TeltaTro.Windows.Framework.MenuItem menuItemSyncSelection = new TeltaTro.Windows.Framework.MenuItem();
			menuItemSyncSelection.Text="S&ynchronize Selection";
			menuItemSyncSelection.Tooltip="Synchronize browser selection with the application";
			menuItemSyncSelection.ID="Browser.SynchronizeSelection";
			menuItemSyncSelection.CategoryIndex = (int) MenuCategoryIndex.Browser;
			_menuMgr.AddItem(menuItemSyncSelection);
			// Selection sync and the navigation bar toggle are both two-state entries driven by
			// CheckableCommandController.
			Register(new CheckableCommandController(BrowserToggleSelectionSynchronizationCommand.Instance, menuItemSyncSelection));
			
			menuBrowse.AddItem(menuItemSyncSelection);

			// Nav bar
			TeltaTro.Windows.Framework.MenuItem menuItemShowNavBar = new TeltaTro.Windows.Framework.MenuItem();
			menuItemShowNavBar.Text="&Navigation";
			menuItemShowNavBar.Tooltip="Display or hide browser navigation control";
			menuItemShowNavBar.ID="Browser.Navigation";
			menuItemShowNavBar.CategoryIndex = (int) MenuCategoryIndex.Browser;
			_menuMgr.AddItem(menuItemShowNavBar);
			Register(new CheckableCommandController(BrowserToggleNavigationCommand.Instance, menuItemShowNavBar));
			
			menuBrowse.AddItem(menuItemShowNavBar);

			menuBrowse.AddSeparator(_menuMgr);

			// Hide
			TeltaTro.Windows.Framework.MenuItem menuItemHide = new TeltaTro.Windows.Framework.MenuItem();
			menuItemHide.Text="&Hide";
			menuItemHide.Tooltip="Hide selected rows or columns";
			menuItemHide.ID="Browser.HideColumn";
			menuItemHide.CategoryIndex = (int) MenuCategoryIndex.Browser;
			_menuMgr.AddItem(menuItemHide);
			Register(new CommandController(BrowserHideSelectionCommand.Instance, menuItemHide));
			
			menuBrowse.AddItem(menuItemHide);

			// Unhide
			TeltaTro.Windows.Framework.MenuItem menuItemUnHide = new TeltaTro.Windows.Framework.MenuItem();
			menuItemUnHide.Text="&Unhide";
			menuItemUnHide.Tooltip="Unhide selected rows or columns";
			menuItemUnHide.ID="Browser.UnhideColumn";
			menuItemUnHide.CategoryIndex = (int) MenuCategoryIndex.Browser;
			_menuMgr.AddItem(menuItemUnHide);
			Register(new CommandController(BrowserUnhideSelectionCommand.Instance, menuItemUnHide));
			
			menuBrowse.AddItem(menuItemUnHide);

			menuBrowse.AddSeparator(_menuMgr);

			// SORT SUBMENU
			Menu menuSort = new Menu();
			// Sort is a nested submenu. It goes through AddItem rather than AddMenu and gets no
			// category index of its own.
			menuSort.Text="&Sort";
			menuSort.ID="Browser.Sort";
			menuSort.Tooltip="Sort columns";
			_menuMgr.AddItem(menuSort);
			
			// Sort/ASC
			TeltaTro.Windows.Framework.MenuItem menuItemSortAsc = new TeltaTro.Windows.Framework.MenuItem();
			menuItemSortAsc.Text="&Ascending";
			menuItemSortAsc.Tooltip="Sort columns in ascending order";
			menuItemSortAsc.ID="Browser.SortAscending";
			menuItemSortAsc.CategoryIndex = (int) MenuCategoryIndex.Browser;
			// The ascending and descending icons are positions 65 and 66. The same items are
			// reused as the first two buttons of the Browser toolbar.
			menuItemSortAsc.ImageIndex = this._tbSort;
			_menuMgr.AddItem(menuItemSortAsc);
			Register(new CommandController(
				BrowserSortSelectedColumnsAscendingCommand.Instance,
				menuItemSortAsc));
			
			// Sort/DSC
			TeltaTro.Windows.Framework.MenuItem menuItemSortDsc = new TeltaTro.Windows.Framework.MenuItem();
			menuItemSortDsc.Text="&Descending";
			menuItemSortDsc.Tooltip="Sort columns in descending order";
			menuItemSortDsc.ID="Browser.SortDescending";
			menuItemSortDsc.CategoryIndex = (int) MenuCategoryIndex.Browser;
			menuItemSortDsc.ImageIndex = this._tbSort + 1;
			_menuMgr.AddItem(menuItemSortDsc);
			Register(new CommandController(
				BrowserSortSelectedColumnsDescendingCommand.Instance,
				menuItemSortDsc));

			// Sort/Toggle
			TeltaTro.Windows.Framework.MenuItem menuItemSortToggle = new TeltaTro.Windows.Framework.MenuItem();
			menuItemSortToggle.Text="&Toggle";
			menuItemSortToggle.Tooltip="Toggle sort direction";
			menuItemSortToggle.ID="Browser.ToggleSort";
			menuItemSortToggle.CategoryIndex = (int) MenuCategoryIndex.Browser;
			_menuMgr.AddItem(menuItemSortToggle);
			Register(new CommandController(
				BrowserSortSelectedColumnsToggleCommand.Instance,
				menuItemSortToggle));
			
			// Sort/Reset
			TeltaTro.Windows.Framework.MenuItem menuItemSortReset = new TeltaTro.Windows.Framework.MenuItem();
			menuItemSortReset.Text="&Reset";
			menuItemSortReset.Tooltip="Reset column sort";
			menuItemSortReset.ID="Browser.ResetSort";
			menuItemSortReset.CategoryIndex = (int) MenuCategoryIndex.Browser;
			_menuMgr.AddItem(menuItemSortReset);
			Register(new CommandController(
				BrowserSortColumnsResetCommand.Instance,
				menuItemSortReset));

			// The submenu is filled before it is added to the Browser menu. Toggle and Reset have
			// no icons.
			menuSort.AddRange(
				menuItemSortAsc,
				menuItemSortDsc,
				menuItemSortToggle,
				menuItemSortReset);
			
			menuBrowse.AddItem(menuSort);

			menuBrowse.AddSeparator(_menuMgr);

			// Filter Menu
			TeltaTro.Windows.Framework.MenuItem menuItemEditFilterCondition = new TeltaTro.Windows.Framework.MenuItem();
			menuItemEditFilterCondition.Text="&Conditions...";
			menuItemEditFilterCondition.Tooltip="Edit browser conditions";
			menuItemEditFilterCondition.ID="Browser.EditFilterCondition";
			menuItemEditFilterCondition.CategoryIndex = (int) MenuCategoryIndex.Browser;
			// Ctrl+Alt+F opens the condition filters form, built with the same Keys-to-Shortcut
			// cast as the Layer Control shortcut.
			menuItemEditFilterCondition.Shortcut = (Shortcut)(Keys.Control | Keys.Alt | Keys.F);
			_menuMgr.AddItem(menuItemEditFilterCondition);
			Register(new CommandController(
				ShowBrowserConditionFiltersFloatingFormCommand.Instance,
				menuItemEditFilterCondition));

			menuBrowse.AddItem(menuItemEditFilterCondition);

			TeltaTro.Windows.Framework.MenuItem menuItemShowFilterCondition = new TeltaTro.Windows.Framework.MenuItem();
			menuItemShowFilterCondition.Text="&Display Records Using Conditions";
			menuItemShowFilterCondition.Tooltip="Display records using browser conditions";
			menuItemShowFilterCondition.ID="Browser.DisplayUsingConditions";
			menuItemShowFilterCondition.CategoryIndex = (int) MenuCategoryIndex.Browser;
			menuItemShowFilterCondition.ImageIndex = this._tbFilter;
			_menuMgr.AddItem(menuItemShowFilterCondition);
			// Display Records Using Conditions is checkable and uses the filter icon, position 67.
			// It is also the last button on the Browser toolbar.
			Register(new CheckableCommandController(BrowserToggleShowFilterCommand.Instance, menuItemShowFilterCondition));
			
			menuBrowse.AddItem(menuItemShowFilterCondition);

			
			// ========================================================
			// BROWSER Context menu
			// ========================================================
            PopupMenu defaultMenu = new PopupMenu((Form)ApplicationForm);
			// The popup is attached to the application form and stored in
			// BrowserEventsController's static DefaultPopupMenu before it is filled.
			// HideEmptyMenus is turned on.
			defaultMenu.HideEmptyMenus = true;
			BrowserEventsController.DefaultPopupMenu = defaultMenu;
   			// Cut, Copy and Paste from the Edit section are placed here, at the top of the browser
   			// context menu.
   			defaultMenu.AddItem(_menuItemCut);
			defaultMenu.AddItem(_menuItemCopy);
			defaultMenu.AddItem(_menuItemPaste);
			defaultMenu.AddItem(new MenuSeparator());

			// Hide all variants
			TeltaTro.Windows.Framework.MenuItem menuItemCntxtHide = new TeltaTro.Windows.Framework.MenuItem();
			// The context Hide and Unhide entries are new objects, separate from the Browser
			// menu's items, even though they share IDs and commands. Their controller also
			// receives the window manager.
			menuItemCntxtHide.Text="&Hide";
			menuItemCntxtHide.Tooltip="Hide selected rows or columns";
			menuItemCntxtHide.ID="Browser.HideColumn";
			menuItemCntxtHide.CategoryIndex = (int) MenuCategoryIndex.Browser;
			_menuMgr.AddItem(menuItemCntxtHide);
			Register(new BrowserRowColumnSelectionHidingController(
				TeltaTro.Windows.Application.Application.GetApplication().WindowManager,
				BrowserHideSelectionCommand.Instance,
				menuItemCntxtHide));
			
			defaultMenu.AddItem(menuItemCntxtHide);

			TeltaTro.Windows.Framework.MenuItem menuItemCntxtUnhide = new TeltaTro.Windows.Framework.MenuItem();
			menuItemCntxtUnhide.Text="&Unhide";
			menuItemCntxtUnhide.Tooltip="Unhide selected rows or columns";
			menuItemCntxtUnhide.ID="Browser.UnhideColumn";
			menuItemCntxtUnhide.CategoryIndex = (int) MenuCategoryIndex.Browser;
			_menuMgr.AddItem(menuItemCntxtUnhide);
			Register(new BrowserRowColumnSelectionHidingController(
				TeltaTro.Windows.Application.Application.GetApplication().WindowManager,
				BrowserUnhideSelectionCommand.Instance,
				menuItemCntxtUnhide));
			
			defaultMenu.AddItem(menuItemCntxtUnhide);

            defaultMenu.AddItem(new MenuSeparator());

			// columns (i.e. data records) sorting/filtering only
			TeltaTro.Windows.Framework.MenuItem menuItemCntxSortAsc = new TeltaTro.Windows.Framework.MenuItem();
			menuItemCntxSortAsc.Text="Sort &Ascending";
			menuItemCntxSortAsc.Tooltip="Sort columns in ascending order";
			menuItemCntxSortAsc.ID="Browser.SortAscending";
			menuItemCntxSortAsc.CategoryIndex = (int) MenuCategoryIndex.Browser;
			menuItemCntxSortAsc.ImageIndex = this._tbSort;
			_menuMgr.AddItem(menuItemCntxSortAsc);
			// The sort entries use BrowserDataColumnSelectionHidingController with a last argument
			// of false. The three condition entries further down pass true.
			Register(new BrowserDataColumnSelectionHidingController(
				TeltaTro.Windows.Application.Application.GetApplication().WindowManager,
				BrowserSortSelectedColumnsAscendingCommand.Instance,
				menuItemCntxSortAsc,
				false));
			defaultMenu.AddItem(menuItemCntxSortAsc);

			TeltaTro.Windows.Framework.MenuItem menuItemCntxSortDsc = new TeltaTro.Windows.Framework.MenuItem();
			menuItemCntxSortDsc.Text="Sort &Descending";
			menuItemCntxSortDsc.Tooltip="Sort columns in descending order";
			menuItemCntxSortDsc.ID="Browser.SortDescending";
			menuItemCntxSortDsc.CategoryIndex = (int) MenuCategoryIndex.Browser;
			menuItemCntxSortDsc.ImageIndex = this._tbSort + 1;
			_menuMgr.AddItem(menuItemCntxSortDsc);
			Register(new BrowserDataColumnSelectionHidingController(
				TeltaTro.Windows.Application.Application.GetApplication().WindowManager,
				BrowserSortSelectedColumnsDescendingCommand.Instance,
				menuItemCntxSortDsc,
				false));
			defaultMenu.AddItem(menuItemCntxSortDsc);

			TeltaTro.Windows.Framework.MenuItem menuItemCntxSortToggle = new TeltaTro.Windows.Framework.MenuItem();
			menuItemCntxSortToggle.Text="&Toggle Sort Direction";
			menuItemCntxSortToggle.Tooltip="Toggle sort direction";
			menuItemCntxSortToggle.ID="Browser.ToggleSort";
			menuItemCntxSortToggle.CategoryIndex = (int) MenuCategoryIndex.Browser;
			_menuMgr.AddItem(menuItemCntxSortToggle);
			Register(new BrowserDataColumnSelectionHidingController(
				TeltaTro.Windows.Application.Application.GetApplication().WindowManager,
				BrowserSortSelectedColumnsToggleCommand.Instance,
				menuItemCntxSortToggle,
				false));
			defaultMenu.AddItem(menuItemCntxSortToggle);

			TeltaTro.Windows.Framework.MenuItem menuItemCntxSortReset = new TeltaTro.Windows.Framework.MenuItem();
			menuItemCntxSortReset.Text="&Reset Sort";
			menuItemCntxSortReset.Tooltip="Reset column sort";
			menuItemCntxSortReset.ID="Browser.ResetSort";
			menuItemCntxSortReset.CategoryIndex = (int) MenuCategoryIndex.Browser;
			_menuMgr.AddItem(menuItemCntxSortReset);
			Register(new BrowserDataColumnSelectionHidingController(
				TeltaTro.Windows.Application.Application.GetApplication().WindowManager,
				BrowserSortColumnsResetCommand.Instance,
				menuItemCntxSortReset,
				false));
			defaultMenu.AddItem(menuItemCntxSortReset);

			defaultMenu.AddItem(new MenuSeparator());

			TeltaTro.Windows.Framework.MenuItem menuItemCntxAddFilterCondition = new TeltaTro.Windows.Framework.MenuItem();
			menuItemCntxAddFilterCondition.Text="&Add Condition...";
			menuItemCntxAddFilterCondition.Tooltip="Add a new condition for the selected column";
			menuItemCntxAddFilterCondition.ID="Browser.AddFilterCondition";
			menuItemCntxAddFilterCondition.CategoryIndex = (int) MenuCategoryIndex.Browser;
			_menuMgr.AddItem(menuItemCntxAddFilterCondition);
			// From here on the same local variable holds three different items in turn. Each one
			// is registered and added to the popup before the variable is reassigned.
			Register(new BrowserDataColumnSelectionHidingController(
				TeltaTro.Windows.Application.Application.GetApplication().WindowManager,
				BrowserConditionFiltersNewCommand.Instance,
				menuItemCntxAddFilterCondition,
				true));
			defaultMenu.AddItem(menuItemCntxAddFilterCondition);

			menuItemCntxAddFilterCondition = new TeltaTro.Windows.Framework.MenuItem();
			menuItemCntxAddFilterCondition.Text="&Modify Conditions...";
			menuItemCntxAddFilterCondition.Tooltip="Modify conditions for the selected column";
			menuItemCntxAddFilterCondition.ID="Browser.ModifyFilterCondition";
			menuItemCntxAddFilterCondition.CategoryIndex = (int) MenuCategoryIndex.Browser;
			_menuMgr.AddItem(menuItemCntxAddFilterCondition);
			Register(new BrowserDataColumnSelectionHidingController(
				TeltaTro.Windows.Application.Application.GetApplication().WindowManager,
				BrowserConditionFiltersModifyCommand.Instance,
				menuItemCntxAddFilterCondition,
				true));
			defaultMenu.AddItem(menuItemCntxAddFilterCondition);

			menuItemCntxAddFilterCondition = new TeltaTro.Windows.Framework.MenuItem();
			menuItemCntxAddFilterCondition.Text="&Remove Conditions";
			menuItemCntxAddFilterCondition.Tooltip="Remove all conditions for the selected column";
			menuItemCntxAddFilterCondition.ID="Browser.RemoveAll";
			menuItemCntxAddFilterCondition.CategoryIndex = (int) MenuCategoryIndex.Browser;
			_menuMgr.AddItem(menuItemCntxAddFilterCondition);
			Register(new BrowserDataColumnSelectionHidingController(
				TeltaTro.Windows.Application.Application.GetApplication().WindowManager,
				BrowserConditionFiltersRemoveAllCommand.Instance,
				menuItemCntxAddFilterCondition,
				true));
			defaultMenu.AddItem(menuItemCntxAddFilterCondition);

			// The popup is given the Browser menu's ID before it is passed to AddPopupMenu.
			defaultMenu.ID = MenuId.Browse;
			_menuMgr.AddPopupMenu(defaultMenu);

			// ========================================================
			// Browser CONTEXT MENU COMPLETE
			// ========================================================

			#endregion // Browser Menu

			#region Map Menu

			// This is *always* a MDI Package: we're using the MDI map
			// and we're not using the MapF or the Map UIC
			Menu menuMap = new Menu();
			// The Map menu is created hidden, like the Browser and Layout menus.
			menuMap.Visible=false;
			menuMap.Text="&Map";
			menuMap.ID = MenuId.Map;
			_menuMgr.AddMenu(menuMap);
			barMainMenu.AddItem(menuMap);

			// Change View
			_menuItemMapChangeView = new TeltaTro.Windows.Framework.MenuItem();
			// Navigation offset 5 is the change-view bitmap, position 22.
			_menuItemMapChangeView.ImageIndex= this._tbNavigateIconsIndex + 5;
			_menuItemMapChangeView.Text="Change &View";
			_menuItemMapChangeView.Tooltip="Change View";
			_menuItemMapChangeView.StatusBarText="Change the view of the active map";
			_menuItemMapChangeView.ID="Map.ChangeView";
			_menuItemMapChangeView.CategoryIndex = (int) MenuCategoryIndex.Map;
			_menuMgr.AddItem(_menuItemMapChangeView);
			this.Register(new CommandController(MapChangeViewCommand.Instance, _menuItemMapChangeView));
			
			// Previous View
			_menuItemMapPreviousView = new TeltaTro.Windows.Framework.MenuItem();
			_menuItemMapPreviousView.CategoryIndex = (int) MenuCategoryIndex.Map; 
			_menuItemMapPreviousView.ID="Map.PreviousView";
			// Offsets 3 and 4 give previous view 20 and next view 21.
			_menuItemMapPreviousView.ImageIndex = this._tbNavigateIconsIndex + 3;
			_menuItemMapPreviousView.Text="&Previous View";
			_menuItemMapPreviousView.Tooltip="Previous view";
			_menuItemMapPreviousView.Tooltip="Display the previous view of the active window";
			_menuMgr.AddItem(_menuItemMapPreviousView);
			CommandController comPrevious = new CommandController(PreviousViewCommand.Instance, _menuItemMapPreviousView);
			Register(comPrevious);		

			// Next View
			_menuItemMapNextView = new TeltaTro.Windows.Framework.MenuItem();
			_menuItemMapNextView.CategoryIndex = (int) MenuCategoryIndex.Map;
			_menuItemMapNextView.ID="Map.NextView";
			_menuItemMapNextView.ImageIndex = this._tbNavigateIconsIndex + 4;
			_menuItemMapNextView.Text="&Next View";
			_menuItemMapNextView.Tooltip="Next view";
			_menuItemMapNextView.Tooltip="Display the next view of the active window";
			_menuMgr.AddItem(_menuItemMapNextView);
			CommandController comNext = new CommandController(NextViewCommand.Instance, _menuItemMapNextView);
			Register(comNext);		

			// View Entire Layer
			TeltaTro.Windows.Framework.MenuItem menuItemMapViewEntireLayer = new TeltaTro.Windows.Framework.MenuItem();
			menuItemMapViewEntireLayer.CategoryIndex		= (int) MenuCategoryIndex.Map;
			menuItemMapViewEntireLayer.Text				= "View &Entire Layer";
			menuItemMapViewEntireLayer.ID					= "Map.ViewEntireLayer";
			menuItemMapViewEntireLayer.Tooltip				= "View Entire Layer";
			menuItemMapViewEntireLayer.StatusBarText		= "Set the view to display entire extent of one or more layers";
			_menuMgr.AddItem(menuItemMapViewEntireLayer);
			// View Entire Layer has no icon. It is reused in the map context menu.
			this.Register(new CommandController(MapViewEntireLayerCommand.Instance, menuItemMapViewEntireLayer));

			// Scale Bar
			TeltaTro.Windows.Framework.MenuItem menuItemMapScaleBar = new TeltaTro.Windows.Framework.MenuItem();
			menuItemMapScaleBar.CategoryIndex = (int) MenuCategoryIndex.Map;
			menuItemMapScaleBar.Text = "&Scale Bar";
			menuItemMapScaleBar.ID="Map.ScaleBar";
			menuItemMapScaleBar.Tooltip = "Scale bar";
			menuItemMapScaleBar.StatusBarText="Add or remove a scalebar";
			_menuMgr.AddItem(menuItemMapScaleBar);
			// The Scale Bar entry is checkable and driven by MapScaleBarCommand.
			this.Register(new CheckableCommandController(MapScaleBarCommand.Instance, menuItemMapScaleBar));

			// Graticule
			TeltaTro.Windows.Framework.MenuItem menuItemMapGrid = new TeltaTro.Windows.Framework.MenuItem();
			menuItemMapGrid.CategoryIndex = (int) MenuCategoryIndex.Map;
			menuItemMapGrid.Text = "Add &Graticule";
			menuItemMapGrid.ID = "Map.AddGridLayer";
			menuItemMapGrid.Tooltip = "Add Graticule";
			menuItemMapGrid.StatusBarText="Add a graticule (grid lines) to the map";
			// Offset 2 of the "other" group is the graticule bitmap, position 61.
			// MapGridLayerCommand also runs when the layer control's replacement graticule entry
			// is clicked.
			menuItemMapGrid.ImageIndex = this._tbOtherIconsIndex + 2;
			_menuMgr.AddItem(menuItemMapGrid);
			this.Register(new CommandController(MapGridLayerCommand.Instance, menuItemMapGrid));

			// Create Thematic
			TeltaTro.Windows.Framework.MenuItem menuItemMapCreateThematic = new TeltaTro.Windows.Framework.MenuItem();
			menuItemMapCreateThematic.CategoryIndex = (int) MenuCategoryIndex.Map;
			menuItemMapCreateThematic.Text = "Create &Thematic Map...";
			menuItemMapCreateThematic.ID="Map.CreateTheme";
			menuItemMapCreateThematic.Tooltip="Create theme";
			menuItemMapCreateThematic.StatusBarText="Create new theme in the active map";
			// F9 creates a theme and Alt+F9 modifies one.
			menuItemMapCreateThematic.Shortcut = Shortcut.F9;
			_menuMgr.AddItem(menuItemMapCreateThematic);
			this.Register(new CommandController(MapCreateThematicCommand.Instance, menuItemMapCreateThematic));

			// Modify Thematic
			TeltaTro.Windows.Framework.MenuItem menuItemMapModifyThematic = new TeltaTro.Windows.Framework.MenuItem();
			menuItemMapModifyThematic.CategoryIndex = (int) MenuCategoryIndex.Map;
			menuItemMapModifyThematic.Text = "&Modify Thematic Map...";
			menuItemMapModifyThematic.ID="Map.ModifyTheme";
			menuItemMapModifyThematic.Tooltip="Modify theme";
			menuItemMapModifyThematic.StatusBarText="Modify a theme in the active map";
			menuItemMapModifyThematic.Shortcut=Shortcut.AltF9;
			_menuMgr.AddItem(menuItemMapModifyThematic);
			this.Register(new CommandController(MapModifyThematicCommand.Instance, menuItemMapModifyThematic));

			// ---
			TeltaTro.Windows.Framework.MenuItem menuSeparatorMap = new TeltaTro.Windows.Framework.MenuItem();
			// Like the File menu, one separator item is reused for three dividers in the Map menu.
			menuSeparatorMap.Text = "-";			
			
			_menuMgr.AddItem(menuSeparatorMap);

			// The Map menu order is: previous, next, divider, create and modify theme, divider,
			// scale bar and graticule, divider, entire layer and change view.
			menuMap.AddRange(
				_menuItemMapPreviousView,
				_menuItemMapNextView,
				menuSeparatorMap,
				menuItemMapCreateThematic,
				menuItemMapModifyThematic,
				menuSeparatorMap,
				menuItemMapScaleBar,
				menuItemMapGrid,
				menuSeparatorMap,
				menuItemMapViewEntireLayer,
				_menuItemMapChangeView);

			#endregion // Map Menu

			#region Layout Menu

			// This is *always* a MDI Package: we're using the MDI layout
			// and we're not using the LF or the Layout UIC
			Menu menuLayout = new Menu();
			// The Layout menu is created hidden. Its items come from the MakeNew helpers below.
			menuLayout.Visible=false;
			menuLayout.Text="&Layout";
			menuLayout.ID = MenuId.Layout;
			_menuMgr.AddMenu(menuLayout);
			barMainMenu.AddItem(menuLayout);

			// Layout Tools:
			_menuItemLayoutViewActualSize = MakeNewMenuItem(
				(int) MenuCategoryIndex.Layout,
				"Layout.ViewActualSize",
				"&View Actual Size",
				"View Actual Size",
				LayoutViewActualSizeCommand.Instance);

			// Items without a toolbar icon use the five-argument overload, so they get no
			// ImageIndex.
			_menuItemLayoutViewEntireLayout = MakeNewMenuItem(
				(int) MenuCategoryIndex.Layout,
				"Layout.ViewEntireLayout",
				"View &Entire Layout",
				"View Entire Layout",
				LayoutViewEntireLayoutCommand.Instance);

			// Layout offsets 2 and 3 are the send-to-front and send-to-back bitmaps, 38 and 39.
			_menuItemLayoutBringToFront = MakeNewMenuItem(
				(int) MenuCategoryIndex.Layout,
				"Layout.BringToFront",
				"Bring to &Front",
				"Bring selected object to front of layout.",
				LayoutBringToFrontCommand.Instance,
				this._tbLayoutIconsIndex + 2);

			_menuItemLayoutSendToBack = MakeNewMenuItem(
				(int) MenuCategoryIndex.Layout,
				"Layout.SendToBack",
				"Send to &Back",
				"Send selected objects to back of layout.",
				LayoutSendToBackCommand.Instance,
				this._tbLayoutIconsIndex + 3);

			// The self-alignment items take layout offsets 7 to 12, positions 43 to 48, in the
			// order left, horizontal centre, right, top, vertical centre, bottom.
			_menuItemLayoutAlignFeaturesLeftSelf	= 
				MakeNewMenuItem((int) MenuCategoryIndex.Layout,
				"Layout.AlignLeftEdges",
				"Align &Left Edges",
				"Align left edges of the selected objects.",
				LayoutAlignFeaturesLeftSelfCommand.Instance, 
				this._tbLayoutIconsIndex + 7);

			_menuItemLayoutAlignFeaturesHorizontalCenterSelf	= 
				MakeNewMenuItem((int) MenuCategoryIndex.Layout,
				"Layout.AlignHorizontalCenters",
				"Align &Horizontal Centers",
				"Align horizontal centers of the selected objects.",
				LayoutAlignFeaturesCenterHorizontalSelfCommand.Instance, 
				this._tbLayoutIconsIndex + 8);

			_menuItemLayoutAlignFeaturesRightSelf	= 
				MakeNewMenuItem((int) MenuCategoryIndex.Layout,
				"Layout.AlignRightEdges",
				"Align &Right Edges",
				"Align right edges of the selected objects.",
				LayoutAlignFeaturesRightSelfCommand.Instance, 
				this._tbLayoutIconsIndex + 9);

			_menuItemLayoutAlignFeaturesTopSelf	= 
				MakeNewMenuItem((int) MenuCategoryIndex.Layout,
				"Layout.AlignTopEdges",
				"Align &Top Edges",
				"Align top edges of the selected objects.",
				LayoutAlignFeaturesTopSelfCommand.Instance, 
				this._tbLayoutIconsIndex + 10);

			_menuItemLayoutAlignFeaturesVerticalCenterSelf	= 
				MakeNewMenuItem((int) MenuCategoryIndex.Layout,
				"Layout.AlignVerticalCenterEdges",
				"Align &Vertical Centers",
				"Align vertical centers of the selected objects.",
				LayoutAlignFeaturesCenterVerticalSelfCommand.Instance, 
				this._tbLayoutIconsIndex + 11);

			_menuItemLayoutAlignFeaturesBottomSelf	= 
				MakeNewMenuItem((int) MenuCategoryIndex.Layout,
				"Layout.AlignBottomEdges",
				"Align &Bottom Edges",
				"Align bottom edges of the selected objects.",
				LayoutAlignFeaturesBottomSelfCommand.Instance, 
				this._tbLayoutIconsIndex + 12);

			// The page-alignment items take offsets 13 to 18, positions 49 to 54, in the same edge
			// order as the self set.
			_menuItemLayoutAlignFeaturesLeftLayout	= 
				MakeNewMenuItem(
				(int) MenuCategoryIndex.Layout,
				"Layout.AlignLeftEdgesToLayout",
				"Align &Left Edges",
				"Align left edges of the selected objects to the left edge of the layout.",
				LayoutAlignFeaturesLeftLayoutCommand.Instance, 
				this._tbLayoutIconsIndex + 13);

			_menuItemLayoutAlignFeaturesHorizontalCenterLayout	= 
				MakeNewMenuItem(
				(int) MenuCategoryIndex.Layout,
				"Layout.AlignHorizontalCentersToLayout",
				"Align &Horizontal Centers",
				"Align horizontal centers of the selected objects to the horizontal center of the layout.",
				LayoutAlignFeaturesCenterHorizontalLayoutCommand.Instance, 
				this._tbLayoutIconsIndex + 14);

			_menuItemLayoutAlignFeaturesRightLayout	= 
				MakeNewMenuItem(
				(int) MenuCategoryIndex.Layout,
				"Layout.AlignRightEdgesToLayout",
				"Align &Right Edges",
				"Align right edges of the selected objects to the right edge of the layout.",
				LayoutAlignFeaturesRightLayoutCommand.Instance, 
				this._tbLayoutIconsIndex + 15);

			_menuItemLayoutAlignFeaturesTopLayout	= MakeNewMenuItem(
				(int) MenuCategoryIndex.Layout,
				"Layout.AlignTopEdgesToLayout",
				"Align &Top Edges",
				"Align top edges of the selected objects to the top of the layout.",
				LayoutAlignFeaturesTopLayoutCommand.Instance, 
				this._tbLayoutIconsIndex + 16);

			_menuItemLayoutAlignFeaturesVerticalCenterLayout	= 
				MakeNewMenuItem(
				(int) MenuCategoryIndex.Layout,
				"Layout.AlignVerticalCenterEdgesToLayout",
				"Align &Vertical Centers",
				"Align vertical centers of the selected objects to the vertical center of the layout.",
				LayoutAlignFeaturesCenterVerticalLayoutCommand.Instance, 
				this._tbLayoutIconsIndex + 17);

			_menuItemLayoutAlignFeaturesBottomLayout	= 
				MakeNewMenuItem(
				(int) MenuCategoryIndex.Layout,
				"Layout.AlignBottomEdgesToLayout",
				"Align &Bottom Edges",
				"Align bottom edges of the selected objects to the bottom of the layout.",
				LayoutAlignFeaturesBottomLayoutCommand.Instance, 
				this._tbLayoutIconsIndex + 18);

			// The drop shadow items have no icons. They appear in the Layout menu and in all three
			// layout-related context menus.
			_menuItemLayoutAddDropShadows = MakeNewMenuItem(
				(int) MenuCategoryIndex.Layout,
				"Layout.AddDropShadows",
				"Add or Modify &Drop Shadows...",
				"Add or modify drop shadows of the selected objects.",
				LayoutAddDropShadowsCommand.Instance);

			_menuItemLayoutRemoveDropShadows = MakeNewMenuItem(
				(int) MenuCategoryIndex.Layout,
				"Layout.RemoveDropShadows",
				"R&emove Drop Shadows",
				"Remove drop shadows from the selected objects that have them.",
				LayoutRemoveDropShadowsCommand.Instance);

			// Rulers use offset 4 (position 40). Template mode uses offset 21 (position 57). Both
			// are checkable.
			_menuItemLayoutToggleRulers = MakeNewCheckableMenuItem(
				(int) MenuCategoryIndex.Layout,
				"Layout.ShowRulers",
				"Show &Rulers",
				"Turn rulers on or off",
				LayoutToggleRulersCommand.Instance,
				this._tbLayoutIconsIndex + 4);

			_menuItemLayoutToggleTemplateMode = MakeNewCheckableMenuItem(
				(int) MenuCategoryIndex.Layout,
				"Layout.ToggleTemplateMode",
				"&Toggle Template Mode",
				"Switch between template and layout editing modes.",
				LayoutToggleTemplateModeCommand.Instance,
				_tbLayoutIconsIndex + 21);

			_menuItemLayoutOptions = MakeNewMenuItem(
				(int) MenuCategoryIndex.Layout, 
				"Layout.Options", 
				"&Options...",
				"Change layout options.",
				LayoutOptionsCommand.Instance);

			_menuItemLayoutSaveTemplateAs = MakeNewMenuItem(
				(int) MenuCategoryIndex.Layout, 
				"Layout.SaveTemplateAs", 
				"&Save As Template...", 
				"Save contents of layout to a template.", 
				LayoutSaveAsTemplateCommand.Instance);


			// A nested submenu registered through AddItem. It is reused whole in the Layout menu,
			// the Layout toolbar and the layout context menu.
			Menu menuLayoutAlignFeaturesSelf = new Menu();
			menuLayoutAlignFeaturesSelf.Visible = true;
			menuLayoutAlignFeaturesSelf.Text = "&Align to Self";
			menuLayoutAlignFeaturesSelf.ID = "Layout.AlignToSelf";
			_menuMgr.AddItem(menuLayoutAlignFeaturesSelf);
			menuLayoutAlignFeaturesSelf.AddRange(
				_menuItemLayoutAlignFeaturesLeftSelf,
				_menuItemLayoutAlignFeaturesHorizontalCenterSelf,
				_menuItemLayoutAlignFeaturesRightSelf,
				_menuItemLayoutAlignFeaturesTopSelf,
				_menuItemLayoutAlignFeaturesVerticalCenterSelf,
				_menuItemLayoutAlignFeaturesBottomSelf);
			
			// The page-alignment submenu is also reused in the placeholder and both
			// replaceable-text context menus.
			Menu menuLayoutAlignFeaturesLayout = new Menu();
			menuLayoutAlignFeaturesLayout.Visible = true;
			menuLayoutAlignFeaturesLayout.Text = "Align to &Layout";
			menuLayoutAlignFeaturesLayout.ID = "Layout.AlignToLayout";
			_menuMgr.AddItem(menuLayoutAlignFeaturesLayout);
			menuLayoutAlignFeaturesLayout.AddRange(
				_menuItemLayoutAlignFeaturesLeftLayout,
				_menuItemLayoutAlignFeaturesHorizontalCenterLayout,
				_menuItemLayoutAlignFeaturesRightLayout,
				_menuItemLayoutAlignFeaturesTopLayout,
				_menuItemLayoutAlignFeaturesVerticalCenterLayout,
				_menuItemLayoutAlignFeaturesBottomLayout);
			
			// Layout menu
			menuLayout.AddRange(
				_menuItemLayoutViewActualSize,
				_menuItemLayoutViewEntireLayout,
				_menuItemLayoutBringToFront,
				_menuItemLayoutSendToBack,
				menuLayoutAlignFeaturesSelf,
				menuLayoutAlignFeaturesLayout,
				_menuItemLayoutAddDropShadows,
				_menuItemLayoutRemoveDropShadows,
				_menuItemLayoutToggleRulers,
				_menuItemLayoutToggleTemplateMode,
				_menuItemLayoutSaveTemplateAs,
				_menuItemLayoutOptions);

			// The layout context menu:
			PopupMenu layoutContextMenu = new PopupMenu((Form)ApplicationForm);
			// The popup is stored in LayoutController's static DefaultPopupMenu and then filled
			// with the Layout menu's items. Save As Template is the one Layout menu entry it
			// leaves out.
			LayoutController.DefaultPopupMenu = layoutContextMenu;
			layoutContextMenu.ID = "LayoutContext";
			layoutContextMenu.AddItem(_menuItemLayoutViewActualSize);
			layoutContextMenu.AddItem(_menuItemLayoutViewEntireLayout);
			layoutContextMenu.AddItem(_menuItemLayoutBringToFront);
			layoutContextMenu.AddItem(_menuItemLayoutSendToBack);
			layoutContextMenu.AddItem(menuLayoutAlignFeaturesSelf);
			layoutContextMenu.AddItem(menuLayoutAlignFeaturesLayout);
			layoutContextMenu.AddItem(_menuItemLayoutAddDropShadows);
			layoutContextMenu.AddItem(_menuItemLayoutRemoveDropShadows);
			layoutContextMenu.AddItem(_menuItemLayoutToggleRulers);
			layoutContextMenu.AddItem(_menuItemLayoutToggleTemplateMode);
			layoutContextMenu.AddItem(_menuItemLayoutOptions);

			// The Font and Border entries reuse the text and area style commands. Their icons are
			// draw offsets 12 and 11, positions 35 and 34.
			TeltaTro.Windows.Framework.MenuItem menuItemTextStyle	= 
				MakeNewMenuItem(
				(int) MenuCategoryIndex.Tools, 
				"Tools.TextStyle", 
				"&Font...", 
				"Change font style", 
				SetTextStyleCommand.Instance, 
				this._tbDrawIconsIndex + 12);
			TeltaTro.Windows.Framework.MenuItem menuItemAreaStyle = 
				MakeNewMenuItem(
				( int ) MenuCategoryIndex.Tools, 
				"Tools.AreaStyle", 
				"&Border...", 
				"Change border style", 
				SetAreaStyleCommand.Instance, 
				this._tbDrawIconsIndex + 11);


			// Edit and Edit Tag run the same LayoutActivateReplaceableText command. They differ
			// only in text, ID and the context menu that holds them.
			TeltaTro.Windows.Framework.MenuItem menuItemEditText		= 
				MakeNewMenuItem(
				( int ) MenuCategoryIndex.Tools, 
				"Layout.EditText", 
				"&Edit", 
				"Edit the text", 
				LayoutActivateReplaceableText.Instance);


			TeltaTro.Windows.Framework.MenuItem menuItemEditTag		= 
				MakeNewMenuItem(
				( int ) MenuCategoryIndex.Tools, 
				"Layout.EditTag", 
				"Edit &Tag", 
				"Edit the tag", 
				LayoutActivateReplaceableText.Instance);

			TeltaTro.Windows.Framework.MenuItem menuItemStaticText	= 
				MakeNewMenuItem(
				( int ) MenuCategoryIndex.Tools, 
				"Layout.MakeStaticText", 
				"Make &Static", 
				"Convert to static text", 
				LayoutConvertReplaceableToStaticText.Instance);


			// The placeholder context menu:
			PopupMenu placeholderContextMenu = new PopupMenu((Form)ApplicationForm);
			// The same popup is assigned to both PlaceholderContextMenu and LayoutContextMenu of
			// LayoutPort, so both contexts show these six entries.
			TeltaTro.Layout.Windows.LayoutPort.PlaceholderContextMenu = placeholderContextMenu;
			TeltaTro.Layout.Windows.LayoutPort.LayoutContextMenu = placeholderContextMenu;

			placeholderContextMenu.ID = "LayoutPortPlaceholderContext";
			placeholderContextMenu.AddItem(_menuItemLayoutAddDropShadows);
			placeholderContextMenu.AddItem(_menuItemLayoutRemoveDropShadows);
			placeholderContextMenu.AddItem(_menuItemLayoutBringToFront);
			placeholderContextMenu.AddItem(_menuItemLayoutSendToBack);
			placeholderContextMenu.AddItem(menuLayoutAlignFeaturesLayout);
			placeholderContextMenu.AddItem(menuItemAreaStyle);
			
			// The replaceable text context menu:
			PopupMenu replaceableTextLayoutContext = new PopupMenu((Form)ApplicationForm);
			// The replaceable-text layout menu adds Font, Edit and Make Static to the shared
			// shadow, order and alignment entries.
			TeltaTro.Layout.Windows.ReplaceableText.LayoutContextMenu = replaceableTextLayoutContext;
			replaceableTextLayoutContext.ID = "ReplaceableText.LayoutContextMenu";
			replaceableTextLayoutContext.AddItem(_menuItemLayoutAddDropShadows);
			replaceableTextLayoutContext.AddItem(_menuItemLayoutRemoveDropShadows);
			replaceableTextLayoutContext.AddItem(_menuItemLayoutBringToFront);
			replaceableTextLayoutContext.AddItem(_menuItemLayoutSendToBack);
			replaceableTextLayoutContext.AddItem(menuLayoutAlignFeaturesLayout);
			replaceableTextLayoutContext.AddItem(menuItemTextStyle);
			replaceableTextLayoutContext.AddItem(menuItemEditText);
			replaceableTextLayoutContext.AddItem(menuItemStaticText);

			
			PopupMenu replaceableTextPlaceholderContext = new PopupMenu((Form)ApplicationForm);
			// The placeholder menu for replaceable text offers Font and Edit Tag instead.
			TeltaTro.Layout.Windows.ReplaceableText.PlaceholderContextMenu = replaceableTextPlaceholderContext;
			replaceableTextPlaceholderContext.ID = "ReplaceableText.PlaceholderContextMenu";
			replaceableTextPlaceholderContext.AddItem(_menuItemLayoutAddDropShadows);
			replaceableTextPlaceholderContext.AddItem(_menuItemLayoutRemoveDropShadows);
			replaceableTextPlaceholderContext.AddItem(_menuItemLayoutBringToFront);
			replaceableTextPlaceholderContext.AddItem(_menuItemLayoutSendToBack);
			replaceableTextPlaceholderContext.AddItem(menuLayoutAlignFeaturesLayout);
			replaceableTextPlaceholderContext.AddItem(menuItemTextStyle);
			replaceableTextPlaceholderContext.AddItem(menuItemEditTag);


			#endregion // Layout Menu

			#region Window Menu

			// The Window menu's position on the main menu bar is what the document-form menu
			// position is computed from.
			Menu windowMenu = new Menu();
			windowMenu.Text = "&Window";
			windowMenu.ID = MenuId.Window;
			_menuMgr.AddMenu(windowMenu);
			barMainMenu.AddItem(windowMenu);

			// New Browser Window
			_menuItemNewBrowserWindow = new TeltaTro.Windows.Framework.MenuItem();
			_menuItemNewBrowserWindow.Text = "New &Browser Window";
			// F2, F3 and F5 open new browser, map and layout windows.
			_menuItemNewBrowserWindow.Shortcut = Shortcut.F2;
			_menuItemNewBrowserWindow.CategoryIndex = (int) MenuCategoryIndex.Window;
			_menuItemNewBrowserWindow.ImageIndex = (int)ToolbarIconType.Browse;
			_menuItemNewBrowserWindow.Tooltip="New Browser Window";
			_menuItemNewBrowserWindow.ID = "Window.NewBrowserWindow";
			_menuItemNewBrowserWindow.ImageIndex = (int)ToolbarIconType.BrowserWindows;
			_menuMgr.AddItem(_menuItemNewBrowserWindow);
			Register(new CommandController(NewBrowserWindowCommand.Instance, _menuItemNewBrowserWindow));
			windowMenu.AddItem(_menuItemNewBrowserWindow);
			
			// New Map Window
			_menuItemNewMapWindow = new TeltaTro.Windows.Framework.MenuItem();
			_menuItemNewMapWindow.Text = "New &Map Window";
			_menuItemNewMapWindow.Shortcut = Shortcut.F3;
			_menuItemNewMapWindow.CategoryIndex = (int) MenuCategoryIndex.Window;
			_menuItemNewMapWindow.ImageIndex = (int) ToolbarIconType.NewMap;
			_menuItemNewMapWindow.Tooltip="New Map Window";
			_menuItemNewMapWindow.ID = "Window.NewMapWindow";
			_menuMgr.AddItem(_menuItemNewMapWindow);
			Register(new CommandController(NewMapWindowCommand.Instance, _menuItemNewMapWindow));
			windowMenu.AddItem(_menuItemNewMapWindow);
			
			// New Layout Window
			_menuItemNewLayoutWindow = new TeltaTro.Windows.Framework.MenuItem();
			_menuItemNewLayoutWindow.Text = "New &Layout Window...";
			_menuItemNewLayoutWindow.Shortcut = Shortcut.F5;
			_menuItemNewLayoutWindow.CategoryIndex = (int) MenuCategoryIndex.Window;
			_menuItemNewLayoutWindow.ImageIndex = (int) ToolbarIconType.NewLayout;
			_menuItemNewLayoutWindow.Tooltip="New Layout Window";
			_menuItemNewLayoutWindow.ID = "Window.NewLayoutWindow";
			_menuMgr.AddItem(_menuItemNewLayoutWindow);
			Register(new CommandController(NewLayoutWindowCommand.Instance, _menuItemNewLayoutWindow));
			windowMenu.AddItem(_menuItemNewLayoutWindow);
			
			TeltaTro.Windows.Framework.MenuItem menuItemRedraw = new TeltaTro.Windows.Framework.MenuItem();
			menuItemRedraw.Text="Re&draw Window";
			menuItemRedraw.ID="Window.Redraw";
			menuItemRedraw.Tooltip="Redraw active window";
			menuItemRedraw.CategoryIndex = (int) MenuCategoryIndex.Window;
			menuItemRedraw.Shortcut = Shortcut.CtrlD;
			_menuMgr.AddItem(menuItemRedraw);
			// Ctrl+D redraws the active window.
			Register(new CommandController(WindowRedrawCommand.Instance, menuItemRedraw));
			windowMenu.AddItem(menuItemRedraw);

			windowMenu.AddSeparator(_menuMgr);

			// Tabbed windows display
			TeltaTro.Windows.Framework.MenuItem menuItemTileTabbed = new TeltaTro.Windows.Framework.MenuItem();
			menuItemTileTabbed.Text="&Tabbed Windows";
			menuItemTileTabbed.Tooltip="Switch between tabbed and traditional document window views";
			menuItemTileTabbed.ID="Window.TabbedMdiView";
			menuItemTileTabbed.CategoryIndex = (int) MenuCategoryIndex.Window;
			_menuMgr.AddItem(menuItemTileTabbed);
			// Tabbed Windows is checkable and driven by TabbedMdiCommand.
			Register(new CheckableCommandController(TabbedMdiCommand.Instance, menuItemTileTabbed));
			windowMenu.AddItem(menuItemTileTabbed);

			windowMenu.AddSeparator(_menuMgr);

			// layout/browser
			TeltaTro.Windows.Framework.MenuItem menuItemWindowCascade = new TeltaTro.Windows.Framework.MenuItem();
			menuItemWindowCascade.Text="&Cascade";
			menuItemWindowCascade.ID="Window.Cascade";
			menuItemWindowCascade.Tooltip="Cascade windows";
			menuItemWindowCascade.CategoryIndex = (int) MenuCategoryIndex.Window;
			_menuMgr.AddItem(menuItemWindowCascade);
			Register(new CommandController(WindowCascadeCommand.Instance, menuItemWindowCascade));
			windowMenu.AddItem(menuItemWindowCascade);

			// layout/browser
			TeltaTro.Windows.Framework.MenuItem menuItemWindowTileH = new TeltaTro.Windows.Framework.MenuItem();
			menuItemWindowTileH.Text="Tile &Horizontally";
			menuItemWindowTileH.ID="Window.TileHorizontally";
			menuItemWindowTileH.Tooltip="Tile windows horizontally";
			menuItemWindowTileH.CategoryIndex = (int) MenuCategoryIndex.Window;
			_menuMgr.AddItem(menuItemWindowTileH);
			Register(new CommandController(WindowTileHCommand.Instance, menuItemWindowTileH));
			windowMenu.AddItem(menuItemWindowTileH);

			// layout/browser
			TeltaTro.Windows.Framework.MenuItem menuItemWindowTileV = new TeltaTro.Windows.Framework.MenuItem();
			menuItemWindowTileV.Text="Tile &Vertically";
			menuItemWindowTileV.ID="Window.TileVertically";
			menuItemWindowTileV.Tooltip="Tile windows vertically";
			menuItemWindowTileV.CategoryIndex = (int) MenuCategoryIndex.Window;
			_menuMgr.AddItem(menuItemWindowTileV);
			Register(new CommandController(WindowTileVCommand.Instance, menuItemWindowTileV));
			windowMenu.AddItem(menuItemWindowTileV);

			// layout/browser
			TeltaTro.Windows.Framework.MenuItem menuItemWindowArrange = new TeltaTro.Windows.Framework.MenuItem();
			menuItemWindowArrange.Text="&Arrange Icons";
			menuItemWindowArrange.ID="Window.ArrangeIcons";
			menuItemWindowArrange.Tooltip="Arrange window icons";
			menuItemWindowArrange.CategoryIndex = (int) MenuCategoryIndex.Window;
			_menuMgr.AddItem(menuItemWindowArrange);
			Register(new CommandController(WindowArrangeIconsCommand.Instance, menuItemWindowArrange));
			windowMenu.AddItem(menuItemWindowArrange);

			windowMenu.AddSeparator(_menuMgr);

			// layout/browser
			// MDI Window Manager
			WindowListMenuItem menuItemWindows = new WindowListMenuItem();
			// The window list entry is added to the manager and the menu without a Register call,
			// unlike the other entries.
			menuItemWindows.Text="Select Window";
			_menuMgr.AddItem(menuItemWindows);			
			windowMenu.AddItem(menuItemWindows);

			#endregion // Window Menu

			#region Help Menu

			// The Help menu's four entries each register a plain CommandController. The last is
			// preceded by a separator.
			Menu menuHelp = new Menu();
			menuHelp.Text="&Help";
			menuHelp.ID = MenuId.Help;
			_menuMgr.AddMenu(menuHelp);
			barMainMenu.AddItem(menuHelp);

			TeltaTro.Windows.Framework.MenuItem menuItemHelpGrandeWebsite = new TeltaTro.Windows.Framework.MenuItem();
			menuItemHelpGrandeWebsite.Text="Grande on the &Web...";
			menuItemHelpGrandeWebsite.ID="Help.GrandeWebsite";
			menuItemHelpGrandeWebsite.Tooltip="Connects to the Grande home page on the World Wide Web.";
			menuItemHelpGrandeWebsite.CategoryIndex = (int) MenuCategoryIndex.Help;
			_menuMgr.AddItem(menuItemHelpGrandeWebsite);
			menuHelp.AddItem(menuItemHelpGrandeWebsite);
			Register(new CommandController(HelpGrandeWebSiteCommand.Instance, menuItemHelpGrandeWebsite));

			TeltaTro.Windows.Framework.MenuItem menuItemHelpEmailFeedback = new TeltaTro.Windows.Framework.MenuItem();
			menuItemHelpEmailFeedback.Text="&E-mail feedback about Grande Preview...";
			menuItemHelpEmailFeedback.ID="Help.EmailFeedback";
			menuItemHelpEmailFeedback.Tooltip="E-mail feedback about Grande Preview.";
			menuItemHelpEmailFeedback.CategoryIndex = (int) MenuCategoryIndex.Help;
			_menuMgr.AddItem(menuItemHelpEmailFeedback);
			menuHelp.AddItem(menuItemHelpEmailFeedback);
			Register(new CommandController(HelpEmailFeedbackCommand.Instance, menuItemHelpEmailFeedback));

			TeltaTro.Windows.Framework.MenuItem menuItemHelpFeedbackSurvey = new TeltaTro.Windows.Framework.MenuItem();
			menuItemHelpFeedbackSurvey.Text="&Take feedback survey...";
			menuItemHelpFeedbackSurvey.ID="Help.FeedbackSurvey";
			menuItemHelpFeedbackSurvey.Tooltip="Take an on-line survey about the Grande Preview feedback process.";
			menuItemHelpFeedbackSurvey.CategoryIndex = (int) MenuCategoryIndex.Help;
			_menuMgr.AddItem(menuItemHelpFeedbackSurvey);
			menuHelp.AddItem(menuItemHelpFeedbackSurvey);
			Register(new CommandController(HelpFeedbackSurveyCommand.Instance, menuItemHelpFeedbackSurvey));
			

			menuHelp.AddSeparator(_menuMgr);

			TeltaTro.Windows.Framework.MenuItem menuItemHelpAbout = new TeltaTro.Windows.Framework.MenuItem();
			menuItemHelpAbout.Text="&About Grande Preview";
			menuItemHelpAbout.ID="Help.About";
			menuItemHelpAbout.Tooltip="Display information about GrandePreview";
			menuItemHelpAbout.CategoryIndex = (int) MenuCategoryIndex.Help;
    		_menuMgr.AddItem(menuItemHelpAbout);
			menuHelp.AddItem(menuItemHelpAbout);
			Register(new CommandController(HelpAboutCommand.Instance, menuItemHelpAbout));

			#endregion
			
			#region Context Menus

			// ==================================================
			// MAP VIEWER Context menu
			// ==================================================
            PopupMenu mapContextMenu = new PopupMenu((Form)ApplicationForm);
			// The map context popup is stored in MapViewController's static DefaultPopupMenu. It
			// reuses four Map menu items.
			MapViewController.DefaultPopupMenu = mapContextMenu;
			mapContextMenu.ID = "MapContext";
			mapContextMenu.AddItem(_menuItemMapPreviousView);
			mapContextMenu.AddItem(_menuItemMapNextView);
			mapContextMenu.AddItem(menuItemMapViewEntireLayer);
			mapContextMenu.AddItem(_menuItemMapChangeView);

			#endregion

			#region Build ToolBar

			// Standard toolbar
			_barStandard = new Bar();
			// The standard toolbar is only named here. Its buttons are added later, after the bars
			// are locked.
			_barStandard.Name = "Standard Toolbar";

			_separator1 = new MenuSeparator();	// Separator 1
			_separator3 = new MenuSeparator();	// Separator 3
			_separator4 = new MenuSeparator();	// Separator 4
			_separator6 = new MenuSeparator();	// Separator 6
			Bar barSelect = new Bar();
			barSelect.Name = "Selection Tools";

			// Select Point tool
			_toolSelect = new TeltaTro.Windows.Framework.MenuItem();
			// The literal 8 is the Tools category, the ninth one added. The drawing helpers reach
			// the same category through MenuCategoryIndex.Tools.
			_toolSelect.CategoryIndex = 8;
			_toolSelect.ToolName = "Select";
			_toolSelect.ImageIndex = _tbSelectIconsIndex;
			_toolSelect.Text = "&Select tool";
			_toolSelect.Tooltip = "Select features on map";
			_toolSelect.ID = "Tools.Select";
			// The four shape-based select tools set GroupNumber to 1. Clear and Invert Selections
			// leave it at the item's default.
			_toolSelect.GroupNumber = 1;
			_menuMgr.AddItem(_toolSelect);
			Register(new CommandController(SelectToolCommand.Instance, _toolSelect));

			// RadiusSelect tool
			_toolRadius = new TeltaTro.Windows.Framework.MenuItem();
			_toolRadius.CategoryIndex = 8;
			_toolRadius.ToolName = "SelectRadius";
			_toolRadius.ImageIndex = _tbSelectIconsIndex+1;
			_toolRadius.Text = "Select within &Radius";
			_toolRadius.Tooltip = "Select features within a Radius";
			_toolRadius.ID = "Tools.SelectRadius";
			_toolRadius.GroupNumber=1;
			_menuMgr.AddItem(_toolRadius);
			Register(new CommandController(SelectRadiusToolCommand.Instance, _toolRadius));

			// RectSelectTool tool
			_toolRectangle = new TeltaTro.Windows.Framework.MenuItem();
			_toolRectangle.CategoryIndex = 8;
			_toolRectangle.ToolName = "SelectRect";
			_toolRectangle.ImageIndex = _tbSelectIconsIndex+2;
			_toolRectangle.Text = "Select within &Rectangle";
			_toolRectangle.Tooltip = "Select features within a Rectangle";
			_toolRectangle.ID = "Tools.SelectRectangle";
			_toolRectangle.GroupNumber = 1;
			_menuMgr.AddItem(_toolRectangle);
			Register(new CommandController(SelectRectToolCommand.Instance, _toolRectangle));

			// PolygonSelect tool
			_toolPolygon = new TeltaTro.Windows.Framework.MenuItem();
			_toolPolygon.CategoryIndex = 8;
			_toolPolygon.ToolName = "SelectPolygon";
			_toolPolygon.ImageIndex = _tbSelectIconsIndex+3;
			_toolPolygon.Text = "Select within &Polygon";
			_toolPolygon.Tooltip = "Select features within a Polygon";
			_toolPolygon.ID = "Tools.SelectPolygon";
			_toolPolygon.GroupNumber = 1;
			_menuMgr.AddItem(_toolPolygon);
			Register(new CommandController(SelectPolygonToolCommand.Instance, _toolPolygon));

			// Clear selections
			_toolClearSelections = new TeltaTro.Windows.Framework.MenuItem();
			_toolClearSelections.CategoryIndex = 8;
			_toolClearSelections.ToolName = "ClearSelections";
			_toolClearSelections.ImageIndex = _tbSelectIconsIndex+4;
			_toolClearSelections.Text = "Clear Selections";
			_toolClearSelections.Tooltip = "Clear all existing selections";
			_toolClearSelections.ID = "Tools.ClearSelections";
			_menuMgr.AddItem(_toolClearSelections);
			Register(new CommandController(ClearSelectionsCommand.Instance, _toolClearSelections));

			// Inverts selections
			_toolInvertSelections = new TeltaTro.Windows.Framework.MenuItem();
			_toolInvertSelections.CategoryIndex = 8;
			_toolInvertSelections.ToolName = "InvertSelections";
			_toolInvertSelections.ImageIndex = _tbSelectIconsIndex+5;
			_toolInvertSelections.Text = "Invert Selections";
			_toolInvertSelections.Tooltip = "Invert all existing selections";
			_toolInvertSelections.ID = "Tools.InvertSelections";
			_menuMgr.AddItem(_toolInvertSelections);
			Register(new CommandController(InvertSelectionsCommand.Instance, _toolInvertSelections));
			
			// The order of AddRange is the button order on the Selection Tools bar.
			barSelect.AddRange(
				_toolSelect,
				_toolRadius,
				_toolRectangle,
				_toolPolygon,
				_toolClearSelections,
				_toolInvertSelections);

			Bar barDraw = new Bar();
			barDraw.Name = "Drawing";

			// Add Rect Node tool
			_toolAddRect=MakeNewToolbarItem(
				(int)MenuCategoryIndex.Tools,
				"Tools.AddRectangle",
				1,
				"AddRectangle",
				this._tbDrawIconsIndex + 6,
				"Add a rectangle",
				"Add a rectangle",
				AddRectangleToolCommand.Instance);

			// Add Ellipse Node tool
			_toolAddEllipse=MakeNewToolbarItem(
				(int)MenuCategoryIndex.Tools,
				"Tools.AddCircle",
				1,
				"AddCircle",
				this._tbDrawIconsIndex + 5,
				"Add an ellipse",
				"Add an ellipse",
				AddEllipseToolCommand.Instance);

			// Add Region Node tool
			_toolAddRegion=MakeNewToolbarItem(
				(int)MenuCategoryIndex.Tools,
				"Tools.AddPolygon",
				1,
				"AddPolygon",
				this._tbDrawIconsIndex + 4,
				"Add a region",
				"Add a region",
				AddPolygonToolCommand.Instance);

			// Add Polyline Node tool
			_toolAddPolyline=MakeNewToolbarItem(
				(int)MenuCategoryIndex.Tools,
				"Tools.AddPolyline",
				1,
				"AddPolyline",
				this._tbDrawIconsIndex + 3,
				"Add a polyline",
				"Add a polyline",
				AddPolylineToolCommand.Instance);

			// Add Point Node tool
			_toolAddPoint=MakeNewToolbarItem(
				(int)MenuCategoryIndex.Tools,
				"Tools.AddPoint",
				1,
				"AddPoint",
				this._tbDrawIconsIndex,
				"Add a point",
				"Add a point",
				AddPointToolCommand.Instance);

			// Add Line Node tool
			_toolAddLine=MakeNewToolbarItem(
				(int)MenuCategoryIndex.Tools,
				"Tools.AddLine",
				1,
				"AddLine",
				this._tbDrawIconsIndex + 1,
				"Add a line",
				"Add a line",
				AddLineToolCommand.Instance);

			// Set Point Style tool
			_menuItemSetStyleSymbol=MakeNewToolbarItem(
				(int)MenuCategoryIndex.Tools,
				"Tools.SymbolStyle", 
				0,
				"SymbolStyle",
				this._tbDrawIconsIndex + 9,
				"Symbol Style", 
				"Symbol Style", 
				SetPointStyleCommand.Instance);
			// StatusBarText and Shortcut are set after the helper has already added and registered
			// the item.
			_menuItemSetStyleSymbol.StatusBarText="Sets the style of selected points in the layout";
			_menuItemSetStyleSymbol.Shortcut = Shortcut.AltF8;
			
			// Set Line Style tool
			_menuItemSetStyleLine=MakeNewToolbarItem(
				(int)MenuCategoryIndex.Tools,
				"Tools.LineStyle", 
				0,
				"LineStyle",
				this._tbDrawIconsIndex + 10,
				"Line Style", 
				"Line Style", 
				SetLineStyleCommand.Instance);
			_menuItemSetStyleLine.StatusBarText="Sets the style of selected lines in the layout";
			_menuItemSetStyleLine.Shortcut = Shortcut.ShiftF8;

			// Set Area Style tool
			_menuItemSetStyleArea=MakeNewToolbarItem(
				(int)MenuCategoryIndex.Tools,
				"Tools.AreaStyle", 
				0,
				"AreaStyle",
				this._tbDrawIconsIndex + 11,
				"Area Style", 
				"Area Style", 
				SetAreaStyleCommand.Instance);
			// SetAreaStyleCommand also backs the Border entry of the placeholder context menu, so
			// both items run the same command.
			_menuItemSetStyleArea.StatusBarText="Sets the style of selected regions, rectangles and ellipses in the layout";
			_menuItemSetStyleArea.Shortcut = Shortcut.CtrlF8;

			// Set Text Style tool
			_menuItemSetStyleText=MakeNewToolbarItem(
				(int)MenuCategoryIndex.Tools, 
				"Tools.TextStyle", 
				0,
				"TextStyle",
				this._tbDrawIconsIndex + 12,
				"Text Style", 
				"Text Style", 
				SetTextStyleCommand.Instance);
			_menuItemSetStyleText.StatusBarText="Sets the style of selected text in the layout";
			_menuItemSetStyleText.Shortcut = Shortcut.F8;

			// The drawing bar shows the shape tools in a different order from the one they were
			// built in. The style items are not placed here; they go on the Layout bar.
			barDraw.AddRange(
				// Add point object
				_toolAddPoint,

				// Add line object
				_toolAddLine,

				// Add Polyline object
				_toolAddPolyline,

				// Add region object
				_toolAddRegion,

				// Add ellipse object
				_toolAddEllipse,

				// Add rectangle object
				_toolAddRect);
				
			// End add feature
			Bar barNavigate = new Bar();
			// The navigation bar mixes tool items, the Map menu's previous and next view items,
			// and the View menu's Layer Control item.
			barNavigate.Name = "Navigation Tools";
			
			// Zoom In tool
			_toolZoomIn = new TeltaTro.Windows.Framework.MenuItem();
			_toolZoomIn.CategoryIndex = 8;
			_toolZoomIn.ToolName = "ZoomIn";
			// The zoom in, zoom out and pan icons are navigation offsets 0, 1 and 2, positions 17
			// to 19.
			_toolZoomIn.ImageIndex = this._tbNavigateIconsIndex;
			_toolZoomIn.Text = "Zoom &In tool";
			_toolZoomIn.Tooltip = "Zoom In";
			_toolZoomIn.ID="Tools.ZoomIn";
			_toolZoomIn.StatusBarText = "Display a closer view of a map or layout.";
			_toolZoomIn.GroupNumber=1;
			_menuMgr.AddItem(_toolZoomIn);
			Register(new CommandController(ZoomInToolCommand.Instance, _toolZoomIn));
			
			// Zoom Out tool
			_toolZoomOut = new TeltaTro.Windows.Framework.MenuItem();
			_toolZoomOut.CategoryIndex = 8;
			_toolZoomOut.ToolName = "ZoomOut";
			_toolZoomOut.ImageIndex = this._tbNavigateIconsIndex + 1;
			_toolZoomOut.Text = "Zoom &Out tool";
			_toolZoomOut.StatusBarText="Display a wider view of a map or layout.";
			_toolZoomOut.Tooltip = "Zoom Out";
			_toolZoomOut.ID = "Tools.ZoomOut";
			_toolZoomOut.GroupNumber=1;
			_menuMgr.AddItem(_toolZoomOut);
			Register(new CommandController(ZoomOutToolCommand.Instance, _toolZoomOut));
			
			// Pan tool
			_toolPan = new TeltaTro.Windows.Framework.MenuItem();
			_toolPan.CategoryIndex = 8;
			_toolPan.ToolName = "Pan";
			_toolPan.ImageIndex = this._tbNavigateIconsIndex + 2;
			_toolPan.Text = "&Pan tool";
			_toolPan.Tooltip = "Pan the map";
			_toolPan.StatusBarText="Reposition a map or layout within its window.";
			_toolPan.ID = "Tools.Pan";
			_toolPan.GroupNumber=1;
			_menuMgr.AddItem(_toolPan);
			Register(new CommandController(PanToolCommand.Instance, _toolPan));

			// Change View Tool
			TeltaTro.Windows.Framework.MenuItem menuItemChangeViewTool = MakeNewToolbarItem(
				(int) MenuCategoryIndex.Map,
				"Map.ChangeView",
				1,
				"ChangeView",
				this._tbNavigateIconsIndex + 5,
				"Change View",
				"Change Map View",
				MapChangeViewCommand.Instance);
			// This toolbar copy of Change View is filed under Map, gets ToolName "ChangeView" and
			// group 1, and then a status text matching the menu item's.
			menuItemChangeViewTool.StatusBarText="Change the view of the active map";

			// Label tool
			TeltaTro.Windows.Framework.MenuItem menuItemLabelTool = new TeltaTro.Windows.Framework.MenuItem();
			menuItemLabelTool.Text = "Label";
			menuItemLabelTool.CategoryIndex = 8;
			// The label tool uses draw offset 7, position 30.
			menuItemLabelTool.ImageIndex = this._tbDrawIconsIndex + 7;
			menuItemLabelTool.Tooltip = "Label";
			menuItemLabelTool.ToolName = "Label"; // toolbar button attribute
			menuItemLabelTool.ID="Tools.Label";
			menuItemLabelTool.GroupNumber=1;
			_menuMgr.AddItem(menuItemLabelTool);
			Register(new CommandController(LabelToolCommand.Instance, menuItemLabelTool));
			
			barNavigate.AddRange(
				_toolZoomIn, 
				_toolZoomOut, 
				_toolPan, 
				menuItemChangeViewTool,
				_separator3,	// Separator 3
				_menuItemMapPreviousView,
				_menuItemMapNextView,
				_separator4,	// Separator 4
				menuItemLabelTool,
				menuItemLayerControl);

			// End navigate
			Bar barBrowseMap = new Bar();
			// The Browser toolbar reuses the sort and display-with-conditions items, split by
			// separator 1.
			barBrowseMap.Name = "Browser";
			barBrowseMap.AddItem(menuItemSortAsc);
			barBrowseMap.AddItem(menuItemSortDsc);
			barBrowseMap.AddItem(_separator1);	// Separator 1
			barBrowseMap.AddItem(menuItemShowFilterCondition);

			// Layout Toolbar
			Bar barLayout = new Bar();
			// Layout element tools use layout offsets 0, 1, 19, 20 and 22. The bar is docked on
			// the right further down.
			barLayout.Name = "Layout";
			// Add Layout Frame Tool
			_toolAddLayoutFrame=MakeNewToolbarItem(
				(int)MenuCategoryIndex.Tools,
				"Tools.AddLayoutFrame",
				1,
				"AddLayoutFrame",
				this._tbLayoutIconsIndex,
				"Add a layout frame",
				"Add a layout frame",
				AddLayoutFrameToolCommand.Instance);
			
			// Add Text Node tool
			_toolAddText=MakeNewToolbarItem(
				(int)MenuCategoryIndex.Tools,
				"Tools.EditText",
				1,
				"AddText",
				this._tbLayoutIconsIndex+1,
				"Add or edit a text feature",
				"Add or edit a text feature",
				EditTextToolCommand.Instance);

			// Add North Arrow Node tool
			_toolAddNorthArrow=MakeNewToolbarItem(
				(int)MenuCategoryIndex.Tools,
				"Tools.AddNorthArrow",
				1,
				"AddNorthArrow",
				this._tbLayoutIconsIndex + 19,
				"Add a north arrow",
				"Add a north arrow for the closest map",
				AddNorthArrowToolCommand.Instance);

			// Add Scale Bar Node tool
			_toolAddScaleBar=MakeNewToolbarItem(
				(int)MenuCategoryIndex.Tools,
				"Tools.AddScaleBar",
				1,
				"AddScaleBar",
				this._tbLayoutIconsIndex + 20,
				"Add a scale bar",
				"Add a scale bar for the closest map",
				ScaleBarToolCommand.Instance);

			// Add Replaceable Text Node tool
			_toolAddReplaceableText=MakeNewToolbarItem(
				(int)MenuCategoryIndex.Tools,
				"Tools.ReplaceableText",
				1,
				"ReplaceableText",
				this._tbLayoutIconsIndex + 22,
				"Add or edit replaceable text",
				"Add or edit a replaceable text feature",
				ReplaceableTextToolCommand.Instance);

			// The Layout bar order is: element tools, separator, template and ordering toggles,
			// separator, self-alignment, separator, page-alignment, separator 6, then the four
			// style items.
			barLayout.AddRange(
				_toolAddLayoutFrame,
				_toolAddText,
				_toolAddReplaceableText,
				_toolAddNorthArrow,
				_toolAddScaleBar,
				new MenuSeparator(),	// Separator
				_menuItemLayoutToggleTemplateMode,
				_menuItemLayoutBringToFront,
				_menuItemLayoutSendToBack,
				_menuItemLayoutToggleRulers,
				new MenuSeparator(),	// Separator
				_menuItemLayoutAlignFeaturesLeftSelf,
				_menuItemLayoutAlignFeaturesHorizontalCenterSelf,
				_menuItemLayoutAlignFeaturesRightSelf,
				_menuItemLayoutAlignFeaturesTopSelf,
				_menuItemLayoutAlignFeaturesVerticalCenterSelf,
				_menuItemLayoutAlignFeaturesBottomSelf,
				new MenuSeparator(),	// Separator
				_menuItemLayoutAlignFeaturesLeftLayout,
				_menuItemLayoutAlignFeaturesHorizontalCenterLayout,
				_menuItemLayoutAlignFeaturesRightLayout,
				_menuItemLayoutAlignFeaturesTopLayout,
				_menuItemLayoutAlignFeaturesVerticalCenterLayout,
				_menuItemLayoutAlignFeaturesBottomLayout,
				_separator6,	// Separator 6
				_menuItemSetStyleSymbol,
				_menuItemSetStyleLine,
				_menuItemSetStyleArea,
				_menuItemSetStyleText);

			// Add Bars to manager

			// Locking the bars while they are added speeds up creating toolbars dynamically.
			((MenuManager)_menuMgr).LockBars();

			// The main menu bar is the first bar added while locked, ahead of all toolbars.
			_menuMgr.AddBar(barMainMenu);

			// The standard bar is made only of items already built for the File, Window and Edit
			// menus, with new separators between groups.
			_barStandard.AddRange(
				_menuItemFileOpen,
				_menuItemSaveWorkspaceAs,
				_menuItemCloseAll,
				_menuItemPrintPreview,
				_menuItemPrint,
				new MenuSeparator(),	// Separator
				_menuItemNewBrowserWindow,
				_menuItemNewMapWindow,
				_menuItemNewLayoutWindow,
				new MenuSeparator(),	// Separator
				_menuItemUndo,
				_menuItemRedo);

			// Bars are added in this order: standard, navigation, selection, browser, drawing,
			// layout.
			_menuMgr.AddBar(_barStandard);
			_menuMgr.AddBar(barNavigate);
			_menuMgr.AddBar(barSelect);
			_menuMgr.AddBar(barBrowseMap);
			_menuMgr.AddBar(barDraw);
			_menuMgr.AddBar(barLayout);

			// The Layout bar's dock state is set while the bars are still locked, before
			// UnlockBars.
			barLayout.DockState=DockStyle.Right;

			((MenuManager)_menuMgr).UnlockBars();

			#endregion

			// Set the where the doc menu item should be
			_menuMgr.DocumentFormMenuPosition = barMainMenu.IndexOf(windowMenu) - 1;

			// Worked number: Window is at index 6 on the main menu bar, so the position stored
			// just above is 5. Clearing the flag here is undone by the constructor, which sets it
			// to true and the position to 2 after this method returns.
			MenuManager.AllowDocumentFormMenuPosition = false;	// once it's populated

			// Default item
			_toolSelect.Checked = true;

            ApplicationForm.Load += new EventHandler(AppForm_Load);
        }

        void AppForm_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Replace original graticule GUI with 
        /// a new GUI to support graticule on map.
        /// </summary>
        private void ReplaceGraticuleGUI() 
        {
            
            // Swaps the layer control's built-in graticule entry for a new one whose click runs
            // MapGridLayerCommand. The new entry goes into the Map menu list, the Map add list and
            // the FeatureLayer add list.
            LayerControl lc = this.LayerControlForm.LayerControl;

            SfMenuItem addRasterImageMenuItem = null; // this layer control has no Add Raster Image entry
            // The built-in entry's Text is read on the next statement, so GetMenuItem must return
            // an item here.
            SfMenuItem autoLayersMenuItem = lc.GetMenuItem(LayerControl.LayerControlMenuItem.InsertGraticuleLayer);
            int autoLayersMenuItemIndex = -1;

            // Uses the ToolStripMenuItem constructor taking text, image and click handler. It
            // copies the built-in label, has no image, and routes clicks to
            // MenuItemInsertGraticule.
            _mnuAddGraticuleLayer = new SfMenuItem(
                autoLayersMenuItem.Text, null, new EventHandler(MenuItemInsertGraticule));
                
            // The new entry goes right after the anchor entry if IndexOf finds it. Otherwise it
            // goes before the last entry: with five entries it lands at index 4, and the old last
            // entry moves to 5. That fallback needs the list to have at least one entry.
            IList ilist = (IList)lc.GetLayerTypeMenuItems(typeof(TeltaTro.Mapping.Map));
            autoLayersMenuItemIndex = ilist.IndexOf(addRasterImageMenuItem);
            if (autoLayersMenuItemIndex != -1)
            {
                ilist.Insert(autoLayersMenuItemIndex + 1, _mnuAddGraticuleLayer);
            }
            else
            {
                ilist.Insert(ilist.Count - 1, _mnuAddGraticuleLayer);
            }

            // The built-in entry is removed only if the list still holds it, so a list without it
            // is left as it is.
            if (autoLayersMenuItem != null &&
                ilist.IndexOf(autoLayersMenuItem) != -1)
            {
                ilist.Remove(autoLayersMenuItem);
            }

            
            // The Map add-menu list goes through the same insert-then-remove steps as the Map menu
            // list above.
            ilist = (IList)lc.GetLayerTypeAddMenuItems(typeof(TeltaTro.Mapping.Map));
            autoLayersMenuItemIndex = ilist.IndexOf(addRasterImageMenuItem);
            if (autoLayersMenuItemIndex != -1)
            {
                ilist.Insert(autoLayersMenuItemIndex + 1, _mnuAddGraticuleLayer);
            }
            else
            {
                ilist.Insert(ilist.Count - 1, _mnuAddGraticuleLayer);
            }

            if (autoLayersMenuItem != null &&
                ilist.IndexOf(autoLayersMenuItem) != -1)
            {
                ilist.Remove(autoLayersMenuItem);
            }


            // The FeatureLayer add list only gets the insertion. There is no removal step for it.
            // The same ToolStripMenuItem object is inserted into all three lists.
            ilist = (IList)lc.GetLayerTypeAddMenuItems(typeof(TeltaTro.Mapping.FeatureLayer));
            autoLayersMenuItemIndex = ilist.IndexOf(addRasterImageMenuItem);
            if (autoLayersMenuItemIndex != -1)
            {
                ilist.Insert(autoLayersMenuItemIndex + 1, _mnuAddGraticuleLayer);
            }
            else
            {
                ilist.Insert(ilist.Count - 1, _mnuAddGraticuleLayer);
            }
        }

        /// <summary>
        /// Holds the replacement graticule entry. It is assigned only in ReplaceGraticuleGUI.
        /// </summary>
        private SfMenuItem _mnuAddGraticuleLayer; 

        /// <summary>
        /// A new menu item event for menu added by grande.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItemInsertGraticule(object sender, EventArgs e) 
        {
            // The sender and event arguments are ignored. The shared command singleton is executed
            // directly, without going through a controller.
            CommandBase cmd = MapGridLayerCommand.Instance;
            cmd.Execute();
        }

		/// <summary>
		/// Windows Forms needs a single-threaded apartment on the UI thread for the clipboard, drag
		/// and drop and common dialogs, all of which this application's menus reach.
		/// </summary>
		[STAThread]
		private static void Main()
		{
			try
			{
				// All window, menu and toolbar setup happens in the constructor. A
				// LicenseException thrown during construction or during Start ends up in the catch
				// below.
				GrandePreviewApplication gpa = new GrandePreviewApplication();
				gpa.Start();
				// Dispose is reached only after Start returns normally.
				gpa.Dispose();
			}
			catch (LicenseException)
			{
				// this will not be localized because the resource is not available
				string message = new ResourceManager("TeltaTro.GrandePreview.GrandeStrings", System.Reflection.Assembly.GetExecutingAssembly()).GetString("LicensingError", System.Globalization.CultureInfo.CurrentCulture);
				TeltaTro.Windows.MessageBox msgBox = new TeltaTro.Windows.MessageBox();
				// Show is called on the type, so the caption is set on the static property first.
				// The message comes from the LicensingError entry of the GrandeStrings resources
				// for the current culture.
				TeltaTro.Windows.MessageBox.Caption = "Grande Preview";
				TeltaTro.Windows.MessageBox.Show(message, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
			}
		}
	}
}
