/*
 * Tracks one raster operation run over a batch of files. It reuses the single-task tracker's
 * status, message list and events, but spreads progress across NumberOfFiles. Progress comes in
 * two ways: native progress through the overridden UpdateProgress, and per-file completion through
 * SetProgress. Both add fractions to TempProgress and move them into CurrentProgress as whole
 * percents. StartBatch launches the task held in _currentTask, and the failure and summary entries
 * added here go into the shared message list that the base class writes to the task log on
 * completion.
 */
using System;
using ProcessState = TeltaTro.RasterEngine.Common.ProcessState;
using System.Windows.Threading;
using System.Collections.Generic;
using System.Threading.Tasks;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.UI.Preferences;
using IO = System.IO;
using TeltaTro.RasterEngine.Common;
using TeltaTro.Types;
using TaskStatus = TeltaTro.Types.TaskStatus;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class RasterBatchOperationTracker : RasterOperationTracker
    {
        /// <summary>
        /// Divisor for every progress fraction and total used in the summary; it must be set above
        /// zero before any progress or summary call.
        /// </summary>
        public int NumberOfFiles { get; set; }

        public RasterBatchOperationTracker(string name, string description, string image, string outputFilePath = "")
            : base(name, description, image, outputFilePath)
        {
            // Batches cannot be paused or re-run, unlike the base default, which allows pause.
            IsPauseSupported = false;
            IsReRunnable = false;
        }

        protected override void UpdateProgress(ProcessState processProgress)
        {
            // Scales the native fraction to one file's share, e.g. Progress 0.5 with 4 files gives
            // 0.125, shown as Math.Ceiling(12.5) = 13 percent.
            double progress = processProgress.Progress / NumberOfFiles;
            var progressPercent = Math.Ceiling(progress * 100);
            TempProgress += progress;
            // TempProgress is reset here once it reaches 1, so the running sum is added to
            // CurrentProgress only once.
            if (TempProgress >= 1)
            {
                // The sum is truncated to whole percents, e.g. 1.004 adds 100.
                CurrentProgress += (int)(TempProgress * 100);
                TempProgress = 0;
            }
            // Native messages are recorded even while paused or cancelled, because the status
            // check comes after this.
            if (processProgress.Message.Length > 0)
            {
                String message = processProgress.Message;
                var taskmessage = new TaskMessages(message, DateTime.Now, MessageSeverity.Informational);
                _messages.Add(taskmessage);
            }
            // Returning here keeps a late progress callback from switching a paused or cancelled
            // batch back to Running.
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
        /// <summary>
        /// Fraction of the overall progress not yet moved into CurrentProgress; shared by
        /// UpdateProgress and SetProgress.
        /// </summary>
        double TempProgress = 0;

        public void SetProgress(string file, string message,bool success=true)
        {
            // Each finished file adds one file's share, e.g. 0.25 for 4 files, which passes the
            // 0.01 threshold at once and adds 25.
            TempProgress += (1.0 / NumberOfFiles);
            // With more than 100 files one share is below 0.01, so several calls build up before a
            // percent is added. Truncation drops any remainder: 3 files add 33 each, ending at 99.
            if (TempProgress >= .01)
            {
                CurrentProgress += (int)(TempProgress * 100);
                TempProgress = 0;
                ProgressMessage = CurrentProgress + Strings.ResourceManager.GetString("TrackProgress_Percent_Completed");
            }

            // Only successful files get a per-file message here; failures are reported through
            // AddExceptionLog or AddFinalBatchMessage.
            if (success)
            {
                TaskMessages taskmessage;
                if (success)
                    taskmessage = new TaskMessages(Name + " success : " + file, DateTime.Now, MessageSeverity.Informational);
                else
                    taskmessage = new TaskMessages(Name + " failed : " + file, DateTime.Now, MessageSeverity.Informational);
                _messages.Add(taskmessage);
            }
           
            if (CurrentStatus == TaskStatus.Paused || CurrentStatus == TaskStatus.Cancelled)
            {
                return;
            }
           
            CurrentStatus = TaskStatus.Running;
        }

        public void StartBatch()
        {
            // The task is started only from Paused, Created or Waiting; in any other status the
            // call does nothing.
            if (CurrentStatus == TaskStatus.Paused || CurrentStatus == TaskStatus.Created || CurrentStatus == TaskStatus.Waiting)
            {
                _currentTask.Start();
                CurrentStatus = TaskStatus.Running;
            }

        }

        /// <summary>
        /// Records only the exception text, as an informational entry.
        /// </summary>
        public void AddExceptionLog(string rvm, Exception ex)
        {
            var taskmessage = new TaskMessages(ex.Message, DateTime.Now, MessageSeverity.Informational);
            _messages.Add(taskmessage);
        }


        /// <summary>
        /// Adds a header, a passed-of-total line, one line per failed file and, if needed, a
        /// skipped line, in that order.
        /// </summary>
        public void AddFinalBatchMessage(int passed, List<KeyValuePair<string, Exception>> exceptionList, int skipped = 0)
        {

            var msga = Strings.ResourceManager.GetString("Batch_Result_Summary");
            var msgb = Strings.ResourceManager.GetString("Batch_Results_Msg");
            // The resource format receives {0} = passed files and {1} = NumberOfFiles.
            msgb = string.Format(msgb, passed, NumberOfFiles);

            var taskmessage = new TaskMessages(msga, DateTime.Now, MessageSeverity.Informational);
            _messages.Add(taskmessage);
            taskmessage = new TaskMessages(msgb, DateTime.Now, MessageSeverity.Informational);
            _messages.Add(taskmessage);

            foreach (var item in exceptionList)
            {
                var msgc = string.Format("{0} failed for file : {1} with exception {2}", Name, item.Key, item.Value.Message);
                taskmessage = new TaskMessages(msgc, DateTime.Now, MessageSeverity.Informational);
                _messages.Add(taskmessage);

            }

            // The skipped count is derived from the totals, e.g. 10 files, 6 passed and 2 failures
            // give 2 skipped, so the value passed in as skipped is not used.
            skipped = NumberOfFiles - (passed + exceptionList.Count);
            if (skipped > 0)
            {
                var msg = string.Format("Skipped operation of rest {0} files", skipped);
                taskmessage = new TaskMessages(msg, DateTime.Now, MessageSeverity.Informational);
                _messages.Add(taskmessage);
            }
        }

    }


}
