using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using TeltaTro.AddIns.Common;
using TeltaTro.Tasks;
using TeltaTro.Types;
namespace TeltaTro.Application
{
    /// <summary>
    /// Task which shows where the current UI was backed up
    /// </summary>
    class UserInstallerTask : TeltaTroBackgroundTask
    {
        /// <summary>
        /// Task command which shows backup UI folder
        /// </summary>
        /// <param name="backupPath">Path to backup UI</param>
        /// <param name="name">Name of task command</param>
        /// <param name="description">Description of task command</param>
        /// <param name="imageUri">Image of task command</param>
        public UserInstallerTask(string backupPath, string name, string description = null, string imageUri = null) : 
            base (name, description, imageUri)
        {
            // This must be assigned before the command list and the message are built, because
            // both read _backupPath. Assigning it later would leave the command description null
            // and the message without the path.
            _backupPath = backupPath;
            //Set total to the end
            Total = 100;

            // The command is created in the constructor so it already exists when the task reaches
            // an end state. It shows for Completed, Canceled and Failed alike, so the backup
            // folder can be opened whichever way the task ends.
            TaskCommands = new List<ITaskCommand>
            {
                new TaskCommand()
                {
                    // The command name comes from resources, so it follows the application's UI
                    // language.
                    Name = Properties.Resources.UserInstaller_TaskCommand,
                    Image = "pack://application:,,,/TeltaTro.StyleResources;component/Images/Application/openFolder_16x16.png",
                    //Add as contract command so that MPA 17.0.4 can access the command
                    Command = CommandAdapters.ViewToContractAdapter(new DelegateCommand(OnCommandExecute)),
                    //Set visibility only when task complete or cancel
                    CommandVisibility = new List<TaskStatus>{ TaskStatus.Completed, TaskStatus.Cancelled, TaskStatus.Failed},
                    Description = _backupPath
                }
            };
            //Add message so that MPA can show background task information
            AddMessage(new TaskMessage(
                                       string.Format(
                                                     Properties.Resources.UserInstaller_BackedupMessage,
                                                     _backupPath),
                                        MessageSeverity.Informational));
        }
        /// <summary>
        /// Function which Open given backup folder 
        /// </summary>
        /// <param name="arg"></param>
        public void OnCommandExecute(object arg)
        {
            // The path is handed to the Windows shell, so a folder opens in the default file
            // browser. Nothing here checks that the folder still exists, and a missing path makes
            // Process.Start throw an exception inside the command handler.
            Process.Start(_backupPath);
        }

        /// <summary>
        /// Thread function which update current progress as complete
        /// </summary>
        /// <param name="e"></param>
        public override void ThreadFunc(DoWorkEventArgs e)
        {
            //Report progress
            CurrentProgress = 100;
        }
        /// <summary>
        ///Update current background task state as complete
        /// </summary>
        /// <param name="e"></param>
        public override void TaskCompleted(RunWorkerCompletedEventArgs e)
        {
            //Mark as completed
            CurrentStatus = TaskStatus.Completed;
        }
        //Backup path of UI files
        private readonly string _backupPath;
    }
}
