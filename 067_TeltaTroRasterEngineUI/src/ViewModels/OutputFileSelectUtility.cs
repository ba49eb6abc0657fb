/*
 * Shows a Save As dialog for choosing an output file, seeded from OutputFileBrowseEventArgs with a
 * default name, folder, extension, filter list and filter index. FileBrowserCommand creates one
 * RelayCommand on first access that runs OnRequestBrowseFile. When the user confirms, the chosen
 * path and filter index are stored and read back through SelectedOutputFile and
 * SelectedFilterIndex; on cancel they fall back to the input values. SelectedDriverId is only
 * stored and returned here.
 */
using TeltaTro.RasterEngine.UI.Common.Commands;
using TeltaTro.RasterEngine.UI.Resources;
using Microsoft.Win32;
using System;
using System.Windows.Input;
using System.IO;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// Callers read the Selected properties after running FileBrowserCommand; each run overwrites
    /// the results of the previous one.
    /// </summary>
    public class OutputFileSelectUtility
    {
        #region PrivateVariables

        private string _selectedOutputFile = null;
        private string _selectedDriverId = null;
        private RelayCommand _fileBrowserCommand = null;

        //Selected ExportFilter Index.
        private int _selectedFilterIndex;

        #endregion PrivateVariables

        #region Public Methods

        /// <summary>
        /// Initializes a new instance of the OutputFileSelectUtility class.
        /// </summary>
        public OutputFileSelectUtility(OutputFileBrowseEventArgs eventArgs)
        {
            // A null argument is replaced by an empty instance, so the dialog setup can read its
            // properties; they are then null or zero.
            this.BrowserEventArgs = eventArgs ?? new OutputFileBrowseEventArgs();
        }

        #endregion Public Methods

        #region Public Properties

        public OutputFileBrowseEventArgs BrowserEventArgs { get; set; }

        public string SelectedOutputFile
        {
            get { return _selectedOutputFile; }
            set
            {
                _selectedOutputFile = value;
            }
        }

        public string SelectedDriverId
        {
            get { return _selectedDriverId; }
            set { _selectedDriverId = value; }
        }
        
        public int SelectedFilterIndex
        {
            get { return _selectedFilterIndex; }
            set { _selectedFilterIndex = value; }
        }

        #endregion Public Properties

        #region Command

        /// <summary>
        /// Gets the file browser command.
        /// </summary>
        public ICommand FileBrowserCommand
        {
            get
            {
                // The command is created on the first get and cached, so every later get returns
                // the same instance.
                return _fileBrowserCommand ?? (_fileBrowserCommand = new RelayCommand(param =>
                {
                    this.OnRequestBrowseFile(param);
                }));
            }
        }

        #endregion Command

        #region Protected Methods

        /// <summary>
        /// Browse for the output file
        /// </summary>
        protected void OnRequestBrowseFile(object param)
        {
            try
            {
                SaveFileDialog dlg = new SaveFileDialog
                {
                    FileName = Path.GetFileName(BrowserEventArgs.InputFileName), // Default file name
                    InitialDirectory = string.IsNullOrEmpty(BrowserEventArgs.InputFileName) ? "" : Path.GetDirectoryName(BrowserEventArgs.InputFileName),
                    DefaultExt = BrowserEventArgs.InputFileExt, // Default file extension
                    Filter = BrowserEventArgs.Filters, // Filter files by extension
                    FilterIndex = BrowserEventArgs.InputFilterIndex, // Filter Index
                    Title = Strings.Title_SaveFileAs //Caption of Save As dialog
                };

                // ShowDialog returns a nullable bool; only true counts as a confirmed choice,
                // while false and null both take the cancel branch.
                bool? result = dlg.ShowDialog();

                // Get the selected file
                if (result == true)
                {
                    _selectedOutputFile = dlg.FileName;
                    _selectedFilterIndex = dlg.FilterIndex;
                }
                else
                {
                    // On cancel, the output resets to the input file only when one was given;
                    // otherwise an earlier selection is kept, while the filter index always resets
                    // to the input index.
                    if (!string.IsNullOrEmpty(BrowserEventArgs.InputFileName))
                        _selectedOutputFile = BrowserEventArgs.InputFileName;
                    _selectedFilterIndex = BrowserEventArgs.InputFilterIndex;
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion Protected Methods
    }

    /// <summary>
    /// Carries the dialog inputs: Filters uses the SaveFileDialog filter format, and
    /// InputFilterIndex is one-based like SaveFileDialog.FilterIndex.
    /// </summary>
    public class OutputFileBrowseEventArgs : EventArgs
    {
        public string Filters { get; set; }

        public string InputFileName { get; set; }

        public string InputFileExt { get; set; }

        public int InputFilterIndex { get; set; }
    }
}
