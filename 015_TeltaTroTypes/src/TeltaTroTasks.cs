using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace TeltaTro.Types
{
    /// <summary>
    /// The host's background tasks, each under the id AddTask gave it. The tasks of all of the
    /// host's task lists stand in one process-wide collection, which tells the host of each added
    /// task and of each change of a task's state.
    /// </summary>
    internal class TeltaTroTasks : CrossAppDomainObject, ITeltaTroTasks
    {
        /// <summary>
        /// Every task the host runs, by id.
        /// </summary>
        internal static TaskCollection InternalTaskCollection { get; } = new TaskCollection();

        public int AddTask(ITask task, bool start = true)
        {
            if (task == null)
            {
                throw new ArgumentNullException(nameof(task));
            }
            var id = InternalTaskCollection.Add(task);
            if (start)
            {
                task.Start();
            }
            return id;
        }

        public bool RemoveTask(int taskId)
        {
            var task = GetTaskById(taskId);
            return task != null && InternalTaskCollection.Remove(task);
        }

        public ITaskBase GetTaskById(int taskId)
        {
            return InternalTaskCollection.FromId(taskId);
        }

        public ITaskBase this[int index] => InternalTaskCollection.Tasks[index];

        public int Count => InternalTaskCollection.Tasks.Count;

        public IEnumerator<ITaskBase> GetEnumerator()
        {
            return new TeltaTroCollectionEnumerator<ITaskBase>(InternalTaskCollection.Tasks.GetEnumerator());
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// The tasks by id, telling of added tasks (ItemAdded) and of a task's changed progress, total,
    /// messages or state (ItemPropertyChanged, with the task as sender and the property's name).
    /// </summary>
    internal class TaskCollection
    {
        private readonly Dictionary<int, ITaskBase> _tasks = new Dictionary<int, ITaskBase>();
        private readonly Dictionary<ITaskBase, int> _ids = new Dictionary<ITaskBase, int>();
        private int _lastId;

        public event EventHandler<ITaskBase> ItemAdded;

        public event PropertyChangedEventHandler ItemPropertyChanged;

        internal IList<ITaskBase> Tasks
        {
            get { lock (_tasks) { return _tasks.OrderBy(t => t.Key).Select(t => t.Value).ToList(); } }
        }

        internal ITaskBase FromId(int id)
        {
            lock (_tasks)
            {
                return _tasks.TryGetValue(id, out var task) ? task : null;
            }
        }

        internal int Add(ITaskBase task)
        {
            int id;
            lock (_tasks)
            {
                if (_ids.TryGetValue(task, out id))
                {
                    return id;
                }
                id = ++_lastId;
                _tasks.Add(id, task);
                _ids.Add(task, id);
            }
            var observed = task as ITask;
            if (observed != null)
            {
                observed.ProgressChanged += OnProgressChanged;
                observed.ProgressTotalChanged += OnTotalChanged;
                observed.TaskMessagesChanged += OnMessagesChanged;
                observed.TaskStatusChanged += OnStatusChanged;
            }
            ItemAdded?.Invoke(this, task);
            return id;
        }

        internal bool Remove(ITaskBase task)
        {
            lock (_tasks)
            {
                if (task == null || !_ids.TryGetValue(task, out var id))
                {
                    return false;
                }
                _ids.Remove(task);
                _tasks.Remove(id);
            }
            var observed = task as ITask;
            if (observed != null)
            {
                try
                {
                    observed.ProgressChanged -= OnProgressChanged;
                    observed.ProgressTotalChanged -= OnTotalChanged;
                    observed.TaskMessagesChanged -= OnMessagesChanged;
                    observed.TaskStatusChanged -= OnStatusChanged;
                }
                catch (System.Runtime.Remoting.RemotingException)
                {
                    // The task's application domain is gone.
                }
            }
            return true;
        }

        private void OnProgressChanged(object sender, EventArgs e)
        {
            ItemPropertyChanged?.Invoke(sender, new PropertyChangedEventArgs(nameof(ITaskBase.CurrentProgress)));
        }

        private void OnTotalChanged(object sender, EventArgs e)
        {
            ItemPropertyChanged?.Invoke(sender, new PropertyChangedEventArgs(nameof(ITaskBase.Total)));
        }

        private void OnMessagesChanged(object sender, ITaskMessage e)
        {
            ItemPropertyChanged?.Invoke(sender, new PropertyChangedEventArgs(nameof(ITaskBase.Messages)));
        }

        private void OnStatusChanged(object sender, TaskStatus e)
        {
            ItemPropertyChanged?.Invoke(sender, new PropertyChangedEventArgs(nameof(ITaskBase.CurrentStatus)));
        }
    }

    /// <summary>
    /// The notifications the host shows, by their Guid; one added again replaces the earlier.
    /// </summary>
    internal class TeltaTroNotifications : CrossAppDomainObject, INotifications
    {
        private readonly List<INotification> _notifications = new List<INotification>();

        public void AddNotification(INotification notification)
        {
            if (notification == null)
            {
                throw new ArgumentNullException(nameof(notification));
            }
            lock (_notifications)
            {
                _notifications.RemoveAll(n => n.Guid == notification.Guid);
                _notifications.Add(notification);
            }
        }

        public bool RemoveNotification(string notificationGuid)
        {
            lock (_notifications)
            {
                return _notifications.RemoveAll(n => n.Guid == notificationGuid) > 0;
            }
        }

        public INotification GetNotificationById(string notificationGuid)
        {
            lock (_notifications)
            {
                return _notifications.FirstOrDefault(n => n.Guid == notificationGuid);
            }
        }

        public INotification this[int index]
        {
            get { lock (_notifications) { return _notifications[index]; } }
        }

        public int Count
        {
            get { lock (_notifications) { return _notifications.Count; } }
        }

        public IEnumerator<INotification> GetEnumerator()
        {
            lock (_notifications)
            {
                return new TeltaTroCollectionEnumerator<INotification>(_notifications.ToList().GetEnumerator());
            }
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
