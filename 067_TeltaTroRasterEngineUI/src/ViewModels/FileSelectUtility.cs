/*
 * Lets a view model ask the user for input files through a WinForms open-file dialog owned by the
 * host application's main window. The filter, multi-selection and caption come from an
 * InputFileBrowseEventArgs. Each confirmed choice is appended to FilesBrowsedList.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Input;
using TeltaTro.RasterEngine.UI.Common.Commands;
using MiApp = TeltaTro.RasterEngine.OM.MiApplication;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// Wraps a raw window handle in IWin32Window so that ShowDialog can take the host window as its
    /// owner.
    /// </summary>
    public class WindowWrapper : IWin32Window
    {
        public WindowWrapper(IntPtr handle)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; }
    }

    public class FileSelectUtility
    {
        private List<string> _filesBrowsedList;
        private RelayCommand _fileBrowserCommand;

        public FileSelectUtility(InputFileBrowseEventArgs eventArgs)
        {
            // A null argument is replaced by default event arguments, so the dialog code can read
            // them without null checks.
            BrowserEventArgs = eventArgs ?? new InputFileBrowseEventArgs();
            _filesBrowsedList = new List<String>();
        }

        /// <summary>
        /// Gets or sets the input file browse event arguments.
        /// </summary>
        /// <value>
        /// The file browse event arguments.
        /// </value>
        public InputFileBrowseEventArgs BrowserEventArgs { get; set; }

        /// <summary>
        /// Replacing the list from outside changes where later selections are added.
        /// </summary>
        public List<string> FilesBrowsedList
        {
            get { return _filesBrowsedList; }
            set { _filesBrowsedList = value; }
        }

        public ICommand FileBrowserCommand
        {
            get
            {
                if (_fileBrowserCommand == null)
                {
                    _fileBrowserCommand = new RelayCommand((param) =>
                    {
                        OnRequestBrowseFile(param);
                    });
                }
                return _fileBrowserCommand;
            }
        }

        protected void OnRequestBrowseFile(object param)
        {
            try
            {
                // An empty caption falls back to the localized default title.
                OpenFileDialog ofd = new OpenFileDialog()
                {
                    Filter = BrowserEventArgs.Filters,
                    Multiselect = BrowserEventArgs.Multiselect,
                    Title = !string.IsNullOrEmpty(BrowserEventArgs.Caption) ? BrowserEventArgs.Caption : Resources.Strings.ResourceManager.GetString("Title_OpenRasterFile"),
                };

                // Passing the host main window as owner keeps the dialog modal to that window.
                if (ofd.ShowDialog(new WindowWrapper(MiApp.MiApp.MainHwnd)) == System.Windows.Forms.DialogResult.OK)
                {
                    // Selections accumulate across calls and duplicates are kept: picking a.tif
                    // twice adds it twice.
                    FilesBrowsedList.AddRange(ofd.FileNames);
                }

            }
            catch (Exception)
            {
            }
        }

    }
}
