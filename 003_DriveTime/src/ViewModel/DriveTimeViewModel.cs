using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using DriveTime.Dialog;
using DriveTime.Model;
using DriveTime.Properties;
using DriveTimeApi;
using DriveTimeApi.Model;
using DriveTimeApi.Service;
using TeltaTro.Types;
using TeltaTro.Types.Data;
using DistanceUnit = DriveTimeApi.Model.DistanceUnit;

namespace DriveTime.ViewModel
{
    /// <summary>
    /// The shared validator of the panel's entries (the panel's own rules are not in the tree).
    /// </summary>
    public class Validator
    {
        public static Validator Instance { get; set; }
    }

    /// <summary>One zone of the panel: its cost, NaN while the zone is unused.</summary>
    public class Zone
    {
        public double Cost { get; set; } = double.NaN;
    }

    /// <summary>
    /// The drive-time panel's model: the host's tables, the server in use, the panel's fields, and
    /// the regions task it hands the host. The checks of the fields are not in the tree.
    /// </summary>
    public class DriveTimeViewModel : INotifyPropertyChanged
    {
        private readonly ITeltaTroPro _pro;
        private ITable _selectedTable;
        private TravelBoundaryMethodType _travelBoundaryMethod;
        private Enum _travelBoundaryUnit = TimeUnit.Minute;
        private CommuteMode _commuteMode;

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

        /// <summary>The table whose points get regions.</summary>
        public ITable SelectedTable
        {
            get { return _selectedTable; }
            set { _selectedTable = value; OnPropertyChanged(); }
        }

        /// <summary>The column of the input table that names each region.</summary>
        public string UniqueId1 { get; set; }

        /// <summary>The regions table written.</summary>
        public string OutputTablePath { get; set; }

        public OutputMode[] OutputModes { get; } = (OutputMode[])Enum.GetValues(typeof(OutputMode));

        /// <summary>What is done with an output table that exists already.</summary>
        public OutputMode OutputMode { get; set; }

        public bool ByTime
        {
            get { return _travelBoundaryMethod == TravelBoundaryMethodType.ByTime; }
            set { if (value) SetTravelBoundaryMethod(TravelBoundaryMethodType.ByTime); }
        }

        public bool ByDistance
        {
            get { return _travelBoundaryMethod == TravelBoundaryMethodType.ByDistance; }
            set { if (value) SetTravelBoundaryMethod(TravelBoundaryMethodType.ByDistance); }
        }

        /// <summary>The units of the costs: time units by time, distance units by distance.</summary>
        public Array TravelBoundaryUnits
        {
            get { return Enum.GetValues(ByDistance ? typeof(DistanceUnit) : typeof(TimeUnit)); }
        }

        public Enum TravelBoundaryUnit
        {
            get { return _travelBoundaryUnit; }
            set { _travelBoundaryUnit = value; OnPropertyChanged(); }
        }

        public bool Driving
        {
            get { return _commuteMode == CommuteMode.Driving; }
            set { if (value) _commuteMode = CommuteMode.Driving; }
        }

        public bool Walking
        {
            get { return _commuteMode == CommuteMode.Walking; }
            set { if (value) _commuteMode = CommuteMode.Walking; }
        }

        /// <summary>The panel's six zones; each used one is a cost of the regions.</summary>
        public List<Zone> Zones { get; } = Enumerable.Range(0, 6).Select(i => new Zone()).ToList();

        /// <summary>
        /// A new method takes its own kind of unit, as the settings choose it: the host's distance
        /// unit by distance, minutes by time.
        /// </summary>
        private void SetTravelBoundaryMethod(TravelBoundaryMethodType method)
        {
            if (_travelBoundaryMethod != method)
            {
                _travelBoundaryMethod = method;
                TravelBoundaryUnit = method == TravelBoundaryMethodType.ByDistance ? DriveTimeAddIn.GetProPrefDistanceUnit() : (Enum)TimeUnit.Minute;
                OnPropertyChanged(nameof(ByTime));
                OnPropertyChanged(nameof(ByDistance));
                OnPropertyChanged(nameof(TravelBoundaryUnits));
            }
        }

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
        /// What the panel's fields ask for: the regions of the selected table's points, by time or
        /// distance, for each used zone (with the default style), from the server in use.
        /// </summary>
        public DriveTimeTaskInput CreateTaskInput()
        {
            var apiParam = ByDistance
                ? (DriveTimeApiParamBase)new DriveTimeByDistanceApiParam { DistanceUnit = (DistanceUnit)TravelBoundaryUnit }
                : new DriveTimeByTimeApiParam { TimeUnit = (TimeUnit)TravelBoundaryUnit };
            apiParam.CommuteMode = _commuteMode;
            foreach (var zone in Zones.Where(z => !double.IsNaN(z.Cost)))
            {
                apiParam.Cost.Add(zone.Cost);
                apiParam.Styles.Add(string.Empty);
            }
            return new DriveTimeTaskInput
            {
                ApiParam = apiParam,
                Service = GetService(SelectedServer ?? ServerConfigDialogViewModel.DefaultServer),
                InputTablePath = SelectedTable?.FullPath,
                InputTableAlias = SelectedTable?.Alias,
                OriginalInputTablePath = SelectedTable?.FullPath,
                OriginalInputTableAlias = SelectedTable?.Alias,
                UniqueId1 = UniqueId1,
                OutputTablePath = OutputTablePath,
                Append = OutputMode == OutputMode.Append,
                DriveTimeType = Walking
                    ? (ByDistance ? Resources.Walking_Distance_Abbr : Resources.Walking_Time_Abbr)
                    : (ByDistance ? Resources.Driving_Distance_Abbr : Resources.Driving_Time_Abbr)
            };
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

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
