using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Reflection;

namespace TeltaTro.MelsaNex.MiGeocode
{
    /// <summary>
    /// A geocoding service client. Plug-ins export it with the metadata "Service" (the service's
    /// display name).
    /// </summary>
    public interface IGeocodeClient
    {
        /// <summary>Path of the geocode request, relative to the server address.</summary>
        string RequestedUri { get; }

        /// <summary>Path of the capabilities request, relative to the server address.</summary>
        string RequestedCapability { get; }

        /// <summary>Geocodes a batch of addresses: every candidate of every address.</summary>
        IEnumerable<IGeocodeResponse> Geocode(ServerInfo serverInfo, IGeocodeRequest[] requests, GeocodeConstriants constraints);

        /// <summary>The countries the service geocodes in.</summary>
        IEnumerable<ICapability> GetCapabilities(ServerInfo serverInfo, out string responseCode, ref Dictionary<int, bool> countryInfo);
    }

    /// <summary>
    /// The metadata a geocode client export carries.
    /// </summary>
    public interface IGeocodeClientMetadata
    {
        string Service { get; }
    }

    /// <summary>
    /// Base of the geocode clients: a client names the paths of its service's geocode and
    /// capabilities requests under the server address.
    /// </summary>
    public abstract partial class GeocodeClient : IGeocodeClient
    {
        public abstract string RequestedUri { get; }

        public abstract string RequestedCapability { get; }
    }

    /// <summary>
    /// Finds the geocode client exported for a service, among the assemblies beside this one.
    /// </summary>
    public static class ManagedGeocodeClientFactory
    {
        public static IGeocodeClient GetClient(string service)
        {
            return Exports()
                .Where(export => string.Equals(export.Metadata.Service?.Trim(), service?.Trim(), StringComparison.OrdinalIgnoreCase))
                .Select(export => export.Value)
                .FirstOrDefault();
        }

        /// <summary>
        /// The service name that the client class of the given name is exported under (null when
        /// none is).
        /// </summary>
        public static string GetServiceName(string clientTypeName)
        {
            return Exports().FirstOrDefault(export => export.Value.GetType().Name == clientTypeName)?.Metadata.Service;
        }

        /// <summary>
        /// The client exports of the assemblies in this assembly's folder; an assembly whose types
        /// cannot be loaded here holds no client and is passed over.
        /// </summary>
        private static IEnumerable<Lazy<IGeocodeClient, IGeocodeClientMetadata>> Exports()
        {
            var folder = Path.GetDirectoryName(new Uri(typeof(ManagedGeocodeClientFactory).Assembly.CodeBase).LocalPath);
            var catalog = new AggregateCatalog();
            foreach (var file in Directory.GetFiles(folder, "*.dll"))
            {
                try
                {
                    var assemblyCatalog = new AssemblyCatalog(file);
                    assemblyCatalog.Parts.ToList();
                    catalog.Catalogs.Add(assemblyCatalog);
                }
                catch (Exception e) when (e is ReflectionTypeLoadException || e is BadImageFormatException || e is FileLoadException || e is TypeLoadException)
                {
                }
            }
            var container = new CompositionContainer(catalog);
            return container.GetExports<IGeocodeClient, IGeocodeClientMetadata>();
        }
    }
}
