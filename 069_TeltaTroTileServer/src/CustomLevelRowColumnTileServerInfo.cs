using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using TeltaTro.Geometry;

namespace TeltaTro.TileServer
{
    /// <summary>
    /// Level/row/column tile server on its own grid: each level has a resolution (map units per
    /// pixel) and a tile origin, read from Resolutions/Resolution and TileOrigins/TileOrigin
    /// (Level, X and Y attributes). The extents give the number of rows at each level.
    /// </summary>
    internal class CustomLevelRowColumnTileServerInfo : LevelRowColumnTileServerInfo, ICustomTileServerInfo
    {
        private readonly DRect _extents;
        private List<double> _customResolutions;
        private List<Tuple<double, double>> _customTileOrigins;

        public CustomLevelRowColumnTileServerInfo(string cachename, DRect extents)
            : base(cachename)
        {
            _extents = extents;
            _customResolutions = new List<double>();
            _customTileOrigins = new List<Tuple<double, double>>();
        }

        public CustomLevelRowColumnTileServerInfo(string xmlFile, XmlDocument xmlDoc, string cachename, DRect extents)
            : base(xmlFile, xmlDoc, cachename)
        {
            _extents = extents;
        }

        protected override string TypeName
        {
            get { return _typeCustLrc; }
        }

        /// <summary>
        /// The resolution (meters per pixel) of each zoom level, in level order.
        /// </summary>
        public List<double> CustomResolutions
        {
            get
            {
                if (_root == null)
                    return _customResolutions;
                return ReadLevels(_tagResolutions)
                    .Select(node => double.Parse(node.InnerText, CultureInfo.InvariantCulture)).ToList();
            }
            set
            {
                if (_root == null)
                {
                    _customResolutions = value;
                    return;
                }
                XmlElement parent = ResetList(_tagResolutions);
                for (int level = 0; level < value.Count; level++)
                {
                    XmlElement el = _xmlDoc.CreateElement(_tagResolutions.Split('/')[1]);
                    el.SetAttribute(_attrLevel, level.ToString(CultureInfo.InvariantCulture));
                    el.InnerText = value[level].ToString("R", CultureInfo.InvariantCulture);
                    parent.AppendChild(el);
                }
            }
        }

        /// <summary>
        /// The origin (x, y) of the tiles of each zoom level, in level order.
        /// </summary>
        public List<Tuple<double, double>> CustomTileOrigins
        {
            get
            {
                if (_root == null)
                    return _customTileOrigins;
                return ReadLevels(_tagTileOrigins)
                    .Select(node => Tuple.Create(double.Parse(node.GetAttribute(_attrX), CultureInfo.InvariantCulture),
                                                 double.Parse(node.GetAttribute(_attrY), CultureInfo.InvariantCulture))).ToList();
            }
            set
            {
                if (_root == null)
                {
                    _customTileOrigins = value;
                    return;
                }
                XmlElement parent = ResetList(_tagTileOrigins);
                for (int level = 0; level < value.Count; level++)
                {
                    XmlElement el = _xmlDoc.CreateElement(_tagTileOrigin);
                    el.SetAttribute(_attrLevel, level.ToString(CultureInfo.InvariantCulture));
                    el.SetAttribute(_attrX, value[level].Item1.ToString("R", CultureInfo.InvariantCulture));
                    el.SetAttribute(_attrY, value[level].Item2.ToString("R", CultureInfo.InvariantCulture));
                    parent.AppendChild(el);
                }
            }
        }

        /// <summary>
        /// With a "sw" origin rows are counted up from the bottom of the extents, whose height in
        /// tiles depends on the level's resolution.
        /// </summary>
        public override int GetRowForUrl(int row, int level)
        {
            if (Origin.ToUpper() != "SW")
                return row + StartTileNum;
            double tileHeight = CustomResolutions[level] * TileSize.Height;
            int rows = (int)Math.Ceiling((_extents.y2 - _extents.y1) / tileHeight);
            return rows - row - 1 + StartTileNum;
        }

        private IEnumerable<XmlElement> ReadLevels(string path)
        {
            return _root.SelectNodes(path).Cast<XmlElement>()
                .OrderBy(node => int.Parse(node.GetAttribute(_attrLevel), CultureInfo.InvariantCulture));
        }

        private XmlElement ResetList(string path)
        {
            XmlElement parent = GetElement(_root, path.Split('/')[0]);
            parent.RemoveAll();
            return parent;
        }
    }
}
