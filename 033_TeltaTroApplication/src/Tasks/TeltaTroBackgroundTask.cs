using System.ComponentModel;
using TeltaTro.AddIns.Common;
using TeltaTro.Types;

namespace TeltaTro.Tasks
{
    /// <summary>
    /// A background task of the host: its work (ThreadFunc) runs on the task's worker, and
    /// TaskCompleted is called when the work has ended.
    /// </summary>
    public abstract class TeltaTroBackgroundTask : TaskBase
    {
        protected TeltaTroBackgroundTask(string name, string description = null, string imageUri = null)
        {
            Name = name;
            Description = description;
            Image = imageUri;
        }

        public abstract void ThreadFunc(DoWorkEventArgs e);

        public virtual void TaskCompleted(RunWorkerCompletedEventArgs e)
        {
        }

        public override void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            ThreadFunc(e);
        }

        protected override void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            base.worker_RunWorkerCompleted(sender, e);
            TaskCompleted(e);
        }

        protected void AddMessage(ITaskMessage message)
        {
            _messages.Add(message);
        }
    }
}
