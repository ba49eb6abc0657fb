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
    public abstract class GeocodeClient : IGeocodeClient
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
