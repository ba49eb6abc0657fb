// Stand-in for the host's plug-in contracts (ToolPluginContracts) and the models they pass (SpotterModels):
// the interfaces a tab plug-in implements and calls, with the members the map plug-in (079) uses.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Xml.Linq;
using Briberio.Clients.SharedCode.ApplicationServicesAPI;
using Briberio.Clients.SharedCode.ApplicationServicesAPI.Devices;
using Briberio.Clients.SharedCode.ApplicationServicesAPI.Profile;
using Briberio.Clients.SharedCode.ApplicationServicesAPI.Streams;
using Briberio.Clients.Spotter.ToolPluginContracts.Events;
using Briberio.Clients.Spotter.ToolPluginContracts.Services;
using Briberio.Clients.Spotter.ToolPluginContracts.Settings;
using Briberio.Clients.Spotter.ToolPluginContracts.Views;
using Briberio.SharedCode.SpotterModels;

namespace Briberio.Clients.Spotter.ToolPluginContracts
{
    /// <summary>
    /// A plug-in that shows itself as a tab of the host's window. Its class has a constructor that
    /// takes the IPluginInfoTab the host made for it (see PluginFactory).
    /// </summary>
    public interface IPluginInstanceTab
    {
        IPluginInfoTab PluginInfo { get; }

        void Initialize(IStreamController aController, IVideoDrawCore aVideoDrawCore, bool aIsLicenseValid);

        void Cleanup();

        void SetLicenseState(bool aIsValidLicense);

        void DragEnterExternal(DragEventArgs e);

        void DragOverExternal(DragEventArgs e);

        void DragLeaveExternal(DragEventArgs e);

        void DropExternal(DragEventArgs e);

        void ProfileNodeDoubleClicked(IProfileNode e);

        void SaveLayout(XContainer aParentElement);

        void TryLoadLayout(XContainer aParentElement);
    }

    /// <summary>
    /// What the host tells one plug-in instance: itself, its host, the user's profile and its settings.
    /// </summary>
    public interface IPluginInfoTab
    {
        IPlugin Plugin { get; }

        IPluginHost PluginHost { get; }

        IProfileService Profile { get; }

        ISettingsService SettingsService { get; }

        IUserInfo UserInfo { get; }
    }

    public interface IPlugin
    {
        string Key { get; }
    }

    public interface IUserInfo
    {
        string UserName { get; }
    }

    public interface IPluginHost
    {
        IControlService ControlService { get; }

        ILanguageService Language { get; }

        IViewContainerFactory ViewContainerFactory { get; }

        IPerformanceMonitor PerformanceMonitor { get; }

        IProductService ProductService { get; }

        IViewHost ViewHost { get; }

        IApplicationLogger GetLogger(Type type);
    }
}

namespace Briberio.Clients.Spotter.ToolPluginContracts.Events
{
    public class SettingsChangedEventArgs : EventArgs
    {
    }

    public class GenericEventArgs<T1, T2> : EventArgs
    {
        public GenericEventArgs(T1 value1, T2 value2)
        {
            Value1 = value1;
            Value2 = value2;
        }

        public T1 Value1 { get; private set; }

        public T2 Value2 { get; private set; }
    }
}

namespace Briberio.Clients.Spotter.ToolPluginContracts.Helpers
{
    public static class Constants
    {
        /// <summary>The drag data format of a profile node's id.</summary>
        public const string DragDropProfileNodeId = "ProfileNodeId";
    }

    /// <summary>The logger the contracts' helpers write to.</summary>
    public static class LoggerHelper
    {
        public static IApplicationLogger Logger { get; private set; }

        public static void Initialize(IApplicationLogger logger)
        {
            Logger = logger;
        }
    }

    /// <summary>Tells the host that a plug-in drags something of its own.</summary>
    public static class DragDropHelper
    {
        public static bool IsOperationActive { get; private set; }

        public static void BeginOperation()
        {
            IsOperationActive = true;
        }

        public static void EndOperation()
        {
            IsOperationActive = false;
        }
    }

    /// <summary>
    /// The host's camera details: fills a table with the details of a camera, in the user's language.
    /// </summary>
    public class DeviceInfo
    {
        private readonly ILanguageService _language;
        private readonly List<IDeviceCamera> _devices = new List<IDeviceCamera>();

        public DeviceInfo(ILanguageService language)
        {
            _language = language;
        }

        public void AddDevice(IDeviceCamera device, IPluginInfoTab info)
        {
            if (!_devices.Contains(device))
                _devices.Add(device);
        }

        public void RemoveDevice(IDeviceCamera device)
        {
            _devices.Remove(device);
        }

        public void UpdateStrings()
        {
        }

        public void SetCameraInfo(IDeviceCamera device, TableRowGroup table)
        {
            table.Rows.Clear();
            AddRow(table, "DeviceInfo_Name", device.Name);
            AddRow(table, "DeviceInfo_Channel", device.ChannelNumber.ToString());
        }

        private void AddRow(TableRowGroup table, string key, string value)
        {
            var row = new TableRow();
            row.Cells.Add(new TableCell(new Paragraph(new Run(_language.GetString(key)))));
            row.Cells.Add(new TableCell(new Paragraph(new Run(value))));
            table.Rows.Add(row);
        }
    }
}

namespace Briberio.Clients.Spotter.ToolPluginContracts.Services
{
    /// <summary>The host's windows and tabs, as a plug-in may drive them.</summary>
    public interface IControlService
    {
        IList<WindowInfo> GetWindowInfos();

        TabInfo AddVideoTab(Guid windowId);

        IList<ViewInfo> AddViewList(Guid windowId, Guid tabId, List<string> profileNodeIds);

        void SelectTab(Guid windowId, Guid tabId);

        void PlaybackProperties(Guid windowId, Guid tabId, bool play, PlayDirection direction, PlaySpeed speed, PlayShowRate showRate);
    }

    public interface ISettingsService
    {
        event EventHandler<SettingsChangedEventArgs> SettingsChanged;

        ISettingsContainer LoadSettings();
    }

    /// <summary>The host's performance counters (not rebuilt).</summary>
    public interface IPerformanceMonitor
    {
    }

    /// <summary>The host's product information (not rebuilt).</summary>
    public interface IProductService
    {
    }
}

namespace Briberio.Clients.Spotter.ToolPluginContracts.Settings
{
    /// <summary>A plug-in's settings, by name.</summary>
    public interface ISettingsContainer
    {
        StringRangeSetting GetStringRangeSetting(string name);

        IntSetting GetIntSetting(string name);
    }

    public class StringRangeSetting
    {
        public string Value { get; set; }
    }

    public class IntSetting
    {
        public int Value { get; set; }
    }
}

namespace Briberio.Clients.Spotter.ToolPluginContracts.Views
{
    public interface IViewContainerFactory
    {
        IViewContainer3 CreateViewContainer3();
    }

    /// <summary>The host's video views (not rebuilt).</summary>
    public interface IViewHost
    {
    }

    /// <summary>A panel of the host's video views of profile nodes.</summary>
    public interface IViewContainer2
    {
        FrameworkElement Element { get; }

        bool ViewReplaceMode { get; set; }

        int MaxViewCount { get; set; }

        bool IsDragEnabled { get; set; }

        bool ShowViewControls { get; set; }

        IList<string> ViewIdList { get; }

        void Initialize(IVideoDrawCore drawCore, IProfileService profile, IStreamController controller, IApplicationLogger logger,
            ILanguageService language, IPerformanceMonitor performanceMonitor, IProductService productService, IViewHost viewHost,
            string pluginKey, IUserInfo userInfo);

        void RegisterPlugin(IPlugin plugin);

        void UnregisterPlugin(IPlugin plugin);

        void ChangeViewBackground(Brush background, Thickness borderThickness);

        void ShowView(string profileNodeId);

        void CloseView(string viewId);

        void Cleanup();
    }

    public interface IViewContainer3 : IViewContainer2
    {
        /// <summary>Raised when a view's video size is known (view id, size).</summary>
        event EventHandler<GenericEventArgs<string, Size>> ImageSizeChanged;
    }
}

namespace Briberio.SharedCode.SpotterModels
{
    public enum TabContentType
    {
        Video,
        Plugin
    }

    public enum PlayDirection
    {
        Forward,
        Backward
    }

    public enum PlaySpeed
    {
        Normal
    }

    public enum PlayShowRate
    {
        AllFrames
    }

    public class WindowInfo
    {
        public Guid WindowId { get; set; }

        public IList<TabInfo> TabList { get; } = new List<TabInfo>();
    }

    public class TabInfo
    {
        public Guid TabId { get; set; }

        public TabContentType TabType { get; set; }

        public bool IsSelected { get; set; }
    }

    public class ViewInfo
    {
        public string ViewId { get; set; }

        public string ProfileNodeId { get; set; }
    }
}
