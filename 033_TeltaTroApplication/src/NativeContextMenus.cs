/*
 * Builds the application's WPF context menus and the two floating mini toolbars that open beside
 * them. InitializeContextMenus reads menu definitions from an XML resource file, turns each one
 * named after a ContextMenuId into a ContextMenu with shared command bindings, and stores it in a
 * dictionary that GetContextMenu and SetContextMenu read and replace. The map and layout mini
 * toolbars are created once and opened from the ContextMenuOpening handlers of the mapper or
 * layout menus, and closing the toolbar also closes its open menu. A customization serializer
 * raises events that rebuild the toolbar contents and the sorted list of map customization names
 * that RotateMapperMiniToolbar cycles through.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using System.Xml;
using System.Xml.Serialization;
using TeltaTro;
using TeltaTro.Application.Properties;
using TeltaTro.Commands;
using TeltaTro.Controls;
using TeltaTro.MelsaNex.Controls.Layout;
using TeltaTro.MelsaNex.Interop;
using TeltaTro.Types;
using MICore;
using galnebex;
using Syncfusion.Windows.Shared;
using Syncfusion.Windows.Tools.Controls;

namespace TeltaTro.Application
{
    /// <summary>
    /// Dispose only detaches the two serializer event handlers, so until it is called the
    /// serializer returned by Instance() keeps a reference to this object through those handlers.
    /// </summary>
    class NativeContextMenus : INativeContextMenus, IDisposable
    {
        /// <summary>
        /// Menu definitions deserialized from the resource file; stays null until a load succeeds,
        /// and once set it is reused by later InitializeContextMenus calls instead of re-reading
        /// the file.
        /// </summary>
        private IReadOnlyList<TeltaTroProContextMenu> _defaultContextMenu;
        private MiniToolbar _mapperMiniToolBar;        // Syncfusion mini toolbar
        private MiniToolbar _layoutMiniToolbar;        // Syncfusion mini toolbar for layout
        private readonly ITeltaTroApplication _application;
        private MiniToolbarCustomizationSerializer _minitoolbarItemCustomizationSerializer;
        /// <summary>
        /// Running counter used to build Separator_ and MenuItem_ control names; it is static, so
        /// every instance shares it, and it is reset to zero at the start of each
        /// InitializeContextMenus.
        /// </summary>
        static int _index;
        //For validating mapper menu item customization
        private static string[] _mapminicustomizations;

        /// <summary>
        /// Gap between a mini toolbar and its context menu; the sign follows placement, +10 when
        /// the toolbar sits below the menu and -10 when it sits above.
        /// </summary>
        private const double ToolbarVerticalOffset = 10.0;
        /// <summary>
        /// Limit on the mouse's vertical distance from the context menu's origin, used to choose
        /// whether the toolbar goes below or above the menu.
        /// </summary>
        private const double ContextMenuMouseDelta = 5.0;

        /// <summary>
        /// Guards Dispose(bool) so the handlers are detached at most once.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// Null until InitializeMapperMiniToolBar succeeds, and set back to null if that setup
        /// throws.
        /// </summary>
        public Popup MapMiniToolBar => _mapperMiniToolBar;

        /// <summary>
        /// Null until InitializeLayoutMiniToolBar succeeds, and set back to null if that setup
        /// throws.
        /// </summary>
        public Popup LayoutMiniToolBar => _layoutMiniToolbar;

        /// <summary>
        /// Menus keyed by id; filled by InitializeContextMenus and SetContextMenu, and read through
        /// GetContextMenu, which returns null for a missing id.
        /// </summary>
        private readonly Dictionary<ContextMenuId, ContextMenu> _windowContextMenu = new Dictionary<ContextMenuId, ContextMenu>();

        public NativeContextMenus(ITeltaTroApplication application)
        {
            // When Instance() returns null, no customization events are wired and the list of map
            // customization names is not built.
            _minitoolbarItemCustomizationSerializer = MiniToolbarCustomizationSerializer.Instance();
            if (_minitoolbarItemCustomizationSerializer != null)
            {
                _minitoolbarItemCustomizationSerializer.StateChanged += MinitoolbarCustomizationSerializer_StateChanged;
                _minitoolbarItemCustomizationSerializer.CustomizationUpdated += MinitoolbarItemCustomizationSerializer_CustomizationUpdated;
                // Builds the sorted name list with the system default first and moves the shared
                // rotation index to the applied customization.
                _mapminicustomizations = GetMapMiniToolbarNames();
            }
            _application = application;
        }

        public void InitializeContextMenus()
        {
            // Names restart from 0 on each rebuild, so a rebuilt menu gets the same generated
            // names as before.
            _index = 0; //resetting menu index
            //Remove existing context menus and default
            var menu = GetContextMenu(ContextMenuId.MapperContextMenu);
                if(menu != null)
                {
                    menu.ContextMenuOpening -= MapperContextMenu_ContextMenuOpening;
                    menu.Closed -= MapperContextMenu_Closed;
                }
                // All menus are dropped here even if the reload below fails, in which case
                // GetContextMenu returns null for every id.
                _windowContextMenu.Clear();
            try
            {
                // The file is parsed only on the first successful call; later calls rebuild new
                // controls from the cached definitions.
                if (_defaultContextMenu == null)
                {
                    List<TeltaTroProContextMenu> miProContextMenus = null;
                    // Path.GetFullPath resolves a relative DynamicResourceFile path against the
                    // current directory.
                    using (var reader = new XmlTextReader(Path.GetFullPath(TeltaTroInternal.DynamicResourceFile)))
                    {
                        try
                        {
                            // Moves to the first ArrayOfTeltaTroProContextMenu element below the
                            // current position; if there is none the list stays null and no menus
                            // are built.
                            if (reader.ReadToDescendant("ArrayOfTeltaTroProContextMenu"))
                            {
                                var deserializer = new XmlSerializer(typeof(List<TeltaTroProContextMenu>));
                                // ReadSubtree limits the serializer to that one element, so the
                                // rest of the resource file is not read.
                                miProContextMenus = (List<TeltaTroProContextMenu>)deserializer.Deserialize(reader.ReadSubtree());
                            }
                        }
                        catch(Exception ex)
                        {
                            // A parse error shows the InitFailed message and leaves the
                            // definitions null, so the next call tries the file again.
                            miProContextMenus = null;
                            MessageBox.Show(String.Format(Resources.Error_ContextMenu_InitFailed,ex.Message));
                        }
                    }

                    if (miProContextMenus != null)
                    {
                        _defaultContextMenu = miProContextMenus.AsReadOnly();
                    }
                }
            }
            catch(Exception exc)
            {
                // Catches failures outside the inner block, such as the file failing to open.
                MessageBox.Show(String.Format(Resources.Error_ContextMenu_InitFailed, exc.Message));
            }

            if (_defaultContextMenu != null)
            {
                try
                {
                    // One set of command bindings is created here and added to every menu built
                    // below.
                    var commandBindings = _application.InitializeCommandBindings(null, null);

                    foreach (var contextMenu in _defaultContextMenu)
                    {
                        // Definitions whose Name does not parse as a ContextMenuId are skipped
                        // without a message; Enum.TryParse also accepts numeric strings.
                        if (Enum.TryParse(contextMenu.Name, out ContextMenuId contextId))
                        {
                            var menuItems = contextMenu.MenuItems;
                            if (menuItems != null)
                            {
                                var advertisedContextMenu = new ContextMenu
                                {
                                    Name = contextId.ToString()
                                };
                                // The automation id matches the menu name, so UI automation tools
                                // can locate each menu by its id.
                                advertisedContextMenu.SetValue(System.Windows.Automation.AutomationProperties.AutomationIdProperty, contextId.ToString());
                                advertisedContextMenu.CommandBindings.AddRange(commandBindings);
                                advertisedContextMenu.Items.AddRange(CreateContextMenu(menuItems));
                                // The id stored in Tag is what BrowserContextMenu_Closed unboxes
                                // and checks before acting.
                                advertisedContextMenu.Tag = contextId;
                                if (contextId == ContextMenuId.BrowserContextMenu)
                                {
                                    advertisedContextMenu.Closed += BrowserContextMenu_Closed;
                                }

                                // Dictionary.Add throws on a second definition with the same id,
                                // which lands in the catch below and discards every menu.
                                _windowContextMenu.Add(contextId, advertisedContextMenu);
                            }
                        }
                    }

                    // The layout view reads its menus from these static properties; an id that was
                    // not built stores null.
                    LayoutContextMenus.CanvasContextMenu = GetContextMenu(ContextMenuId.LayoutCanvasContextMenu);
                    LayoutContextMenus.FrameContextMenu = GetContextMenu(ContextMenuId.LayoutFrameContextMenu);
                    LayoutContextMenus.ThumbnailContextMenu = GetContextMenu(ContextMenuId.LayoutThumbnailContextMenu);
                }
                catch
                {
                    // Any failure while building discards all menus and the cached definitions, so
                    // the next call re-reads the file; the mini toolbars are not set up in that
                    // case.
                    _windowContextMenu.Clear();
                    _defaultContextMenu = null;
                    return;
                }

                try
                {
                    // Each toolbar setup is wrapped on its own, so a failure in one leaves the
                    // menus and the other toolbar usable; a failed toolbar is set to null, which
                    // the handlers test before using it.
                    InitializeMapperMiniToolBar();
                }
                catch
                {
                    _mapperMiniToolBar = null;
                }

                try
                {
                    InitializeLayoutMiniToolBar();
                }
                catch
                { 
                    _layoutMiniToolbar = null;
                }
            }
        }

        private void BrowserContextMenu_Closed(object sender, RoutedEventArgs e)
        {
            var ctxMenu = sender as ContextMenu;
            // The cast unboxes the Tag set in InitializeContextMenus; the core's browser
            // controller variables are reset each time that menu closes.
            if (ctxMenu != null && (ContextMenuId)ctxMenu.Tag == ContextMenuId.BrowserContextMenu)
            {
                MICore.Instance.CoreController.ResetBrowserControllerVariables();
            }
        }
        #region Minitoolbars

        /// <summary>
        /// Hooks the mapper context menu's opening and closing events on every call, but builds the
        /// toolbar only while none exists; the toolbar holds one MapperMiniToolbarLayout with a
        /// binding for every command of each enum in TeltaTroApplication._sMapBasicCommandList.
        /// </summary>
        private void InitializeMapperMiniToolBar()
        {
            var mapCtxMenu = GetContextMenu(ContextMenuId.MapperContextMenu);
            if (mapCtxMenu != null)
            {
                // These subscriptions are added on each call, which is why InitializeContextMenus
                // and SetContextMenu remove them from a menu before it is replaced.
                mapCtxMenu.ContextMenuOpening += MapperContextMenu_ContextMenuOpening;
                mapCtxMenu.Closed += MapperContextMenu_Closed;
            }

            if (_mapperMiniToolBar == null)
            {
                // The layout copies the mapper menu's background so the toolbar matches the menu.
                var mapperMiniToolbarLayout = new MapperMiniToolbarLayout {Background = mapCtxMenu.Background};
                foreach (var commandType in TeltaTroApplication._sMapBasicCommandList)
                {
                    foreach (var item in Enum.GetValues(commandType))
                    {
                        // GetCommand can return null for enum values with no command; those values
                        // get no binding.
                        TeltaTroCommand cmd = ((Enum) item).GetCommand();
                        if (cmd != null)
                        {
                            //For enabling the disabled items
                            mapperMiniToolbarLayout.CommandBindings.Add(new CommandBinding(cmd,
                                MapperMiniToolBarCommandBinding_OnExecuted,
                                MapperMiniToolBarCommandBinding_OnCanExecute));
                        }
                    }
                }

                // Tag = true is unboxed as a bool in MapperContextMenu_ContextMenuOpening; a false
                // value there stops the toolbar from opening with the menu.
                _mapperMiniToolBar = new MiniToolbar
                {
                    Placement = PlacementMode.RelativePoint,
                    Tag = true,
                    Name = "MapMiniToolbar"
                };

                // Opened corrects placement against the mouse position, and Closed also closes the
                // mapper menu.
                _mapperMiniToolBar.Opened += _mapperMiniToolBar_Opened;
                _mapperMiniToolBar.Closed += _mapperMiniToolBar_Closed;

                _mapperMiniToolBar.Items.Add(mapperMiniToolbarLayout);
                // ParentBar gives the layout a reference back to the toolbar that hosts it.
                mapperMiniToolbarLayout.ParentBar = _mapperMiniToolBar;
            }
        }

        //To determine the state in which the mapper minitoolbar popup should open
        void MinitoolbarCustomizationSerializer_StateChanged(object sender, MiniToolBarEventArgs e)
        {
            // Any customization type other than Map is handled as Layout.
            if (e.MiniToolBarCustomizationType == MiniToolBarCustomizationType.Map)
            {
                RefreshMapperToolBar();
            }
            else
            {
                RefreshLayoutMiniToolBar();
            }
        }

        /// <summary>
        /// Returns the applied map customization name, or the system default name when the
        /// serializer reports null or an empty string.
        /// </summary>
        internal string GetCurrentMiniToolbarName()
        {
            var applied = _minitoolbarItemCustomizationSerializer.GetAppliedCustomizationName(MiniToolBarCustomizationType.Map);
            if (String.IsNullOrEmpty(applied))
            {
                applied = MiniToolbarCustomizationSerializer.SystemDefaultCustomizationName;
            }
            return applied;
        }

        /// <summary>
        /// Builds the rotation list: the system default name at index 0, then the serializer's map
        /// customization names sorted with Array.Sort's default string comparison. Example: names B
        /// and A give [default, A, B], and an applied name of B sets the shared index to 2.
        /// </summary>
        internal string[] GetMapMiniToolbarNames()
        {
            var applied = _minitoolbarItemCustomizationSerializer.GetAppliedCustomizationName(MiniToolBarCustomizationType.Map);
            
            var sortedcustomizations = _minitoolbarItemCustomizationSerializer.GetCustomizationNames(MiniToolBarCustomizationType.Map).ToArray();
            Array.Sort(sortedcustomizations);

            var mapminicustomizations = new string[sortedcustomizations.Length+1];//1 for undocumented customizatiom- system default
            mapminicustomizations[0] = MiniToolbarCustomizationSerializer.SystemDefaultCustomizationName;
            for (var icount = 0; icount < sortedcustomizations.Length; icount++)
            {
                mapminicustomizations[icount+1] = sortedcustomizations[icount];
            }

            // With nothing applied the shared index keeps its previous value, which starts at -1;
            // IndexOf also yields -1 when the applied name is not in the list.
            if (!String.IsNullOrEmpty(applied))
            {
                _mapperMiniToolbarIndex = Array.IndexOf(mapminicustomizations, applied);
            }
            return mapminicustomizations;
        }

        /// <summary>
        /// Position of the current map customization in _mapminicustomizations; static and shared
        /// across instances, with -1 meaning no position is known.
        /// </summary>
        static int _mapperMiniToolbarIndex = -1;
        /// <summary>
        /// Advances to the next customization name and wraps from the last back to index 0, then
        /// asks the serializer to switch to it. Example with three names: index 2 becomes 0, index
        /// -1 becomes 0, and index 0 becomes 1.
        /// </summary>
        internal void RotateMapperMiniToolbar()
        {                
            //1 more for the undocumented option of system defaults
            if (_mapperMiniToolbarIndex == _mapminicustomizations.Length - 1)
            {
                _mapperMiniToolbarIndex = 0;
            }
            else if (_mapperMiniToolbarIndex < _mapminicustomizations.Length - 1)
            {
                ++_mapperMiniToolbarIndex;
            }
            // An index above the last slot, which neither branch above changes, skips the switch.
            if (_mapperMiniToolbarIndex <= _mapminicustomizations.Length - 1)
            {
                _minitoolbarItemCustomizationSerializer.SwitchCustomization(_mapminicustomizations[_mapperMiniToolbarIndex], MiniToolBarCustomizationType.Map);
            }
        }

        internal void RotateLayoutMiniToolbar()
        {
        }

        /// <summary>
        /// Applies the named map customization directly through the serializer; the name is passed
        /// on unchanged.
        /// </summary>
        internal void SetMapMiniToolbar(string name)
        {
            _minitoolbarItemCustomizationSerializer.SwitchCustomization(name, MiniToolBarCustomizationType.Map);
        }

        /// <summary>
        /// For map updates, rebuilds the rotation list from the names carried by the event, in the
        /// same order GetMapMiniToolbarNames uses, and moves the index to the event's default name;
        /// layout updates are not handled here.
        /// </summary>
        void MinitoolbarItemCustomizationSerializer_CustomizationUpdated(object sender, CustomizationUpdatedEventArgs e)
        {
            if (e.MiniToolBarCustomizationType == MiniToolBarCustomizationType.Map)
            {
                // The new default name is shown in a status field only when the application object
                // is a TeltaTroApplication.
                if (!String.IsNullOrEmpty(e.DefaultCustomizationName))
                {
                    (_application as TeltaTroApplication)?.SetStatusFieldText(15, e.DefaultCustomizationName);
                }

                var defcustomization = e.DefaultCustomizationName;
                // The event's names replace the list outright, so names added or removed elsewhere
                // show up in the next rotation.
                var sortedcustomizations = e.AvailableCustomizationNames.ToArray();
                Array.Sort(sortedcustomizations);

                _mapminicustomizations = new string[sortedcustomizations.Length+1];
                _mapminicustomizations[0] = MiniToolbarCustomizationSerializer.SystemDefaultCustomizationName;
                for (var icount = 0; icount < sortedcustomizations.Length; icount++)
                {
                    _mapminicustomizations[icount+1] = sortedcustomizations[icount];
                }
                // When the event has no default name the index keeps its old value even though the
                // list it points into was rebuilt.
                if (_mapminicustomizations != null && !String.IsNullOrEmpty(defcustomization))
                {
                    _mapperMiniToolbarIndex = Array.IndexOf(_mapminicustomizations, defcustomization);
                }
            }
        }

        /// <summary>
        /// Replaces the toolbar's non-fixed controls with those selected in the current map
        /// customization. Item states come from the serializer's MapperMiniToolBarCustomizations,
        /// or from the default customization's file when that default appears in
        /// CustomizationStates.
        /// </summary>
        private void RefreshMapperToolBar()
        {
            if (_mapperMiniToolBar == null)
                return;
            // Items are visited from last to first, and the method returns at the first item that
            // is not a MapperMiniToolbarLayout.
            for (var bcount = _mapperMiniToolBar.Items.Count-1; bcount >= 0; bcount--)
            {
                var mapperLayout = _mapperMiniToolBar.Items[bcount] as MapperMiniToolbarLayout;
                if (mapperLayout == null)
                    return;

                // Nothing changes when no mapper customizations exist, leaving the controls the
                // layout already has.
                if (MiniToolbarCustomizationSerializer.HasMapperCustomizations == false)
                    return;
                var mapperCustomizations = _minitoolbarItemCustomizationSerializer.MapperMiniToolBarCustomizations;
                    var miniToolBarItemStates = mapperCustomizations.MiniToolBarItems;

                    // Only a default customization that is listed in CustomizationStates switches
                    // the source to its file.
                    if (mapperCustomizations.CustomizationStates != null && mapperCustomizations.CustomizationStates.IndexOfItem(mapperCustomizations.DefaultCustomization) > -1)
                    {
                        //If defaults are applied we should resave them as we cant know beforehand their states and set is according to the defaults                    
                        if (MiniToolbarCustomizationSerializer.Instance().IsSystemDefaultCustomizedApplied(MiniToolBarCustomizationType.Map))
                        {
                            // Stores the system default state when it is the applied one and not
                            // stored yet, before its file is read below.
                            MiniToolbarCustomizationSerializer.Instance().StoreDefaultCustomizationIfNotPresent(MiniToolBarCustomizationType.Map, _application);
                        }

                        var customizationState = mapperCustomizations.CustomizationStates[mapperCustomizations.DefaultCustomization];

                        // Reads the selected items from the file named in the default
                        // customization's state.
                        miniToolBarItemStates = MiniToolbarCustomizationSerializer.Instance().GetMiniToolBarSelections(customizationState.FileName);


                    }

                    // With no item states the toolbar is left as it is rather than emptied.
                    if (miniToolBarItemStates == null)
                        return;


                    // Fixed controls stay in place; all others are removed before the customized
                    // set is added back.
                    mapperLayout.RemoveAllNonFixedControls();

                    var lstListOfControlsMapper = mapperLayout.GetControlsPresentInCustomizationFile(miniToolBarItemStates);

                    mapperLayout.AddNewControls(lstListOfControlsMapper);
            }
        }

        /// <summary>
        /// Follows the same steps as RefreshMapperToolBar for the layout toolbar, but only its
        /// first item is examined.
        /// </summary>
        private void RefreshLayoutMiniToolBar()
        {
            if (_layoutMiniToolbar == null)
                return;
            var layoutMiniToolbarLayout = _layoutMiniToolbar.Items[0] as LayoutMiniToolbarLayout;
            if (layoutMiniToolbarLayout == null)
                return;

                if (MiniToolbarCustomizationSerializer.HasLayoutCustomizations == false)
                    return;
                var layoutCustomizations = _minitoolbarItemCustomizationSerializer.LayoutMiniToolBarCustomizations;
                    var miniToolBarItemStates = layoutCustomizations.MiniToolBarItems;

                    if (layoutCustomizations.CustomizationStates != null && layoutCustomizations.CustomizationStates.IndexOfItem(layoutCustomizations.DefaultCustomization) > -1)
                    {
                        //If defaults are applied we should resave them as we cant know beforehand their states and et is according to the defaults                    
                        if (MiniToolbarCustomizationSerializer.Instance().IsSystemDefaultCustomizedApplied(MiniToolBarCustomizationType.Layout))
                        {
                            // Stores the layout system default when it is applied and not stored
                            // yet, before its file is read below.
                            MiniToolbarCustomizationSerializer.Instance().StoreDefaultCustomizationIfNotPresent(MiniToolBarCustomizationType.Layout, _application);
                        }

                        var customizationState = layoutCustomizations.CustomizationStates[layoutCustomizations.DefaultCustomization];

                        miniToolBarItemStates = MiniToolbarCustomizationSerializer.Instance().GetMiniToolBarSelections(customizationState.FileName);


                    }

                    if (miniToolBarItemStates == null)
                        return;


                    layoutMiniToolbarLayout.RemoveAllNonFixedControls();

                    var lstListOfControlsLayout = layoutMiniToolbarLayout.GetControlsPresentInCustomizationFile(miniToolBarItemStates);
                    
                    layoutMiniToolbarLayout.AddNewControls(lstListOfControlsLayout);
        }

        /// <summary>
        /// Corrects placement after the popup opens: a toolbar below the menu with the mouse below
        /// its top moves above, and a toolbar above with the mouse above its top moves below.
        /// Example: Placement Bottom and mouse Y = 12 relative to the layout gives Top with offset
        /// -10.
        /// </summary>
        private void _mapperMiniToolBar_Opened(object sender, EventArgs e)
        {
            if (!_mapperMiniToolBar.IsOpen || _mapperMiniToolBar.Items.Count == 0)
                return;

            // The mouse position is taken relative to the toolbar's first item, so Y is negative
            // above that item's top edge.
            var mousePos = Mouse.GetPosition(_mapperMiniToolBar.Items[0] as UIElement);
            if (_mapperMiniToolBar.Placement == PlacementMode.Bottom && mousePos.Y > 0)
            {
                _mapperMiniToolBar.Placement = PlacementMode.Top;
                _mapperMiniToolBar.VerticalOffset = -ToolbarVerticalOffset;
            }
            else if (_mapperMiniToolBar.Placement != PlacementMode.Bottom && mousePos.Y < 0)
            {
                _mapperMiniToolBar.Placement = PlacementMode.Bottom;
                _mapperMiniToolBar.VerticalOffset = ToolbarVerticalOffset;
            }
        }

        private void _mapperMiniToolBar_Closed(object sender, EventArgs e)
        {
            // Closing the toolbar, for example after one of its commands runs, also closes the
            // mapper context menu if it is still open.
            var mapCtxMenu = GetContextMenu(ContextMenuId.MapperContextMenu);
            if (mapCtxMenu != null && mapCtxMenu.IsOpen)
                mapCtxMenu.IsOpen = false;
        }

        /// <summary>
        /// Loads the font of the selected labels into the toolbar layout before it opens; does
        /// nothing until MapBasicCommand.CommandController is set or when the toolbar has no
        /// MapperMiniToolbarLayout.
        /// </summary>
        private void UpdateMapperMiniToolBar()
        {
            if (MapBasicCommand.CommandController == null)
                return;

            var miniToolbar = _mapperMiniToolBar;
            if (miniToolbar == null)
                return;
            if (miniToolbar.Items.Count > 0)
            {
                var layout = miniToolbar.Items[0] as MapperMiniToolbarLayout;
                if (layout == null)
                    return;

                var windowId = -1;
                bool whole = false;
                // windowId and whole are passed by reference and filled by the core; whole feeds
                // the condition below.
                var isTextObjectSelected = MICore.Instance.CoreController.GetSelectedTextObjectsInfo(ref windowId, ref whole);
                List<LabelFontDefinition> fontInfoList = MapBasicCommand.CommandController.GetSelectedLabelsFont();
                // More than one selected label switches the layout to multi-label mode, where its
                // data context is marked unset.
                layout.IsMultipleLabelsSelected = fontInfoList.Count > 1;

                // when multiple labels are selected we will show blank fields for labels
                if (layout.IsMultipleLabelsSelected)
                {
                    layout.HasDataContextSet = false;
                }

                // The first label's font is shown when text objects are selected with whole set,
                // or when none are selected, and at least one font was returned. Otherwise the
                // current font is kept but marked unselected; example: one text object selected
                // with whole false takes the else branch.
                if ((isTextObjectSelected && whole || !isTextObjectSelected) && fontInfoList.Count > 0)
                {
                    layout.FontInfo = fontInfoList[0];
                }
                else
                {
                    // The font is read, changed and assigned back so the layout's FontInfo setter
                    // receives the change.
                    var fontTemp = layout.FontInfo;
                    fontTemp.BSelected = false;
                    layout.FontInfo = fontTemp;
                }
                
                // Receives the whole font list, including an empty one, after FontInfo has been
                // chosen.
                layout.UpdateMiniToolBarProperties(fontInfoList);
            }
        }

        /// <summary>
        /// Runs the MapBasic command and then closes the toolbar; commands of any other type do
        /// nothing here.
        /// </summary>
        public void MapperMiniToolBarCommandBinding_OnExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var command = e.Command as MapBasicCommand;
            if (command != null)
            {
                command.Execute(sender, e);
                // Closing the toolbar raises its Closed handler, which also closes the mapper
                // context menu.
                _mapperMiniToolBar.IsOpen = false;
            }
        }

        private void MapperMiniToolBarCommandBinding_OnCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            var command = e.Command as MapBasicCommand;
            if (command != null)
                e.CanExecute = command.CanExecute(sender, e);
        }

        /// <summary>
        /// Opens the mini toolbar next to the mapper context menu each time that menu opens. More
        /// than 5 units of vertical mouse distance from the menu puts the toolbar below with offset
        /// 10, otherwise above with offset -10; example: mouse Y = -3 gives Top, Y = 40 gives
        /// Bottom.
        /// </summary>
        private void MapperContextMenu_ContextMenuOpening(object sender, System.Windows.Controls.ContextMenuEventArgs e)
        {
            if (_mapperMiniToolBar == null)
                return;
            // Tag holds the bool set when the toolbar was built; false suppresses the toolbar for
            // this menu.
            if (!(bool)_mapperMiniToolBar.Tag)
                return;

            var ctxMenu = sender as ContextMenu;
            if (ctxMenu != null)
            {
                // If the toolbar is already open for a different menu it is closed, re-targeted,
                // and reopened at Background priority so work already queued at higher priority
                // runs first.
                var reopen = _mapperMiniToolBar.IsOpen && _mapperMiniToolBar.PlacementTarget != ctxMenu;
                _mapperMiniToolBar.IsOpen = false;
                _mapperMiniToolBar.PlacementTarget = ctxMenu;

                if (Math.Abs(Mouse.GetPosition(ctxMenu).Y) > ContextMenuMouseDelta)
                {
                    _mapperMiniToolBar.VerticalOffset = ToolbarVerticalOffset;
                    _mapperMiniToolBar.Placement = PlacementMode.Bottom;
                }
                else
                {
                    _mapperMiniToolBar.VerticalOffset = -ToolbarVerticalOffset;
                    _mapperMiniToolBar.Placement = PlacementMode.Top;
                }

                // Contents are refreshed from the current selection before the toolbar becomes
                // visible.
                UpdateMapperMiniToolBar();
                if (reopen)
                {
                    ctxMenu.Dispatcher.Invoke(() => { _mapperMiniToolBar.IsOpen = true; }, System.Windows.Threading.DispatcherPriority.Background);
                }
                else
                    _mapperMiniToolBar.IsOpen = true;
            }
        }

        /// <summary>
        /// Closes the toolbar with the menu unless the mouse is over the toolbar, so the user can
        /// move from the menu onto the toolbar without losing it.
        /// </summary>
        private void MapperContextMenu_Closed(object sender, RoutedEventArgs e)
        {
            if (_mapperMiniToolBar == null)
                return;

            if (_mapperMiniToolBar.IsMouseOver || (!_mapperMiniToolBar.IsOpen))
                return;

            _mapperMiniToolBar.IsOpen = false;
        }
        #endregion

        /// <summary>
        /// Returns null for any id with no menu, including before InitializeContextMenus runs or
        /// after a failed load.
        /// </summary>
        public ContextMenu GetContextMenu(ContextMenuId menuId)
        {
            if (_windowContextMenu != null && _windowContextMenu.TryGetValue(menuId, out var contextMenu))
            {
                return contextMenu;
            }
            return null;
        }

        /// <summary>
        /// True if any stored menu or either mini toolbar is open.
        /// </summary>
        public bool HasOpenMenu()
        {
            if (_windowContextMenu != null)
            {
                if (_windowContextMenu.Any(contextMenu => contextMenu.Value.IsOpen))
                {
                    return true;
                }
                if (_mapperMiniToolBar != null && _mapperMiniToolBar.IsOpen)
                {
                    return true;
                }
                return _layoutMiniToolbar != null && _layoutMiniToolbar.IsOpen;
            }
            return false;
        }

        /// <summary>
        /// Replaces or adds a menu, first removing this class's handlers from the menu it replaces,
        /// then wiring the new one. Mapper and layout menus get their handlers through the
        /// Initialize methods, which build a toolbar only if none exists; a new BrowserContextMenu
        /// is stored without the Closed handler InitializeContextMenus attaches.
        /// </summary>
        public void SetContextMenu(ContextMenuId menuId, ContextMenu menu)
        {
            if (_windowContextMenu != null)
            {
                if (_windowContextMenu.ContainsKey(menuId))
                {
                    var existing = _windowContextMenu[menuId];
                    if (menuId == ContextMenuId.MapperContextMenu)
                    {
                        existing.ContextMenuOpening -= MapperContextMenu_ContextMenuOpening;
                        existing.Closed -= MapperContextMenu_Closed;
                    }
                    else if (menuId == ContextMenuId.BrowserContextMenu)
                    {
                        existing.Closed -= BrowserContextMenu_Closed;
                    }
                    else if (menuId == ContextMenuId.LayoutFrameContextMenu)
                    {
                        existing.ContextMenuOpening -= LayoutFrameContextMenu_ContextMenuOpening;
                        existing.Closed -= LayoutFrameContextMenu_Closed;
                    }
                    else if (menuId == ContextMenuId.LayoutCanvasContextMenu)
                    {
                        existing.ContextMenuOpening -= LayoutCanvasContextMenu_ContextMenuOpening;
                        existing.Closed -= LayoutCanvasContextMenu_Closed;
                    }
                    // The old menu is replaced in the dictionary only after its handlers are
                    // removed.
                    _windowContextMenu[menuId] = menu;
                }
                else
                {
                    _windowContextMenu.Add(menuId, menu);
                }
                // Re-running the Initialize method hooks the new menu's events and reuses the
                // existing toolbar.
                if (menuId == ContextMenuId.MapperContextMenu)
                {
                    InitializeMapperMiniToolBar();
                }
                else if (menuId == ContextMenuId.LayoutCanvasContextMenu)
                {
                    LayoutContextMenus.CanvasContextMenu = menu;
                    InitializeLayoutMiniToolBar();
                }
                else if (menuId == ContextMenuId.LayoutFrameContextMenu)
                {
                    LayoutContextMenus.FrameContextMenu = menu;
                    InitializeLayoutMiniToolBar();
                }
                else if (menuId == ContextMenuId.LayoutThumbnailContextMenu)
                {
                    // The thumbnail menu has no mini toolbar, so only the static property is
                    // updated.
                    LayoutContextMenus.ThumbnailContextMenu = menu;
                }
            }
        }

        #region Private ContextMenu methods
        /// <summary>
        /// Turns definition items into controls recursively: separators, submenus for items with
        /// children, and command items. Each separator and each added command item uses one _index
        /// value; submenus do not, and items that are neither a MapBasicRunMenuCommand nor have a
        /// positive CommandId are dropped without using one.
        /// </summary>
        private IEnumerable<Control> CreateContextMenu(IEnumerable<ContextMenuItem> menuStructure)
        {
            var menuItems = new List<Control>();
            foreach (var item in menuStructure)
            {
                if (item.IsSeparator)
                {
                    // Example: a first separator at _index 0 is named Separator_0 and the next
                    // item then sees index 1.
                    menuItems.Add(new Separator { Name = "Separator_" + _index});
                    _index++;
                }
                else if (item.SubMenuItems != null && item.SubMenuItems.Count > 0)
                {
                    var subMenu = new MenuItem { Header = item.Name };
                    // Children share the same _index counter as their parents, so generated names
                    // do not repeat across levels.
                    subMenu.Items.AddRange(CreateContextMenu(item.SubMenuItems));
                    menuItems.Add(subMenu);
                }
                else
                {
                    var menuName = "MenuItem_" + _index;
                    try
                    {
                        // A non-blank item name gives a name built from it; a blank name or a
                        // failure in GetControlValidName falls back to MenuItem_ plus the counter.
                        // Two items with the same name get the same control name.
                        if (!string.IsNullOrWhiteSpace(item.Name))
                        {
                            var menuControlValidName = TeltaTroExtensibilityImpl.GetControlValidName(item.Name);
                            menuName = @"MenuItem_" + menuControlValidName;
                        }
                    }
                    catch
                    {
                        menuName = "MenuItem_" + _index;
                    }
                    
                    // Items whose CommandId resolves to a MapBasicRunMenuCommand get that
                    // command's tooltip and icon, and a header bound to its IsChecked state.
                    var runMenuCommand = item.CommandId.GetCommand() as MapBasicRunMenuCommand;
                    MenuItem menu;

                    if (runMenuCommand != null)
                    {
                        System.Windows.Controls.Image icon = null;
                        if (runMenuCommand.LargeIcon != null)
                        {
                            // An icon path that cannot become a URI or image leaves the item
                            // without an icon instead of failing the whole menu.
                            try
                            {
                                icon = new System.Windows.Controls.Image()
                                {
                                    Source = new BitmapImage(new Uri(runMenuCommand.LargeIcon, UriKind.RelativeOrAbsolute))
                                };
                            }
                            catch (Exception)
                            {
                                icon = null;
                            }
                        }

                        // Binding is set to handle the menu header text sensibility while using checkable menus
                        Binding binding = new Binding() { Source = runMenuCommand, Path = new PropertyPath("IsChecked"), Converter = new MenuItemTextToggler(), ConverterParameter = runMenuCommand };
                        // This branch uses the name chosen above, while the other branch always
                        // uses the counter.
                        menu = new MenuItem
                        {
                            ToolTip = runMenuCommand.ToolTipText,
                            IsCheckable = item.Checkable,
                            IsChecked = item.Checked,
                            MaxHeight = Resources.ContextMenus_MenuItem_MaxHeight,
                            Icon = icon,
                            Name = menuName,
                            Command = runMenuCommand
                        };

                        // Applying binding for header property
                        menu.SetBinding(MenuItem.HeaderProperty, binding);
                    }
                    else
                    {
                        //This is non-MapBasic command-DataMining and locate
                        if (item.CommandId > 0)
                        {
                            // Other items with a positive CommandId run through the shared
                            // RunMenuCommand with the id as its parameter.
                            menu = new MenuItem
                            {
                                Header = item.Name,
                                IsCheckable = item.Checkable,
                                IsChecked = item.Checked,
                                Command = RunMenuCommand.MbRunMenuCommand,
                                CommandParameter = item.CommandId,
                                MaxHeight = Resources.ContextMenus_MenuItem_MaxHeight,
                                Name = "MenuItem_" + _index
                            };
                            // The id is marked enabled in the command controller while the menu is
                            // built.
                            MapBasicCommand.CommandController.EnableCommand(item.CommandId, true);
                        }
                        else
                            continue;
                    }

                    // Lets the tooltip show even while the item's command is disabled.
                    ToolTipService.SetShowOnDisabled(menu, true);
                    menuItems.Add(menu);
                    _index++;
                }
            }

            return menuItems;
        }

        /// <summary>
        /// Executes only MapBasicCommand instances; other commands are ignored.
        /// </summary>
        private static void CommandBinding_OnExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var command = e.Command as MapBasicCommand;
            if (command != null)
            {
                command.Execute(sender, e);
            }
        }

        private static void CommandBinding_OnCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            var command = e.Command as MapBasicCommand;
            if (command != null)
                e.CanExecute = command.CanExecute(sender, e);
        }
        #endregion

        #region LayoutMiniToolbar

        /// <summary>
        /// Hooks the frame and canvas layout menus on every call and builds the layout toolbar only
        /// while none exists. Unlike the mapper toolbar it sets StaysOpen false, and its background
        /// is copied from the menu each time it opens.
        /// </summary>
        private void InitializeLayoutMiniToolBar()
        {
            var layoutCtxMenu = GetContextMenu(ContextMenuId.LayoutFrameContextMenu);
            if (layoutCtxMenu != null)
            {
                layoutCtxMenu.ContextMenuOpening += LayoutFrameContextMenu_ContextMenuOpening;
                layoutCtxMenu.Closed += LayoutFrameContextMenu_Closed;
            }

            var canvasCtxMenu = GetContextMenu(ContextMenuId.LayoutCanvasContextMenu); 
            if (canvasCtxMenu != null)
            {
                canvasCtxMenu.ContextMenuOpening += LayoutCanvasContextMenu_ContextMenuOpening;
                canvasCtxMenu.Closed += LayoutCanvasContextMenu_Closed;
            }

            if (_layoutMiniToolbar == null)
            {
                var layoutMiniToolbarLayout = new LayoutMiniToolbarLayout();
                foreach (var commandType in TeltaTroApplication._sMapBasicCommandList)
                {
                    foreach (var item in Enum.GetValues(commandType))
                    {
                        TeltaTroCommand cmd = ((Enum) item).GetCommand();
                        if (cmd != null)
                        {
                            //For enabling the disabled items
                            layoutMiniToolbarLayout.CommandBindings.Add(new CommandBinding(cmd, LayoutMiniToolBarCommandBinding_OnExecuted, LayoutMiniToolBarCommandBinding_OnCanExecute));
                        }
                    }
                }

                _layoutMiniToolbar = new MiniToolbar
                {
                    Placement = PlacementMode.RelativePoint,
                    Tag = true,
                    StaysOpen = false,
                    Name = "LayoutMiniToolbar"
                };

                _layoutMiniToolbar.Opened += _layoutMiniToolbar_Opened;
                _layoutMiniToolbar.Closed += _layoutMiniToolBar_Closed;

                _layoutMiniToolbar.Items.Add(layoutMiniToolbarLayout);
                layoutMiniToolbarLayout.ParentBar = _layoutMiniToolbar;
                // An empty style name is passed to SkinStorage for this toolbar.
                SkinStorage.SetVisualStyle(_layoutMiniToolbar, "");
            }
        }

        /// <summary>
        /// Applies the same placement correction as _mapperMiniToolBar_Opened to the layout
        /// toolbar.
        /// </summary>
        private void _layoutMiniToolbar_Opened(object sender, EventArgs e)
        {
            if (!_layoutMiniToolbar.IsOpen || _layoutMiniToolbar.Items.Count == 0)
                return;

            var mousePos = Mouse.GetPosition(_layoutMiniToolbar.Items[0] as UIElement);
            if (_layoutMiniToolbar.Placement == PlacementMode.Bottom && mousePos.Y > 0)
            {
                _layoutMiniToolbar.Placement = PlacementMode.Top;
                _layoutMiniToolbar.VerticalOffset = -ToolbarVerticalOffset;
            }
            else if (_layoutMiniToolbar.Placement != PlacementMode.Bottom && mousePos.Y < 0)
            {
                _layoutMiniToolbar.Placement = PlacementMode.Bottom;
                _layoutMiniToolbar.VerticalOffset = ToolbarVerticalOffset;
            }
        }
        /// <summary>
        /// Runs the command and closes the layout toolbar; its Closed handler then closes any open
        /// layout menu.
        /// </summary>
        public void LayoutMiniToolBarCommandBinding_OnExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var command = e.Command as MapBasicCommand;
            if (command != null)
            {
                command.Execute(sender, e);
                _layoutMiniToolbar.IsOpen = false;
            }
        }

        private void LayoutMiniToolBarCommandBinding_OnCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            var command = e.Command as MapBasicCommand;
            if (command != null)
                e.CanExecute = command.CanExecute(sender, e);
        }

        /// <summary>
        /// Shared by the canvas and frame menus: the toolbar is re-targeted to whichever menu is
        /// opening and placed by the same 5-unit mouse rule as the mapper toolbar.
        /// </summary>
        private void OpenLayoutMiniToolBar(ContextMenu ctxMenu)
        {
            if (_layoutMiniToolbar == null)
                return;
            if (!(bool)_layoutMiniToolbar.Tag)
                return;

            // Reopening at Background priority applies only when the toolbar is open for the other
            // layout menu.
            var layoutReopen = _layoutMiniToolbar.IsOpen && _layoutMiniToolbar.PlacementTarget != ctxMenu;
            _layoutMiniToolbar.IsOpen = false;
            _layoutMiniToolbar.PlacementTarget = ctxMenu;

            if (Math.Abs(Mouse.GetPosition(ctxMenu).Y) > ContextMenuMouseDelta)
            {
                _layoutMiniToolbar.VerticalOffset = ToolbarVerticalOffset;
                _layoutMiniToolbar.Placement = PlacementMode.Bottom;
            }
            else
            {
                _layoutMiniToolbar.VerticalOffset = -ToolbarVerticalOffset;
                _layoutMiniToolbar.Placement = PlacementMode.Top;
            }

            UpdateLayoutMiniToolBar(ctxMenu);
            if (layoutReopen)
            {
                ctxMenu.Dispatcher.Invoke(() => { _layoutMiniToolbar.IsOpen = true; }, System.Windows.Threading.DispatcherPriority.Background);
            }
            else
                _layoutMiniToolbar.IsOpen = true;
                                
        }

        /// <summary>
        /// Feeds the active window's selected layout tool to the toolbar and copies the menu's
        /// background; returns early when the active window's command gives no LayoutControl.
        /// </summary>
        private void UpdateLayoutMiniToolBar(ContextMenu ctxMenu)
        {
            if (MapBasicCommand.CommandController == null || _layoutMiniToolbar == null || (_layoutMiniToolbar.Items.Count == 0))
                return;

            var layoutMiniToolbarLayout = _layoutMiniToolbar.Items[0] as LayoutMiniToolbarLayout;

            if (layoutMiniToolbarLayout == null)
                return;

            // The active window is looked up on each opening, so the toolbar reflects whichever
            // layout window is current.
            var thisWindowId = TeltaTroApplication.Instance.GetActiveWindow();

            var layoutControl = MapBasicCommand.CommandController.LayoutCommand(thisWindowId) as LayoutControl;
            if (layoutControl == null)
                return;

            layoutMiniToolbarLayout.UpdateLayoutProperties(layoutControl.SelectedTool);

            layoutMiniToolbarLayout.Background = ctxMenu.Background;
        }

        private void LayoutCanvasContextMenu_ContextMenuOpening(object sender, System.Windows.Controls.ContextMenuEventArgs e)
        {            
            if (sender is ContextMenu)
            {
                OpenLayoutMiniToolBar(sender as ContextMenu);
            }
        }

        /// <summary>
        /// Closes the layout toolbar only when the mouse is not over it and neither layout menu is
        /// still open, since one toolbar serves both menus.
        /// </summary>
        private void LayoutCanvasContextMenu_Closed(object sender, RoutedEventArgs e)
        {
            if (_layoutMiniToolbar == null)
                return;

            if (_layoutMiniToolbar.IsMouseOver || (!_layoutMiniToolbar.IsOpen))
                return;

            // A menu still open here means the toolbar now belongs to it, so it stays open.
            var canvasContextMenu = GetContextMenu(ContextMenuId.LayoutCanvasContextMenu);
            if (canvasContextMenu != null && canvasContextMenu.IsOpen)
                return;

            var frameContextMenu = GetContextMenu(ContextMenuId.LayoutFrameContextMenu);
            if (frameContextMenu != null && frameContextMenu.IsOpen)
                return;

            _layoutMiniToolbar.IsOpen = false;
        }

        private void LayoutFrameContextMenu_ContextMenuOpening(object sender, System.Windows.Controls.ContextMenuEventArgs e)
        {
            GetContextMenu(ContextMenuId.LayoutCanvasContextMenu);
            if (sender is ContextMenu)
            {
                OpenLayoutMiniToolBar(sender as ContextMenu);
            }
        }

        private void LayoutFrameContextMenu_Closed(object sender, RoutedEventArgs e)
        {
            if (_layoutMiniToolbar == null)
                return;

            if (_layoutMiniToolbar.IsMouseOver || (!_layoutMiniToolbar.IsOpen))
                return;

            // Same checks as the canvas handler: the shared toolbar stays while either layout menu
            // is open.
            var canvasContextMenu = GetContextMenu(ContextMenuId.LayoutCanvasContextMenu);
            if (canvasContextMenu != null && canvasContextMenu.IsOpen)
                return;

            var frameContextMenu = GetContextMenu(ContextMenuId.LayoutFrameContextMenu);
            if (frameContextMenu != null && frameContextMenu.IsOpen)
                return;

            if (_layoutMiniToolbar.PlacementTarget == sender)
                _layoutMiniToolbar.IsOpen = false;
            else
            {
                _layoutMiniToolbar.HorizontalOffset = 1.0;
                _layoutMiniToolbar.IsOpen = false;
            }
        }

        /// <summary>
        /// Closing the layout toolbar also closes whichever layout menu is still open.
        /// </summary>
        private void _layoutMiniToolBar_Closed(object sender, EventArgs e)
        {
            var canvasContextMenu = GetContextMenu(ContextMenuId.LayoutCanvasContextMenu);
            if (canvasContextMenu != null && canvasContextMenu.IsOpen)
                canvasContextMenu.IsOpen = false;
            var frameContextMenu = GetContextMenu(ContextMenuId.LayoutFrameContextMenu);
            if (frameContextMenu != null && frameContextMenu.IsOpen)
                frameContextMenu.IsOpen = false;
        }
        #endregion

        #region Dispose
        /// <summary>
        /// The finalizer for the object.
        /// </summary>
        ~NativeContextMenus()
        {
            // The finalizer passes false, so the serializer handlers are left attached; only
            // Dispose() removes them.
            Dispose(false);
        }    

        /// <summary>Disposes the object</summary>
        public void Dispose()
        {
            // Detaches the handlers and suppresses the finalizer; later calls do nothing because
            // _disposed is set.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>This dispose method ensures that the object is disposed cleanly.</summary>
        /// <param name="disposing">Indicates whether resources should be disposed.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                // Only the two serializer handlers are released; menus, toolbars and their
                // handlers are left as they are.
                if (disposing && _minitoolbarItemCustomizationSerializer != null)
                {
                    _minitoolbarItemCustomizationSerializer.StateChanged -= MinitoolbarCustomizationSerializer_StateChanged;
                    _minitoolbarItemCustomizationSerializer.CustomizationUpdated -= MinitoolbarItemCustomizationSerializer_CustomizationUpdated;
                    _minitoolbarItemCustomizationSerializer = null;
                }
                _disposed = true;
            }
        }
        #endregion
    }
}
