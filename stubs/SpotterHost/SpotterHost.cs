// The host's example: a plain stand-in of the video-surveillance host program. Its plug-in factory creates a
// tab plug-in from the plug-in's assembly with the information the host made for it; the example does the
// host's part for one tab: creates it, initializes it with the host's streams and licence state, hands it the
// user's profile (a device list) and settings, and cleans it up.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Briberio.Clients.SharedCode.ApplicationServicesAPI;
using Briberio.Clients.SharedCode.ApplicationServicesAPI.Devices;
using Briberio.Clients.Spotter.ToolPluginContracts;
using Briberio.Clients.Spotter.ToolPluginContracts.Services;
using Briberio.Clients.Spotter.ToolPluginContracts.Views;

namespace Briberio.Clients.Spotter
{
    public static class PluginFactory
    {
        /// <summary>
        /// Creates the tab plug-in of the assembly: its public IPluginInstanceTab class, through its
        /// constructor that takes the plug-in's information.
        /// </summary>
        public static IPluginInstanceTab CreateTab(string assemblyFile, IPluginInfoTab info)
        {
            Type type = Assembly.LoadFrom(assemblyFile).GetExportedTypes()
                .First(t => typeof(IPluginInstanceTab).IsAssignableFrom(t) && !t.IsAbstract);
            return (IPluginInstanceTab)Activator.CreateInstance(type, info);
        }
    }

    public class SpotterHost : IPluginHost
    {
        private readonly HostViewContainer _views = new HostViewContainer();

        public IControlService ControlService { get; } = new HostControlService();

        public ILanguageService Language { get; } = new HostLanguage();

        public IViewContainerFactory ViewContainerFactory
        {
            get { return _views; }
        }

        public IPerformanceMonitor PerformanceMonitor
        {
            get { return null; }
        }

        public IProductService ProductService
        {
            get { return null; }
        }

        public IViewHost ViewHost
        {
            get { return null; }
        }

        /// <summary>
        /// The host's licence of the plug-in's product: this stand-in holds none.
        /// </summary>
        public bool IsLicenseValid
        {
            get { return false; }
        }

        public IApplicationLogger GetLogger(Type type)
        {
            return Briberio.Common.Utils.ErrorHandler.Logger.GetLogger(type);
        }

        /// <summary>
        /// Does the host's part for one tab plug-in: creates it from its assembly with the user's profile of the
        /// given cameras and the given settings (by name), initializes it, tells it the licence state, and
        /// cleans it up.
        /// </summary>
        public void RunTab(string pluginFile, IEnumerable<IDeviceCamera> cameras, IDictionary<string, object> settings)
        {
            var info = new HostPluginInfo(this, System.IO.Path.GetFileNameWithoutExtension(pluginFile),
                new HostProfile(cameras), new HostSettings(settings));
            IPluginInstanceTab tab = PluginFactory.CreateTab(pluginFile, info);
            try
            {
                var streams = new HostStreams();
                tab.Initialize(streams, streams, IsLicenseValid);
                tab.SetLicenseState(IsLicenseValid);
            }
            finally
            {
                tab.Cleanup();
                (tab as IDisposable)?.Dispose();
            }
        }
    }
}
