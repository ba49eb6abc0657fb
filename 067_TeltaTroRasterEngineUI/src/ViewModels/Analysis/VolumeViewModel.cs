/*
 * Builds and runs a raster volume analysis from a property grid. The user picks a primary float
 * raster with a field and band, a method (constant or secondary grid), an action, optional unit
 * overrides and an optional output file. A ChangeListener forwards child changes as dotted
 * property names to one handler, which keeps the selected rasters, field/band selectors, output
 * constraints, action list and unit defaults in step. ProcessCommand stores a metadata snapshot
 * before calling ApplyOperation, and GetOperationunit and AfterApplyOperation read that snapshot,
 * so the command must run first. GetOperationunit calls RasterAnalysis.Volume through reflection,
 * and each result is added as a row to an OutputMessageGridWindowVM list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.UI.Common.Commands;
using TeltaTro.RasterEngine.UI.Controls;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.Models;
using TeltaTro.RasterEngine.UI.PropertyGrid;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.UI.ViewModels.CommonVM;
using TeltaTro.RasterEngine.UI.Common.Helpers;
using VolumeMethodTypes = TeltaTro.RasterEngine.Common.VolumeMethod;

namespace TeltaTro.RasterEngine.UI.ViewModels.Analysis
{
    /// <summary>
    /// Viewmodel for Volume
    /// </summary>
    public class VolumeViewModel : VolumeBaseVm
    {
        #region private Members

        /// <summary>
        /// One constraints instance shared with _rasterOutputSelector; the change handler writes
        /// the input driver, suggested file name and field types into it in place whenever a
        /// primary raster is picked.
        /// </summary>
        private OutputSelectorConstraints _outputSelectorContraints;
        /// <summary>
        /// Listens to this view model and its children; it stays subscribed until OnRequestCleanup
        /// unsubscribes it.
        /// </summary>
        private ChangeListener _childChangeListener;
        private InputSelector _rasterInputSelector;
        private OutputSelector _rasterOutputSelector;
        private DropDownVm<KeyValuePair<int, string>> _volumeMethods;
        private DropDownVm<KeyValuePair<int, string>> _volumeActions;
        private double _constantValue;
        private bool _createFileOutput;
        private OutputMessageGridWindowVM _outputMessageGridWindowVM;
        /// <summary>
        /// Takes the cell count of the last successful run and is reset to 0 after an operation
        /// error.
        /// </summary>
        private ulong _outputCellCount;
        /// <summary>
        /// Holds the result returned by RasterOperation; AfterApplyOperation works from its output
        /// argument instead.
        /// </summary>
        private VolumeOutput _volumeOutput;
        private InputSelector _rasterInputSelectorSecondaryGrid;
        private FieldBandInfoListSingleSelectVm _singleFieldBandSelector;
        private FieldBandInfoListSingleSelectVm _singleFieldBandSelectorSecondaryGrid;
        /// <summary>
        /// Set from the secondary input selector by the change handler; CanApply needs it when the
        /// secondary-grid method is chosen.
        /// </summary>
        private RasterViewModel _selectedRasterSecondaryGrid;
        private RelayCommand _propertyWindowApplyCommand;
        private DropDownVm<KeyValuePair<int, string>> _outputVolumeUnit;
        private DropDownVm<KeyValuePair<int, string>> _verticalUnit;
        /// <summary>
        /// When true, the unit drop-downs get defaults from the raster and are passed to the
        /// operation as optional parameters.
        /// </summary>
        private bool _setVolumeUnits;
        /// <summary>
        /// Snapshot taken when ProcessCommand executes; the input name, output name and display
        /// flag are read from it later rather than from the live selectors.
        /// </summary>
        private OperationMetaData _operationMetaData;
        #endregion

        /// <summary>
        /// Construtor
        /// </summary>
        public VolumeViewModel()
        {
            // OperationName must be set before Init, because CreateChildVms copies it into the
            // output selector constraints.
            HelpTopic = HelpTopic.VolumeDetails;
            OperationName = Strings.Volume_Title;
            Init();
        }

        #region Initialisation

        private void Init()
        {
            // Children are built before the listener is attached, so changes made during
            // construction, such as SetVolumeActions selecting index 0, do not reach the change
            // handler.
            CreateChildVms();
            AttachChildListener();
        }

        private void CreateChildVms()
        {
            // Only float fields are accepted, and both input selectors share this one constraints
            // instance.
            InputSelectorConstraints = new InputSelectorConstraints
            {
                SupportedFieldTypes = new RasterFieldType[] { RasterFieldType.Float }
            };

            _rasterInputSelector = new InputSelector(InputSelectorConstraints);

            _rasterInputSelectorSecondaryGrid = new InputSelector(InputSelectorConstraints);

            _outputSelectorContraints = new OutputSelectorConstraints()
            {
                OperationName = OperationName,
            };

            _rasterOutputSelector = new OutputSelector(null, _outputSelectorContraints);

            _singleFieldBandSelector = new FieldBandInfoListSingleSelectVm(null);

            _singleFieldBandSelectorSecondaryGrid = new FieldBandInfoListSingleSelectVm(null);

            // Method items pair each enum value's integer with its localized name. Other code
            // tests the key against 1 but tests the selected index against 0 and casts the index
            // to the enum, so these agree only while the enum values run 0, 1, ... in declaration
            // order.
            _volumeMethods = new DropDownVm<KeyValuePair<int, string>>();
            var vmSource = new System.Collections.ObjectModel.ObservableCollection<KeyValuePair<int, string>>();
            var ie = Enum.GetValues(typeof(VolumeMethodTypes)).Cast<Enum>().Select(e => new KeyValuePair<int, string>(Convert.ToInt32(e), EnumHelper.LocalizedEnumValue((VolumeMethodTypes)e)));
            CollectionHelper.AddRange(vmSource, ie);
            _volumeMethods.ItemSource = vmSource;

            _volumeActions = new DropDownVm<KeyValuePair<int, string>>();

            if (_verticalUnit == null)
            {
                _verticalUnit = new DropDownVm<KeyValuePair<int, string>>();
            }

            if (_outputVolumeUnit == null)
            {
                _outputVolumeUnit = new DropDownVm<KeyValuePair<int, string>>();
            }

            // Each unit item pairs the integer unit code with the resource string named after the
            // enum member. Both unit drop-downs share this one collection, built in
            // GetAllSpatialUnitsWithUndefined order, which SetUnitsDropDowns relies on when it
            // turns a unit into a SelectedIndex.
            var i = GetAllSpatialUnitsWithUndefined().Select(v => new KeyValuePair<int, string>(Convert.ToInt32(v), Strings.ResourceManager.GetString(v.ToString())));
            var vmSource2 = new System.Collections.ObjectModel.ObservableCollection<KeyValuePair<int, string>>();
            CollectionHelper.AddRange(vmSource2, i);
            _verticalUnit.ItemSource = vmSource2;
            _outputVolumeUnit.ItemSource = vmSource2;

            // Fills the action list for the method selected at this point.
            SetVolumeActions();
        }

        private void AttachChildListener()
        {
            _childChangeListener = ChangeListener.Create(this);
            _childChangeListener.PropertyChanged += ChildChangeListener_PropertyChanged;
        }

        /// <summary>
        /// Property names arrive as dotted paths such as "VolumeMethods.SelectedIndex" for changes
        /// inside a child, or as plain names for this object's own properties.
        /// </summary>
        private void ChildChangeListener_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "RasterInputSelector.SelectedRaster")
            {
                // Copying the selector's raster into SelectedRaster lets the "SelectedRaster"
                // branch below do the follow-up work.
                SelectedRaster = RasterInputSelector.SelectedRaster;
            }
            else if (e.PropertyName == "SelectedRaster")
            {
                // The field/band selector follows SelectedRaster even when it becomes null, so its
                // choices always belong to the current raster.
                _singleFieldBandSelector.SelectedRasterVm = SelectedRaster;
                if (SelectedRaster != null)
                {
                    // The output constraints are only updated when the raster came from the input
                    // selector; they describe a continuous output that inherits the input driver
                    // and file name.
                    if (RasterInputSelector.SelectedRaster != null)
                    {
                        _outputSelectorContraints.InputFileDriverId = SelectedRaster.DriverId;
                        _outputSelectorContraints.SuggestedFileName = SelectedRaster.FileName;
                        _outputSelectorContraints.ExtFieldTypes = new TeltaTro.RasterEngine.UI.Models.Raster.ExtendedFieldType[] { TeltaTro.RasterEngine.UI.Models.Raster.ExtendedFieldType.Continuous };
                    }

                    // Recomputes unit defaults for the new raster; this does nothing while
                    // SetVolumeUnits is false.
                    SetUnitsDropDowns();
                }
            }
            else if (e.PropertyName == "VolumeMethods.SelectedIndex")
            {
                // A method change rebuilds the action list, because the allowed actions and their
                // labels depend on the method.
                SetVolumeActions();
            }
            else if (e.PropertyName == "SinglefieldBandSelector.IsVisible" || e.PropertyName == "SinglefieldBandSelectorSecondaryGrid.IsVisible")
            {
                NotifyPropertyChanged("InValidate");
            }
            else if (e.PropertyName == "SetVolumeUnits")
            {
                // Turning the option on fills in defaults. Turning it off leaves the last
                // selections, but GetOperationunit then ignores them.
                SetUnitsDropDowns();
                NotifyPropertyChanged("InValidate");
            }
            else if (e.PropertyName == "RasterInputSelectorSecondaryGrid.SelectedRaster")
            {
                // Mirrors the primary chain: selector pick to property, then property to the
                // secondary field/band selector.
                SelectedRasterSecondaryGrid = RasterInputSelectorSecondaryGrid.SelectedRaster;
            }
            else if (e.PropertyName == "SelectedRasterSecondaryGrid")
            {
                _singleFieldBandSelectorSecondaryGrid.SelectedRasterVm = SelectedRasterSecondaryGrid;
            }
        }

        #endregion

        /// <summary>
        /// Gets or sets the selected secondary grid raster
        /// </summary>
        [Browsable(false)]
        public RasterViewModel SelectedRasterSecondaryGrid
        {
            // Feeds the secondary field/band selector through the change handler. GetOperationunit
            // reads the file name from the secondary input selector itself, not from this
            // property.
            get { return _selectedRasterSecondaryGrid; }
            set
            {
                _selectedRasterSecondaryGrid = value;
                NotifyPropertyChanged("SelectedRasterSecondaryGrid");
            }
        }
        /// <summary>
        /// Gets or sets Input Selector
        /// </summary>
        [LocalizedCategory("Category_Input")]
        [Browsable(true)]
        [LocalizedDescription("Common_InputFile_Description")]
        [LocalizedDisplayName("Common_InputFile")]
        public InputSelector RasterInputSelector
        {
            get
            {
                return _rasterInputSelector;
            }
            set
            {
                _rasterInputSelector = value;
                NotifyPropertyChanged("RasterInputSelector");
            }
        }


        [LocalizedCategory("Category_Input")]
        [Browsable(true)]
        [LocalizedDescription("FieldBand_SelectFieldAndBand_Description")]
        [LocalizedDisplayName("FieldBand_SelectFieldAndBand")]
        [PropertyId("ID_FieldBandSelect")]
        public FieldBandInfoListSingleSelectVm SinglefieldBandSelector
        {
            // Its field and band indices choose the data read from the primary raster and the band
            // whose units give the default vertical unit.
            get { return _singleFieldBandSelector; }
            set
            {
                _singleFieldBandSelector = value;
                NotifyPropertyChanged("SinglefieldBandSelector");
            }
        }

        /// <summary>
        /// Gets or sets VolumeMethods
        /// </summary>
        [LocalizedCategory("Category_VolumeOptions")]
        [Browsable(true)]
        [LocalizedDescription("Volume_VolumeMethods_Description")]
        [LocalizedDisplayName("Volume_VolumeMethods")]
        public DropDownVm<KeyValuePair<int, string>> VolumeMethods
        {
            get { return _volumeMethods; }
            set
            {
                _volumeMethods = value;
                NotifyPropertyChanged("VolumeMethods");
            }
        }

        /// <summary>
        /// Gets or sets ConstantValue
        /// </summary>
        [LocalizedCategory("Category_VolumeOptions")]
        [Browsable(true)]
        [LocalizedDescription("Volume_ConstantValue_Description")]
        [LocalizedDisplayName("Volume_ConstantValue")]
        [PropertyId("ID_Volume_ConstantValue")]
        [ErrorMessage("ValidationRules_Invalid_Value")]
        public double ConstantValue
        {
            get { return _constantValue; }
            set
            {
                // Used as the operation parameter only when method index 0 is selected;
                // ProcessCommand also formats it as text for the result settings.
                _constantValue = value;
                NotifyPropertyChanged("ConstantValue");
            }
        }

        /// <summary>
        /// Gets or sets RasterInputSelectorSecondaryGrid
        /// </summary>
        [LocalizedCategory("Category_VolumeOptions")]
        [Browsable(true)]
        [LocalizedDescription("Volume_SecondaryGrid_Description")]
        [LocalizedDisplayName("Volume_SecondaryGrid")]
        [PropertyId("ID_Volume_SecondaryGrid")]
        public InputSelector RasterInputSelectorSecondaryGrid
        {
            get
            {
                return _rasterInputSelectorSecondaryGrid;
            }
            set
            {
                _rasterInputSelectorSecondaryGrid = value;
                NotifyPropertyChanged("RasterInputSelectorSecondaryGrid");
            }
        }

        /// <summary>
        /// Gets or sets the SinglefieldBandSelector
        /// </summary>
        [LocalizedCategory("Category_VolumeOptions")]
        [Browsable(true)]
        [LocalizedDescription("FieldBand_SelectFieldAndBand_Description")]
        [LocalizedDisplayName("FieldBand_SelectFieldAndBand")]
        [PropertyId("ID_FieldBandSelectSecondaryGrid")]
        public FieldBandInfoListSingleSelectVm SinglefieldBandSelectorSecondaryGrid
        {
            get { return _singleFieldBandSelectorSecondaryGrid; }
            set
            {
                _singleFieldBandSelectorSecondaryGrid = value;
                NotifyPropertyChanged("SinglefieldBandSelectorSecondaryGrid");
            }
        }

        /// <summary>
        /// Gets or sets VolumeActions
        /// </summary>
        [LocalizedCategory("Category_VolumeOptions")]
        [Browsable(true)]
        [LocalizedDescription("Volume_VolumeActions_Description")]
        [LocalizedDisplayName("Volume_VolumeActions")]
        public DropDownVm<KeyValuePair<int, string>> VolumeActions
        {
            get { return _volumeActions; }
            set
            {
                _volumeActions = value;
                NotifyPropertyChanged("VolumeActions");
            }
        }

        /// <summary>
        /// Gets or sets CreateFileOutput
        /// </summary>
        [LocalizedCategory("Category_VolumeOptions")]
        [Browsable(true)]
        [LocalizedDescription("Volume_CreateFileOutput_Description")]
        [LocalizedDisplayName("Volume_CreateFileOutput")]
        public bool CreateFileOutput
        {
            // When false, the snapshot output name is empty, GetOperationunit passes no output
            // raster details and no new window is opened.
            get { return _createFileOutput; }
            set
            {
                _createFileOutput = value;
                NotifyPropertyChanged("CreateFileOutput");
            }
        }

        /// <summary>
        /// Gets or sets SetVolumeUnits
        /// </summary>
        [LocalizedCategory("Category_VolumeOptions")]
        [Browsable(true)]
        [LocalizedDisplayName("Volume_SetVolumeUnits")]
        [LocalizedDescription("Volume_SetVolumeUnits_Description")]
        public bool SetVolumeUnits
        {
            get { return _setVolumeUnits; }
            set
            {
                _setVolumeUnits = value;
                NotifyPropertyChanged("SetVolumeUnits");
            }
        }

        /// <summary>
        /// Gets or sets VerticalUnit
        /// </summary>
        [LocalizedCategory("Category_VolumeOptions")]
        [Browsable(true)]
        [LocalizedDisplayName("Volume_VerticalUnits")]
        [LocalizedDescription("Volume_VerticalUnits_Description")]
        [PropertyId("ID_Volume_VerticalUnits")]
        public DropDownVm<KeyValuePair<int, string>> VerticalUnit
        {
            // Its SelectedValue.Key is cast to TeltaTroUnitCode when units are set, so the
            // selection must not be empty at that point.
            get { return _verticalUnit; }
            set
            {
                _verticalUnit = value;
                NotifyPropertyChanged("VerticalUnit");
            }
        }

        /// <summary>
        /// Gets or sets OutputVolumeUnit
        /// </summary>
        [LocalizedCategory("Category_VolumeOptions")]
        [Browsable(true)]
        [LocalizedDisplayName("Volume_OutputUnits")]
        [LocalizedDescription("Volume_OutputUnits_Description")]
        [PropertyId("ID_Volume_OutputUnits")]
        public DropDownVm<KeyValuePair<int, string>> OutputVolumeUnit
        {
            // This setter raises no change notification.
            get { return _outputVolumeUnit; }
            set
            {
                _outputVolumeUnit = value;
            }
        }

        /// <summary>
        /// Gets the output volume list
        /// </summary>
        [LocalizedCategory("Category_Output")]
        [Browsable(true)]
        [LocalizedDescription("Common_OutputVolume_Description")]
        [LocalizedDisplayName("Common_OutputVolume")]
        [TypeConverter(typeof(VolumeTypeConverter))]
        public OutputMessageGridWindowVM OutputVolume
        {
            // Stays null until the first AfterApplyOperation creates the list.
            get { return _outputMessageGridWindowVM; }
        }

        /// <summary>
        /// Gets or sets the raster Output File
        /// </summary>
        [LocalizedCategory("Category_Output")]
        [Browsable(true)]
        [LocalizedDescription("Common_OutputFile_Description")]
        [LocalizedDisplayName("Common_OutputFile")]
        [PropertyId("Volume_OutputSelector")]
        [CustomTypeEditor(null, ItemDisplayPanelType.GridComboOutputGeneric)]
        public OutputSelector RasterOutputSelector
        {
            get { return _rasterOutputSelector; }
            set
            {
                _rasterOutputSelector = value;
                NotifyPropertyChanged("RasterOutputSelector");
            }
        }

        /// <summary>
        /// Gets or sets OperationOutput
        /// </summary>
        [Browsable(false)]
        protected override OperationMetaData DisplayOperationOutput
        {
            // Exposes the same field that ProcessCommand fills, so the base class sees the latest
            // snapshot.
            get { return _operationMetaData; }
            set { _operationMetaData = value; }
        }

        /// <summary>
        /// Gets ProcessCommand
        /// </summary>
        [Browsable(false)]
        public ICommand ProcessCommand
        {
            get
            {
                // The command is created once and reused; CanApply decides whether it is enabled.
                if (_propertyWindowApplyCommand == null)
                {
                    _propertyWindowApplyCommand = new RelayCommand(param =>
                    {
                        // Driver and display flag come from the output selector even when no file
                        // is written; only the output name depends on CreateFileOutput.
                        _operationMetaData = new OperationMetaData
                        {
                            OperationInputFileName = SelectedRaster.FileName,
                            OperationOutputFileName = CreateFileOutput ? RasterOutputSelector.FileName : String.Empty,
                            OperationDriverId = RasterOutputSelector.DriverId,
                            DisplayFileInWindow = RasterOutputSelector.OutputSettings.DisplayOutput
                        };


                        string outputFileName = _operationMetaData.OperationOutputFileName;
                        string constantValue = ConstantValue.ToString();

                        // Key 1 is the secondary-grid method. The settings text then shows that
                        // grid's file name in place of the constant.
                        if (VolumeMethods.SelectedValue.Key == 1)
                        {
                            constantValue = _selectedRasterSecondaryGrid.FileName;
                        }

                        // The uint field and band indices are cast to int. The string arguments
                        // are labelled settings lines, for example "Field : 0" and "Band : 2".
                        ApplyOperation(
                            (int)_singleFieldBandSelector.SelectedFieldIndex,
                            (int)_singleFieldBandSelector.SelectedBandIndex,
                            outputFileName,
                            "Field : " + _singleFieldBandSelector.SelectedFieldIndex,
                            "Band : " + _singleFieldBandSelector.SelectedBandIndex,
                            Strings.Volume_VolumeActions + " : " + VolumeActions.SelectedValue.Value,
                            Strings.Volume_VolumeMethods + " : " + VolumeMethods.SelectedValue.Value,
                            constantValue);
                    }, param => CanApply());

                }
                return _propertyWindowApplyCommand;
            }
        }

        /// <summary>
        /// Can Apply
        /// </summary>
        /// <returns></returns>
        protected override bool CanApply()
        {
            // Worked cases: base check fails gives false. Secondary method with no secondary
            // raster gives false. With file output, the input raster, a non-null output file name,
            // a non-empty display name and a writable directory are all needed. Without file
            // output, a selected input raster is enough.
            if (base.CanApply())
            {
                if (_volumeMethods.SelectedValue.Key == 1 && SelectedRasterSecondaryGrid == null)
                {
                    return false;
                }

                if (CreateFileOutput)
                {
                    if (RasterInputSelector.SelectedRaster != null && RasterOutputSelector.FileName != null && !string.IsNullOrEmpty(RasterOutputSelector.DisplayName) && !RasterOutputSelector.IsDirectoryReadOnly)
                    {
                        return true;
                    }

                    return false;
                }

                if (RasterInputSelector.SelectedRaster != null)
                {
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// Gets the operation unit
        /// </summary>
        /// <param name="progressTracker"></param>
        protected override OperationUnit GetOperationunit(IRasterProgressTracker progressTracker)
        {
            // The input file comes from the snapshot, so it is the raster selected when the
            // command ran.
            var rasterInputDetails = new RasterInputDetails(_operationMetaData.OperationInputFileName, _singleFieldBandSelector.SelectedFieldIndex, _singleFieldBandSelector.SelectedBandIndex);

            OutputRasterDetails outputRasterDetails;

            if (CreateFileOutput)
            {
                outputRasterDetails = new OutputRasterDetails(_operationMetaData.OperationOutputFileName, _operationMetaData.OperationDriverId, RasterOutputSelector.OutputSettings.GetRasterCreationInfo(""), RasterOutputSelector.OutputSettings.GetRasterFinalisationOption(""));
            }
            else
            {
                // A null output detail means the operation produces no raster file and returns
                // only the volume result.
                outputRasterDetails = null;
            }

            VolumeOptionalParameters optionalParameters = null;

            // Optional units are only passed when the option is on; otherwise the parameter stays
            // null.
            if (_setVolumeUnits)
            {
                // The drop-down keys are TeltaTroUnitCode integer values, so they cast straight back
                // to the enum.
                optionalParameters = new VolumeOptionalParameters((TeltaTroUnitCode)OutputVolumeUnit.SelectedValue.Key, (TeltaTroUnitCode)VerticalUnit.SelectedValue.Key);
            }

            VolumeParameters volumeParameters = null;

            // Index 0 is the constant method: the action key becomes a flag, true only for key 1.
            // Otherwise the action key is cast to VolumeAction and a second input is built from
            // the secondary selector's raster and field/band.
            if (VolumeMethods.SelectedIndex == 0)
            {
                volumeParameters = new VolumeParameters(ConstantValue, VolumeActions.SelectedValue.Key == 1, optionalParameters);
            }
            else
            {
                volumeParameters = new VolumeParameters(new RasterInputDetails(_rasterInputSelectorSecondaryGrid.SelectedRaster.FileName, _singleFieldBandSelectorSecondaryGrid.SelectedFieldIndex, _singleFieldBandSelectorSecondaryGrid.SelectedBandIndex), (VolumeAction)VolumeActions.SelectedValue.Key, optionalParameters);
            }

            // GetMethod by name must find one public method. The parameter array must follow its
            // order: input, volume parameters, output details, progress tracker.
            var operationUnit = new OperationUnit(typeof(TeltaTro.RasterEngine.Operations.RasterAnalysis).GetMethod("Volume"));

            operationUnit.parameters = new object[]
            {
                rasterInputDetails, /*rasterInputDetails*/
                volumeParameters, /*volumeParameter*/
                outputRasterDetails, /*Output Raster Details*/
                progressTracker /*progressTracker*/
            };

            return operationUnit;
        }

        /// <summary>
        /// Apply operation
        /// </summary>
        /// <param name="op"></param>
        /// <returns></returns>
        protected override object RasterOperation(OperationUnit op)
        {
            // Invoking with a null target calls a static method. If op is null, ?. gives null and
            // the method returns null.
            _volumeOutput = (VolumeOutput)op?.method.Invoke(null, op.parameters);
            return _volumeOutput;
        }

        /// <summary>
        /// After Apply operation
        /// </summary>
        /// <param name="operationSettings"></param>
        public override void AfterApplyOperation(int field, int band, string inputFileName, string outputFilename, object output, params object[] operationSettings)
        {
            // This local hides the field of the same name and reads the output argument instead.
            var _volumeOutput = (VolumeOutput)output;
            // The message has a volume line and a cell-count line, each formatted through
            // DoubleTypeConverter, then a line with the localized name of the result's unit.
            string message = string.Format(Strings.Ribbon_Volume + " : {0}" + "\r\n" + Strings.Volume_CellCount + " : {1}", DoubleTypeConverter.GetDisplayDoubleValue(_volumeOutput.Volume), DoubleTypeConverter.GetDisplayDoubleValue(_volumeOutput.CellCount));
            TeltaTroUnitCode teltaTroUnitCode = _volumeOutput.VolumeUnit;
            message += "\r\n" + Strings.Volume_OutputUnits + " : " + Strings.ResourceManager.GetString(teltaTroUnitCode.ToString());

            // Starts with the output file name and adds a line break only if it is non-empty, then
            // adds each setting with its own break. Example: no output file and settings "Field :
            // 0", "Band : 1" give "Field : 0\r\nBand : 1\r\n".
            string operationSettingsText = outputFilename;

            if (!String.IsNullOrEmpty(outputFilename))
            {
                operationSettingsText += "\r\n";
            }

            foreach (var para in operationSettings)
            {
                operationSettingsText += para + "\r\n";
            }

            // Created lazily, so rows from all runs of this view model collect in one list until
            // it is cleared.
            if (_outputMessageGridWindowVM == null)
            {
                _outputMessageGridWindowVM = new OutputMessageGridWindowVM();
            }

            _outputMessageGridWindowVM.OutputMessageList.Add(new OutputMessage { Input = inputFileName, Output = operationSettingsText, Message = message });
            _outputCellCount = _volumeOutput.CellCount;

            // Opens a window only when a file was written and the snapshot asked for it to be
            // shown.
            if (CreateFileOutput && _operationMetaData.DisplayFileInWindow)
            {
                OnRequestNewWindow(outputFilename);
            }

            NotifyPropertyChanged("InValidate");
        }

        /// <summary>
        /// Cleanup resources
        /// </summary>
        public override void OnRequestCleanup()
        {
            // After this call, child changes no longer update the selected rasters, actions or
            // units.
            _childChangeListener.Unsubscribe();
        }

        protected override void CleanUpAfterOperationError()
        {
            // Resets the cell count after an error so it does not report a count from a failed
            // run.
            this._outputCellCount = 0;
        }

        #region Private supporting methods

        /// <summary>
        /// Does nothing while SetVolumeUnits is false. Each index is a position in the
        /// GetAllSpatialUnitsWithUndefined list, the order shared by the unit drop-downs.
        /// </summary>
        private void SetUnitsDropDowns()
        {
            if (SetVolumeUnits)
            {
                var defaultOutputUnit = TeltaTroUnitCode.UndefinedUnitCode;

                if (SelectedRaster != null)
                {
                    defaultOutputUnit = GetDefaultOutputUnits(SelectedRaster.RasterCoordinateString);
                }

                // UndefinedUnitCode is in the list as its last item. With no raster, the default
                // resolves to the last index, not to Meters. The -1 fallback only applies when the
                // parsed unit is not a listed spatial unit.
                var indexOfTeltaTroUnitCode = GetAllSpatialUnitsWithUndefined().IndexOf(defaultOutputUnit);

                if (indexOfTeltaTroUnitCode == -1)
                {
                    indexOfTeltaTroUnitCode = GetAllSpatialUnitsWithUndefined().IndexOf(TeltaTroUnitCode.Meters);
                }

                OutputVolumeUnit.SelectedIndex = indexOfTeltaTroUnitCode;

                TeltaTroUnitCode defaultVerticalUnit = TeltaTroUnitCode.UndefinedUnitCode;

                if (SelectedRaster != null)
                {
                    defaultVerticalUnit = GetDefaultVerticalUnit(_singleFieldBandSelector.SelectedFieldIndex, _singleFieldBandSelector.SelectedBandIndex, SelectedRaster.FileName);
                }

                int indexOfVerticalTeltaTroUnitCode = GetAllSpatialUnitsWithUndefined().IndexOf(defaultVerticalUnit);

                // If the vertical unit is not in the list, it copies the output unit index.
                if (indexOfVerticalTeltaTroUnitCode == -1)
                {
                    indexOfVerticalTeltaTroUnitCode = indexOfTeltaTroUnitCode;
                }

                VerticalUnit.SelectedIndex = indexOfVerticalTeltaTroUnitCode;
            }
        }

        /// <summary>
        /// Reads the third comma-separated item of the coordinate string. Example: "a,b" has two
        /// items and gives UndefinedUnitCode; "a,b,c" converts "c". Null or empty input also gives
        /// UndefinedUnitCode.
        /// </summary>
        private TeltaTroUnitCode GetDefaultOutputUnits(string rasterProjectionString)
        {
            var output = TeltaTroUnitCode.UndefinedUnitCode;

            if (String.IsNullOrEmpty(rasterProjectionString))
            {
                return output;
            }

            var projectionStringArray = rasterProjectionString.Split(',');
            if (projectionStringArray.Length < 3)
            {
                return output;
            }

            output = (TeltaTroUnitCode)TeltaTro.RasterEngine.Models.ProjectionInfo.UnitStringToUnitCode(projectionStringArray[2]);

            return output;
        }

        /// <summary>
        /// Builds a new list on each call, with every spatial unit first and UndefinedUnitCode
        /// appended last.
        /// </summary>
        private static List<TeltaTroUnitCode> GetAllSpatialUnitsWithUndefined()
        {
            var unitsWithoutUndefined = TeltaTroUnitCodeExtensions.GetAllSpatialUnits().ToList();
            unitsWithoutUndefined.Add(TeltaTroUnitCode.UndefinedUnitCode);

            return unitsWithoutUndefined;
        }

        private TeltaTroUnitCode GetDefaultVerticalUnit(uint field, uint band, string inputFileName)
        {
            // The raster info is read from the file on each call, and the field/band lookup runs
            // outside the try, so bad indices are not caught here.
            var rasterInfo = RasterInfo.GetRasterInfo(inputFileName);

            var vertialUnit = rasterInfo.FieldInfo[(int)field].BandInfo[(int)band].TeltaTroUnits;
            var defaultVerticalUnit = TeltaTroUnitCode.UndefinedUnitCode;

            // Uses the band's own unit when it is defined. Otherwise it falls back to the third
            // item of the coordinate-system string. A failure there, such as fewer than three
            // items, is caught and leaves UndefinedUnitCode.
            try
            {
                if (vertialUnit == TeltaTroUnitCode.UndefinedUnitCode)
                {
                    defaultVerticalUnit = (TeltaTroUnitCode)TeltaTro.RasterEngine.Models.ProjectionInfo.UnitStringToUnitCode(rasterInfo.CoordSysString.Split(',')[2]);
                }
                else
                {
                    defaultVerticalUnit = vertialUnit;
                }
            }
            catch (Exception)
            {

            }

            return defaultVerticalUnit;
        }

        /// <summary>
        /// Rebuilds the action list from scratch and selects the first item, so the user's previous
        /// action choice is lost on every method change.
        /// </summary>
        private void SetVolumeActions()
        {
            var vmSource = new System.Collections.ObjectModel.ObservableCollection<KeyValuePair<int, string>>();

            var volumeMethodType = ((VolumeMethodTypes)VolumeMethods.SelectedIndex);

            foreach (VolumeAction ve in Enum.GetValues(typeof(VolumeAction)))
            {
                // Method index 0 (constant) drops OutputConstantAsArea. Keys stay the enum
                // integers, so code that runs later uses SelectedValue.Key rather than the
                // position.
                if (VolumeMethods.SelectedIndex == 0 && ve == VolumeAction.OutputConstantAsArea)
                {
                    continue;
                }

                // The label resource name joins the action and method names, for example
                // "OutputConstantAsArea_" followed by the method member name.
                vmSource.Add(new KeyValuePair<int, string>(Convert.ToInt32(ve), Strings.ResourceManager.GetString(ve + "_" + volumeMethodType)));
            }

            _volumeActions.ItemSource = vmSource;
            _volumeActions.SelectedIndex = 0;
        }

        #endregion

        /// <summary>
        /// This class will prevent the property grid from showing the ItemDialogLauncher
        /// </summary>
        internal class VolumeTypeConverter : TypeConverter
        {
            /// <summary>
            /// Hide the ItemDialogLauncher button by overriding the ConvertTo method and returning empty string
            /// </summary>
            /// <param name="context"></param>
            /// <param name="culture"></param>
            /// <param name="value"></param>
            /// <param name="destinationType"></param>
            /// <returns></returns>
            public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
            {
                // Returns empty text for the output list so the property grid shows no value
                // string. All other values use the default conversion.
                if (destinationType == typeof(string) && destinationType == typeof(string))
                {
                    if (value is OutputMessageGridWindowVM)
                    {
                        return "";
                    }
                }
                return base.ConvertTo(context, culture, value, destinationType);
            }
        }
    }

    /// <summary>
    /// More Options
    /// </summary>
    public class VolumeMoreOptions : NotifyPropertyBase
    {
    }


    /// <summary>
    /// This will encapsulate the list
    /// </summary>
    public class OutputMessageGridWindowVM : NotifyPropertyBase
    {
        /// <summary>
        /// The list is created in the constructor and never replaced, so bindings to
        /// OutputMessageList stay valid when it is cleared.
        /// </summary>
        private ObservableCollection<OutputMessage> _outputMessageList;
        private RelayCommand _clearCommand;

        public OutputMessageGridWindowVM()
        {
            _outputMessageList = new ObservableCollection<OutputMessage>();
        }

        /// <summary>
        /// Gets the OutputMessageList
        /// </summary>
        public ObservableCollection<OutputMessage> OutputMessageList
        {
            get { return _outputMessageList; }
        }

        /// <summary>
        /// Clear command
        /// </summary>
        [Browsable(false)]
        public ICommand ClearCommand
        {
            get
            {
                if (_clearCommand == null)
                {
                    // The command is created once; it is enabled only while the list holds at
                    // least one entry.
                    _clearCommand = new RelayCommand(param => this.ClearList(), param => this.CanExecuteClear());
                }

                return _clearCommand;
            }
        }

        private void ClearList()
        {
            OutputMessageList.Clear();
        }

        private bool CanExecuteClear()
        {
            return OutputMessageList.Count > 0;
        }
    }

    /// <summary>
    /// This contains the Volume information
    /// </summary>
    public class OutputMessage : NotifyPropertyBase
    {
        /// <summary>
        /// Each property raises a change notification, so an edited row updates in any bound grid.
        /// </summary>
        private string _input;
        private string _output;
        private string _message;

        /// <summary>
        /// Gets or sets Input
        /// </summary>
        public string Input
        {
            get { return _input; }
            set
            {
                _input = value;
                NotifyPropertyChanged("Input");
            }
        }

        /// <summary>
        /// Gets or sets Output
        /// </summary>
        public string Output
        {
            get { return _output; }
            set
            {
                _output = value;
                NotifyPropertyChanged("Output");
            }
        }

        /// <summary>
        /// Gets or sets Message
        /// </summary>
        public string Message
        {
            get { return _message; }
            set
            {
                _message = value;
                NotifyPropertyChanged("Message");
            }
        }
    }
}
