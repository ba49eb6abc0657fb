/*
 * Hooks the drive-time add-in into the host application. Initialize hides two built-in items in
 * the Spatial create-regions menu, adds its own button, and subscribes to host events. The
 * button's command docks a single DriveTimeControl pane. While that control exists, table,
 * selection, window and workspace events become Refresh calls on it, and key presses aimed at its
 * pane are routed to the focused WPF element. The fields _driveTimeWindow and _driveTimeControl
 * are shared by all handlers: they are set together when the pane is docked and cleared when it
 * closes, when docking fails, or in Unload, which also reverses the subscriptions and menu
 * changes.
 */
using TeltaTro.Types;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace DriveTime
{
    public partial class DriveTimeAddIn : TeltaTroProAddInBase
    {
        /// <summary>
        /// Computed once, when the type is first used, from the assembly's version; GetVersion
        /// returns it unchanged.
        /// </summary>
        private static readonly string VersionString = typeof(DriveTimeAddIn).Assembly.GetName().Version.ToString();

        /// <summary>
        /// Kept so that Unload can remove the same button from the menu group.
        /// </summary>
        private IRibbonButtonControl _spatialCreateDriveTimeAddinButton;
        private IControlGroup _spatialCreateRegionsMenuGroup;
        /// <summary>
        /// Docked pane holding the control. Null means no pane is open, and then
        /// DriveTimeCommand_Executed builds a new pane instead of only showing the existing one.
        /// </summary>
        private IWindowInfo _driveTimeWindow;
        /// <summary>
        /// Every event handler checks this for null, so events that arrive before the first open or
        /// after a close do nothing.
        /// </summary>
        private DriveTimeControl _driveTimeControl;
        private IRibbonSplitControl _spatialCreateRegionsSplitButton;

        #region "Interface Method Implementation"

        /// <summary> Gets the version of this Add-In.
        /// </summary>
        /// <returns>The assembly version</returns>
        public static string GetVersion()
        {
            return VersionString;
        }

        /// <summary>
        ///  Initialize is called after the Add-In is created by TeltaTro Pro.
        ///  </summary>
        /// <param name="teltaTroApplication"></param>
        public override void Initialize(ITeltaTroPro teltaTroApplication, string mbxname)
        {
            // Runs first because the base class sets TeltaTroApplication and TeltaTroEvents, which
            // the ribbon lookup and the subscriptions below depend on.
            base.Initialize(teltaTroApplication, mbxname);

            // Add commands to the menu associated with the existing Ribbon button identified by its ID
            IRibbonControlGroup tmpRCG = TeltaTroApplication.Ribbon.Tabs["TabSpatial"]?.Groups["SpatialCreateBar"];
            // Any step of this lookup may find nothing (tab, group or control), so each later step
            // is guarded. If a piece is missing, no button is added, but the event subscriptions
            // below still happen.
            _spatialCreateRegionsSplitButton = tmpRCG == null ? null : (tmpRCG as IControlGroup).Controls["SpatialCreateRegionsSplitButton"] as IRibbonSplitControl;
            if (_spatialCreateRegionsSplitButton != null)
            {
                _spatialCreateRegionsMenuGroup = (_spatialCreateRegionsSplitButton as IControlGroup).Controls["SpatialCreateRegionsMenuGroup"] as IControlGroup;
                if (_spatialCreateRegionsMenuGroup != null)
                {
                    ITeltaTroControl miC = _spatialCreateRegionsMenuGroup.Controls["SpatialCreateDriveRegionsButton"];
                    // The built-in drive-region items are collapsed, not removed, so that Unload
                    // can make them visible again.
                    if (miC != null) miC.Visibility = Visibility.Collapsed;
                    miC = _spatialCreateRegionsMenuGroup.Controls["SpatialDriveRegionsTableButton"];
                    if (miC != null) miC.Visibility = Visibility.Collapsed;

                    // The cast gives null if the added control is not a ribbon button; in that
                    // case none of the properties below are set.
                    _spatialCreateDriveTimeAddinButton = _spatialCreateRegionsMenuGroup.Controls.Add("SpatialCreateDriveTimeAddinButton", Properties.Resources.CreateDriveTimeButton_Caption_Text, ControlType.Button) as IRibbonButtonControl;
                    if (_spatialCreateDriveTimeAddinButton != null)
                    {
                        _spatialCreateDriveTimeAddinButton.IsLarge = true;
                        _spatialCreateDriveTimeAddinButton.LargeIcon = PathToUri(@"pack://application:,,,/TeltaTro.StyleResources;component/Images/Spatial/driveRegions_32x32.png");
                        _spatialCreateDriveTimeAddinButton.SmallIcon = PathToUri(@"pack://application:,,,/TeltaTro.StyleResources;component/Images/Spatial/driveRegions_16x16.png");
                        _spatialCreateDriveTimeAddinButton.KeyTip = Properties.Resources.CreateDriveTimeButton_Keytip;
                        // Same identifier that TeltaTroEvents_HelpExecuted matches to open help for
                        // this button.
                        _spatialCreateDriveTimeAddinButton.ContextHelpIdentifier = 10004;
                        _spatialCreateDriveTimeAddinButton.ToolTip = new TeltaTroRibbonToolTip
                        {
                            ShowSimpleToolTip = false,
                            ToolTipDescription = Properties.Resources.CreateDriveTimeButton_ToolTip_Description,
                            ToolTipText = Properties.Resources.CreateDriveTimeButton_ToolTip_Text,
                            ToolTipDisabledText = Properties.Resources.CreateDriveTimeButton_ToolTip_Disabled_Text,
                            ShowOnDisabled = true,
                            HorizontalOffSet = 30,
                            VerticalOffSet = -5
                        };
                        _spatialCreateDriveTimeAddinButton.Keywords = Properties.Resources.DriveTimeAddIn_QuickSeach_Keywords;
                        // The command's CanExecute always returns true, so the button is always
                        // enabled. Executing it opens the pane or shows it again.
                        _spatialCreateDriveTimeAddinButton.Command = CommandAdapters.ViewToContractAdapter(new TeltaTro.AddIns.Common.DelegateCommand(DriveTimeCommand_Executed, DriveTimeCommand_CanExecute));
                        _spatialCreateDriveTimeAddinButton.KeyGesture = Properties.Resources.CreateDriveTimeButton_KeyGesture;
                    }
                }
            }

            // Connect to TeltaTro Eventing system
            TeltaTroEvents.PreviewWindowClosing += this.TeltaTroEvents_PreviewWindowClosing;
            TeltaTroEvents.TableClosed += this.TeltaTroEvents_TableClosed;
            TeltaTroEvents.TableOpened += this.TeltaTroEvents_TableOpened;
            TeltaTroEvents.CloseAllExecuted += this.TeltaTroEvents_CloseAllExecuted;
            TeltaTroEvents.TableRenamed += TeltaTroEvents_TableRenamed;
            TeltaTroEvents.SelectionChanged += this.TeltaTroEvents_SelectionChanged;
            TeltaTroEvents.KeyPressed += this.TeltaTroEvents_KeyPressed;
            TeltaTroEvents.WorkspacesOpened += this.TeltaTroEvents_WorkspacesOpened;
            TeltaTroEvents.WindowActivated += this.TeltaTroEvents_WindowActivated;
            TeltaTroEvents.LiApiCredentialsChanged += this.TeltaTroEvents_LiApiCredentialsChanged;
            // Unload removes exactly these eleven handlers, so any new subscription here needs a
            // matching removal there.
            TeltaTroEvents.HelpExecuted += TeltaTroEvents_HelpExecuted;

            // Any exception from reading Settings.Default is swallowed, so Initialize still
            // completes.
            try
            {
                // Force the inizialization of the Settings class
                var settings = Settings.Default;
            }
            catch
            {
            }
        }

        private void TeltaTroEvents_HelpExecuted(object sender, ITeltaTroControl e)
        {
            try
            {
                // Acts only for a control whose ContextHelpIdentifier is 10004. A null control or
                // any other identifier does nothing, and errors from OpenHelp are swallowed.
                if (/*Standard Help Button*/ e?.ContextHelpIdentifier is int cHId
                        && cHId == 10004)
                    TeltaTroApplication.OpenHelp(10004);
            }
            catch
            {
            }
        }

        private void TeltaTroEvents_KeyPressed(object sender, KeyBoardEventArgs e)
        {
            // Starts as unhandled so that the host processes the key by default; only the branches
            // below that act on the key mark it handled.
            e.Handled = false;
            // Keys for other host windows are left alone, but a key that comes with no window is
            // still considered for the drive-time control.
            if (e.Window != null && !e.Window.Equals(_driveTimeWindow)) return;
            if (_driveTimeControl != null)
            {
                var focElm = Keyboard.FocusedElement;
                // With nothing focused, only Tab is used: it moves focus to the control's first
                // element, and the key counts as handled only if something actually received
                // focus.
                if (focElm == null)
                {
                    if (e.Key == Key.Tab)
                    {
                        _driveTimeControl.MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
                        if (Keyboard.FocusedElement != null) e.Handled = true;
                    }
                    return;
                }
                // From here on the key is claimed, unless it reaches the final else branch, which
                // gives it back to the host.
                e.Handled = true;
                // These edit shortcuts need Ctrl held on either side. They are sent as WPF routed
                // commands to the focused element, with Ctrl+U mapped to Undo and Ctrl+R mapped to
                // Redo.
                if (e.Key == Key.X && (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)))
                    ApplicationCommands.Cut.Execute(null, focElm);
                else if (e.Key == Key.C && (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)))
                    ApplicationCommands.Copy.Execute(null, focElm);
                else if (e.Key == Key.V && (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)))
                    ApplicationCommands.Paste.Execute(null, focElm);
                else if (e.Key == Key.U && (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)))
                    ApplicationCommands.Undo.Execute(null, focElm);
                else if (e.Key == Key.R && (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)))
                    ApplicationCommands.Redo.Execute(null, focElm);
                else if (e.Key == Key.Left || e.Key == Key.Right ||
                         e.Key == Key.Up || e.Key == Key.Down ||
                         e.Key == Key.Home || e.Key == Key.End || e.Key == Key.Home
                    )
                {
                    // Navigation keys are replayed as a new KeyDown event on the focused element,
                    // which must be a Visual so its PresentationSource can be found. If the
                    // focused element is not a Visual, nothing is raised, but the key is still
                    // marked handled.
                    if (focElm is System.Windows.Media.Visual v)
                        focElm.RaiseEvent(

                            new KeyEventArgs(
                                Keyboard.PrimaryDevice, PresentationSource.FromVisual(v),0, e.Key
                                ) { RoutedEvent = Keyboard.KeyDownEvent });
                }
                else if (e.Key == Key.Tab)
                {
                    // Shift+Tab moves focus backward and plain Tab moves it forward, starting from
                    // the currently focused UIElement.
                    FocusNavigationDirection fnd = Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift)
                                                        ? FocusNavigationDirection.Previous
                                                        : FocusNavigationDirection.Next;
                    var tr = new TraversalRequest(fnd);
                    (Keyboard.FocusedElement as UIElement)?.MoveFocus(tr);
                }
                else
                    e.Handled = false;


            }
        }

        /// <summary>
        /// The three Refresh flags follow a pattern. Rename, open and workspace-open events pass
        /// all false. Table close, Close All, and activation of the drive-time pane set the first
        /// flag. Selection change sets the second. Only Close All sets the third.
        /// </summary>
        private void TeltaTroEvents_TableRenamed(object sender, TableRenameEventArgs e)
        {
            _driveTimeControl?.Refresh(false, false, false);
        }

        private void TeltaTroEvents_TableOpened(object sender, TableEventArgs e)
        {
            _driveTimeControl?.Refresh(false, false, false);
        }

        private void TeltaTroEvents_TableClosed(object sender, TableEventArgs e)
        {
            _driveTimeControl?.Refresh(true, false, false);
        }

        private void TeltaTroEvents_WindowActivated(object sender, WindowActivatedEventArgs e)
        {
            // True when the activated window is the drive-time pane. If neither id is available,
            // both sides are null and also compare equal, but the control is usually null then
            // too, so no refresh happens.
            bool newItemSelected = e?.ActivatedWinInfo?.WindowId == _driveTimeWindow?.WindowId;
            _driveTimeControl?.Refresh(newItemSelected, false, false);
        }

        private void TeltaTroEvents_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            _driveTimeControl?.Refresh(false, true, false);
        }

        private void TeltaTroEvents_CloseAllExecuted(object sender, EventArgs e)
        {
            _driveTimeControl?.Refresh(true, false, true);
        }

        private void TeltaTroEvents_WorkspacesOpened(object sender, WorkSpaceEventArgs e)
        {
            _driveTimeControl?.Refresh(false, false, false);
        }

        private void TeltaTroEvents_LiApiCredentialsChanged(object sender, LiApiCredentialsEventArgs e)
        {
            // A null argument is ignored; otherwise the event type and email are passed on to the
            // control's InvalidateApiCredentials.
            if (e != null)
            {
                _driveTimeControl?.InvalidateApiCredentials(e.EventType, e.Email);
            }
        }

        private void TeltaTroEvents_PreviewWindowClosing(object sender, IWindowInfo e)
        {
            // The closing window is matched by id. If both ids are null, for example a null
            // argument while no pane is open, they compare equal and the block still runs and logs
            // a close.
            if (e?.WindowId == _driveTimeWindow?.WindowId)
            {
                _driveTimeWindow = null;
                // Detaching WindowInfo, clearing the shared Validator instance and dropping the
                // control lets the next DriveTimeCommand_Executed build a new control and pane.
                if (_driveTimeControl != null)
                {
                    _driveTimeControl.WindowInfo = null;
                    _driveTimeControl = null;
                    ViewModel.Validator.Instance = null;
                }
                LogEvent("DT_Window_Close");
            }
        }

        public void OpenDriveTimeWindow()
        {
            try
            {
                // Because CanExecute returns true, this always calls Executed. An exception that
                // escapes is shown in a message box.
                if (DriveTimeCommand_CanExecute(null))
                    DriveTimeCommand_Executed(null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public void OpenDriveTimeServersWindow()
        {
            try
            {
                // Any exception from the server list dialog is swallowed, so a failure shows
                // nothing to the user.
                ViewModel.DriveTimeViewModel.ServerListDialog();
            }
            catch (Exception)
            {
            }
        }

        private void DriveTimeCommand_Executed(object param)
        {
            try
            {
                // The first call creates the control and docks it; later calls only make the
                // existing pane visible again.
                if (_driveTimeWindow == null)
                {
                    // Create the control which will be displayed in the new docking pane
                    _driveTimeControl = new DriveTimeControl(TeltaTroApplication);

                    // Converting the new control into a contractless add-in view
                    var driveTimeContractlessAddInView
                            = new NativeHandleContractInsulator(System.AddIn.Pipeline.FrameworkElementAdapters.ViewToContractAdapter(_driveTimeControl)) { Name = _driveTimeControl.Name };

                    const string GEOCODECONTROLWINDOW = "GeocodeControlWindow";
                    bool isGeocodeWindowOpen = false;
                    // Open host windows are checked by name to decide where the new pane docks.
                    foreach (IWindowInfo wi in TeltaTroApplication.Windows)
                    {
                        if (wi.Name == GEOCODECONTROLWINDOW)
                        {
                            isGeocodeWindowOpen = true;
                            break;
                        }
                    }

                    List<KeyValuePair<string, string>> options = new List<KeyValuePair<string, string>>()
                    {
                        new KeyValuePair<string,string>("State", "Dock")
                        , new KeyValuePair<string,string>("CanFloat", "True")
                        , new KeyValuePair<string,string>("CanAutoHide", "False")
                        , new KeyValuePair<string,string>("DesiredWidthInDockedMode", "400")
                        , new KeyValuePair<string,string>("Icon", @"pack://application:,,,/TeltaTro.StyleResources;component/Images/Spatial/driveRegions_32x32.png")
                    };
                    // If a window named GeocodeControlWindow is open, the pane is docked as a tab
                    // next to it; otherwise it docks on the right side with the desired width of
                    // 400 set above.
                    if (isGeocodeWindowOpen)
                    {
                        options.Add(new KeyValuePair<string, string>("TargetNameInDockedMode", GEOCODECONTROLWINDOW));
                        options.Add(new KeyValuePair<string, string>("SideInDockedMode", "Tabbed"));
                    }
                    else
                    {
                        options.Add(new KeyValuePair<string, string>("SideInDockedMode", "Right"));
                    }

                    // Docking the new control
                    _driveTimeWindow = TeltaTroApplication.DockingManager.DockUserControl(
                                                    driveTimeContractlessAddInView
                                                    , Properties.Resources.DriveTimeAddIn_Control_Title
                                                    , options);

                    //Set the WindowInfo so we can detect when the window is closed
                    _driveTimeControl.WindowInfo = _driveTimeWindow;
                    // WindowInfo is assigned on the line above, so the window group here is set on
                    // the pane that was just docked.
                    _driveTimeControl.WindowInfo.WindowGroup = Properties.Resources.DriveTimeAddIn_Control_WindowGroup;

                    LogEvent("DT_Window_Open");
                    //Finally set the window to visible
                    _driveTimeWindow.Visible = true;
                }
                else
                {
                    _driveTimeWindow.Visible = true;
                }
            }
            catch (Exception ex)
            {
                // Clear the windows and tools objects so we can try to recreate them
                MessageBox.Show(ex.Message);
                // Both fields are reset even if the control was already created, so the next
                // command starts again from the beginning.
                _driveTimeWindow = null;
                _driveTimeControl = null;
            }
        }

        private bool DriveTimeCommand_CanExecute(object param)
        {
            return true;
        }

        /// <summary>
        /// Method which is called just before your Add-In is unloaded.
        /// Clean up all TeltaTro eventing connections and shut down/close any windows opened by this Add-In
        /// as well as any datasources opened. Any memory that has been allocated must be cleaned up here.
        /// </summary>
        public override void Unload()
        {
            try
            {
                // The nested try/finally blocks make each cleanup stage run even if an earlier one
                // throws: first removing handlers, then restoring the menu and closing the pane,
                // then clearing the ribbon fields, logging and setting Ui to null.
                try
                {
                    // Disconnect from TeltaTro Eventing system
                    TeltaTroEvents.PreviewWindowClosing -= this.TeltaTroEvents_PreviewWindowClosing;
                    TeltaTroEvents.TableClosed -= this.TeltaTroEvents_TableClosed;
                    TeltaTroEvents.TableOpened -= this.TeltaTroEvents_TableOpened;
                    TeltaTroEvents.CloseAllExecuted -= this.TeltaTroEvents_CloseAllExecuted;
                    TeltaTroEvents.TableRenamed -= this.TeltaTroEvents_TableRenamed;
                    TeltaTroEvents.SelectionChanged -= this.TeltaTroEvents_SelectionChanged;
                    TeltaTroEvents.KeyPressed -= this.TeltaTroEvents_KeyPressed;
                    TeltaTroEvents.WorkspacesOpened -= this.TeltaTroEvents_WorkspacesOpened;
                    TeltaTroEvents.WindowActivated -= this.TeltaTroEvents_WindowActivated;
                    TeltaTroEvents.LiApiCredentialsChanged -= this.TeltaTroEvents_LiApiCredentialsChanged;
                    TeltaTroEvents.HelpExecuted -= TeltaTroEvents_HelpExecuted;
                }
                finally
                {
                    // Restore the original Spatial menu functionality
                    if (_spatialCreateRegionsMenuGroup != null)
                    {
                        // Reverses Initialize: the two built-in items become visible again and the
                        // added button is removed.
                        ITeltaTroControl miC = _spatialCreateRegionsMenuGroup.Controls["SpatialCreateDriveRegionsButton"];
                        if (miC != null) miC.Visibility = Visibility.Visible;
                        miC = _spatialCreateRegionsMenuGroup.Controls["SpatialDriveRegionsTableButton"];
                        if (miC != null) miC.Visibility = Visibility.Visible;
                        _spatialCreateRegionsMenuGroup.Controls.Remove(_spatialCreateDriveTimeAddinButton);
                        if (_spatialCreateRegionsSplitButton != null)
                        {
                            // The split button's command id and icons are set back to fixed
                            // values.
                            _spatialCreateRegionsSplitButton.CommandId = 1607;
                            _spatialCreateRegionsSplitButton.SmallIcon = PathToUri(@"pack://application:,,,/TeltaTro.StyleResources;component/Images/Spatial/convertToRegions_16x16.png");
                            _spatialCreateRegionsSplitButton.LargeIcon = PathToUri(@"pack://application:,,,/TeltaTro.StyleResources;component/Images/Spatial/convertToRegions_32x32.png");
                        }
                    }
                    // WindowInfo is cleared before the control's unload handler runs and the pane
                    // is closed.
                    if (_driveTimeControl != null) _driveTimeControl.WindowInfo = null;
                    try
                    {
                        _driveTimeControl?.DriveTimeControlWindow_Unloaded(null, null);
                        _driveTimeWindow?.Close(false);
                    }
                    finally
                    {
                        // Runs even if closing fails, so no stale pane or control is kept.
                        _driveTimeWindow = null;
                        _driveTimeControl = null;
                    }
                }
            }
            finally
            {
                _spatialCreateDriveTimeAddinButton = null;
                _spatialCreateRegionsMenuGroup = null;
                _spatialCreateRegionsSplitButton = null;
                // Must come before Ui is set to null, because LogEvent does nothing once Ui is
                // null.
                LogEvent("Unload");
                Ui = null;
            }
        }
        #endregion "Interface Method Implementation"
    }
}
