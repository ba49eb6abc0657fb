/*
 * Drives a raster import form. A single-file browse, run through ImportFileBrowserCommand and
 * OnBrowseFile, fills the input selector and places an MRR output named after the input beside it.
 * ProcessCommand stays disabled until CanApply's checks pass, and then it calls ApplyOperation.
 * The RasterOperation override gathers the compression and finalization options and passes the
 * selected input, the output path and a driver ID to RasterProcessing.ImportRasterFromASCII.
 */
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.UI.Controls;
using TeltaTro.RasterEngine.UI.Common.Commands;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.Operations;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Input;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class ImportViewModel : ViewModelBase, IPropertyViewModel
    {
        #region Private Fields
        private SelectorFileUploadVM _importFileUploadVm;
        private FileUIEventArgs _args;
        private RelayCommand _importFileBrowserCommand;
        private RelayCommand _propertyWindowApplyCommand;
        #endregion Private Fields

        #region Constructor
        public ImportViewModel()
            : this(openedfilenames: null)
        {
        }
        public ImportViewModel(string[] openedfilenames = null):
            base(filenames: null,
                fieldTypes: null,
                finalizeFirstBand: true,
                allowedBandTypes: null)
        {
            // One argument object is reused for every browse; it allows all file types and a
            // single pick, and OnBrowseFile reads the picked path back from it.
            _args = new FileUIEventArgs();
            _args.Filters = FileSystemUtils.ConstructFileTypeFilter(new FileSystemUtils.FileTypeFilters[] { FileSystemUtils.FileTypeFilters.ALL }, false);
            _args.Title = Strings.ResourceManager.GetString("Merge_FileBrowser_Title");
            _args.Multiselect = false;

            // The input selector's browse action is ImportFileBrowserCommand, so choosing a file
            // runs OnBrowseFile.
            _importFileUploadVm = new SelectorFileUploadVM(ImportFileBrowserCommand, _args);

            // Output defaults to the MI_MRR driver with a continuous field type.
            DesiredOutputFieldType = RasterFieldType.Continuous.ToString();
            _outputFileUpload.FileArgs.DriverID = "MI_MRR";
            _outputFileUpload.FileArgs.OverrideFieldType = "Continuous";
            HelpTopic = HelpTopic.ImportAsciiDetails;
        }
        #endregion Constructor

        #region Private ICommands
        /// <summary>Private ICommand to open the file browser.</summary>
        private ICommand ImportFileBrowserCommand
        {
            get
            {
                // Created on first use and then reused. With no can-execute predicate the command
                // is always enabled, and RelayCommand shows any exception from OnBrowseFile in an
                // error message box.
                if (_importFileBrowserCommand == null)
                {
                    _importFileBrowserCommand = new RelayCommand((param) =>
                    {
                        OnBrowseFile(param);
                    });
                }
                return _importFileBrowserCommand;
            }
        }
        /// <summary>
        /// Called on browse file.
        /// </summary>
        /// <param name="param">The parameter.</param>
        private void OnBrowseFile(object param)
        {
            this.OnRequestBrowseFile(_args);
            // Only the first requested path is used. With nothing picked, the input and output
            // stay unchanged.
            if (_args.RequestedPaths != null && _args.RequestedPaths.Length > 0)
            {
                string selectedFile = _args.RequestedPaths[0];
                _importFileUploadVm.EditableText = selectedFile;
                // The driver is set back to MI_MRR on each pick, and the output goes beside the
                // input. Example: C:\data\dem.asc gives C:\data\dem_import.mrr with output name
                // dem.
                _outputFileUpload.FileArgs.DriverID = "MI_MRR";
                _outputFileUpload.FilePath = Path.GetDirectoryName(selectedFile) + "\\" + Path.GetFileNameWithoutExtension(selectedFile) + "_import.mrr";
                _outputFileUpload.OutputFileName = Path.GetFileNameWithoutExtension(selectedFile);
                _outputFileUpload.OutputFileCompletePath = Path.GetDirectoryName(selectedFile) + "\\" + Path.GetFileNameWithoutExtension(selectedFile) + "_import.mrr";
            }
        }
        #endregion Public ICommands

        #region public Properties
        [Browsable(false)]
        public override string Title
        {
            get
            {
                return Strings.ResourceManager.GetString("Import_Title");
            }
        }

        [Browsable(true)]
        [LocalizedCategory("Category_Input")]
        [LocalizedDescription("Common_InputFile_Description")]
        [LocalizedDisplayName("Common_InputFile")]
        public SelectorFileUploadVM ImportInputFileUpload
        {
            get
            {
                return this._importFileUploadVm;
            }
        }
        #endregion public Properties

        #region Protected Abstract Properties
        /// <summary>
        /// Gets or sets the output file of the import.
        /// </summary>
        [LocalizedCategory("Category_Output")]
        [Browsable(true)]
        [LocalizedDescription("Common_OutputFile_Description")]
        [LocalizedDisplayName("Common_OutputFile")]
        [Expanded(true)]
        public override FileUploadVM OutputFileUpload
        {
            get { return this._outputFileUpload; }
            set { this._outputFileUpload = value; }
        }

        /// <summary>
        /// Gets or sets the output setting.
        /// </summary>
        /// <value>The output setting.</value>
        [LocalizedCategory("Category_Output")]
        [Browsable(true)]
        [LocalizedDescription("Toggle_OutputSettings")] 
        [LocalizedDisplayName("Toggle_OutputSettings")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [CustomTypeEditor(null, ItemDisplayPanelType.ExpandableTextBox)]
        public override OutputSetting OutputSettings
        {
            get { return this._outputSetting; }
            set { this._outputSetting = value; }
        }

        /// <summary>
        /// Returns the <see cref="ICommand"/> which when executed will apply the import operation.
        /// </summary>
        /// <value>The process command.</value>
        [Browsable(false)]
        public ICommand ProcessCommand
        {
            get
            {
                // Built once. CanApply is re-queried whenever CommandManager raises
                // RequerySuggested, and exceptions from ApplyOperation surface as an error message
                // box through RelayCommand.
                _propertyWindowApplyCommand = _propertyWindowApplyCommand
                    ?? new RelayCommand(param => this.ApplyOperation(), param => this.CanApply());
                return _propertyWindowApplyCommand;
            }
        }

        /// <summary>
        /// Determines whether this.PROCESSCOMMAND can apply.
        /// </summary>
        private bool CanApply()
        {
            // Apply is blocked while base validation fails, while any error is present, or until
            // both the input and output selectors hold a value.
            if (!IsValid)
            {
                return false;
            }
            if ( HasError || 
                 (!OutputFileUpload.HasValue || !ImportInputFileUpload.HasValue || 
                  (OutputFileUpload.HasError))
                 )
            {
                return false;
            }
            return true;
        }
        #endregion Protected Abstract Properties

        #region Protected abstract functions
        /// <summary>
        /// Calls the desired method from Raster Operation
        /// </summary>
        /// <param name="inputfile">The input file path</param>
        /// <param name="diplayoption">Display in TeltaTro workspace or not</param> 
        /// <param name="outputfile">The output file path</param> 
        /// <param name="driverId">driver id</param>
        /// <param name="operationTracker">The progress dialog operation tracker.</param>
        protected override void RasterOperation(string inputfile, string outputfile = "", string driverId = "", bool diplayoption = true, RasterOperationTracker operationTracker = null, IRasterProgressTracker tracker = null)
        {
            // Runs the base overload with no tracker before the import itself.
            base.RasterOperation((RasterOperationTracker)null);

            // The nested initializer fills the CompressionOptions object the new
            // RasterCreationOptions already holds instead of assigning a new one. Without
            // RasterCreationOptionsInfo the default type and level 0 are used.
            RasterCreationOptions rasterCreationOptions = new RasterCreationOptions()
            {
                CompressionOptions =
                {
                    IsValid = true,
                    CompressionType = RasterCreationOptionsInfo != null ? RasterCreationOptionsInfo.CompressionOptions.CompressionType : RasterCompressionType.Default,
                    CompressionLevel = RasterCreationOptionsInfo != null ? RasterCreationOptionsInfo.CompressionOptions.CompressionLevel : 0
                }
            };
            RasterApiOptions rasterApiOptions = new RasterApiOptions()
            {
                CreationOptions = rasterCreationOptions,
                FinalizationOptions = RasterFinalizationOptionsInfo
            };
            // The input path comes from the input selector. The driver comes from the output
            // selector and falls back to SelectedRasterInfo's driver when it is blank or
            // whitespace.
            RasterProcessing.ImportRasterFromASCII(ImportInputFileUpload.SelectedValue, outputfile, string.IsNullOrWhiteSpace(OutputFileUpload.FileArgs.DriverID) ? SelectedRasterInfo.DriverID : OutputFileUpload.FileArgs.DriverID, rasterApiOptions, tracker);
        }

        /// <summary>
        /// Left empty, so the output path stays as OnBrowseFile derived it.
        /// </summary>
        protected override void PrePopulateOutputFilePath(string extension)
        {
        }
        private Tuple<bool, string> ValidateFile(string filePath)
        {
            return new Tuple<bool, string>(false, string.Empty);
        }
        #endregion
    }
}
