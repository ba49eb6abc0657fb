/*
 * Answers whether an EPSG code's coordinate system has north or south as its first axis, reading a
 * coordinate system set XML file and caching each answer by upper-cased code. FlipAxis checks the
 * cache and on a miss calls FlipAxesFromFile, which under _syncLock loads the file through
 * FileLocation, runs one XPath query and unloads it again. FileLocation resolves lazily from a set
 * value, a registry directory or the current directory.
 */
using System;
using System.Xml;
using System.Collections.Concurrent;
// The engine (025) sets the coordinate system file location when its session starts.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("TeltaTro.Engine")]
namespace TeltaTro.Wms 
{
    /// <summary>
    /// Represents a CSysInfo
    /// </summary>
    internal class CSysInfo
    {
        private static ConcurrentDictionary<string, bool> _mapCodes = null;
        /// <summary>
        /// Zero-length array used only as a lock object; it guards the file location and the load,
        /// query and unload of _doc.
        /// </summary>
        private static Object[] _syncLock = new Object[0];
        private static XmlDocument _doc = null;
        private static XmlNamespaceManager _ns = null;

        private static string _csysInfoFileLocation = null;

        /// <summary>
        /// The File location of the CSys Info File.
        /// </summary>
        public static string FileLocation
        {
            get
            {
                lock (_syncLock)
                {
                    if (String.IsNullOrEmpty(_csysInfoFileLocation))
                        SetSearchPath();

                    // A value ending in a backslash, or equal to ".", is treated as a directory
                    // and gets the default file name; afterwards it no longer ends in a backslash,
                    // so later reads return it unchanged.
                    if (String.IsNullOrEmpty(_csysInfoFileLocation) || _csysInfoFileLocation.EndsWith("\\") || _csysInfoFileLocation == ".")
                        _csysInfoFileLocation += "\\TeltaTroCoordinateSystemSet.xml";
                }
                return _csysInfoFileLocation;
            }
            set
            {
                lock (_syncLock)
                {
                    _csysInfoFileLocation = value; 
                }
            }
        }

        /// <summary>
        /// Reads ApplicationDir from a local machine registry key, else the current directory, and
        /// always ends it with a backslash so the FileLocation getter appends the file name.
        /// </summary>
        private static void SetSearchPath()
        {
            string appLocation = null;
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\TeltaTro\MapXtreme\9.1.0");

            if (key != null)
            {
                appLocation = (string)key.GetValue("ApplicationDir");
                key.Close();
            }

            if (!String.IsNullOrEmpty(appLocation))
            {
                if (!appLocation.EndsWith("\\"))
                    appLocation = appLocation + "\\";
            }
            else
            {
                appLocation = Environment.CurrentDirectory;
                if (!appLocation.EndsWith("\\"))
                    appLocation = appLocation + "\\";
            }

          _csysInfoFileLocation = appLocation;
        }

        static CSysInfo()
        {
            // concurrency level = twice number of processors
            _mapCodes = new ConcurrentDictionary<string, bool>((Environment.ProcessorCount * 2), 100);
        }

        /// <summary>
        /// Callers hold _syncLock. On a load failure both fields are reset so the next call
        /// retries, and the error is rethrown with the path and original message.
        /// </summary>
        private static void LoadXml()
        {
            if (_doc != null)
                return;

            try
            {
                _doc = new XmlDocument();
                _doc.Load(FileLocation);

                _ns = new XmlNamespaceManager(_doc.NameTable);
                _ns.AddNamespace("gml", "http://www.opengis.net/gml");
                _ns.AddNamespace(string.Empty, "http://www.opengis.net/gml");
            }
            catch (Exception ex)
            {
                _doc = null;
                _ns = null;
                throw new Exception(string.Format(WmsResourceManager.GetString("MissingOrBadlyFormedCoordinateSystemSetFile"), FileLocation, ex.Message));
            }
        }

        private static void UnloadXml()
        {
            _doc = null;
            _ns = null;
        }

        /// <summary>
        /// Indicates whether or not the EPSG code's axis order is North-East
        /// </summary>
        /// <param name="code">EPSG code (in the form of EPSG:XXXX)</param>
        /// <returns>true when axis order is North-East</returns>
        public static bool FlipAxis(string code)
        {
            // check that it is an EPSG code first
            if (!code.ToUpper().StartsWith("EPSG:"))
                return false;

            bool flip;
            // Upper-casing first makes "epsg:4326" and "EPSG:4326" share one cache entry.
            if (!_mapCodes.TryGetValue(code.ToUpper(), out flip))
            {
                flip = FlipAxesFromFile(code.ToUpper());
                _mapCodes.TryAdd(code.ToUpper(), flip);
            }

            return flip;
        }

        /// <summary>
        /// For "EPSG:4326" the query matches gml:name '4326' with codeSpace 'epsg' or 'EPSG'; the
        /// result is true only when the first match's axis1 is north or south in any case.
        /// </summary>
        private static bool FlipAxesFromFile(string code)
        {
            bool flip = false;

            string[] epsgInfo = code.Split(':');
            lock (_syncLock)
            {
                // Load errors are outside the try below, so they reach the caller rather than
                // becoming false.
                LoadXml();

                try
                {
                    // Using string format the code is case sensitive therefore need to look for EPSG:XXXX or epsg:XXXX
                    string xpathQuery =
                        string.Format(
                                    "//gml:srsID/gml:name[. = '{0}' and (@gml:codeSpace='{1}' or @gml:codeSpace='{2}')]",
                                    epsgInfo[1], epsgInfo[0].ToLower(), epsgInfo[0].ToUpper());
                    XmlNodeList epsgNodeList = _doc.DocumentElement.SelectNodes(xpathQuery, _ns);
                                        
                    if (epsgNodeList.Count >= 1)
                    {
                        XmlAttribute axis = epsgNodeList[0].Attributes["axis1"];
                        if (axis != null && !string.IsNullOrEmpty(axis.Value) && (axis.Value.ToLower() == "north" || axis.Value.ToLower() == "south"))
                            flip = true;
                    }

                    // Unloading after each query makes every cache miss reread the file; if the
                    // query throws, this is skipped and the next miss reuses the loaded document.
                    UnloadXml();
                }
                catch
                {
                    // ignore exceptions
                }
            }

            return flip;
        }
    }
}
