/*
 * Decides when raster trackers added to the application's background task list begin running.
 * AddTask registers a tracker and starts it only when no listed task is Running; otherwise the
 * tracker is marked Waiting. GetRunningTask counts tasks whose status is Running and stores that
 * count. The private helpers start tasks still marked Created, CheckAndStart keeping at most two
 * counted as running.
 */
using System.Collections.Generic;
using TeltaTro.RasterEngine.OM;
using TeltaTro.Types;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class TaskManager
    {
        int currentrunningcount = 0;

        public TaskManager()
        {

        }

        private void StartTask()
        {
            foreach (var task in MiApplication.MiApp.BackgroundTasks)
            {
                if (task.CurrentStatus == TaskStatus.Created)
                {
                    task.Start();
                    break;
                }
            }
        }

        /// <summary>
        /// The counter is reset before counting, so it holds only the jobs Running now.
        /// </summary>
        private void CheckAndStart()
        {
            currentrunningcount = 0;
            foreach (var task in MiApplication.MiApp.BackgroundTasks)
            {
                if (task.CurrentStatus == TaskStatus.Running)
                {
                    currentrunningcount += 1;
                }
            }

            // E.g. with one task Running and three Created, only the first Created task is started
            // before the count reaches 2.
            if (currentrunningcount < 2)
            {
                foreach (var task in MiApplication.MiApp.BackgroundTasks)
                {
                    if (task.CurrentStatus == TaskStatus.Created)
                    {
                        task.Start();
                        currentrunningcount += 1;
                    }
                    if (currentrunningcount == 2)
                        break;
                }

            }
            
        }

        IList<ITask> taskList = new List<ITask>();

        public void AddTask(RasterOperationTracker task)
        {
            MiApplication.MiApp.BackgroundTasks.AddTask(task);
            // Only a Running status counts, so a task that was started but has not yet reported
            // progress does not hold back the next one.
            if (GetRunningTask() == 0)
            {
                task.Start();

            }
            else
            {
                // A waiting task is later started by StartNext, which picks the first Waiting
                // entry.
                task.CurrentStatus = TaskStatus.Waiting;

            }


        }

        public int GetRunningTask()
        {
            int count = 0;
            foreach (var task in MiApplication.MiApp.BackgroundTasks)
            {
                if (task.CurrentStatus == TaskStatus.Running)
                {
                    count += 1;
                }
            }
            // The helper's counter is overwritten with this fresh count.
            currentrunningcount = count;
            return count;
        }
    }
}
