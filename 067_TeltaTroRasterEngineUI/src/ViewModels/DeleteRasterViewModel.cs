/*
 * Deletes the raster files selected in a dialog. Execute confirms with the user and checks write
 * permission, then closes any open table for each file through a MapBasic command. Each file is
 * then deleted on a background task, and the outcome is reported back on the UI thread through
 * progress tracking. Several files get one confirmation and an all-or-nothing permission check; a
 * single file gets its own check and confirmation. The selected entries are removed from
 * FileDetails as soon as the deletions are scheduled, not when they finish.
 */
namespace TeltaTro.RasterEngine.UI.ViewModels
{
    using System;
    using System.Collections;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    using TeltaTro.RasterEngine.Common;
    using TeltaTro.RasterEngine.UI.Helpers;
    using TeltaTro.RasterEngine.UI.Models;
    using TeltaTro.RasterEngine.UI.Resources;

    /// <summary>
    /// Delete view model
    /// </summary>
    public class DeleteRasterViewModel : CommonDialogViewModel
    {
        /// <summary>
        /// Deletes the selected raster files
        /// </summary>
        /// <param name="param">parameter</param>
        public override void Execute(object param)
        {
            // Any exception, including a failed cast of an item to RasterFileItem or a scheduler
            // error, is passed to HandleException instead of escaping the command.
            try
            {
                IList selectedItems = param as IList;
                if (selectedItems == null)
                {
                    return;
                }

                var fileList = selectedItems.Cast<RasterFileItem>().ToList();

                if (fileList.Count > 1)
                {
                    var confirmMessage = new MessageUIEventArgs
                    {
                        Message = string.Format(Strings.File_Delete_Msg, string.Empty),
                        Image = MessageBoxUIImage.Question,
                        Buttons = MessageUIButton.YesNo
                    };

                    this.OnRequestMessageDisplay(confirmMessage);

                    // The batch asks only once, and No stops before any permission check, close or
                    // delete.
                    if (confirmMessage.Result == MessageUIEventResult.No)
                    {
                        return;
                    }

                    // Only files that are open, meaning found in RasterItems by case-insensitive
                    // full name, are checked here. One failing file blocks the whole batch, and
                    // every failure is listed one per line.
                    string invalidFileList = string.Empty;
                    fileList.ForEach(x =>
                    {
                        RasterItem rasterItem =
                            RasterItems.FirstOrDefault(
                                v => v.RasterItemFullName.Equals(x.RasterItem.RasterItemFullName, StringComparison.OrdinalIgnoreCase));
                        if (rasterItem != null && !FileSystemUtils.HasWritePermission(rasterItem.RasterItemFullName, true))
                        {
                            invalidFileList += rasterItem.RasterItemFullName + "\n";
                        }
                    });

                    if (invalidFileList != string.Empty)
                    {
                        var errorMessage = new MessageUIEventArgs
                        {
                            Message = invalidFileList + "\n" + Strings.UnauthorizedDelete_Message,
                            Image = MessageBoxUIImage.Error,
                            Buttons = MessageUIButton.OK
                        };

                        this.OnRequestMessageDisplay(errorMessage);
                        return;
                    }
                }

                foreach (var rasterItem in fileList)
                {
                    RasterItem tableItem = RasterItems.FirstOrDefault(v => v.RasterItemFullName.Equals(rasterItem.RasterItem.RasterItemFullName, StringComparison.OrdinalIgnoreCase));

                    // The block runs for open files, and for a single selection even when the file
                    // is not open, so the single case always gets the permission check and the
                    // confirmation.
                    if (tableItem != null || fileList.Count == 1)
                    {
                        if (fileList.Count == 1)
                        {
                            // The check runs before the prompt, so a read-only single file is
                            // reported without asking for confirmation.
                            if (!FileSystemUtils.HasWritePermission(rasterItem.RasterItem.RasterItemFullName, true))
                            {
                                var confirmErrorMessage = new MessageUIEventArgs
                                {
                                    Message = rasterItem.RasterItem.RasterItemFullName + "\n" + Strings.UnauthorizedDelete_Message,
                                    Image = MessageBoxUIImage.Error,
                                    Buttons = MessageUIButton.OK
                                };

                                this.OnRequestMessageDisplay(confirmErrorMessage);
                                return;
                            }

                            var confirmMessageArgs = new MessageUIEventArgs
                            {
                                Message = string.Format(Strings.File_Delete_Msg, string.Empty),
                                Image = MessageBoxUIImage.Question,
                                Buttons = MessageUIButton.YesNo
                            };

                            this.OnRequestMessageDisplay(confirmMessageArgs);

                            // Answering No cancels the whole command before any deletion is
                            // scheduled.
                            if (confirmMessageArgs.Result == MessageUIEventResult.Yes)
                            {
                                if (tableItem != null)
                                {
                                    this.AutoClosedOperation = true;
                                    string command = string.Format("Close Table {0} Interactive", rasterItem.RasterItem.TableName);
                                    this.ExecuteMapBasicCommand(command);
                                }
                            }
                            else
                            {
                                return;
                            }
                        }
                        else
                        {
                            // In a multi-file delete, the table of each open file is closed
                            // without a further prompt, since the batch was confirmed above.
                            this.AutoClosedOperation = true;
                            string command = string.Format("Close Table {0} Interactive", rasterItem.RasterItem.TableName);
                            this.ExecuteMapBasicCommand(command);
                        }
                    }

                    // Each file gets its own token source, and its token goes to the delete task
                    // and to all three continuations.
                    var cancelTokenSource = new CancellationTokenSource();
                    var taskToken = cancelTokenSource.Token;

                    var opTracker = this.AddTask(Strings.Ribbon_Delete, Strings.Ribbon_Delete_TooltipDescripton, "delete_16x16.png", string.Empty);
                    this.BackgroundTask = opTracker.BackgroundTask;
                    var tracker = RasterProgressFactory.Create(this.BackgroundTask);
                    // The lambda captures the foreach variable, which is fresh on each iteration,
                    // so each task deletes its own file.
                    var task = Task.Factory.StartNew(() => RasterFileViewModel.DeleteRasterFile(rasterItem.RasterItem.RasterItemFullName, tracker), cancelTokenSource.Token);

                    // The continuations run on the synchronization context captured here. Execute
                    // must therefore be called from a thread that has one, such as the UI thread;
                    // otherwise FromCurrentSynchronizationContext throws.
                    var taskSuccessContinuation = task.ContinueWith(
                        (prevTask) =>
                            {
                                opTracker.TaskCompleted(true);
                                tracker.Dispose();
                            },
                        taskToken,
                        TaskContinuationOptions.OnlyOnRanToCompletion,
                        TaskScheduler.FromCurrentSynchronizationContext());

                    // Runs only when the delete itself faults; InnerException is the first
                    // exception wrapped in the task's AggregateException.
                    var canceltaskContinuation = task.ContinueWith(
                        (prevTask) =>
                            {
                                opTracker.TaskCompleted(false);
                                this.HandleException(prevTask.Exception.InnerException);
                            },
                        taskToken,
                        TaskContinuationOptions.OnlyOnFaulted,
                        TaskScheduler.FromCurrentSynchronizationContext());

                    // Runs only if the success continuation throws, for example while disposing
                    // the tracker.
                    var taskFaultedContinuation = taskSuccessContinuation.ContinueWith(
                        (prevTask) =>
                            {
                                this.HandleException(prevTask.Exception.InnerException);
                            },
                        taskToken,
                        TaskContinuationOptions.OnlyOnFaulted,
                        TaskScheduler.FromCurrentSynchronizationContext());
                }

                foreach (var x in fileList)
                {
                    // Walking backwards keeps the indices valid during removal and removes every
                    // matching entry. This comparison is case-sensitive, unlike the lookups above.
                    for (int count = this.FileDetails.Count - 1; count >= 0; count--)
                    {
                        if (x.RasterItem.RasterItemFullName == this.FileDetails[count].RasterItem.RasterItemFullName)
                        {
                            this.FileDetails.RemoveAt(count);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }
        }

        /// <summary>
        /// Can Execute <see cref="Execute"/>
        /// </summary>
        /// <param name="param">parameter</param>
        /// <returns>true if can execute <see cref="Execute"/></returns>
        public override bool CanExecute(object param)
        {
            // The command is enabled only for a non-empty list; null, a non-list or an empty list
            // disables it.
            IList selectedItems = param as IList;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                return true;
            }

            return false;
        }
    }
}
