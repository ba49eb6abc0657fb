/*
 * Adds a geocoding button to the host application's ribbon and opens a docked geocoding control
 * when it is clicked. Initialize hides the host's own web geocode entry, adds this button to the
 * same dropdown group and subscribes to host events. Key presses, credential changes and window
 * closing are routed to the open control through these subscriptions. Unload cancels running
 * geocoding, waits briefly for background tasks, unsubscribes, closes the window and restores the
 * hidden ribbon entry. BackgroundTaskList is a process-wide, lock-guarded set of tasks that the
 * closing and unloading paths wait on.
 */
namespace GeocodeAddin
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Security;
    using System.Threading.Tasks;
    using TaskStatus = System.Threading.Tasks.TaskStatus;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Media;

    using TeltaTro.AddIns.Common;
    using TeltaTro.Engine;
    using TeltaTro.Types;

    /// <summary>
    /// The add-in holds at most one geocode control and window at a time, and the ribbon controls
    /// it found or created so that Unload can undo them.
    /// </summary>
    public class Geocode : TeltaTroProAddInBase
    {
        protected TeltaTro.Types.ITeltaTroPro TeltaTroApplication;

        /// <summary>
        /// Read once, when the type is first used, from the assembly version, so GetVersion returns
        /// the same cached string on every call.
        /// </summary>
        private static readonly string _versionString = typeof(Geocode).Assembly.GetName().Version.ToString();

        private View.GeoCodeControl _geocodeControl;

        private TeltaTro.Types.IRibbonSplitControl _geoCodeSplitButton;
        private TeltaTro.Types.IControlGroup _geoCodeSplitButtonDropDownMenuGroup;
        private TeltaTro.Types.IRibbonButtonControl _geocodeButton;

        private List<Task> _backgroundTasks = new List<Task>();
        /// <summary>
        /// Null until LaunchDialog docks the control. It is reset to null when that window closes
        /// or the add-in unloads, so the next launch builds a new control.
        /// </summary>
        private IWindowInfo GeocodeWindow { get; set; }

        /// <summary>
        /// Gets the allocated version string from the assembly info
        /// </summary>
        /// <returns></returns>
        public static string GetVersion()
        {
            return _versionString;
        }

        /// <summary>
        /// Initializes all controls when Teltatro Pro starts.
        /// </summary>
        /// <param name="teltaTroApplication">The Teltatro Pro application.</param>
        /// <param name="mbxname">The name of the MBX.</param>
        public override void Initialize(ITeltaTroPro teltaTroApplication, string mbxname)
        {
            base.Initialize(teltaTroApplication, mbxname);

            // The shared static Ui gets a placeholder element here, and Unload sets it back to
            // null.
            TeltaTroProAddInBase.Ui = new FrameworkElement();

            TeltaTroApplication = teltaTroApplication;

            // This must run after TeltaTroApplication is assigned, because the ribbon lookups read
            // the Ribbon from that field.
            UpdateRibbon();   // Update toolbar to reflect change in state

            MiProEventsSubscriber.Subscribe();
            MiTableListManager.Instance.Init();

            TeltaTroEvents.KeyPressed += TeltaTroEvents_KeyPressed;

            TeltaTroEvents.LiApiCredentialsChanged += TeltaTroEvents_LiApiCredentialsChanged;
            TeltaTroEvents.PreviewWindowClosing += TeltaTroEvents_PreviewWindowClosing;
        }

        /// <summary>
        /// Handles the KeyPressed event of the TeltaTroEvents control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="KeyBoardEventArgs"/> instance containing the event data.</param>
        private void TeltaTroEvents_KeyPressed(object sender, KeyBoardEventArgs e)
        {
            // Keys start unhandled so that the host keeps processing any key this handler does not
            // claim.
            e.Handled = false;

            // if there is a window with focus and it's not the geocode window
            if (e.Window != null && !e.Window.Equals(GeocodeWindow))
            {
                return;
            }

            // This point is reached when no window has focus or the geocode window has focus, and
            // only acts once the control has been created.
            if (_geocodeControl != null)
            {
                if (e.Key == Key.F1)
                {
                    MiApplication.MiApp.OpenHelp(10007);
                    e.Handled = true;
                    return;
                }

                var focusedElement = Keyboard.FocusedElement;
                // When no WPF element has keyboard focus, only Tab is acted on. It moves focus to
                // the first focusable element in the control, and the key counts as handled only
                // if focus actually landed there.
                if (focusedElement == null)
                {
                    if (e.Key == Key.Tab)
                    {
                        _geocodeControl.MoveFocus(new TraversalRequest(FocusNavigationDirection.First));

                        if (Keyboard.FocusedElement != null)
                        {
                            e.Handled = true;
                        }
                    }

                    return;
                }
                else
                {
                    // While a WPF element inside the control has focus, keys are claimed by
                    // default. Navigation keys are re-raised on that element, and every other key
                    // is released back to the host in the else branch.
                    e.Handled = true;
                    if (e.Key == Key.Left || e.Key == Key.Right || e.Key == Key.Up || e.Key == Key.Down ||
                        e.Key == Key.Home || e.Key == Key.End || e.Key == Key.Home)
                    {
                        if (focusedElement is Visual visualChild)
                        {
                            // A synthetic KeyDown is raised from the primary keyboard with the
                            // focused visual's presentation source, so the element's own arrow,
                            // Home and End handling runs.
                            focusedElement.RaiseEvent(
                                new KeyEventArgs(
                                    keyboard: Keyboard.PrimaryDevice,
                                    inputSource: PresentationSource.FromVisual(visualChild),
                                    timestamp: 0,
                                    key: e.Key)
                                {
                                    RoutedEvent = Keyboard.KeyDownEvent
                                });
                        }
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Handles a change of the LI API credentials and passes it on to the geocode view model.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="LiApiCredentialsEventArgs"/> instance containing the event data.</param>
        private void TeltaTroEvents_LiApiCredentialsChanged(object sender, LiApiCredentialsEventArgs e)
        {
            // The event type reaches the view model only when the control exists and its
            // DataContext is a GeoCodeControlViewModel. Otherwise the event is dropped.
            if (e != null)
            {
                (_geocodeControl?.DataContext as ViewModel.GeoCodeControlViewModel)?.InvalidateLiApiCredentials(e.EventType);
            }
        }

        /// <summary>
        /// Handles the event when TeltaTroPro is closing down the window.
        /// </summary>
        /// <param name="sender">Source sending the event</param>
        /// <param name="e">The event details</param>
        private void TeltaTroEvents_PreviewWindowClosing(object sender, IWindowInfo e)
        {
            // Only the geocode window's own close is acted on. Running background tasks get up to
            // three seconds to finish before the reference is cleared for the next launch.
            if (e?.WindowId == GeocodeWindow?.WindowId)
            {
                BackgroundTaskList.WaitOnExit();
                GeocodeWindow = null;
                if (GeocodeWindow != null)
                {
                    _geocodeControl.WindowInfo = null;
                    GeocodeWindow = null;
                }
                LogEvent("GC_Window_Close", null);
            }
        }

        /// <summary>
        /// Updates the ribbon with the geocode button
        /// </summary>
        private void UpdateRibbon()
        {
            // The host's built-in web geocode entry is collapsed first, and then this add-in's
            // button is added to the same dropdown group, so only one geocode entry is visible.
            ToggleVisibilityOfExistingControl(Visibility.Collapsed);
            AddGeoCodeControl();
        }

        /// <summary>
        /// Sets the visibility of the Web Geocode option
        /// </summary>
        /// <param name="visibility">Element visibility</param>
        private void ToggleVisibilityOfExistingControl(Visibility visibility)
        {
            // Each step uses a null-conditional, so a null tab, group or control leaves the field
            // null and the method changes nothing.
            _geoCodeSplitButton = TeltaTroApplication.Ribbon.Tabs["TabSpatial"]?.Groups["SpatialCreateBar"]?.Controls["GeoCodeSplitButton"] as IRibbonSplitControl;

            if (_geoCodeSplitButton != null)
            {
                _geoCodeSplitButtonDropDownMenuGroup = _geoCodeSplitButton?.Controls["GeoCodeSplitButtonDropDownMenuGroup"] as IControlGroup;

                if (_geoCodeSplitButtonDropDownMenuGroup != null)
                {
                    var webGeoCodeButton = _geoCodeSplitButtonDropDownMenuGroup.Controls["WebGeoCodeButton"];
                    if (webGeoCodeButton != null)
                    {
                        webGeoCodeButton.Visibility = visibility;
                    }
                }
            }
        }

        private void AddGeoCodeControl()
        {
            // The same ribbon path is looked up again. If the split button or its menu group is
            // missing, _geocodeButton stays null and the whole button setup below is skipped.
            _geoCodeSplitButton = TeltaTroApplication.Ribbon.Tabs["TabSpatial"]?.Groups["SpatialCreateBar"]?.Controls["GeoCodeSplitButton"] as IRibbonSplitControl;
            if (_geoCodeSplitButton != null)
            {
                _geoCodeSplitButtonDropDownMenuGroup = _geoCodeSplitButton?.Controls["GeoCodeSplitButtonDropDownMenuGroup"] as IControlGroup;
                if (_geoCodeSplitButtonDropDownMenuGroup != null)
                {
                    this._geocodeButton = _geoCodeSplitButtonDropDownMenuGroup.Controls.Add("GeocodeAddInButton", Properties.Resources.GeocodeAddInButton_Caption_Text, ControlType.Button) as IRibbonButtonControl;

                }
            }

            if (this._geocodeButton != null)
            {
                this._geocodeButton.IsLarge = true;
                this._geocodeButton.KeyTip = Properties.Resources.GeocodeAddInButton_Keytip;
                this._geocodeButton.ToolTip = new TeltaTroRibbonToolTip
                {
                    ShowSimpleToolTip = false,
                    ToolTipDescription = Properties.Resources.GeocodeAddInButton_ToolTip_Description,
                    ToolTipText = Properties.Resources.GeocodeAddInButton_ToolTip_Text,
                    ToolTipDisabledText = Properties.Resources.GeocodeAddInButton_ToolTip_Disabled_Text,
                    ShowOnDisabled = true,
                    HorizontalOffSet = 30,
                    VerticalOffSet = -5
                };
                this._geocodeButton.Keywords = Properties.Resources.GeocodeAddIn_QuickSeach_Keywords;
                this._geocodeButton.SmallIcon = PathToUri(@"pack://application:,,,/TeltaTro.StyleResources;component/Images/Table/geocodeServer_16x16.png");
                this._geocodeButton.LargeIcon = PathToUri(@"pack://application:,,,/TeltaTro.StyleResources;component/Images/Table/geocodeServer_32x32.png");
                this._geocodeButton.KeyGesture = Properties.Resources.GeocodeAddInButton_KeyGesture;
                // A click runs GeoCodeCommand_Executed through a delegate command adapted to the
                // host's command contract, which opens or re-shows the geocode window.
                this._geocodeButton.Command = CommandAdapters.ViewToContractAdapter(new DelegateCommand(GeoCodeCommand_Executed, GeoCodeCommand_CanExecute));
                this._geocodeButton.ContextHelpIdentifier = 10007;
            }

        }

        /// <summary>
        /// Reverses AddGeoCodeControl. If the button exists but the group reference is null, it
        /// returns early and the web geocode entry stays collapsed.
        /// </summary>
        private void RemoveGeoCodeControl()
        {
            if (this._geocodeButton != null)
            {
                var spatialCreationBarTransform = _geoCodeSplitButtonDropDownMenuGroup;
                if (spatialCreationBarTransform == null)
                {
                    return;
                }

                spatialCreationBarTransform.Controls.Remove(this._geocodeButton);
            }

            ToggleVisibilityOfExistingControl(Visibility.Visible);
        }

        /// <summary>
        /// A public entry point that takes the same path as the ribbon button. Any exception is
        /// shown in a message box instead of being passed to the caller.
        /// </summary>
        public void OpenGeocodeWindow()
        {
            try
            {
                if (this.GeoCodeCommand_CanExecute(null))
                {
                    this.GeoCodeCommand_Executed(null);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        private void GeoCodeCommand_Executed(object param)
        {
            this.LaunchDialog();
        }

        /// <summary>
        /// GeoCodeCommands the can execute action callback
        /// </summary>
        /// <param name="param">delegate parameter</param>
        private bool GeoCodeCommand_CanExecute(object param)
        {
            return true;
        }

        /// <summary>
        /// Launches the Web GeoCoding dialog.
        /// </summary>
        private void LaunchDialog()
        {
            // The window is single-instance: a second launch only makes the existing window
            // visible again instead of creating another control.
            if (this.GeocodeWindow == null)
            {
                this._geocodeControl = new View.GeoCodeControl();

                // The WPF control is converted to an add-in contract and wrapped in a native
                // handle insulator so that the host's docking manager can host it across the
                // add-in boundary.
                var newUserControlContractInsulator = new NativeHandleContractInsulator(System.AddIn.Pipeline.FrameworkElementAdapters.ViewToContractAdapter(this._geocodeControl));
                newUserControlContractInsulator.Name = this._geocodeControl.Name;

                var linkToDriveTime = false;
                // If a window named DriveTimeControlWindow is open, the geocode window docks as a
                // tab beside it. Otherwise it docks on the right side.
                foreach (var teltaTroWindow in Application.Windows)
                {
                    if (teltaTroWindow.Name == "DriveTimeControlWindow")
                    {
                        linkToDriveTime = true;
                        break;
                    }
                }

                var dockProperties = new List<KeyValuePair<string, string>>();
                if (linkToDriveTime)
                {
                    dockProperties.Add(new KeyValuePair<string, string>("TargetNameInDockedMode", "DriveTimeControlWindow"));
                    dockProperties.Add(new KeyValuePair<string, string>("SideInDockedMode", "Tabbed"));
                }
                else
                {
                    dockProperties.Add(new KeyValuePair<string, string>("SideInDockedMode", "Right"));
                }

                // The remaining settings apply in both cases: start docked, allow floating,
                // disallow auto-hide, use the 16px geocode icon and request a docked width of 500.
                dockProperties.Add(new KeyValuePair<string, string>("State", "Dock"));
                dockProperties.Add(new KeyValuePair<string, string>("CanFloat", "True"));
                dockProperties.Add(new KeyValuePair<string, string>("CanAutoHide", "False"));
                dockProperties.Add(new KeyValuePair<string, string>("Icon", @"pack://application:,,,/TeltaTro.StyleResources;component/Images/Table/geocodeServer_16x16.png"));
                dockProperties.Add(new KeyValuePair<string, string>("DesiredWidthInDockedMode", "500"));
                this.GeocodeWindow = Application.DockingManager.DockUserControl(
                    newUserControlContractInsulator, 
                    Properties.Resources.Title,
                    dockProperties);

                // The control gets the window info so that its window group can be set through it,
                // and so that closing and unloading can detach it again.
                this._geocodeControl.WindowInfo = this.GeocodeWindow;

                this._geocodeControl.WindowInfo.WindowGroup = Properties.Resources.GeocodeAddIn_Control_WindowGroup;
                LogEvent("GC_Window_Open", null);
                
                this.GeocodeWindow.Visible = true;
                // The window is made visible first, and only then does the view model start its
                // asynchronous data check.
                _geocodeControl.ViewModel.AsyncDataCheck();
            }
            else
            {
                this.GeocodeWindow.Visible = true;
            }
        }

        /// <summary>
        /// Return the string resources based on the string define
        /// eg. 'TAB_OUTPUT_POINTTABLE'
        /// </summary>
        /// <param name="stringDefine">string namespace</param>
        /// <returns>string</returns>
        public static string GetMbResString(string stringDefine)
        {
            // The define is prefixed with "MB_", so "TAB_OUTPUT_POINTTABLE" looks up the resource
            // "MB_TAB_OUTPUT_POINTTABLE". A missing resource yields an empty string, not null.
            return GeocodeAddin.Properties.Resources.ResourceManager.GetString("MB_" + stringDefine) ?? string.Empty;
        }

        /// <summary>
        /// Unloads the addin
        /// </summary>
        public override void Unload()
        {
            // Geocoding is cancelled before the three-second wait so that its background tasks
            // have a chance to end within it. Events are unsubscribed only after that.
            try
            {
                // Unsubscribe from all events registered
                TerminatePendingTask();
                BackgroundTaskList.WaitOnExit();
                MiProEventsSubscriber.UnSubscribe();
                TeltaTroEvents.PreviewWindowClosing -= this.TeltaTroEvents_PreviewWindowClosing;
                TeltaTroEvents.KeyPressed -= this.TeltaTroEvents_KeyPressed;
                TeltaTroEvents.LiApiCredentialsChanged -= TeltaTroEvents_LiApiCredentialsChanged;

                // Errors from detaching or closing the window are swallowed so that ribbon
                // restoration and the finally cleanup still run.
                try
                {
                    if (this._geocodeControl != null)
                    {
                        this._geocodeControl.WindowInfo = null;
                    }

                    GeocodeWindow?.Close(false);
                }
                catch (Exception)
                {
                }

                RemoveGeoCodeControl();
            }
            finally
            {
                // These steps run even if an earlier step threw: the session is disposed and every
                // reference is cleared, so a later Initialize starts from nothing.
                Session.Dispose();

                TeltaTroProAddInBase.Ui = null;
                this._geocodeButton = null;
                this._geoCodeSplitButtonDropDownMenuGroup = null;
                this._geoCodeSplitButton = null;
                this._geocodeControl = null;
                this.GeocodeWindow = null;
                
            }

            // Reached only when the try block finished without an uncaught exception. After a
            // failure the exception propagates out of the finally block and no unload event is
            // logged.
            LogEvent("Unload", null);
        }

        /// <summary>
        /// Cancels geocoding only when the control's view model reports work in progress. Any
        /// exception from cancelling is ignored so that Unload continues.
        /// </summary>
        private void TerminatePendingTask()
        {
            try
            {
                if (this._geocodeControl != null)
                {
                    var oDCVM = this._geocodeControl.DataContext as ViewModel.GeoCodeControlViewModel;
                    if (oDCVM != null && oDCVM.IsGeocodingInProgress)
                    {
                        oDCVM.CancelGeocoding();
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// A process-wide registry of background tasks. Each Add first prunes the set, and every change
    /// to it happens under _locker.
    /// </summary>
    internal static class BackgroundTaskList
    {
        private static HashSet<Task> _tasks = new HashSet<Task>();
        private static object _locker = new Object();

        public static void Add(Task t)
        {
            Cleanup();
            lock (_locker)
            {
                _tasks.Add(t);
            }
        }

        public static void Remove(Task t)
        {
            lock (_locker)
            {
                _tasks.Remove(t);
            }

        }

        public static void Cleanup() //cleanup tasks that are not running
        {
            lock (_locker)
            {
                // Any status other than Running counts as finished here, so tasks that are created
                // or scheduled but not yet started are dropped as well.
                _tasks.RemoveWhere(t => t.Status != TaskStatus.Running);
            }
        }

        public static void WaitOnExit() //waits up to three seconds for the running tasks to finish
        {
            // Waits at most 3000 ms in total for all running tasks together, returns at once when
            // none are running, and leaves any task still running after the timeout untouched.
            Task.WaitAll(_tasks.Where(t => t.Status == TaskStatus.Running).ToArray(), 3000);
        }
    }
}
