// Stand-in for the host program's own services behind its plug-in contracts: its texts, windows and
// tabs, video views, the user's profile of cameras and the plug-ins' settings. Plain: no video is shown, the
// texts are their keys, the windows and tabs are a list.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Briberio.Clients.SharedCode.ApplicationServicesAPI;
using Briberio.Clients.SharedCode.ApplicationServicesAPI.Devices;
using Briberio.Clients.SharedCode.ApplicationServicesAPI.Events;
using Briberio.Clients.SharedCode.ApplicationServicesAPI.Profile;
using Briberio.Clients.SharedCode.ApplicationServicesAPI.Streams;
using Briberio.Clients.Spotter.ToolPluginContracts;
using Briberio.Clients.Spotter.ToolPluginContracts.Events;
using Briberio.Clients.Spotter.ToolPluginContracts.Services;
using Briberio.Clients.Spotter.ToolPluginContracts.Settings;
using Briberio.Clients.Spotter.ToolPluginContracts.Views;
using Briberio.SharedCode.SpotterModels;

namespace Briberio.Clients.Spotter
{
    /// <summary>A camera of the host's device list.</summary>
    public class HostCamera : IDeviceCamera
    {
        public HostCamera(string deviceId, string name, int channelNumber, double longitude, double latitude)
        {
            DeviceId = deviceId;
            Name = name;
            ChannelNumber = channelNumber;
            CameraLocation = new Location { Longitude = longitude, Latitude = latitude };
        }

        public string DeviceId { get; private set; }

        public string Name { get; private set; }

        public int ChannelNumber { get; private set; }

        public bool IsDome { get; set; }

        public DeviceCameraStatus Status { get; set; }

        public DeviceConnectionState ConnectionState { get; set; }

        public Location CameraLocation { get; private set; }

        public event EventHandler<DeviceLocationEventArgs> DeviceLocationChanged;

        public event EventHandler<DeviceCameraStatusEventArgs> DeviceStatusChanged;
    }

    /// <summary>The host's video streams and renderer: none are shown.</summary>
    internal class HostStreams : IStreamController, IVideoDrawCore
    {
    }

    internal class HostLanguage : ILanguageService
    {
        public event EventHandler LanguageChanged;

        public string GetString(string key)
        {
            return key;
        }
    }

    internal class HostControlService : IControlService
    {
        private readonly List<WindowInfo> _windows = new List<WindowInfo> { new WindowInfo { WindowId = Guid.NewGuid() } };

        public IList<WindowInfo> GetWindowInfos()
        {
            return _windows;
        }

        public TabInfo AddVideoTab(Guid windowId)
        {
            var tab = new TabInfo { TabId = Guid.NewGuid(), TabType = TabContentType.Video };
            _windows.First(w => w.WindowId == windowId).TabList.Add(tab);
            return tab;
        }

        public IList<ViewInfo> AddViewList(Guid windowId, Guid tabId, List<string> profileNodeIds)
        {
            return profileNodeIds.Select(id => new ViewInfo { ViewId = Guid.NewGuid().ToString(), ProfileNodeId = id }).ToList();
        }

        public void SelectTab(Guid windowId, Guid tabId)
        {
            foreach (TabInfo tab in _windows.First(w => w.WindowId == windowId).TabList)
                tab.IsSelected = tab.TabId == tabId;
        }

        public void PlaybackProperties(Guid windowId, Guid tabId, bool play, PlayDirection direction, PlaySpeed speed, PlayShowRate showRate)
        {
        }
    }

    /// <summary>A panel of video views: it keeps the views' ids and shows no video.</summary>
    internal class HostViewContainer : IViewContainer3, IViewContainerFactory
    {
        private readonly List<string> _views = new List<string>();

        public FrameworkElement Element { get; } = new Border();

        public bool ViewReplaceMode { get; set; }

        public int MaxViewCount { get; set; }

        public bool IsDragEnabled { get; set; }

        public bool ShowViewControls { get; set; }

        public IList<string> ViewIdList
        {
            get { return _views.ToList(); }
        }

        public event EventHandler<GenericEventArgs<string, Size>> ImageSizeChanged;

        public IViewContainer3 CreateViewContainer3()
        {
            return new HostViewContainer();
        }

        public void Initialize(IVideoDrawCore drawCore, IProfileService profile, IStreamController controller, IApplicationLogger logger,
            ILanguageService language, IPerformanceMonitor performanceMonitor, IProductService productService, IViewHost viewHost,
            string pluginKey, IUserInfo userInfo)
        {
        }

        public void RegisterPlugin(IPlugin plugin)
        {
        }

        public void UnregisterPlugin(IPlugin plugin)
        {
        }

        public void ChangeViewBackground(Brush background, Thickness borderThickness)
        {
        }

        public void ShowView(string profileNodeId)
        {
            if (ViewReplaceMode)
                _views.Clear();
            _views.Add(profileNodeId);
        }

        public void CloseView(string viewId)
        {
            _views.Remove(viewId);
        }

        public void Cleanup()
        {
            _views.Clear();
        }
    }

    /// <summary>The user's profile: one node for each camera of the device list.</summary>
    internal class HostProfile : IProfile, IProfileService
    {
        private readonly List<IProfileNode> _nodes;

        public HostProfile(IEnumerable<IDeviceCamera> cameras)
        {
            _nodes = cameras.Select(c => (IProfileNode)new CameraNode(c)).ToList();
        }

        public IList<IProfileNode> Nodes
        {
            get { return _nodes; }
        }

        public IProfile CurrentProfile
        {
            get { return this; }
        }

        public event EventHandler ProfileUpdating;

        public event EventHandler<ProfileEventArgs> ProfileUpdated;

        public IProfileNode GetDeviceIdProfileNode(string deviceId)
        {
            return _nodes.OfType<CameraNode>().FirstOrDefault(n => n.Device.DeviceId == deviceId);
        }

        private class CameraNode : IProfileNodeCamera
        {
            public CameraNode(IDeviceCamera device)
            {
                Device = device;
                ProfileNodeId = "node:" + device.DeviceId;
            }

            public string ProfileNodeId { get; private set; }

            public IList<IProfileNode> Children { get; } = new List<IProfileNode>();

            public IDeviceCamera Device { get; private set; }
        }
    }

    /// <summary>A plug-in's settings, as the host keeps them (by name).</summary>
    internal class HostSettings : ISettingsService, ISettingsContainer
    {
        private readonly IDictionary<string, object> _values;

        public HostSettings(IDictionary<string, object> values)
        {
            _values = values;
        }

        public event EventHandler<SettingsChangedEventArgs> SettingsChanged;

        public ISettingsContainer LoadSettings()
        {
            return this;
        }

        public StringRangeSetting GetStringRangeSetting(string name)
        {
            return new StringRangeSetting { Value = (string)_values[name] };
        }

        public IntSetting GetIntSetting(string name)
        {
            return new IntSetting { Value = Convert.ToInt32(_values[name]) };
        }
    }

    internal class HostPluginInfo : IPluginInfoTab, IPlugin, IUserInfo
    {
        public HostPluginInfo(IPluginHost host, string key, HostProfile profile, HostSettings settings)
        {
            PluginHost = host;
            Key = key;
            Profile = profile;
            SettingsService = settings;
        }

        public IPlugin Plugin
        {
            get { return this; }
        }

        public IPluginHost PluginHost { get; private set; }

        public IProfileService Profile { get; private set; }

        public ISettingsService SettingsService { get; private set; }

        public IUserInfo UserInfo
        {
            get { return this; }
        }

        public string Key { get; private set; }

        public string UserName
        {
            get { return Environment.UserName; }
        }
    }
}
