using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Input;
using System.Xml.Serialization;
using DriveTime.Model;
using DriveTimeApi;
using DriveTimeApi.Service;
using TeltaTro.AddIns.Common;

namespace DriveTime.ViewModel
{
    /// <summary>
    /// The server list dialog: the cloud API first (never saved), then the servers of the servers
    /// file; servers are added and edited through the details dialog, one is the default.
    /// </summary>
    public class ServerConfigDialogViewModel
    {
        /// <summary>The servers file (RoutingServers.xml beside the add-in).</summary>
        public static string Filepath { get; set; } = Path.Combine(Path.GetDirectoryName(typeof(ServerConfigDialogViewModel).Assembly.Location), "RoutingServers.xml");

        private static RoutingServers _routingServers;

        /// <summary>
        /// Every server, the cloud API first; read from the servers file on first use.
        /// </summary>
        public static RoutingServers RoutingServers
        {
            get
            {
                if (_routingServers == null)
                {
                    _routingServers = new RoutingServers();
                    _routingServers.Servers.Add(new ServerInfo { ServiceType = ServiceType.LiApi, Description = ServiceType.LiApi.GetAttribute<DriveTimeApi.Model.LocalizedDescriptionAttribute>()?.Description, Default = true });
                    try
                    {
                        if (File.Exists(Filepath))
                        {
                            using (var stream = File.OpenRead(Filepath))
                            {
                                _routingServers.Servers.AddRange(((RoutingServers)new XmlSerializer(typeof(RoutingServers)).Deserialize(stream)).Servers);
                            }
                            if (_routingServers.Servers.Skip(1).Any(s => s.Default))
                            {
                                _routingServers.Servers[0].Default = false;
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // an unreadable file leaves the cloud API alone
                    }
                }
                return _routingServers;
            }
            set { _routingServers = value; }
        }

        /// <summary>The default server.</summary>
        public static ServerInfo DefaultServer
        {
            get { return RoutingServers.Servers.FirstOrDefault(s => s.Default) ?? RoutingServers.Servers[0]; }
        }

        public ServerConfigDialogViewModel(ServerInfo selectServer)
        {
            Servers = new ObservableCollection<ServerInfo>(RoutingServers.Servers);
            SelectedServer = Servers.Contains(selectServer) ? selectServer : Servers.FirstOrDefault(s => s.Default);
            AddServerCommand = new DelegateCommand(o => Add());
            EditServerCommand = new DelegateCommand(o => Edit(), o => Servers.IndexOf(SelectedServer) > 0);
            RemoveServerCommand = new DelegateCommand(o => Remove(), o => Servers.IndexOf(SelectedServer) > 0);
            SetDefaultCommand = new DelegateCommand(o => SetDefault(), o => SelectedServer != null);
            HelpCommand = new DelegateCommand(o => TeltaTroProAddInBase.TeltaTroApplication?.OpenHelp(10005));
        }

        public ObservableCollection<ServerInfo> Servers { get; }

        public ServerInfo SelectedServer { get; set; }

        public ICommand OkCommand { get; set; }
        public ICommand AddServerCommand { get; }
        public ICommand EditServerCommand { get; }
        public ICommand RemoveServerCommand { get; }
        public ICommand SetDefaultCommand { get; }
        public ICommand HelpCommand { get; }

        /// <summary>Opens the details dialog on a server (null for a new one); null when cancelled.</summary>
        public Func<ServerInfo, ServerInfo> OpenServerDetailsDialogAction { get; set; }

        private void Add()
        {
            var server = OpenServerDetailsDialogAction?.Invoke(null);
            if (server != null)
            {
                Servers.Add(server);
                SelectedServer = server;
            }
        }

        private void Edit()
        {
            var index = Servers.IndexOf(SelectedServer);
            var server = OpenServerDetailsDialogAction?.Invoke(SelectedServer);
            if (server != null && index > 0)
            {
                Servers[index] = server;
                SelectedServer = server;
            }
        }

        private void Remove()
        {
            var removed = SelectedServer;
            Servers.Remove(removed);
            if (removed.Default)
            {
                Servers[0].Default = true;
            }
            SelectedServer = Servers[0];
        }

        private void SetDefault()
        {
            foreach (var server in Servers)
            {
                server.Default = server == SelectedServer;
            }
        }
    }
}
