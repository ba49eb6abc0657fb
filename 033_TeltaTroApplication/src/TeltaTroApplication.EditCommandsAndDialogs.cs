/*
 * Decides how the Edit menu commands (copy, cut, paste, undo or clear, redo) behave. Depending on
 * the active window and the keyboard focus, they are either routed to the focused WPF element
 * through ApplicationCommands or left to the command's own logic. It also keeps
 * _runningApplication in step with the applications the core controller reports, guarding the
 * refresh with _callCounter. Many members simply forward to MICore.Instance.CoreController. The
 * rest open dialogs: modal ones that report back through ref or out values, and a single modeless
 * select-by-attribute dialog kept in a static INSTANCE under MUTEX.
 */
using TeltaTro.Commands;
using TeltaTro.Controls;
using TeltaTro.MelsaNex.Controls;
using TeltaTro.MelsaNex.Controls.Layout;
using TeltaTro.MelsaNex.Interop;
using TeltaTro.Types;
using TeltaTro.Types.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using MiPro = TeltaTro.MelsaNex;

namespace TeltaTro.Application
{
    internal partial class TeltaTroApplication : MiPro.ITeltaTroApplicationInternal, ITeltaTroApplication
    {
        /// <summary>
        /// Enables or disables a command. For a system edit command whose active window is not a
        /// document window, does not host an XvtHwndHost, and has a focused element, the answer
        /// comes from the matching ApplicationCommands on that element, and the method returns
        /// early. Focus that is not a TextBox in a layout or MapBasic window is excluded from this.
        /// Every other case falls through to the command's own CanExecute, and a disabled result
        /// also clears IsChecked.
        /// </summary>
        internal void CommandBinding_OnCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {

            if (e.Command is TeltaTroCommand teltaTroCommand)
            {
                // The cast yields null for commands that are not MapBasicRunMenuCommand;
                // IsSystemEditCommand receives that value as it is.
                var mbCommand = teltaTroCommand as MapBasicRunMenuCommand;
                if (IsSystemEditCommand(mbCommand))

                {

                    WindowInfo activeWindow = null;

                    // Any exception from the ActiveWindow getter is treated as having no active
                    // window, which skips the focused-element branch.
                    try
                    {
                        activeWindow = _integratedMappingApplication.ActiveWindow as WindowInfo;
                    }
                    catch (Exception)
                    {
                        activeWindow = null;
                    }

                    // The comparison with false is true only when a window exists and is not a
                    // document window. A null window gives null == false, which is false.
                    if (activeWindow?.IsDocumentWindow == false)
                    {
                        // A window whose container content is an XvtHwndHost, whether in a
                        // document or a tool container, is left to the command's own CanExecute.
                        if (!(activeWindow.UserControl is DocumentWindowContainer ctrl1
                              && ctrl1.DocumentContent is XvtHwndHost)
                            && !(activeWindow.UserControl is ToolWindowContainer ctrl2
                              && ctrl2.DocumentContent is XvtHwndHost))
                        {
                            // With no keyboard focus there is no target for a routed query, so the
                            // code falls through to the command's own CanExecute.
                            var ctrl = Keyboard.FocusedElement;
                            if (ctrl != null)
                            {
                                // In layout and MapBasic windows only a focused TextBox is queried
                                // through ApplicationCommands. For example, a focused button in a
                                // layout window falls through instead.
                                if (!((activeWindow.WindowType == WindowType.LayoutWindow || activeWindow.WindowType == WindowType.MBWindow) && !(ctrl is System.Windows.Controls.TextBox)))
                                {
                                    try
                                    {
                                        // Undo and EditClear both ask Undo. A command ID matching
                                        // none of these branches leaves e.CanExecute as it was,
                                        // and the method still returns below.
                                        if (mbCommand.CommandId == Commands.EditMenuCommandID.Copy)
                                            e.CanExecute = ApplicationCommands.Copy.CanExecute(null, ctrl);
                                        else if (mbCommand.CommandId == Commands.EditMenuCommandID.Cut)
                                            e.CanExecute = ApplicationCommands.Cut.CanExecute(null, ctrl);
                                        else if (mbCommand.CommandId == Commands.EditMenuCommandID.Paste)
                                        {
                                            // Paste has its own silent catch, so a failure here is
                                            // not logged and e.CanExecute keeps its earlier value.
                                            try
                                            {
                                                e.CanExecute = ApplicationCommands.Paste.CanExecute(null, ctrl);
                                            }
                                            catch { }


                                        }

                                        else if (mbCommand.CommandId == Commands.EditMenuCommandID.Undo || mbCommand.CommandId == Commands.EditMenuCommandID.EditClear)
                                            e.CanExecute = ApplicationCommands.Undo.CanExecute(null, ctrl);
                                        else if (mbCommand.CommandId == Commands.EditMenuCommandID.Redo)
                                            e.CanExecute = ApplicationCommands.Redo.CanExecute(null, ctrl);

                                    }
                                    catch (Exception ex)
                                    {
                                        // Failures from the other CanExecute queries are written
                                        // to the console and otherwise ignored.
                                        Console.WriteLine(ex);
                                    }



                                    // Returning here skips both the command's own CanExecute and
                                    // the IsChecked reset further down.
                                    return;

                                }
                            }
                        }
                    }

                }

                // This fallback is reached for non-edit commands and for edit commands that the
                // window and focus tests above did not route.
                e.CanExecute = teltaTroCommand.CanExecute(sender, e);
                //checked impacted by canexecute
                if (!e.CanExecute)
                {
                    teltaTroCommand.IsChecked = false;
                }
            }

        }

        /// <summary>
        /// Returns true only after passing the edit command to the focused element. False tells the
        /// caller the command was not handled here. Document windows and XvtHwndHost containers
        /// return false, except when a TextBox has focus and the command is Redo. After that, the
        /// same focus and layout or MapBasic window rule as in CommandBinding_OnCanExecute applies.
        /// </summary>
        private bool ExecuteSystemEditCommands(MapBasicRunMenuCommand mbCommand)
        {

            var handled = false;

            // For shortcuts

            if (IsSystemEditCommand(mbCommand))

            {

                // As in CommandBinding_OnCanExecute, a throwing ActiveWindow getter counts as no
                // window, and the method then returns false.
                WindowInfo activeWindow = null;


                try
                {
                    activeWindow = _integratedMappingApplication.ActiveWindow as WindowInfo;
                }
                catch (Exception)
                {
                    activeWindow = null;
                }

                if (activeWindow != null)

                {
                    // Example: Redo with a TextBox focused in a document window passes this test.
                    // Copy in the same window returns false here.
                    if (activeWindow.IsDocumentWindow
                        && !(Keyboard.FocusedElement is System.Windows.Controls.TextBox && mbCommand.CommandId == Commands.EditMenuCommandID.Redo))
                        return false;

                    if (activeWindow.UserControl is DocumentWindowContainer ctrl1
                        && ctrl1.DocumentContent is XvtHwndHost
                        && !(Keyboard.FocusedElement is System.Windows.Controls.TextBox && mbCommand.CommandId == Commands.EditMenuCommandID.Redo))
                    {
                        return false;
                    }
                    if (activeWindow.UserControl is ToolWindowContainer ctrl2
                        && ctrl2.DocumentContent is XvtHwndHost
                        && !(Keyboard.FocusedElement is System.Windows.Controls.TextBox && mbCommand.CommandId == Commands.EditMenuCommandID.Redo))
                    {
                        return false;
                    }

                    var ctrl = Keyboard.FocusedElement;

                    // Focus is required, and in layout or MapBasic windows it must be a TextBox,
                    // matching the enablement rule.
                    if (ctrl == null || ((activeWindow.WindowType == WindowType.LayoutWindow ||
                        activeWindow.WindowType == WindowType.MBWindow) && !(ctrl is System.Windows.Controls.TextBox)))
                        return false;

                    // The flag is set once the checks pass, before the command ID is matched
                    // below.
                    handled = true;
                    // Now execute, no need to refresh
                    if (mbCommand.CommandId == Commands.EditMenuCommandID.Copy)
                        ApplicationCommands.Copy.Execute(null, ctrl);
                    else if (mbCommand.CommandId == Commands.EditMenuCommandID.Cut)
                        ApplicationCommands.Cut.Execute(null, ctrl);
                    else if (mbCommand.CommandId == Commands.EditMenuCommandID.Paste)
                        ApplicationCommands.Paste.Execute(null, ctrl);
                    else if (mbCommand.CommandId == Commands.EditMenuCommandID.Undo || mbCommand.CommandId == Commands.EditMenuCommandID.EditClear)
                        ApplicationCommands.Undo.Execute(null, ctrl);
                    else if (mbCommand.CommandId == Commands.EditMenuCommandID.Redo)
                        ApplicationCommands.Redo.Execute(null, ctrl);
                }
            }
            return handled;
        }


        /// <summary>
        /// Only the outermost call, where the counter has just become 1, rebuilds the list from the
        /// core controller. Re-entrant calls during the rebuild skip it and return the list as it
        /// currently stands. The finally block sets the counter back to 0.
        /// </summary>
        public IList<IMapBasicApplication> MapBasicApplications
        {
            get
            {
                try
                {
                    _callCounter++;
                    if (_callCounter == 1)
                    {
                        // Each running application is matched to an existing entry by handle.
                        // Unmatched ones are added, and matched ones get their registration flag
                        // refreshed. Every reported handle is collected so that stale entries can
                        // be removed afterwards.
                        IEnumerable<MiPro.MBApplication> runningApplication = MICore.Instance.CoreController.GetRunningApplications();
                        var pathList = new List<nuint>();

                        foreach (var app in runningApplication)
                        {
                            //Get info about the application's registration
                            GetRunningAppInfo(app.Handle, out var name, out var isApplicationRegistered, out var title, out var icon);


                            // Find the MapBasicApplication corresponding to the MBApplication
                            var teltaTroApplication = (from x in _runningApplication where (nuint)x.Handle == app.Handle select x).FirstOrDefault();

                            // If not found then create a new one
                            if (teltaTroApplication == null)
                            {
                                _runningApplication.Add(new MapBasicApplication(this,
                                    app.Handle,
                                    app.Path, name, isApplicationRegistered, title, icon,
                                   string.Empty));
                            }
                            else
                            {
                                //Just update the isApplicationRegistered as it may have changed if application deregistered itself
                                if (teltaTroApplication is MapBasicApplication existingApplication)
                                    existingApplication.IsApplicationRegistered = isApplicationRegistered;
                            }

                            // These handles are the set of applications still alive, and the
                            // removal loop below tests against it.
                            pathList.Add(app.Handle);



                        }
                        // If an application process has died then we need to remove the application
                        for (var i = _runningApplication.Count - 1; i >= 0; i--)
                        {
                            // FirstOrDefault returns zero when no handle matches, so a zero handle
                            // also counts as not found. Example: stored handles 5 and 9 with
                            // reported handles {5} leaves 9 unmatched, so 9 is removed.
                            if ((from x in pathList where (nuint)x == _runningApplication[i].Handle select x).FirstOrDefault() == UIntPtr.Zero)
                            {
                                _runningApplication.RemoveAt(i);
                            }
                        }

                    }

                    // The read-only wrapper is over the live list, so a later refresh shows
                    // through any wrapper already handed out.
                    return _runningApplication.AsReadOnly();
                }
                finally { _callCounter = 0; }



            }
        }


        /// <summary>
        /// Shortcuts are keyed by window type and then by character; the setter is reachable only
        /// inside this class.
        /// </summary>
        public IDictionary<WindowType, IDictionary<char, MappedKeyCommand>> WindowKeyShortcuts
        {
            get; private set;
        }

        public void OpenWorkspace(string workspacePath, bool noMru = true)
        {
            // Embedded double quotes are doubled for the MapBasic string literal. For example,
            // a"b.wor becomes "a""b.wor". A null path yields an empty quoted name.
            RunMapBasicCommand("run application " + (noMru ? " NoMRU" : "") + " \"" + workspacePath?.Replace("\"", "\"\"") + "\" mode current");
        }
        public string CurrentWorkspace
        {
            // Evaluated through MapBasic on every read; nothing is cached.
            get => EvalMapBasicCommand("GetCurrentWorkspacePath$()");
        }

        public void CloseAll(bool interactive = false)
        {
            RunMapBasicCommand("close all " + (interactive ? " interactive" : ""));
        }

        /// <summary>
        /// Builds a new list on each read. Tools that are not running get a zero handle, and every
        /// entry is marked as registered.
        /// </summary>
        public IList<IMapBasicApplication> RegisteredMapbasicApplication
        {
            get
            {
                var tools = new List<IMapBasicApplication>();
                var registeredTools = MICore.Instance.CoreController.GetRegisteredTools();
                foreach (var registeredTool in registeredTools)
                {
                    var app = new MapBasicApplication(this, registeredTool.IsRunning ? registeredTool.Handle : UIntPtr.Zero, registeredTool.Location,
                        registeredTool.Id, true, registeredTool.ImageUri, registeredTool.Title,
                        registeredTool.Description);

                    tools.Add(app);
                }

                return tools.AsReadOnly();
            }
        }

        #region ICustomToolbarMenuButtonManager members

        /// <summary>
        /// Any exception during construction returns -1, so callers must treat -1 as failure rather
        /// than as a control ID.
        /// </summary>
        public int RegisterCustomTool(System.Windows.Controls.Control ctrl, ICommand command, object commandParam, int drawMode = 33, string cursodId = "-1", bool bModifierKey = false)
        {
            try
            {
                var customTool = new TeltaTroCustomToolButton(ctrl)
                {
                    Command = command,
                    CommandParameter = commandParam,
                    DrawMode = drawMode,
                    Cursor = cursodId,
                    BModifierKeys = bModifierKey
                };
                return customTool.ControlId;
            }
            catch
            {
                return -1;
            }
        }

        public void UnRegisterCustomTool(int toolId)
        {
            AddInControlsEnumerator.Instance.RemoveToolButton(toolId);
        }

        /// <summary>
        /// Selecting a custom tool is the same operation as invoking its command by ID.
        /// </summary>
        public void SetCurrentCustomTool(int toolId)
        {
            InvokeCommandById(toolId);
        }

        /// <summary>
        /// An ID found in the extensibility table is first replaced by its control ID. If the core
        /// controller does not accept it as the current custom tool, the add-in control with that
        /// ID supplies its command and parameter, which run only when CanExecute allows. Every
        /// exception in that fallback is swallowed.
        /// </summary>
        public void InvokeCommandById(int id)
        {


            if (TeltaTroExtensibility is TeltaTroExtensibilityImpl mii
                && mii._coreIdToControlId.TryGetValue(id, out var controlId))
            {
                // IDs not in the table are used unchanged.
                id = controlId;

            }

            if (!TeltaTroInternal.SetCurrentCustomTool(id, MapBasicCommand.CommandController as TeltaTroPro.ICoreController))
            {
                try
                {
                    System.Windows.Input.ICommand command = null;
                    object param = null;
                    FrameworkElement ctrl=null;
                    if (AddInControlsEnumerator.Instance.TryGetValue(id, out ctrl))
                    {
                        if (ctrl is ICommandSource cmdSrc)
                        {
                            command = cmdSrc.Command;
                            param = cmdSrc.CommandParameter;
                        }


                        // A RoutedCommand is queried and executed with the control as its target.
                        // One that fails that targeted check still reaches the next branch, where
                        // ICommand.CanExecute routes from the keyboard focus.
                        if (command is RoutedCommand rc && rc.CanExecute(param, ctrl))
                        {
                            rc.Execute(param, ctrl);
                        }
                        else if (command != null && command.CanExecute(param))
                        {
                            command.Execute(param);
                        }
                    }
                }
                catch
                {

                }
            }
        }

        #endregion

        public bool MarkTableInUse(string tableAlias, bool writeAccess, bool inUse, string token)
        {
            return MICore.Instance.CoreController.MarkTableInUse(tableAlias, writeAccess, inUse, token);
        }

        /// <summary>
        /// This overload passes explicit output size, units and resolution; the overload below
        /// omits them.
        /// </summary>
        public bool ExportTimeSeriesImages(int winId, string fileName, int suffix, string dirLocation, string format, double width, string widthUnit, double height, string heightUnit, int resolution, bool exportTimeSlider,
            List<string> outFiles)
        {
            return MICore.Instance.CoreController.ExportTimeSeriesImages(winId, fileName, suffix, dirLocation, format, width, widthUnit, height, heightUnit, resolution,
                exportTimeSlider, outFiles);
        }

        public bool ExportTimeSeriesImages(int winId, string fileName, int suffix, string dirLocation, string format,
            bool exportTimeSlider, List<string> outFiles)
        {
            return MICore.Instance.CoreController.ExportTimeSeriesImages(winId, fileName, suffix, dirLocation, format, exportTimeSlider, outFiles);
        }

        /// <summary>
        /// Null or empty text throws a MapBasicException with code 0. Quotes are doubled, so He
        /// said "hi" becomes He said ""hi"". The position enum is passed to the core as its integer
        /// value.
        /// </summary>
        public void CreateSmartTextAdornment(string smartText, int windowId, AdornmentRelativePosition relativePos, bool border, string fontClause)
        {
            if (!string.IsNullOrEmpty(smartText))
            {
                smartText = smartText.Replace("\"", "\"\"");
                MICore.Instance.CoreController.CreateSmartTextAdornment(smartText, windowId, (int)relativePos, border, fontClause);
            }
            else
            {
                throw new MapBasicException(Application.Properties.Resources.SmartText_Adornment_ValidationMessage_NoEmpty_Title, 0);
            }
        }

        /// <summary>
        /// Follows the same empty check and quote doubling as CreateSmartTextAdornment.
        /// </summary>
        public void SetSmartTextAdornmentText(int windowId, string smartText)
        {
            if (!string.IsNullOrEmpty(smartText))
            {
                smartText = smartText.Replace("\"", "\"\"");
                MICore.Instance.CoreController.SetSmartTextAdornmentText(windowId, smartText);
            }
            else
                throw new MapBasicException(Application.Properties.Resources.SmartText_Adornment_ValidationMessage_NoEmpty_Title, 0);
        }

        public void SetSmartTextAdornmentPosition(int windowId, AdornmentRelativePosition relativePos)
        {
            MICore.Instance.CoreController.SetSmartTextAdornmentPosition(windowId, (int)relativePos);
        }

        public void SetSmartTextAdornmentBorder(int windowId, bool border)
        {
            MICore.Instance.CoreController.SetSmartTextAdornmentBorder(windowId, border);
        }

        /// <summary>
        /// An empty string also raises ArgumentNullException, not just null.
        /// </summary>
        public void SetSmartTextAdornmentFont(int windowId, string fontClause)
        {
            if (!string.IsNullOrEmpty(fontClause))
            {
                MICore.Instance.CoreController.SetSmartTextAdornmentFont(windowId, fontClause);
            }
            else
            {
                throw new ArgumentNullException("fontClause");
            }
        }

        public bool IsTableInUse(string tableAlias)
        {
            return MICore.Instance.CoreController.IsTableInUse(tableAlias);
        }

        public bool NotifyTableChanged(string alias)
        {
            return MICore.Instance.CoreController.NotifyTableChanged(alias);
        }

        public bool IsAppInitialized => MICore.IsAppInitialized;

        /// <summary>
        /// Returns false when no map has that window ID, when the result is not a Map, or when the
        /// lookup throws.
        /// </summary>
        public bool IsTimeSeriesPlaying(int windowId)
        {
            var result = false;
            try
            {
                var dm = Maps.GetMapByWindowId(windowId) as Map;
                if (dm != null)
                {
                    result = dm.PlaybackPlaying;
                }
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Returns an empty string when the window ID does not resolve to a WindowInfo.
        /// GetWpfWinName below does the same.
        /// </summary>
        public string GetWinMbxName(int windowId)
        {
            var winInfo = Windows.FromId(windowId) as WindowInfo;
            if (winInfo != null)
                return winInfo.MbxName;
            return string.Empty;
        }

        public string GetWpfWinName(int windowId)
        {
            var winInfo = Windows.FromId(windowId) as WindowInfo;
            if (winInfo != null)
                return winInfo.Caption;
            return string.Empty;
        }

        public bool IfEventSuspended(int whichEvent)
        {
            return TeltaTroProApplicationImpl.CheckIfEventSuspended(whichEvent);
        }

        /// <summary>
        /// Core errors from MRU and connection picks are swallowed, so the caller gets no failure
        /// signal.
        /// </summary>
        public void HandleMruPick(int id, short flag)
        {
            try
            {
                MICore.Instance.CoreController.HandleMru(id, flag);
            }
            catch
            { }
        }

        public void HandleConnectionPick(string connectionName)
        {
            try
            {
                MICore.Instance.CoreController.HandleConnection(connectionName);
            }
            catch
            { }
        }

        public string GetMapBasicVariable(UIntPtr handle, string name)
        {
            return MICore.Instance.CoreController.GetMapBasicVariable(handle, name);
        }

        public void SetMapBasicVariable(UIntPtr handle, string name, string value)
        {
            MICore.Instance.CoreController.SetMapBasicVariable(handle, name, value);
        }

        public void SetWorkspaceClean()
        {
            try
            {
                _integratedMappingApplication.SetWorkspaceClean();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// On entry, row holds the initial selection, and it is overwritten only when the dialog
        /// returns true. A missing Maps collection passes a null most-recent map. Any exception
        /// gives false.
        /// </summary>
        public bool WpfProjectionDialog(string title, IDictionary<string, object> dictionary, ref int row, IntPtr parentHwnd)
        {
            try
            {
                var maps = Maps;
                var projDialog = new Controls.Dialogs.ProjectionDialog(title, dictionary, row, maps?.MostRecentMap);
                var ret = projDialog.ShowModalDialog(parentHwnd);
                if (ret == true)
                {
                    row = projDialog.Row;
                    return true;
                }
            }
            catch { }
            return false;
        }

        public bool IsApplicationActive(string name)
        {
            return MICore.Instance.CoreController.IsApplicationActive(name);
        }

        /// <summary>
        /// Queues the terminate statement rather than running it inline. It goes through the main
        /// window's dispatcher when one exists, and otherwise through an asynchronous delegate
        /// call. The application name has its quotes doubled like other MapBasic literals.
        /// </summary>
        public void EndApplication(string applicationName)
        {
            Action<string, bool, bool> action = RunMapBasicCommand;
            if (MainWindow != null)
            {
                MainWindow.Dispatcher.BeginInvoke(action, "terminate application\"" + applicationName?.Replace("\"", "\"\"") + "\"", false, true);
            }
            else
            {
                action.BeginInvoke("terminate application\"" + applicationName?.Replace("\"", "\"\"") + "\"", false, true, null, this);
            }
        }

        /// <summary>
        /// The window is added to InternalWindowList before the mapping application is notified. A
        /// failing notification is swallowed, and the entry stays in the list.
        /// </summary>
        public void EmbeddedWindowCreated(int winId, int winType, int intoWinId, bool activatable)
        {
            var windowInfo = new WindowInfo(winId, winType, MICore.Instance.CoreController.GetCaption(winId), null)
            {
                IsEmbedded = true,
                EmbeddedParentWindowId = intoWinId,
                IsEmbeddedActivatable = activatable
            };

            InternalWindowList.Add(windowInfo);

            try
            {
                _integratedMappingApplication.WindowCreated(windowInfo, null);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Each known preference ID opens its window modally, owned by the main window; any other
        /// ID does nothing.
        /// </summary>
        public void OpenPreferenceManagedDialog(int commandId)
        {
            switch ((PreferenceCommandID)commandId)
            {
                case PreferenceCommandID.LayoutPreferences:
                    // Only the layout preferences use ShowModalDialog with the main window's HWND;
                    // the others use ShowDialog.
                    var layoutpref = new Controls.Dialogs.LayoutPreferences
                    {
                        Owner = System.Windows.Application.Current.MainWindow
                    };
                    layoutpref.ShowModalDialog(new WindowInteropHelper(System.Windows.Application.Current.MainWindow).Handle);

                    break;
                case PreferenceCommandID.WindowStatesPreferences:
                    var winStates = new Controls.Windows.WindowStatePreferences();
                    winStates.Owner = System.Windows.Application.Current.MainWindow;
                    winStates.ShowDialog();

                    break;
                case PreferenceCommandID.ExplorerPreferences:
                    var explorer = new Controls.Windows.ExplorerPreferences();
                    explorer.Owner = System.Windows.Application.Current.MainWindow;
                    explorer.ShowDialog();

                    break;
                case PreferenceCommandID.WorkspacePreferences:
                    var prefs = new Controls.Windows.WorkspacePreferences();
                    prefs.Owner = System.Windows.Application.Current.MainWindow;
                    prefs.ShowDialog();

                    break;
                case PreferenceCommandID.MapBasicWindowPreferences:
                    var mapBasicWindow = new Controls.Windows.MapBasicWindowPreferences();
                    mapBasicWindow.Owner = System.Windows.Application.Current.MainWindow;
                    mapBasicWindow.ShowDialog();

                    break;
                case PreferenceCommandID.TaskManagerPreferences:
                    var tasksmanager = new Controls.Windows.TaskManagerPreferences();
                    tasksmanager.Owner = System.Windows.Application.Current.MainWindow;
                    tasksmanager.ShowDialog();

                    break;
                case PreferenceCommandID.WindowListPreferences:
                    var windowList = new Controls.Windows.WindowListPreferences();
                    windowList.Owner = System.Windows.Application.Current.MainWindow;
                    windowList.ShowDialog();

                    break;
            }
        }

        /// <summary>
        /// A zero owner returns false at once. The script runs, and true is returned, only when the
        /// dialog is accepted, Scripts is non-empty, and the dialog produced a script. Exceptions
        /// are shown in a message box and give false.
        /// </summary>
        public bool ShowSelectByLocationDialog(IntPtr owner, string strDistanceUnits, bool initWithSelection)
        {
            if (owner == IntPtr.Zero) return false;
            var ret = false;
            try
            {
                var dlg = new Controls.Dialogs.SelectByLocationDialog(this, Catalog, strDistanceUnits, initWithSelection);
                var shwRet = dlg.ShowModalDialog(owner);
                if ((shwRet == true) && ((Scripts.Count > 0) && (dlg.Script != null)))
                {
                    ExecuteScript(dlg.Script);
                    ret = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, miui.Properties.Resources.Message_Caption, MessageBoxButton.OK,
    MessageBoxImage.Exclamation);
            }
            return ret;
        }

        /// <summary>
        /// Keeps a single modeless dialog in INSTANCE, guarded by MUTEX. The first call creates it
        /// under a wait cursor and shows it, and later calls refresh the existing one. Either way
        /// it is made visible and focused. Only a zero owner returns false; exceptions are shown to
        /// the user and still return true.
        /// </summary>
        public bool ShowSelectByAttributeDialog(IntPtr owner, bool initWithSelection, ITeltaTroScript script)
        {
            if (owner == IntPtr.Zero) return false;
            try
            {
                lock (MUTEX)
                {
                    if (Controls.Dialogs.SelectByAttributeDialog.INSTANCE == null)
                    {
                        // The wait cursor covers only construction, since disposal at the end of
                        // the using block restores the cursor before Show.
                        using (new WaitCursor())
                        {
                            Controls.Dialogs.SelectByAttributeDialog.INSTANCE = new Controls.Dialogs.SelectByAttributeDialog(this, Catalog,
                                initWithSelection, script)
                            {
                                Owner = System.Windows.Application.Current.MainWindow
                            };
                        }
                        Controls.Dialogs.SelectByAttributeDialog.INSTANCE.Show();
                    }
                    else
                    {
                        Controls.Dialogs.SelectByAttributeDialog.INSTANCE.UpdateDialog(this, Catalog,
                            initWithSelection, script);
                    }

                    Controls.Dialogs.SelectByAttributeDialog.INSTANCE.Visibility = Visibility.Visible;
                    Controls.Dialogs.SelectByAttributeDialog.INSTANCE.Focus();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, miui.Properties.Resources.Message_Caption, MessageBoxButton.OK,
    MessageBoxImage.Exclamation);
            }

            return true;
        }

        public bool ShowSelectByAttributeDialog(IntPtr owner, bool initWithSelection)
        {
            return ShowSelectByAttributeDialog(owner, initWithSelection, null);
        }

        /// <summary>
        /// Always returns true, whether or not a dialog was open.
        /// </summary>
        public bool NotifyCloseSelectByAttributeDlg()
        {
            if (Controls.Dialogs.SelectByAttributeDialog.INSTANCE != null)
            {
                Controls.Dialogs.SelectByAttributeDialog.INSTANCE.Dispose();
            }
            return true;
        }

        /// <summary>
        /// A layer ID of -1 asks for a lookup: the method picks the one selected layer that is
        /// neither raster nor None. Zero or several such layers leave -1. An explicit layer ID
        /// turns the lookup flag off. executingMB changes only when the dialog is accepted, and any
        /// exception gives false.
        /// </summary>
        public bool ShowLayerTimeDialog(IntPtr owner, int mapWin, ref string executingMB,
            int layerId = -1, bool bReturnMBOnly = false)
        {
            if (owner == IntPtr.Zero) return false;
            try
            {
                bool bLookup = true;
                if (layerId == -1)
                {
                    // When _maps is not a Maps instance, no search happens and the ID stays -1.
                    if (_maps is Maps maps)
                    {
                        IMap map = maps.GetExistingMapByWindowId(mapWin);
                        if (map != null)
                        {
                            for (int i = 0; i < map.Layers.Count; i++)
                            {
                                var layer = map.Layers[i];
                                if (layer != null && layer.Type != LayerType.Raster
                                    && layer.Type != LayerType.None && layer.IsSelected)
                                {
                                    // Example: layers selected with IDs 3 (vector), 5 (raster) and
                                    // 7 (vector). 3 is taken, 5 is skipped, and 7 resets to -1 and
                                    // stops the loop.
                                    if (layerId == -1) layerId = layer.Id;
                                    else
                                    {
                                        layerId = -1;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    bLookup = false;
                }

                var dlg = new Controls.Dialogs.LayerTimeDialog(this, Catalog, mapWin, layerId, bReturnMBOnly, bLookup)
                {
                    Owner = System.Windows.Application.Current.MainWindow
                };
                var ret = dlg.ShowDialog();
                if (ret == true)
                {
                    executingMB = dlg.ExecutingMB;
                    return true;
                }
            }
            catch { }

            return false;
        }

        /// <summary>
        /// Needs a non-zero owner and a SymbolProperties in prop. A dialog result of null counts as
        /// unchanged, and prop and changedTools are replaced only on acceptance.
        /// </summary>
        public bool ShowSymbolDialog(IntPtr owner, ref object prop, uint mixedTools, ref uint changedTools)
        {
            if (owner != IntPtr.Zero)
            {
                var symbolProp = prop as SymbolProperties;
                if (symbolProp != null)
                {
                    var symbolDlg = new Controls.Dialogs.SymbolsDialog(symbolProp, mixedTools);
                    var result = symbolDlg.ShowModalDialog(owner);
                    var changed = result ?? false;
                    if (changed)
                    {
                        prop = symbolDlg.SymbolPropery;
                        changedTools = symbolDlg.ChangedMixedProperties;
                    }

                    return changed;
                }

                return false;
            }

            return false;
        }


        /// <summary>
        /// Finds the MapBasic window ID of the map frame selected in a layout window. This requires
        /// exactly one selected DesignerItem, a MapFrameControl with a frame window, and a map with
        /// at least one time period. Any other case, or any exception, returns -1.
        /// </summary>
        public static int GetFirstMapFrameWindowIdWithTime(IWindowInfo layoutWin)
        {
            try
            {
                if (layoutWin is WindowInfo winInfo)
                {
                    if (winInfo.UserControl is DocumentWindowContainer dwc)
                    {
                        var layoutWindow = dwc.DocumentContent as LayoutControl;
                        if (layoutWindow?.CurrentPageCanvas is DesignerCanvas dc && dc.SelectedItems.Count > 0)
                        {

                            // OfType drops selected objects that are not DesignerItem before the
                            // count, so only designer items decide the single-selection test.
                            var selectedItems = dc.SelectedItems.OfType<DesignerItem>().ToArray();
                            // Only proceed of there is just one selection and its a map
                            if (selectedItems.Count() == 1)
                            {
                                foreach (var item in selectedItems)
                                {

                                    layoutWindow.GetItemNum(item.Content as IFrame, layoutWindow.PageIndex);

                                    if (item.Content is MapFrameControl mf && mf.FrameWin != IntPtr.Zero)
                                    {
                                        // The frame's window handle is converted to its MapBasic
                                        // window ID before the map lookup.
                                        var wId = InteropUtility.MapBasicWindowIDFromWindow((long)mf.FrameWin);
                                        var map = TeltaTroApplication.Instance.Maps.GetMapByWindowId(wId);
                                        if (map != null && map.TimePeriodCount > 0)
                                        {
                                            return wId;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return -1;
        }

        /// <summary>
        /// The window handle is turned into a MapBasic window ID. For a layout window, the dialog
        /// instead gets the handle of the selected time-enabled map frame, and it does not open
        /// when no such frame exists. Any other window, or an ID with no window, passes through
        /// unchanged. Only an accepted dialog returns true.
        /// </summary>
        public bool ShowExportTimeSeriesDialog(IntPtr owner, IntPtr mapWin)
        {

            if (owner == IntPtr.Zero) return false;
            try
            {
                int wId = InteropUtility.MapBasicWindowIDFromWindow((long)mapWin);
                int frameId;

                var layoutWin = Windows.FromId(wId);
                if (layoutWin != null && layoutWin.WindowType == WindowType.LayoutWindow)
                {
                    frameId = GetFirstMapFrameWindowIdWithTime(layoutWin);
                    if (frameId != -1)
                    {
                        // Does the map contains time series
                        var map = TeltaTroApplication.Instance.Maps.GetMapByWindowId(frameId);
                        if (map != null && map.TimePeriodCount > 0)
                        {
                            // The frame's MapBasic ID is converted back to a window handle so the
                            // dialog receives the map rather than the layout.
                            mapWin = (IntPtr)InteropUtility.WindowIdFromMapBasicWindowId(frameId);
                        }
                    }
                }
                else
                {
                    // Non-layout windows skip the frame search, so the -1 test below fails only
                    // when the converted ID is itself -1.
                    frameId = wId;
                }

                if (frameId == -1)
                    return false;

                var dlg = new Controls.Dialogs.ExportTimeSeriesDialog( mapWin)
                {
                    Owner = System.Windows.Application.Current.MainWindow
                };
                var ret = dlg.ShowDialog();
                if (ret == true)
                {
                    return true;
                }
            }
            catch { }
            return false;
        }
    }
}
