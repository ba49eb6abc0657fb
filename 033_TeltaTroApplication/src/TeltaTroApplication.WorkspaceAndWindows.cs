/*
 * Connects the native mapping core to the WPF shell. The core calls these public methods with
 * integer window, menu and field ids. Each method looks the id up in Windows and casts it to
 * WindowInfo, then either forwards the request to _integratedMappingApplication or raises an event
 * through _applicationEventsImpl. Most calls into the mapping application sit in try/catch blocks
 * that discard the exception and return a default value, so a failing UI operation does not reach
 * the core. Workspace notifications pass on only paths with a .wor or .mws extension, expanded to
 * full paths, and the static tool lists on ToolManagerControl are cleared and refilled from the
 * core on each change notification.
 */
using TeltaTro.Constants;
using TeltaTro.Controls;
using TeltaTro.MelsaNex;
using TeltaTro.MelsaNex.Controls;
using TeltaTro.MelsaNex.Controls.Layout;
using TeltaTro.MelsaNex.Dialogs;
using TeltaTro.MelsaNex.MiLiApiClient;
using TeltaTro.MelsaNex.MiLiApiClient.LiApi;
using TeltaTro.StyleResources.Converters;
using TeltaTro.Types;
using TeltaTro.Types.Data;
using TeltaTroPro;
using Syncfusion.Windows.Tools.Controls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Interop;
using System.Windows.Media;

namespace TeltaTro.Application
{
    internal partial class TeltaTroApplication : ITeltaTroApplicationInternal
    {
        #region TeltaTroApplication functions
        /// <summary>
        /// Finds the first window of type WorkspaceExplorer and clears its container's content.
        /// With the content gone, a later CreateWorkspaceExplorerContent call finds no
        /// WorkspaceExplorer there and builds a fresh one. Nothing happens if no such window exists
        /// or if its UserControl is not a ToolWindowContainer.
        /// </summary>
        public void DestroyWorkspaceExplorerContent()
        {
            WindowInfo winInfo = Windows.FirstOrDefault(x => x.WindowType == WindowType.WorkspaceExplorer) as WindowInfo;
            if (winInfo != null)
            {
                ToolWindowContainer elContainer = winInfo.UserControl as ToolWindowContainer;

                if (elContainer != null)
                {
                    elContainer.DocumentContent = null;
                }
            }
        }

        /// <summary>
        /// Both out controls start as null. They stay null when no workspace explorer window is
        /// registered, when its UserControl is not a ToolWindowContainer, or when the container
        /// already holds a WorkspaceExplorer, because the private overload then skips creation.
        /// </summary>
        public void CreateWorkspaceExplorerContent(out System.Windows.FrameworkElement lcControl, out System.Windows.FrameworkElement tlControl)
        {
            lcControl = null;
            tlControl = null;
            WindowInfo winInfo = Windows.FirstOrDefault(x => x.WindowType == WindowType.WorkspaceExplorer) as WindowInfo;
            if (winInfo != null)
            {
                ToolWindowContainer elContainer = winInfo.UserControl as ToolWindowContainer;

                if (elContainer != null)
                {
                    CreateWorkspaceExplorerContent(elContainer, out lcControl, out tlControl);
                }
            }
        }

        /// <summary>
        /// Create the workspace Explorer content for a given window container
        /// </summary>
        /// <param name="elContainer">The tool window container that hosts the workspace explorer</param>
        /// <param name="lcControl">LayerControl</param>
        /// <param name="tlControl">TableListControl</param>
        private void CreateWorkspaceExplorerContent(ToolWindowContainer elContainer, out System.Windows.FrameworkElement lcControl, out System.Windows.FrameworkElement tlControl)
        {
            // The out parameters are set only when a new WorkspaceExplorer is built. If the
            // container already hosts one, that explorer is kept and callers get null for both
            // controls.
            lcControl = null;
            tlControl = null;
            if (elContainer != null)
            {
                if (!(elContainer.DocumentContent is WorkspaceExplorer))
                {
                    // The LayerControl and TableList references are taken from the new explorer
                    // before it is attached to the container. The explorer receives the
                    // application's Windows and Connections collections, and the connection tree's
                    // ItemsSource is then pointed at the explorer's OpenConnectionList.
                    WorkspaceExplorer toolControl = new WorkspaceExplorer();
                    lcControl = toolControl.LayerControl;
                    tlControl = toolControl.TableList;

                    toolControl.OpenWindowList = Windows;
                    toolControl.OpenConnectionList = Connections;
                    toolControl.ConnectionListControl.ConnectionListTreeView.ItemsSource = toolControl.OpenConnectionList;
                    elContainer.DocumentContent = toolControl;
                    if (elContainer.DocumentContent is WorkspaceExplorer uv)
                    {
                        if (uv.TableList != null)
                        {
                            // Each child control's IsActive is bound one way to elContainer
                            // through the path held in IsKeyboardFocusWithin. The child's active
                            // state therefore follows the whole tool window container rather than
                            // the child alone. Every child gets its own Binding instance.
                            Binding BindingActive = new Binding(IsKeyboardFocusWithin)
                            {
                                Source = elContainer,
                                Mode = BindingMode.OneWay
                            };
                            uv.TableList.SetBinding(TlvControl_Ux.IsActiveProperty, BindingActive);
                            // Both selection brushes are resolved from style keys relative to
                            // elContainer. This gives the table list one colour for selected rows
                            // while it is active and another while it is inactive.
                            uv.TableList.SelectedItemBackgroundBrush = (System.Windows.Media.Brush)StyleKeyToBrushProvider.Convert("SelectedItemBackground", elContainer);
                            uv.TableList.SelectedItemInactiveBackgroundBrush = (System.Windows.Media.Brush)StyleKeyToBrushProvider.Convert("InactiveSelectedItemBackground", elContainer);
                        }
                        if (uv.LayerControl != null)
                        {
                            Binding BindingActive = new Binding(IsKeyboardFocusWithin)
                            {
                                Source = elContainer,
                                Mode = BindingMode.OneWay
                            };
                            uv.LayerControl.SetBinding(LcControl_Ux.IsActiveProperty, BindingActive);
                        }
                        if (uv.WindowListControl != null)
                        {
                            Binding BindingActive = new Binding(IsKeyboardFocusWithin)
                            {
                                Source = elContainer,
                                Mode = BindingMode.OneWay
                            };
                            uv.WindowListControl.SetBinding(WindowListControl.IsActiveProperty, BindingActive);
                        }
                        if (uv.ConnectionListControl != null)
                        {
                            Binding BindingActive = new Binding(IsKeyboardFocusWithin)
                            {
                                Source = elContainer,
                                Mode = BindingMode.OneWay
                            };
                            uv.ConnectionListControl.SetBinding(ConnectionListControl.IsActiveProperty, BindingActive);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Acts only when winType equals WorkspaceExplorer; any other type returns with both out
        /// controls null. The record is added to InternalWindowList before the mapping application
        /// hears of it. The docking state is passed as its enum name under the key State, and every
        /// state except Hidden also activates the window. Exceptions from the mapping application
        /// are discarded, and the record stays registered.
        /// </summary>
        public void CreateWorkspaceExplorer(int winType, int windowId, DockingWindowState state, System.Drawing.Rectangle position, out System.Windows.FrameworkElement lcControl, out System.Windows.FrameworkElement tlControl, IntPtr hwnd = default)
        {
            lcControl = null;
            tlControl = null;
            if (winType.Equals((int)WindowType.WorkspaceExplorer))
            {
                ToolWindowContainer uc = new ToolWindowContainer(null, windowId, (WindowType)winType);
                CreateWorkspaceExplorerContent(uc, out lcControl, out tlControl);       
                WindowInfo winInfo = new WindowInfo(windowId, winType, MICore.Instance.CoreController.GetCaption(windowId), uc);
                InternalWindowList.Add(winInfo);

                try
                {
                    _integratedMappingApplication.WindowCreated(winInfo, new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>("State", state.ToString()) });
                    if (state != DockingWindowState.Hidden)
                    {
                        _integratedMappingApplication.SetActiveWindow(winInfo, true);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Open a context menu
        /// </summary>
        /// <param name="x">The X location</param>
        /// <param name="y">The Y location</param>
        public void OpenMapperWpfContextMenu(double x, double y)
        {
            // Opens the map context menu through the shared Instance, then shows the mini toolbar
            // if one exists. The toolbar's PlacementTarget is set to the map context menu only
            // while it is still null, so a target set on an earlier call is kept. The x and y
            // values are passed on, but placement does not use them.
            Instance.OpenContextMenuOrRePositionContextMenu(((int)WindowType.ViewWindow), ((int)ContextMenuId.MAP), x, y);
            var MapMiniToolBar = Instance.ContextMenus.MapMiniToolBar;
            if (MapMiniToolBar != null)
            {
                ContextMenu winCtxMenu = Instance.ContextMenus.GetContextMenu(ContextMenuId.MAP);
                if (winCtxMenu != null)
                {
                    if (MapMiniToolBar.PlacementTarget == null)
                        MapMiniToolBar.PlacementTarget = winCtxMenu;
                }
                MapMiniToolBar.IsOpen = true;
            }

        }

        /// <summary>
        /// OpenContextMenuOrRePositionContextMenu
        /// </summary>
        /// <param name="winType">Window Type</param>
        /// <param name="menuId">MenuId</param>
        /// <param name="x">x position not supported, always opens the context menu at mouse position</param>
        /// <param name="y">y position not supported, always opens the context menu at mouse position</param>
        public void OpenContextMenuOrRePositionContextMenu(int winType, int menuId, double x, double y)
        {
            // Returns quietly when ContextMenus has no menu for the id. For ACCESSDBQUERY windows
            // the placement is switched to the mouse point. Placement is a property of the menu
            // object, so that setting stays on the menu for later openings from any window type.
            ContextMenu winCtxMenu = ContextMenus.GetContextMenu((ContextMenuId)menuId);
            if (winCtxMenu == null)
            {
                return;
            }

            if (winType == (int)WindowType.ACCESSDBQUERY)
            {
                winCtxMenu.Placement = PlacementMode.MousePoint;
            }

            winCtxMenu.IsOpen = true;
        }

        /// <summary>
        /// Casts the integer to ContextMenuId and returns whatever ContextMenus gives for it.
        /// </summary>
        public ContextMenu GetContextMenu(int menuId)
        {
            {
                return ContextMenus.GetContextMenu((ContextMenuId)menuId);
            }
        }


        /// <summary>
        /// Hide the context menu
        /// </summary>
        /// <param name="menuId">MenuID</param>
        public void CloseContextMenu(int winId, int winType, int menuId)
        {
            // The menu is looked up by menuId alone; winId and winType do not affect which menu
            // closes.
            ContextMenu winCtxMenu = ContextMenus.GetContextMenu((ContextMenuId)menuId);
            if (winCtxMenu == null)
            {
                return;
            }

            winCtxMenu.IsOpen = false;
        }
        public void CloseWindow(int windowId)
        {
            // Unknown ids return with no effect.
            WindowInfo winInfo = Windows.FromId(windowId) as WindowInfo;
            if (winInfo == null)
            {
                return;
            }

            // Notifies the mapping application first. For map view windows, it also disposes the
            // proxy for this window id, but only when _maps is the concrete Maps type. Any
            // exception here is swallowed so that the cleanup below still runs.
            try
            {
                _integratedMappingApplication.WindowClosed(winInfo);
                if (winInfo.WindowType == WindowType.ViewWindow)
                {
                    if (_maps is Maps mapsImpl)
                    {
                        mapsImpl.DisposeProxyObject(winInfo.WindowId);
                    }
                }
            }
            catch
            {
            }

            // Closing the MORETOOLS window detaches MapBasicUserControl from PostCommand before
            // the reference is dropped, so the event no longer calls into the discarded control.
            if (winInfo.WindowType == WindowType.MORETOOLS)
            {
                if (MapBasicUserControl != null)
                {
                    Events.PostCommand -= MapBasicUserControl.EventsOnPostCommand;
                    MapBasicUserControl = null;
                }
            }

            // The record is removed from the list before it is disposed. Both steps come after the
            // notifications above, so those handlers still see a registered, undisposed window.
            InternalWindowList.Remove(winInfo);
            winInfo.Dispose();
        }

        public void PreviewCloseWindow(int windowId)
        {
            // Lets the mapping application react before the close happens. Unknown ids are ignored
            // and exceptions are swallowed. Nothing is removed here; CloseWindow does that.
            WindowInfo winInfo = Windows.FromId(windowId) as WindowInfo;
            if (winInfo == null)
            {
                return;
            }

            try
            {
                _integratedMappingApplication.PreviewWindowClosed(winInfo);
            }
            catch
            {
            }
        }

        public bool ShowWindow(int windowId, bool show)
        {
            // Returns false only for an unknown id. Once the id resolves, the result is true even
            // if WindowShowing throws.
            WindowInfo winInfo = Windows.FromId(windowId) as WindowInfo;
            if (winInfo == null)
            {
                return false;
            }

            try
            {
                _integratedMappingApplication.WindowShowing(winInfo, show);
            }
            catch
            {
            }
            return true;
        }
        public bool IsWindowShown(int windowId)
        {
            // Reads Visible through IWindowInfo without casting to WindowInfo. An unknown id
            // counts as not shown.
            IWindowInfo winInfo = Windows.FromId(windowId);
            bool bVisible = false;
            if (winInfo != null)
            {
                bVisible = winInfo.Visible;
            }
            return bVisible;
        }

        public bool IsWindowInDefaultState(int windowId)
        {
            // Returns true unless the window is a normal docked window whose current WindowState
            // differs from its stored default dock state. Unknown, embedded and reparented windows
            // report true, as does any failure while reading the state. The default state enum is
            // cast to int for the comparison, so the WindowState property must use the same
            // numbering.
            WindowInfo winInfo = Windows.FromId(windowId) as WindowInfo;
            if (winInfo != null)
            {
                if (!winInfo.IsEmbedded && !winInfo.IsReparented)
                {
                    try
                    {
                        var defaultState = winInfo._defaultDockState;
                        var state = _integratedMappingApplication.GetWindowProperty<int>(winInfo, WindowProps.WindowState);
                        return (int)defaultState == state;
                    }
                    catch
                    {
                    }
                }
            }
            return true;
        }

        public void SetStatusFieldText(int nField, string statusBarFieldText)
        {
            var mainWindow = MainWindow;
            // The integer field index is cast directly to StatusFields, and the text is handed to
            // subscribers through the status text event.
            _applicationEventsImpl.OnSetStatusFieldTextChanged(new StatusFieldTextEventArgs((StatusFields)nField, statusBarFieldText));
        }

        public string[] GetStatusFieldText(int field)
        {
            return _integratedMappingApplication.GetStatusFieldText(field);
        }

        public void ConfigureStatusField(int windowId, int winType)
        {
            // An unknown id yields a null WindowInfo. That null is still passed in the event args
            // together with the given window type.
            WindowInfo winInfo = Windows.FromId(windowId) as WindowInfo;

            var mainWindow = MainWindow;
            _applicationEventsImpl.OnConfigureStatusField(new StatusFieldConfigureEventArgs(winInfo, (WindowType)winType));
        }
        public void SetStatusFieldVisibility(int nField, bool bShow)
        {
            // Raises the visibility event, with the integer field index cast to StatusFields.
            _applicationEventsImpl.OnSetStatusFieldVisibilityChanged(new StatusFieldVisibilityEventArgs((StatusFields)nField, bShow));
        }

        /// <summary>
        /// Call on the outofbandhandler to post a command in TeltaTro
        /// </summary>
        /// <param name="command">String containing the command</param>
        public void PostCommand(string command)
        {
            // Forwards the command text unchanged through OnPostCommand.
            _applicationEventsImpl.OnPostCommand(command);
        }
        public void NotifyWinChanged(int win)
        {
            // Ids not found in Windows are ignored; otherwise the window-changed event is raised
            // with the record.
            WindowInfo winInfo = Windows.FromId(win) as WindowInfo;
            if (winInfo == null)
            {
                return;
            }

            _applicationEventsImpl.OnWinChangedEvent(winInfo);
        }

        /// <summary>
        /// Notify UX that workspace loading is is in progress.
        /// </summary>
        /// <param name="path">Path to the opened workspace</param>
        public void NotifyWorkspaceOpening(String path)
        {
            try
            {
                // Only paths ending in .wor or .mws produce the event, and the comparison ignores
                // case. For example, a path ending in Map.WOR passes, while one ending in .tab or
                // with no extension is dropped. The path is expanded with Path.GetFullPath, so a
                // relative name resolves against the current directory. If GetFullPath throws on
                // an invalid path, the exception is swallowed and no event is raised.
                if (!string.IsNullOrWhiteSpace(path) &&
                    new[] { ".wor", ".mws" }.Any(p => string.Compare(p, Path.GetExtension(path), StringComparison.OrdinalIgnoreCase) == 0))
                {
                    _applicationEventsImpl.OnWorkspaceOpening(Path.GetFullPath(path));
                }
            }
            catch { }
        }

        /// <summary>
        /// Notify UX that workspace load is complete.
        /// </summary>
        /// <param name="path">Path to the opened workspace</param>
        public void NotifyWorkspacesOpened(String path, bool bAutoLoad)
        {
            try
            {
                // Uses the same extension filter as NotifyWorkspaceOpening. bAutoLoad travels with
                // the full path in WorkSpaceEventArgs.
                if (!string.IsNullOrWhiteSpace(path) &&
                    new[] { ".wor", ".mws" }.Any(p => string.Compare(p, Path.GetExtension(path), StringComparison.OrdinalIgnoreCase) == 0))
                {
                    _applicationEventsImpl.OnWorkspacesOpened(new WorkSpaceEventArgs(Path.GetFullPath(path), bAutoLoad));
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Notify UX to load the workspace as Untitled
        /// </summary>
        /// <param name="value">value indicating wether to load untitled</param>
        public void NotifyMultipleWorkspaceAsUntitled(bool value)
        {
            try
            {
                // This method and NotifyStartupWorkspace raise the same opening-type event. Here
                // only the first flag carries the value, and the second is false.
                _applicationEventsImpl.OnWorkspaceOpeningType(new WorkSpaceOpeningTypeEventArgs(value, false));
            }
            catch { }
        }

        /// <summary>
        /// Notify UX of the workspace loading type (Startup / not)
        /// </summary>
        /// <param name="value">value indicating wether to load untitled</param>
        public void NotifyStartupWorkspace(bool value)
        {
            try
            {
                // Mirrors NotifyMultipleWorkspaceAsUntitled: the first flag is false and the
                // second carries the value.
                _applicationEventsImpl.OnWorkspaceOpeningType(new WorkSpaceOpeningTypeEventArgs(false, value));
            }
            catch { }
        }

        /// <summary>
        /// Notify to UX to ignore workspace dirty event handling. This is used when workspace load is in progess and windows are loaded.
        /// </summary>
        /// <param name="bIgnore">bool to indicate whether to ignore dirty event handling</param>
        public void NotifyWorkspaceDirtyEvents(bool bIgnore)
        {
            try
            {
                // Passes bIgnore to subscribers; exceptions from handlers are discarded.
                _applicationEventsImpl.OnWorkspaceDirtyEventHandling(new WorkSpaceDirtyHandlingEventArgs(bIgnore));
            }
            catch { }
        }

        /// <summary>
        /// Notify UX of the workspace to be opened
        /// </summary>
        /// <param name="path">Path to the about to be opened workspace</param>
        /// <returns>a bool indicating wether to continue opening the workspace or cancel the operation</returns>
        public bool NotifyPreviewWorkspaceOpening(String path)
        {
            try
            {
                // The return value means cancel. A handler can set Cancelled on the args during
                // OnPreviewWorkspaceOpening, and that flag is returned. Null or blank paths and
                // paths without a .wor or .mws extension return false with no event, so the open
                // goes ahead. Any exception, for example from GetFullPath or from a handler,
                // returns true and so cancels the open.
                if (!string.IsNullOrWhiteSpace(path) &&
                    new[] { ".wor", ".mws" }.Any(p => string.Compare(p, Path.GetExtension(path), StringComparison.OrdinalIgnoreCase) == 0))
                {
                    PreviewWorkSpaceOpenEventArgs opening = new PreviewWorkSpaceOpenEventArgs(Path.GetFullPath(path));
                    _applicationEventsImpl.OnPreviewWorkspaceOpening(opening);

                    return opening.Cancelled;
                }
            }
            catch
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Notify UX that a workspace is saved
        /// </summary>
        /// <param name="path">Path to the saved workspace.</param>
        /// <param name="worWinList">List of all the saved windows in the workspace file.</param>
        /// <param name="bChangeActiveWorkspace">Flag for the saved options of 'Save Workspace' and 'Save Workspace As' pop-ups, of the changing active workspace</param>
        public void NotifyWorkspaceSaved(String path, List<int> worWinList, bool bChangeActiveWorkspace)
        {

            try
            {
                // The window id list and the active-workspace flag are forwarded with the full
                // path, but only when the extension matches.
                if (!string.IsNullOrWhiteSpace(path) &&
                    new[] { ".wor", ".mws" }.Any(p => string.Compare(p, Path.GetExtension(path), StringComparison.OrdinalIgnoreCase) == 0))
                {
                    _applicationEventsImpl.OnWorkspaceSaved(new WorkspaceSaveEventArgs(Path.GetFullPath(path), worWinList, bChangeActiveWorkspace));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Notify UX that Close All is executed
        /// </summary>
        /// <param name="bInteractive">boolean to indicate if the close all is interactive</param>
        public bool NotifyCloseAllForWorkspace(bool bInteractive)
        {
            // There is no try/catch here, so an exception from a handler reaches the caller. The
            // returned value is whatever Cancel holds after the handlers have run.
            var args = new CloseAllEventArgs(bInteractive);

            _applicationEventsImpl.OnCloseAllExecutedForWorkspace(args);

            return args.Cancel;
        }

        public void NotifyWorkSpaceLocationChanged(string newPath)
        {
            // An empty string is passed through unchanged, since Path.GetFullPath rejects empty
            // input. Any other value is expanded to a full path before the event is raised.
            string workspacePath = newPath;
            if (newPath != "")
            {
                workspacePath = Path.GetFullPath(newPath);
            }
            _applicationEventsImpl.OnWorksapceLocationChanged(new WorkSpaceLocationChangedEventArgs(workspacePath));
        }

        public void NotifyResetWorkspaceStatus()
        {
            var eventargs = new EventArgs();
            // Subscribers receive a new, empty EventArgs.
            _applicationEventsImpl.OnResetWorkspaceStatus(eventargs);
        }

        /// <summary>
        /// Notify UX of the MRU list size changes
        /// </summary>
        public void NotifyMruChanged()
        {
            // The core returns pairs of path to (display name, integer file type). Each entry is
            // rebuilt with the integer cast to FileType and a null display name replaced by the
            // path. For example, an entry ("a.wor", (null, 1)) becomes ("a.wor", ("a.wor",
            // (FileType)1)).
            List<KeyValuePair<string, KeyValuePair<string, int>>> Mrulist = MICore.Instance.CoreController.GetMruList();

            List<KeyValuePair<string, KeyValuePair<string, FileType>>> mruList = new List<KeyValuePair<string, KeyValuePair<string, FileType>>>();
            foreach (var mru in Mrulist)
            {
                mruList.Add(new KeyValuePair<string, KeyValuePair<string, FileType>>(mru.Key, new KeyValuePair<string, FileType>(mru.Value.Key ?? mru.Key, (FileType)mru.Value.Value)));
            }

            // Without a main window, the event is raised on the calling thread before this method
            // returns. Otherwise it is queued with Dispatcher.InvokeAsync: this method returns
            // without waiting, and subscribers later run on the window's dispatcher thread. The
            // list is built before queuing, so subscribers get the MRU entries read at call time.
            if (MainWindow == null)
            {
                _applicationEventsImpl.OnMruListChanged(new MruListEventArgs(mruList));
            }
            else
            {
                MainWindow.Dispatcher.InvokeAsync(() =>
                {
                    _applicationEventsImpl.OnMruListChanged(new MruListEventArgs(mruList));
                });
            }
        }

        public void NotifyConnectionsChanged()
        {
            // The core's list is copied into a new List, then raised either directly or through
            // the dispatcher, as in NotifyMruChanged.
            List<string> connectionList = new List<string>(MICore.Instance.CoreController.GetConnectionList());

            if (MainWindow == null)
            {
                _applicationEventsImpl.OnConnectionListChanged(new ConnectionListEventArgs(connectionList));
            }
            else
            {
                MainWindow.Dispatcher.InvokeAsync(() =>
                {
                    _applicationEventsImpl.OnConnectionListChanged(new ConnectionListEventArgs(connectionList));
                });
            }
        }

        public void NotifyToolAdded()
        {
            // Replaces the static registered tool list with the core's entries exactly as
            // returned. It does not build the handle and running state that NotifyProgramsChanged
            // fills in.
            TeltaTro.Controls.ToolManagerControl.RegisteredTools.Clear();
            foreach (var regtool in MICore.Instance.CoreController.GetRegisteredTools())
            {
                TeltaTro.Controls.ToolManagerControl.RegisteredTools.Add(regtool);
            }
        }

        public UIntPtr GetMbAppHandle(string id)
        {
            // Searches the running programs in order, and the first item whose Id matches exactly
            // returns its handle. UIntPtr.Zero means no listed running program has that id.
            foreach (var item in TeltaTro.Controls.ToolManagerControl.RunningPrograms)
            {
                if (item.Id == id) { return item.Handle; }
            }

            return UIntPtr.Zero;
        }

        public void NotifyPreferencesChanged()
        {
            // The event is raised with null arguments, so subscribers must not dereference them.
            _applicationEventsImpl.OnPreferencesChanged(null);
        }

        #endregion TeltaTroApplication functions

        #region TeltaTroApplicationInternal functions

        /// <summary>
        /// Get the current document window id
        /// </summary>
        /// <returns>The current document window id</returns>
        public int GetCurrentDocumentWindowId()
        {
            IWindowInfo fdw;
            try
            {
                // Returns 0 when there is no front document window or when reading it throws.
                fdw = _integratedMappingApplication.FrontDocumentWindow;
            }
            catch
            {
                fdw = null;
            }
            return fdw?.WindowId ?? 0;
        }

        /// <summary>
        /// Set the next document window id
        /// </summary>
        /// <param name="ignoreWindowId">The window id to ignore</param>
        public void SetNextDocumentWindowId(int ignoreWindowId)
        {
            // Picks the new front document window: among visible document windows other than
            // ignoreWindowId, the one with the latest ActivatedTime. If the id is unknown, ignore
            // is null and no window is excluded.
            WindowInfo ignore = Windows.FromId(ignoreWindowId) as WindowInfo;
            try
            {
                var docWindows = Windows.OfType<WindowInfo>().Where(x => x.IsDocumentWindow && x != ignore && x.Visible).OrderByDescending(x => x.ActivatedTime);
                if (docWindows.Any())
                {
                    var fdw = docWindows.First();
                    // For an embedded window, the front window becomes its parent, looked up
                    // through the application instance's Windows by EmbeddedParentWindowId. The
                    // chosen window, or null when no candidate remains, is pushed both to the
                    // mapping application and to TeltaTroCore. Exceptions are discarded.
                    if (fdw.IsEmbedded)
                    {
                        _integratedMappingApplication.FrontDocumentWindow = TeltaTroProApplication.ApplicationInstance.Windows.FromId(fdw.EmbeddedParentWindowId) as WindowInfo;
                    }
                    else
                    {
                        _integratedMappingApplication.FrontDocumentWindow = docWindows.First();
                    }
                    TeltaTroCore.SetFrontDocumentWindow(_integratedMappingApplication.FrontDocumentWindow);
                }
                else
                {
                    _integratedMappingApplication.FrontDocumentWindow = null;
                    TeltaTroCore.SetFrontDocumentWindow(null);
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Set the current document window id
        /// </summary>
        /// <param name="windowId">The window id that is getting activated</param>
        public void SetCurrentDocumentWindowId(int windowId)
        {
            // A positive id that does not resolve is ignored. For id 0, the FromId lookup result
            // is assigned only when at most one visible document window exists. For example, with
            // three visible document windows, SetCurrentDocumentWindowId(0) changes nothing.
            WindowInfo winInfo = Windows.FromId(windowId) as WindowInfo;

            if (windowId > 0 && winInfo == null)
            {
                return;
            }
            if (Windows != null)
            {
                // The count is taken from InternalWindowList and includes only windows that are
                // both visible and document windows.
                int cntWindows = InternalWindowList.Where(x => x.Visible && x.IsDocumentWindow).Count();
                if (windowId == 0 && cntWindows > 1)
                {
                    return;
                }
            }

            try
            {
                _integratedMappingApplication.FrontDocumentWindow = winInfo;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Get the active window id
        /// </summary>
        /// <returns>The active window id</returns>
        public int GetActiveWindow()
        {
            IWindowInfo activeWindow = null;

            try
            {
                // Returns 0 when nothing is active or when reading the property throws.
                activeWindow = _integratedMappingApplication.ActiveWindow;
            }
            catch
            {
                activeWindow = null;
            }
            return activeWindow == null ? 0 : activeWindow.WindowId;
        }
        /// <summary>
        /// Set The active window
        /// </summary>
        /// <param name="windowId">The windowId to set as active</param>
        /// <returns>the current active windowId</returns>
        public int SetActiveWindow(int windowId)
        {
            // An unknown id passes null to the mapping application. The result is read back
            // through GetActiveWindow, so callers get the id the mapping application reports
            // afterwards, not windowId itself.
            WindowInfo winInfo = Windows.FromId(windowId) as WindowInfo;
            try
            {
                _integratedMappingApplication.SetActiveWindow(winInfo);
            }
            catch (Exception)
            {
            }
            return GetActiveWindow();
        }

        public bool IsWindowSelectedTab(int windowId)
        {
            // For a layout window not yet marked as the selected tab, and only while no workspace
            // is loading, the flag is recomputed and stored on the record. It is set from whether
            // the window's layout content is clickable in the main window. Once the flag is true,
            // it is returned without rechecking. Unknown ids return false.
            WindowInfo winInfo = Windows.FromId(windowId) as WindowInfo;
            if (winInfo != null)
            {
                if (winInfo.WindowType == WindowType.LayoutWindow && winInfo.IsSelectedTab == false && !MICore.Instance.CoreController.WorkspaceLoading())
                {
                    winInfo.IsSelectedTab = VerifyLayoutContentIsClickable(winInfo);
                }
                
                return winInfo.IsSelectedTab;
            }
            return false;   
        }

        private static bool VerifyLayoutContentIsClickable(WindowInfo winInfo)
        {
            // True only when the window's UserControl is a DocumentWindowContainer whose content
            // is a LayoutControl, and MiVisualTreeHelper reports that content as clickable within
            // the main window. A null record or any other container yields false.
            var layoutWinContainer = winInfo?.UserControl as DocumentWindowContainer;
            
            return layoutWinContainer?.DocumentContent is LayoutControl layoutControl
                   && MiVisualTreeHelper.IsElementClickable<LayoutControl>
                   (TeltaTroProApplication.ApplicationInstance.MainWindow, layoutWinContainer.DocumentContent);
        }

        public bool IsWindowTopmost(int windowId)
        {
            // Unknown ids, embedded windows and exceptions from DockingManager all return false.
            // Otherwise the docking manager's topmost flag for the window's control is returned.
            WindowInfo winInfo = Windows.FromId(windowId) as WindowInfo;

            if (winInfo != null)
            {
                try
                {
                    if (!winInfo.IsEmbedded)
                    {
                        return DockingManager.GetTopmost(winInfo.UserControl);
                    }
                }
                catch
                {
                }
            }

            return false;
        }

        /// <summary>
        /// Save the selected symbol set to file in UD2.0 to fonts folder.
        /// </summary>
        /// <param name="symbolSetName">Symboset Name</param>
        /// <param name="filepath">File Path</param>
        public void SaveSymbolsetIcon(string symbolSetName, string filepath)
        {
            try
            {

                // dpi starts at 96, but int.TryParse writes 0 when the MapBasic result does not
                // parse. Both 0 and 96 select the 90 size argument; only a value above 96 selects
                // 64.
                int dpi = 96;
                int.TryParse(this.EvalMapBasicCommand("SystemInfo(SYS_INFO_DPI)", returnType: true), out dpi);
                var listCharCodes = MICore.Instance.CoreController.GetFontSymbolsCodeList(symbolSetName, 30);
                // The bitmap is a single 128-pixel-high row with one 128 by 128 cell per returned
                // code. Each preview is drawn at x = (charcode - 32) * 128, so code 32 lands in
                // the first cell and code 35 at x = 384.
                Bitmap bmp = new Bitmap((128 * listCharCodes.Count), 128);
                int drawingLocX = 32;
                foreach (short charcode in listCharCodes)
                {
                    Bitmap bmpChar = MICore.Instance.CoreController.GetSymbolPreview(symbolSetName, charcode, new TTFSymbolPatternInfo(), 0, (dpi > 96) ? 64 : 90, System.Windows.Media.Color.FromRgb(0, 0, 255), 128);
                    // A Graphics object is created and disposed for each character drawn onto the
                    // shared bitmap.
                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        g.DrawImage(bmpChar, new Rectangle((charcode - drawingLocX) * 128, 0, 128, 128), new Rectangle(0, 0, 128, 128), GraphicsUnit.Pixel);
                    }
                }
                // Any failure in the core calls, the drawing or the save is swallowed. The file is
                // written only if no exception occurred before this line.
                bmp.Save(filepath);
            }
            catch (Exception)
            {
            }
        }

        public String GetLiApiAccessToken(Window parentWindow=null)
        {
            try
            {
                // The parent window is converted to a native handle before the call, and any
                // exception is rethrown unchanged to the caller.
                return LiApiTokenAuthenticationHandler.GetAccessToken(WindowHandleFromWindow(parentWindow));
            }
            catch (Exception)
            {
                throw;
            }
        }

        public string GetPbId(Window parentWindow=null)
        {
            try
            {
                // Follows the same pattern as GetLiApiAccessToken: resolve the parent handle, call
                // CommerceCloudUserInfo, and let any exception reach the caller.
                return CommerceCloudUserInfo.GetOktaId(WindowHandleFromWindow(parentWindow));
            }
            catch (Exception)
            {
                throw;
            }
        }

        public string GetPbIdToken(Window parentWindow = null)
        {
            try
            {
                // Returns the token form of the same user information, again passing exceptions to
                // the caller.
                return CommerceCloudUserInfo.GetOktaToken(WindowHandleFromWindow(parentWindow));
            }
            catch (Exception)
            {
                throw;
            }
        }

        private static IntPtr WindowHandleFromWindow(Window window)
        {
            //If no window is specified then provide a null IntPtr.
            if (window == null)
            {
                return IntPtr.Zero;
            }
            
            // WindowInteropHelper gives IntPtr.Zero for a window whose native handle has not been
            // created yet, so an unshown window behaves like passing no window.
            return  new WindowInteropHelper(window).Handle;
        }

        /// <summary>
        /// Set the window property. The implementation of this method will first match the windowId with the list of Open windows.
        /// If a match is found then this method will use RequestedProperty enumerator and convert the string value to the required data type
        /// and set the value for this window. 
        /// For the application window itself only the system-menu close property is passed on.
        /// </summary>
        /// <param name="windowId">The id of the window</param>
        /// <param name="property">The property to set</param>
        /// <param name="value">The value of the property</param>
        public void SetWindowProperty(int windowId, int property, string value)
        {
            WindowInfo winInfo = null;
            // For the application window itself, only the system-menu close property is passed on. In
            // that case winInfo stays null and is handed to the mapping application as null.
            if (windowId == ConstantsC.TeltaTroWindowId() && property != (int)WindowProps.SysMenuClose)
            {
                return;
            }
            // Any other window id must resolve to a record that is neither embedded nor
            // reparented; otherwise the property is not set.
            if (windowId != ConstantsC.TeltaTroWindowId())
            {
                winInfo = Windows.FromId(windowId) as WindowInfo;

                if (winInfo == null || winInfo.IsEmbedded || winInfo.IsReparented)
                {
                    return;
                }
            }
            
            try
            {
                // The value is handed on as a string, with the property id cast to WindowProps.
                // Exceptions are discarded.
                _integratedMappingApplication.SetWindowProperty(winInfo, (WindowProps)property, value);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Method to get the TeltaTro Desktop Window Size. Internal to integrated Mapping
        /// </summary>
        public System.Windows.Rect GetApplicationClientRect()
        {
            try
            {
                // Rect.Empty signals that the size could not be read.
                return _integratedMappingApplication.GetApplicationClientRect();
            }
            catch
            {
                return System.Windows.Rect.Empty;
            }
        }
        /// <summary>
        /// Method to get the window property for a certain windowId and windowProperty from UX
        /// </summary>
        /// <typeparam name="TReturnType">returns a generic type</typeparam>
        /// <param name="windowId">The id of the window</param>
        /// <param name="property">The property to get</param>
        public TReturnType GetWindowProperty<TReturnType>(int windowId, int property)
        {
           
            // Unknown, embedded and reparented windows, and any exception from the mapping
            // application, all yield default(TReturnType), which is null for reference types such
            // as string.
            WindowInfo winInfo = Windows.FromId(windowId) as WindowInfo;
            if (winInfo != null)
            {
                if (winInfo.IsEmbedded || winInfo.IsReparented)
                {
                    return default(TReturnType);
                }
                try
                {
                    return _integratedMappingApplication.GetWindowProperty<TReturnType>(winInfo, (WindowProps)property);
                }
                catch (Exception)
                {
                }
            }

            //Default value for all other property types. zero for integer.
            return default(TReturnType);
        }

        public void SetNextActiveWindow()
        {
            try
            {
                // Delegates to the mapping application and discards any exception.
                _integratedMappingApplication.SetNextActiveWindow();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Show a customized notification popup. 
        /// The location provided is the upper left corner of where this message will be drawn on the Map Window
        /// </summary>
        /// <param name="message">Message to display in the popup notification</param>
        /// <param name="location">Location of the top left corner with respect to the map window </param>
        /// <param name="timeToShow">Time show.The popup notification will be hidden after this many seconds. 0 for infinite time, till CloseCommand is called.</param>
        /// <param name="addToList">Boolean indicates whether this popup should be added to a list of existing popups.</param>
        public void ShowNotificationBubble(String message, System.Windows.Point location, int timeToShow, bool addToList = false)
        {
            try
            {
                // Passes all arguments through unchanged; a failure to show the popup is
                // swallowed.
                _integratedMappingApplication.ShowNotification(message, location, timeToShow, addToList);
            }
            catch (Exception)
            {
            }
        }

        public void NotifyProgramsChanged()
        {
            // If the application is closing, the tool lists are left untouched. If reading
            // IsApplicationClosing throws, bClosing stays false and the lists are rebuilt as
            // usual.
            bool bClosing = false;
            try
            {
                bClosing = _integratedMappingApplication.IsApplicationClosing;
            }
            catch (Exception)
            {
            }
            if (bClosing)
            {
                return;
            }
            // Running programs must be rebuilt first, because GetMbAppHandle below searches
            // RunningPrograms. Reversing the order would give each registered tool a handle from
            // the old list, or UIntPtr.Zero. Only applications with ShowInRunningPrograms are
            // listed, so a tool whose application is hidden from the list also gets UIntPtr.Zero.
            ToolManagerControl.RunningPrograms.Clear();
            foreach (var app in MapBasicApplications)
            {
                if (app.ShowInRunningPrograms)
                    ToolManagerControl.RunningPrograms.Add(app);
            }

            ToolManagerControl.RegisteredTools.Clear();
            foreach (var regtool in MICore.Instance.CoreController.GetRegisteredTools())
            {
                // Each registered tool is copied into a new RegisteredToolInfo with its handle
                // looked up by Id. IsRunning asks the core about the tool's Location with its
                // extension changed to .mbx, so a location ending in Grid.mbb is checked as
                // Grid.mbx.
                RegisteredToolInfo newregtool = new RegisteredToolInfo
                {
                    Id = regtool.Id,
                    Title = regtool.Title,
                    Description = regtool.Description,
                    Location = regtool.Location,
                    Owner = regtool.Owner,
                    AutoLoad = regtool.AutoLoad,
                    ImageUri = regtool.ImageUri,
                    Handle = GetMbAppHandle(regtool.Id),
                    IsRunning = MICore.Instance.CoreController.IsApplicationRunning(
                        Path.ChangeExtension(regtool.Location, ".mbx"))
                };
                ToolManagerControl.RegisteredTools.Add(newregtool);
            }

            ToolManagerControl.RecentTools.Clear();
            // At most the first 10 recent entries are listed. The core's recent list is fetched
            // twice, once to count and once to enumerate.
            foreach (var mbx in MICore.Instance.CoreController.GetRecentMbxList().Take(Math.Min(10, MICore.Instance.CoreController.GetRecentMbxList().Count())))
            {
                RecentToolInfo recentToolInfo = new RecentToolInfo(mbx);
                ToolManagerControl.RecentTools.Add(recentToolInfo);
            }
            // The event fires only after all three lists are refilled, so subscribers read the
            // complete new state.
            _applicationEventsImpl.OnProgramsChanged(new ProgramsChangedEventArgs());
        }

        public void NotifySelectionChanged(short selectionType, int rowId, bool bInt)
        {
            int rc;
            // The base table and row count come from evaluating two MapBasic expressions on every
            // call, before the event is raised. The text of SelectionInfo(1) is used as is. The
            // text of SelectionInfo(3) is parsed as an integer and becomes 0 when it does not
            // parse.
            _applicationEventsImpl.OnSelectionChanged(new Types.SelectionChangedEventArgs
            {
                SelectionType = (SelectionType)selectionType,
                RowId = rowId,
                IsInterrupted = bInt,
                BaseTable =this.EvalMapBasicCommand("SelectionInfo(1)",returnType:true),
                RowCount = int.TryParse(this.EvalMapBasicCommand("SelectionInfo(3)",returnType:true),out rc)?rc:0
            });
        }
        #endregion TeltaTroApplicationInternal functions

    }
}
