using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.Models;
using TeltaTro.RasterEngine.UI.ViewModels.CommonVM;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// Base of the raster tool view models. It holds the selected input raster and the input
    /// constraints, talks to the view through request events (new window, message, file dialogs),
    /// and runs an operation as a background task: <see cref="ApplyOperation(string)"/> builds the
    /// operation with <see cref="GetOperationunit"/>, runs <see cref="RasterOperation"/> on a task
    /// tracked by a <see cref="RasterOperationTracker"/>, and opens the output when asked to.
    /// </summary>
    public class BaseVm : ValidatableViewModel
    {
        private RasterViewModel _selectedRaster;
        private bool _hasError;
        private bool _isValid = true;

        public BaseVm()
        {
            ExecuteMapBasicCommand = MiMapBasicUtility.ExecuteMapBasicCommand;
        }

        #region Events towards the view

        /// <summary>Asks the view to open a file in a new document window.</summary>
        public event EventHandler<NewDocWindowEventArg> RequestNewWindow;

        /// <summary>Asks the view to bring up the window already showing a file.</summary>
        public event EventHandler<NewDocWindowEventArg> RequestAlreadyOpenedDocumentWindow;

        /// <summary>Asks the view to show a message; the view sets <see cref="MessageUIEventArgs.Result"/>.</summary>
        public event EventHandler<MessageUIEventArgs> RequestMessageDisplay;

        /// <summary>Asks the view for a file to open; the view fills the requested path(s) or sets IsCancelled.</summary>
        public event EventHandler<FileUIEventArgs> RequestBrowseFile;

        /// <summary>Asks the view for a file to save to; the view fills the requested path or sets IsCancelled.</summary>
        public event EventHandler<FileUIEventArgs> RequestFileSaveAs;

        protected void OnRequestNewWindow(string fileName)
        {
            RequestNewWindow?.Invoke(this, new NewDocWindowEventArg { DocumentName = fileName });
        }

        protected void OnRequestAlreadyOpenedDocumentWindow(string fileName)
        {
            RequestAlreadyOpenedDocumentWindow?.Invoke(this, new NewDocWindowEventArg { DocumentName = fileName });
        }

        protected void OnRequestMessageDisplay(MessageUIEventArgs args)
        {
            RequestMessageDisplay?.Invoke(this, args);
        }

        /// <summary>
        /// With no handler the request counts as cancelled.
        /// </summary>
        protected void OnRequestBrowseFile(FileUIEventArgs args)
        {
            if (RequestBrowseFile == null)
            {
                args.IsCancelled = true;
                return;
            }

            RequestBrowseFile(this, args);
        }

        /// <summary>
        /// With no handler the request counts as cancelled.
        /// </summary>
        protected void OnRequestFileSaveAs(FileUIEventArgs args)
        {
            if (RequestFileSaveAs == null)
            {
                args.IsCancelled = true;
                return;
            }

            RequestFileSaveAs(this, args);
        }

        /// <summary>Asks the view to close the dialog.</summary>
        protected void RaiseDialogueClose()
        {
            OnRequestClose();
        }

        #endregion

        /// <summary>
        /// Runs a MapBasic statement in the host; by default through <see cref="MiMapBasicUtility"/>.
        /// </summary>
        public Action<string> ExecuteMapBasicCommand { get; set; }

        /// <summary>Name of the operation, shown in output suggestions and messages.</summary>
        public string OperationName { get; set; }

        /// <summary>What the input selector of the tool accepts.</summary>
        public InputSelectorConstraints InputSelectorConstraints { get; set; }

        /// <summary>The raster the tool works on.</summary>
        public virtual RasterViewModel SelectedRaster
        {
            get { return _selectedRaster; }
            set
            {
                _selectedRaster = value;
                NotifyPropertyChanged("SelectedRaster");
            }
        }

        public virtual bool HasError
        {
            get { return _hasError; }
            set
            {
                _hasError = value;
                NotifyPropertyChanged("HasError");
            }
        }

        public virtual bool IsValid
        {
            get { return _isValid; }
            set
            {
                _isValid = value;
                NotifyPropertyChanged("IsValid");
            }
        }

        /// <summary>
        /// The raster items open in the host; the add-in keeps the list as the host opens and
        /// closes rasters.
        /// </summary>
        public static ObservableCollection<RasterItem> RasterItems { get; } = new ObservableCollection<RasterItem>();

        /// <summary>Set when the tool closed a table itself (e.g. before deleting its file).</summary>
        public bool AutoClosedOperation { get; set; }

        #region Background task

        /// <summary>Title, description and image of the task shown in the host's task list.</summary>
        public string TaskTile { get; set; }

        public string TaskDescription { get; set; }

        public string TaskImageName { get; set; }

        /// <summary>
        /// Hands a new task to the host's task list and returns its id; when not set, the task goes
        /// to the host's background tasks directly.
        /// </summary>
        public Func<RasterOperationTracker, int> AddTaskToTaskManager { get; set; }

        /// <summary>The progress callback of the task being started.</summary>
        public ProgressCallback BackgroundTask { get; set; }

        /// <summary>Input and output of the last operation, set by the tool before it applies.</summary>
        protected virtual OperationMetaData DisplayOperationOutput { get; set; }

        /// <summary>
        /// Creates the tracker of a new task and hands it to the host's task list. In sequential mode
        /// the host starts it; otherwise the caller starts the task it runs.
        /// </summary>
        protected RasterOperationTracker AddTask(string name, string description, string imageName, string outputFilePath)
        {
            var tracker = new RasterOperationTracker(name, description, imageName, outputFilePath);
            if (AddTaskToTaskManager != null)
            {
                AddTaskToTaskManager(tracker);
            }
            else
            {
                MiApplication.MiApp.BackgroundTasks.AddTask(tracker, !PreferenceProvider.RunTaskInSequentialMode);
            }

            return tracker;
        }

        /// <summary>
        /// Starts the task now unless, in sequential mode, another task is running; the task list
        /// then starts it when its turn comes.
        /// </summary>
        protected static void StartTask(Task task)
        {
            if (!PreferenceProvider.RunTaskInSequentialMode || new TaskManager().GetRunningTask() == 0)
            {
                task.Start();
            }
        }

        /// <summary>
        /// Runs the tool's operation as a background task that writes <paramref name="outputFileName"/>.
        /// </summary>
        protected void ApplyOperation(string outputFileName)
        {
            RasterOperationTracker tracker = AddTask(TaskTile ?? OperationName, TaskDescription ?? OperationName, TaskImageName ?? string.Empty, outputFileName ?? string.Empty);
            BackgroundTask = tracker.BackgroundTask;
            IRasterProgressTracker progressTracker = RasterProgressFactory.Create(BackgroundTask);
            var cancellation = new CancellationTokenSource();
            tracker.Cts = cancellation;

            OperationUnit op;
            try
            {
                op = GetOperationunit(progressTracker);
            }
            catch (Exception ex)
            {
                tracker.TaskCompleted(false);
                progressTracker.Dispose();
                CleanUpAfterOperationError();
                HandleException(ex);
                return;
            }

            var task = new Task(() => RasterOperation(progressTracker, op), cancellation.Token);
            tracker._currentTask = task;
            ContinueOperation(task, tracker, progressTracker, () =>
            {
                OperationMetaData output = DisplayOperationOutput;
                if (output != null && output.DisplayFileInWindow && !string.IsNullOrEmpty(output.OperationOutputFileName))
                {
                    OnRequestNewWindow(output.OperationOutputFileName);
                }
            });
            StartTask(task);
        }

        /// <summary>
        /// On success the tracker completes and <paramref name="onSuccess"/> runs; on failure the
        /// tracker fails, <see cref="CleanUpAfterOperationError"/> runs and the error is reported.
        /// Both run on the synchronization context of the caller when there is one.
        /// </summary>
        protected void ContinueOperation(Task task, RasterOperationTracker tracker, IRasterProgressTracker progressTracker, Action onSuccess)
        {
            TaskScheduler scheduler = SynchronizationContext.Current != null
                ? TaskScheduler.FromCurrentSynchronizationContext()
                : TaskScheduler.Default;
            task.ContinueWith(previous =>
            {
                progressTracker.Dispose();
                if (previous.Status == TaskStatus.RanToCompletion)
                {
                    tracker.TaskCompleted(true);
                    onSuccess?.Invoke();
                }
                else
                {
                    tracker.TaskCompleted(false);
                    CleanUpAfterOperationError();
                    if (previous.Exception != null)
                    {
                        HandleException(previous.Exception.InnerException);
                    }
                }
            }, CancellationToken.None, TaskContinuationOptions.None, scheduler);
        }

        /// <summary>
        /// Logs the error and shows its message through <see cref="RequestMessageDisplay"/>.
        /// </summary>
        protected void HandleException(Exception ex)
        {
            if (ex == null)
            {
                return;
            }

            LogUtil.WriteLog(ex);
            OnRequestMessageDisplay(new MessageUIEventArgs
            {
                Message = ex.Message,
                Buttons = MessageUIButton.OK,
                Image = MessageBoxUIImage.Error
            });
        }

        #endregion

        #region Overridables

        /// <summary>
        /// Whether the operation can run: no error is recorded and the settings are valid.
        /// </summary>
        protected virtual bool CanApply()
        {
            return !HasError && IsValid && validationHelper.ValidationErrors.Count == 0;
        }

        /// <summary>The operation to run, with its parameters; null runs nothing.</summary>
        protected virtual OperationUnit GetOperationunit(IRasterProgressTracker progressTracker)
        {
            return null;
        }

        /// <summary>Runs the operation (on the background task).</summary>
        protected virtual void RasterOperation(IRasterProgressTracker progressTracker = null, OperationUnit op = null)
        {
            op?.method.Invoke(null, op.parameters);
        }

        /// <summary>Releases what the tool subscribed to when its dialog goes away.</summary>
        public virtual void OnRequestCleanup()
        {
        }

        /// <summary>Resets results of a run that failed.</summary>
        protected virtual void CleanUpAfterOperationError()
        {
        }

        #endregion
    }
}
