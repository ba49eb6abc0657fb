/*
 * Tracks one background raster operation for the UI and for remoting, as a MarshalByRefObject. The
 * native side passes a ProcessState pointer to BackgroundTask; it is marshalled, its tracker
 * handle is kept, and UpdateProgress turns it into CurrentProgress, ProgressMessage, messages and
 * status, each raising its change event. CancelAsync, PauseAsync and ResumeAsync send that handle
 * back through PRC to RasterProgressFactory.PRCOperation. A timer advances ElapsedTime while the
 * status is Running. TaskCompleted settles the final status and writes the collected messages to a
 * log file chosen by preferences.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Threading;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.Preferences;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.Types;
using ProcessState = TeltaTro.RasterEngine.Common.ProcessState;
using TaskStatus = TeltaTro.Types.TaskStatus;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    using IO = System.IO;
    public class RasterOperationTracker : MarshalByRefObject, ITimedTask
    {

        /// <summary>
        /// Holds the remoting lease created in InitializeLifetimeService.
        /// </summary>
        private ILease lease = null;
        /// <summary>
        /// Created once in the constructor and reused for every cancel, pause and resume request
        /// sent through the dispatcher.
        /// </summary>
        private PRCDelegate _del;
        /// <summary>
        /// Zero until the first BackgroundTask call, so control requests sent earlier carry handle
        /// 0.
        /// </summary>
        private uint _progressTrackerHandle;
        private int _total = 0;
        private int _currentProgress = 0;
        private TaskStatus _currentStatus;
        /// <summary>
        /// The caller assigns this task; Start and StartBatch only start it.
        /// </summary>
        public Task _currentTask;
        /// <summary>
        /// Set by CancelAsync so that a failed completion is reported as Cancelled instead of
        /// Failed.
        /// </summary>
        private bool _isCancelled = false;
        private ProcessState _processProgress;
        TimeSpan _elapsedTime;

        /// <summary>
        /// An absolute file URI is used as given; any other name resolves under an Images folder
        /// beside the executing assembly, e.g. "icon.png" becomes that folder's icon.png.
        /// </summary>
        protected Uri GetImagePathUri(string imageName)
        {
            Uri uri;
            if (!(Uri.TryCreate(imageName, UriKind.Absolute, out uri) && uri.IsFile))
            {
                uri = new Uri(IO.Path.Combine(IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase), @"Images\", imageName), UriKind.Absolute);
            }

            return uri;
        }
        #region Properties



        public RasterOperationTracker(string name, string description, string image, string outputFilePath = "")
        {
            // The timer is started by this handler, so any change of status to Running starts
            // elapsed-time counting.
            this.TaskStatusChanged += RasterOperationTracker_TaskStatusChanged;
            TaskLogFileName = outputFilePath;
            _total = 100;
            _currentProgress = 0;
            Name = name;
            Description = description;
            Image = GetImagePathUri(image).AbsoluteUri;
            StartTime = CreateTime = DateTime.Now;
            CurrentStatus = TaskStatus.Created;
            IsPauseSupported = true;
            IsCancellationSupported = true;
            IsReRunnable = false;
            _messages.ItemAdded += messages_ItemAdded;
            _del = new PRCDelegate(PRC);

            // Removing before adding keeps exactly one handler attached, even when Start attaches
            // it again.
            _taskTimer.Elapsed -= DisplayTimeEvent;
            _taskTimer.Elapsed += DisplayTimeEvent;
            _taskTimer.Interval = 100;
        }

        private void RasterOperationTracker_TaskStatusChanged(object sender, TaskStatus e)
        {
            // The Enabled check skips a second Start when the task is already being timed.
            if((e == TaskStatus.Running) && (!_taskTimer.Enabled))
            {
                _taskTimer.Start();
            }
        }

        private void PRC(uint nHandle, RasterOperationProgress cancelToken)
        {
            RasterProgressFactory.PRCOperation(nHandle, cancelToken);
        }

        public event EventHandler ProgressChanged;

        public event EventHandler ProgressTotalChanged;

        public event EventHandler<ITaskMessage> TaskMessagesChanged;

        public event EventHandler<TaskStatus> TaskStatusChanged;

        /// <summary>
        /// The setter raises ProgressChanged on every assignment, even when the value is unchanged.
        /// </summary>
        public int CurrentProgress
        {
            get { return _currentProgress; }
            protected set
            {
                _currentProgress = value;
                OnProgressChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Public setter; every assignment raises TaskStatusChanged, which may start the timer.
        /// </summary>
        public TaskStatus CurrentStatus
        {
            get { return _currentStatus; }
            set
            {
                _currentStatus = value;
                OnTaskStatusChanged(_currentStatus);
            }
        }

        public bool IsPauseSupported { get; protected set; }

        public bool IsCancellationSupported { get; protected set; }

        public bool IsReRunnable { get; protected set; }

        public IReadOnlyCollection<ITaskMessage> Messages { get { return _messages; } }

        public String Name { get; private set; }

        public String Description { get; private set; }

        public string Image { get; private set; }

        public DateTime CreateTime { get; private set; }

        public DateTime StartTime { get; private set; }

        public DateTime EndTime { get; private set; }

        public string ProgressMessage
        {
            get { return _progressMessage; }
            protected set
            {
                _progressMessage = value;
                OnProgressChanged(EventArgs.Empty);
            }
        }

        public int Total
        {
            get { return _total; }
        }

        public IList<ITaskCommand> TaskCommands { get; private set; }
        #endregion

        #region Functions

        private string _progressMessage = "";
        protected readonly ObservableCollectionEx<ITaskMessage> _messages = new ObservableCollectionEx<ITaskMessage>();

        private void messages_ItemAdded(object sender, ITaskMessage e)
        {
            OnTaskMessagesChanged(e);
        }

        public CancellationTokenSource Cts { get; set; }

        public void CancelAsync()
        {

            // Cancelling a task that is already finished, failed or cancelled does nothing. The
            // status itself is not changed here; it stays until TaskCompleted sets the final one.
            if (CurrentStatus != TaskStatus.Cancelled && CurrentStatus != TaskStatus.Completed && CurrentStatus != TaskStatus.Failed)
            {
                // Posted at Render priority on the calling thread's dispatcher, so the native
                // cancel runs later, not within this call.
                Dispatcher.CurrentDispatcher.BeginInvoke(_del, DispatcherPriority.Render, _progressTrackerHandle, RasterOperationProgress.Cancel);
                ProgressMessage = Strings.ResourceManager.GetString("Cancelling_Task");
                _isCancelled = true;
                Cts?.Cancel();
            }
        }

        public void PauseAsync()
        {
            // Stopping the timer freezes ElapsedTime while paused.
            Dispatcher.CurrentDispatcher.BeginInvoke(_del, DispatcherPriority.Render, _progressTrackerHandle, RasterOperationProgress.Pause);
            CurrentStatus = TaskStatus.Paused;
            _taskTimer.Stop();
        }

        public void ResumeAsync()
        {
            Dispatcher.CurrentDispatcher.BeginInvoke(_del, DispatcherPriority.Render, _progressTrackerHandle, RasterOperationProgress.Resume);
            // Setting Running also fires the status handler, but the timer is started explicitly
            // in case it is already enabled.
            CurrentStatus = TaskStatus.Running;
           
            _taskTimer.Start();
        }

        protected virtual void OnProgressChanged(EventArgs e)
        {
            if(ProgressChanged != null)
                ProgressChanged(this, e);

        }

        protected virtual void OnProgressTotalChanged(EventArgs e)
        {
            if(ProgressTotalChanged != null)
                ProgressTotalChanged(this, e);

        }

        protected void OnTaskStatusChanged(TaskStatus e)
        {
            var handler = TaskStatusChanged;
            if (handler != null) handler(this, e);
        }

        protected void OnTaskMessagesChanged(ITaskMessage e)
        {
            var handler = TaskMessagesChanged;
            if (handler != null) handler(this, e);
        }

        private System.Timers.Timer _taskTimer = new System.Timers.Timer();
        /// <summary>
        /// Resets progress and timing for a fresh run. The status is left as it was, and
        /// _currentTask is started here only in sequential mode; otherwise it must be started
        /// elsewhere.
        /// </summary>
        public void Start(Object param=null)
        {
            _total = 100;
            CurrentProgress = 0;
            _processProgress = new ProcessState();
            // Elapsed time starts at 100 ms, not zero.
            _elapsedTime = new TimeSpan(0, 0, 0, 0, 100);
            _taskTimer.Elapsed -= DisplayTimeEvent;
            _taskTimer.Elapsed += DisplayTimeEvent;
            _taskTimer.Start();
            StartTime = DateTime.Now;
            if(PreferenceProvider.RunTaskInSequentialMode)
                _currentTask.Start();
        }

        private void DisplayTimeEvent(object sender, ElapsedEventArgs e)
        {
            // Each tick adds 112 ms whatever the real interval, so ElapsedTime counts ticks rather
            // than reading a clock.
            _elapsedTime = _elapsedTime + new TimeSpan(0, 0, 0, 0, 112);
        }

        #endregion

        public void Dispose()
        {

        }

        public ProcessState ProgressInfo { get { return _processProgress; } }

        /// <summary>
        /// The pointer is copied into a managed ProcessState, so later changes at that address are
        /// not seen.
        /// </summary>
        public void BackgroundTask(IntPtr ppProcessProgress)
        {
            //Marshalling pointer to structure
            _processProgress = (ProcessState)Marshal.PtrToStructure(ppProcessProgress, typeof(ProcessState));
            // The handle is kept so that later cancel, pause and resume requests address this
            // native operation.
            _progressTrackerHandle = _processProgress.TrackerHandle;
            UpdateProgressBarDelegate updTask = UpdateProgress;
            // Dispatcher.CurrentDispatcher belongs to the calling thread, so UpdateProgress runs
            // synchronously on whichever thread called this method.
            Dispatcher.CurrentDispatcher.Invoke(updTask, DispatcherPriority.Render, _processProgress);
        }
        public string TaskLogFileName { get; set; }
        public void TaskCompleted(bool isTaskSuccessful)
        {
            LogUtil.WriteLog("Task Status=" + isTaskSuccessful.ToString());
            LogUtil.WriteLog("CreateTime=" + CreateTime);
            LogUtil.WriteLog("Name=" + Name);
            _taskTimer.Stop();
            EndTime = DateTime.Now;
            // On success a task that is not cancelled is forced to Completed at 100 percent; a
            // cancelled one keeps Cancelled and only its message changes.
            if (isTaskSuccessful)
            {
                ProgressMessage = CurrentProgress + Strings.ResourceManager.GetString("TrackProgress_Percent_Completed");
                if (CurrentStatus != TaskStatus.Cancelled)
                {
                    CurrentStatus = TaskStatus.Completed;
                    CurrentProgress = 100;
                    ProgressMessage = CurrentProgress + Strings.ResourceManager.GetString("TrackProgress_Percent_Completed");
                }
                else if (CurrentStatus == TaskStatus.Cancelled)
                {
                    ProgressMessage = Strings.ResourceManager.GetString("Task_Cancelled");
                }

            }
            else
            {
                // A failure after CancelAsync is reported as Cancelled, and the flag is cleared so
                // a later run starts clean.
                if (_isCancelled)
                {
                    CurrentStatus = TaskStatus.Cancelled;
                    ProgressMessage = Strings.ResourceManager.GetString("Task_Cancelled");
                    _isCancelled = false;
                }
                else
                {
                    CurrentStatus = TaskStatus.Failed;
                }
            }
            // The log is written for every outcome, after the final status is set so that it
            // appears in the header.
            WriteTaskLog();
        }

        public delegate void UpdateProgressBarDelegate(ProcessState progress);
        protected virtual void UpdateProgress(ProcessState processProgress)
        {
            double progress = processProgress.Progress;
            // The displayed percent is rounded up but the stored one is truncated, e.g. 0.423
            // shows 43 while CurrentProgress is 42.
            var progressPercent = Math.Ceiling(progress * 100);
            CurrentProgress = (int)(progress * 100);
            if (processProgress.Message.Length > 0)
            {
                String message = processProgress.Message;
                _messages.Add(new TaskMessages(message, DateTime.Now, MessageSeverity.Informational));
            }
            // Messages are kept, but a paused or cancelled status is not overwritten by a late
            // progress callback.
            if (CurrentStatus == TaskStatus.Paused || CurrentStatus == TaskStatus.Cancelled)
            {
                return;
            }
            if (progress > 0)
            {
                ProgressMessage = progressPercent + Strings.ResourceManager.GetString("TrackProgress_Percent_Completed");
            }
            CurrentStatus = TaskStatus.Running;
        }
        private void WriteTaskLog()
        {
            var LogInto = PreferenceManager.GetPreferences().RasterFiles.TaskLogInto;
            var outputlogpath = PreferenceManager.GetPreferences().RasterFiles.TaskSaveLogPath;
            var filePath = string.Empty;
            // Nothing is written when logging is off, when TaskLogFileName is empty, or when no
            // messages were collected.
            if (LogInto != TaskLog.DontLog)
            {
                if (!this.TaskLogFileName.Equals(""))
                {
                    // E.g. an output of C:\out\map.tif gives the log name map_task.log.
                    var taskLogFileName = IO.Path.ChangeExtension(this.TaskLogFileName, ".log");
                    taskLogFileName = IO.Path.GetFileNameWithoutExtension(taskLogFileName) + "_task.log";
                    if (LogInto == TaskLog.LogWithOutputFile)
                    {
                       // Swaps the file name inside the output path, giving C:\out\map_task.log in
                       // the example.
                       filePath = this.TaskLogFileName.Replace(IO.Path.GetFileName(this.TaskLogFileName), taskLogFileName);
                    }
                    else if (LogInto == TaskLog.LogWithGeneralPath)
                    {
                       // Places the same log name in the preferred general log folder instead.
                       filePath = IO.Path.Combine(outputlogpath, taskLogFileName);
                    }
                    List<String> allmessage = new List<String>();
                    foreach (var item in this._messages)
                    {
                        var msg = item.TimeStamp + "     " + item.Severity + "     " + item.Message;
                        allmessage.Add(msg);
                    }
                    if (allmessage.Count > 0)
                    {
                        // The first line holds the final status, followed by one line per message
                        // in the order they were added.
                        allmessage.Insert(0, "Task Status:     " + CurrentStatus);
                        try
                        {
                            // A failed write is only recorded through LogUtil; it does not affect
                            // the task's result.
                            IO.File.WriteAllLines(filePath, allmessage);
                        }
                        catch (Exception ex)
                        {
                            LogUtil.WriteLog("Problem on writing log file. Path: "+filePath);
                            LogUtil.WriteLog(ex);
                           
                        }
                    }
                }
            }
        }

        // InitializeLifetimeService is called by remoting in order to get lifetime lease
        // information.
        public override object InitializeLifetimeService()
        {
            lease = (ILease)base.InitializeLifetimeService();
            if (lease != null)
            {
                // 50 days, 10 hours, 60 minutes and 60 seconds, that is 50 days 11 hours 1 minute.
                lease.InitialLeaseTime = new System.TimeSpan(50, 10, 60, 60);
                return lease;
            }
            // When the base supplies no lease, none is returned.
            return null;
        }

        /// <summary>
        /// Gets the elapsed time from the operation start
        /// </summary>
        public TimeSpan ElapsedTime
        {
            get { return _elapsedTime; }
        }

        public void StartNext()
        {
            // Starts only the first Waiting task found in the application's background task list.
            foreach (var task in MiApplication.MiApp.BackgroundTasks)
            {
                if (task.CurrentStatus == TaskStatus.Waiting)
                {
                    task.Start();
                    break;
                }
            }
        }
    }
}
