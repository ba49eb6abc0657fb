using System.Globalization;
using System.Xml;
using TeltaTro.Wmts;

namespace TeltaTro.TileServer
{
    /// <summary>
    /// Tile server whose tiles are addressed by zoom level, row and column. The Url holds the
    /// placeholders {LEVEL}, {ROW} and {COL} (any case), which GetUrl fills in.
    /// </summary>
    internal class LevelRowColumnTileServerInfo : TileServerInfo
    {
        private string _baseFilename;

        public LevelRowColumnTileServerInfo()
        {
            TileServerType = TypeName;
        }

        public LevelRowColumnTileServerInfo(string cachename)
            : base(cachename)
        {
            TileServerType = TypeName;
        }

        public LevelRowColumnTileServerInfo(string xmlFile, XmlDocument xmlDoc, string cachename)
            : base(xmlFile, xmlDoc, cachename)
        {
        }

        /// <summary>
        /// The Type written for a new tile server of this class.
        /// </summary>
        protected virtual string TypeName
        {
            get { return _typeLrc; }
        }

        public override string GetUrl(int level, int column, int row)
        {
            SetBaseFilename(level, column, row);
            string url = TileServerUrl;
            url = WmtsClientUtilities.UpdateTemplateParameter(url, "LEVEL", GetLevelForUrl(level).ToString(CultureInfo.InvariantCulture));
            url = WmtsClientUtilities.UpdateTemplateParameter(url, "ROW", GetRowForUrl(row, level).ToString(CultureInfo.InvariantCulture));
            url = WmtsClientUtilities.UpdateTemplateParameter(url, "COL", GetColumnForUrl(column).ToString(CultureInfo.InvariantCulture));
            return url;
        }

        public override string GetBaseFilename()
        {
            return _baseFilename;
        }

        /// <summary>
        /// Names the cache file of the tile last asked for, e.g. level 3, column 5, row 2 gives "3_2_5".
        /// </summary>
        protected void SetBaseFilename(int level, int column, int row)
        {
            _baseFilename = string.Format(CultureInfo.InvariantCulture, "{0}_{1}_{2}", level, row, column);
        }
    }
}
