using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using TeltaTro.Types;

namespace TeltaTro.AddIns.Common
{
    /// <summary>
    /// A message of a background task.
    /// </summary>
    [Serializable]
    public class TaskMessage : ITaskMessage
    {
        public TaskMessage(string message, MessageSeverity severity)
            : this(message, DateTime.Now, severity)
        {
        }

        public TaskMessage(string message, DateTime timeStamp, MessageSeverity severity)
        {
            Message = message;
            TimeStamp = timeStamp;
            Severity = severity;
        }

        public MessageSeverity Severity { get; }

        public string Message { get; }

        public DateTime TimeStamp { get; }
    }

    /// <summary>
    /// A command the task window offers for a task while the task has one of the given states.
    /// </summary>
    [Serializable]
    public class TaskCommand : ITaskCommandEx
    {
        public ICommandContract Command { get; set; }

        public string Name { get; set; }

        public string Image { get; set; }

        public object CommandParameter { get; set; }

        public string Description { get; set; }

        public IEnumerable<TaskStatus> CommandVisibility { get; set; }
    }

    /// <summary>
    /// A background task that runs its work (worker_DoWork) on a background worker. A task reports
    /// through its properties: each change of progress, total or status, and each added message,
    /// raises the matching event for the host's task window.
    /// </summary>
    public abstract class TaskBase : MarshalByRefObject, ITask
    {
        private readonly BackgroundWorker _worker = new BackgroundWorker { WorkerSupportsCancellation = true, WorkerReportsProgress = true };
        private int _currentProgress;
        private int _total;
        private TaskStatus _currentStatus = TaskStatus.Created;
        private bool _disposed;

        /// <summary>
        /// The task's messages; adding one raises TaskMessagesChanged.
        /// </summary>
        protected readonly ObservableCollection<ITaskMessage> _messages = new ObservableCollection<ITaskMessage>();

        protected TaskBase()
        {
            CreateTime = DateTime.Now;
            _worker.DoWork += worker_DoWork;
            _worker.RunWorkerCompleted += worker_RunWorkerCompleted;
            _messages.CollectionChanged += OnMessagesChanged;
        }

        public event EventHandler ProgressChanged;

        public event EventHandler ProgressTotalChanged;

        public event EventHandler<ITaskMessage> TaskMessagesChanged;

        public event EventHandler<TaskStatus> TaskStatusChanged;

        public string Name { get; protected set; }

        public string Description { get; protected set; }

        public string Image { get; protected set; }

        public string ProgressMessage { get; protected set; }

        public bool IsPauseSupported { get; protected set; }

        public bool IsCancellationSupported { get; protected set; }

        public bool IsReRunnable { get; protected set; }

        public IReadOnlyCollection<ITaskMessage> Messages
        {
            get { return new ReadOnlyCollection<ITaskMessage>(_messages); }
        }

        public IList<ITaskCommand> TaskCommands { get; protected set; } = new List<ITaskCommand>();

        public DateTime CreateTime { get; }

        public DateTime StartTime { get; protected set; }

        public DateTime EndTime { get; protected set; }

        public int Total
        {
            get { return _total; }
            protected set
            {
                if (_total != value)
                {
                    _total = value;
                    ProgressTotalChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public int CurrentProgress
        {
            get { return _currentProgress; }
            protected set
            {
                if (_currentProgress != value)
                {
                    _currentProgress = value;
                    ProgressChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public TaskStatus CurrentStatus
        {
            get { return _currentStatus; }
            protected set
            {
                if (_currentStatus != value)
                {
                    _currentStatus = value;
                    TaskStatusChanged?.Invoke(this, value);
                }
            }
        }

        /// <summary>
        /// Whether the task has been asked to stop.
        /// </summary>
        protected bool CancellationPending
        {
            get { return _worker.CancellationPending; }
        }

        private void OnMessagesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (ITaskMessage message in e.NewItems)
                {
                    TaskMessagesChanged?.Invoke(this, message);
                }
            }
        }

        /// <summary>
        /// Starts the work on the background worker; a task that is running is not started again.
        /// </summary>
        public virtual void Start(object argument = null)
        {
            if (_worker.IsBusy)
            {
                return;
            }
            StartTime = DateTime.Now;
            CurrentStatus = TaskStatus.Running;
            _worker.RunWorkerAsync(argument);
        }

        /// <summary>
        /// The task's work, on the background worker's thread. Setting e.Cancel marks the task
        /// cancelled.
        /// </summary>
        public abstract void worker_DoWork(object sender, DoWorkEventArgs e);

        /// <summary>
        /// Ends the task: cancelled, failed (with the error as a message) or completed.
        /// </summary>
        protected virtual void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            EndTime = DateTime.Now;
            if (e.Error != null)
            {
                _messages.Add(new TaskMessage(e.Error.Message, EndTime, MessageSeverity.Error));
                CurrentStatus = TaskStatus.Failed;
            }
            else if (e.Cancelled || CurrentStatus == TaskStatus.Cancelled)
            {
                CurrentStatus = TaskStatus.Cancelled;
            }
            else
            {
                CurrentStatus = TaskStatus.Completed;
            }
        }

        public virtual void CancelAsync()
        {
            if (IsCancellationSupported && _worker.IsBusy)
            {
                _worker.CancelAsync();
                CurrentStatus = TaskStatus.Cancelled;
            }
        }

        public virtual void PauseAsync()
        {
            if (IsPauseSupported && CurrentStatus == TaskStatus.Running)
            {
                CurrentStatus = TaskStatus.Paused;
            }
        }

        public virtual void ResumeAsync()
        {
            if (IsPauseSupported && CurrentStatus == TaskStatus.Paused)
            {
                CurrentStatus = TaskStatus.Running;
            }
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }
            if (disposing)
            {
                _worker.DoWork -= worker_DoWork;
                _worker.RunWorkerCompleted -= worker_RunWorkerCompleted;
                _worker.Dispose();
            }
            _disposed = true;
        }
    }
}
