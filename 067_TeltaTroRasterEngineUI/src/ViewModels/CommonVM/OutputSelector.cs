using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.UI.Common.Commands;
using TeltaTro.RasterEngine.UI.DirectoryBrowsingUtility;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.Models;
using TeltaTro.RasterEngine.UI.Models.Extensions;
using TeltaTro.RasterEngine.UI.Models.Raster;
using TeltaTro.RasterEngine.UI.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Input;
using DirectoryBrowsingDialog = TeltaTro.RasterEngine.UI.DirectoryBrowsingUtility.DirectoryBrowsingDialog;
using TeltaTro.RasterEngine.UI.Common.Helpers;

namespace TeltaTro.RasterEngine.UI.ViewModels.CommonVM
{
    #region OutputSelector class
    /// <summary>
    /// View model behind the output picker: keeps FileName, DisplayName, Extension, Directory and
    /// DriverId of the shared OutputModel consistent, and mirrors extension, field type and batch
    /// mode into OutputSettings.
    /// </summary>
    public class OutputSelector : NotifyPropertyBase
    {
        private OutputModel _outputModel;
        private OutputSetting _outputSetting;
        private OutputFileSelectUtility _browseFileUtility;
        private OutputFileBrowseEventArgs _fileBrowseEventArgs;
        private OutputSelectorConstraints _outputConstraints;

        #region Hide display output
        private bool _hideDisplayOutput;
        [Browsable(false)]
        public bool HideDisplayOutput
        {
            get
            {
                // The getter returns the inverse of the stored flag, so setting true makes it read
                // false; bindings see the inverted value.
                return !_hideDisplayOutput;
            }
            set
            {
                if (_hideDisplayOutput != value)
                {
                    _hideDisplayOutput = value;
                    NotifyPropertyChanged("HideDisplayOutput");
                }
            }
        }

        #endregion Hide display output

        public OutputSelector(OutputModel output = null, OutputSelectorConstraints constraint = null, IList<RasterExtension> additionalExt = null)
        {
            // A null model is replaced with an empty one so every property accessor can
            // dereference _outputModel without checks.
            _outputModel = output ?? new OutputModel(null);
            _outputSetting = new OutputSetting();
            _fileBrowseEventArgs = new OutputFileBrowseEventArgs();
            _outputConstraints = constraint ?? new OutputSelectorConstraints();
            _additionalExt = additionalExt;
            // Must run after _outputConstraints is assigned, because the handler reads it on
            // nested "OutputConstraints.*" notifications.
            AttachChildListener();
        }

        /// <summary>
        /// Listen the changes in the child setting object and update the parent object properties.
        /// Use-case: Surface output extension is depends on the input raster extension
        /// </summary>
        protected void AttachChildListener()
        {
            // Relays changes from this object and its child objects as path-style names such as
            // "OutputConstraints.SuggestedFileName", which the handler matches literally.
            ChangeListener
                .Create(this)
                .PropertyChanged += ChildChangeListener_PropertyChanged;
        }

        /// <summary>
        /// Handle the changes event from the child 
        /// and rise the parent changed event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChildChangeListener_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            //invoke the property changed event when child property value changes
            if (e.PropertyName == "OutputConstraints.SuggestedFileName")
            {
                // Setting FileName raises "FileName" back into this handler, which re-derives
                // Name, DisplayName, Extension and Directory before the driver is resolved below.
                FileName = _outputConstraints.SuggestedFileName;
                //file name changed is called first. here if suggested driver id is null then we fix it as to input file
                //if suggested driver id is available, it will override it.
                DriverId = _outputConstraints.InputFileDriverId;
                // The input driver is the default and a suggested driver overrides it; the order
                // of these two assignments matters.
                if (!string.IsNullOrEmpty(_outputConstraints.SuggestedDriverId))
                {
                    DriverId = _outputConstraints.SuggestedDriverId;
                }

                //Update the output extension based on its driver id.
                var driverIdExtList = GetOutputExtensions();
                // The first listed suffix wins, for example "tif;tiff" gives Extension "tif", and
                // ChangeExtension then rewrites "a.grd" to "a.tif".
                var driverExt = driverIdExtList.FirstOrDefault(v => v.DriverId == DriverId);
                if (driverExt != null)
                {
                    Extension = driverExt.Suffix.Split(';')[0];
                    FileName = Path.ChangeExtension(FileName, Extension);
                }
                else if (_outputConstraints.SupportedExts == null || _outputConstraints.SupportedExts.Length == 0)
                {
                    // The MRR fallback applies only when the operation imposes no extension list;
                    // with a list, the extension derived from the suggested name is kept.
                    Extension = ".mrr";
                    DriverId = "MI_MRR";
                    FileName = Path.ChangeExtension(FileName, ".mrr");
                }
                //update output extension in output settings as well.
                _outputSetting.Extension = Extension;
            }

            // Runs the same driver-to-extension resolution as above when only the driver
            // suggestion changes and the file name does not.
            if (e.PropertyName == "OutputConstraints.SuggestedDriverId")
            {
                if (!string.IsNullOrEmpty(_outputConstraints.SuggestedDriverId))
                {
                    DriverId = _outputConstraints.SuggestedDriverId;
                }

                //Update the output extension based on its driver id.
                var driverIdExtList = GetOutputExtensions();
                var driverExt = driverIdExtList.FirstOrDefault(v => v.DriverId == DriverId);
                if (driverExt != null)
                {
                    Extension = driverExt.Suffix.Split(';')[0];
                    FileName = Path.ChangeExtension(FileName, Extension);
                }
                else if (_outputConstraints.SupportedExts == null || _outputConstraints.SupportedExts.Length == 0)
                {
                    Extension = ".mrr";
                    DriverId = "MI_MRR";
                    FileName = Path.ChangeExtension(FileName, ".mrr");
                }
                //update output extension in output settings as well.
                _outputSetting.Extension = Extension;
            }

            //The Output Settings dialog preselects the colour depth (field type) that the output supports.
            if ((e.PropertyName == "OutputConstraints.SupportedFieldTypes") && (_outputConstraints.SupportedFieldTypes != null && _outputConstraints.SupportedFieldTypes.Length > 0))
            {
                // Only the first supported field type is preselected in the settings.
                _outputSetting.RasterFieldType = _outputConstraints.SupportedFieldTypes[0];
            }

            // Updating 'Output Settings' RasterFieldType for Extended Raster.
            if ((e.PropertyName == "OutputConstraints.ExtFieldTypes")
                && (_outputConstraints.ExtFieldTypes != null 
                && _outputConstraints.ExtFieldTypes.Length > 0 
                && _outputConstraints.ExtFieldTypes.Length == 1 
                && _outputConstraints.ExtFieldTypes[0] != ExtendedFieldType.None))
            {
                // Only an unambiguous single extended type that is not None is copied; for example
                // a list of [None] or two types leaves the setting unchanged.
                _outputSetting.ExtFieldType = _outputConstraints.ExtFieldTypes[0];
            }    
            
            if (e.PropertyName == "OutputConstraints.RasterTypeByFieldBand")
            {
                _outputSetting.RasterTypeByFieldBand = _outputConstraints.RasterTypeByFieldBand;
            }

            if (e.PropertyName == "FileName")
            {
                // clear all fields for null or empty filename
                if (FileName is string fileName && !string.IsNullOrEmpty(fileName))
                {
                    Name = Path.GetFileName(fileName);
                    DisplayName = Path.GetFileNameWithoutExtension(fileName);
                    Extension = Path.GetExtension(fileName);
                    _outputSetting.Extension = this.Extension;
                    Directory = System.IO.Path.GetDirectoryName(fileName);
                    IsDirectoryReadOnly = !FileSystemUtils.IsDirectoryWritable(System.IO.Path.GetDirectoryName(fileName), false); //If file path is writable then Directory Path should not be writable.
                }
                else
                {
                    Name = string.Empty;
                    DisplayName = string.Empty;
                    Extension = string.Empty;
                    Directory = string.Empty;
                }
            }
        }

        /// <summary>
        /// check if the selected filter is in batch mode
        /// </summary>
        public bool IsBatchMode
        {
            get
            {
                return _isBatchMode;
            }

            set
            {
                // Batch mode is kept in two places: here it chooses the browse flavour, and in the
                // settings it drives output handling.
                _isBatchMode = value;
                _outputSetting.IsBatchMode = value;
            }
        }
        private bool _isBatchMode;

        /// <summary>
        /// Prefix to use for any new filenames
        /// </summary>
        public string Prefix
        {
            get { return _prefix; }
            set
            {
                _prefix = value;
                NotifyPropertyChanged("Prefix");
            }
        }

        private string _prefix;


        /// <summary>
        /// Suffix to use for any new filenames
        /// </summary>
        public string Suffix
        {
            get { return _suffix; }
            set
            {
                _suffix = value;
                NotifyPropertyChanged("Suffix");
            }
        }

        private string _suffix;

        public string SampleOutputFilename
        {
            get { return _sampleOutputFileName; }
            set
            {
                _sampleOutputFileName = value;
                NotifyPropertyChanged("SampleOutputFilename");
            }
        }
        private string _sampleOutputFileName = string.Empty;

        public string FileName
        {
            get
            {
                // This and the wrappers below store nothing themselves; state lives in the shared
                // OutputModel, so other holders of the model see the changes.
                return _outputModel.FileName;
            }
            set
            {
                _outputModel.FileName = value;
                NotifyPropertyChanged("FileName");
            }
        }

        public string DisplayName
        {
            get
            {
                return _outputModel.DisplayName;
            }
            set
            {
                if (_outputModel.DisplayName != value)
                {
                    _outputModel.DisplayName = value;
                    // Update the output ID and file name together
                    if (!string.IsNullOrEmpty(value))
                    {
                        // File name is entered by user, update output file full name.
                        // The separator char "\" may be contained in the input file name, handle this case.
                        if (!value.Contains(Path.DirectorySeparatorChar))
                        {
                            // A bare name keeps the current folder and extension, for example
                            // folder C:\out, value "dem" and ".tif" give C:\out\dem.tif.
                            _outputModel.FileName = $"{Path.GetDirectoryName(_outputModel.FileName)}{Path.DirectorySeparatorChar}{value}{Extension}";
                        }
                        else
                        {
                            // A value containing a separator is treated as a path and is used
                            // unchanged apart from appending the extension.
                            _outputModel.FileName = $"{value}{Extension}";
                        }
                        // Reassigning through the property raises "FileName" so the derived fields
                        // are refreshed.
                        FileName = _outputModel.FileName;
                    }
                }
                // Raised even when the value is unchanged, so bound text is refreshed after edits.
                NotifyPropertyChanged("DisplayName");
            }
        }

        public string DriverId
        {
            get
            {
                return _outputModel.DriverId;
            }
            set
            {
                if (_outputModel.DriverId != value)
                {
                    _outputModel.DriverId = value;
                    NotifyPropertyChanged("DriverId");
                }
            }
        }

        private string Name
        {
            get
            {
                return _outputModel.Name;
            }
            set
            {
                _outputModel.Name = value;
                NotifyPropertyChanged("Name");
            }
        }

        private string Directory
        {
            get
            {
                return _outputModel.Directory;
            }
            set
            {
                if (_outputModel.Directory != value)
                {
                    _outputModel.Directory = value;
                    NotifyPropertyChanged("Directory");
                }
            }
        }

        private bool isDirectoryReadOnly;
        public bool IsDirectoryReadOnly
        {
            get { return isDirectoryReadOnly; }
            set
            {
                isDirectoryReadOnly = value;
                NotifyPropertyChanged("IsDirectoryReadOnly");
            }
        }

        public string Extension
        {
            get
            {
                return _outputModel.Extension;
            }
            set
            {
                // No change notification is raised; bindings on Extension refresh only through
                // other properties.
                if (_outputModel.Extension != value)
                {
                    _outputModel.Extension = value;
                }
            }
        }

        public string OperationNameAsSuffix
        {
            get;
            set;
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public OutputSetting OutputSettings
        {
            get
            {
                return _outputSetting;
            }
            set
            {
                _outputSetting = value;
                NotifyPropertyChanged("OutputSettings");
            }
        }

        public OutputSelectorConstraints OutputConstraints
        {
            get
            {
                return _outputConstraints;
            }
            set
            {
                // Replacing the constraints object raises a change so listeners follow the new
                // instance.
                _outputConstraints = value;
                NotifyPropertyChanged("OutputConstraints");
            }
        }

        /// <summary>
        /// Priority order: suggested driver, then supported extensions, then supported field types,
        /// then all writable formats. Returns null if the lookup throws.
        /// </summary>
        private IList<RasterExtension> GetValidExtensions()
        {
            IList<RasterExtension> listOfRasterExtension = null;
            try
            {
                // If OutputConstraints is defined then by default all valid driver id available.
                if (_outputConstraints != null)
                {
                    // If suggesting driver id is available then give priority to driver id and update
                    // the driver id in the output model. Additionally it will iterate to ensure there are no
                    // duplicates in Model.
                    if (!string.IsNullOrEmpty(_outputConstraints.SuggestedDriverId))
                    {
                        listOfRasterExtension = RasterExtensionManager.GetExtensions(_outputConstraints.SuggestedDriverId);
                    }
                    else if (_outputConstraints.SupportedExts != null &&
                             _outputConstraints.SupportedExts.Length > 0)
                    {
                        listOfRasterExtension =
                            RasterExtensionManager.GetWriteExtensions(_outputConstraints.SupportedExts);
                    }
                    else if (_outputConstraints.SupportedFieldTypes != null &&
                             _outputConstraints.SupportedFieldTypes.Length > 0)
                    {
                        listOfRasterExtension =
                            RasterExtensionManager.GetWriteExtensions(_outputConstraints.SupportedFieldTypes);
                    }
                    else
                    {
                        listOfRasterExtension = RasterExtensionManager.GetWriteExtensions();
                    }
                }
                //if not defined take all the filter extensions
                else
                {
                    listOfRasterExtension = RasterExtensionManager.GetWriteExtensions();
                }
            }
            catch (Exception)
            {
                //suppress.
            }

            return listOfRasterExtension;
        }

        /// <summary>
        /// Get the valid extensions list using the extended raster extension if it is defined
        /// If extended raster extension is not defined
        ///    then 1st checks for the driver id
        ///    then 2nd checks for the support extensions list
        ///    then 3rd checks fro the support field type list
        ///         and finally return all the extensions those are supporting write operation.
        /// </summary>
        /// <returns></returns>
        private IList<RasterExtension> GetOutputExtensions()
        {
            // Unlike GetValidExtensions, this checks extended field types instead of plain ones.
            // Any exception yields null, and callers dereference that result.
            IList<RasterExtension> listOfRasterExtension = null;
            try
            {
                // If OutputConstraints is defined then by default all valid driver id available.
                if (_outputConstraints != null)
                {
                    // If suggesting driver id is available then give priority to driver id and update
                    // the driver id in the output model. Additionally it will iterate to ensure there are no
                    // duplicates in Model.
                    if (!string.IsNullOrEmpty(_outputConstraints.SuggestedDriverId))
                    {
                        listOfRasterExtension = RasterExtensionManager.GetExtensions(_outputConstraints.SuggestedDriverId);
                    }
                    else if (_outputConstraints.SupportedExts != null &&
                             _outputConstraints.SupportedExts.Length > 0)
                    {
                        listOfRasterExtension =
                            RasterExtensionManager.GetWriteExtensions(_outputConstraints.SupportedExts);
                    }
                    else if (_outputConstraints.ExtFieldTypes != null &&
                             _outputConstraints.ExtFieldTypes.Length > 0)
                    {
                        //Writable extended type raster output file extensions show mrr type only (only mrr format supports extended band type)
                        if (_outputConstraints.ExtFieldTypes.Length == 1
                            && _outputConstraints.ExtFieldTypes[0] == ExtendedFieldType.All
                            && _outputConstraints.RasterTypeByFieldBand == RasterTypeByFieldBand.All)
                        {
                            //need to show MRR file only
                            listOfRasterExtension = RasterExtensionManager.GetExtensions("MI_MRR");
                        }
                        else if (_outputConstraints.ExtFieldTypes.Length == 1
                            && _outputConstraints.ExtFieldTypes[0] == ExtendedFieldType.All
                            && _outputConstraints.RasterTypeByFieldBand == RasterTypeByFieldBand.SingleFieldMultipleBand)
                        {
                            // With one field and many bands, the list is limited to these
                            // multi-band-capable formats.
                            listOfRasterExtension = RasterExtensionManager.GetWriteExtensions(FileExtensions.mrr,
                                                                        FileExtensions.bil,
                                                                        FileExtensions.bip,
                                                                        FileExtensions.bsq,
                                                                        FileExtensions.ers,
                                                                        FileExtensions.tiff);
                        }
                        else
                        {
                            // Assumes the extended enum shares numeric values with RasterFieldType
                            // for the first entry.
                            var fieldType = (int) _outputConstraints.ExtFieldTypes[0];
                            listOfRasterExtension =
                                RasterExtensionManager.GetWriteExtensions((RasterFieldType) fieldType);
                        }
                    }
                    else
                    {
                        listOfRasterExtension = RasterExtensionManager.GetWriteExtensions();
                    }
                }
                //if not defined take all the filter extensions
                else
                {
                    listOfRasterExtension = RasterExtensionManager.GetWriteExtensions();
                }
            }
            catch (Exception)
            {
                //suppress.
            }
            return listOfRasterExtension;
        }

        public ICommand FileBrowserCommand
        {
            get
            {
                if (null == _fileBrowserCommand)
                {
                    _fileBrowserCommand = new RelayCommand(param =>
                    {
                        if (IsBatchMode)
                        {
                            BrowseFileForBatchOutput(param);
                        }
                        else
                        {
                            BrowseFile(param);
                        }
                    });
                }
                return _fileBrowserCommand;
            }
        }
        private RelayCommand _fileBrowserCommand;

        /// <summary>
        /// Additional Extensions display in browse file extension list
        /// </summary>
        IList<RasterExtension> _additionalExt;
        public IList<RasterExtension> AdditionalExtensions
        {
            set
            {
                _additionalExt = value;
            }
            get
            {
                return _additionalExt;
            }
        }

        private void BrowseFile(object param)
        {
            // This list is the one built by the manager and extended in place; the cast to
            // RasterExtensionList below requires that concrete type.
            var listofExt = GetOutputExtensions();

            // add extension list only when additional extension is not null.
            if(_additionalExt != null && _additionalExt.Any())
            {
                for (int i = 0; i < _additionalExt.Count; i++)
                {
                    listofExt.Add(_additionalExt[i]);
                }
            }

            var suggestedRasterExtension = listofExt.FirstOrDefault(v => v.DriverId == DriverId);

            _fileBrowseEventArgs.InputFileName = FileName;
            _fileBrowseEventArgs.InputFileExt = Extension;
            _fileBrowseEventArgs.Filters = ((RasterExtensionList)listofExt).ExtensionWriteFilter;

            //The file dialog preselects the filter of the suggested extension.
            string[] filterInputs = _fileBrowseEventArgs.Filters.Split('|');
            var filterInputsList = filterInputs.ToList();
            // Filters alternate description and pattern, so element index 2k or 2k+1 maps to the
            // 1-based dialog index k+1; for example element 4 gives index 3. Elements 0 and 1 fall
            // through to 1.
            int filterIndex =
                filterInputsList.FindIndex(v => suggestedRasterExtension != null && v.Contains(suggestedRasterExtension.Name));
            if (filterIndex > 1)
            {
                _fileBrowseEventArgs.InputFilterIndex = (filterIndex / 2) + 1;
            }
            else
            {
                _fileBrowseEventArgs.InputFilterIndex = 1;
            }

            _browseFileUtility = new OutputFileSelectUtility(_fileBrowseEventArgs);
            _browseFileUtility.FileBrowserCommand.Execute(null);

            var selectedFile = _browseFileUtility.SelectedOutputFile;

            if (!string.IsNullOrWhiteSpace(selectedFile))
            {
                //When filename is set directly using Name property, the DisplayName and Extension properties is also updated accordingly.
                //Avoided having to call these properties individually for performance.
                FileName = selectedFile;
            }

            if (_browseFileUtility.SelectedFilterIndex <= 0)
            {
                return;
            }
            // The chosen filter is remembered so the next browse opens on it.
            _fileBrowseEventArgs.InputFilterIndex = _browseFileUtility.SelectedFilterIndex;

            // Converts the 1-based filter index back to its description element; for example index
            // 3 gives element 4.
            string selectdFilter = filterInputs[_browseFileUtility.SelectedFilterIndex * 2 - 2];

            //Check to see if the selectedFilter contains a Driver name
            //From UI, selected filter will be driver name, for unit testing different driver will be passed as filter.
            filterIndex = selectdFilter.IndexOf('(');
            if (filterIndex > 0)
            {
                // The description before the last "(" is matched against driver names to recover
                // the chosen driver id.
                var driverDesc = selectdFilter.Substring(0, selectdFilter.LastIndexOf('('));
                var rasterExtension = listofExt.FirstOrDefault(v => v.Name == driverDesc.Trim());

                if (rasterExtension != null)
                {
                    DriverId = rasterExtension.DriverId;
                }
            }
        }
        private void BrowseFileForBatchOutput(object param)
        {
            var outputfileBrowseEventArgs = new OutputFileBrowseEventArgs();
            var listofExt = GetOutputExtensions();

            // add extension list only when additional extension is not null.
            if (_additionalExt != null && _additionalExt.Any())
            {
                for (int i = 0; i < _additionalExt.Count; i++)
                {
                    listofExt.Add(_additionalExt[i]);
                }
            }

            var suggestedRasterExtension = listofExt.FirstOrDefault(v => v.DriverId == DriverId);

            // A placeholder name in the current folder is offered, because batch output names are
            // generated per input.
            outputfileBrowseEventArgs.InputFileName = string.IsNullOrEmpty(FileName) ? null : Path.Combine(Path.GetDirectoryName(FileName), "AutoGenerated");
            outputfileBrowseEventArgs.InputFileExt = Extension;
            outputfileBrowseEventArgs.Filters = ((RasterExtensionList)listofExt).ExtensionWriteFilter;

            //The file dialog preselects the filter of the suggested extension.
            string[] filterInputs = outputfileBrowseEventArgs.Filters.Split('|');
            var filterInputsList = filterInputs.ToList();
            int filterIndex =
                filterInputsList.FindIndex(v => suggestedRasterExtension != null && v.Contains(suggestedRasterExtension.Name));
            if (filterIndex > 1)
            {
                outputfileBrowseEventArgs.InputFilterIndex = (filterIndex / 2) + 1;
            }
            else
            {
                outputfileBrowseEventArgs.InputFilterIndex = 1;
            }

            _browseFileUtility = new OutputFileSelectUtility(outputfileBrowseEventArgs);
            _browseFileUtility.FileBrowserCommand.Execute(null);

            var selectedFile = _browseFileUtility.SelectedOutputFile;

            if (!string.IsNullOrWhiteSpace(selectedFile))
            {
                //When filename is set directly using Name property, the DisplayName and Extension properties is also updated accordingly.
                //Avoided having to call these properties individually for performance.
                FileName = selectedFile;
            }

            if (_browseFileUtility.SelectedFilterIndex <= 0)
            {
                return;
            }
            // Stored on the local args, so unlike single-file browsing the choice is not
            // remembered for the next browse.
            outputfileBrowseEventArgs.InputFilterIndex = _browseFileUtility.SelectedFilterIndex;

            string selectdFilter = filterInputs[_browseFileUtility.SelectedFilterIndex * 2 - 2];

            //Check to see if the selectedFilter contains a Driver name
            //From UI, selected filter will be driver name, for unit testing different driver will be passed as filter.
            filterIndex = selectdFilter.IndexOf('(');
            if (filterIndex > 0)
            {
                var driverDesc = selectdFilter.Substring(0, selectdFilter.LastIndexOf('('));
                var rasterExtension = listofExt.FirstOrDefault(v => v.Name == driverDesc.Trim());

                if (rasterExtension != null)
                {
                    DriverId = rasterExtension.DriverId;
                }
            }
        }

        private void BrowseDirectory()
        {
            var dialog = new DirectoryBrowsingDialog();
            dialog.Title = Resources.Strings.ResourceManager.GetString("Gridding_Select_Folder");
            // The title shows the extension from the previous browse args, read before they are
            // refreshed below.
            dialog.Title += " " + Strings.ResourceManager.GetString("Gridding_MultiFileInput_BracketStart") +
                            _fileBrowseEventArgs.InputFileExt +
                            Strings.ResourceManager.GetString("Gridding_MultiFileInput_BracketEnd");
            dialog.ShowPlacesList = true;
            dialog.DereferenceLinks = true;

            var listofExt = GetOutputExtensions();
            var suggestedRasterExtension = listofExt.FirstOrDefault(v => v.DriverId == DriverId);

            _fileBrowseEventArgs.InputFileName = FileName;
            _fileBrowseEventArgs.InputFileExt = Extension;
            _fileBrowseEventArgs.Filters = ((RasterExtensionList)listofExt).ExtensionWriteFilter;

            //The file dialog preselects the filter of the suggested extension.
            string[] filterInputs = _fileBrowseEventArgs.Filters.Split('|');
            var filterInputsList = filterInputs.ToList();
            int filterIndex =
                filterInputsList.FindIndex(v => suggestedRasterExtension != null && v.Contains(suggestedRasterExtension.Name));
            if (filterIndex > 1)
            {
                _fileBrowseEventArgs.InputFilterIndex = (filterIndex / 2) + 1;
            }
            else
            {
                _fileBrowseEventArgs.InputFilterIndex = 1;
            }

            dialog.Init(filterInputs, string.Empty);

            // Run the Dialog
            bool? result = dialog.ShowDialog();

            // Do something with the dialog results
            if (result == true)
            {
                // Read Directory
                string fileName = Path.GetFileName(FileName);
                // Only the folder changes; the current file name is kept.
                FileName = Path.Combine(dialog.FileName, fileName);
            }
        }

        #region Advance Output Settings
        public bool OpenAdvSettingPanel
        {
            get { return _openAdvSettingPanel; }
            set
            {
                _openAdvSettingPanel = value;
                NotifyPropertyChanged("OpenAdvSettingPanel");
            }
        }

        private bool _openAdvSettingPanel;

        public ICommand SetAdvOutputSettingCommand
        {
            get
            {
                if (null == _setAdvOutputSettingCommand)
                {
                    _setAdvOutputSettingCommand = new RelayCommand(param =>
                    {
                        OpenAdvanceDialog(param);
                    });
                }
                return _setAdvOutputSettingCommand;
            }
        }

        private void OpenAdvanceDialog(object param)
        {
            // Only flags the panel open; the view reacts to the notification.
            OpenAdvSettingPanel = true;
        }

        private RelayCommand _setAdvOutputSettingCommand;


        public bool IsOpenAdvSettingPanelVisible
        {
            get { return _isOpenAdvSettingPanelVisible; }
            set
            {
                _isOpenAdvSettingPanelVisible = value;
                NotifyPropertyChanged("IsOpenAdvSettingPanelVisible");
            }
        }

        private bool _isOpenAdvSettingPanelVisible;
        #endregion Advance Output Settings

        #region IDataErrorInfo

        public bool HasError { get; set; }
        #endregion

    }
    #endregion OutputSelector class
}
