using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;
using DriveTime.Properties;
using DriveTimeApi.Service;

namespace DriveTime.Model
{
    /// <summary>Whether an option of the regions is on.</summary>
    public enum SwitchEnum
    {
        Off,
        On
    }

    /// <summary>What is done with an output table that exists already.</summary>
    public enum OutputMode
    {
        None,
        Overwrite,
        Append
    }

    /// <summary>
    /// A drive-time server: its address, account (the password kept encrypted for this user),
    /// databases, and the travel-boundary address its capabilities give.
    /// </summary>
    public class ServerInfo : INotifyPropertyChanged, IDataErrorInfo
    {
        private string _serverName;
        private string _port;
        private string _description;
        private string _userId;
        private string _drivingDb;
        private string _walkingDb;
        private bool _default;

        public ServiceType ServiceType { get; set; }

        public string ServerName { get { return _serverName; } set { Set(ref _serverName, value); } }

        public string Port { get { return _port; } set { Set(ref _port, value); } }

        public string Description { get { return _description; } set { Set(ref _description, value); } }

        public string UserId { get { return _userId; } set { Set(ref _userId, value); } }

        public string DrivingDb { get { return _drivingDb; } set { Set(ref _drivingDb, value); } }

        public string WalkingDb { get { return _walkingDb; } set { Set(ref _walkingDb, value); } }

        public bool Default { get { return _default; } set { Set(ref _default, value); } }

        /// <summary>The travel-boundary address, with {0} for the database.</summary>
        public string ServiceUrl { get; set; }

        /// <summary>The password, encrypted for the current user (Base64).</summary>
        public string EncPassword { get; set; }

        [XmlIgnore]
        public string Password
        {
            get
            {
                return string.IsNullOrEmpty(EncPassword) ? null
                    : Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(EncPassword), null, DataProtectionScope.CurrentUser));
            }
            set
            {
                EncPassword = string.IsNullOrEmpty(value) ? null
                    : Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(value), null, DataProtectionScope.CurrentUser));
                OnPropertyChanged();
            }
        }

        [XmlIgnore]
        public bool HasValidationError
        {
            get { return this[nameof(ServerName)] != null || this[nameof(Port)] != null; }
        }

        [XmlIgnore]
        public string Error { get { return null; } }

        /// <summary>
        /// The server name is needed; the port, when given, is a number from 1 to 65535.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (columnName == nameof(ServerName) && string.IsNullOrWhiteSpace(ServerName))
                {
                    return Resources.Error_Invalid_Server;
                }
                int port;
                if (columnName == nameof(Port) && !string.IsNullOrWhiteSpace(Port) && (!int.TryParse(Port, out port) || port < 1 || port > 65535))
                {
                    return Resources.Error_Invalid_Server;
                }
                return null;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;
                OnPropertyChanged(propertyName);
            }
        }
    }

    /// <summary>
    /// The servers the user has added, as saved to the servers file.
    /// </summary>
    public class RoutingServers
    {
        public List<ServerInfo> Servers { get; set; } = new List<ServerInfo>();
    }
}
