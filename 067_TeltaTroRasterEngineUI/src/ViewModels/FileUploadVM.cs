using System;
using System.IO;
using System.Windows.Input;
using TeltaTro.RasterEngine.UI.Common.Commands;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.Resources;


namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// File browser view model main class
    /// </summary>
    public class FileUploadVM : NotifyPropertyBase
    {
        #region "Class Private variables"
        private ICommand _browseCommand;
        private RelayCommand _fileBrowserCommand;
        private string _filePath;
        private bool _hasError;
        /// <summary>
        /// The default args object lets browsing work when the constructor gets no args.
        /// </summary>
        private FileUIEventArgs _fileUiEventArgs = new FileUIEventArgs();
        private string _outputFileExtension;
        private string _outputFileCompletePath;
        private bool _checkForValidFileExtention = true;

        #endregion "Class Private variables"

        /// <summary>
        /// File upload view model class constructor
        /// </summary>
        public FileUploadVM()
        {
        }

        /// <summary>
        /// File upload view model class parameterized constructor
        /// </summary>
        /// <param name="command">command</param>
        /// <param name="args">event arguments</param>
        public FileUploadVM(ICommand command, FileUIEventArgs args = null)
        {
            _browseCommand = command;

            if (args != null)
            {
                _fileUiEventArgs = args;
            }
        }

        /// <summary>
        /// Gets or sets check for valid file extention
        /// </summary>
        public bool CheckForValidFileExtention
        {
            get
            {
                return _checkForValidFileExtention;
            }
            set
            {
                _checkForValidFileExtention = value;
            }
        }

        /// <summary>
        /// Raster file brose command
        /// </summary>
        public ICommand FileBrowserCommand
        {
            get
            {
                if (_fileBrowserCommand == null)
                {
                    _fileBrowserCommand = new RelayCommand(param => OnRequestBrowseFile(param));
                }

                return _fileBrowserCommand;
            }
        }

        /// <summary>
        /// Raster File browse protected method
        /// </summary>
        /// <param name="param">parameter</param>
        protected void OnRequestBrowseFile(object param)
        {
            // param must be a string or null, because any other type makes the cast throw.
            _fileUiEventArgs.CurrentPath = (string)param;
            _fileUiEventArgs.IsCancelled = false;
            if (_browseCommand != null)
            {
                // The browse command is expected to fill RequestedPath and set IsCancelled.
                // Without a command, the RequestedPath already in the args is applied.
                _browseCommand.Execute(_fileUiEventArgs);
            }

            if (!_fileUiEventArgs.IsCancelled)
            {
                FilePath = _fileUiEventArgs.RequestedPath;
            }
        }

        /// <summary>
        /// Gets or sets file path
        /// </summary>
        public string FilePath
        {
            get { return _filePath; }
            set
            {
                // The setter validates the value and splits it into name, directory and extension.
                // The stored FilePath then keeps only name plus extension. For example,
                // "C:\out\dem.tif" with a recognised extension gives "C:\out", "dem", ".tif" and
                // FilePath "dem.tif".
                if (_filePath != value)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        HasError = false;
                        if (!IsFileNameValid(value))
                        {
                            HasError = true;
                            // Notifies before throwing so bindings pick up HasError. The throw
                            // leaves _filePath unchanged.
                            NotifyPropertyChanged("FilePath");
                            throw new Exception(Strings.ResourceManager.GetString("Output_Invalid_Character_Error"));
                        }

                        var ext = Path.GetExtension(value);
                        var isFileExtValid = true;
                        if (CheckForValidFileExtention)
                        {
                            isFileExtValid = RasterFileDriverUtil.IsExtensionValid(value);
                        }

                        // When the extension is not recognised, the whole input, extension
                        // included, is taken as the name.
                        var filename = isFileExtValid ? Path.GetFileNameWithoutExtension(value) : value;

                        var directory = Path.GetDirectoryName(value);
                        if (!string.IsNullOrEmpty(filename))
                        {
                            // If the name without extension has an invalid file-name character
                            // after its first position, OutputFileName is cleared.
                            OutputFileName = Path.GetFileNameWithoutExtension(filename).IndexOfAny(Path.GetInvalidFileNameChars()) > 0 ? "" : filename;

                        }

                        // An empty directory or extension keeps the previous OutputDirectory or
                        // OutputFileExtension, so parts of an earlier path can carry over.
                        if (!string.IsNullOrEmpty(directory))
                        {
                            OutputDirectory = directory;
                        }

                        if (!string.IsNullOrEmpty(ext) & isFileExtValid)
                        {
                            OutputFileExtension = ext;
                        }

                        // The directory is not part of FilePath. Use OutputFileCompletePath for
                        // the full path.
                        _filePath = OutputFileName + OutputFileExtension;

                        if (!string.IsNullOrWhiteSpace(OutputDirectory) && !string.IsNullOrWhiteSpace(OutputFileName) && !string.IsNullOrWhiteSpace(OutputFileExtension))
                        {
                            OutputFileCompletePath = Path.Combine(new[] { string.Format("{0}\\{1}{2}", OutputDirectory, OutputFileName, OutputFileExtension) });
                        }

                    }
                    else
                    {
                        // Clearing resets only FilePath. The OutputFileName, OutputDirectory and
                        // OutputFileExtension values stay as they were.
                        _filePath = string.Empty;
                    }

                    NotifyPropertyChanged("FilePath");
                }
            }
        }

        /// <summary>
        /// Gets or sets whether to override the existing output raster
        /// </summary>
        public bool IsOverride { get; set; }

        /// <summary>
        /// Gets or sets whether has error
        /// </summary>
        public bool HasError
        {
            get
            {
                return _hasError;
            }
            set
            {
                _hasError = value;
                NotifyPropertyChanged("HasError");
            }
        }

        /// <summary>
        /// Gets has value
        /// </summary>
        public bool HasValue
        {
            get { return !string.IsNullOrEmpty(_filePath); }
        }

        /// <summary>
        /// Gets or sets file UI event arguments
        /// </summary>
        public FileUIEventArgs FileArgs
        {
            get
            {
                return _fileUiEventArgs;
            }
            set
            {
                _fileUiEventArgs = value;
                NotifyPropertyChanged("FileArgs");
            }
        }

        /// <summary>
        /// Gets or sets output file name
        /// </summary>
        public string OutputFileName { get; set; }

        /// <summary>
        /// Gets or sets output file path
        /// </summary>
        public string OutputDirectory { get; set; }

        /// <summary>
        /// Gets or sets output file extension
        /// </summary>
        public string OutputFileExtension
        {
            get
            {
                return _outputFileExtension;
            }
            set
            {
                if (_outputFileExtension != value)
                {
                    _outputFileExtension = value;

                    // The complete path is rebuilt only when one is already cached. Otherwise the
                    // getter builds it on first read.
                    if (!string.IsNullOrEmpty(_outputFileCompletePath) && !string.IsNullOrWhiteSpace(OutputDirectory) && !string.IsNullOrWhiteSpace(OutputFileName) && !string.IsNullOrWhiteSpace(OutputFileExtension))
                    {
                        OutputFileCompletePath = Path.Combine(new[] { string.Format("{0}\\{1}{2}", OutputDirectory, OutputFileName, OutputFileExtension) });
                    }

                    NotifyPropertyChanged("OutputFileExtension");
                }
            }
        }

        /// <summary>
        /// Gets or sets output file complete path
        /// </summary>
        public string OutputFileCompletePath
        {
            get
            {
                // The first composed path is cached. Later changes to OutputDirectory or
                // OutputFileName alone do not refresh it; an extension change or a new FilePath does. For
                // example, "C:\out", "dem" and ".tif" give "C:\out\dem.tif".
                if (!string.IsNullOrWhiteSpace(_outputFileCompletePath))
                {
                    return _outputFileCompletePath;
                }
                else if (!string.IsNullOrWhiteSpace(OutputDirectory) && !string.IsNullOrWhiteSpace(OutputFileName) && !string.IsNullOrWhiteSpace(OutputFileExtension))
                {
                    return OutputFileCompletePath = Path.Combine(new[] { string.Format("{0}\\{1}{2}", OutputDirectory, OutputFileName, OutputFileExtension) });

                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                if (_outputFileCompletePath != value)
                {
                    _outputFileCompletePath = value;
                    NotifyPropertyChanged("OutputFileCompletePath");
                }
            }
        }

        /// <summary>
        /// Method to check whether file name is valid or not
        /// </summary>
        /// <param name="fileName">file name to check</param>
        /// <returns>true if the file name is valid, false otherwise</returns>
        private bool IsFileNameValid(string fileName)
        {
            if (!string.IsNullOrEmpty(fileName))
            {
                // Rejects wildcard and redirection characters. Separators and ':' are allowed
                // because the value may be a full path.
                if (fileName.Contains("*") || fileName.Contains("?") || fileName.Contains("<") || fileName.Contains(">") || fileName.Contains("|"))
                {

                    return false;
                }
            }

            try
            {
                // Called only for its exception. The framework throws for characters it treats as
                // invalid in a path, and that marks the name invalid.
                Path.GetFileNameWithoutExtension(fileName);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Goes through the FilePath setter, so only FilePath is cleared and change is notified.
        /// </summary>
        internal void Reset()
        {
            FilePath = string.Empty;
        }
    }
}
