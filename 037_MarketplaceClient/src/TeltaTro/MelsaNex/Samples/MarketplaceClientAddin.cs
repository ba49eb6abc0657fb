/*
 * Adds a Marketplace button to the Home tab's Tools ribbon group and opens a docked marketplace
 * view when the button is clicked or a "NavigateTo:" command arrives. The open window is tracked
 * in static fields shared by every instance. Those fields are cleared when that window closes,
 * when loading fails and on Unload. The first time the window opens in a process, installed
 * products are recorded once, and on each open they are pushed to the repository on a background
 * task; a push failure becomes an error notification on the UI dispatcher. A check for available
 * updates is queued at most once per instance, and only while the user is logged into the commerce
 * cloud. DelegateCommand adapts plain delegates to ICommand for the ribbon button.
 */
using System;
using System.AddIn.Pipeline;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using AddinUtilities;
using TeltaTro.Events;
using TeltaTro.Types;
using MarketplaceClient.View;
using MarketplaceContentManagement;
using MarketplaceContentManagement.LocalAppInfoStorage;
using MarketplaceContentManagement.RepoImplementations;
using MarketplaceContentManagement.Exceptions;
using MarketplaceClient.Properties;
using Properties = MarketplaceClient.Properties;

namespace TeltaTro.MelsaNex.Samples
{
    public class MarketplaceClientAddin : MarketplaceClient.TeltaTroProAddInBase
    {
        protected ITeltaTroPro _teltaTroApplication;
        protected ITeltaTroEvents _teltaTroEvent;
        /// <summary>
        /// Starts true and is cleared the first time the update check is queued, so calls from
        /// Initialize and from every LoadMarketplaceWindow queue it at most once per instance.
        /// </summary>
        private bool _needToShowAvailableUpdatesNotification = true;
        /// <summary>
        /// Static and shared by all instances; null means no marketplace window is docked, and
        /// LoadMarketplaceWindow then builds a new one.
        /// </summary>
        private static IWindowInfo _marketplaceWindow;
        private static MiMarketplaceView _mainStoreWindow;
        private IRibbonButtonControl _marketplaceAddinButton;
        private IControlGroup _toolsGroup;
        /// <summary>
        /// Static, so AddInstalledProducts runs at most once per process rather than once per
        /// add-in instance.
        /// </summary>
        private static bool _addInstalledProductsHasBeenRun = false;

        /// <summary>
        /// The three handlers attached here are the ones Unload detaches; the storage folders are
        /// set before any code below reaches AppInfoStorageFactory.
        /// </summary>
        public override void Initialize(ITeltaTroPro teltaTroApplication, string mbxname)
        {
            base.Initialize(teltaTroApplication, mbxname);
            _teltaTroApplication = teltaTroApplication;
            TeltaTroEvents.PreviewWindowClosing += TeltaTroEvents_PreviewWindowClosing;
            TeltaTroEvents.HelpExecuted += TeltaTroEvents_HelpExecuted;
            TeltaTroEvents.LiApiCredentialsChanged += TeltaTroEvents_LiApiCredentialsChanged;

            AppInfoStorageFactory.LocalAppDataFolderMiPro = Common.GetLocalAppDataDirForMiPro(_teltaTroApplication);
            AppInfoStorageFactory.ToolFolder = Common.GetToolDirectory(_teltaTroApplication, ThisApplication);

            AddMarketplaceButton();
            ShowAvailableUpdatesNotification();
        }

        private void ShowAvailableUpdatesNotification()
        {
            // If the user is not logged in, the flag stays true, so a later LoadMarketplaceWindow
            // call tries again.
            if (_needToShowAvailableUpdatesNotification && _teltaTroApplication != null && _teltaTroApplication.IsUserLoggedIntoCommerceCloud())
            {
                _needToShowAvailableUpdatesNotification = false;
                // ContextIdle priority runs the check only after the calling thread's dispatcher
                // has finished its higher-priority work, so Initialize returns without waiting for
                // it.
                Dispatcher.CurrentDispatcher.InvokeAsync(CheckForAvailableUpdates, DispatcherPriority.ContextIdle);
            }
        }

        private void CheckForAvailableUpdates()
        {
            // The ids are materialized so they can be counted, and that count, zero included, goes
            // to the notification.
            var updates = AddinManagement.GetProductIdsThatNeedToBeUpdated(_teltaTroApplication.GetPbId(null), Common.GetMiProMajorVersion(_teltaTroApplication), Common.GetMiProFullVersion(_teltaTroApplication), _teltaTroApplication.MainHwnd).ToList();
            var updatesCount = updates.Count;
            ShowUpdatesAvailableNotification(_teltaTroApplication, updatesCount);
        }

        private void AddMarketplaceButton()
        {
            // Null-conditional access means that if the tab or group is missing, _toolsGroup and
            // the button stay null and no button is added.
            _toolsGroup = TeltaTroApplication.Ribbon.Tabs["TabHome"]?.Groups["HomeTools"];
            // The 'as' cast yields null when the added control is not a button, and the whole
            // setup below is then skipped.
            _marketplaceAddinButton = _toolsGroup?.Controls.Add("MarketplaceAddinButton", Properties.Resources.MarketplaceButton_Caption_Text, ControlType.Button) as IRibbonButtonControl; // Add to the ribbon
            if (_marketplaceAddinButton != null)
            {
                // The command is set outside the try, so the button still works if a styling
                // property below throws.
                _marketplaceAddinButton.Command = CommandAdapters.ViewToContractAdapter(new DelegateCommand(MarketplaceCommand_Executed, MarketplaceCommand_CanExecute));
                // An exception here stops the remaining properties from being set; for example, if
                // KeyTip throws, the gesture, tooltip and icons stay unset.
                try
                {
                    _marketplaceAddinButton.IsLarge = true;
                    _marketplaceAddinButton.Keywords = Properties.Resources.MarketplaceAddin_QuickSeach_Keywords;
                    _marketplaceAddinButton.KeyTip = Properties.Resources.MarketplaceButton_Keytip;
                    // TeltaTroEvents_HelpExecuted shows this add-in's help text for identifier 0.
                    _marketplaceAddinButton.ContextHelpIdentifier = 0;
                    _marketplaceAddinButton.KeyGesture = Properties.Resources.MarketplaceButton_KeyGesture;
                    _marketplaceAddinButton.ToolTip = new TeltaTroRibbonToolTip()
                    {
                        ShowSimpleToolTip = false,
                        ToolTipDescription = Properties.Resources.MarketplaceButton_ToolTip_Description,
                        ToolTipText = $"{Properties.Resources.MarketplaceButton_ToolTip_Text} (v{Assembly.GetExecutingAssembly().GetName().Version})",
                        ToolTipDisabledText = Properties.Resources.MarketplaceButton_ToolTip_Disabled_Text,
                        ShowOnDisabled = true,
                        HorizontalOffSet = 30,
                        VerticalOffSet = -5
                    };
                    _marketplaceAddinButton.SmallIcon = PathToUri(AddinManagement.SmallIcon);
                    _marketplaceAddinButton.LargeIcon = PathToUri(AddinManagement.LargeIcon);
                }
                catch (Exception)
                {
                    // Swallow any exceptions
                }
            }
        }
        /// <summary>
        /// Always true, so the button is never disabled and no CanExecuteChanged is raised for it.
        /// </summary>
        private static bool MarketplaceCommand_CanExecute(object obj)
        {
            return true;
        }
        private void MarketplaceCommand_Executed(object obj)
        {
            LoadMarketplaceWindow();
        }

        /// <summary>
        /// If a window already exists, it is only made visible again; otherwise the installed
        /// products are pushed, the view is created and wrapped as a native-handle contract for the
        /// docking manager, and then docked.
        /// </summary>
        public void LoadMarketplaceWindow()
        {
            try
            {
                if (_marketplaceWindow == null)
                {
                    // AddAndPushInstalledProducts is async void, so this call does not wait; the
                    // view is built while the push runs on a thread-pool thread.
                    AddAndPushInstalledProducts(_teltaTroApplication.MainHwnd, _teltaTroApplication.GetPbId(_teltaTroApplication.MainHwnd), Common.GetMiProFullVersion(_teltaTroApplication), Ui.Dispatcher);
                    _mainStoreWindow = new MiMarketplaceView(TeltaTroApplication, Ui.Dispatcher);
                    var host = new NativeHandleContractInsulator(FrameworkElementAdapters.ViewToContractAdapter(_mainStoreWindow)) { Name = _mainStoreWindow.Name };
                    var customProperties = new List<KeyValuePair<string, string>>()
                {
                    new KeyValuePair<string, string>("State", "Document"),
                    new KeyValuePair<string, string>("CanFloat", "True"),
                    new KeyValuePair<string, string>("CanAutoHide", "False"),
                    new KeyValuePair<string, string>("Icon", "pack://application:,,,/TeltaTro.StyleResources;component/Images/Application/onlineStore_32x32.png"),
                    new KeyValuePair<string, string>("DesiredWidthInDockedMode", "400"),
                    new KeyValuePair<string, string>("SideInDockedMode", "Right"),
                };

                    // The returned window info is kept statically; PreviewWindowClosing matches
                    // closing windows against its WindowId.
                    _marketplaceWindow = TeltaTroApplication.DockingManager.DockUserControl(host, Properties.Resources.MarketplaceAddIn_Control_Title, customProperties);
                    _mainStoreWindow.WindowInfo = _marketplaceWindow;
                    _mainStoreWindow.WindowInfo.WindowGroup = Properties.Resources.MarketplaceAddIn_Control_WindowGroup;
                    LogEvent("The Marketplace Client is loaded.");
                }
                // activate the window and perform update/available notification checks
                _marketplaceWindow.Visible = true;
                // Reached on both the new-window and existing-window paths; after the first queued
                // check it does nothing.
                ShowAvailableUpdatesNotification();
            }
            catch (Exception ex)
            {
                // Both static fields are reset, so the next call starts a fresh load instead of
                // reusing a half-built window.
                MessageBox.Show(ex.Message, Properties.Resources.MarketplaceAddIn_Control_Title, MessageBoxButton.OK, MessageBoxImage.Error);
                _marketplaceWindow = null;
                _mainStoreWindow = null;
            }
        }

        public static string GetAddinVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        /// <summary>
        /// For example, "Foo" looks up the resource "MB_Foo"; a missing resource gives an empty
        /// string, never null.
        /// </summary>
        public static string GetMbResString(string stringDefine)
        {
            var stringResourceName = "MB_" + stringDefine;
            return Properties.Resources.ResourceManager.GetString(stringResourceName) ?? string.Empty;
        }

        /// <summary>
        /// Shows the same help text as the HelpExecuted handler.
        /// </summary>
        public static void GetHelp()
        {
            MessageBox.Show(Properties.Resources.Help_Text, Resources.MarketplaceAddIn_Control_Title, MessageBoxButton.OK, MessageBoxImage.Information);
        }

        public override void Unload()
        {
            try
            {
                // Handlers are detached first, so the fields below are cleared here rather than by
                // TeltaTroEvents_PreviewWindowClosing.
                TeltaTroEvents.HelpExecuted -= TeltaTroEvents_HelpExecuted;
                TeltaTroEvents.PreviewWindowClosing -= TeltaTroEvents_PreviewWindowClosing;
                TeltaTroEvents.LiApiCredentialsChanged -= TeltaTroEvents_LiApiCredentialsChanged;
                _mainStoreWindow = null;
                // The view reference is dropped before the window is closed.
                _marketplaceWindow?.Close(false);
                _marketplaceWindow = null;
                // Any exception is logged, not rethrown, and skips the later steps; for example,
                // if Close throws, _marketplaceWindow is not cleared and the button stays on the
                // ribbon.
                _toolsGroup?.Controls.Remove(_marketplaceAddinButton); // remove the toolbar button
            }
            catch (Exception e)
            {
                LogEvent("MiMarketplaceError", new Dictionary<string, string>() { { "error", e.Message } });
            }
        }

        /// <summary>
        /// Returns null for a blank id, a null host or a null Ui.Dispatcher; otherwise the host is
        /// queried synchronously on the UI dispatcher with the stored product's MbxName, which is
        /// null when no product information is found.
        /// </summary>
        public static IMapBasicApplication GetMapBasicApplication(string productId, ITeltaTroPro teltaTroPro)
        {
            IMapBasicApplication runningApp = null;

            if (!string.IsNullOrWhiteSpace(productId) && teltaTroPro != null)
            {
                var appStoreClient = AppInfoStorageFactory.AppInfoStorageInstance.GetProductInformation(productId);

                Ui.Dispatcher?.Invoke(() =>
                {
                    runningApp = teltaTroPro.GetMapBasicApplication(appStoreClient?.MbxName);
                }
                    );
            }

            return runningApp;
        }
        /// <summary>
        /// Nothing escapes the task: a ClientInstallInfoException from the push becomes a
        /// notification, and every other exception, including one from AddInstalledProducts, is
        /// swallowed.
        /// </summary>
        private async void AddAndPushInstalledProducts(IntPtr parentWindow, string pbId, string miproVersion, Dispatcher uiDispatcher)
        {
            await Task.Run(() =>
            {
                try
                {
                    // do the AddInstalledProducts only once per addin session. We don't need to keep on doing this.
                    if (_addInstalledProductsHasBeenRun == false)
                    {
                        // The flag is set before the call, so a failed AddInstalledProducts is not
                        // retried in this process.
                        _addInstalledProductsHasBeenRun = true;
                        AppInfoStorageFactory.AppInfoStorageInstance.AddInstalledProducts();
                    }

                    try
                    {
                        PushInstalledProducts(parentWindow, pbId, miproVersion);
                    }

                    catch (ClientInstallInfoException ex)
                    {
                        NotifyOnClientInstallInfoException(uiDispatcher, _teltaTroApplication, ex);
                    }
                }
                catch (Exception)
                {
                    // Swallow any exceptions
                }
            });
        }

        /// <summary>
        /// Wraps every failure except ClientInstallInfoException in a ClientInstallInfoException,
        /// so the caller's single catch handles all push failures; one that is already of that type
        /// passes through the filter unwrapped.
        /// </summary>
        private static void PushInstalledProducts(IntPtr parentWindow, string pbId, string miproVersion)
        {
            try
            {
                RepositoryFactory.Instance.PostInstalledItems(parentWindow, AppInfoStorageFactory.AppInfoStorageInstance.GetInstalledProducts(pbId, miproVersion));
            }
            catch (Exception e) when (!(e is ClientInstallInfoException))
            {
                throw new ClientInstallInfoException(e);
            }
        }

        /// <summary>
        /// Called from the thread-pool task; Invoke blocks it until the notification has been added
        /// on the UI thread. Nothing is shown when ex or the dispatcher is null.
        /// </summary>
        private static void NotifyOnClientInstallInfoException(Dispatcher uiDispatcher, ITeltaTroPro teltaTroPro, ClientInstallInfoException ex)
        {
            if (ex != null)
            {
                uiDispatcher?.Invoke(() =>
                {
                    teltaTroPro?.Notifications.AddNotification(new NotificationObject()
                    {
                        Title = ex.Title,
                        Message = ex.Message,
                        Type = NotificationType.Error,
                        Image = AddinManagement.SmallIcon,
                        TimeToShow = 10000
                    });
                });
            }
        }

        public static void ShowUpdateAllNotifications(ITeltaTroPro teltaTroApplication, int numSuccessfulUpdatesInstalled, int numFailedUpdatesInstalled)
        {
            AddinManagement.ShowUpdateAllNotifications(Ui.Dispatcher, teltaTroApplication, numSuccessfulUpdatesInstalled, numFailedUpdatesInstalled);
        }

        /// <summary>
        /// A null ThisApplication or Ui is passed through as a null folder or dispatcher instead of
        /// throwing here.
        /// </summary>
        public static void ShowUpdatesAvailableNotification(ITeltaTroPro teltaTroApplication, int numUpdates)
        {
            var appMbxFolder = ThisApplication?.MbxPath;
            AddinManagement.ShowUpdatesAvailableNotification(Ui?.Dispatcher, teltaTroApplication, appMbxFolder, numUpdates);
        }

        private void TeltaTroEvents_LiApiCredentialsChanged(object sender, LiApiCredentialsEventArgs e)
        {
            // Only closes the window; the static fields are not cleared in this handler.
            if (_marketplaceWindow != null)
            {
                _marketplaceWindow.Close(false);
            }
        }

        private static void TeltaTroEvents_PreviewWindowClosing(object sender, IWindowInfo e)
        {
            // Cleanup when the marketplace window closes
            if (e?.WindowId == _marketplaceWindow?.WindowId)
            {
                _marketplaceWindow = null;
                if (_mainStoreWindow != null)
                {
                    _mainStoreWindow.WindowInfo = null;
                    _mainStoreWindow = null;
                }
            }
        }
        private static void TeltaTroEvents_HelpExecuted(object sender, ITeltaTroControl e)
        {
            try
            {
                // The 'as int?' cast turns a non-int identifier into null, so only an int 0
                // matches; any control with identifier 0 shows this add-in's help.
                if ((e?.ContextHelpIdentifier as int?) == 0)
                {
                    MessageBox.Show(Properties.Resources.Help_Text, Resources.MarketplaceAddIn_Control_Title, MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
            catch (Exception)
            {
                // Swallow any exceptions
            }
        }

        /// <summary>
        /// Returns true for every command, handled or not. The prefix is matched ignoring case, so
        /// "navigateto:Updates" opens the window if needed and passes "Updates"; if loading fails,
        /// the fields are null and navigation is skipped.
        /// </summary>
        public bool ProcessCommand(string command)
        {
            if (command != null && command.StartsWith("NavigateTo:", StringComparison.CurrentCultureIgnoreCase))
            {
                // load the window if it isn't already
                if (_mainStoreWindow == null)
                {
                    LoadMarketplaceWindow();
                }

                var selectedTab = command.Substring("NavigateTo:".Length);

                _mainStoreWindow?.NavigateTo(selectedTab);
            }

            return true;
        }
    }

    /// <summary>
    /// Routes ICommand calls to the given delegates; with no canExecute delegate, including after
    /// the parameterless constructor, CanExecute returns true.
    /// </summary>
    public class DelegateCommand : ICommand
    {
        private readonly Predicate<object> _canExecute;
        private readonly Action<object> _execute;

        public DelegateCommand()
        {
        }

        public DelegateCommand(Action<object> execute) : this(execute, null)
        {
        }

        public DelegateCommand(Action<object> execute, Predicate<object> canExecute)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            if (_canExecute == null)
            {
                return true;
            }

            return _canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }

        /// <summary>
        /// Lets the owner ask WPF to query CanExecute again; with no subscribers it does nothing.
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
