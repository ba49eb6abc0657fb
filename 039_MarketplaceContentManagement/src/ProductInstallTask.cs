using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;
using AddinUtilities;
using TeltaTro.Types;
using MarketplaceContentManagement.Interfaces;
using MarketplaceContentManagement.Models;
using MarketplaceContentManagement.Properties;
using MarketplaceContentManagement.RepoImplementations;

namespace MarketplaceContentManagement
{

    /// <summary>
    ///     Provides state information about a long-running task.
    /// </summary>
    public class ProductInstallTask : MarshalByRefObject, ITimedTask
    {
        private TaskStatus _currentStatus;
        private string _progressMessage;
        private bool _isCancelPending;
        private readonly bool _loadAppAfterInstall;
        private int _total;
        private int _current;
        private readonly string _installingProductId;
        private readonly IAppStoreItem _productForInstall;
        /// <summary>
        /// ItemAdded is wired in the constructor, so every Add here raises TaskMessagesChanged.
        /// </summary>
        private readonly ObservableCollectionEx<ITaskMessage> _messages = new ObservableCollectionEx<ITaskMessage>();
        private ITeltaTroPro _pro;
        private Dispatcher _uIDispatcher;

        /// <summary>
        ///     Determines if Task supports the ability to cancel.
        /// </summary>
        public bool IsCancellationSupported { get; } = true;

        /// <summary>
        ///     Creates a new ProductInstallTask class
        /// </summary>
        /// <param name="pro">The TeltaTroPro</param>
        /// <param name="dispatcher">The Ui Dispatcher</param>
        /// <param name="productId">The product for install</param>
        public ProductInstallTask(string productId, ITeltaTroPro pro, Dispatcher dispatcher, bool loadAppAfterInstall)
        {
            CreateTime = DateTime.Now;
            _currentStatus = TaskStatus.Created;
            _installingProductId = productId;
            _pro = pro;
            // Set through the property so ProgressTotalChanged fires. Installer progress amounts
            // are shown against this 100, and finishing or cancelling sets CurrentProgress to it.
            Total = 100;
            _uIDispatcher = dispatcher;
            _messages.ItemAdded += OnMessageAdded;

            var mainHwnd = IntPtr.Zero;
            var miProFullVersion = string.Empty;

            // Invoke blocks until the UI thread has run this, so both values are filled before the
            // repository call below.
            _uIDispatcher.Invoke(() =>
            {
                mainHwnd = _pro?.MainHwnd ?? IntPtr.Zero;
                miProFullVersion = pro?.GetMiProFullVersion();
            });

            // Throws ArgumentException if no version was read, and ProductNotFoundException if the
            // request fails. It returns null when the service status is not OK, which is why Name
            // is read with ?. below.
            _productForInstall = RepositoryFactory.Instance.GetAppStoreItemInfoFromRepository(productId, miProFullVersion, mainHwnd);

            // A null product gives string.Format a null argument, which it renders as empty.
            Name = string.Format(Resources.Installation_Task_Name, _productForInstall?.Name);
            Description = string.Format(Resources.Installation_Task_Description, _productForInstall?.Name);
            _loadAppAfterInstall = loadAppAfterInstall;
        }

        /// <summary>
        ///     Gets the amount of Time the Task has run.
        /// </summary>
        public TimeSpan ElapsedTime
        {
            get
            {
                TimeSpan time;
                // Zero before the task starts, a fixed span once it has finished, and a live span
                // while running.
                if (_currentStatus == TaskStatus.Waiting || _currentStatus == TaskStatus.Created)
                {
                    time = TimeSpan.FromSeconds(0);
                }
                else if (_currentStatus == TaskStatus.Failed || _currentStatus == TaskStatus.Completed || _currentStatus == TaskStatus.Cancelled)
                {
                    time = EndTime - StartTime;

                }
                else
                {
                    time = DateTime.Now - StartTime;
                }
                return time;
            }
        }

        /// <summary>
        ///     This event is called when the progress of the Task has changed.
        /// </summary>
        public event EventHandler ProgressChanged;

        /// <summary>
        ///     This event is called when the progress total of the Task has changed.
        /// </summary>
        public event EventHandler ProgressTotalChanged;

        /// <summary>
        ///     This event is called when the messages are added to the Task message collection.
        /// </summary>
        public event EventHandler<ITaskMessage> TaskMessagesChanged;

        /// <summary>
        ///     This event is called when the status of the Task has changed.
        /// </summary>
        public event EventHandler<TaskStatus> TaskStatusChanged;

        public string Name { get; set; }

        public string Description { get; set; }

        public string Image { get; set; }

        /// <summary>
        ///     Gets the correct total of the Task.  Used in combination with the CurrentProgress.  This is the max value
        ///     that the CurrentProgress will be
        /// </summary>
        public int Total
        {
            get { return _total; }
            private set
            {
                _total = value;
                OnProgressTotalChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        ///     Gets the correct current progress value of the Task.  Used in combination with the Total.
        /// </summary>
        public int CurrentProgress
        {
            get { return _current; }
            private set
            {
                _current = value;
                OnProgressChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        ///     Gets the TaskStatus of the Task.
        /// </summary>
        public TaskStatus CurrentStatus
        {
            get { return _currentStatus; }
            // Raises TaskStatusChanged on every assignment, even when the value is unchanged.
            set
            {
                _currentStatus = value;
                OnTaskStatusChanged(value);
            }
        }

        /// <summary>
        ///     Gets the displayable description of the current status of the Task.
        /// </summary>
        public string ProgressMessage
        {
            get { return _progressMessage; }
            private set
            {
                _progressMessage = value;
                OnProgressChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        ///     Determines if Task supports the ability to pause.
        /// </summary>
        public bool IsPauseSupported { get; }

        /// <summary>
        ///     Determines if the Task can be ran again when completed.
        /// </summary>
        public bool IsReRunnable => false;

        /// <summary>
        ///     Messages generated during the execution of the task.
        /// </summary>
        public IReadOnlyCollection<ITaskMessage> Messages => _messages;

        /// <summary>
        ///     The task can show options based on its current status. This collection contains the set of options that task can
        ///     support.
        /// </summary>
        public IList<ITaskCommand> TaskCommands { get; }

        /// <summary>
        ///     When the task was created
        /// </summary>
        public DateTime CreateTime { get; }

        /// <summary>
        ///     When the task was started
        /// </summary>
        public DateTime StartTime { get; private set; }

        /// <summary>
        ///     When the task was completed
        /// </summary>
        public DateTime EndTime { get; private set; }

        /// <summary>
        ///     Result of product install to see if it works
        /// </summary>
        public InstallResult FinalResult { get; private set; }

        /// <summary>
        /// Consumes the pending flag, so a cancel request is acted on only once. It sets Cancelled
        /// with a full bar. The installer also polls this method, so its first poll after a request
        /// moves the task to Cancelled.
        /// </summary>
        private bool CheckCancelledStatus()
        {
            if (_isCancelPending)
            {
                _isCancelPending = false;
                CurrentStatus = TaskStatus.Cancelled;
                CurrentProgress = Total;
                return true;
            }
            return false;
        }

        /// <summary>
        ///     Raises the ProgressTotalChanged event of this Task.
        /// </summary>
        /// <param name="e">Arguments of the event being raised.</param>
        protected virtual void OnProgressTotalChanged(EventArgs e)
        {
            // Only RemotingException is swallowed. Any other exception from a handler reaches the
            // code that set the property.
            try
            {
                this.ProgressTotalChanged?.Invoke(this, e);
            }
            catch (System.Runtime.Remoting.RemotingException)
            {
                /* When loading via appdomain  This event is fired on another thread and the task exists on another appdomain */
            }
        }

        /// <summary>
        ///     Raises the ProgressChanged event of this Task.
        /// </summary>
        /// <param name="e">Arguments of the event being raised.</param>
        private void OnProgressChanged(EventArgs e)
        {
            try
            {
                this.ProgressChanged?.Invoke(this, e);
            }
            catch (System.Runtime.Remoting.RemotingException)
            {
                /* When loading via appdomain  This event is fired on another thread and the task exists on another appdomain  */
            }
        }

        /// <summary>
        ///     Raises the TaskStatusChanged event of this Task.
        /// </summary>
        /// <param name="e">Arguments of the event being raised.</param>
        protected void OnTaskStatusChanged(TaskStatus e)
        {
            try
            {
                this.TaskStatusChanged?.Invoke(this, e);
            }
            catch (System.Runtime.Remoting.RemotingException)
            {
                /* When loading via appdomain  This event is fired on another thread and the task exists on another appdomain  */
            }
        }

        private void OnMessageAdded(object sender, ITaskMessage e)
        {
            try
            {
                this.TaskMessagesChanged?.Invoke(this, e);
            }
            catch (System.Runtime.Remoting.RemotingException)
            {
                /* When loading via appdomain  This event is fired on another thread and the task exists on another appdomain  */
            }
        }

        /// <summary>
        ///     Cancels the running task.
        /// </summary>
        public void CancelAsync()
        {
            // Only sets a flag. It is checked at the start of DoWork, by the installer's polling,
            // and in the completion handler.
            _isCancelPending = true;
        }

        /// <summary>
        /// Start, DoWork and the success path all use these fields, so none may run after Dispose.
        /// </summary>
        public void Dispose()
        {
            _uIDispatcher = null;
            _pro = null;
        }

        /// <summary>
        ///     Pauses the running task.  Not supported in this implementation.
        /// </summary>
        public void PauseAsync()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        ///     Resumes the running task.  Not supported in this implementation.
        /// </summary>
        public void ResumeAsync()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        ///     Calls to start the task running.
        /// </summary>
        /// <param name="argument">Starting argument, see Overrides.</param>
        public void Start(object argument = null)
        {
            // Clears the flag, so a cancel requested before Start is dropped.
            _isCancelPending = false;
            CurrentProgress = 0;
            StartTime = DateTime.Now;
            // DoWork runs on a thread-pool thread. RunWorkerCompleted runs on the synchronization
            // context captured by RunWorkerAsync, normally the UI thread, which the MessageBox
            // needs.
            var bw = new BackgroundWorker();
            bw.DoWork += Worker_DoWork;
            bw.RunWorkerCompleted += worker_RunWorkerCompleted;
            bw.RunWorkerAsync();
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Applies a cancel that was requested but not yet polled. The branches below then set
            // the final status from FinalResult.
            CheckCancelledStatus();
            EndTime = DateTime.Now;
            // An exception thrown in DoWork is captured by BackgroundWorker in e.Error and leaves
            // FinalResult null, so it lands here as a failure.
            if (FinalResult == null || FinalResult.Result == EnumInstallResult.Failed)
            {
                ProgressMessage = Resources.ProgressMessage_Error;
                CurrentStatus = TaskStatus.Failed;
                // Shows the result's Location when there is one, otherwise the generic extra-info
                // text.
                MessageBox.Show(string.Format(Resources.InstallationError_Text, FinalResult?.Location ?? Resources.InstallationError_AdditionalInfo), Resources.InstallationError_Caption, MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else if (FinalResult.Result == EnumInstallResult.Canceled)
            {
                ProgressMessage = Resources.ProgressMessage_InstallCanceled;
                CurrentStatus = TaskStatus.Cancelled;
            }
            else  // Install Success
            {
                _uIDispatcher.Invoke(() =>
                {
                    Description = string.Format(Resources.Installation_Task_Final_Description, _productForInstall?.Name);
                });
                
                ProgressMessage = Resources.ProgressMessage_Success;
                CurrentStatus = TaskStatus.Completed;
            }
        }

        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread, so these setters raise their events off the UI thread.
            CurrentStatus = TaskStatus.Running;
            ProgressMessage = Resources.ProgressMessage_StartInstall;

            if (CheckCancelledStatus())
            {
                e.Cancel = true;
                return;
            }

            string userId = null;
            // The SDK call is made on the UI thread. Its result is passed to the installer as the
            // user id.
            _uIDispatcher.Invoke(() =>
            {
                userId = _pro.GetPbId(null);
            });

            var installer = new InstallPackage();
            installer.ProgressChanged += InstallController_ProgressChanged;
            installer.OutputLogMessage += InstallController_OutputLogMessage;
            // The installer polls this delegate. Returning true also switches the task to
            // Cancelled.
            installer.IsCancelPending = CheckCancelledStatus;
            // Returns only when the install ends. If it throws, the handlers stay attached and the
            // exception goes to e.Error.
            FinalResult = installer.InstallProduct(_installingProductId, _pro, _uIDispatcher, userId, _loadAppAfterInstall);
            installer.ProgressChanged -= InstallController_ProgressChanged;
            installer.OutputLogMessage -= InstallController_OutputLogMessage;
            // Fills the bar whatever amount was last reported.
            CurrentProgress = Total;
        }

        private void InstallController_OutputLogMessage(object sender, LogMessageEvent e)
        {
            _messages.Add(new TaskMessages(e.LogMessage, e.TimeStamp, e.Severity));
        }

        private void InstallController_ProgressChanged(object sender, InstallProgressChangedEvent e)
        {
            // Each progress report is also logged as an Information message, and its status
            // replaces CurrentStatus.
            ProgressMessage = e.ProgressMessage;
            _messages.Add(new TaskMessages(e.ProgressMessage, DateTime.Now, MessageSeverity.Informational));
            CurrentProgress = e.ProgressAmount;
            CurrentStatus = e.CurrentStatus;
        }
    }
}
