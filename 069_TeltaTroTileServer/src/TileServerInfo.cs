using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.IO;
using TeltaTro.Wmts.Client;
using Size = System.Drawing.Size;
using DRect = TeltaTro.Geometry.DRect;
using Controllers = TeltaTro.TileServer.Controllers;

namespace TeltaTro.TileServer
{
    /// <summary>
    ///  Implements the ITileServerInfo interface.
    ///  Defines instance variables and properties which are common to
    ///  all tile server objects.
    /// </summary>
    internal abstract class TileServerInfo : ITileServerInfo
    {
        #region instance variables and constants

        #region public constants
        /// <summary>
        /// The TileServerInfo tag for XML
        /// </summary>
        public const string _tagTileserverinfo = "TileServerInfo";
        /// <summary>
        /// The Url tag for XML
        /// </summary>
        public const string _tagUrl = "Url";
        /// <summary>
        /// The timeout XML tag name
        /// </summary>
        protected const string _tagTimeouts = "Timeouts";
        /// <summary>
        /// The TileDefinition tag for XMl
        /// </summary>
        protected const string _tagTiledefinition = "TileDefinition";
        /// <summary>
        /// The MinLevel tag for XML
        /// </summary>
        protected const string _tagMinlevel = "MinLevel";
        /// <summary>
        /// The MaxLevel tag for XML
        /// </summary>
        public const string _tagMaxlevel = "MaxLevel";
        /// <summary>
        /// The StartTileNum tag for XML
        /// </summary>
        protected const string _tagStarttilenum = "StartTileNum";
        /// <summary>
        /// The TileSize tag for XML
        /// </summary>
        protected const string _tagTilesize = "TileSize";
        /// <summary>
        /// The Locale tag for XML
        /// </summary>
        protected const string _tagLocale = "Locale";
        /// <summary>
        /// The AttributionText tag for XML
        /// </summary>
        protected const string _tagAttributiontext = "AttributionText";
        /// <summary>
        /// The Origin tag for XML
        /// </summary>
        protected const string _tagOrigin = "Origin";
        /// <summary>
        /// The IgnoreExceptions tag for XML
        /// </summary>
        protected const string _tagIgnoreExceptions = "IgnoreExceptions";
        /// <summary>
        /// The TestTile tag for XML
        /// </summary>
        protected const string _tagTestTile = "TestTile";
        /// <summary>
        /// The Level tag for XML
        /// </summary>
        protected const string _tagLevel = "Level";
        /// <summary>
        /// The Row tag for the XML
        /// </summary>
        protected const string _tagRow = "Row";
        /// <summary>
        /// The Column tag for XML
        /// </summary>
        protected const string _tagColumn = "Column";
        /// <summary>
        /// The testLevel tag for XML
        /// </summary>
        protected const string _tagTestLevel = "TestTile/Level";
        /// <summary>
        /// The testRow tag for XML
        /// </summary>
        protected const string _tagTestRow = "TestTile/Row";
        /// <summary>
        /// The testColumn tag for XML
        /// </summary>
        protected const string _tagTestColumn = "TestTile/Column";
        /// <summary>
        /// The tag for retrieving level range
        /// </summary>
        protected const string _tagResolutions = "Resolutions/Resolution";
        /// <summary>
        /// The tag that indicates the originating point of a tile 
        /// Origin - nw or sw-- default nw
        /// </summary>
        protected const string _tagTileOrigins = "TileOrigins/TileOrigin";
        /// <summary>
        /// The TileOrigin XML tag name
        /// </summary>
        protected const string _tagTileOrigin = "TileOrigin";
        /// <summary>
        /// The tag that indicates the tile size pixels desired by the upstream content provider
        /// </summary>
        protected const string _tagTileSizes = "TileSizes/TileSize";
        #endregion

        #region protected strings/constants
        /// <summary>
        /// The Type attribute for XML
        /// </summary>
        protected const string _attrType = "Type";
        /// <summary>
        /// The Height attribute for XML
        /// </summary>
        public const string _attrHeight = "Height";
        /// <summary>
        /// The Width attribute for XML
        /// </summary>
        protected const string _attrWidth = "Width";
        /// <summary>
        /// The RequestTimeout attribute for XML
        /// </summary>
        protected const string _attrRequesttimeout = "RequestTimeout";
        /// <summary>
        /// The ReadTimeout attribute for XML
        /// </summary>
        protected const string _attrReadtimeout = "ReadTimeout";
        /// <summary>
        /// The Font attribute for XML
        /// </summary>
        protected const string _attrAttributionfont = "Font";
        /// <summary>
        /// The Level attribute for XML
        /// </summary>
        protected const string _attrLevel = "Level";
        /// <summary>
        /// The X attribute for XML
        /// </summary>
        protected const string _attrX = "X";
        /// <summary>
        /// The Y attribute for XML
        /// </summary>
        protected const string _attrY = "Y";
        /// <summary>
        /// The default minimum level for a tile server
        /// </summary>
        protected const int _defaultMinLevel = 1;
        /// <summary>
        /// The default starting tile number for requests from the tile server
        /// </summary>
        protected const int _defaultStarttilenum = 0;
        ///<summary>
        ///  The default origin.  The tile number (0, 0) should be in the upper 
        ///  left corner of the image.
        /// <para>NW North West - tile numbering in top left</para>
        ///  <para>SW South West - tile numbering in bottom left</para>
        ///</summary>
        protected const string _defaultOrigin = "nw";
        /// <summary>
        /// Tile type for BingMaps
        /// </summary>
        protected const string _typeBing = "bing";
        /// <summary>
        /// Tile type for QuadKey Version
        /// </summary>
        protected const string _typeQuadkey = "quadkey";
        /// <summary>
        /// Tile type for Level Row Column Version
        /// </summary>
        protected const string _typeLrc = "levelrowcolumn";
        /// <summary>
        /// Tile type for Wmts
        /// </summary>
        public const string _typeWmts = "wmts";
        /// <summary>
        /// CoordSys Element name
        /// </summary>
        public const string _CoordSys = "CoordSys";

        // LevelColumnRow tile sets
        /// <summary>
        /// Tile type for Level Row Column CyberJapan Tiles
        /// </summary>
        protected const string _typeLrcJapanese = "cyberjapan";
        /// <summary>
        /// Tile type for Level Row Column Custom Tiles.
        /// </summary>
        protected const string _typeCustLrc = "customlevelrowcolumn";
        #endregion

        #region private constants
        /// <summary>
        /// The TileServer schema filename
        /// </summary>
        private const string _tileServerSchemaFilename = "tileserverschema.xsd";
        /// <summary>
        /// The Wmts schema filename
        /// </summary>
        private const string _wmtsSchemaFilename = "WmtsServerSchema.xsd";
        /// <summary>
        /// The Query tile server schema filename
        /// </summary>
        private const string _customTileServerSchemaFilename = "CustomTileServerSchema.xsd";
        #endregion

        #region protected variables
        /// <summary>
        /// The root of the XML document
        /// </summary>
        protected XmlElement _root;
        /// <summary>
        /// The extension for the cached tile files
        /// </summary>
        protected string _sTileFileExtension;
        /// <summary>
        /// The base name for the cached tiles
        /// </summary>
        protected string _sCacheName;
        /// <summary>
        /// Parameter for tile server 
        /// </summary>
        public Dictionary<string, string> _tileServerParams;
        /// <summary>
        /// The owner window handle of the current application
        /// </summary>
        internal static IntPtr _applicationHwnd;
        #endregion

        #region private variables
        /// <summary>
        /// The XML document any attributes are contained in
        /// </summary>
        protected XmlDocument _xmlDoc;
        /// <summary>
        /// The local file containing the XML document.
        /// </summary>
        protected string _xmlFile;
        #endregion
        #endregion

        #region public methods

        /// <summary>
        ///     Defines a method signature which inheriting classes implement to
        ///     return the URL for the given tile.
        /// </summary>
        /// <param name="level">The level (zoom level) of the tile to lookup </param>
        /// <param name="column">The column of the tile to lookup </param>
        /// <param name="row">The row of the tile to lookup</param>
        /// <returns>  a string that contains the URL for the tile </returns>
        public abstract string GetUrl(int level, int column, int row);

        /// <summary>
        /// Defines a method signature which inheriting classes implement to retrieve
        /// the base filename for the cached tiles. This name is likely dependent on other
        /// parameters used on the request for the tile from the tileserver. For tile servers that 
        /// request different types of tiles from the server, this will result in tiles with similar levels
        /// and columns and rows having the same filenames if the base filename is the same.
        /// 
        /// In most cases, the filename's extension will be determined by the tile server itself.
        /// </summary>
        /// <returns></returns>
        public abstract string GetBaseFilename();

        #region IBasicTileServerInfo Interface
        /// <summary>
        /// Gets the Attribution string for a particular level and tile. This function is defined to
        /// to provide a function which can work with attribution generator technology introduced
        /// in MapX 6.5. If the tile server uses the current form of the attribution, setting the 
        /// attributesByTileInfo are ignored.
        /// </summary>
        /// <param name="level">The level for the attribution string</param>
        /// <param name="mbr">The mbr of the tiles currently displayed in the map.  For sync purposes, later calls can 
        /// supersede previous calls with different mbr</param>
        /// <returns>a string containing the attribution text for the given level and range of tiles</returns>
        public virtual string GetAttributionText(int level, DRect mbr)
        {
            return AttributionText;
        }

        /// <summary>
        /// Sets the Attribution string for a single level or a range of levels between minLevel and 
        /// maxLevel. If the tile server uses the current form of the attribution, setting the range of levels
        /// are ignored.
        /// </summary>
        /// <param name="text">The string containing the attribution for a level or range of levels</param>
        /// <param name="minLevel">The minimum level in the range</param>
        /// <param name="maxLevel">The maximum level in the range</param>
        /// <param name="mbr">The mbr of the tiles currently displayed in the map.  For sync/caching purposes, later calls can 
        /// supercede previous calls with different mbrs.</param>
        /// <returns>
        /// 	<c>true</c> if attribution string successfully saved else<c>false</c>
        /// </returns>
        public virtual bool SetAttributionText(string text, int minLevel, int maxLevel, DRect mbr)
        {
            AttributionText = text;
            return true;
        }

        /// <summary>
        /// The attribution copy-right text legally needed when displaying imagery from a 
        /// certain tile server
        /// </summary>
        public virtual string AttributionText
        {
            get
            {
                // A configuration loaded from XML keeps every value in the document; only
                // instances built without a file fall back to the parameter dictionary.
                if (_root != null)
                    return GetElementValue(_root, _tagAttributiontext, true);
                // Missing attribution is allowed here, so null is returned rather than an
                // exception.
                return GetElementFromParams(_tagAttributiontext, true);
            }
            set
            {
                if (_root != null)
                    SetElementValue(_root, _tagAttributiontext, value);
                else
                    _tileServerParams[_tagAttributiontext] = value;
            }
        }

        /// <summary>
        /// The font used by the TileServer when displaying the attribution string
        /// The font name/size should be formatted like "FontName, FontSize" with 
        /// the "," separating the two items.
        /// </summary>
        public virtual string AttributionFont
        {
            get
            {
                // The font is stored as an attribute on the AttributionText element, not as an
                // element of its own.
                if (_root != null)
                    return GetAttributeValue(_root, _tagAttributiontext, _attrAttributionfont, true);
                // Without a document the font is keyed by the attribute name "Font" in the
                // dictionary.
                return GetElementFromParams(_attrAttributionfont, true);
            }
            set
            {
                if (_root != null)
                    SetAttributeValue(_root, _tagAttributiontext, _attrAttributionfont, value);
                else
                    _tileServerParams[_attrAttributionfont] = value;
            }
        }

        /// <summary>
        /// The url for a particular type of ITileServerInfo object.  This url may get used by a stream layer
        /// to fetch the tiles.
        /// </summary>
        public virtual string TileServerUrl
        {
            get
            {
                // The Url element is required; an empty or absent value throws
                // TileServerLoadException.
                if (_root != null)
                    return GetElementValue(_root, _tagUrl, false);
                return GetElementFromParams(_tagUrl, false);
            }
            set
            {
                if (_root != null)
                    SetElementValue(_root, _tagUrl, value);
                else
                    _tileServerParams[_tagUrl] = value;
            }
        }

        /// <summary>
        /// The application directory
        /// This may change depending on the type of Application is running, that is either ASP.NET or Winform.
        /// </summary>
        internal static string ApplicationDirectory
        {
            get
            {
                string sAppFolder = null;
                string bCPAppFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles);
                // The versioned folder under Common Program Files is checked first, ahead of the
                // application base directory.
                bCPAppFolder = Path.Combine(bCPAppFolder, String.Format("TeltaTro\\MapXtreme\\{0}.{1}.{2}", "19", "0", "27"));
                string sCPAppFolderFilePath = string.Format(@"{0}\{1}", bCPAppFolder, _tileServerSchemaFilename);
                // Presence of the tile server schema file decides which folder counts as the
                // application directory.
                if (System.IO.File.Exists(sCPAppFolderFilePath))
                    sAppFolder = bCPAppFolder;
                else
                {
                    string sCurrFolderPathFilePath = string.Format(@"{0}\{1}", AppDomain.CurrentDomain.BaseDirectory, _tileServerSchemaFilename);                    
                    if (System.IO.File.Exists(sCurrFolderPathFilePath))
                        sAppFolder = AppDomain.CurrentDomain.BaseDirectory;
                }

                // A trailing backslash is added so schema file names can be appended directly;
                // null is returned when neither folder holds the schema.
                if (sAppFolder != null && !sAppFolder.EndsWith(@"\"))                
                    sAppFolder += @"\";                                
                return sAppFolder;
            }
        }

        /// <summary>
        /// The type of tile server the object is configured to use.
        /// The Type must be one of the following values:
        /// bing, quadkey, levelRowColumn, cyberjapan, wmts, customLevelRowColumn
        /// The value is not case sensitive.
        /// </summary>
        public virtual string TileServerType
        {
            get
            {
                // The type is an attribute on the root TileServerInfo element itself, which is why
                // GetAttributeValue compares the root name with the tag.
                if (_root != null)
                    return GetAttributeValue(_root, _tagTileserverinfo, _attrType, false);
                return GetElementFromParams(_tagTileserverinfo, false);
            }
            set
            {
                if (_root != null)
                    SetAttributeValue(_root, _tagTileserverinfo, _attrType, value);
                else
                    _tileServerParams[_tagTileserverinfo] = value;
            }
        }

        /// <summary>
        /// The name of the cache directory to store the tiles in.  This is a pure name, not
        /// a full path so it should not include any "\\" characters as part of the name.  When running
        /// this code in a web environment, this name will be appended onto a directory path
        /// specified by the dev in the web.config file.  In a desktop environment, this directory
        /// name will be appended to TempDir under the application settings.
        /// <para>
        /// There shouldn't be any reason to expose this through the tileserverinfo.xml
        /// file.
        /// </para>
        /// </summary>
        public virtual string CacheName
        {
            get { return _sCacheName; }
            set { _sCacheName = value; }
        }

        /// <summary>
        /// The default request timeout value is set in the tileserver configuration.
        /// </summary>
        public virtual int DefaultRequestTimeout
        {
            // Read on every access from the shared settings, so a change to those settings shows
            // up here at once.
            get { return TileServerManager.TileServerSetting.RequestTimeout; }
        }

        /// <summary>
        /// The length of time the WebResponse object waits on the request to complete before throwing
        /// an exception.  This value can be overridden in xml using the Timeouts optional tag.
        /// </summary>
        public virtual int RequestTimeout
        {
            get
            {
                string sReqTimeout = null;

                if (_root != null)
                    sReqTimeout = GetAttributeValue(_root, _tagTimeouts, _attrRequesttimeout, true);
                else if (_tileServerParams.ContainsKey(_attrRequesttimeout))
                    sReqTimeout = GetElementFromParams(_attrRequesttimeout, true);
                
                // int.Parse throws on a non-numeric attribute; only an absent value falls back to
                // the default.
                return sReqTimeout == null ? DefaultRequestTimeout : int.Parse(sReqTimeout);
            }
            set
            {
                if (_root != null)
                {
                    // Storing the default removes the attribute, so a saved file only carries
                    // timeouts that differ from the configured defaults.
                    if (value == DefaultRequestTimeout)
                        RemoveAttributeValue(_root, _tagTimeouts, _attrRequesttimeout);
                    else
                        SetAttributeValue(_root, _tagTimeouts, _attrRequesttimeout, value.ToString());
                }
                else
                {
                    // Without a document, zero or negative values are replaced by the default
                    // instead of being stored.
                    if (value > 0)
                        _tileServerParams[_attrRequesttimeout] = value.ToString();
                    else
                        _tileServerParams[_attrRequesttimeout] = DefaultRequestTimeout.ToString();
                }
            }
        }

        /// <summary>
        /// The default ReadTimeout is set in the tileserver configuration.
        /// </summary>
        public virtual int DefaultReadTimeout
        {
            get { return TileServerManager.TileServerSetting.ReadTimeout; }
        }

        /// <summary>
        /// The read timeout for reading the request from the url at the upstream provider. The timeout is defined
        /// as the minimum amount of time before reading data in the stream times out.  It can be
        /// overridden in xml with using the Timeouts optional tag.
        /// </summary>
        public virtual int ReadTimeout
        {
            get
            {
                string sReadTimeout = null;

                if (_root != null)
                    sReadTimeout = GetAttributeValue(_root, _tagTimeouts, _attrReadtimeout, true);
                else if (_tileServerParams.ContainsKey(_attrReadtimeout))
                    sReadTimeout = GetElementFromParams(_attrReadtimeout, true);

                // An absent attribute falls back to the configured default; a non-numeric one
                // makes int.Parse throw.
                return sReadTimeout == null ? DefaultReadTimeout : int.Parse(sReadTimeout);
            }
            set
            {
                if (_root != null)
                {
                    // As with RequestTimeout, the default value is written as an absent attribute.
                    if (value == DefaultReadTimeout)
                        RemoveAttributeValue(_root, _tagTimeouts, _attrReadtimeout);
                    else
                        SetAttributeValue(_root, _tagTimeouts, _attrReadtimeout, value.ToString());
                }
                else
                {
                    if (value > 0)
                        _tileServerParams[_attrReadtimeout] = value.ToString();
                    else
                        _tileServerParams[_attrReadtimeout] = DefaultReadTimeout.ToString();
                }
            }
        }
        
        /// <summary>
        /// Flag indicating whether the table should ignore exceptions generated while
        /// retrieving the tiles.  This flag is normally set to false.  It is not recommened
        /// that the user set this to true unless they accept the map may not return all the
        /// tiles in the mbr requested.
        /// </summary>
        public virtual bool IgnoreExceptions
        {
            get 
            { 
                string sIgnoreExceptions = null;

                if (_root != null)
                    sIgnoreExceptions = GetElementValue(_root, _tagIgnoreExceptions, true);
                else if (_tileServerParams.ContainsKey(_tagIgnoreExceptions))
                    sIgnoreExceptions = GetElementFromParams(_tagIgnoreExceptions, true);

                // bool.Parse accepts only "True"/"False" in any case; other text throws.
                return sIgnoreExceptions == null ? false : bool.Parse(sIgnoreExceptions);
            }
            set 
            {
                if (_root != null)
                {
                    // False is the default, so the element is dropped rather than written as
                    // "False".
                    if (value == false)
                        RemoveElement(_root, _tagIgnoreExceptions);
                    else
                        SetElementValue(_root, _tagIgnoreExceptions, value.ToString());
                }
                else
                    _tileServerParams[_tagIgnoreExceptions] = value.ToString();
            }
        }

        /// <summary>
        /// The Tile server may use a different extension for tile files.  In addition to specifying
        /// the tile file extension in the XML configuration a tile server info subclass may require
        /// that this parameter be set and will throw a NotSupportedException if it is not set.
        /// </summary>
        public virtual string TileFileExtension
        {
            get { return _sTileFileExtension; }
            set { _sTileFileExtension = value; }
        }

        /// <summary>
        /// The size of the tile as represented by the CoreTypes.Size object.
        /// </summary>
        public virtual Size TileSize
        {
            get
            {
                string sHeight = null;
                string sWidth = null;
                if (_root != null)
                {
                    // Height is required; Width is optional and defaults to Height, giving square
                    // tiles such as 256 x 256.
                    sHeight = GetAttributeValue(_root, _tagTilesize, _attrHeight, false);
                    sWidth = GetAttributeValue(_root, _tagTilesize, _attrWidth, true);
                }
                else
                {
                    sHeight = GetElementFromParams(_attrHeight, false);
                    sWidth = GetElementFromParams(_attrWidth, true);
                }
                // With no Width, both dimensions come from Height, e.g. Height="512" gives a 512 x
                // 512 size.
                return sWidth == null ? new Size(int.Parse(sHeight), int.Parse(sHeight)) :
                    new Size(int.Parse(sWidth), int.Parse(sHeight));
            }
            set
            {
                if (_root != null)
                {
                    SetAttributeValue(_root, _tagTilesize, _attrHeight, value.Height.ToString());
                    // A width of zero or equal to the height is left out of the XML, and the
                    // getter rebuilds it from the height.
                    if ((value.Width == 0) || (value.Width == value.Height))
                        RemoveAttributeValue(_root, _tagTilesize, _attrWidth);
                    else
                        SetAttributeValue(_root, _tagTilesize, _attrWidth, value.Width.ToString());
                }
                else
                {
                    _tileServerParams[_attrHeight] = value.Height.ToString();
                    // The dictionary always stores the width, even when it is zero, so an
                    // in-memory zero width reads back as zero, unlike the XML path.
                    _tileServerParams[_attrWidth] = value.Width.ToString();
                }
            }
        }

        /// <summary>
        /// The default min level is 1. All tile server info subclasses should use this value
        /// instead of hard coding it in the subclass code.
        /// </summary>
        public virtual int DefaultMinLevel
        {
            get { return _defaultMinLevel; }
        }

        /// <summary>
        /// The minimum level at which the tile server provides valid tiles
        /// </summary>
        public virtual int MinLevel
        {
            get
            {
                string sMinlevel = null;

                if (_root != null)
                    sMinlevel = GetElementValue(_root, _tagMinlevel, true);
                else if (_tileServerParams.ContainsKey(_tagMinlevel))
                {
                    sMinlevel = GetElementFromParams(_tagMinlevel, true);
                    // A negative level from the dictionary is treated as unset and falls back to
                    // DefaultMinLevel; the XML path has no such check.
                    if (int.Parse(sMinlevel) < 0) sMinlevel = null;
                }

                return sMinlevel == null ? DefaultMinLevel : int.Parse(sMinlevel);
            }
            set
            {
                if (_root != null)
                {
                    // Writing the default level removes the element, so absence means level 1.
                    if (value == DefaultMinLevel)
                        RemoveElement(_root, _tagMinlevel);
                    else
                        SetElementValue(_root, _tagMinlevel, value.ToString());
                }
                else
                    _tileServerParams[_tagMinlevel] = value.ToString();
            }
        }
        
        /// <summary>
        /// The maximum level at which the tile server provides valid tiles
        /// </summary>
        public virtual int MaxLevel
        {
            get
            {
                // MaxLevel is required and has no default; absence throws TileServerLoadException.
                if (_root != null)
                    return int.Parse(GetElementValue(_root, _tagMaxlevel, false));
                return int.Parse(GetElementFromParams(_tagMaxlevel, false));
            }
            set
            {
                if (_root != null)
                    SetElementValue(_root, _tagMaxlevel, value.ToString());
                else
                    _tileServerParams[_tagMaxlevel] = value.ToString();
            }
        }

        /// <summary>
        /// The level of the test tile that should be requested by the client layer
        /// so that the client can verify the tile server info is setup properly.  If the
        /// TestLevel is not explicitly set in the XML, the default is to test using the minlevel.
        /// </summary>
        public virtual int TestLevel
        {
            get
            {
                string sTestLevel = null;
                // Test tile values are read only from XML; dictionary-backed instances always
                // report MinLevel and zero.
                if (_root != null)
                    sTestLevel = GetElementValue(_root, _tagTestLevel, true);

                // An unset test level follows MinLevel, so it changes whenever MinLevel changes.
                return sTestLevel == null ? MinLevel : int.Parse(sTestLevel);
            }
            set
            {
                if (_root != null)
                {
                    // GetElement creates the TestTile element if it is missing, so each setter
                    // works on an empty document.
                    XmlElement element = GetElement(_root, _tagTestTile);
                    SetElementValue(element, _tagLevel, value.ToString());
                }
            }
        }

        /// <summary>
        /// The row of the test tile that a client layer should use to check the validity
        /// of the TileServer configuration.  If the testRow is not set, the default
        /// is 0.  The row is defined as the x value on the tile set in the upstream
        /// provider.
        /// </summary>
        public virtual int TestRow
        {
            get
            {
                string sTestRow = null;
                if (_root != null)
                    sTestRow = GetElementValue(_root, _tagTestRow, true);

                // With no document or no Row element the test row is 0.
                return sTestRow == null ? 0 : int.Parse(sTestRow);
            }
            set
            {
                if (_root != null)
                {
                    XmlElement element = GetElement(_root, _tagTestTile);
                    SetElementValue(element, _tagRow, value.ToString());
                }
            }
        }

        /// <summary>
        /// The column of the test tile that a client layer should use to check the validity
        /// of the TileServer configuration. If the testCol is not set, the default value
        /// is 0.  The column is defined as the y value on the tile set in the upstream
        /// provider.
        /// </summary>
        public virtual int TestColumn
        {
            get
            {
                string sTestCol = null;
                if (_root != null)
                    sTestCol = GetElementValue(_root, _tagTestColumn, true);

                // With no document or no Column element the test column is 0.
                return sTestCol == null ? 0 : int.Parse(sTestCol);
            }
            set
            {
                if (_root != null)
                {
                    XmlElement element = GetElement(_root, _tagTestTile);
                    SetElementValue(element, _tagColumn, value.ToString());
                }
            }
        }

        /// <summary>
        /// The numbering scheme may not exactly be what the underlying upstream provider
        /// wants.  This is for a column offset.  If the upstream provider
        /// expects to start with 1, then this function returns the number of the tile to be
        /// requested (starting with 1).  If the provider expects to start with 0, this function returns 0
        /// as expected.
        /// </summary>
        /// <param name="col">The tiles default column</param>
        /// <returns>column number to request col starting from upstream provider</returns>
        public virtual int GetColumnForUrl(int col)
        {
            // With StartTileNum = 1, column 0 is requested as column 1.
            return col + StartTileNum;
        }

        /// <summary>
        /// The numbering scheme may not exactly be what the underlying upstream provider
        /// wants.  This is for a row offset.
        /// If Origin is "nw", the row
        /// is adjusted for the starting tile number needed by the provider.
        /// If Origin is "sw", the row number requested
        /// is generated by subtracting the row from the number of
        /// tiles and adjusting for the starting tile number offset.
        /// </summary>
        /// <param name="level">The tiles default level</param>
        /// <param name="row">The tiles default row</param>
        /// <returns>the row number to request from the upstream provider</returns>
        public virtual int GetRowForUrl(int row, int level)
        {
            int rowForUrl = row;
            // The comparison is case-insensitive, so "sw" and "SW" both flip rows.
            if (Origin.ToUpper() == "SW")
            {
                // Rows are flipped against the tile count for the level; at level 3 there are 8
                // rows, so row 0 becomes 7, then the start offset is added.
                rowForUrl = NumTilesForLevel(level) - row - 1;
            }
            rowForUrl += StartTileNum;
            return rowForUrl;
        }

        /// <summary>
        /// The numbering scheme may not exactly be what the underlying upstream provider
        /// wants.  This is for a level (zoomlevel) offset.  If the upstream provider
        /// expects to start with 1, then this function returns the number of the level to be
        /// requested plus 1.  If the provider expects to start with 0, this function returns the
        /// level number requested.
        /// </summary>
        /// <param name="level">The level to be requested</param>
        /// <returns>the level of the tile to request from upstream provider</returns>
        public virtual int GetLevelForUrl(int level)
        {
            int levelForUrl = level;
            // MaxLevel below MinLevel marks a descending numbering; with MinLevel 18, level 3 is
            // sent as 15 before the start offset.
            if (MaxLevel < MinLevel)
            {
                levelForUrl = MinLevel - level;
            }
            levelForUrl += StartTileNum;
            return levelForUrl;
        }

        /// <summary>
        /// The default starting tile number is defined as 0.
        /// </summary>
        public virtual int DefaultStartTileNum
        {
            get { return _defaultStarttilenum; }
        }

        /// <summary>
        /// For tile servers that count with a different numbering scheme (normally using 1) as tile number 0,
        /// this value should be set to 1.  It is not used on client tile layers or image layers.
        /// The default value is defined as 0 using the DefaultStartTileNum.
        /// </summary>
        public virtual int StartTileNum
        {
            get
            {
                string sStarttilenum = null;
                if (_root != null)
                    sStarttilenum = GetElementValue(_root, _tagStarttilenum, true);
                else if (_tileServerParams.ContainsKey(_tagStarttilenum))
                    sStarttilenum = GetElementFromParams(_tagStarttilenum, true);

                return sStarttilenum == null ? DefaultStartTileNum : int.Parse(sStarttilenum);
            }
            set
            {
                if (_root != null)
                {
                    // The default of 0 is stored as an absent element.
                    if (value == DefaultStartTileNum)
                        RemoveElement(_root, _tagStarttilenum);
                    else
                        SetElementValue(_root, _tagStarttilenum, value.ToString());
                }
                else
                {
                    _tileServerParams[_tagStarttilenum] = value.ToString();
                }
            }
        }

        /// <summary>
        /// The default origin is defined as "nw".
        /// </summary>
        public String DefaultOrigin
        {
            get { return _defaultOrigin; }
        }

        /// <summary>
        /// This value is used to indicate the origin of the tile.
        /// This should be "nw" or "sw", though most tiling schemes
        /// will assume north-west.  If the origin is "nw", the tile
        /// returned by the tile server will be from the upper left
        /// hand corner as you read down the rows.  If the origin is
        /// "sw", the tile numbering system starts in the bottom left
        /// hand corner of the image.
        /// </summary>
        public String Origin
        {
            get
            {
                string sOrigin = null;
                if (_root != null)
                    sOrigin = GetElementValue(_root, _tagOrigin, true);
                else if (_tileServerParams.ContainsKey(_tagOrigin))
                    sOrigin = GetElementFromParams(_tagOrigin, true);
                // Any other value than null is returned unchanged; only "sw" in any case changes
                // the row math in GetRowForUrl.
                return sOrigin != null ? sOrigin : DefaultOrigin;
            }
            set
            {
                if (_root != null)
                {
                    // The default "nw" is written as an absent element, keeping saved files
                    // minimal.
                    if (value == DefaultOrigin)
                        RemoveElement(_root, _tagOrigin);
                    else
                        SetElementValue(_root, _tagOrigin, value);
                }
                else
                    _tileServerParams[_tagOrigin] = value;
            }
        }

        /// <summary>
        /// The locale attribute on the Tileserverinfo --
        /// not used until better localization support on Tileserverinfo
        /// </summary>
        public virtual string Locale
        {
            get
            {
                if (_root != null)
                    return GetElementValue(_root, _tagLocale, true);
                // Locale is supported only for XML-backed instances.
                return null;
            }
            // The setter passes _root unchecked, so it needs an XML-backed instance.
            set { SetElementValue(_root, _tagLocale, value); }
        }

        /// <summary>
        /// The file name for the logo to display for this particular
        /// tile layer.  This function is not used in this version.
        /// </summary>
        public virtual string LogoFile
        {
            get { return null; }
        }
        #endregion
        #endregion


        protected TileServerInfo()
        {
            // Each subclass is checked against the shared settings before any state is set up.
            TileServerManager.TileServerSetting.DetermineIfSupported(GetType());
            _xmlDoc = new XmlDocument();
            _sTileFileExtension = null;
            _sCacheName = "";
            // The declaration and empty root must exist before Origin is set, because the Origin
            // setter writes into _root.
            AddXmlHeader();
            // Setting the default origin removes any Origin element, so this leaves the new
            // document without one.
            Origin = DefaultOrigin;
        }

        protected TileServerInfo(string xmlFile, XmlDocument xmlDoc, string cachename)
        {
            TileServerManager.TileServerSetting.DetermineIfSupported(GetType());
            _xmlFile = xmlFile;
            _xmlDoc = xmlDoc;
            // The document is used as given; no header is added, since it was loaded from a file.
            _root = _xmlDoc.DocumentElement;
            _sTileFileExtension = null;
            // The cache name is placed under the shared temporary directory.
            _sCacheName = Path.Combine(TileServerManager.TileServerSetting.TempDirectory, cachename);
        }

        protected TileServerInfo(string cachename)
        {
            TileServerManager.TileServerSetting.DetermineIfSupported(GetType());
            // Leaves _root and _xmlDoc null, so every property uses the dictionary path instead.
            _tileServerParams = new Dictionary<string, string>();
            _sCacheName = Path.Combine(TileServerManager.TileServerSetting.TempDirectory, cachename);
        }

        protected void AddXmlHeader()
        {
            XmlDeclaration xmlDecl = _xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);

            // The declaration must be appended before the root element so it is the first node of
            // the document.
            _xmlDoc.AppendChild(xmlDecl);

            XmlElement rootNode = _xmlDoc.CreateElement(_tagTileserverinfo);

            _xmlDoc.AppendChild(rootNode);
            // _root is read back from the document so it is the same node that WriteXml saves.
            _root = _xmlDoc.DocumentElement;
        }

        public virtual bool WriteXml(string xmlFile)
        {
            // A null path throws before any file is created.
            if (xmlFile == null)
                throw new ArgumentNullException(TileServerResourceManager.GetString("TeltaTro.TileServer.InvalidConfigurationFile"),
                    new NullReferenceException());

            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.Encoding = Encoding.UTF8;
            XmlWriter writer = XmlWriter.Create(xmlFile, settings);
            // WriteContentTo writes the declaration and root, so the file matches what the setters
            // built.
            _xmlDoc.WriteContentTo(writer);
            writer.Flush();
            // Close is not in a finally block, so an exception while writing leaves the writer
            // open.
            writer.Close();

            return true;
        }

        protected XmlElement GetElement(XmlElement root, string sTag)
        {
            // sTag is an XPath relative to root; a missing element is created and appended so
            // callers always get a node.
            XmlElement element = (XmlElement)root.SelectSingleNode(sTag);
            if (element == null)
            {
                element = _xmlDoc.CreateElement(sTag);
                root.AppendChild(element);
            }
            return element;
        }

        protected string GetElementFromParams(string sTag, bool bOptional = true)
        {
            string sValue;
            // A missing key throws only when bOptional is false; otherwise null is returned.
            if (!_tileServerParams.TryGetValue(sTag, out sValue) && !bOptional)
                throw new TileServerLoadException(string.Format(TileServerResourceManager.GetString
                    ("TeltaTro.TileServer.RequiredElementMissing"), sTag));
            return sValue;
        }

        protected string GetElementValue(XmlElement root, string sTag, bool bOptional = true)
        {
            string sValue = null;

            // Only the first match counts when the path matches several nodes.
            XmlNodeList nodes = root.SelectNodes(sTag);
            if (nodes.Count > 0)
            {
                sValue = nodes[0].InnerText;
            }
            // An empty required element is treated the same as a missing one.
            if (string.IsNullOrEmpty(sValue) && !bOptional)
                throw new TileServerLoadException(string.Format(TileServerResourceManager.GetString
                    ("TeltaTro.TileServer.RequiredElementMissing"), sTag));

            return sValue;
        }

        protected void SetElementValueWithParentTag(XmlElement root, string sParentTag, string sTag, string value)
        { 
                
            // GetElementsByTagName searches all descendants, not only direct children.
            XmlNodeList myNodeList = root.GetElementsByTagName(sParentTag);
            XmlElement el;
            if (myNodeList.Count == 0)
            {
                el = _xmlDoc.CreateElement(sParentTag);
                // The child is filled in before the new parent is attached to root.
                SetElementValue(el, sTag, value);
                root.AppendChild(el);
            }
            else
            {
                XmlNode node = myNodeList[0];
                SetElementValue((XmlElement) node, sTag, value);
            }
        }

        protected void SetElementValue(XmlElement root, string sTag, string value)
        {

            XmlNodeList nodes = root.SelectNodes(sTag);
            // A new element is created only when nothing matches; otherwise just the first match
            // is updated.
            if (nodes.Count == 0)
            {
                XmlElement el = _xmlDoc.CreateElement(sTag);
                el.InnerText = value;
                root.AppendChild(el);
            }
            else
            {
                nodes[0].InnerText = value;
            }
        }

        protected void RemoveElement(XmlElement root, string sTag)
        {
            // Matching runs over all descendants, and each match is removed from its own
            // parent.
            XmlNodeList myNodeList = root.GetElementsByTagName(sTag);
            if (myNodeList.Count != 0)
            {
                // The live node list is copied first, so removal does not disturb the iteration.
                foreach (XmlNode node in myNodeList.Cast<XmlNode>().ToList())
                    node.ParentNode.RemoveChild(node);
            }
        }

        protected void SetAttributeValue(XmlElement root, string sTag, string sAttr, string value)
        {
            if (root == null)
                throw new System.ArgumentNullException();

            // When the tag names root itself, the attribute goes on root; Append replaces any
            // existing attribute of the same name.
            if (root.Name.CompareTo(sTag) == 0)
            {
                XmlAttribute attr = _xmlDoc.CreateAttribute(sAttr);
                attr.InnerText = value;
                root.Attributes.Append(attr);
                return;
            }

            XmlNodeList myNodeList = root.GetElementsByTagName(sTag);
            // A missing element is created with its attribute and appended to root.
            if (myNodeList.Count == 0)
            {
                // Write new element node
                XmlElement el = _xmlDoc.CreateElement(sTag);

                // Write attribute
                XmlAttribute attr = _xmlDoc.CreateAttribute(sAttr);
                attr.InnerText = value;
                el.Attributes.Append(attr);

                root.AppendChild(el);
            }
            else
            {
                XmlNode node = myNodeList[0];
                bool bFoundAttribute = false;
                XmlAttributeCollection attrCollection = node.Attributes;
                // An existing attribute is updated in place; a new one is added only if none is
                // found.
                if (attrCollection != null && attrCollection.Count > 0)
                {
                    XmlNode attrNode = attrCollection.GetNamedItem(sAttr);
                    if (attrNode != null)
                    {
                        attrNode.InnerText = value;
                        bFoundAttribute = true;
                    }
                }
                if (!bFoundAttribute)
                {
                    XmlAttribute attr = _xmlDoc.CreateAttribute(sAttr);

                    attr.InnerText = value;
                    if (node.Attributes != null)
                    {
                        node.Attributes.Append(attr);
                        // Appending an existing node moves it to the end of root's children.
                        root.AppendChild(node);
                    }
                }
            }
        }

        protected void RemoveAttributeValue(XmlElement root, string sTag, string sAttr)
        {
            if (root == null)
                throw new System.ArgumentNullException();

            // Removing from root itself never deletes the element, even when no attributes remain.
            if (root.Name.CompareTo(sTag) == 0)
            {
                XmlAttributeCollection nodeCollection = root.Attributes;
                if (nodeCollection.Count <= 0 || nodeCollection.GetNamedItem(sAttr) == null)
                {
                    return;
                }
                nodeCollection.Remove(nodeCollection[sAttr]);
                return;
            }

            XmlNodeList myNodeList = root.GetElementsByTagName(sTag);
            if (myNodeList.Count != 0)
            {
                foreach (XmlNode node in myNodeList.Cast<XmlNode>().ToList())
                {
                    XmlAttributeCollection nodeCollection = node.Attributes;
                    if (nodeCollection != null && nodeCollection.Count > 0 &&
                        (nodeCollection.GetNamedItem(sAttr) != null))
                        nodeCollection.Remove(nodeCollection[sAttr]);
                    // Once an element has no attributes left, every element with that tag is
                    // removed from root.
                    if (node.Attributes != null && node.Attributes.Count == 0)
                        RemoveElement(root, sTag);
                }
            }
        }

        protected string GetAttributeValue(XmlElement root, string sTag, string sAttribute, bool bOptional)
        {
            string sValue = null;
            XmlNode node = null;

            // Matching the root name lets the same call read attributes on the document element.
            if (root.Name.CompareTo(sTag) == 0)
            {
                node = root.Attributes.GetNamedItem(sAttribute);
            }
            else
            {
                // Only the first descendant with that tag is checked.
                XmlNodeList myNodeList = root.GetElementsByTagName(sTag);
                if (myNodeList.Count > 0)
                {
                    XmlNode parentNode = myNodeList[0];
                    if (parentNode.Attributes != null)
                        node = parentNode.Attributes.GetNamedItem(sAttribute);
                }
            }

            if (node != null)
                sValue = node.Value;

            // A missing required attribute throws; an empty attribute value is returned as an
            // empty string.
            if (sValue == null && !bOptional)
                throw new TileServerLoadException(string.Format(TileServerResourceManager.GetString
                    ("TeltaTro.TileServer.RequiredAttributeMissing"), sAttribute, sTag));

            return sValue;
        }

        internal class TileServerLoadException : Exception
        {
            public TileServerLoadException(string message)
                : base(message)
            {
            }
        }

        public static void ValidationEventHandler(object sender, ValidationEventArgs e)
        {
            // Any validation warning or error turns into an exception, so loading fails on the
            // first schema problem.
            throw new XmlSchemaException(string.Format(TileServerResourceManager.GetString("TeltaTro.TileServer.SchemaValidationFailed"), e.Message));
        }

        public static ITileServerInfo TileServerInfoFactory(IntPtr applicationHwnd, string xmlFilePath, string cachename, DRect extents,
            Controllers.IWmtsUtilityController utilityController = null)
        {
            ITileServerInfo reval;
            FileStream fs = null;

            XmlReader reader = null;

            // A key not ending in ".xml" is looked up in the shared dictionary before any file
            // access; a cached WMTS entry gets the controller and its URL parsed again.
            if (!xmlFilePath.ToLower().EndsWith(".xml") && TileServerManager.TileServerSetting.TSInfoDictionary.ContainsKey(xmlFilePath))
            {
                reval = TileServerManager.TileServerSetting.TSInfoDictionary[xmlFilePath];

                if (reval.GetType() == typeof(WmtsInfo))
                {
                    (reval as WmtsInfo).UtilityController = utilityController;
                    (reval as WmtsInfo).ParseWmtsTileServerUrl(reval.CacheName);
                }
                return reval;
            }
            try
            {
                fs = new FileStream(xmlFilePath, FileMode.Open, FileAccess.Read);
                // ApplicationDirectory may be null, which leaves only the schema file name as a
                // path relative to the working directory.
                string xmlSchemaFilenamePath = string.Format(@"{0}", ApplicationDirectory);

                using (reader = XmlReader.Create(fs))
                {
                    XmlDocument doc = new XmlDocument();

                    doc.Load(reader);

                    // The type is read before validation because it picks which schema to validate
                    // against.
                    string sType = DetermineTileServerType(doc);
                    if (sType != null && sType.Equals(_typeWmts, StringComparison.OrdinalIgnoreCase))
                        xmlSchemaFilenamePath += _wmtsSchemaFilename;
                    else if (sType != null && sType.Equals(_typeCustLrc, StringComparison.OrdinalIgnoreCase))
                        xmlSchemaFilenamePath += _customTileServerSchemaFilename;
                    else
                        xmlSchemaFilenamePath += _tileServerSchemaFilename;
                    
                    // The schema uses the empty target namespace, matching the unqualified tag
                    // names used here.
                    doc.Schemas.Add("", xmlSchemaFilenamePath);

                    doc.Validate(new ValidationEventHandler(ValidationEventHandler));

                    // Validation passed, so the typed builder receives a document that matches its
                    // schema.
                    reval = TileServerInfoFactory(applicationHwnd, xmlFilePath, doc, sType, cachename, extents, utilityController);
                }
            }
            finally
            {
                // The using block has already closed the reader; these calls also cover failures
                // while the stream opens.
                if (reader != null)
                    reader.Close();
                if (fs != null)
                    fs.Close();
            }
            return reval;
        }

        public static ITileServerInfo TileServerInfoFactory(string cachename, string type, string url = null, DRect extents = default(DRect))
        {
            string retType = type;
            // upgrading quadkeys to bing type (MapX 4.0.1 to MapX 4.5)
            if ((_typeQuadkey == retType.ToLower()) && (url != null) && (url.ToLower().Contains("virtualearth.net")))
                retType = _typeBing;
            ITileServerInfo reval = null;

            // An unknown type gives null, not an exception.
            switch (retType.ToLower())
            {
                case _typeBing:
                    reval = new BingTileServerInfo(cachename, url);
                    break;
                case _typeQuadkey:
                    reval = new QuadKeyTileServerInfo(cachename);
                    break;
                case _typeLrc:
                    reval = new LevelRowColumnTileServerInfo(cachename);
                    break;
                case _typeLrcJapanese:
                    reval = new LevelRowColumnJapaneseTileServerInfo(cachename);
                    break;
                case _typeWmts:
                    reval = new WmtsInfo(cachename, url);
                    break;
                case _typeCustLrc:
                    reval = new CustomLevelRowColumnTileServerInfo(cachename, extents);
                    break;
            }
            return reval;
        }

        public static ITileServerInfo TileServerInfoFactory(IntPtr applicationHwnd, string xmlFilePath, XmlDocument xmlDoc, string sType, string cachename, DRect extents, Controllers.IWmtsUtilityController utilityController = null)
        {
            // The window handle is stored in a shared static field and is replaced on every call.
            _applicationHwnd = applicationHwnd;
            ITileServerInfo reval = null;

            if (sType != null)
            {
                // Matching is case-insensitive; an unknown or null type returns null.
                switch (sType.ToLower())
                {
                    case _typeBing:
                        reval = new BingTileServerInfo(xmlFilePath, xmlDoc, cachename);
                        break;
                    case _typeQuadkey:
                        reval = new QuadKeyTileServerInfo(xmlFilePath, xmlDoc, cachename);
                        break;
                    case _typeLrc:
                        reval = new LevelRowColumnTileServerInfo(xmlFilePath, xmlDoc, cachename);
                        break;
                    case _typeLrcJapanese:
                        reval = new LevelRowColumnJapaneseTileServerInfo(xmlFilePath, xmlDoc, cachename);
                        break;
                    case _typeWmts:
                        reval = new WmtsInfo(xmlFilePath, xmlDoc, cachename, utilityController);
                        break;
                    case _typeCustLrc:
                        reval = new CustomLevelRowColumnTileServerInfo(xmlFilePath, xmlDoc, cachename, extents);
                        break;
                }
            }
            return reval;
        }
        public static ITileServerInfo TileServerInfoFactoryByType(string sType, string url)
        {
            ITileServerInfo reval = null;

            if (sType != null)
            {
                // This builder has no branch for the custom level/row/column type, which returns
                // null here.
                switch (sType.ToLower())
                {
                    case _typeBing:
                        reval = new BingTileServerInfo();
                        break;
                    case _typeQuadkey:
                        // A quadkey whose URL is a bing URL is built as bing.
                        reval = BingTileServerInfo.IsBing(url) ? new BingTileServerInfo() : new QuadKeyTileServerInfo();
                        break;
                    case _typeLrc:
                        reval = new LevelRowColumnTileServerInfo();
                        break;
                    case _typeWmts:
                        reval = new WmtsInfo(url);
                        break;
                    case _typeLrcJapanese:
                        reval = new LevelRowColumnJapaneseTileServerInfo();
                        break;
                }
            }
            return reval;
        }
        private static string DetermineTileServerType(XmlNode xmlDoc)
        {
            string reval = null;
            XmlNode tileServerNode = xmlDoc.SelectSingleNode(_tagTileserverinfo);
            if (tileServerNode != null)
            {
                XmlAttributeCollection attrCollection = tileServerNode.Attributes;
                if (attrCollection != null)
                {
                    // The Type attribute is required by the lookup; if it is missing, reading
                    // Value throws NullReferenceException.
                    reval = attrCollection.GetNamedItem(_attrType).Value.ToLower();
                    XmlNode url = tileServerNode.SelectSingleNode(_tagUrl);
                    // for Quadkeys for MapX 4.5, check if we need to upgrade to the new type (bing)
                    if ((_typeQuadkey == reval) && (url != null) && (BingTileServerInfo.IsBing(url.InnerText)))
                        reval = _typeBing;
                }
            }
            return reval;
        }

        /// <summary>
        /// Calculate the number of top level tiles in the current tile set
        /// </summary>
        protected int NumTilesForLevel(int level)
        {
            // Equals 2^level: level 1 gives 2 tiles per side, level 3 gives 8.
            return Convert.ToInt32(2.0 * (Math.Pow(2, level - 1)));
        }
    }
}
