/*
 * Keeps every preference in one hashtable, keyed by name, whose values are Preference objects. The
 * constructor resolves a roaming and a local file path, fills the table with defaults, and then
 * overlays the roaming file and the local file in that order, so local entries win on a shared
 * key. Typed properties read and write through pairs of Get/Set helpers; a missing key yields a
 * fallback value on read and is created under the system category on write. Save re-reads each
 * existing file, lays the in-memory table over it, adopts the merged result, and writes the
 * roaming file and then the local one. For each write, the writer is handed this object and a flag
 * telling it which file it is producing.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing.Printing;
using TeltaTro.Geometry;
using TeltaTro.Mapping;
using TeltaTro.Styles;

namespace TeltaTro.Windows.Application
{
    /// <summary>
    /// An implementation of IPreferences which uses XML for reading and writing.  This will save
    /// all serializable data fed to it into an XML file relative to the "Application Data" folder of the machine
    /// and application accessing it.
    /// </summary>
    /// <remarks>
    /// The class catches exceptions that occur while reading the preference files and
    /// falls back to the default preference settings for the class.
    /// </remarks>
    public class Preferences : IPreferences, IPreferencesReader, IPreferencesWriter
    {
        #region Instance Variables +++++++++++++++++++++++++++++++++++++++

        // Default hashtable key names
        // ---------------------------
        internal const string   SHOWSTATUSBAR               = "showStatusBar";
        /// <summary>
        /// Only GetDefaultHashtable uses these defaults. With no file override, the window opens at
        /// (100,100) with a size of 900 x 700.
        /// </summary>
        internal const string   FORMLOCATIONX               = "formLocationX";
        internal const int      FORMLOCATIONX_DEFAULT       = 100;
        internal const string   FORMLOCATIONY               = "formLocationY";
        internal const int      FORMLOCATIONY_DEFAULT       = 100;
        internal const string   FORMWIDTH                   = "formWidth";
        internal const int      FORMWIDTH_DEFAULT           = 900;
        internal const string   FORMHEIGHT                  = "formHeight";
        internal const int      FORMHEIGHT_DEFAULT          = 700;
        internal const string   TABBEDMDI                   = "tabbedMDI";
        internal const string   MAXIMIZED                   = "maximized";
        internal const string   MAPRESIZEMETHOD             = "mapResizeMethod";
        internal const string   DEFAULTREGIONSTYLE          = "defaultRegionStyle";
        internal const string   COPYTEXTTOCLIPBOARD         = "copyTextToClipboard";
        internal const string   COPYBITMAPTOCLIPBOARD       = "copyBitmapToClipboard";
        internal const string   COPYMETAFILETOCLIPBOARD     = "copyMetafileToClipboard";
        internal const string   HOUSENUMSBEFORESTREET       = "houseNumsBeforeStreet";
        internal const string   PAPERANDLAYOUTUNITS         = "paperAndLayoutUnits";
        internal const string   NUMUNDOOBJECTS              = "numUndoObjects";
        internal const string   DISPLAYPREVER4TRUETYPE      = "displayPreVer4TrueType";
        internal const string   DATEWINDOWINGOFF            = "dateWindowingOff";
        internal const string   DATEWINDOWINGVALUE          = "dateWindowingValue";
        internal const string   TABLEPROJECTION             = "tableProjection";
        internal const string   SESSIONPROJECTION           = "sessionProjection";
        internal const string   PREFERREDPRINTERNAME        = "preferredPrinterName";
        /// <summary>
        /// The table and the files use the string value as the key. Changing the string therefore
        /// leaves earlier saved lists under a key nothing reads.
        /// </summary>
        internal const string   FILEMRULIST                = "openedFiles";
        /// <summary>
        /// These are category values stored on each Preference. GetSortedListByCategory groups by
        /// them, and CUSTOM marks entries made through SetCustomPreference.
        /// </summary>
        internal const string   SYSTEM                      = "system";
        internal const string   SYSTEMLOCAL                 = "systemlocal";
        internal const string   CUSTOM                      = "custom";

        // Default preference file names
        private const string DEFAULTPREFERENCESFILE = "Preferences.xml"; 
        /// <summary>
        /// Both file names are looked up under the user's application-data folders and next to the
        /// assembly.
        /// </summary>
        private const string LOCALPREFERENCESFILE = "LocalPreferences.xml"; 

        // private member variables
        // ------------------------
        private Hashtable _prefTable;
        /// <summary>
        /// Holds "vendor" + separator + "app". It is set once in the constructor, before any path
        /// is computed from it.
        /// </summary>
        private string _relativeAppPath;
        /// <summary>
        /// Resolved once in DeterminePaths. It can point at a file beside the assembly, so SaveFile
        /// may redirect writes away from it.
        /// </summary>
        private string _prefsFile;
        private string _prefsFileLocal;
        #endregion++++++++++++++++++++++++++++++++++++++++++++++++++++

        #region Class Constructors +++++++++++++++++++++++++++++++++++++++

        /// <summary>
        /// Constructs a new PreferenceManager and initializes it with default values.
        /// </summary>
        public Preferences(string vendorName, string appName) 
        {
            // A null argument throws ArgumentNullException and an empty one throws
            // ArgumentException. A whitespace-only name passes and becomes a path segment.
            if (vendorName == null )
                throw new System.ArgumentNullException("vendorName");
            if (vendorName.Length == 0)
                throw new System.ArgumentException("vendorName");
            if (appName == null)
                throw new System.ArgumentNullException("appName");
            if (appName.Length == 0)
                throw new System.ArgumentException("appName");
               
            // For example, "vendor" and "app" give "vendor\app" on Windows, which is later placed
            // under the application-data folders.
            _relativeAppPath = vendorName + System.IO.Path.DirectorySeparatorChar + appName;

            // Paths must be known before init reads them, so this order is required.
            DeterminePaths();
            init();
	   }

        //Determine where we can find/put Preference.xml and LocalPreference.xml
        private void DeterminePaths()
        {
            //first see if "Roaming" Preferences.xml has been saved we should look in there
            string roaming = GetPreferredRoamingPath();
            // A roaming file that already exists takes precedence over any copy shipped beside the
            // assembly.
            if( System.IO.File.Exists(roaming) )
                _prefsFile = roaming;
            else //otherwise, look in the APP directory for a default.  Note, the "Roaming" path
                 //Will be the default place to put the default if we can't find it anymore,
                 //wether it's a new one or we just can't find the old one
            {
                // Uses the folder of the assembly that defines the Application type, not the
                // folder of the running executable.
                string defaultPath = System.IO.Path.GetDirectoryName(Assembly.GetAssembly(typeof(TeltaTro.Windows.Application.Application)).Location);
                defaultPath = System.IO.Path.Combine(defaultPath, DEFAULTPREFERENCESFILE );

                // When neither file exists, init finds no file and the table holds only defaults
                // until Save creates the roaming file.
                if( System.IO.File.Exists(defaultPath) )
                    _prefsFile = defaultPath;
                else
                    _prefsFile = roaming; //if we can't find it, we'll try to write to roaming - future saves will look here first
            }

            //next see if "Local" LocalPreferences.xml has been saved we should look in there
            string localPath = GetPreferredLocalPath();
            // The local file is resolved independently, so the two files can come from different
            // folders.
            if( System.IO.File.Exists(localPath) )
                _prefsFileLocal = localPath;
            else //otherwise, look in the APP directory for a default. Note, the "Local" path
                 //Will be the default place to put the default if we can't find it anymore,
                 //wether it's a new one or we just can't find the old one
            {
                string defaultLocalPath = System.IO.Path.GetDirectoryName(Assembly.GetAssembly(typeof(TeltaTro.Windows.Application.Application)).Location);
                defaultLocalPath = System.IO.Path.Combine(defaultLocalPath, LOCALPREFERENCESFILE );

                // This mirrors the roaming logic, with the local application-data path as the
                // fallback.
                if( System.IO.File.Exists(defaultLocalPath) )
                    _prefsFileLocal = defaultLocalPath;
                else
                    _prefsFileLocal = localPath; //if we can't find it, we'll try to write to local - future saves will look here first
            }                
        }


        /// <summary>
        /// Gets the path to the roaming preferences file based on the current application
        /// </summary>
        /// <returns>A string representing the path to the Preferences.xml file
        /// in the roaming application data folder</returns>
        private string GetPreferredRoamingPath()
        {
            // Produces <roaming app data>\vendor\app\Preferences.xml. The file need not exist.
            string applicationDataPath =
                System.Environment.GetFolderPath(
                System.Environment.SpecialFolder.ApplicationData);

            applicationDataPath = System.IO.Path.Combine( applicationDataPath, GetRelativeApplicationPath() );
            applicationDataPath = System.IO.Path.Combine( applicationDataPath, DEFAULTPREFERENCESFILE );

            return applicationDataPath;
        }

        /// <summary>
        /// Gets the path to the local preferences file based on the current application
        /// </summary>
        /// <returns>A string representing the path to the LocalPreferences.xml file
        /// in the local application data folder</returns>
        private string GetPreferredLocalPath()
        {
            // Produces <local app data>\vendor\app\LocalPreferences.xml, in the machine-local
            // rather than the roaming profile folder.
            string applicationDataPath =
                System.Environment.GetFolderPath(
                System.Environment.SpecialFolder.LocalApplicationData);
            applicationDataPath = System.IO.Path.Combine( applicationDataPath, GetRelativeApplicationPath() );
            applicationDataPath = System.IO.Path.Combine( applicationDataPath, LOCALPREFERENCESFILE );

            return applicationDataPath;
        }

        //This is the path that will be added under "Application Data" onto which the Preferences.xml and
        //LocalPreferences.xml will go
        private string GetRelativeApplicationPath()
        {
            return _relativeAppPath;
        }

        /// <summary>
        /// Layers three sources: the defaults, then the roaming file, then the local file. A file
        /// that fails to load is skipped and leaves the table as the earlier layers made it.
        /// </summary>
        private void init()
        {
            // Initialize with defaults
            _prefTable = GetDefaultHashtable();

            // Override anything in the XML file
            if (_prefsFile != null && File.Exists (_prefsFile))
            {
                // Only XML, argument and access errors are swallowed. Other failures, such as an
                // IOException, propagate out of the constructor.
                try
                {
                    XmlPreferencesReader reader = new XmlPreferencesReader ();
                    reader.LoadFile(_prefsFile);
                    // Whole entries are replaced, not just values. A loaded entry therefore brings
                    // its own category and Preference object in place of the default one.
                    CombineTables (_prefTable, reader.GetHashtable ());
                }
                catch (System.Xml.XmlException)
                {
                }
                catch (System.ArgumentException)
                {
                }
                catch (System.UnauthorizedAccessException)
                {
                }
            }
            
            // Override again with anything in the local XML file
            if (_prefsFileLocal != null && File.Exists (_prefsFileLocal))
            {
                try
                {
                    XmlPreferencesReader reader = new XmlPreferencesReader ();
                    reader.LoadFile(_prefsFileLocal);
                    // Applied last, so a key present in both files takes the local file's entry.
                    CombineTables (_prefTable, reader.GetHashtable ());
                }
                catch (System.Xml.XmlException)
                {
                }
                catch (System.ArgumentException)
                {
                }
                catch (System.UnauthorizedAccessException)
                {
                }
            }
        }

        #endregion +++++++++++++++++++++++++++++++++++++++++++++++++++++

        #region Private Instance Methods +++++++++++++++++++++++++++++++++++++++

        /// <summary>
        /// Only these eleven keys have defaults. Keys such as COPYTEXTTOCLIPBOARD, NUMUNDOOBJECTS
        /// and TABLEPROJECTION are absent until loaded or set, so their getters return false, 0 or
        /// null.
        /// </summary>
        private Hashtable GetDefaultHashtable()
        {
            Hashtable hashTable = new Hashtable();
            
            // These preferences are the default system settings
            hashTable[COPYBITMAPTOCLIPBOARD] = new Preference ( COPYBITMAPTOCLIPBOARD, SYSTEM, true );
            hashTable[PAPERANDLAYOUTUNITS] = new Preference ( PAPERANDLAYOUTUNITS, SYSTEM, "in" );
            hashTable[TABBEDMDI] = new Preference ( TABBEDMDI, SYSTEM, true );
            hashTable[MAXIMIZED] = new Preference ( MAXIMIZED, SYSTEM, true );
            // Stores the enum value itself; the MapResizeMethod getter unboxes it with a cast to
            // the enum.
            hashTable[MAPRESIZEMETHOD] = new Preference ( MAPRESIZEMETHOD, SYSTEM, TeltaTro.Mapping.ResizeMethod.PreserveZoom );

            // The window geometry and the file list are in the SYSTEMLOCAL category; the other
            // defaults are in SYSTEM.
            hashTable[FORMWIDTH] = new Preference (FORMWIDTH, SYSTEMLOCAL, FORMWIDTH_DEFAULT);
            hashTable[FORMHEIGHT] = new Preference (FORMHEIGHT, SYSTEMLOCAL, FORMHEIGHT_DEFAULT);
            hashTable[FORMLOCATIONX] = new Preference (FORMLOCATIONX, SYSTEMLOCAL, FORMLOCATIONX_DEFAULT);
            hashTable[FORMLOCATIONY] = new Preference (FORMLOCATIONY, SYSTEMLOCAL, FORMLOCATIONY_DEFAULT);
            hashTable[SHOWSTATUSBAR] = new Preference ( SHOWSTATUSBAR, SYSTEM, true);
            // Each instance gets its own empty collection, so lists are never shared between
            // Preferences objects.
            hashTable[FILEMRULIST] = new Preference( FILEMRULIST, SYSTEMLOCAL, new StringCollection() );

            return hashTable;
        }

        /// <summary>
        /// Copies each override into the main table by key. For example, main {a:1, b:2} with
        /// overrides {b:3, c:4} becomes {a:1, b:3, c:4}. If either table is null, nothing happens.
        /// </summary>
        private void CombineTables (Hashtable mainTable, Hashtable overridesTable)
        {
            if(mainTable != null && overridesTable != null)
            {
                foreach (DictionaryEntry entry in overridesTable)
                {
                    mainTable [entry.Key] = entry.Value;
                }
            }
        }

        #endregion ++++++++++++++++++++++++++++++++++++++++++++++

        #region IPreferences Interface Implementation
        /// <summary>
        /// Gets an <code>ArrayList</code> that contains all the preferences in the
        /// preference manager sorted by category.
        /// </summary>
        /// <returns>Returns a list of <code>Preference</code> objects from the preference manager
        /// sorted by category.  Returns an empty <code>ArrayList</code> if there are no categories
        /// </returns>
        public ArrayList GetSortedListByCategory()
        {
            // Every value in the table must be a Preference, or the cast below throws
            // InvalidCastException.
            ArrayList sortedList = new ArrayList();
            
            // Build a list
            IDictionaryEnumerator enumerator= _prefTable.GetEnumerator ();
            while (enumerator.MoveNext ())
            {
                sortedList.Add (((Preference)enumerator.Value));
            }

            // Sorting uses Preference.CompareTo, which orders by category and then by name. For
            // example, (system, tabbedMDI) comes before (systemlocal, formWidth).
            sortedList.Sort ();

            return sortedList;
        }

        /// <summary>
        /// Gets an <code>ArrayList</code> that contains all the preferences in the
        /// preference manager sorted by name.
        /// </summary>
        /// <returns>Returns a list of <code>Preference</code> objects from the preference manager
        /// sorted by name.  Returns an empty <code>ArrayList</code> if there are no categories
        /// </returns>
        public ArrayList GetSortedListByName()
        {
            // Orders by hashtable key rather than by the Preference's Name. For custom entries the
            // key is "owner.name".
            ArrayList list = new ArrayList();

            ICollection keyCollection = _prefTable.Keys;
            foreach (string key in keyCollection)
            {
                list.Add(key);
            }
            // ArrayList.Sort on strings uses the default culture-sensitive comparer.
            list.Sort ();	

            ArrayList sortedList = new ArrayList();
            foreach(string key in list)
            {
                sortedList.Add (_prefTable[key]);
            }

            return sortedList;
        }

        // Use this method to check if an application specific preference
        // has already been set
        public bool HasCustomPreference(string ownerName, string name)
        {
            // Both parts are trimmed before joining. For example, " Map " and "zoom " give the key
            // "Map.zoom", the same key SetCustomPreference builds.
            string key = ownerName.Trim() + '.' + name.Trim();

            // An entry that holds something other than a Preference counts as not set.
            Preference pref= (_prefTable[key] as Preference);
            if(pref != null)
                return true;
            return false;
        }

        public object GetCustomPreference(string ownerName, string name)
        {
            string key = ownerName.Trim() + '.' + name.Trim();

            // SetCustomPreference never stores null, because null fails every type test there. A
            // null return from this method therefore means the key was not found.
            Preference pref = (Preference) _prefTable[key];

            if( pref == null )
            {
                System.Console.WriteLine("could not find pref: {0}", name);
                return null;
            }

            return pref.Value;            
        }

        /// <summary>
        /// Allows a preference to be set for this preference manager
        /// </summary>
        /// <remarks>
        ///	This method only supports numbers, strings, booleans, coordsys and styles right now.
        /// </remarks>
        /// <param name="name">The name of the preference</param>
        /// <param name="val">The value of the preference</param>
        public void SetCustomPreference(string ownerName, string name, object val)
        {
            // Accepts only int, bool, string, CoordSys and Style values, including subclasses of
            // the last two. Null and other types throw ArgumentException.
            if(val is int || val is bool || val is string ||
                val is CoordSys || val is Style )
            {
                string key = ownerName.Trim() + '.' + name.Trim();

                Preference pref = (Preference) _prefTable[key];
                if(pref == null)
                {
                    // A new entry is named by its full dotted key under CUSTOM. An existing entry
                    // keeps its category and only changes its value.
                    pref = new Preference(key, CUSTOM, val);                
                    _prefTable[key] = pref;
                }
                else
                {
                    pref.Value = val;
                }
            }
            else
            {
                throw new System.ArgumentException("The specified value must be of type Int, String, Boolean, or CoordSys.");
            }
        }
        #endregion

        #region IPreferenceWriter Interface Implementation

        /// <summary>
        /// Commit the changes to data store.
        /// </summary>
        public void Save()
        {
            // Reads the file back from disk and lays the in-memory table over it. Keys found only
            // on disk survive, and in-memory values win on a shared key.
            if (_prefsFile != null && File.Exists (_prefsFile))
            {
                XmlPreferencesReader reader = new XmlPreferencesReader ();
                try
                {
                    reader.LoadFile(_prefsFile);
                    Hashtable saveTable = reader.GetHashtable ();
                    CombineTables (saveTable, _prefTable);
                    // The merged table replaces the in-memory one, so disk-only keys become
                    // readable in this session.
                    _prefTable = saveTable;
                }
                catch (System.Xml.XmlException)
                {
                }
                catch (System.ArgumentException)
                {
                }
                catch (System.UnauthorizedAccessException)
                {
                }
            }
            
            if (_prefsFileLocal != null && File.Exists (_prefsFileLocal))
            {
                XmlPreferencesReader reader = new XmlPreferencesReader ();
                try
                {
                    reader.LoadFile(_prefsFileLocal);
                    Hashtable saveTable = reader.GetHashtable ();
                    // Merges with the table that the roaming step may already have replaced. Both
                    // files are then written from one combined table.
                    CombineTables (saveTable, _prefTable);
                    _prefTable = saveTable;
                }
                catch (System.Xml.XmlException)
                {
                }
                catch (System.ArgumentException)
                {
                }
                catch (System.UnauthorizedAccessException)
                {
                }
            }

            // The roaming file is written first. The flag tells the writer which of the two files
            // it is producing.
            SaveFile(_prefsFile, false);
            SaveFile(_prefsFileLocal, true);
        }

        /// <summary>
        /// If the target exists and is read-only, the write goes to the matching application-data
        /// path instead. The field keeps its old value, so the next Save redirects again.
        /// </summary>
        private void SaveFile(string path, bool local )
        {
            //if the file is read-only, redirect it
            if( File.Exists(path) && ( (File.GetAttributes(path) & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly ) )
                path = local ? GetPreferredLocalPath() : GetPreferredRoamingPath();

            // Writes only when the target is missing or writable. If the redirected path is also
            // read-only, nothing is written and no error is raised.
            if (!File.Exists(path) || (File.Exists(path) && ( (File.GetAttributes(path) & System.IO.FileAttributes.ReadOnly) != System.IO.FileAttributes.ReadOnly)))
            {
                Console.WriteLine("writing prefs file to: {0}", path);
                
                XmlPreferencesWriter writer = new XmlPreferencesWriter();
                // The writer receives this object rather than the table, so it reads values
                // through this class's members.
                writer.WriteTo(this, local, path);
            }
        }

        #endregion

        #region Private IPreferenceSerializer hash accessors used by IPreferenceSerializer properties defined below

        /// <summary>
        /// A missing key returns false and logs to the console. A stored value that is not a bool
        /// throws InvalidCastException when unboxed.
        /// </summary>
        private bool GetBoolPref(string prefName)
        {
            Preference pref = (_prefTable[prefName] as Preference);
            if(pref != null)
            {
                return (bool)(pref.Value);
            }
            else
            {
                System.Console.WriteLine("pref is null");
                return false;
            }
        }

        /// <summary>
        /// An existing entry is updated in place and keeps its category. A missing key is created
        /// under SYSTEM, even for keys whose default uses SYSTEMLOCAL.
        /// </summary>
        private void SetBoolPref(string prefName, bool b)
        {
            Preference pref = (_prefTable[prefName] as Preference);
            if(pref != null)
                pref.Value = b;
            else
                _prefTable[prefName] = new Preference( prefName, SYSTEM, b );
        }

        /// <summary>
        /// A missing key returns 0. The unbox needs an exact int, so a long or a string value
        /// throws.
        /// </summary>
        private int GetIntPref(string prefName)
        {
            Preference pref = (_prefTable[prefName] as Preference);
            if(pref != null)
            {
                return (int)(pref.Value);
            }
            else
            {
                System.Console.WriteLine("pref " + prefName + " is null");
                return 0;
            }
        }

        private void SetIntPref(string prefName, int i)
        {
            Preference pref = (_prefTable[prefName] as Preference);
            if(pref != null)
                pref.Value = i;
            else
                _prefTable[prefName] = new Preference( prefName, SYSTEM, i );
        }

        /// <summary>
        /// Any stored type is returned as its ToString text, so a non-string value still reads as a
        /// string.
        /// </summary>
        private string GetStringPref(string prefName)
        {
            Preference pref = (_prefTable[prefName] as Preference);
            if(pref != null)
            {
                return pref.Value.ToString();
            }
            else
            {
                System.Console.WriteLine("pref " + prefName + " is null");
                return null;
            }
        }

        private void SetStringPref(string prefName, string s)
        {
            Preference pref = (_prefTable[prefName] as Preference);
            if(pref != null)
                pref.Value = s;
            else
                _prefTable[prefName] = new Preference( prefName, SYSTEM, s );
        }

        /// <summary>
        /// Unlike the other getters, a missing key returns null without logging. A value of another
        /// type throws on the cast.
        /// </summary>
        private StringCollection GetStringList(string prefName)
        {
            Preference pref = (_prefTable[prefName] as Preference);
            if(pref != null)
            {
                return (StringCollection) pref.Value;
            }
            else
                return null;
        }

        private void SetStringList(string prefName, StringCollection strings)
        {
            Preference pref = (_prefTable[prefName] as Preference);
            if(pref != null)
                pref.Value = strings;
            else
                _prefTable[prefName] = new Preference( prefName, SYSTEM, strings );
        }

        /// <summary>
        /// Uses 'as', so a value of another type reads as null instead of throwing.
        /// </summary>
        private TeltaTro.Geometry.CoordSys GetCoordSysPref(string prefName)
        {
            Preference pref = (_prefTable[prefName] as Preference);
            if(pref != null)
            {
                return pref.Value as TeltaTro.Geometry.CoordSys;
            }
            else
            {
                System.Console.WriteLine("pref " + prefName + " is null");
                return null;
            }
        }

        private void SetCoordSysPref(string prefName, TeltaTro.Geometry.CoordSys c)
        {
            Preference pref = (_prefTable[prefName] as Preference);
            if(pref != null)
                pref.Value = c;
            else
                _prefTable[prefName] = new Preference( prefName, SYSTEM, c );
        }

        /// <summary>
        /// Also uses 'as', so any non-Style value reads as null.
        /// </summary>
        private TeltaTro.Styles.Style GetStylePref(string prefName)
        {
            Preference pref = (_prefTable[prefName] as Preference);
            if(pref != null)
            {
                return pref.Value as TeltaTro.Styles.Style;
            }
            else
            {
                System.Console.WriteLine("pref " + prefName + " is null");
                return null;
            }
        }

        private void SetStylePref(string prefName, TeltaTro.Styles.Style s)
        {
            Preference pref = (_prefTable[prefName] as Preference);
            if(pref != null)
                pref.Value = s;
            else
                _prefTable[prefName] = new Preference( prefName, SYSTEM, s );
        }

        #endregion  ++++++++++++++++++++++++++++++++++++++++++++++

        #region IPreferenceSerializer Property Implementation

        /// <summary>
        /// FormWidth through FormLocationY have defaults, so they return 900, 700, 100 and 100
        /// unless a file or a setter changed them.
        /// </summary>
        public int FormWidth
        {
            get { return GetIntPref(FORMWIDTH); }
            set{
                SetIntPref(FORMWIDTH, value); 
            }
        }

        public int FormHeight
        {
            get { return GetIntPref(FORMHEIGHT); }
            set{
                SetIntPref(FORMHEIGHT, value); 
            }
        }

        public int FormLocationX
        {
            get { return GetIntPref(FORMLOCATIONX); }
            set{
                SetIntPref(FORMLOCATIONX, value); 
            }
        }

        public int FormLocationY
        {
            get { return GetIntPref(FORMLOCATIONY); }
            set{
                SetIntPref(FORMLOCATIONY, value); 
            }
        }

        public bool ShowStatusBar
        {
            get { return GetBoolPref(SHOWSTATUSBAR); }
            set { SetBoolPref (SHOWSTATUSBAR, value); }
        }

        public bool TabbedMDI
        {
            get{ return GetBoolPref(TABBEDMDI); }
            set{ SetBoolPref(TABBEDMDI, value); }
        }

        public bool Maximized
        {
            get{ return GetBoolPref(MAXIMIZED); }
            set{ SetBoolPref(MAXIMIZED, value); }
        }

        /// <summary>
        /// The fallback matches the default placed in the table, so a missing entry reads the same
        /// as a fresh one.
        /// </summary>
        public TeltaTro.Mapping.ResizeMethod MapResizeMethod
        {
            get
            {
                Preference pref = (_prefTable[MAPRESIZEMETHOD] as Preference);
                if(pref != null)
                {
                    return (TeltaTro.Mapping.ResizeMethod)(pref.Value);
                }
                else
                {
                    System.Console.WriteLine("pref is null");
                    return TeltaTro.Mapping.ResizeMethod.PreserveZoom;
                }
            }

            set
            {
                Preference pref = (_prefTable[MAPRESIZEMETHOD] as Preference);
                if(pref != null)
                    pref.Value = value;
                else
                    _prefTable[MAPRESIZEMETHOD] = new Preference( MAPRESIZEMETHOD, SYSTEM, value );
            }
        }
        
        public bool CopyTextToClipboard 
        {
            get { return GetBoolPref(COPYTEXTTOCLIPBOARD); }
            set { SetBoolPref(COPYTEXTTOCLIPBOARD, value); }
        }

        public bool CopyBitmapToClipboard 
        {
            get { return GetBoolPref(COPYBITMAPTOCLIPBOARD); }
            set { SetBoolPref(COPYBITMAPTOCLIPBOARD, value); }
        }

        public bool CopyMetafileToClipboard 
        {
            get { return GetBoolPref(COPYMETAFILETOCLIPBOARD); }
            set { SetBoolPref(COPYMETAFILETOCLIPBOARD, value); }
        }

        public bool HouseNumsBeforeStreet 
        {
            get { return GetBoolPref(HOUSENUMSBEFORESTREET); }
            set { SetBoolPref(HOUSENUMSBEFORESTREET, value); }
        }

        public string PaperAndLayoutUnits 
        {
            get { return GetStringPref(PAPERANDLAYOUTUNITS); }
            set { SetStringPref(PAPERANDLAYOUTUNITS, value); }
        }

        /// <summary>
        /// This key has no default, so the value is 0 until a file or the setter provides one.
        /// </summary>
        public int NumUndoObjects 
        {
            get { return GetIntPref(NUMUNDOOBJECTS); }
            set { SetIntPref(NUMUNDOOBJECTS, value); }
        }

        public bool DisplayPreVer4TrueType 
        {
            get { return GetBoolPref(DISPLAYPREVER4TRUETYPE); }
            set { SetBoolPref(DISPLAYPREVER4TRUETYPE, value); }
        }

        public bool DateWindowingOff 
        {
            get { return GetBoolPref(DATEWINDOWINGOFF); }
            set { SetBoolPref(DATEWINDOWINGOFF, value); }
        }

        public int DateWindowingValue 
        {
            get { return GetIntPref(DATEWINDOWINGVALUE); }
            set { SetIntPref(DATEWINDOWINGVALUE, value); }
        }

        public TeltaTro.Geometry.CoordSys TableProjection 
        {
            get { return GetCoordSysPref(TABLEPROJECTION); }
            set { SetCoordSysPref(TABLEPROJECTION, value); }
        }

        public TeltaTro.Geometry.CoordSys SessionProjection 
        {
            get { return GetCoordSysPref(SESSIONPROJECTION); }
            set { SetCoordSysPref(SESSIONPROJECTION, value); }
        }

        /// <summary>
        /// Returns null when the stored style is any Style other than an AreaStyle.
        /// </summary>
        public AreaStyle DefaultRegionStyle
        {
            get { return GetStylePref(DEFAULTREGIONSTYLE) as AreaStyle; }
            set { SetStylePref(DEFAULTREGIONSTYLE, value); }
        }

        /// <summary>
        /// With no stored name, this falls back to the system default printer by constructing
        /// PrinterSettings. If that printer is invalid, the result is null.
        /// </summary>
        public string PreferredPrinterName
        {
            get 
            { 
                Preference pref = (_prefTable[PREFERREDPRINTERNAME] as Preference);
                if(pref != null)
                {
                    return pref.Value.ToString();
                }
                else
                {
                    try
                    {
                        PrinterSettings ps = new PrinterSettings ();
                        return ps.PrinterName;
                    }
                    catch( InvalidPrinterException )
                    {
                        return null;
                    }
                }
            }

            // Unlike the typed Set helpers, a new entry here is created under SYSTEMLOCAL, which
            // matches the category of the other machine-specific values.
            set
            {
                Preference pref = (_prefTable[PREFERREDPRINTERNAME] as Preference);
                if(pref != null)
                    pref.Value = value;
                else
                    _prefTable[PREFERREDPRINTERNAME] = new Preference( PREFERREDPRINTERNAME, SYSTEMLOCAL, value );
            }
        }

        /// <summary>
        /// Builds a fresh PrinterSettings on each read. Margins are in hundredths of an inch, so 25
        /// means a quarter inch on every side. An invalid printer returns null.
        /// </summary>
        public PrinterSettings PreferredPrinterSettings 
        {
            get 
            {
                try
                {
                    PrinterSettings printerSettings = new PrinterSettings();
                    printerSettings.PrinterName = PreferredPrinterName;

                    if (printerSettings.IsValid)
                    {
                        printerSettings.DefaultPageSettings.Margins = new System.Drawing.Printing.Margins(25, 25, 25, 25);
                        return printerSettings;
                    }
                    return null;
                }
                catch( InvalidPrinterException )
                {
                    return null;
                }
            }
            // Only the printer name is stored; margins and other settings on the given object are
            // dropped.
            set { PreferredPrinterName = value.PrinterName; }
        }

        /// <summary>
        /// Returns the stored collection itself, so adding to it changes the preference without
        /// calling the setter.
        /// </summary>
        public StringCollection FileMruList
        {
            get { return GetStringList(FILEMRULIST); }
            set { SetStringList(FILEMRULIST, value); }
        }
        #endregion ++++++++++++++++++++++++++++++++++++++++++++++

    }
}
