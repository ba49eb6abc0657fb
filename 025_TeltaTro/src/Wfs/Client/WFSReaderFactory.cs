using System;
using System.Collections.Generic;
using System.Text;
using TeltaTro.Engine;
namespace TeltaTro.Wfs.Client
{
    /// <summary>
    /// Public class that exposes static methods to retreieve WFSReader
    /// </summary>
    public sealed class WfsReaderFactory
    {
        /// <summary>
        /// Used when no reader is registered for a server and version; GetWfsReader itself returns
        /// null in that case rather than this type.
        /// </summary>
        private static Type DEFAULT_READER =typeof(WfsReader);
        /// <summary>
        /// Keyed by the pair of url and version, compared by value, so the same url can map to
        /// different readers for different versions. The dictionary is shared by all callers with
        /// no locking.
        /// </summary>
        private static Dictionary<Tuple<string, string>, Type> _Readers = new Dictionary<Tuple<string, string>, Type>();

        private WfsReaderFactory()
        {
        }

        /// <summary>
        /// Registers particulare WFSReader for a particular url
        /// </summary>
        /// <param name="url">Url of WFS server.</param>
        /// <param name="wfsVersion">WFS version.</param>
        /// <param name="wfsReaderType">Type of the Reader to be registered.</param>
        public static void RegisterHandler(string url, string wfsVersion, Type wfsReaderType)
        {
            // Indexer assignment replaces any reader already registered for the same url and
            // version instead of throwing.
            _Readers[Tuple.Create(url,wfsVersion)] = wfsReaderType;
        }

        /// <summary>
        /// Unregisters reader for a particular url
        /// </summary>
        /// <param name="url">Url of WFS server.</param>
        /// <param name="wfsVersion">WFS version.</param>
        public static void UnregisterHandler(string url, string wfsVersion)
        {
            // Removing a pair that was never registered is a no-op.
            _Readers.Remove(Tuple.Create(url, wfsVersion));
        }
        /// <summary>
        /// Retrives WFSReaders for a particulare server url
        /// </summary>
        /// <param name="url">Url of WFS server.</param>
        /// <param name="wfsVersion">WFS version.</param>
        public static Type GetWfsReader(string url, string wfsVersion)
        {
            // Only url is checked; a null version is a valid key and matches only a registration
            // made with a null version.
            if (url == null)
                throw new ArgumentNullException("url", Session.Current.Resources.GetString("ArgumentNullException", "url"));

            if (_Readers.ContainsKey(Tuple.Create(url,wfsVersion)))
                return _Readers[Tuple.Create(url, wfsVersion)];

            // Null means no custom reader is registered, and the caller must choose a default.
            return null;
        }
    }
}
