using TeltaTro.Wmts.Client;
using DRect = TeltaTro.Geometry.DRect;
using Controllers = TeltaTro.TileServer.Controllers;

namespace TeltaTro.TileServer
{
    /// <summary>
    /// A quick hook for stuff we might want to do for all TileServerInfo's
    /// and friends down the road. For example, we could singlton a dictionary.
    /// </summary>
    internal sealed class TileServerManager
    {
        /// <summary>
        /// Created lazily on first access and shared by all tile server info objects.
        /// </summary>
        private static TileServerSettings _tsSettings;

        static TileServerManager()
        {
        }

        public static TileServerSettings TileServerSetting
        {
            get
            {
                // The lazy creation is not locked, so two threads can each build a settings object
                // on first use.
                if (_tsSettings == null)
                    _tsSettings = new TileServerSettings();
                return _tsSettings;
            }
        }
    }
}
