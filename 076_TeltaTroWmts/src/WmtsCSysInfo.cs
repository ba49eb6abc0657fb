/*
 * Decides whether an EPSG coordinate system's first axis runs north or south by looking the code
 * up in a GML coordinate system set file, and caches each answer by upper-cased code. The file
 * path comes from FileLocation, which falls back to a registry application directory or the
 * current directory. Each cache miss loads the XML under _syncLock, queries it and unloads it
 * again, so the document is held only during a lookup.
 */
using System;
using System.Collections.Concurrent;
using System.Xml;
using Microsoft.Win32;

namespace TeltaTro.Wmts
{
    internal class WmtsCSysInfo
    {
        #region members and constructor
        /// <summary>
        /// Holds the answer for each upper-cased code, so later calls for that code skip the file.
        /// </summary>
        private static ConcurrentDictionary<string, bool> _mapCodes = null;
        /// <summary>
        /// An empty array used only as the lock object for the path and the XML state.
        /// </summary>
        private static object[] _syncLock = new object[] { };
        private static XmlDocument _doc = null;
        private static XmlNamespaceManager _ns = null;
        private static string _csysInfoFileLocation = null;

        /// <summary>
        /// If no value is set, the location is taken from the registry or the current directory
        /// </summary>
        public static string FileLocation
        {
            get
            {
                // Reads and fills the path under the lock, so a concurrent set cannot interleave
                // with the fallback.
                lock (_syncLock)
                {
                    if (string.IsNullOrEmpty(_csysInfoFileLocation))
                        SetSearchPath();

                    // Adds the file name when the value is empty, ends in a backslash or is ".".
                    // Once the name is added the value no longer ends in a backslash, so later
                    // reads return it unchanged. A set value that names a file is returned as is.
                    if (string.IsNullOrEmpty(_csysInfoFileLocation) || _csysInfoFileLocation.EndsWith("\\") || _csysInfoFileLocation == ".")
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
        private static void SetSearchPath()
        {
            string appDir = null;

            //search for the item in the HKEY_LOCAL_MACHINE
            RegistryKey regKeyAppRoot = Registry.LocalMachine.OpenSubKey("SOFTWARE\\TeltaTro\\MapXtreme\\9.1.0");
            // The key or its ApplicationDir value may be absent, and in either case the current
            // directory is used instead.
            if (regKeyAppRoot != null)
            {
                appDir = (string)regKeyAppRoot.GetValue("ApplicationDir");
                regKeyAppRoot.Close();
            }

            if (!string.IsNullOrEmpty(appDir))
            {
                if (!appDir.EndsWith("\\"))
                    appDir += "\\";
            }
            else
            {
                appDir = Environment.CurrentDirectory;
                if (!appDir.EndsWith("\\"))
                    appDir += "\\";
            }

            _csysInfoFileLocation = appDir;
        }
        static WmtsCSysInfo()
        {
            _mapCodes = new ConcurrentDictionary<string, bool>(Environment.ProcessorCount * 2, 100);
        }
        #endregion //members

        #region internal methods

        private static void LoadXml()
        {
            // Returns at once if a document is already loaded.
            if (_doc != null)
                return;

            try
            {
                _doc = new XmlDocument();
                // A null XmlResolver stops the document from resolving external resources while it
                // loads.
                _doc.XmlResolver = null;
                _doc.Load(FileLocation);
                _ns = new XmlNamespaceManager(_doc.NameTable);
                _ns.AddNamespace("gml", "http://www.opengis.net/gml");
                // Maps both the "gml" prefix and the default namespace to the GML namespace, so
                // the XPath query can use gml: names.
                _ns.AddNamespace(string.Empty, "http://www.opengis.net/gml");
            }
            catch (Exception ex)
            {
                // On failure the state is cleared so the next call tries again, and the new
                // exception reports the file path and the original message.
                _doc = null;
                _ns = null;
                //"Missing or badly formed coordinate system set file"
                throw new Exception(string.Format(WmtsResourceManager.GetString("TeltaTro.Wmts.MissingOrBadlyFormedCoordinateSystemSetFile"), FileLocation, ex.Message));
            }
        }

        private static void UnloadXml()
        {
            _doc = null;
            _ns = null;
        }

        public static bool FlipAxis(string code)
        {
            // Codes without an "EPSG:" prefix, in any letter case, are never flipped and never
            // cached.
            if (!code.ToUpper().StartsWith("EPSG:"))
                return false;

            bool flip = false;
            // Two threads that miss at the same time may both read the file; TryAdd keeps
            // whichever value is stored first.
            if (!_mapCodes.TryGetValue(code.ToUpper(), out flip))
            {
                flip = FlipAxesFromFile(code.ToUpper());
                _mapCodes.TryAdd(code.ToUpper(), flip);
            }
            return flip;
        }

        private static bool FlipAxesFromFile(string code)
        {
            bool flip = false;

            // Example: "EPSG:4326" splits into "EPSG" and "4326", and the query matches a gml:name
            // whose text is "4326" and whose codeSpace is "epsg" or "EPSG".
            string[] codeArray = code.Split(new char[] { ':' });

            lock (_syncLock)
            {
                // LoadXml runs outside the try, so a missing or malformed file throws to the
                // caller instead of returning false.
                LoadXml();

                try
                {
                    string xPathExpression = string.Format("//gml:srsID/gml:name[. = '{0}' and (@gml:codeSpace='{1}' or @gml:codeSpace='{2}')]",
                        codeArray[1], codeArray[0].ToLower(), codeArray[0].ToUpper());
                    var findings = _doc.DocumentElement.SelectNodes(xPathExpression, _ns);

                    // Only the first match is read, and an axis1 of "north" or "south" in any
                    // letter case sets flip.
                    if (findings.Count >= 1)
                    {
                        XmlAttribute axis1Attribute = findings[0].Attributes["axis1"];
                        if (axis1Attribute != null && !string.IsNullOrEmpty(axis1Attribute.Value))
                            if (axis1Attribute.Value.ToLower() == "north" || axis1Attribute.Value.ToLower() == "south")
                                flip = true;
                    };

                    // If the query throws, the exception is swallowed, UnloadXml is skipped and
                    // flip stays false, which FlipAxis then caches. The document then stays
                    // loaded, and LoadXml reuses it on the next miss.
                    UnloadXml();
                }
                catch
                {
                }
            }

            return flip;
        }

        #endregion //internal methods
    }
}
