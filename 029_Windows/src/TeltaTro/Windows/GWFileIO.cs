using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;

unsafe
class ConnListItem
{
    // Member Variables
    public string Name;
    public string Qualifier;

    public ConnListItem()
    {
    }
}

unsafe
class OwnerListItem
{
    // Member Variables
    public string Name;
    public bool   bDefault;
}

unsafe
class TableListItem
{
    // Member Variables
    public string Name;
}

namespace TeltaTro.Windows
{
    unsafe
    internal class mPlace
    {
        // Contructors

        public mPlace(string title, string path)
        {
            // Validate Arg1 - title
            if (title == null)
                throw new ArgumentNullException();
            // Empty titles and paths are rejected as well as null ones.
            if (title.Length == 0)
                throw new ArgumentException();

            // Validate Arg2 - path
            if (path == null)
                throw new ArgumentNullException();
            if (path.Length == 0)
                throw new ArgumentException();

            _title = title;
            _path = path;
        }

        // Properties

        public string Title
        {
            get
            {
                return _title;
            }
        }

        public string Path
        {
            get
            {
                return _path;
            }
        }

        // Member Variables

        private string _title;
        private string _path;
    }

    unsafe
    internal class mPlacesList
    {
        // Constructors

        public mPlacesList()
        {
            // Slots may be left null; Count counts only filled ones, so places need not be
            // contiguous.
            _places = new mPlace[MaxPlaces];
            Clear();
        }

        // Methods

        public void Clear()
        {
            for (int i = 0; i < MaxPlaces; i++)
                _places[i] = null;
        }

        // Properties

        public mPlace this[int index]
        {
            get
            {
                // Index must be in 0 through MaxPlaces - 1, that is 0 to 4.
                if (index >= 0 && index < MaxPlaces)
                    return _places[index];
                else
                    throw new ArgumentOutOfRangeException();
            }
            set
            {
                if (index >= 0 && index < MaxPlaces)
                    _places[index] = value;
                else
                    throw new ArgumentOutOfRangeException();
            }
        }

        public int Count
        {
            get
            {
                int cnt = 0;
                // Scans all five slots because null entries may sit between filled ones.
                for (int i = 0; i < MaxPlaces; i++)
                {
                    if (_places[i] != null)
                        cnt++;
                }
                return cnt;
            }
        }

        public static int MaxPlaces
        {
            get
            {
                return _maxPlaces;
            }
        }

        // Member Variables

        private mPlace[] _places;
        private const int _maxPlaces = 5;
    }

    unsafe
    internal partial class OpenFileDlgInternal
    {
        // Constructors

        public OpenFileDlgInternal()
        {
            // The native block lives in unmanaged memory so its address stays fixed while native
            // dialog code holds it; the finalizer or Dispose frees it, and nothing else may.
            _fileDialogs = (FileDialogs*)Marshal.AllocHGlobal(sizeof(FileDialogs));
            *_fileDialogs = new FileDialogs();

            _places = new mPlacesList();
            _filters = new StringCollection();
            _openOptions = new StringCollection();

            _resourceFilename = null;
            // Reset must run after the collections and places list exist, since it clears them and
            // then fills the native block with its defaults.
            Reset();
        }

        // Methods

        public DialogResult ShowDialog()
        {
            return ShowDialog((IWin32Window)null);
        }

        public IntPtr Handle
        {
            get
            {
                // Windows form that contains the file preview,
                // file type combo box, and read-only checkbox
                return new IntPtr(_fileDialogs->lpOFN.hWndOwner);
            }
        }

        // Used to refresh the open options combobox
        // Deleting all the items and re-adding. This is used
        // primarily when the dbms connection changes
        public void OpenOptionsRefresh()
        {
            // Only valid while the dialog is open, because the owner window handle comes from the
            // native block.
            HWND__* hwndListBox = GetDlgItem(_fileDialogs->lpOFN.hWndOwner,
                                             IdcOpenOptions);
            // Emptying the combo first keeps options from being listed twice when the list is
            // refilled after a connection change.
            SendMessageW(hwndListBox, CB_RESETCONTENT, 0u, 0);
            for (int i = 0; i < _openOptions.Count; i++)
            {
                // Each string is copied to a new global Unicode buffer that is not freed here.
                char* str = StringToLPTSTR(_openOptions[i]);
                SendMessageW(hwndListBox, CB_ADDSTRING, 0u, str);
            }
            // Selects the first entry, so after a refresh the earlier choice is not kept.
            SendMessageW(hwndListBox, CB_SETCURSEL, 0u, 0);
        }

        // Sets the file name
        public string FileName
        {
            set
            {
                _fileName = value;
            }
        }

        // Gets or sets the initial directory displayed by the file
        // dialog box
        public string Directory
        {
            get
            {
                return _directory;
            }
            set
            {
                _directory = value;
            }
        }

        // Gets or sets the file dialog title
        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                _title = value;
            }
        }

        // Gets or sets the default file extension
        public string DefaultExt
        {
            get
            {
                return _defaultExt;
            }
            set
            {
                _defaultExt = value;
            }
        }

        // Gets the selected file names
        public string[] FileNames
        {
            get
            {
                return _fileNames;
            }
        }

        // Gets the file name filters
        // All the filters that the user wants listed in the 
        // File Name dropdown in the format:
        //        "label"\tab"filter_pattern"\tab.... 
        // Each filter item after the first one should begin with a \t
        public StringCollection Filters
        {
            get
            {
                return _filters;
            }
        }

        // Gets the strings that can be used in the Open Options combo box
        public StringCollection OpenOptions
        {
            get
            {
                return _openOptions;
            }
        }

        // Gets the string that was select in the Open Option combo box
        public string OpenOption
        {
            get
            {
                // Reads the option straight from native memory, so the value reflects what the
                // dialog last wrote there.
                return LPTSTRToString(_fileDialogs->lpOFN.OpenOption);
            }
        }

        // Gets the string that is displayed in the Open Option label
        public string OpenOptionLabel
        {
            get
            {
                return LPTSTRToString(_fileDialogs->lpOFN.OpenOptionLabel);
            }
        }

        // True if the Open Option combo box and label are enabled,
        // otherwise false
        public bool OpenOptionsEnabled
        {
            get
            {
                return (_fileDialogs->lpOFN.OpenOptionsEnabled != 0);
            }
            set
            {
                _fileDialogs->lpOFN.OpenOptionsEnabled = value ? 1 : 0;
            }
        }

        // Gets or sets the selected open option
        // This is the 0 based index of the option in the combo box
        public int OpenOptionsIndex
        {
            get
            {
                return _fileDialogs->lpOFN.OpenOptionIndex;
            }
            set
            {
                _fileDialogs->lpOFN.OpenOptionIndex = value;
            }
        }

        // Gets the string that is shown in the Files of
        // Type combo box
        public string FileTypeValue
        {
            get
            {
                // Asks the native side for the current text of the Files of Type combo; an empty
                // or null pointer comes back as what PtrToStringUni gives for it.
                char* ch = __getFileTypeValue(_fileDialogs);
                return LPTSTRToString(ch);
            }
        }

        // Gets or sets the index to the file Name filter to display
        // by default. The value is 0 based
        public int FilterIndex
        {
            get
            {
                return _filterIndex;
            }
            set
            {
                _filterIndex = value;
            }
        }

        // Gets or sets a value indicating whether the user can select
        // multiple files
        public bool MultiSelect
        {
            get
            {
                return _multiSelect;
            }
            set
            {
                _multiSelect = value;
            }
        }

        // Gets or sets a value indicating whether the readonly
        // check box should be visable
        public bool ShowReadOnly
        {
            get
            {
                return _showReadOnly;
            }
            set
            {
                _showReadOnly = value;
            }
        }

        // Gets a value indicating if the readonly check
        // box is checked
        public bool ReadOnly
        {
            get
            {
                return _readOnly;
            }
        }

        // Gets or sets a value indicating whether shortcuts should
        // be dereferenced
        public bool DereferenceLinks
        {
            get
            {
                return _dereferenceLinks;
            }
            set
            {
                _dereferenceLinks = value;
            }
        }

        // Gets or sets a value indicating whether the dialog box
        // checks that the specified file exists
        public bool CheckFileExists
        {
            get
            {
                return _checkFileExists;
            }
            set
            {
                _checkFileExists = value;
            }
        }

        // Gets or sets a value indicating whether the returned file name
        // must exist or not
        public bool CheckPathExists
        {
            get
            {
                return _checkPathExists;
            }
            set
            {
                _checkPathExists = value;
            }
        }

        // Gets or sets a value indicating whether the help button appears
        public bool ShowHelp
        {
            get
            {
                return _showHelp;
            }
            set
            {
                _showHelp = value;
            }
        }

        // Gets or sets a value indicating whether to show the open options ui
        public bool ShowOpenOptions
        {
            get
            {
                return _showOpenOptions;
            }
            set
            {
                _showOpenOptions = value;
            }
        }

        // Gets or sets the string displayed in the Open Option label
        public string OpenOptionsLabel
        {
            get
            {
                return _openOptionsLabel;
            }
            set
            {
                _openOptionsLabel = value;
            }
        }

        // Gets or sets a value indicating whether to show the dbms ui
        public bool ShowDbms
        {
            get
            {
                return _showDbms;
            }
            set
            {
                _showDbms = value;
            }
        }

        // Gets or sets a value indicating whether a dbms table
        // was selected
        public bool DbmsSelected
        {
            get
            {
                return _dbmsSelected;
            }
            set
            {
                _dbmsSelected = value;
            }
        }

        // Gets or sets a value indicating whether to use the last
        // dbms selection
        public bool DbmsUseLastSelected
        {
            get
            {
                return _dbmsUseLastSelected;
            }
            set
            {
                _dbmsUseLastSelected = value;
            }
        }

        // Gets or sets the connection string selected
        public string DbmsConnectionName
        {
            get
            {
                return _dbmsConnectionName;
            }
            set
            {
                _dbmsConnectionName = value;
            }
        }

        // Gets or sets the owner string selected
        public string DbmsOwnerName
        {
            get
            {
                return _dbmsOwnerName;
            }
            set
            {
                _dbmsOwnerName = value;
            }
        }

        // Gets or sets the table string selected
        public string DbmsTableName
        {
            get
            {
                return _dbmsTableName;
            }
            set
            {
                _dbmsTableName = value;
            }
        }

        // Gets the tables to open if more than one was selected
        public string[] DbmsTables
        {
            get
            {
                return _dbmsTables;
            }
        }

        // Called to inform client of help button events
        public HelpProc HelpCallback
        {
            set
            {
                helpCallback = value;
            }
        }

        // Called to inform client of OfnFileOk events
        public FileOkProc FileOkCallback
        {
            set
            {
                fileOkCallback = value;
            }
        }

        // Called to inform client of OfnGetConnections events
        public GetConnectionsProc GetConnectionsCallback
        {
            set
            {
                getConnectionsCallback = value;
            }
        }

        // Called to inform client of OfnGetOwners events
        public GetOwnersProc GetOwnersCallback
        {
            set
            {
                getOwnersCallback = value;
            }
        }

        // Called to inform client of OfnGetTables events
        public GetTablesProc GetTablesCallback
        {
            set
            {
                getTablesCallback = value;
            }
        }

        public NewConnectionProc NewConnectionCallback
        {
            get { return newConnectionCallback; }
            set { newConnectionCallback = value; }
        }

        public FilterTableTypeProc FilterTableTypeCallback
        {
            get { return filterTableTypeCallback; }
            set { filterTableTypeCallback = value; }
        }

        public TableTypeChangedProc TableTypeChangedCallback
        {
            get { return tableTypeChangedCallback; }
            set { tableTypeChangedCallback = value; }
        }

        // Gets the list of locations in the Places Bar
        public mPlacesList Places
        {
            get
            {
                return _places;
            }
        }


        // Resets the properties to their default values
        public void Reset()
        {
            _fileName           = null;
            _directory          = null;
            _title              = null;
            _fileNames          = null;
            // Reset starts the filter index at 1, while ClearResults sets -1 until a file result
            // fills it in.
            _filterIndex        = 1;
            _defaultExt         = null;
            _dereferenceLinks   = true;
            _checkFileExists    = false;
            _checkPathExists    = false;
            _multiSelect        = false;
            _showHelp           = false;
            _showReadOnly       = false;
            _readOnly           = false;
            _showOpenOptions    = false;
            _showDbms           = false;
            _dbmsSelected       = false;
            _dbmsUseLastSelected = false;
            _dbmsConnectionName = null;
            _dbmsOwnerName      = null;
            _dbmsTableName      = null;
            _dbmsTables         = null;

            // Places, filters and options are cleared in place, so anyone holding these objects
            // sees them empty.
            _places.Clear();
            _filters.Clear();
            _openOptions.Clear();
            _openOptionsLabel   = null;

            // The native block is reinitialised last, after all managed defaults are set.
            OPENFILENAMEAEx_InitDefault(_fileDialogs);
        }

        // Called by the dialog box to set the results of the dialog
        private bool SetResultsCallback(tagOFR *results)
        {
            // clears members
            ClearResults();

            // The native flag is an int; any nonzero value means a table was picked and the file
            // fields stay as ClearResults left them.
            _dbmsSelected = (results->DbmsSelected != 0);
            if (_dbmsSelected)
                return SetDbmsResults(results);
            else
                return SetFileResults(results);
        }

        // Clears file and dbms members
        private void ClearResults()
        {
            _fileName          = null;
            _directory         = null;
            _fileNames         = null;
            // -1 marks that no filter index came back from the dialog yet.
            _filterIndex       = -1;
            _readOnly          = false;
            _dbmsConnectionName = null;
            _dbmsOwnerName     = null;
            _dbmsTableName     = null;
            _dbmsTables        = null;
        }

        // converts a C# string to a null terminated,
        // utf string as a C++ null terminted string
        private char* StringToLPTSTR(string str)
        {
            // The buffer comes from AllocHGlobal and must be freed with FreeHGlobal by whoever
            // takes the pointer.
            IntPtr ptr = Marshal.StringToHGlobalUni(str);
            return (char*) ptr;
        }

        // converts a C++ utf null terminated string
        // to a C# string
        private string LPTSTRToString(char* str)
        {
            IntPtr ptr = new IntPtr(str);
            return Marshal.PtrToStringUni(ptr);
        }

        // converts a C++ utf null terminated string
        // to a C# string
        private string LPTSTRToString(char* str, uint size)
        {
            IntPtr ptr = new IntPtr(str);
            // Reads exactly size characters, so the text need not be null terminated and may
            // contain embedded nulls.
            return Marshal.PtrToStringUni(ptr, (int) size);
        }

        // attempt to get a satellite assembly via UI Culture info
        // if not found returns null
        private Assembly GetSatelliteAssembly(Assembly defaultAssembly, System.Globalization.CultureInfo uiCultureInfo)
        {
            Assembly asm = null;
            // A missing or unloadable satellite assembly is not an error; null tells the caller to
            // use the default resources.
            try 
            {
                asm           = defaultAssembly.GetSatelliteAssembly(uiCultureInfo);
            } 
            catch (System.IO.FileNotFoundException)
            {
                // just a warning
            }
            catch (System.IO.FileLoadException)
            {
                // just a warning
            }
            return asm;
        }

        // Dialog Properties
        private string _fileName;
        private string _directory;
        private string _title;
        private string[] _fileNames;
        private StringCollection _filters;
        private StringCollection _openOptions;
        private string _openOptionsLabel;
        private string _defaultExt;
        private int _filterIndex;
        private bool _checkFileExists;
        private bool _checkPathExists;
        private bool _dereferenceLinks;
        private bool _multiSelect;
        private bool _showHelp;
        private bool _showReadOnly;
        private bool _readOnly;
        private bool _showOpenOptions;
        private bool _showDbms;
        private mPlacesList _places;

        // Dbms Properties
        private bool _dbmsSelected;
        private bool _dbmsUseLastSelected;
        private string _dbmsConnectionName;
        private string _dbmsOwnerName;
        private string _dbmsTableName;
        private string[] _dbmsTables;

        /// <summary>
        /// Size of the buffer that receives the selected file list.
        /// </summary>
        private static int _cbFileList = 8192;

        // control id of the open options combo box
        private const int IdcOpenOptions = 514;
        
        // current resource file name
        private string _resourceFilename;

        private HelpProc helpCallback;
        private FileOkProc fileOkCallback;
        private NewConnectionProc newConnectionCallback;
        private FilterTableTypeProc filterTableTypeCallback;
        private TableTypeChangedProc tableTypeChangedCallback;
        private GetConnectionsProc getConnectionsCallback;
        private GetOwnersProc getOwnersCallback;
        private GetTablesProc getTablesCallback;

        // pointer to native structure
        private FileDialogs* _fileDialogs;
    }
}
