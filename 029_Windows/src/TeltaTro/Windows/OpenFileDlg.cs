using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Forms;

namespace TeltaTro.Windows
{
    /// <summary>
    /// The public open-file dialog. Its native dialog (OpenFileDlgInternal over FileDialogs) is not in
    /// this build, so it shows a plain Windows Forms OpenFileDialog with the filters it is given: there
    /// is no open-options combo box and no DBMS table list.
    /// </summary>
    public class OpenFileDlg
    {
        // Shows the dialog. On OK it keeps the chosen directory, the file names in it and the
        // filter, and raises FileTypeChange when another file type was chosen.
        public DialogResult ShowDialog(IWin32Window owner)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                // Each filter is "label|pattern", so joining them gives the dialog's filter string
                dlg.Filter = string.Join("|", _filters.Cast<string>());
                dlg.FilterIndex = FilterIndex;
                dlg.InitialDirectory = Directory;
                dlg.Multiselect = MultiSelect;
                dlg.CheckFileExists = CheckFileExists;
                DialogResult result = dlg.ShowDialog(owner);
                if (result == DialogResult.OK)
                {
                    Directory = Path.GetDirectoryName(dlg.FileName);
                    _fileNames = dlg.FileNames.Select(Path.GetFileName).ToArray();
                    if (dlg.FilterIndex != FilterIndex)
                    {
                        FilterIndex = dlg.FilterIndex;
                        FileTypeChange?.Invoke(this, EventArgs.Empty);
                    }
                }
                return result;
            }
        }

        // Raised when the file type chosen in the dialog changes
        public event EventHandler FileTypeChange;

        // The dialog's strings (file type filters and open options)
        protected ResourceManager Resources
        {
            get
            {
                return _resources;
            }
        }

        // Gets the file name filters, each "label|filter_pattern"
        public StringCollection Filters
        {
            get
            {
                return _filters;
            }
        }

        // Gets or sets the 1 based index of the filter shown; after OK, the one chosen
        public int FilterIndex { get; set; } = 1;

        // Gets the label of the filter shown in the Files of Type combo box
        public string FileTypeValue
        {
            get
            {
                string filter = _filters[FilterIndex - 1];
                return filter.Substring(0, filter.IndexOf('|'));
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

        // Gets or sets the 0 based index of the selected open option
        public int OpenOptionsIndex { get; set; }

        // True if the open options can be chosen
        public bool OpenOptionsEnabled { get; set; } = true;

        // Gets the selected open option, or "" when the options are disabled. Without the combo box
        // the selection is the one OpenOptionsIndex makes.
        public string OpenOption
        {
            get
            {
                if (OpenOptionsEnabled && OpenOptionsIndex >= 0 && OpenOptionsIndex < _openOptions.Count)
                    return _openOptions[OpenOptionsIndex];
                return "";
            }
        }

        // Gets or sets the initial directory; after OK, the directory of the chosen files
        public string Directory { get; set; }

        // Gets the chosen file names, relative to Directory
        public string[] FileNames
        {
            get
            {
                return _fileNames;
            }
        }

        // Gets or sets a value indicating whether the user can select multiple files
        public bool MultiSelect { get; set; }

        // Gets or sets a value indicating whether the dialog box checks that the file exists
        public bool CheckFileExists { get; set; }

        // The dbms table chosen; the plain dialog has no dbms table list, so none is
        public bool DbmsSelected { get; set; }
        public string DbmsConnectionName { get; set; }
        public string DbmsOwnerName { get; set; }
        public string DbmsTableName { get; set; }

        private static readonly ResourceManager _resources = new ResourceManager(typeof(OpenFileDlg));
        private readonly StringCollection _filters = new StringCollection();
        private readonly StringCollection _openOptions = new StringCollection();
        private string[] _fileNames;
    }
}
