using System.Xml;
using TeltaTro.Wmts;

namespace TeltaTro.TileServer
{
    /// <summary>
    /// Quadkey tile server on virtualearth.net. Besides {QUADKEY} its Url may hold {SUBDOMAIN}
    /// (the last quadkey digit, spreading requests over the server's hosts), {CULTURE} (the
    /// Locale, en-US by default) and {KEY} (the tile server settings' key).
    /// </summary>
    internal class BingTileServerInfo : QuadKeyTileServerInfo
    {
        public BingTileServerInfo()
        {
        }

        public BingTileServerInfo(string cachename, string url)
            : base(cachename)
        {
            TileServerUrl = url;
        }

        public BingTileServerInfo(string xmlFile, XmlDocument xmlDoc, string cachename)
            : base(xmlFile, xmlDoc, cachename)
        {
        }

        protected override string TypeName
        {
            get { return _typeBing; }
        }

        /// <summary>
        /// True when the url is on virtualearth.net.
        /// </summary>
        public static bool IsBing(string url)
        {
            return url != null && url.ToLower().Contains("virtualearth.net");
        }

        public override string GetUrl(int level, int column, int row)
        {
            string url = base.GetUrl(level, column, row);
            string quadKey = GetBaseFilename();
            url = WmtsClientUtilities.UpdateTemplateParameter(url, "SUBDOMAIN", quadKey.Length > 0 ? quadKey.Substring(quadKey.Length - 1) : "0");
            url = WmtsClientUtilities.UpdateTemplateParameter(url, "CULTURE", Locale ?? "en-US");
            return WmtsClientUtilities.UpdateTemplateParameter(url, "KEY", TileServerManager.TileServerSetting.Key);
        }
    }
}
