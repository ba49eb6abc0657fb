using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;
using TeltaTro.MelsaNex.Samples;
using TeltaTro.Types;
using MarketplaceContentManagement;
using MarketplaceContentManagement.LocalAppInfoStorage;
using MarketplaceContentManagement.RepoImplementations;
using AddinUtilities;

namespace MarketplaceClient.ViewModel
{
    /// <summary>
    /// Starts product installs as TeltaTro Pro background tasks and reports installed products back
    /// once the last running task ends.
    /// </summary>
    public class MiMarketplaceViewModel
    {
        public readonly ITeltaTroPro Pro;
        /// <summary>
        /// Shared by single installs and update-all. Posting and InstallCompleted fire only when it
        /// drops back to zero.
        /// </summary>
        private int _numberInstallTasksRunning;
        private int _numberUpdateTasksRunning;
        private int _numSuccessfulUpdatesInstalled;
        private int _numFailedUpdatesInstalled;
        private IntPtr _parentWin = IntPtr.Zero;
        private string _pbId = string.Empty;

        public MiMarketplaceViewModel(ITeltaTroPro pro)
        {
            Pro = pro;
        }

        public void InstallProduct(string productId, bool doingUpdateAll, bool loadAppAfterInstall)
        {
            // Overwritten on every call, so the most recent values are used when posting.
            _parentWin = Pro.MainHwnd;
            _pbId = Pro.GetPbId(null);
            _numberInstallTasksRunning++;
            // The calling thread's dispatcher is handed to the task.
            var task = new ProductInstallTask(productId, Pro, Dispatcher.CurrentDispatcher, loadAppAfterInstall);
            if (doingUpdateAll)
            {
                _numberUpdateTasksRunning++;
                task.TaskStatusChanged += UpdateAllInstallTask_TaskStatusChanged;
            }
            else
            {
                task.TaskStatusChanged += InstallTask_TaskStatusChanged;
            }
            Pro.BackgroundTasks.AddTask(task, true);
        }

        public event EventHandler InstallCompleted;
        private void OnInstallCompleted(EventArgs e)
        {
            InstallCompleted?.Invoke(this, e);
        }

        public event EventHandler UpdateAllCompleted;
        private void OnUpdateAllCompleted(EventArgs e)
        {
            UpdateAllCompleted?.Invoke(this, e);
        }

        private void InstallTask_TaskStatusChanged(object sender, TaskStatus e)
        {
            if (e == TaskStatus.Completed || e == TaskStatus.Failed || e == TaskStatus.Cancelled)
            {
                // A failed or cancelled install reports its end more than once; only the first
                // report is counted.
                ((ProductInstallTask)sender).TaskStatusChanged -= InstallTask_TaskStatusChanged;
                ((ProductInstallTask)sender).TaskStatusChanged -= UpdateAllInstallTask_TaskStatusChanged;
                _numberInstallTasksRunning--;
                // Clamped so that an extra terminal status cannot push the count below zero.
                _numberInstallTasksRunning = Math.Max(_numberInstallTasksRunning, 0);

                if (_numberInstallTasksRunning == 0)
                {
                    // For example, with three tasks started, this posts once, after the third one
                    // ends.
                    RepositoryFactory.Instance.PostInstalledItems(_parentWin,
                        AppInfoStorageFactory.AppInfoStorageInstance.GetInstalledProducts(_pbId,
                            Common.GetMiProFullVersion(Pro)));
                    OnInstallCompleted(EventArgs.Empty);
                }
            }
        }

        private void UpdateAllInstallTask_TaskStatusChanged(object sender, TaskStatus e)
        {
            // Shared handling runs first, so when this is the last running task the installed
            // products are posted before the notifications below.
            InstallTask_TaskStatusChanged(sender, e);

            if (e == TaskStatus.Completed)
            {
                _numSuccessfulUpdatesInstalled++;
            }

            // Both a failed and a cancelled install count as failures.
            if (e == TaskStatus.Failed || e == TaskStatus.Cancelled)
            {
                _numFailedUpdatesInstalled++;
            }

            // Update tasks are counted apart, so a single install that ends later does not keep this
            // from firing.
            var allUpdatesHaveCompleted = (e == TaskStatus.Completed
                                           || e == TaskStatus.Failed
                                           || e == TaskStatus.Cancelled)
                                          && --_numberUpdateTasksRunning == 0;

            if (allUpdatesHaveCompleted)
            {
                MarketplaceClientAddin.ShowUpdateAllNotifications(Pro, _numSuccessfulUpdatesInstalled, _numFailedUpdatesInstalled);
                OnUpdateAllCompleted(EventArgs.Empty);
            }
        }

        public void UpdateAllProducts()
        {
            // The counters are reset for each update-all run.
            _numSuccessfulUpdatesInstalled = 0;
            _numFailedUpdatesInstalled = 0;
            var updateIds = AddinManagement.GetProductIdsThatNeedToBeUpdated(Pro.GetPbId(null),
                Common.GetMiProMajorVersion(Pro), Common.GetMiProFullVersion(Pro), Pro.MainHwnd).ToList();
            // May shrink updateIds when the user declines to stop running products. If the list
            // ends up empty, no task starts and neither the notifications nor UpdateAllCompleted
            // fire.
            var runningApps = HandleRunningApps(ref updateIds);
            foreach (var id in updateIds)
            {
                // Declined ids have already been removed, so only products stopped here are
                // reloaded after their update.
                var isLoadRunningAppAfterUpdate = runningApps != null && runningApps.Contains(id);
                InstallProduct(id, true, isLoadRunningAppAfterUpdate);
            }
        }

        private string[] HandleRunningApps(ref List<string> productsToUpdate)
        {
            // Stays null when no product is running. Otherwise it holds every running id, whether
            // or not it was terminated.
            string[] runningApps = null;
            var runningAppsAndTheirId = new List<Tuple<IMapBasicApplication, string>>();
            foreach (var productId in productsToUpdate)
            {
                var app = MarketplaceClientAddin.GetMapBasicApplication(productId, Pro);
                if (app != null && app.IsActive)
                {
                    runningAppsAndTheirId.Add(new Tuple<IMapBasicApplication, string>(app, productId));
                }
            }

            if (runningAppsAndTheirId.Any())
            {
                runningApps = runningAppsAndTheirId.Select(x => x.Item2).ToArray();
                if (InstallPackage.OkToTerminateRunningApplications(
                    runningAppsAndTheirId.Select(x => x.Item1).ToArray()))
                {
                    foreach (var mbxName in runningAppsAndTheirId.Select(x => x.Item1.MbxFileName))
                    {
                        Common.TerminateMapBasicApplication(Pro, mbxName);
                    }
                }
                else //user says ok to continue with update later
                {
                    //remove the running apps from what is going to be updated
                    foreach (var productName in runningApps)
                    {
                        // Running products are skipped in this run and keep their current version.
                        productsToUpdate.Remove(productName);
                    }
                }
            }

            return runningApps;
        }
    }
}
