using System.Text;
using System.Xml;
using TeltaTro.Wmts;

namespace TeltaTro.TileServer
{
    /// <summary>
    /// Tile server whose tiles are addressed by a quadkey: one digit per level, each digit
    /// (0 to 3) naming the quadrant of the tile below the one before. The Url holds the
    /// placeholder {QUADKEY}.
    /// </summary>
    internal class QuadKeyTileServerInfo : TileServerInfo
    {
        private string _baseFilename;

        public QuadKeyTileServerInfo()
        {
            TileServerType = TypeName;
        }

        public QuadKeyTileServerInfo(string cachename)
            : base(cachename)
        {
            TileServerType = TypeName;
        }

        public QuadKeyTileServerInfo(string xmlFile, XmlDocument xmlDoc, string cachename)
            : base(xmlFile, xmlDoc, cachename)
        {
        }

        /// <summary>
        /// The Type written for a new tile server of this class.
        /// </summary>
        protected virtual string TypeName
        {
            get { return _typeQuadkey; }
        }

        /// <summary>
        /// The quadkey of a tile, e.g. level 3, column 3, row 5 gives "213".
        /// </summary>
        public static string GetQuadKey(int level, int column, int row)
        {
            StringBuilder quadKey = new StringBuilder();
            for (int i = level; i > 0; i--)
            {
                int mask = 1 << (i - 1);
                int digit = 0;
                if ((column & mask) != 0)
                    digit += 1;
                if ((row & mask) != 0)
                    digit += 2;
                quadKey.Append((char)('0' + digit));
            }
            return quadKey.ToString();
        }

        public override string GetUrl(int level, int column, int row)
        {
            _baseFilename = GetQuadKey(level, column, row);
            return WmtsClientUtilities.UpdateTemplateParameter(TileServerUrl, "QUADKEY", _baseFilename);
        }

        public override string GetBaseFilename()
        {
            return _baseFilename;
        }
    }
}
