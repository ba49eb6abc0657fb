using System.Collections.Generic;
using System.Windows.Input;
using TeltaTro.RasterEngine.UI.Common.Commands;
using TeltaTro.RasterEngine.UI.Models.Extensions;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// Lets the user pick raster files of the readable formats (of the given field types, unless
    /// the arguments carry their own filters).
    /// </summary>
    public class RasterFileBrowseUtility
    {
        private readonly FileUIEventArgs _eventArgs;
        private ICommand _fileBrowserCommand;

        public RasterFileBrowseUtility(FileUIEventArgs eventArgs)
        {
            _eventArgs = eventArgs;
        }

        /// <summary>
        /// The files picked, or null when the user cancelled.
        /// </summary>
        public List<string> FilesBrowsedList { get; private set; }

        public ICommand FileBrowserCommand
        {
            get { return _fileBrowserCommand ?? (_fileBrowserCommand = new RelayCommand(param => BrowseFiles())); }
        }

        private void BrowseFiles()
        {
            string filters = _eventArgs.Filters;
            if (string.IsNullOrEmpty(filters))
            {
                var extensions = _eventArgs.SupportedRasterFieldTypes != null
                    ? RasterExtensionManager.GetReadExtensions(_eventArgs.SupportedRasterFieldTypes.ToArray())
                    : RasterExtensionManager.GetReadExtensions();
                filters = ((RasterExtensionList)extensions).ExtensionFilter;
            }

            var fileSelect = new FileSelectUtility(new InputFileBrowseEventArgs { Filters = filters, Multiselect = _eventArgs.Multiselect, Caption = _eventArgs.Title });
            fileSelect.FileBrowserCommand.Execute(null);
            _eventArgs.IsCancelled = fileSelect.FilesBrowsedList.Count == 0;
            FilesBrowsedList = _eventArgs.IsCancelled ? null : fileSelect.FilesBrowsedList;
        }
    }
}
