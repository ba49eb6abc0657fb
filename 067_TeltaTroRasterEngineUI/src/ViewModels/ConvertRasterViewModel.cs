/*
 * Drives the raster convert dialog: the user picks an input raster, the fields and bands to use,
 * an output field type and an output format, and the process command runs either a plain format
 * conversion or a field-type conversion. Changes flow through event handlers. A new input file or
 * a closed field/band popup resets _inputFieldType and the output field type selector. A change of
 * output field type rebuilds the format list through PopulateData, and a change of format runs
 * UpdateOutputField, which picks _rasterDriver and sets the output extension and filter.
 * RasterOperation relies on _rasterDriver and _inputFieldType having been set by that chain.
 */
using System;
using System.Runtime.ExceptionServices;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.Operations;
using TeltaTro.RasterEngine.UI.Common.Commands;
using TeltaTro.RasterEngine.UI.Controls;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.Resources;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Strings = TeltaTro.RasterEngine.UI.Resources.Strings;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// Class ConvertRasterViewModel.
    /// </summary>
    /// <seealso cref="RasterEngine.UI.ViewModels.ViewModelBase" />
    public class ConvertRasterViewModel : ViewModelBase, IPropertyViewModel
    {
        /// <summary>
        /// Stores the output format options.
        /// </summary>
        private SelectorVM<string> _convertToOptions;
        /// <summary>
        /// Holds the output field type selector; the constructor subscribes to its change event, so
        /// replacing this object through the setter leaves the new selector without that handler.
        /// </summary>
        private ConvertMoreOption _convertMoreOption;
        /// <summary>
        /// Drivers that can write the current output field type, refilled by PopulateData and
        /// searched by name in UpdateOutputField.
        /// </summary>
        private IList<RasterDriver> _driverlist;
        /// <summary>
        /// Driver matched to the chosen format entry; its ID is passed to the native convert call
        /// in RasterOperation.
        /// </summary>
        private RasterDriver _rasterDriver;
        /// <summary>
        /// Field type of the input data, taken from the selected field/band or read from the file;
        /// compared with the chosen output type to pick the convert call and to decide
        /// OverrideOutputFieldTypeVisibility.
        /// </summary>
        private RasterFieldType _inputFieldType;
        /// <summary>
        /// Field/band filter mode, refreshed from the grid view model on each PopulateData run and
        /// passed to the driver query.
        /// </summary>
        private FieldBandFilterMode _selectedMode;
        /// <summary>
        /// Created lazily by ProcessCommand and reused after that.
        /// </summary>
        private RelayCommand _propertyWindowApplyCommand;

        #region .ctor
        /// <summary>
        /// Initializes a new instance of the <see cref="ConvertRasterViewModel" /> class.
        /// </summary>
        public ConvertRasterViewModel()
            : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConvertRasterViewModel"/> class.
        /// </summary>
        /// <param name="openedfilenames">The openedfilenames.</param>
        public ConvertRasterViewModel(IEnumerable<string> openedfilenames)
            : base(openedfilenames, null, true, new List<RasterBandType> { default(RasterBandType) })
        {
            // Both option objects must exist before PopulateData runs, since PopulateData does
            // nothing while _convertToOptions is null.
            _convertToOptions = new SelectorVM<string>();
            _convertMoreOption = new ConvertMoreOption();

            // The base constructor may already have built the field/band selector; one is created
            // only when it has not.
            if (_gridFieldBandVm == null)
            {
                _gridFieldBandVm = new MultiFieldMultiBandSelectorVM();
            }
            // Subscribed before the initial PopulateData calls so that later output type and
            // format changes keep the format list and the output file settings in step.
            _convertMoreOption.OutputFieldType.PropertyChanged += OutputFieldType_PropertyChanged;
            ConvertToOptions.PropertyChanged += ConvertToOptions_PropertyChanged;
            // First fills the format list from DesiredOutputFieldType; it is refilled below once
            // the input field type is known.
            PopulateData(DesiredOutputFieldType);
            this.HelpTopic = HelpTopic.ConvertDetails;

            // When the base preselected an input file, its fields and bands are loaded at once and
            // all of them are selected, as RecentInputFileUpload_PropertyChanged does for a newly
            // chosen file.
            if (_recentInputFileUpload.SelectedValue != null)
            {
                string uploadedFile = _recentInputFileUpload.SelectedValue;

                SetFieldBandInfo(uploadedFile, false);

                if(_gridFieldBandVm as MultiFieldMultiBandSelectorVM!=null
                    &&_gridFieldBandVm.FieldBandInfos!=null && _gridFieldBandVm.FieldBandInfos.Count>0)
                {
                    _gridFieldBandVm.AssignAllEvents();
                    ((_gridFieldBandVm as MultiFieldMultiBandSelectorVM)).IsAllFieldBandSelected = true;

                }
                // The output field type starts out equal to the type of the first field/band
                // entry, so by default the conversion keeps the field type.
                RasterFieldType outputFieldType = _gridFieldBandVm.FieldBandInfos[0].FieldType;

                if (_convertMoreOption != null)
                {
                    // Finds the selector item whose integer value equals the field type's numeric
                    // value and selects it by its position in the item list.
                    _convertMoreOption.OutputFieldType.SelectedIndex =
                        _convertMoreOption.OutputFieldType.ItemSource.IndexOf(
                            _convertMoreOption.OutputFieldType.ItemSource.FirstOrDefault(
                                x => x.Value.Equals((byte)outputFieldType)));
                }
            }

            // The input type is the first selected entry's type, or the first entry's type when
            // nothing is selected; with no entries it stays at the enum default and the format
            // list is not refilled.
            RasterFieldType inputFieldType = default(RasterFieldType);
            if (_gridFieldBandVm.FieldBandInfos != null && _gridFieldBandVm.FieldBandInfos.Any())
            {
                if (_gridFieldBandVm.FieldBandInfos.Any(x => x.IsSelected == true))
                {
                    inputFieldType = _gridFieldBandVm.FieldBandInfos.First(x => x.IsSelected == true).FieldType;
                }
                else
                {
                    inputFieldType = _gridFieldBandVm.FieldBandInfos.First().FieldType;
                }
                _inputFieldType = inputFieldType;
                // The "D" format gives the enum's number as a string, which Enum.Parse in
                // PopulateData accepts as readily as the member name used elsewhere.
                PopulateData(inputFieldType.ToString("D"));
            }
            // Removing before adding keeps the handler attached exactly once, even if the base
            // class already attached it; removing a handler that is not attached has no effect.
            _gridFieldBandVm.PropertyChanged -= _gridFieldBandVm_PropertyChanged;
            _gridFieldBandVm.PropertyChanged += _gridFieldBandVm_PropertyChanged;

        }

        #endregion .ctor

        #region Public Properties

        /// <summary>
        /// Gets the uploaded file.
        /// </summary>
        /// <value>The recent input file upload.</value>
        [LocalizedCategory("Category_Input")]
        [System.ComponentModel.Browsable(true)]
        [LocalizedDescription(@"Common_InputFile_Description")]
        [LocalizedDisplayName(@"Common_InputFile")]
        public SelectorFileUploadVM RecentInputFileUpload
        {
            get
            {
                // Returns the shared input file selector owned by the base class; changes to it
                // reach RecentInputFileUpload_PropertyChanged.
                return _recentInputFileUpload;
            }
        }

        /// <summary>
        /// Gets the grid field band information.
        /// </summary>
        /// <value>The recent field band information.</value>
        [LocalizedCategory("Category_Input")]
        [System.ComponentModel.Browsable(true)]
        [LocalizedDescription(@"FieldBand_SelectFieldAndBand_Description")]
        [LocalizedDisplayName(@"FieldBand_SelectFieldAndBand")]
        [PropertyId("ID_FieldBandSelect")]
        public FieldBandInfoListSingleSelectVM RecentFieldBandDetails
        {
            get
            {
                // Exposes the same selector instance that this class treats as a
                // MultiFieldMultiBandSelectorVM elsewhere.
                return _gridFieldBandVm;
            }
        }

        /// <summary>
        /// Gets or sets the format options.
        /// </summary>
        /// <value>The format options</value>
        [LocalizedCategory("Category_ConvertOptions")]
        [System.ComponentModel.Browsable(true)]
        [LocalizedDescription(@"Convert_To_Description")]
        [LocalizedDisplayName(@"Convert_Convert_To")]
        public SelectorVM<string> ConvertToOptions
        {
            get
            {
                // Its entries are the display strings built by PopulateData, each a driver name
                // followed by its extension in parentheses.
                return _convertToOptions;
            }
            set
            {
                _convertToOptions = value;
                // Replacing the selector does not move the ConvertToOptions_PropertyChanged
                // subscription to the new instance.
                NotifyPropertyChanged("ConvertToOptions");
            }
        }

        /// <summary>
        /// Gets the output options.
        /// </summary>
        /// <value>The output options.</value>
        [LocalizedCategory("Category_ConvertOptions")]
        [System.ComponentModel.Browsable(true)]
        [LocalizedDescription(@"Toggle_MoreOptions")]
        [LocalizedDisplayName(@"Toggle_MoreOptions")]
        [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
        [CustomTypeEditorAttribute(null, ItemDisplayPanelType.ToggleButton)]
        [PropertyId("ID_Convert_OutputFieldType")]
        public ConvertMoreOption ConvertMoreOptions
        {
            get
            {
                // Shows the output field type selector behind a toggle button in the property
                // panel.
                return _convertMoreOption;
            }
            set
            {
                _convertMoreOption = value;
            }
        }

        [LocalizedCategory("Category_Output")]
        [System.ComponentModel.Browsable(true)]
        [LocalizedDescription(@"Common_OutputFile_Description")]
        [LocalizedDisplayName(@"Common_OutputFile")]
        [ExpandedAttribute(true)]
        public override FileUploadVM OutputFileUpload
        {
            get
            {
                // Overridden only to place the base output file selector in the Output category,
                // expanded by default.
                return _outputFileUpload;
            }
            set
            {
                _outputFileUpload = value;
            }
        }

        /// <summary>
        /// Gets the output options.
        /// </summary>
        /// <value>The output options.</value>
        [LocalizedCategory("Category_Output")]
        [System.ComponentModel.Browsable(true)]
        [LocalizedDescription(@"Toggle_OutputSettings")]
        [LocalizedDisplayName(@"Toggle_OutputSettings")]
        [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
        [CustomTypeEditorAttribute(null, ItemDisplayPanelType.ToggleButton)]
        public override OutputSetting OutputSettings
        {
            get
            {
                // Overridden only to add the Output category and toggle-button display to the base
                // output settings.
                return _outputSetting;
            }
            set
            {
                _outputSetting = value;
            }
        }

        /// <summary>
        /// Gets the convert title.
        /// </summary>
        /// <value>The convert title.</value>
        [System.ComponentModel.Browsable(false)]
        public override string Title
        {
            get
            {
                // Looked up in the resource manager on every read, so it follows the current UI
                // culture.
                return Strings.ResourceManager.GetString("Convert_Title");
            }
        }

        /// <summary>
        /// Gets a value indicating whether [override output field type visibility].
        /// </summary>
        /// <value><c>true</c> if [override output field type visibility]; otherwise, <c>false</c>.</value>
        [System.ComponentModel.Browsable(false)]
        public bool OverrideOutputFieldTypeVisibility
        {
            // The override is offered only for Binary or Integer1 input; with more than one
            // field/band entry it is also hidden while all entries are selected, since the entries
            // then need not share one type.
            get
            {
                // if input data is binary or integer
                bool enable = (_inputFieldType == RasterFieldType.Binary || _inputFieldType == RasterFieldType.Integer1);
                // With one entry, or none, the field type check alone decides.
                if (enable && GridFieldBandInfo != null && GridFieldBandInfo.FieldBandInfos != null &&
                    GridFieldBandInfo.FieldBandInfos.Count > 1)
                {
                    enable = !((MultiFieldMultiBandSelectorVM)GridFieldBandInfo).IsAllFieldBandSelected;
                }
                return enable;
            }
        }

        #endregion Public Properties

        /// <summary>
        /// Populates the output format options.
        /// </summary>
        private void PopulateData(string outputFieldType)
        {
            // Builds the "Convert to" list for an output field type name or number; an empty
            // string lists every writable format without a type filter.
            if (_convertToOptions != null)
            {
                if (_gridFieldBandVm != null)
                {
                    // The filter mode from the field/band selection is passed to the driver query
                    // together with the field type.
                    _selectedMode = _gridFieldBandVm.GetFieldBandFilter().Mode;
                }

                var charSeparators = new[] { '|' };
                string extensionDescription;
                if (!String.IsNullOrEmpty(outputFieldType))
                {
                    RasterFieldType fieldType =
                        (RasterFieldType)
                            Enum.Parse(typeof(RasterFieldType),
                                outputFieldType, true);
                    _driverlist = RasterFileDriverUtil.GetAllWriteFormatsDrivers(fieldType,
                        out extensionDescription, true,_selectedMode);
                }
                else
                {
                    _driverlist =
                        RasterFileDriverUtil.GetAllWriteFormatsDrivers(out extensionDescription);
                }
                // The description is split on '|' and pattern pieces starting with "*" or entries
                // starting with "All" are dropped; for "All (*.*)|*.*|Grid (*.grd)|*.grd" only
                // "Grid (*.grd)" is left.
                var extensionlist = extensionDescription.Split(charSeparators)
                                                        .Where(v => !v.StartsWith("*") && !v.StartsWith("All"));
                // A new collection replaces the old list outright, so an earlier selection may no
                // longer exist in it.
                _convertToOptions.ItemSource = new ObservableCollection<string>(extensionlist);
            }
        }

        /// <summary>
        /// Updates the output field.
        /// </summary>
        private void UpdateOutputField()
        {
            #region Output File Setting

            // The driver name is the text before the last '(' minus the space before it: for "Grid
            // (*.grd)" the '(' is at index 5, so Substring(0, 4) gives "Grid".
            int selectedExtensionIndex = ConvertToOptions.SelectedValue.LastIndexOf('(');
            string outputExtension;
            string driverName = ConvertToOptions.SelectedValue.Substring(0, selectedExtensionIndex - 1);

            // The name must match a driver from the list built by the last PopulateData run; with
            // no match the output extension and filter keep their previous values.
            _rasterDriver = _driverlist.FirstOrDefault(v => (v.Capabilities.Name).Equals(driverName));
            if (_rasterDriver != null)
            {
                outputExtension = _rasterDriver.Capabilities.Extension;
                OutputFileUpload.OutputFileExtension = outputExtension;
                // The file dialog filter takes the form "Name|*ext", pairing the driver name with
                // its extension pattern.
                OutputFileUpload.FileArgs.Filters = string.Format("{0}|*{1}", _rasterDriver.Capabilities.Name,
                    outputExtension);
            }
            #endregion
        }

        #region ICommand bindings to the toolbar
        /// <summary>
        /// Gets process command.
        /// </summary>
        /// <value>The process command.</value>
        [System.ComponentModel.Browsable(false)]
        public ICommand ProcessCommand
        {
            get
            {
                if (_propertyWindowApplyCommand == null)
                {
                    // The command can run only when an input file is chosen and the output path is
                    // non-empty and has no validation error; running it calls ApplyOperation.
                    _propertyWindowApplyCommand = new RelayCommand(param => ApplyOperation(),
                          (param) => RecentInputFileUpload.HasValue && !string.IsNullOrEmpty(OutputFileUpload.FilePath) && !OutputFileUpload.HasError);
                }
                return _propertyWindowApplyCommand;
            }
        }
        #endregion

        /// <summary>
        /// This function apply the raster operation for convert
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void RasterOperation(string inputfile, string outputfile = "", string driverId = "", bool diplayoption = true, RasterOperationTracker operationTracker = null, IRasterProgressTracker tracker = null)
        {
            try
            {
                base.RasterOperation((RasterOperationTracker)null); // Base class should be called at beginning of every derived class's RasterOperation function

                // Combines the base class's creation and finalization options with the current
                // field/band filter, so only the selected fields and bands are converted.
                RasterApiOptions options = new RasterApiOptions(RasterCreationOptionsInfo, RasterFinalizationOptionsInfo, _gridFieldBandVm.GetFieldBandFilter(), null);

                // Native API will fail when converting from one Field type to Same Field type ( Binary, Binary ) ad thus invoke SFI.
                if (_convertMoreOption.OutputFieldType.SelectedValue.Value != (byte)_inputFieldType)
                {
                    // The output type is compared with the input type as a number; with Binary
                    // input and Integer1 chosen this branch runs, while Binary to Binary takes the
                    // plain Convert call below.
                    RasterProcessing.ConvertFieldType(inputfile, outputfile, _rasterDriver.ID, (RasterFieldType)(_convertMoreOption.OutputFieldType.SelectedValue.Value), options, tracker) ;
                }
                else
                {
                    RasterProcessing.Convert(inputfile, outputfile, _rasterDriver.ID, options, tracker);
                }
            }
            catch (AccessViolationException AccessException)
            {
                // Only access violations are handled here; they are logged and shown, the running
                // task is cancelled, the tracker is told the task failed, and the task is
                // disposed. Other exceptions pass to the caller.
                LogUtil.WriteLog(AccessException);
                TeltaTro.RasterEngine.OM.MiApplication.ExceptionUtility.DisplayMessage(AccessException);
                _cancellationTokenSource.Cancel();

                // Tear down the task
                if (operationTracker != null)
                {
                    operationTracker.TaskCompleted(false);
                }
                RasterTask.Dispose();
            }
        }

        /// <summary>
        /// Event Handler that tells when UploadFile value changed
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        protected override void RecentInputFileUpload_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The base handler runs first; the field/band and output type refresh below works on
            // whatever file is selected once it is done.
            base.RecentInputFileUpload_PropertyChanged(sender, e);
            if (_gridFieldBandVm == null)
            {
                // Recreated when missing so SetFieldBandInfo has a selector to fill.
                _gridFieldBandVm = new MultiFieldMultiBandSelectorVM();
            }
            string uploadedFile = _recentInputFileUpload.SelectedValue;

            if (!string.IsNullOrEmpty(uploadedFile))
            {
                // After loading, all fields and bands are selected, the same as in the
                // constructor.
                SetFieldBandInfo(uploadedFile, false);

                if (_gridFieldBandVm as MultiFieldMultiBandSelectorVM != null
                    && _gridFieldBandVm.FieldBandInfos != null && _gridFieldBandVm.FieldBandInfos.Count > 0)
                {
                    _gridFieldBandVm.AssignAllEvents();
                    ((_gridFieldBandVm as MultiFieldMultiBandSelectorVM)).IsAllFieldBandSelected = true;

                }

                // The output type and format list are left as they are for an auto-closed
                // operation.
                if (!AutoClosedOperation)
                {
                    // Reads the type of the first field straight from the file, which becomes both
                    // the input type and the preselected output type.
                    RasterFieldType outputFieldType =
                        RasterInfo.GetRasterInfo(uploadedFile).FieldInfo[0].Type;
                    _inputFieldType = outputFieldType;
                    if (_convertMoreOption != null)
                    {
                        _convertMoreOption.OutputFieldType.SelectedIndex =
                            _convertMoreOption.OutputFieldType.ItemSource.IndexOf(
                                _convertMoreOption.OutputFieldType.ItemSource.FirstOrDefault(
                                    x => x.Value.Equals((byte)outputFieldType)));
                    }
                    // Uses the enum name, which Enum.Parse in PopulateData accepts.
                    PopulateData(outputFieldType.ToString());
                }
            }
        }

        #region Event Handlers

        private void OutputFieldType_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change of SelectedIndex rebuilds the format list, so it always matches the
            // output field type now chosen.
            if (e.PropertyName == "SelectedIndex")
            {
                PopulateData(((RasterFieldType) _convertMoreOption.OutputFieldType.SelectedValue.Value).ToString());
            }
        }

        /// <summary>
        /// Event Handler that tells when ConvertToOptions property changed
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void ConvertToOptions_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Runs for every property change of the format selector and reads its SelectedValue
            // each time.
            UpdateOutputField();
        }

        protected override void _gridFieldBandVm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Acts only when the field/band popup closes with a list present, so the type is
            // worked out once for the final selection.
            if (e.PropertyName == "IsPopupOpen" && !_gridFieldBandVm.IsPopupOpen && _gridFieldBandVm.FieldBandInfos != null)
            {
                // Replaced in both branches below; the initial Real4 is never used.
                RasterFieldType fieldType = RasterFieldType.Real4;
                if (((MultiFieldMultiBandSelectorVM)_gridFieldBandVm).IsAllFieldBandSelected)
                {
                    // Both branches pick the first selected entry, or the first entry when none is
                    // selected. A null list is skipped by the check above.
                    fieldType =
                       _gridFieldBandVm.FieldBandInfos == null ||
                       _gridFieldBandVm.FieldBandInfos.Any(x => x.IsSelected == true) == false
                           ? _gridFieldBandVm.FieldBandInfos.First().FieldType
                           : _gridFieldBandVm.FieldBandInfos.First(x => x.IsSelected == true)
                               .FieldType;

                }
                else
                {
                    fieldType =
                        _gridFieldBandVm.FieldBandInfos == null ||
                        _gridFieldBandVm.FieldBandInfos.Any(x => x.IsSelected == true) == false
                            ? _gridFieldBandVm.FieldBandInfos.First().FieldType
                            : _gridFieldBandVm.FieldBandInfos.First(x => x.IsSelected == true)
                                .FieldType;
                }
                // Becomes the input type that RasterOperation compares against and that
                // OverrideOutputFieldTypeVisibility checks.
                _inputFieldType = fieldType;

                // Setting -1 first makes the next assignment a change even when the matching index
                // equals the current one, so the output type is applied again after every popup
                // close.
                _convertMoreOption.OutputFieldType.SelectedIndex = -1;
                _convertMoreOption.OutputFieldType.SelectedIndex =
                    _convertMoreOption.OutputFieldType.ItemSource.IndexOf(
                        _convertMoreOption.OutputFieldType.ItemSource.FirstOrDefault(
                            x => x.Value.Equals((byte)fieldType)));


            }
        }
        #endregion

        /// <summary>
        /// Holds the output field type choice shown under the "more options" toggle;
        /// RasterOperation reads its selected value as the target field type.
        /// </summary>
        public class ConvertMoreOption : NotifyPropertyBase
        {
            private KeyValueSelectorVm<string, int> _outputFieldType;

            public ConvertMoreOption()
                : base()
            {
                _outputFieldType = new KeyValueSelectorVm<string, int>();
                // One item per RasterFieldType member: the key is the localized string named after
                // the member, and the value is the member's integer, which the view model compares
                // with a field type cast to byte.
                var intSourceVm = Enum.GetValues(typeof(RasterFieldType)).Cast<Enum>()
                    .Select(e => new KeyValuePair<string, int>(Resources.Strings.ResourceManager.GetString(e.ToString()), Convert.ToInt32(e)));
                _outputFieldType.SetValue(intSourceVm);
            }
            #region Properties

            [LocalizedCategory(@"Category_ConvertOptions")]
            [System.ComponentModel.Browsable(true)]
            [LocalizedDescription(@"Convert_OutputFieldType_Description")]
            [LocalizedDisplayName(@"Convert_OutputFieldType")]
            [PropertyId("ID_Convert_OutputFieldType")]
            public KeyValueSelectorVm<string, int> OutputFieldType
            {
                get
                {
                    return _outputFieldType;
                }
                set
                {
                    _outputFieldType = value;
                }
            }
            #endregion
        }

        #region Advance Options
        /// <summary>
        /// Compression and text-export settings for the conversion. A change of compression type
        /// resets the compression level and notifies the parent view model.
        /// </summary>
        public class ConvertOption : NotifyPropertyBase
        {
            /// <summary>
            /// Compression level used after a change of compression type, within the 0 to 9 range
            /// of _mrrCompressionLevel.
            /// </summary>
            private const int DefaultValue = 3;
            private readonly KeyValueSelectorVm<string, int> _mrrCompressionType;
            private RangeVm _mrrCompressionLevel = new RangeVm(0, 9) { CurrentValue = DefaultValue };
            /// <summary>
            /// Default for AsciiNullValue.
            /// </summary>
            private double _asciiNullValue = -9999d;
            private ConvertRasterViewModel _convertRasterViewModel;
            private AsciiExportFromOption _asciiExportFrom;
            private CellOriginAt _cellOriginAt;
            private int _decimitionFactor;
            private int _precision;
            private Delimiter _delimiter;

            /// <summary>
            /// Initializes a new instance of the <see cref="ConvertOption"/> class.
            /// </summary>
            public ConvertOption(ConvertRasterViewModel parentViewModel)
                : base()
            {
                // Kept so compression type changes can raise a notification on the parent view
                // model.
                _convertRasterViewModel = parentViewModel;
                _mrrCompressionType = new KeyValueSelectorVm<string, int>();
                // Subscribed before SetValue fills the list, so the handler also sees any change
                // notifications raised while the list is filled.
                MrrCompressionTypes.PropertyChanged += MrrCompressionTypes_PropertyChanged;
                // Items pair the localized name of each RasterCompressionType member with its
                // integer value.
                var intSourceVm = Enum.GetValues(typeof(RasterCompressionType)).Cast<Enum>()
                    .Select(e => new KeyValuePair<string, int>(Resources.Strings.ResourceManager.GetString(e.ToString()), Convert.ToInt32(e)));
                _mrrCompressionType.SetValue(intSourceVm);
            }

            /// <summary>
            /// Handles the PropertyChanged event of the MrrCompressionTypes control.
            /// </summary>
            /// <param name="sender">The source of the event.</param>
            /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
            private void MrrCompressionTypes_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                // Any change to the type selector resets the level: to 3 normally, or to 0 when
                // the selected value is -1.
                _mrrCompressionLevel.CurrentValue = DefaultValue;
                if (-1 == _mrrCompressionType.SelectedValue.Value)
                {
                    _mrrCompressionLevel.CurrentValue = 0;
                }
                NotifyPropertyChanged("MrrCompressionLevel");
                // Raises "MoreConvertOptions" on the parent as well, so views bound there refresh.
                _convertRasterViewModel.NotifyPropertyChanged("MoreConvertOptions");
            }

            /// <summary>
            /// Gets the mrr compression types.
            /// </summary>
            /// <value>The mrr compression types.</value>
            [LocalizedCategory(@"Category_ConvertOptions")]
            [System.ComponentModel.Browsable(true)]
            [LocalizedDescription(@"Convert_MRRCompressionType_Description")]
            [LocalizedDisplayName(@"Convert_MRRCompressionType")]
            public SelectorVM<KeyValuePair<string, int>> MrrCompressionTypes
            {
                get
                {
                    return _mrrCompressionType;
                }
            }

            /// <summary>
            /// Gets the selected level.
            /// </summary>
            /// <value>The selected level.</value>
            [LocalizedCategory(@"Category_ConvertOptions")]
            [System.ComponentModel.Browsable(true)]
            [LocalizedDescription(@"Convert_MRRCompressionLevel_Description")]
            [LocalizedDisplayName(@"Convert_MRRCompressionLevel")]
            public RangeVm MrrCompressionLevel
            {
                get
                {
                    return _mrrCompressionLevel;
                }
            }

            [System.ComponentModel.Browsable(false)]
            public uint SelectedLevel
            {
                get
                {
                    // Converts the current level to an unsigned value, giving 0 to 9 while the
                    // value stays in the range of the RangeVm.
                    return (uint)_mrrCompressionLevel.CurrentValue;
                }
            }

            [LocalizedCategory(@"Category_ConvertOptions")]
            [System.ComponentModel.Browsable(true)]
            [LocalizedDescription(@"Convert_MRRCreateOverView_Description")]
            [LocalizedDisplayName(@"Convert_MRRCreateOverView")]
            public bool MrrCreateOverviews { get; set; }

            /// <summary>
            /// This and the text-export settings below are hidden from the property panel but still
            /// raise change notifications when set.
            /// </summary>
            [LocalizedCategory(@"Category_ConvertOptions")]
            [System.ComponentModel.Browsable(false)]
            [LocalizedDescription(@"Convert_AsciiNullValue_Description")]
            [LocalizedDisplayName(@"Convert_AsciiNullValue")]
            public double AsciiNullValue
            {
                get
                {
                    return _asciiNullValue;
                }
                set
                {
                    _asciiNullValue = value;
                    NotifyPropertyChanged("AsciiNullValue");
                }
            }

            [LocalizedCategory(@"Category_ConvertOptions")]
            [System.ComponentModel.Browsable(false)]
            [LocalizedDescription(@"Convert_AsciiExportFromOption_Description")]
            [LocalizedDisplayName(@"Convert_AsciiExportFromOption")]
            public AsciiExportFromOption AsciiExportFromOption
            {
                get
                {
                    return _asciiExportFrom;
                }
                set
                {
                    _asciiExportFrom = value;
                    NotifyPropertyChanged("AsciiExportFromOption");
                }
            }

            [LocalizedCategory(@"Category_ConvertOptions")]
            [System.ComponentModel.Browsable(false)]
            [LocalizedDescription(@"Convert_CellOriginAt_Description")]
            [LocalizedDisplayName(@"Convert_CellOriginAt")]
            public CellOriginAt CellOriginAt
            {
                get
                {
                    return _cellOriginAt;
                }
                set
                {
                    _cellOriginAt = value;
                    NotifyPropertyChanged("CellOriginAt");
                }
            }

            [LocalizedCategory(@"Category_ConvertOptions")]
            [System.ComponentModel.Browsable(false)]
            [LocalizedDescription(@"Convert_Delimiter_Description")]
            [LocalizedDisplayName(@"Convert_Delimiter")]
            public Delimiter Delimiter
            {
                get
                {
                    return _delimiter;
                }
                set
                {
                    _delimiter = value;
                    NotifyPropertyChanged("Delimiter");
                }
            }

            [LocalizedCategory(@"Category_ConvertOptions")]
            [System.ComponentModel.Browsable(false)]
            [LocalizedDescription(@"Convert_precision_Description")]
            [LocalizedDisplayName(@"Convert_precision")]
            public int Precision
            {
                get
                {
                    return _precision;
                }
                set
                {
                    _precision = value;
                    NotifyPropertyChanged("Precision");
                }
            }

            [LocalizedCategory(@"Category_ConvertOptions")]
            [System.ComponentModel.Browsable(false)]
            [LocalizedDescription(@"Convert_DecimitionFactor_Description")]
            [LocalizedDisplayName(@"Convert_DecimitionFactor")]
            public int DecimitionFactor
            {
                get
                {
                    return _decimitionFactor;
                }
                set
                {
                    _decimitionFactor = value;
                    NotifyPropertyChanged("DecimitionFactor");
                }
            }

            /// <summary>
            /// Resets only the compression type selector and the overview flag; the compression
            /// level and text-export settings keep their values.
            /// </summary>
            internal void Reset()
            {
                this._mrrCompressionType.Reset();
                this.MrrCreateOverviews = false;
            }
        }

        #endregion
    }
}
