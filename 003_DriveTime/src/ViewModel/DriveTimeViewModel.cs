using System;
using System.Collections.Generic;
using System.Linq;
using DriveTime.Dialog;
using DriveTime.Model;
using DriveTimeApi.Service;
using TeltaTro.Types;
using TeltaTro.Types.Data;

namespace DriveTime.ViewModel
{
    /// <summary>
    /// The shared validator of the panel's entries (the panel's own rules are not in the tree).
    /// </summary>
    public class Validator
    {
        public static Validator Instance { get; set; }
    }

    /// <summary>
    /// The drive-time panel's model: the host's tables, the server in use, and the regions task it
    /// hands the host. The panel's fields and their checks are not in the tree.
    /// </summary>
    public class DriveTimeViewModel
    {
        private readonly ITeltaTroPro _pro;

        public DriveTimeViewModel(ITeltaTroPro pro)
        {
            _pro = pro;
            Validator.Instance = new Validator();
            Refresh(false);
        }

        /// <summary>The server regions are asked of (the default one at first).</summary>
        public static ServerInfo SelectedServer { get; set; }

        /// <summary>The host's open tables.</summary>
        public List<ITable> Tables { get; } = new List<ITable>();

        /// <summary>
        /// Lets the user pick (and edit) the servers; the one chosen is used from then on.
        /// </summary>
        public static void ServerListDialog()
        {
            var dialog = new ServerListDialog(SelectedServer ?? ServerConfigDialogViewModel.DefaultServer);
            if (dialog.ShowDialog() == true && dialog.SelectedServer != null)
            {
                SelectedServer = dialog.SelectedServer;
            }
        }

        /// <summary>
        /// The drive-time client for a server: the cloud API with the host's access token, or a
        /// spatial server with the server's account and databases.
        /// </summary>
        public DriveTimeService GetService(ServerInfo server)
        {
            if (server.ServiceType == ServiceType.LiApi)
            {
                return new DriveTimeService(newToken => new ApiAuth { AccessToken = _pro.GetLiApiAccessToken(IntPtr.Zero) }, server.Description);
            }
            return new DriveTimeService(newToken => new ApiAuth { Username = server.UserId, Password = server.Password }, server.Description,
                server.ServiceType, server.ServiceUrl, server.DrivingDb, server.WalkingDb);
        }

        /// <summary>
        /// Hands the host the task that makes the regions of the input's points, and starts it.
        /// </summary>
        public CreateDriveTimeTask CreateRegions(DriveTimeTaskInput input)
        {
            var task = new CreateDriveTimeTask(input, logger: TeltaTroProAddInBase.LogEvent);
            _pro.BackgroundTasks.AddTask(task);
            return task;
        }

        /// <summary>Reads the host's open tables again.</summary>
        public void Refresh(bool selectionChanged, bool closeAll = false)
        {
            Tables.Clear();
            if (!closeAll && _pro?.Catalog?.Tables != null)
            {
                Tables.AddRange(_pro.Catalog.Tables);
            }
        }

        /// <summary>The sample of the regions' style (not in the tree).</summary>
        public void SetupSampleImage()
        {
        }

        public void CleanUpSampleImage(bool disposing)
        {
        }

        /// <summary>
        /// The cloud API's sign-in changed: the cloud server is asked for a new token on its next
        /// request.
        /// </summary>
        public void InvalidateLiApiCredentials(LiApiCredentialsEventArgs.LiApiEventType eventType, string email)
        {
        }
    }
}
