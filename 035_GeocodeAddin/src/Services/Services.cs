using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Serialization;
using TeltaTro.MelsaNex.MiGeocode;
using TeltaTro.Types;
using TeltaTro.Types.Data;

namespace GeocodeAddin.Services
{
    public static class Constants
    {
        /// <summary>The service name of the cloud geocoder (the one its client, LiApiGgaClient, is exported under).</summary>
        public static string LiApiGeocodingServiceName
        {
            get { return _liApiGeocodingServiceName ?? (_liApiGeocodingServiceName = ManagedGeocodeClientFactory.GetServiceName("LiApiGgaClient") ?? string.Empty); }
        }

        private static string _liApiGeocodingServiceName;

        /// <summary>Credits one address costs at the basic (postal and place) level.</summary>
        public const double BasicGeocodingCost = 1;

        /// <summary>Credits one address costs at the street level.</summary>
        public const double PremiumGeocodingCost = 2;
    }

    /// <summary>
    /// A geocoding server the user has set up.
    /// </summary>
    public class GeoCodeServerInfo
    {
        public string Description { get; set; }
        public string ServiceName { get; set; }
        public string ServerUrl { get; set; }
        public string UserId { get; set; }
        public string Password { get; set; }
        public int ConnectTimeOut { get; set; } = 60;
        public int SendTimeOut { get; set; } = 60;
        public int ReceiveTimeOut { get; set; } = 60;
        /// <summary>The name a preference picks the server by ("default" for the server in use).</summary>
        public string Preference { get; set; }
    }

    /// <summary>
    /// The geocoding servers, kept in GeocodeServers.xml beside the add-in.
    /// </summary>
    public static class ServerListProvider
    {
        public static string FilePath { get; set; } = Path.Combine(Path.GetDirectoryName(typeof(ServerListProvider).Assembly.Location), "GeocodeServers.xml");

        public static List<GeoCodeServerInfo> GetServers()
        {
            if (!File.Exists(FilePath))
            {
                return new List<GeoCodeServerInfo>();
            }
            using (var stream = File.OpenRead(FilePath))
            {
                return (List<GeoCodeServerInfo>)new XmlSerializer(typeof(List<GeoCodeServerInfo>)).Deserialize(stream);
            }
        }

        public static GeoCodeServerInfo GetPreferredServerInfo(string preference)
        {
            return GetServers().FirstOrDefault(s => string.Equals(s.Preference, preference, StringComparison.OrdinalIgnoreCase));
        }

        public static bool IsServiceLiApi(string serviceName)
        {
            return string.Equals(serviceName?.Trim(), Constants.LiApiGeocodingServiceName, StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>
    /// The cloud API's access token, kept as a network credential.
    /// </summary>
    public class LiApiTokenNetworkCredential : NetworkCredential
    {
        public LiApiTokenNetworkCredential(string token)
            : base(string.Empty, token)
        {
        }

        public string Token { get { return Password; } }
    }
}

namespace GeocodeAddin
{
    /// <summary>
    /// The host, for the parts of the add-in that are not handed it.
    /// </summary>
    public static class MiApplication
    {
        public static ITeltaTroPro MiApp { get { return TeltaTroProAddInBase.Application; } }
    }

    /// <summary>
    /// The host's open tables, as the panel offers them.
    /// </summary>
    public class MiTableListManager
    {
        public static MiTableListManager Instance { get; } = new MiTableListManager();

        public List<ITable> Tables { get; } = new List<ITable>();

        public void Init()
        {
            Tables.Clear();
            var tables = MiApplication.MiApp?.Catalog?.Tables;
            if (tables != null)
            {
                Tables.AddRange(tables);
            }
        }
    }

    /// <summary>
    /// Keeps the table list in step with the tables the host opens and closes.
    /// </summary>
    public static class MiProEventsSubscriber
    {
        public static void Subscribe()
        {
            TeltaTroProAddInBase.TeltaTroEvents.TableOpened += OnTablesChanged;
            TeltaTroProAddInBase.TeltaTroEvents.TableClosed += OnTablesChanged;
        }

        public static void UnSubscribe()
        {
            TeltaTroProAddInBase.TeltaTroEvents.TableOpened -= OnTablesChanged;
            TeltaTroProAddInBase.TeltaTroEvents.TableClosed -= OnTablesChanged;
        }

        private static void OnTablesChanged(object sender, TableEventArgs e)
        {
            MiTableListManager.Instance.Init();
        }
    }
}
