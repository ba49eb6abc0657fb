using System.Xml;

namespace TeltaTro.TileServer
{
    /// <summary>
    /// Level/row/column tile server of the cyberjapan type.
    /// </summary>
    internal class LevelRowColumnJapaneseTileServerInfo : LevelRowColumnTileServerInfo
    {
        public LevelRowColumnJapaneseTileServerInfo()
        {
        }

        public LevelRowColumnJapaneseTileServerInfo(string cachename)
            : base(cachename)
        {
        }

        public LevelRowColumnJapaneseTileServerInfo(string xmlFile, XmlDocument xmlDoc, string cachename)
            : base(xmlFile, xmlDoc, cachename)
        {
        }

        protected override string TypeName
        {
            get { return _typeLrcJapanese; }
        }
    }
}
