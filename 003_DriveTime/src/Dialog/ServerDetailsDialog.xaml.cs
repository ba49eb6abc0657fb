/*
 * Edits a copy of a server's connection settings and fills the driving and walking database lists
 * by querying the server's capabilities. The constructor copies the incoming ServerInfo, seeds
 * each list with a placeholder entry and hooks Info changes so the Test and OK commands are
 * re-evaluated. A test runs the capabilities call on a worker thread and hands its result to a
 * continuation on the UI thread, which rewrites ServiceUrl, sorts databases by dataset type and
 * merges them into the lists through SynchronizeDbList. The selected-database properties turn the
 * placeholder back into null in Info, and after a failed test OK stays disabled until the next
 * test.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using DriveTime.Controls;
using DriveTime.Model;
using DriveTime.Properties;
using DriveTime.ViewModel;
using DriveTimeApi.CapabilitiesModel;
using DriveTimeApi.Service;
using TeltaTro.AddIns.Common;
using TeltaTro.Core;
using DataGrid = System.Windows.Controls.DataGrid;

namespace DriveTime.Dialog
{
    /// <summary>
    /// Interaction logic for ServerDetailsDialog.xaml
    /// </summary>
    public partial class ServerDetailsDialog : INotifyPropertyChanged
    {
        /// <summary>
        /// Shows and hides the wait indicator around the capabilities request, driven by
        /// ToggleWait.
        /// </summary>
        private readonly WaitDialogHandler _waitDlgHandler = new WaitDialogHandler();
        /// <summary>
        /// Cursor to restore when waiting ends; ToggleWait(true) overwrites it each time it runs.
        /// </summary>
        private Cursor _currentCursor = Mouse.OverrideCursor;
        /// <summary>
        /// Set from the outcome of each test; when true, OkCommandCanExecute returns false before
        /// any other check. It starts false, so OK can be enabled before any test has run.
        /// </summary>
        private bool _disableOkButton;
        private string _okButtonToolTip;
        /// <summary>
        /// Holds a database name or the placeholder text; only the setter translates the
        /// placeholder into null in Info.
        /// </summary>
        private string _selectedDrivingDb;
        private string _selectedWalkingDb;

        /// <summary>
        /// The incoming info is copied field by field into a new ServerInfo, so edits made here
        /// reach the caller only through Info. EncPassword is copied, not Password. When info is
        /// null the copy keeps SpatialServer as its service type.
        /// </summary>
        public ServerDetailsDialog(ServerInfo info)
        {
            Info = new ServerInfo
            {
                ServiceType = ServiceType.SpatialServer
            };

            if (info != null)
            {
                Info.Default = info.Default;
                Info.Description = info.Description;
                Info.DrivingDb = info.DrivingDb;
                Info.EncPassword = info.EncPassword;
                Info.ServerName = info.ServerName;
                Info.Port = info.Port;
                Info.ServiceType = info.ServiceType;
                Info.ServiceUrl = info.ServiceUrl;
                Info.UserId = info.UserId;
                Info.WalkingDb = info.WalkingDb;
            }

            // Index 0 of each list is the placeholder meaning no database chosen. A saved database
            // name is added after it so the combo box can show it before any test has run.
            DrivingDatabases = new ObservableCollection<string>
            {
                Properties.Resources.Choose_Database
            };
            WalkingDatabases = new ObservableCollection<string>
            {
                Properties.Resources.Choose_Database
            };

            // A blank or whitespace-only name counts as none and selects the placeholder.
            if (!string.IsNullOrWhiteSpace(Info.DrivingDb))
            {
                _selectedDrivingDb = Info.DrivingDb;
                DrivingDatabases.Add(_selectedDrivingDb);
            }
            else
            {
                _selectedDrivingDb = Properties.Resources.Choose_Database;
            }
            if (!string.IsNullOrWhiteSpace(Info.WalkingDb))
            {
                _selectedWalkingDb = Info.WalkingDb;
                WalkingDatabases.Add(_selectedWalkingDb);
            }
            else
            {
                _selectedWalkingDb = Properties.Resources.Choose_Database;
            }

            TestUrlCommand = new DelegateCommand(TestUrlCommandExecuted, TestUrlCommandCanExecute);
            HelpCommand = new DelegateCommand(o => TeltaTroProAddInBase.TeltaTroApplication.OpenHelp(10006));
            OkCommand = new DelegateCommand(OkCommandExecuted, OkCommandCanExecute);
            // Any change to Info re-evaluates both commands, which is also how the OK tooltip
            // stays current.
            Info.PropertyChanged += Info_PropertyChanged;

            // DataContext is set before InitializeComponent so the XAML bindings resolve against
            // this dialog as they are created.
            DataContext = this;
            InitializeComponent();

            // PasswordBox.Password is not a dependency property in WPF, so the password is set by
            // hand here and copied back by the PasswordChanged handler.
            PasswordBox.Password = Info.Password;
            UrlTextBox.Focus();
        }

        public ObservableCollection<string> DrivingDatabases { get; }
        public ObservableCollection<string> WalkingDatabases { get; }

        /// <summary>
        /// Choosing the placeholder stores null in Info.DrivingDb. Any other value is stored as
        /// given.
        /// </summary>
        public string SelectedDrivingDb
        {
            get => _selectedDrivingDb;
            set
            {
                if (_selectedDrivingDb != value)
                {
                    _selectedDrivingDb = value;
                    OnPropertyChanged();

                    Info.DrivingDb = _selectedDrivingDb == Properties.Resources.Choose_Database ? null : _selectedDrivingDb;
                }
            }
        }

        public string SelectedWalkingDb
        {
            get => _selectedWalkingDb;
            set
            {
                if (_selectedWalkingDb != value)
                {
                    _selectedWalkingDb = value;
                    OnPropertyChanged();

                    Info.WalkingDb = _selectedWalkingDb == Properties.Resources.Choose_Database ? null : _selectedWalkingDb;
                }
            }
        }

        public ServerInfo Info { get; }
        public DelegateCommand TestUrlCommand { get; }
        public DelegateCommand OkCommand { set; get; }
        public ICommand HelpCommand { get; }

        /// <summary>
        /// Set as a side effect of OkCommandCanExecute and of the test, so it tells the user why OK
        /// is disabled or what the test found.
        /// </summary>
        public string OkButtonToolTip
        {
            get => _okButtonToolTip;
            set
            {
                if (_okButtonToolTip != value)
                {
                    _okButtonToolTip = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// The checks run in a fixed order and the first one that fails sets the tooltip. For
        /// example, with an empty server name and no databases, only the invalid-server message
        /// shows. One of the two databases is enough, and the description must not be blank.
        /// </summary>
        private bool OkCommandCanExecute(object param)
        {
            if (_disableOkButton)
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(Info.ServerName))
            {
                OkButtonToolTip = Properties.Resources.Error_Invalid_Server;
                return false;
            }

            if (string.IsNullOrWhiteSpace(Info.DrivingDb) &&
                string.IsNullOrWhiteSpace(Info.WalkingDb))
            {
                OkButtonToolTip = Properties.Resources.Error_OneOfThe_DbNeedsSelected;
                return false;
            }

            if (string.IsNullOrWhiteSpace(Info.Description))
            {
                OkButtonToolTip = Properties.Resources.Error_InvalidServerDescription;
                return false;
            }

            OkButtonToolTip = Properties.Resources.ServerDetails_OkButton_ToolTip_Text;
            return true;
        }

        private void OkCommandExecuted(object param)
        {
            DialogResult = true;
            Close();
        }

        /// <summary>
        /// A test is allowed only while Info reports no validation error.
        /// </summary>
        private bool TestUrlCommandCanExecute(object param)
        {
            return !Info.HasValidationError;
        }

        private void TestUrlCommandExecuted(object param)
        {
            // Clears the earlier outcome so OK is judged again by the normal checks while the
            // request runs.
            OkButtonToolTip = null;
            _disableOkButton = false;

            ToggleWait(true);

            var result = false;
            string errMsg = null;

            // The UI thread's cultures are captured and applied on the worker thread so messages
            // and resource strings produced there use the same language.
            var currentCulture = Thread.CurrentThread.CurrentCulture;
            var currentUICulture = Thread.CurrentThread.CurrentUICulture;

            // result and errMsg are written by the worker and read by the continuation, which
            // starts only after the worker finishes. The worker catches every exception and
            // returns null, so c.Result does not rethrow in the continuation.
            Task.Run((() =>
                {
                    try
                    {
                        Thread.CurrentThread.CurrentCulture = currentCulture;
                        Thread.CurrentThread.CurrentUICulture = currentUICulture;
                        // CapabilitiesService is static, so these credentials are set on shared
                        // configuration just before each request.
                        CapabilitiesService.Configuration.Username = Info.UserId;
                        CapabilitiesService.Configuration.Password = Info.Password;
                        return CapabilitiesService.GetCapabilities(Info.ServerName, Info.Port)?.Data;
                    }
                    catch (NullReferenceException)
                    {
                        // A null reference during the request is reported with the
                        // authentication-info message rather than the exception's own text.
                        result = false;
                        errMsg = Properties.Resources.Error_Server_Authentication_Info;
                    }
                    catch (Exception e)
                    {
                        result = false;
                        errMsg = e.Message;
                    }

                    return null;
                }))
                .ContinueWith(c =>
                    {
                        // Runs on the UI thread through the captured synchronization context, so
                        // it can touch controls and the bound lists directly.
                        try
                        {
                            var capabilities = c.Result;
                            // A null result, from an error or an empty response, goes to the else
                            // branch, which empties both lists down to the placeholder.
                            if (capabilities?.OperationsMetadata != null)
                            {
                                // The server must offer a GetTravelBoundary operation; its POST
                                // endpoint becomes the service URL.
                                var traveBoundOps =
                                    capabilities.OperationsMetadata.FirstOrDefault(x => x.Name == "GetTravelBoundary");
                                if (traveBoundOps != null)
                                {
                                    ServerInfoLabel.Text = Properties.Resources.Error_Drivetime_GetCapabilities_Completed;
                                    if (capabilities.Databases != null && capabilities.Databases.Count > 0)
                                    {

                                        // A description the user has typed is kept; only a blank
                                        // one is filled from the server's title.
                                        if (string.IsNullOrWhiteSpace(Info.Description))
                                        {
                                            Info.Description = capabilities.ServiceIdentification?.Title;
                                        }

                                        // The database name is turned into a format slot, e.g.
                                        // ".../&lt;DB_NAME&gt;/travel" becomes ".../{0}/travel".
                                        Info.ServiceUrl = traveBoundOps.Dcp.Http.Post.Replace("&lt;DB_NAME&gt;", "{0}");
                                        // Removes "&version=" followed by one digit, ignoring
                                        // case, so "...?service=x&version=2" becomes
                                        // "...?service=x".
                                        Info.ServiceUrl = Regex.Replace(Info.ServiceUrl, "&version=(\\d)", "",
                                            RegexOptions.IgnoreCase);

                                        var driveDbs = new List<string>();
                                        var walkingDbs = new List<string>();

                                        // A database goes into the driving list if any of its
                                        // datasets has the type "Driving" (case-insensitive), and
                                        // into the walking list if any dataset has another
                                        // non-null type, so one database can appear in both. Items
                                        // that are not a Database or DataSet, or that have no
                                        // type, are skipped.
                                        foreach (var itemRaw in capabilities.Databases)
                                        {
                                            if (!(itemRaw is Database item) || item.DataSets == null)
                                            {
                                                continue;
                                            }

                                            var hasDrivingSet = false;
                                            var hasWalkingSet = false;
                                            foreach (var t in item.DataSets)
                                            {
                                                if (!(t is DataSet ds))
                                                {
                                                    continue;
                                                }

                                                if (ds.Ext?.Type == null)
                                                {
                                                    continue;
                                                }

                                                if (ds.Ext.Type.Equals("Driving", StringComparison.OrdinalIgnoreCase))
                                                {
                                                    hasDrivingSet = true;
                                                }
                                                else
                                                {
                                                    hasWalkingSet = true;
                                                }
                                            }

                                            if (hasDrivingSet)
                                            {
                                                driveDbs.Add(item.Name);
                                            }

                                            if (hasWalkingSet)
                                            {
                                                walkingDbs.Add(item.Name);
                                            }
                                        }

                                        // Keeps the current choice when it is still in the new
                                        // list and otherwise falls back to the placeholder; the
                                        // setters then update Info.
                                        SelectedDrivingDb =
                                            SynchronizeDbList(driveDbs, DrivingDatabases, SelectedDrivingDb);
                                        SelectedWalkingDb =
                                            SynchronizeDbList(walkingDbs, WalkingDatabases, SelectedWalkingDb);

                                        // Only this path counts as success. Every other outcome
                                        // leaves result false, and the finally block then disables
                                        // OK.
                                        result = true;
                                    }
                                    else
                                    {
                                        // The server answered but hosts no databases, so the lists
                                        // are left as they were.
                                        OkButtonToolTip = Properties.Resources.Error_No_Hosted_DB;
                                    }
                                }
                                else
                                {
                                    OkButtonToolTip = Properties.Resources.Error_Drivetime_NotSupported_ByServer;
                                    ServerInfoLabel.Text = Properties.Resources.Error_Drivetime_NotSupported_ByServer;
                                }
                            }
                            else
                            {
                                SelectedDrivingDb =
                                    SynchronizeDbList(null, DrivingDatabases, SelectedDrivingDb);
                                SelectedWalkingDb =
                                    SynchronizeDbList(null, WalkingDatabases, SelectedWalkingDb);
                                // The worker's error message is shown in preference to the generic
                                // one.
                                OkButtonToolTip = errMsg ?? Properties.Resources.Error_Drivetime_NotSupported_ByServer;
                                ServerInfoLabel.Text = errMsg ?? Properties.Resources.Error_Drivetime_NotSupported_ByServer;
                            }

                            ToggleWait(false);
                        }
                        finally
                        {
                            // Runs even if the code above throws, so OK's enabled state follows
                            // the last test and the commands are queried again.
                            _disableOkButton = !result;
                            OnPropertyChanged(nameof(WalkingDatabases));
                            OnPropertyChanged(nameof(DrivingDatabases));
                            OkCommand.RaiseCanExecuteChanged();
                        }
                    },
                    TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// first holds the freshly found names and second the bound list. A null first clears the
        /// list. In every case the placeholder ends up at index 0, and the method returns selected
        /// if it is still present, otherwise the placeholder.
        /// </summary>
        private string SynchronizeDbList(List<string> first, ObservableCollection<string> second, string selected)
        {
            if (first != null)
            {
                try
                {
                    // Example: second = [placeholder, A, B] and first = [B, C]. C is added, the
                    // placeholder and A are removed, giving [B, C], and the placeholder is then
                    // put back at 0. Except yields distinct values, so a name repeated in first is
                    // added once. Names found in both lists stay in place instead of being cleared
                    // and re-added.
                    var onlyInFirstSet = first.Except(second).ToList();
                    var onlyInSecondSet = second.Except(first).ToList();

                    foreach (var f in onlyInFirstSet)
                    {
                        second.Add(f);
                    }

                    foreach (var f in onlyInSecondSet)
                    {
                        second.Remove(f);
                    }
                }
                catch
                {
                    // If updating by differences throws, the list is rebuilt from first in its own
                    // order.
                    second.Clear();
                    foreach (var f in first)
                    {
                        second.Add(f);
                    }
                }
            }
            else
            {
                second.Clear();
            }

            // Inserted at the end of every branch, so index 0 is the placeholder whether the list
            // was merged, rebuilt or cleared.
            second.Insert(0, Properties.Resources.Choose_Database);

            // Continuing the example, a selection of A is no longer in the list, so the
            // placeholder is returned.
            return second.Contains(selected) ? selected : Properties.Resources.Choose_Database;
        }

        /// <summary>
        /// One instance is shared by every dialog; its Configuration carries the credentials set
        /// just before each test.
        /// </summary>
        private static readonly SpatialServerCapabilities CapabilitiesService = new SpatialServerCapabilities();

        private void Info_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            TestUrlCommand.RaiseCanExecuteChanged();
            OkCommand.RaiseCanExecuteChanged();
        }

        private void PasswordBox_OnPasswordChanged(object sender, RoutedEventArgs e)
        {
            // Copies each edit into Info, where the test reads the password.
            Info.Password = PasswordBox.Password;
        }

        private void ServerDetailsDialog_OnClosing(object sender, CancelEventArgs e)
        {
            // Detaching the handler stops Info, which the caller may keep after the dialog closes,
            // from calling back into this dialog.
            Info.PropertyChanged -= Info_PropertyChanged;
        }

        /// <summary>
        /// bWait true saves the current override cursor, shows the wait cursor and starts the wait
        /// dialog over this window's handle; false restores the cursor and stops the wait dialog.
        /// Exceptions are swallowed so a failing indicator does not interrupt the test.
        /// </summary>
        private void ToggleWait(bool bWait, string waitText = null)
        {
            try
            {
                if (bWait)
                {
                    _currentCursor = Mouse.OverrideCursor;
                    Mouse.OverrideCursor = Cursors.Wait;

                    _waitDlgHandler.Start(waitText, new WindowInteropHelper(this).Handle);
                }
                else
                {
                    Mouse.OverrideCursor = _currentCursor;
                    _waitDlgHandler.Stop();
                }
            }
            catch
            {
                // ignored
            }
        }

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with the calling member's name when none is given, as the
        /// property setters do.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
