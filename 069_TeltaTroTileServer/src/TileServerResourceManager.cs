/*
 * Looks up tile server error strings by key from embedded resources, through one shared
 * ResourceManager that the static constructor creates before GetString can run.
 */
using System.Reflection;
using System.Drawing.Imaging;
using System.Resources;
using System.Globalization;

namespace TeltaTro.TileServer
{
    /// <summary>
    /// Provides access to the tile server error string resources.
    /// </summary>
    internal sealed class TileServerResourceManager
    {
        private static ResourceManager _rm;

        private TileServerResourceManager()
        {
        }

        static TileServerResourceManager()
        {
            _rm = new ResourceManager("TeltaTro.TileServer.Resources.TileServerErrorStrings", Assembly.GetExecutingAssembly());
        }
        public static string GetString(string key)
        {
            // The text follows the calling thread's current culture, so the same key can give
            // different text on different threads.
            return _rm.GetString(key, CultureInfo.CurrentCulture);
        }
    }
}
