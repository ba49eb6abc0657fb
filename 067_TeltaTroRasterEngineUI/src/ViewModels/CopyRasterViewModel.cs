/*
 * Copies a raster file to a path the user picks and runs the copy as a background task registered
 * through AddTask. Execute asks the host for a save-as path through a file event, then builds an
 * unstarted task that calls the static copy routine with a progress reporter. Continuations on the
 * caller's synchronization context finish the tracker, optionally open the copy and pass failures
 * to HandleException.
 */
using System;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.Common;
using System.Threading;
using System.Threading.Tasks;
using TeltaTro.RasterEngine.IO;
using TeltaTro.Types;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// Defines methods & properties required to exeute Copy operation & keep the flie system objects in sycn with Copy operation
    /// </summary>
    public class CopyRasterViewModel : CommonDialogViewModel
    {
        /// <summary>
        /// Execute copy operation  & keep the flie system objects in sycn with Copy operation
        /// </summary>
        /// <param name="param"></param>
        public override void Execute(object param)
        {
            try
            {
                RasterFileItem selectedFile = param as RasterFileItem;
                // Any other parameter type ends the command here; returning inside the try also
                // skips RaiseDialogueClose.
                if (selectedFile == null)
                    return;
                // The filter drops the extension's first character, so an extension of .tif gives
                // TIF|*.tif.
                FileUIEventArgs args = new FileUIEventArgs()
                {
                    CurrentPath = ExtensionHelper.AppendSuffixToFileName(selectedFile.RasterItem.RasterItemFullName, Strings.CopyRaster_CopyAppender, "_"),
                    Filters = selectedFile.RasterItem.RasterItemExtension.Substring(1).ToUpper() + "|*" + selectedFile.RasterItem.RasterItemExtension
                };

                OnRequestFileSaveAs(args);
                // IsCancelled and RequestedPath are read back from the same args object after the
                // request is raised.
                if (args.IsCancelled)
                {
                    return;
                }

                CancellationTokenSource tokenSource = new CancellationTokenSource();
                CancellationToken ct = tokenSource.Token;

                RasterOperationTracker opTracker = AddTask(Strings.Ribbon_Copy, Strings.Ribbon_Copy_TooltipDescripton,
                       "copy_16x16.png", "");

                BackgroundTask = opTracker.BackgroundTask;

                IRasterProgressTracker progressTracker = RasterProgressFactory.Create(BackgroundTask);

                // The task is created unstarted so it can be stored on the tracker before the
                // preference decides whether to start it.
                Task task = new Task(() => { RasterFileViewModel.CopyRasterFile(selectedFile.RasterItem.RasterItemFullName, args.RequestedPath, progressTracker); }, tokenSource.Token);
                opTracker._currentTask = task;

                //Chce preference to decide if we should run a long task in a parallel thread or not
                if (PreferenceProvider.RunTaskInSequentialMode == true)
                {
                    TaskManager mgr = new TaskManager();
                    // In sequential mode the copy starts only when no task is reported running;
                    // otherwise it is not started here.
                    if (mgr.GetRunningTask() == 0)
                        task.Start();
                }
                else
                {
                    task.Start();
                }
                // FromCurrentSynchronizationContext needs a context on the calling thread, or it
                // throws into the catch below.
                Task succesfulTask = task.ContinueWith(delegate (Task prevTask)
                  {
                      opTracker.TaskCompleted(isTaskSuccessful: true);
                      if (this.DoDisplay)
                          OnRequestNewWindow(args.RequestedPath);
                      progressTracker.Dispose();
                  }, ct, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.FromCurrentSynchronizationContext());

                Task unSuccesfulTask1 = task.ContinueWith(delegate (Task prevTask)
                 {
                     opTracker.TaskCompleted(isTaskSuccessful: false);
                     // Task.Exception is an AggregateException, so its inner exception holds the
                     // copy's own error.
                     HandleException(prevTask.Exception.InnerException);
                 }, ct, TaskContinuationOptions.OnlyOnFaulted, TaskScheduler.FromCurrentSynchronizationContext());

                // Handles an exception thrown inside the success continuation itself, such as
                // while opening the new window.
                Task unSuccesfulTask2 = succesfulTask.ContinueWith(delegate (Task prevTask)
                {
                    HandleException(prevTask.Exception.InnerException);

                }, ct, TaskContinuationOptions.OnlyOnFaulted, TaskScheduler.FromCurrentSynchronizationContext());
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            RaiseDialogueClose();
        }

        /// <summary>
        /// Check if the execute can run : true
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override bool CanExecute(object param)
        {
            return (param is RasterFileItem);
        }
    }
}
