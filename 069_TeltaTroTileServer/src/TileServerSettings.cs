using System;
using System.Collections.Generic;
using System.IO;
using TeltaTro.TileServer;

namespace TeltaTro.TileServer
{
    /// <summary>
    /// The tile server settings the engine session hands on: the authorization key, the HTTP
    /// timeouts in seconds and the session whose temporary tile files are cleaned up.
    /// </summary>
    public abstract class TSSettings
    {
        private readonly HashSet<object> _cleanedSessions = new HashSet<object>();

        /// <summary>
        /// The session that uses the tile servers.
        /// </summary>
        public object Session { get; set; }

        /// <summary>
        /// Authorization key.
        /// </summary>
        public string Key { get; set; } = "";

        /// <summary>
        /// Maximum HTTP read time in seconds.
        /// </summary>
        public int ReadTimeout { get; set; } = 60;

        /// <summary>
        /// Maximum time in seconds to process a request.
        /// </summary>
        public int RequestTimeout { get; set; } = 60;

        /// <summary>
        /// The folder under which the tile caches are kept.
        /// </summary>
        public string TempDirectory
        {
            get
            {
                string dir = Path.Combine(Path.GetTempPath(), "TeltaTro.TileServer");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        /// <summary>
        /// Deletes the cached tiles once per session object; later calls for the same session do nothing.
        /// </summary>
        public void CleanUpTempDirectory(object sessionObject)
        {
            lock (_cleanedSessions)
            {
                if (sessionObject != null && !_cleanedSessions.Add(sessionObject))
                    return;
            }
            foreach (string dir in Directory.GetDirectories(TempDirectory))
            {
                try { Directory.Delete(dir, true); }
                catch (IOException) { }
                catch (UnauthorizedAccessException) { }
            }
        }
    }

    /// <summary>
    /// Raises the tile server events the engine session forwards to its own listeners.
    /// </summary>
    internal sealed class TileServerEvents
    {
        public static TileServerEvents Instance { get; } = new TileServerEvents();

        private TileServerEvents() { }

        /// <summary>
        /// Raised when a tile download exceeds its timeout.
        /// </summary>
        public event DownloadTimeoutEventHandler TileDownLoadTimeout;
    }

    /// <summary>
    /// The tile whose download timed out and the table that asked for it.
    /// </summary>
    public class DownloadTimeoutEventArgs : EventArgs
    {
        public DownloadTimeoutEventArgs(string tileUrl, string tabFileName)
        {
            TileURL = tileUrl;
            TabFileName = tabFileName;
        }

        public string TileURL { get; }

        public string TabFileName { get; }
    }
}

namespace TeltaTro.Wmts.Client
{
    /// <summary>
    /// The settings shared by every tile server info object: the engine's settings plus the
    /// tile servers already loaded by name.
    /// </summary>
    internal sealed class TileServerSettings : TSSettings
    {
        /// <summary>
        /// Tile server info objects kept by a name that is not an .xml file path.
        /// </summary>
        public Dictionary<string, ITileServerInfo> TSInfoDictionary { get; } = new Dictionary<string, ITileServerInfo>();

        /// <summary>
        /// Throws NotSupportedException for a type that is not a tile server info.
        /// </summary>
        public void DetermineIfSupported(Type type)
        {
            if (!typeof(ITileServerInfo).IsAssignableFrom(type))
                throw new NotSupportedException(type.FullName);
        }
    }
}
