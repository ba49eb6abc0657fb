/*
 * Turns notifications from the mapping core's event broker and from native callers into the
 * managed application model. Most handlers resolve the broker's window id through Windows.FromId,
 * wrap the data in typed event args and forward them to _applicationEventsImpl, and they do
 * nothing when args or the window is null. The table handlers keep Catalog.Tables in step with
 * tables that are opened, closed, renamed, packed or changed, either one alias at a time or by
 * diffing the whole catalog. Other methods update command and add-in control state (checked,
 * enabled, license, requery) and toggle WPF modal state. The teardown paths remove the ribbon
 * controls and context menus owned by a terminating application handle, unload the add-in image
 * AppDomain and force a garbage collection.
 */
#region Using Directives

using TeltaTro.Commands;
using TeltaTro.Constants;
using TeltaTro.Controls;
using TeltaTro.MelsaNex;
using TeltaTro.MelsaNex.NativeInterop;
using TeltaTro.StringResources;
using TeltaTro.Types;
using TeltaTro.Types.Data;
using Syncfusion.Windows.Tools.Controls;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using MiPro = TeltaTro.MelsaNex;
#endregion

namespace TeltaTro.Application
{
    internal partial class TeltaTroApplication : ITeltaTroApplicationInternal, TeltaTro.Types.ITeltaTroApplication
    {
        /// <summary>
        /// Notifies TeltaTro of a layer selection change
        /// </summary>
        /// <param name="mapLayerPairs">The indexes of the selected layers
        /// First element in the pair is the map number and the second element is the layer index</param>
        public void NotifyLayerSelectionChanged(IEnumerable<KeyValuePair<int, int>> mapLayerPairs)
        {
            // Takes the same path as EventBroker_LayerSelectionChanged, but the caller passes the
            // pairs directly instead of through broker event args.
            _applicationEventsImpl.OnLayerSelectionChanged(new LayerSelectionEventArgs(mapLayerPairs));
        }

        /// <summary>
        /// Removes the UI that belongs to the terminating application identified by handle. Outside
        /// a TeltaTro application it only forces a collection. Otherwise it clears objectMap and
        /// walks the add-in controls owned by that handle. The finally block releases the handle's
        /// context menu and the image-loader AppDomain even if the control removal throws.
        /// </summary>
        public void NotifyMbApplicationTerminating(UIntPtr handle, System.Collections.Generic.IDictionary<string, Tuple<object, object>> objectMap)
        {
            if (!IsTeltaTroApplication)
            {
                System.GC.Collect();
                return;
            }
            try
            {
                if (objectMap != null)
                { TeltaTroExtensibility.ClearObjectsInMap(objectMap); }
                // Count is re-read after every pass, and i is stepped back at the end of a handled
                // pass. A handled control is therefore expected to leave the enumerator, and the
                // element that slides into index i is examined next. Example: with 5 controls and
                // a match at index 2, i returns to 2 and the bound becomes 4.
                int addIncontrolsCount = AddInControlsEnumerator.Instance.Count;
                for (int i = 0; i < addIncontrolsCount; i++, addIncontrolsCount = AddInControlsEnumerator.Instance.Count)
                {
                    var ctrl = AddInControlsEnumerator.Instance.ElementAt(i);
                    // Empty entries and controls owned by other handles are skipped and keep their
                    // index.
                    if (ctrl.Value == null || TeltaTroControlCustomProperties.GetOwnerHandle(ctrl.Value) != handle) continue;
                    var parent = ctrl.Value.FindParentLogicalTree<RibbonBar>();
                    // A control that is not hosted in a RibbonBar is left alone, because there is
                    // no pad name to pass to the AlterButtonPad calls.
                    if (parent == null) continue;
                    // The tab can be null, so a null tab name is passed through the ?. operator.
                    var parentTab = parent.FindParentLogicalTree<RibbonTab>();
                    // When the bar itself belongs to the terminating handle, the whole pad is
                    // destroyed. When the bar belongs to someone else, only this control is
                    // removed from it by its control id, and the shared bar survives.
                    if (TeltaTroControlCustomProperties.GetOwnerHandle(parent) == handle)
                    {
                        TeltaTroExtensibility.AlterButtonPadDestroy(parentTab?.Name, parent.Name);
                    }
                    else
                    {
                        TeltaTroExtensibility.AlterButtonPadRemove(parentTab?.Name, parent.Name, TeltaTroControlCustomProperties.GetControlId(ctrl.Value));
                    }
                    // Offsets the i++ in the loop header so the same index is read again after the
                    // removal.
                    i--;
                }
            }
            finally
            {
                ContextMenu menu = null;
                // Context menus are stored per owner handle. The menu tree is disposed first and
                // then the map entry is removed, so nothing is left keyed to a dead handle.
                if (TeltaTro.Types.MapBasicApplication.MbxContextMenu != null && TeltaTro.Types.MapBasicApplication.MbxContextMenu.TryGetValue(handle, out menu))
                {
                    DisposeMapbasicApplicationMenu(menu);
                    TeltaTro.Types.MapBasicApplication.MbxContextMenu.Remove(handle);
                }
                // The static is cleared after unloading so that a later termination does not try
                // to unload the same AppDomain again.
                if (TeltaTro.Types.TeltaTroProApplication.AddInImageLoader != null)
                {
                    AppDomain.Unload(TeltaTro.Types.TeltaTroProApplication.AddInImageLoader);
                    TeltaTro.Types.TeltaTroProApplication.AddInImageLoader = null;
                }
                System.GC.Collect();
            }
        }

        /// <summary>
        /// Tears down a menu tree depth first. Children are handled before their parent, and a
        /// child that is not an ItemsControl arrives as null and returns at once. For each control
        /// it removes the control id from AddInControlsEnumerator, disposes a disposable command,
        /// detaches the command, and disposes the control. Any exception is swallowed, and the
        /// finally block still clears Items. A null control returns before the try block, so the
        /// finally block never touches a null.
        /// </summary>
        private void DisposeMapbasicApplicationMenu(ItemsControl control)
        {
            if (control == null) return;
            try
            {
                foreach (var item in control.Items)
                { DisposeMapbasicApplicationMenu(item as ItemsControl); }
                if (control != null)
                { TeltaTro.Types.AddInControlsEnumerator.Instance.Remove(TeltaTroControlCustomProperties.GetControlId(control)); }
                if (control is ICommandSource)
                {
                    (((ICommandSource)control).Command as IDisposable)?.Dispose();
                    try
                    {
                        // ICommandSource exposes Command only for reading, so the concrete type's
                        // public Command property is set through reflection to drop the reference.
                        // A type without a settable property, or a setter that throws, is ignored.
                        var prop = control.GetType().GetProperty("Command");
                        if (prop != null) prop.SetValue(control, null);
                    }
                    catch
                    {
                    }
                }
                if (control is IDisposable)
                { ((IDisposable)control).Dispose(); }
                return;
            }
            catch
            { return; }
            finally
            { control.Items.Clear(); }
        }

        /// <summary>
        /// A commandId of -1 means no single command. When the id maps to a
        /// SelectiveRequeryRunMenuCommand, only that command refreshes its license and raises
        /// CanExecuteChanged, and the method returns without the global requery. Any other id falls
        /// through to the broad path.
        /// </summary>
        public void InvalidateRequery(int commandId)
        {
            if (commandId != -1)
            {
                var cmd = CommandIdEnumExtensions.GetCommand(commandId) as SelectiveRequeryRunMenuCommand;
                if (cmd != null)
                {
                    cmd.RefreshCommandLicense();
                    cmd.RaiseCanExecuteChanged();
                    return;
                }
            }
            // In subscription mode every value of every enum type in _sMapBasicCommandList and
            // every theme command refreshes its license before the requery. Without a subscription
            // only the requery runs.
            if (TeltaTroConstants.IsSubscription && _sMapBasicCommandList != null)
            {
                foreach (var type in _sMapBasicCommandList)
                {
                    foreach (var item in Enum.GetValues(type))
                    {
                        var basicCmd = CommandIdEnumExtensions.GetCommand((Enum)item);
                        if (basicCmd != null)
                        {
                            basicCmd.RefreshCommandLicense();
                        }
                    }
                }
                if (ThemeCommands.ThemeCommandList != null)
                {
                    foreach (var cmd in ThemeCommands.ThemeCommandList)
                    {
                        if (cmd != null)
                        {
                            cmd.RefreshCommandLicense();
                        }
                    }
                }
            }
            // Makes WPF re-query CanExecute on all commands, so buttons pick up the refreshed
            // license and enabled state.
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// When the core reports a handler name that is not numeric, the control is addressed by
        /// handler name and nothing else is updated. A null name or a numeric name such as "42"
        /// falls through to the id path. There the command is looked up with the core id before any
        /// translation, and only the add-in control update uses the translated id.
        /// </summary>
        public void SetChecked(int commandId, bool bChecked)
        {
            string handlerName = MICore.Instance.CoreController.GetMBHandlerName(commandId);
            int id;
            if (handlerName != null && !int.TryParse(handlerName, out id))
            {
                AddInControlsEnumerator.Instance.SetCheckedByHandler(handlerName, bChecked);
                return;
            }
            var cmd = CommandIdEnumExtensions.GetCommand(commandId);
            if (cmd != null)
            {
                cmd.IsChecked = bChecked;
            }
            // Core ids can map to different add-in control ids through _coreIdToControlId, which
            // is reachable only when TeltaTroExtensibility is the concrete
            // TeltaTroExtensibilityImpl.
            if (TeltaTroExtensibility is TeltaTroExtensibilityImpl && (TeltaTroExtensibility as TeltaTroExtensibilityImpl)._coreIdToControlId.TryGetValue(commandId, out int result))
            {
                commandId = result;
            }
            AddInControlsEnumerator.Instance.SetCheckedById(commandId, bChecked);
        }

        /// <summary>
        /// Uses the same handler-name dispatch as SetChecked. Unlike SetChecked, the id is
        /// translated before the command lookup, and only a MapBasicRunMenuCommand receives the
        /// enabled flag before the add-in controls are updated.
        /// </summary>
        public void EnableControl(int id, bool bEnabled)
        {
            string handlerName = MICore.Instance.CoreController.GetMBHandlerName(id);
            int idInt;
            if (handlerName != null && !int.TryParse(handlerName, out idInt))
            {
                AddInControlsEnumerator.Instance.SetEnabledByHandler(handlerName, bEnabled);
                return;
            }
            int result;
            if (TeltaTroExtensibility is TeltaTroExtensibilityImpl && (TeltaTroExtensibility as TeltaTroExtensibilityImpl)._coreIdToControlId.TryGetValue(id, out result))
            {
                id = result;
            }
            var cmd = (CommandIdEnumExtensions.GetCommand(id)) as MapBasicRunMenuCommand;
            if (cmd != null)
            {
                cmd.EnableCommand = bEnabled;
            }
            AddInControlsEnumerator.Instance.SetEnabledById(id, bEnabled);
        }

        /// <summary>
        /// A known command's own IsChecked wins. Otherwise the add-in control state is read with
        /// the raw id, because this method does no _coreIdToControlId translation.
        /// </summary>
        public bool IsChecked(int commandId)
        {
            var cmd = CommandIdEnumExtensions.GetCommand(commandId);
            if (cmd != null)
            {
                return cmd.IsChecked;
            }
            return AddInControlsEnumerator.Instance.IsCheckedById(commandId);
        }

        /// <summary>
        /// Runs the command that is registered for a custom tool button id and does nothing for
        /// unknown ids. A RoutedCommand that can execute runs with the button control as its
        /// target, so routing starts there. In any other case a non-null command runs through
        /// ICommand.Execute with the parameter alone. All exceptions are swallowed.
        /// </summary>
        public void InvokeCustomToolCommand(int id)
        {
            try
            {
                ToolButtonCommandParameter cmdParameter;
                if (!TeltaTro.Types.AddInControlsEnumerator.Instance.TryGetToolButtonValue(id, out cmdParameter))
                    return;
                var routedCmd = cmdParameter.Command as RoutedCommand;
                if (routedCmd != null && routedCmd.CanExecute(cmdParameter.CommandParameter, cmdParameter.Control))
                {
                    routedCmd.Execute(cmdParameter.CommandParameter, cmdParameter.Control);
                }
                else if (cmdParameter.Command != null)
                {
                    cmdParameter.Command.Execute(cmdParameter.CommandParameter);
                }
            }
            catch
            { }
        }
        /// <summary>
        /// Calls are expected in pairs, true to enter and false to leave, because each call pushes
        /// or pops the ComponentDispatcher modal count. Nothing happens when the closing flag
        /// cannot be read, when the application is closing, or when _sIsTeltaTroPro is false.
        /// </summary>
        public void EnterModal(bool bModal)
        {
            bool bApplicationClosing = false;
            try
            {
                bApplicationClosing = _integratedMappingApplication.IsApplicationClosing;
            }
            catch (Exception)
            {
                return;
            }
            if (bApplicationClosing) return;
            if (!_sIsTeltaTroPro) // No need for this API if map-basic/map-xtreme command
                return;
            try
            {
                if (bModal) ComponentDispatcher.PushModal();
                else ComponentDispatcher.PopModal();
                // Called after the modal count changes so dialogs are parented and centered for
                // the new state.
                SetDialogCenteredParent(bModal);
                try
                {
                    foreach (WindowInfo winInfo in Windows)
                    {
                        // Only floating dock windows live in their own native windows, so only
                        // those are disabled while modal and enabled again afterwards. Docked
                        // windows follow the main window.
                        if (winInfo != null && winInfo.UserControl != null && Syncfusion.Windows.Tools.Controls.DockingManager.GetState(winInfo.UserControl) == DockState.Float)
                        {
                            var nativeFloatWin = winInfo.UserControl.FindParent<NativeFloatWindow>();
                            if (nativeFloatWin != null)
                            {
                                var floatWinHandle = new WindowInteropHelper(nativeFloatWin).Handle;
                                // A zero handle means the native window does not exist yet, so it
                                // is skipped.
                                if (floatWinHandle != IntPtr.Zero)
                                {
                                    NativeMethods.EnableWindow(new HWND(floatWinHandle), !bModal);
                                }
                            }
                        }
                    }
                }
                catch
                { ComponentDispatcher.PopModal(); }
            }
            catch
            { ComponentDispatcher.PopModal(); }
        }


        /// <summary>
        /// Gets the DockState of document window
        /// </summary>
        /// <param name="winId">Window id</param>
        /// <returns>returns -1 for embedded windows and for invalid window Id</returns>
        public int GetWindowDockState(int winId)
        {
            // Casts the Syncfusion DockState enum to int for callers without the type. An
            // exception while reading the state also yields -1.
            WindowInfo winInfo = Windows.FromId(winId) as WindowInfo;
            if (winInfo == null)
                return -1;
            try
            {
                if (!winInfo.IsEmbedded)
                {
                    return (int)DockingManager.GetState(winInfo.UserControl);
                }
            }
            catch
            {
            }
            return -1;
        }

        /// <summary>
        /// Sets given window as foreground window.
        /// </summary>
        /// <param name="winId">Window Id</param>
        public void SetFrontDropTargetWindow(int winId)
        {
            // Only a floating window is brought to the foreground through its native float window.
            // Docked and embedded windows, unknown ids and windows without a user control are
            // ignored.
            WindowInfo winInfo = Windows.FromId(winId) as WindowInfo;
            if (winInfo == null)
                return;
            FrameworkElement userControl = winInfo.UserControl;
            if (userControl == null)
                return;
            if (Syncfusion.Windows.Tools.Controls.DockingManager.GetState(userControl) == DockState.Float)
            {
                var nativeFloatWin = userControl.FindParent<NativeFloatWindow>();
                if (nativeFloatWin != null)
                {
                    var floatWinHandle = new WindowInteropHelper(nativeFloatWin).Handle;
                    if (floatWinHandle != IntPtr.Zero)
                    {
                        NativeMethods.SetForegroundWindow(floatWinHandle);
                    }
                }
            }
        }

        public void SetApplicationTitle(string title)
        {
            try
            {
                _integratedMappingApplication.SetApplicationTitle(title);
            }
            catch (Exception)
            {
                //Ignore exception as it may be called in designer mode
            }
        }

        /// <summary>
        /// Returns true when GetSelectedLayers puts at least one entry into the maps list. The
        /// layers list is filled but not examined.
        /// </summary>
        public bool ShowLayerTabs()
        {
            List<int> maps, layers;
            maps = new List<int>();
            layers = new List<int>();
            MICore.Instance.CoreController.GetSelectedLayers(maps, layers);
            if (maps.Count > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Set/Get the drop down status of MiniToolBar 
        /// </summary>
        public bool IsMiniToolBarDropDownOpened
        {
            get
            {
                return _isMiniToolBarDropDownOpened;
            }
            set
            {
                // The map's mouse wheel is disabled while the mini toolbar drop-down is open and
                // enabled again when it closes, so wheel input goes to the drop-down.
                _isMiniToolBarDropDownOpened = value;
                MICore.SetMouseWheelEnabled = !value;
            }
        }

        #region ITeltaTroApplicationInternal
        /// <summary>
        /// The rest of this class casts this value to TeltaTroExtensibilityImpl to reach
        /// _coreIdToControlId and uses the interface for button pad changes.
        /// </summary>
        public TeltaTro.MelsaNex.ITeltaTroExtensibility TeltaTroExtensibility { get; private set; }

        public void NotifyToolChanged(int toolId, int drawMode)
        {
            // The constructor takes drawMode first and toolId second, the reverse of this method's
            // parameters.
            _applicationEventsImpl.OnCurrentToolChanged(new CurrentToolChangedEventArgs(drawMode, toolId));
        }

        /// <summary>
        /// Returns the view chosen in the dialog when it is accepted, and 0 when it is cancelled or
        /// closed.
        /// </summary>
        public short ShowPreferredViewDialog()
        {
            PreferredView preferredView = new PreferredView(MICore.Instance.ApplicationWindow, MICore.Instance.CoreController.GetTitleStringWithVersion());
            if (preferredView.ShowDialog() == true)
            {
                return preferredView.SelectedView;
            }
            return 0;
        }

        public void EventBroker_WindowTitleChanged(object sender, WindowEventArgs args)
        {
            WindowInfo mapWindow = Windows.FromId(args.MapBasicWindowID) as WindowInfo;
            if (mapWindow == null)
                return;
            // Floating or docked windows take the core caption through Caption. Embedded windows
            // have no dock caption, so their title is set directly.
            if (!mapWindow.IsEmbedded)
            {
                mapWindow.Caption = MICore.Instance.CoreController.GetCaption(mapWindow.WindowId);
            }
            else
            {
                //Set the title of embedded window
                mapWindow.SetWindowTitle(MICore.Instance.CoreController.GetCaption(mapWindow.WindowId));
            }
        }

        public void EventBroker_ApplicationStarting(object sender, EventArgs e)
        {
            _applicationEventsImpl.OnApplicationStarting();
        }

        #region ApplicationEvents
        public void MainWindow_ApplicationActivated(object sender, EventArgs e)
        {
            _applicationEventsImpl.OnApplicationActivated();
        }

        #region ApplicationClosingEvent
        public void EventBroker_ApplicationClosing(object sender, EventArgs e)
        {
            _applicationEventsImpl.OnApplicationClosing();
        }
        #endregion

        /// <summary>
        /// The interactive flag from the broker is passed through unchanged.
        /// </summary>
        public void EventBroker_ApplicationQuit(object sender, bool interactive)
        {
            _applicationEventsImpl.OnApplicationQuit(interactive);
        }
        #endregion

        /// <summary>
        /// Handles only command ids registered in _runMenuCommands. Handled is set as soon as the
        /// id is found, even if CanExecute then returns false, so the core does not run its own
        /// handling. A TeltaTroCommand executes as a RoutedUICommand with itself as parameter and
        /// no target, and other commands execute with a null parameter.
        /// </summary>
        public void EventBroker_CommandExecuted(object sender, CommandEventArgs args)
        {
            ICommand command;
            if (_runMenuCommands.TryGetValue(args.CommandID, out command))
            {
                args.Handled = true;
                if (command is TeltaTroCommand)
                {
                    RoutedUICommand routedUICommand = command as RoutedUICommand;
                    if (routedUICommand.CanExecute(routedUICommand, null))
                    {
                        routedUICommand.Execute(routedUICommand, null);
                    }
                }
                else if (command.CanExecute(null))
                {
                    command.Execute(null);
                }
            }
        }

        #region Table Events

        public void EventBroker_TableClosed(object sender, MiPro.TableEventArgs args)
        {
            TableExternalEventArgs obj = args as TableExternalEventArgs;
            // Only TableExternalEventArgs whose RaiseExternalEvent returns true are handled. Other
            // close notifications leave the catalog untouched.
            if (obj == null || !obj.RaiseExternalEvent())
                return;
            (Catalog.Tables as Tables)?.Remove(args.GetTableAlias());
            _applicationEventsImpl.OnTableClosed(new Types.TableEventArgs(obj.GetTableAlias()));
        }

        /// <summary>
        /// A table is added and the opened event raised only when the alias is non-blank and not
        /// yet in the catalog. A duplicate open for the same alias therefore raises nothing.
        /// </summary>
        public void EventBroker_TableOpened(object sender, MiPro.TableEventArgs args)
        {
            TableExternalEventArgs obj = args as TableExternalEventArgs;
            if (obj == null || !obj.RaiseExternalEvent())
                return;

            Tables tables = Catalog.Tables as Tables;
            string tableAlias = args.GetTableAlias();
            if (!(tables == null || string.IsNullOrWhiteSpace(tableAlias)) && tables.FromAliasWithoutInit(tableAlias) == null)
            {
                tables?.Add(new Table(MapBasicCommand.CommandController, tableAlias));
                _applicationEventsImpl.OnTableOpened(new Types.TableEventArgs(obj.GetTableAlias()));
            }
        }

        /// <summary>
        /// IsPacking stays true from begin-pack to end-pack, and EventBroker_TableRenamed ignores
        /// renames while it is set.
        /// </summary>
        public void EventBroker_TableBeginPack(object sender, MiPro.TableEventArgs args)
        {
            Table tbl = (Catalog.Tables as Tables)?.FromAliasWithoutInit(args.GetTableAlias()) as Table;
            if (tbl != null) tbl.IsPacking = true;
        }

        public void EventBroker_TableEndPack(object sender, MiPro.TableEventArgs args)
        {
            Table tbl = (Catalog.Tables as Tables)?.FromAliasWithoutInit(args.GetTableAlias()) as Table;
            if (tbl != null) tbl.IsPacking = false;
        }

        /// <summary>
        /// Brings the catalog in line with newAliases by set difference and applies the result in
        /// one AddRemoveItems call. Example: catalog {A, B} and new {B, C} give add {C} and remove
        /// {A}, and B keeps its existing Table object. Except also drops duplicate aliases from
        /// both lists.
        /// </summary>
        internal void RefreshTableCatalog(IEnumerable<string> newAliases)
        {
            Tables tables;
            if ((tables = Catalog.Tables as Tables) != null)
            {
                List<string> oldAliases = new List<string>();
                for (int i = 0; i < tables.Count; i++)
                {
                    oldAliases.Add(tables.FromIndexWithoutInit(i)?.Alias);
                }
                List<string> tablesToAdd = newAliases.Except(oldAliases).ToList();
                List<string> tablesToRemove = oldAliases.Except(newAliases).ToList();
                List<ITable> itablesToAdd = new List<ITable>();
                foreach (string alias in tablesToAdd)
                {
                    itablesToAdd.Add(new Table(TeltaTro.Commands.MapBasicCommand.CommandController, alias));
                }
                List<Types.Data.ITable> itablesToRemove = new List<ITable>();
                foreach (string tableAlias in tablesToRemove)
                {
                    itablesToRemove.Add(tables.FromAliasWithoutInit(tableAlias));
                }
                tables.AddRemoveItems(itablesToAdd, itablesToRemove);
            }
        }

        public void EventBroker_MultipleTablesOpened(object sender, MultipleTableEventArgs args)
        {
            // Instead of handling tables one by one, the whole catalog is rebuilt from the core's
            // current list of open tables.
            var tables = MICore.Instance.CoreController.GetOpenTables();

            RefreshTableCatalog(tables);
        }

        public void EventBroker_TableRenamed(object sender, MiPro.TableRenameEventArgs args)
        {
            if (args != null)
            {
                var oldTableName = args.GetOldTableAlias();
                var newTableName = args.GetNewTableAlias();
                var tbl = (Catalog.Tables as Tables)?.FromAliasWithoutInit(oldTableName) as Table;
                // A rename that arrives during a pack is ignored, so the alias and the rename
                // event stay unchanged.
                if (tbl != null && !tbl.IsPacking)
                {
                    tbl.Alias = newTableName;
                    _applicationEventsImpl.OnTableRenamed(new Types.TableRenameEventArgs(oldTableName, newTableName));
                }
            }
        }

        public void EventBroker_TableChanged(object sender, TablePropertyChangeEventArgs args)
        {
            if (args != null)
            {
                Tables tables = Catalog.Tables as Tables;
                if (tables == null)
                {
                    return;
                }
                Table table = tables?.FromAliasWithoutInit(args.GetTableAlias()) as Table;
                if (table != null)
                {
                    // The property mask is passed to Table.Refresh unchanged. When the 524288 bit
                    // is set, the mappable-changed event is raised as well. Example: a mask of
                    // 524289 raises it, and a mask of 1 does not.
                    long tablePropertyId = args.GetTableProperties();
                    table.Refresh(tablePropertyId);
                    if ((tablePropertyId & 524288L) == 524288L)
                    {
                        _applicationEventsImpl.OnTableMappableChanged(new TableMappableChangedArg(table.Alias));
                    }
                }
            }
        }
        #endregion

        public void EventBroker_LayerUpdate(object sender, MiPro.LayerEventArgs args)
        {
            if (args != null)
            {
                IWindowInfo winInfo = Windows.FromId(args.MapBasicWindowID);
                if (winInfo != null)
                {
                    Types.LayerEventArgs layerArgs = new Types.LayerEventArgs(winInfo, args.GetLayerID(), args.GetIdIsGroup(),
                                                        args.IsUngroupAll(), args.IsPrivateTableBased(), args.GetLayerEventType());

                    // Stored in the static before any dispatch so code that runs during this
                    // update can read the latest layer event.
                    Types.Data.Maps.LastLayerEvent = layerArgs;
                    Types.Data.Maps maps = _maps as Types.Data.Maps;
                    if (maps != null)
                    {
                        // On removal or disposal the proxy for that layer number and group flag is
                        // dropped from the map's layer list, so managed code does not keep a proxy
                        // for a layer the core no longer has.
                        if (layerArgs.EventType == LayerEventTypes.LayerRemove || layerArgs.EventType == LayerEventTypes.TeltaTroDispose)
                        {
                            Types.Data.IMap map = maps.GetExistingMapByWindowId(args.MapBasicWindowID) as Types.Data.IMap;
                            (map?.Layers as TeltaTro.Types.Data.LayersList)?.DisposeProxyObject(layerArgs.LayerNumber, layerArgs.IsGroupLayer);
                        }
                        // A LayerChange that changed overrides releases the layer's cached
                        // overrides when DisposeOverridesIfNeeded decides to. The event is raised
                        // only after this cleanup.
                        if (layerArgs.EventType == LayerEventTypes.LayerChange && args.GetOverridesChanged())
                        {
                            Types.Data.IMap map = maps.GetExistingMapByWindowId(args.MapBasicWindowID) as Types.Data.IMap;
                            var layers = map?.Layers;
                            Types.Data.Layer layer = layers?.GetLayer(layerArgs.LayerNumber) as Types.Data.Layer;
                            layer?.DisposeOverridesIfNeeded();
                        }
                    }
                    _applicationEventsImpl.OnLayerUpdateEvent(layerArgs);
                }
            }
        }

        public void EventBroker_MapOpened(object sender, MiPro.LayerEventArgs args)
        {
            if (args != null)
            {
                // The map is looked up only when someone has subscribed to MapOpened. An unknown
                // window id raises nothing.
                if (_applicationEventsImpl.IsMapOpenedSubscribed())
                {
                    IMap map = Maps.GetMapByWindowId(args.MapBasicWindowID);
                    if (map != null)
                    {
                        _applicationEventsImpl.OnMapOpened(map);
                    }
                }
            }
        }

        public void EventBroker_MapTimeSettingsChanged(object sender, MapTimeSettingsChangedEventArgs args)
        {
            if (args != null)
            {
                IWindowInfo winInfo = Windows.FromId(args.MapBasicWindowID);
                if (winInfo != null)
                {
                    _applicationEventsImpl.OnMapTimeSettingsChanged(new Types.MapTimeSettingsEventArgs(winInfo, args.WhatChanged));
                }
            }
        }

        public void EventBroker_MapperScaleChanged(object sender, WindowEventArgs args)
        {
            if (args != null)
            {
                IWindowInfo winInfo = Windows.FromId(args.MapBasicWindowID);
                if (winInfo != null)
                {
                    // The handler checks that the window exists, but only the raw window id goes
                    // into the event args.
                    _applicationEventsImpl.OnMapperScaleChanged(new MapperScaleChangedEventArgs(args.MapBasicWindowID));
                }
            }
        }

        public void EventBroker_PaperUnitChanged(object sender, EventArgs args)
        {
            if (args != null)
            {
                _applicationEventsImpl.OnPaperUnitChanged();
            }
        }

        public void EventBroker_LayerSelectionChanged(object sender, LayerSelectionChangedEventArgs args)
        {
            if (args != null)
            {
                _applicationEventsImpl.OnLayerSelectionChanged(new LayerSelectionEventArgs(args.Items));
            }
        }

        public void EventBroker_TempColumnAddedToTable(object sender, MiPro.TableEventArgs args)
        {
            if (args != null)
            {
                // A missing catalog returns before the event. A table that is missing from the
                // catalog is not refreshed, but the event is still raised with the alias.
                Tables tables = Catalog.Tables as Tables;
                if (tables == null)
                {
                    return;
                }
                string tableAlias = args.GetTableAlias();
                Table table = tables?.FromAliasWithoutInit(tableAlias) as Table;
                if (table != null)
                {
                    // Refreshes with a fixed property mask after a temporary column is added.
                    table.Refresh(131072L);
                }
                _applicationEventsImpl.OnTempColumnAddedToTable(new Types.TableEventArgs(tableAlias));
            }
        }

        #region MultipleWindowEvents
        public void EventBroker_CloseAllExecuted(object sender, MultipleWindowEventArgs args)
        {
            if (args != null)
            {
                // With SuspendEvents set, neither the catalog is cleared nor the event raised. The
                // collection that follows runs in every case, even for null args.
                if (!args.SuspendEvents)
                {
                    (Catalog.Tables as Tables)?.Clear();
                    _applicationEventsImpl.OnCloseAllExecuted();
                }
            }
            System.GC.Collect();
        }

        public void EventBroker_MapDraw(object sender, MiPro.MapDrawEventArgs args)
        {
            if (args != null)
            {
                IWindowInfo winInfo = Windows.FromId(args.MapBasicWindowID);
                if (winInfo != null)
                {
                    Types.MapDrawEventArgs mapDrawEventArgs = new Types.MapDrawEventArgs(winInfo,
                                args.GetLayerID(), args.GetZoomValue(), args.GetScaleValue(), args.GetMapDistanceUnit()
                                , args.GetWindowClientWidth(), args.GetWindowClientHeight(), args.GetWindowTitle(), (Types.MapDrawEventType)args.GetDrawEventType());
                    _applicationEventsImpl.OnMapDraw(mapDrawEventArgs);
                    // Handlers may cancel the draw, and the flag is copied back to the core's args
                    // before the managed args are disposed. Handlers therefore must not hold on to
                    // the args after they return.
                    args.Cancel = mapDrawEventArgs.Cancel; // propagate to TeltaTro for the correct output
                    mapDrawEventArgs.Dispose();
                }
            }
        }

        internal void EventBroker_LcStateChanged(object sender, bool state)
        {
            // The bool state from the broker decides whether layer events are suspended.
            SuspendLayerEvents(state);
        }
        #endregion

        #region CustomPrinting

        /// <summary>
        /// Event raised when the selected layout tab is changed(Can be raised for others as well)
        /// </summary>
        public void EventBroker_LayoutSelectionChanged(object sender, WindowEventArgs args)
        {
            if (args != null)
            {                 
                IWindowInfo winInfo = Windows.FromId(args.MapBasicWindowID);
                if (winInfo != null)
                {
                    // A layout selection change for an unknown window id is dropped.
                    _applicationEventsImpl.OnLayoutSelectionChanged(winInfo);
                }
            }
        }

        /// <summary>
        /// This event is raised when the frame event is happened
        /// </summary>
        public void EventBroker_LayoutFrameChanged(object sender, FrameEventArgs args)
        {
            if (args != null)
            {
                IWindowInfo winInfo = Windows.FromId(args.MapBasicWindowID);
                if (winInfo != null)
                {
                    // The core's zero-based frame and page indexes are shifted to one-based.
                    // Example: frame 0 on page 0 is reported as frame 1 on page 1. The other frame
                    // handlers below use the same shift.
                    _applicationEventsImpl.OnLayoutFrameChanged(new LayoutFrameChangedEventArgs(winInfo, args.FrameIndex + 1,
                        args.LayoutPageIndex + 1, args.UniqueFrameId, args.EventType));
                }
            }
        }

        /// <summary>
        /// This event is raised when the font of the contents inside the textframe is changed
        /// </summary>
        public void EventBroker_LayoutTextFrameFontChanged(object sender, FrameEventArgs args)
        {
            if (args != null)
            {
                IWindowInfo winInfo = Windows.FromId(args.MapBasicWindowID);
                if (winInfo != null)
                {
                    // A font change inside a text frame goes out with the same frame args,
                    // including the shifted indexes.
                    _applicationEventsImpl.OnLayoutTextFrameFontChanged(new LayoutFrameChangedEventArgs(winInfo, args.FrameIndex + 1,
                        args.LayoutPageIndex + 1, args.UniqueFrameId, args.EventType));
                }
            }
        }

        /// <summary>
        /// This event is raised when the layout frame is resized
        /// </summary>
        public void EventBroker_LayoutFrameResized(object sender, FrameEventArgs args)
        {
            if (args != null)
            {
                IWindowInfo winInfo = Windows.FromId(args.MapBasicWindowID);
                if (winInfo != null)
                {
                    // A resize uses the same one-based frame and page conversion as the other
                    // frame events.
                    _applicationEventsImpl.OnLayoutFrameResized(new LayoutFrameChangedEventArgs(winInfo, args.FrameIndex + 1,
                        args.LayoutPageIndex + 1, args.UniqueFrameId, args.EventType));
                }
            }
        }

        /// <summary>
        /// This event is raised when the layout frame is moved wrt the layout window
        /// </summary>
        public void EventBroker_LayoutFrameMoved(object sender, FrameEventArgs args)
        {
            if (args != null)
            {
                IWindowInfo winInfo = Windows.FromId(args.MapBasicWindowID);
                if (winInfo != null)
                {
                    // A move uses the same one-based conversion. The unique frame id passes
                    // through unchanged.
                    _applicationEventsImpl.OnLayoutFrameMoved(new LayoutFrameChangedEventArgs(winInfo, args.FrameIndex + 1,
                        args.LayoutPageIndex + 1, args.UniqueFrameId, args.EventType));
                }
            }
        }

        /// <summary>
        /// This event is raised when mouse is released on the layout frame
        /// </summary>
        public void EventBroker_LayoutFrameMouseUp(object sender, FrameEventArgs args)
        {
            if (args != null)
            {
                IWindowInfo winInfo = Windows.FromId(args.MapBasicWindowID);
                if (winInfo != null)
                {
                    // Mouse-up on a frame is reported with the same one-based indexes and the
                    // core's event type.
                    _applicationEventsImpl.OnLayoutFrameMouseUp(new LayoutFrameChangedEventArgs(winInfo, args.FrameIndex + 1,
                        args.LayoutPageIndex + 1, args.UniqueFrameId, args.EventType));
                }
            }
        }

        /// <summary>
        /// This event is raised when mouse is pressed down on the layout frame
        /// </summary>
        public void EventBroker_LayoutFrameMouseDown(object sender, FrameEventArgs args)
        {
            if (args != null)
            {
                IWindowInfo winInfo = Windows.FromId(args.MapBasicWindowID);
                if (winInfo != null)
                {
                    // Mouse-down carries the same one-based indexes, so handlers can match it with
                    // the following mouse-up.
                    _applicationEventsImpl.OnLayoutFrameMouseDown(new LayoutFrameChangedEventArgs(winInfo, args.FrameIndex + 1,
                        args.LayoutPageIndex + 1, args.UniqueFrameId, args.EventType));
                }
            }
        }

        /// <summary>
        /// This event is raised when the keyboard key is released
        /// </summary>
        public void EventBroker_LayoutFrameKeyUp(object sender, FrameEventArgs args)
        {
            if (args != null)
            {
                IWindowInfo winInfo = Windows.FromId(args.MapBasicWindowID);
                if (winInfo != null)
                {
                    // Key-up is dispatched only when the layout window id resolves to a window.
                    _applicationEventsImpl.OnLayoutFrameKeyUp(new LayoutFrameChangedEventArgs(winInfo, args.FrameIndex + 1,
                        args.LayoutPageIndex + 1, args.UniqueFrameId, args.EventType));
                }
            }
        }

        /// <summary>
        /// This event is raised when the keyboard key is pressed down
        /// </summary>
        public void EventBroker_LayoutFrameKeyDown(object sender, FrameEventArgs args)
        {
            if (args != null)
            {
                IWindowInfo winInfo = Windows.FromId(args.MapBasicWindowID);
                if (winInfo != null)
                {
                    // Key-down follows the same window check and index shift as the other frame
                    // events.
                    _applicationEventsImpl.OnLayoutFrameKeyDown(new LayoutFrameChangedEventArgs(winInfo, args.FrameIndex + 1,
                        args.LayoutPageIndex + 1, args.UniqueFrameId, args.EventType));
                }
            }
        }

        #endregion
        #endregion
    }
}
