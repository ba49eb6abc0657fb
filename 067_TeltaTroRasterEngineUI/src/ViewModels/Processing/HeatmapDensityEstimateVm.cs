/*
 * Collects the inputs for a heatmap run and turns them into a density-interpolation call. The
 * inputs are a vector table, an optional value column, a preset style, a kernel, a radius
 * adjustment, optional polygon clipping and an output file. After the child view models are built,
 * a change listener watches property paths of this object. When the input changes, the handler
 * rebuilds the column list and the presets, and when the preset changes it brings the kernel
 * choice into line. GetOperationunit packs the options into a reflective call to
 * RasterInterpolation.InterpolateDensity, and RasterOperation invokes such a unit and then runs
 * its cleanup action. Several methods write to the same output-constraints object, and the indexer
 * sets IsValid.
 */
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.Operations;
using TeltaTro.RasterEngine.UI.Common;
using TeltaTro.RasterEngine.UI.Common.Commands;
using TeltaTro.RasterEngine.UI.Controls;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.Models;
using TeltaTro.RasterEngine.UI.Models.Extensions;
using TeltaTro.RasterEngine.UI.Models.Raster;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.UI.UIValidator;
using TeltaTro.RasterEngine.UI.ViewModels.CommonVM;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Input;
using TeltaTro.RasterEngine.UI.Common.Helpers;

namespace TeltaTro.RasterEngine.UI.ViewModels.Processing
{
    /// <summary>
    /// Heatmap tool view model. The handler below matches property-path strings built from the
    /// public property names, so renaming a property also means updating those strings.
    /// </summary>
    public class HeatmapDensityEstimateVm : BaseVm
    {


        /// <summary>
        /// OperationName is set before Init because CreateChildVms copies it into the output
        /// constraints.
        /// </summary>
        public HeatmapDensityEstimateVm()
        {
            HelpTopic = HelpTopic.quickheatmapprodb;
            OperationName = Strings.ResourceManager.GetString("WindowCaption_Heatmap");
            Init();
        }

        private InputSelector _rasterInputSelector;
        private OutputSelector _rasterOutputSelector;
        /// <summary>
        /// Passed to the OutputSelector when it is built, and later changed in place by the change
        /// handler and by SetOutputFileName to set the suggested file name and field types.
        /// </summary>
        private OutputSelectorConstraints _outputSelectorContraints;
        private ChangeListener _childChangeListener;
        private SelectorWithIcon<HeatmapSetting> _heatmapSettingsVM; 
        private SelectorVM<string> _rasterizeFields;
        /// <summary>
        /// Child view models must exist before the listener is attached, because the handler reads
        /// them as soon as events arrive.
        /// </summary>
        public void Init()
        {
            CreateChildVms();
            AttachChildListener();
        }
        private void CreateChildVms()
        {
            _gGriddingSelectedFields = new SelectedFields();
            // The value-column list allows a single choice. GetRasterInterpolationOptions reads
            // only its SelectedIndex.
            _gGriddingSelectedFields.GriddingOutputFields.IsMultiSelectionMode = false;
            // No field types are listed, and RestrictedExts gets every FileExtensions value except
            // tab.
            InputSelectorConstraints = new InputSelectorConstraints
            {
                SupportedFieldTypes = new RasterFieldType[] { },
                RestrictedExts = Enum.GetValues(typeof(FileExtensions)).Cast<FileExtensions>().Where(v => v != FileExtensions.tab).ToArray()
            };
            // The browse button is hidden, so the input is chosen from the existing list rather
            // than from a file dialog.
            _rasterInputSelector = new InputSelector(InputSelectorConstraints)
            {
                BrowseFileMessage = Strings.ResourceManager.GetString("ErrorMessage_Browse_InvalidFile_Rasterize"),
                DialogCaption = Strings.ResourceManager.GetString("Browse_Vector_File"),
                IsBrowseButtonVisible = false
            };
            // Output is limited to the mrr extension. OperationName is copied here as it stands at
            // construction.
            _outputSelectorContraints = new OutputSelectorConstraints
            {
                OperationName = OperationName,
                SupportedExts = new[] { FileExtensions.mrr },
            };
            _rasterOutputSelector = new OutputSelector(null, _outputSelectorContraints, null);

            _rasterOutputSelector.OpenAdvSettingPanel = false;
            _rasterOutputSelector.HideDisplayOutput = true;
            _rasterizeFields = new SelectorVM<string>
            {
                IsMultiSelectionMode = true,
                Caption = Strings.ResourceManager.GetString("Gridding_SelectField_DefaultCaption")
            };
            // Each entry pairs a localized display name with a RasterInterpolationDensityKernel
            // byte. The Gaussian entry stores SharpenedGaussian, which GetOperationunit later maps
            // to Gaussian with a sharpening level.
            _dataDensityKernels = new KeyValueSelectorVm<string, byte>();
            _dataDensityKernels.AddValue(new KeyValuePair<string, byte>(Strings.ResourceManager.GetString(DataDensityKernelTypes.Quartic.ToString()), (byte)RasterInterpolationDensityKernel.Quartic));
            _dataDensityKernels.AddValue(new KeyValuePair<string, byte>(Strings.ResourceManager.GetString(DataDensityKernelTypes.Triweight.ToString()), (byte)RasterInterpolationDensityKernel.Triweight));
            _dataDensityKernels.AddValue(new KeyValuePair<string, byte>(Strings.ResourceManager.GetString(DataDensityKernelTypes.Tricube.ToString()), (byte)RasterInterpolationDensityKernel.Tricube));
            _dataDensityKernels.AddValue(new KeyValuePair<string, byte>(Strings.ResourceManager.GetString(DataDensityKernelTypes.Gaussian.ToString()), (byte)RasterInterpolationDensityKernel.SharpenedGaussian));
            // Makes no change while SelectedRaster is null. The column list is filled later from
            // the handler once an input is chosen.
            InitRasterizeOptions();

            // Must be created before InitializeHeatmapSettings, which dereferences
            // HeatmapSettingsVM.Settings.
            _heatmapSettingsVM = new SelectorWithIcon<HeatmapSetting>();
            InitializeHeatmapSettings();

            // The Clipping getter builds its list on first use, so this selects index 0, the
            // "None" entry.
            Clipping.SelectedIndex = _clipping.ItemSource.IndexOf(_clipping.ItemSource.FirstOrDefault());
            // Polygon clip files are restricted to tab, and the item source is filled from the
            // global vector list.
            _polygonTypesVm = new BrowseableDropDownVm();
            _polygonTypesVm.DialogCaption = Strings.ResourceManager.GetString("Browse_Vector_File");
            _polygonTypesVm.ExtensionList = new List<FileExtensions> { FileExtensions.tab };
            GlobalRasterContainer.SubscribeForVectorsAsKeyValuePair(_polygonTypesVm.ItemSource);
        }


        private void AttachChildListener()
        {
            _childChangeListener = ChangeListener.Create(this);
            _childChangeListener.PropertyChanged += ChildChangeListener_PropertyChanged;
            // Runs the validation indexer once for its side effect of setting IsValid at start-up.
            // The returned string is discarded.
            var result = this[""];
        }

        /// <summary>
        /// Event names are dotted paths into nested properties, so one change can match several of
        /// the branches below in turn.
        /// </summary>
        private void ChildChangeListener_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "RasterInputSelector.SelectedRaster")
            {
                SelectedRaster = RasterInputSelector.SelectedRaster;
            }
            // Rebuilds the column list and the presets for the new input, since both depend on its
            // table and file name.
            if (e.PropertyName == "SelectedRaster")
            {
                if (SelectedRaster != null)
                {
                    InitRasterizeOptions();
                    InitializeHeatmapSettings();
                    // The output is a continuous field, and the input's file name becomes the
                    // suggested output name until SetOutputFileName refines it.
                    _outputSelectorContraints.ExtFieldTypes = new[] { ExtendedFieldType.Continuous };
                    _outputSelectorContraints.InputFileDriverId = "MI_MRR";
                    _outputSelectorContraints.SuggestedFileName = SelectedRaster.FileName;
                }
            }

            if (e.PropertyName == "GriddingSelectedFields.GriddingOutputFields.SelectedIndex")
            {
                SetOutputFileName();
            }
            // Selecting a preset moves the kernel dropdown to that preset's kernel, matched by
            // byte value.
            if (e.PropertyName == "HeatmapSettingsVM.SelectedHeatmapSetting")
            {
                DataDensityKernels.SelectedIndex = DataDensityKernels.ItemSource.IndexOf(
                    DataDensityKernels.ItemSource.FirstOrDefault(x => x.Value == (byte)HeatmapSettingsVM.SelectedSetting.KernelType));
                NotifyPropertyChanged("Invalidate");
            }
            if (e.PropertyName == "DataDensityKernels.SelectedIndex" || e.PropertyName == "Clipping.SelectedIndex")
            {
                NotifyPropertyChanged("Invalidate");
            }

            // IsValid is skipped because the indexer itself assigns IsValid, and evaluating it on
            // that change would only repeat the check just made.
            if (e.PropertyName != "IsValid")
            {
                var res = this[e.PropertyName];
            }
        }
        /// <summary>
        /// Rebuilds the four preset styles from a base cell size. When the input table is not in
        /// TableList, the base comes from default-constructed RasterInterpolationDefaults. Example
        /// with CellSize 100: Standard is cell 100 and distance 1000, Detailed is 50 and 500,
        /// Smooth is 200 and 2000, and Optimal is 50 and 250 with the Gaussian kernel.
        /// </summary>
        private void InitializeHeatmapSettings()
        {
            var defaults = new RasterInterpolationDefaults();
            var op = MiUtility.Instance.TableList.FirstOrDefault(v => v.TableFileName == SelectedRaster?.FileName);
            if (op != null)
            {
                // The options come from GetRasterInterpolationOptions, with the cell size switched
                // to Auto so the defaults are derived from the input rather than the previous style.
                var defaultOptions = GetRasterInterpolationOptions();
                defaultOptions.Geometry.CellSize.Auto = true;
                defaults = RasterInterpolation.ComputeDefaults(defaultOptions);
            }

            // The existing list is cleared rather than replaced, so the instance held by
            // SelectorWithIcon stays the same.
            if (HeatmapSettingsVM.Settings == null)
            {
                HeatmapSettingsVM.Settings = new List<HeatmapSetting>();
            }
            else
            {
                HeatmapSettingsVM.Settings.Clear();
            }

            var setting1 = new HeatmapSetting
            {
                SettingDescription =Strings.ResourceManager.GetString("HeatmapSetting_Standard_Desc"),
                SettingDisplayName = Strings.ResourceManager.GetString("HeatmapSetting_Standard_DisplayName"),
                DisplayImage = "../Resource/standard.png",
                cellSize = defaults.CellSize,
                Distance = defaults.CellSize * 10,
                KernelType = DataDensityKernelTypes.Triweight
            };
            HeatmapSettingsVM.Settings.Add(setting1);

            var setting2 = new HeatmapSetting
            {
                SettingDescription = Strings.ResourceManager.GetString("HeatmapSetting_Detailed_Desc"),
                SettingDisplayName = Strings.ResourceManager.GetString("HeatmapSetting_Detailed_DisplayName"),
                DisplayImage = "../Resource/detailed.png",
                cellSize = defaults .CellSize/2,
                Distance = defaults.CellSize/2*10,
                KernelType = DataDensityKernelTypes.Triweight
            };
            HeatmapSettingsVM.Settings.Add(setting2);

            var setting3 = new HeatmapSetting
            {
                SettingDescription = Strings.ResourceManager.GetString("HeatmapSetting_Smooth_Desc"),
                SettingDisplayName = Strings.ResourceManager.GetString("HeatmapSetting_Smooth_DisplayName"),
                DisplayImage = "../Resource/smooth.png",
                cellSize = defaults .CellSize*2,
                Distance = defaults.CellSize*2*10,
                KernelType = DataDensityKernelTypes.Triweight
            };
            HeatmapSettingsVM.Settings.Add(setting3);

            var setting4 = new HeatmapSetting
            {
                SettingDescription = Strings.ResourceManager.GetString("HeatmapSetting_Optimal_Desc"),
                SettingDisplayName = Strings.ResourceManager.GetString("HeatmapSetting_Optimal_DisplayName"),
                DisplayImage = "../Resource/optimal.png",
                cellSize = defaults.CellSize/2,
                Distance = defaults.CellSize/2*5,
                KernelType = DataDensityKernelTypes.Gaussian
            };
            HeatmapSettingsVM.Settings.Add(setting4);

            // Selects the first preset, Standard, and resets the radius adjustment to 0, which
            // makes the radius factor 2^0 = 1.
            HeatmapSettingsVM.SelectedSetting = HeatmapSettingsVM.Settings.First();
            DistanceX = new RangeVm(-10, 10)
            {
                CurrentValue = 0
            };
            // Same kernel lookup as in the handler. It keeps the dropdown in line with the newly
            // selected preset.
            DataDensityKernels.SelectedIndex = DataDensityKernels.ItemSource.IndexOf(
          DataDensityKernels.ItemSource.FirstOrDefault(x => x.Value == (byte)HeatmapSettingsVM.SelectedSetting.KernelType));
            HeatmapSettingsVM.GridRowCount = 1;
            HeatmapSettingsVM.Caption = Strings.Gridding_SelectHeatmapStyle;
        }
        /// <summary>
        /// Builds the suggested output name from the input path without its extension, then "_",
        /// then the selected field names joined by "_", then the extension of the first write
        /// driver for continuous fields. Example: with input C:\data\points.tab, field Pop and a
        /// driver extension of .mrr, the result is C:\data\points_Pop.mrr.
        /// </summary>
        private void SetOutputFileName()
        {
            _outputSelectorContraints.SuggestedFileName = SelectedRaster.FileName;
            _outputSelectorContraints.ExtFieldTypes = new[] { ExtendedFieldType.Continuous };

            // Takes the extension of the first entry in the driver list. The type is parsed by
            // name, ignoring case.
            var ext = RasterFileDriverUtil.GetAllWriteFormatsDrivers((RasterFieldType)Enum.Parse(typeof(RasterFieldType), "Continuous", true), out string _, false, FieldBandFilterMode.Any)[0].Capabilities.Extension;
            if (SelectedRaster != null && this.GriddingSelectedFields.GriddingOutputFields.SelectedItems.Count > 0)
            {
                // With exactly one field selected, the name is always field-specific, and
                // OperationName is cleared so it is not added to the suggestion.
                if (this.GriddingSelectedFields.GriddingOutputFields.SelectedItems.Count == 1)
                {
                    _outputSelectorContraints.OperationName = string.Empty;

                    this._outputSelectorContraints.SuggestedFileName =
                        SelectedRaster.FileName.Substring(0,
                            SelectedRaster.FileName.Length - Path.GetExtension(SelectedRaster.FileName).Length) +
                        "_" + this.GriddingSelectedFields.GriddingOutputFields.SelectedItems.Aggregate((x, y) => x + "_" + y) + ext;
                    return;
                }

                // With several fields selected, the name is changed only when the chosen output
                // driver supports multiple bands. Otherwise the plain input file name set above
                // remains.
                if (RasterDriverUtil.GetDriverCapabilities(this.RasterOutputSelector.DriverId).SupportsMultipleBand)
                {
                    _outputSelectorContraints.OperationName = string.Empty;
                    _outputSelectorContraints.SuggestedFileName = SelectedRaster.FileName.Substring(0,
                                                              SelectedRaster.FileName.Length -
                                                              Path.GetExtension(SelectedRaster.FileName).Length) + "_" +
                                                          this.GriddingSelectedFields.GriddingOutputFields.SelectedItems
                                                              .Aggregate((x, y) => x + "_" + y) + ext;
                }
            }
        }

        /// <summary>
        /// Saves the current selection as a temporary table and offers it as a clip polygon. A
        /// configured temp directory gets a trailing backslash added, while Path.GetTempPath
        /// already ends with a separator.
        /// </summary>
        public void SetPolygonFile(BrowseableDropDownVm VectorFiles)
        {
            var selectionUtility = new MiSelectionUtility();
            var tempDirectory = RasterConfig.GetUserPreferences().Common.TempDirectory;
            if (string.IsNullOrWhiteSpace(tempDirectory))
            {
                tempDirectory = Path.GetTempPath();
            }
            else
            {
                tempDirectory += "\\";
            }

            var polyFile = selectionUtility.CreateTempTableFromSelection(0, -1, tempDirectory);
            if (!string.IsNullOrEmpty(polyFile))
            {
                var polyItem = new KeyValuePair<string, string>(polyFile, Path.GetFileNameWithoutExtension(polyFile));
                // A new file is added and the method returns without selecting it. An already
                // listed file is selected only when nothing valid is selected.
                if (!VectorFiles.ItemSource.Any(v => v.Key == polyFile))
                {
                    VectorFiles.ItemSource.Add(polyItem);
                    return;
                }
                if (string.IsNullOrEmpty(VectorFiles.SelectedValue.Value) || VectorFiles.SelectedIndex == -1)
                {
                    VectorFiles.SelectedValue = polyItem;
                    var selectedIndex = VectorFiles.ItemSource.IndexOf(polyItem);
                    VectorFiles.SelectedIndex = selectedIndex;
                }
            }
            else
            {
                // When no table was created, every entry whose display text contains "Selection"
                // is removed, so that no earlier selection table stays on offer.
                var partName = "Selection";
                foreach (var item in VectorFiles.ItemSource.Where(v => v.Value.Contains(partName)).ToArray())
                {
                    VectorFiles.ItemSource.Remove(item);
                }
            }
        }

        /// <summary>
        /// Fills the value-column list for the current input from its TableList entry. The column
        /// order of the list must match the table, because GetRasterInterpolationOptions turns the
        /// list index into a column index.
        /// </summary>
        private void InitRasterizeOptions()
        {

            if (SelectedRaster != null)
            {
                IEnumerable<string> columnNames=Enumerable.Empty<string>();
                var table = MiUtility.Instance.TableList.FirstOrDefault(v => v.TableFileName == SelectedRaster.FileName);

                if (table != null)
                    columnNames = table.Columns.Select(x=>x.Name);
                
                // "None" is prepended so that list index 0 means no value column, which
                // GetRasterInterpolationOptions relies on. columnNames is still empty here when the table is
                // not in TableList.
                columnNames = columnNames.Prepend(Strings.ResourceManager.GetString("Interp_None"));

                // SetValue replaces the whole list. Example: columns Name and Pop give ["None",
                // "Name", "Pop"].
                GriddingSelectedFields.GriddingOutputFields.SetValue(columnNames);
            }
        }
        private SelectedFields _gGriddingSelectedFields;
        private KeyValueSelectorVm<string, byte> _dataDensityKernels;
        /// <summary>
        /// The range is -10 to 10. Its CurrentValue is used as an exponent in GetOperationunit.
        /// </summary>
        private RangeVm _distanceX = new RangeVm(-10, 10);
        private TeltaTro.RasterEngine.UI.ViewModels.CommonVM.OperationMetaData _operationOutput;
        /// <summary>
        /// The handler listens for "RasterInputSelector.SelectedRaster" and copies that value into
        /// SelectedRaster.
        /// </summary>
        [LocalizedCategory("Category_Input")]
        [Browsable(true)]
        [LocalizedDescription("Common_InputFile_Description")]
        [LocalizedDisplayName("Common_InputFile")]
        public InputSelector RasterInputSelector
        {
            get { return _rasterInputSelector; }
            set
            {
                _rasterInputSelector = value;
                NotifyPropertyChanged("RasterInputSelector");
            }
        }

        /// <summary>
        /// The setter raises no notification. The handler reacts to
        /// "GriddingSelectedFields.GriddingOutputFields.SelectedIndex" to update the output name.
        /// </summary>
        [LocalizedCategory("Category_Input")]
        [Browsable(true)]
        [LocalizedDescription("Gridding_SelectField_Description")]
        [LocalizedDisplayName("Gridding_SelectField")]
        [PropertyId("ID_Gridding_Columns")]
        public SelectedFields GriddingSelectedFields
        {
            get { return _gGriddingSelectedFields; }
            set { _gGriddingSelectedFields = value; }
        }

        private KeyValueSelectorVm<string, byte> _clipping;
        [Browsable(true),
        LocalizedCategory("Category_Input"),
        LocalizedDescription("GriddingMinCurv_Clipping_Description"),
         LocalizedDisplayName("GriddingMinCurv_Clipping"),
         PropertyId("GriddingTriangulation_Clip_Method"),
        ]
        public KeyValueSelectorVm<string, byte> Clipping
        {
            // Built lazily with two entries: "None" at index 0 and Polygon. GetOperationunit
            // compares the selected byte with Polygon.
            get
            {
                if (_clipping == null)
                {
                    _clipping = new KeyValueSelectorVm<string, byte>();
                    _clipping.AddValue(new KeyValuePair<string, byte>(Strings.ResourceManager.GetString("Interp_None"),
                        Convert.ToByte(RasterInterpolationClipMethod.None)));
                    _clipping.AddValue(new KeyValuePair<string, byte>(EnumHelper.LocalizedEnumValue(RasterInterpolationClipMethod.Polygon),
                        Convert.ToByte(RasterInterpolationClipMethod.Polygon)));
                }
                return _clipping;
            }
        }

        private TeltaTro.RasterEngine.UI.ViewModels.CommonVM.BrowseableDropDownVm _polygonTypesVm;
        /// <summary>
        /// The Key of the selected pair is the polygon file path given to the clip options.
        /// SetPolygonFile stores the full temp file path as the Key.
        /// </summary>
        [Browsable(true),
        LocalizedCategory("Category_Input"),
        LocalizedDescription("Clip_Poly_File"),
        LocalizedDisplayName("Clip_Poly_File"),
        PropertyId("GriddingTriangulation_ClipPolygonRegion"),
        ]
        public BrowseableDropDownVm PolygonTypesVm
        {
            get { return _polygonTypesVm; }
            set
            {
                _polygonTypesVm = value;
                NotifyPropertyChanged("PolygonTypesVm");
            }
        }

        /// <summary>
        /// Its DriverId, FileName, DisplayName and OutputSettings feed CanApply, ProcessCommand and
        /// GetOperationunit.
        /// </summary>
        [LocalizedCategory("Category_Input")]
        [Browsable(true)]
        [LocalizedDescription("Common_OutputFile_Description")]
        [LocalizedDisplayName("Common_OutputFile")]
        [CustomTypeEditor(null, ItemDisplayPanelType.GriddingUserSettings)]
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
        /// The selected setting supplies the cell size in GetRasterInterpolationOptions and the
        /// base search distance in GetOperationunit.
        /// </summary>
        [LocalizedCategory("Category_Input")]
        [Browsable(true)]
        [LocalizedDescription("Common_OutputFile_Description")]
        [LocalizedDisplayName("Common_OutputFile")]
        [CustomTypeEditor(null, ItemDisplayPanelType.HeatmapSetting)]
        public SelectorWithIcon<HeatmapSetting> HeatmapSettingsVM
        {
            get { return _heatmapSettingsVM; }
            set
            {
                _heatmapSettingsVM = value;
                NotifyPropertyChanged("HeatmapSettingsVM");
            }
        }

        /// <summary>
        /// Hidden from the property grid. Its selection is driven by the preset through the handler
        /// and InitializeHeatmapSettings.
        /// </summary>
        [LocalizedCategory("CreateRasterMenu_Advanced")]
        [Browsable(false)]
        [LocalizedDescription("GriddingDD_Kernel_Description")]
        [LocalizedDisplayName("GriddingDD_Kernel")]
        [PropertyId("ID_Gridding_DataDensityKernels")]
        public KeyValueSelectorVm<string, byte> DataDensityKernels
        {
            get { return _dataDensityKernels; }
            set { _dataDensityKernels = value; }
        }
        /// <summary>
        /// Scales the preset distance by 2^(CurrentValue/4): +4 doubles the radius, -4 halves it
        /// and +8 quadruples it.
        /// </summary>
        [LocalizedCategory("Category_Input")]
        [Browsable(true)]
        [LocalizedDescription("Gridding_RadiusExtension_Desc")]
        [LocalizedDisplayName("Gridding_RadiusExtension")]
        [PropertyId("ID_Gridding_DistanceX")]
        [ErrorMessage("ValidationRules_Invalid_Value")]
        public RangeVm DistanceX
        {
            get { return _distanceX; }
            set
            {
                _distanceX = value;
                NotifyPropertyChanged("DistanceX");
            }
        }

        /// <summary>
        /// Read-only help text shown beside the radius adjustment. The getter recreates it if the
        /// field is null.
        /// </summary>
        TextDisplayPanel _textDisplayPanel = new TextDisplayPanel(Strings.Gridding_RadiusExtension_HelpText);
        [Browsable(true)]
        [ReadOnly(true)]
        [LocalizedCategory("Category_Input")]
        [PropertyId("ID_Gridding_DistanceX")]
        [CustomTypeEditor(null, ItemDisplayPanelType.GriddingUserSettings)]
        public TextDisplayPanel DistanceXDesc
        {
            get
            {
                if (_textDisplayPanel == null)
                {
                    _textDisplayPanel = new TextDisplayPanel(Strings.Gridding_RadiusExtension_HelpText);
                }

                return _textDisplayPanel;
            }
        }

        /// <summary>
        /// Backed by the metadata that ProcessCommand builds just before ApplyOperation is called.
        /// </summary>
        protected override OperationMetaData DisplayOperationOutput { get => _operationOutput; set => _operationOutput = value; }

        /// <summary>
        /// Detaches the handler so the listener no longer drives this instance after cleanup.
        /// </summary>
        public override void OnRequestCleanup()
        {
            _childChangeListener.Unsubscribe();
        }

        /// <summary>
        /// Created once on first access. It records the input file, output file and driver, and
        /// shows the file in a window, before it calls ApplyOperation. It can run only when
        /// CanApply returns true.
        /// </summary>
        private ICommand _propertyWindowApplyCommand;
        [Browsable(false)]
        public ICommand ProcessCommand => this._propertyWindowApplyCommand ?? (_propertyWindowApplyCommand =
                                              new RelayCommand(
                                                  param =>
                                                  {

                                                      this._operationOutput = new OperationMetaData()
                                                      {
                                                          OperationInputFileName = SelectedRaster.FileName,
                                                          OperationOutputFileName = RasterOutputSelector.FileName,
                                                          DisplayFileInWindow = true,
                                                          OperationDriverId = RasterOutputSelector.DriverId
                                                      };
                                                      ApplyOperation(_operationOutput.OperationOutputFileName);
                                                  },
                                                  param => CanApply()));

        /// <summary>
        /// Requires the base check to pass, an input with a non-empty file name, an output with a
        /// non-empty display name, and an output directory that is not read-only.
        /// </summary>
        protected override bool CanApply()
        {
            if (base.CanApply() && this.RasterInputSelector.SelectedRaster != null && !string.IsNullOrEmpty(this.RasterInputSelector.SelectedRaster.FileName)
                && this.RasterOutputSelector != null && !string.IsNullOrEmpty(this.RasterOutputSelector.DisplayName)
                && !this.RasterOutputSelector.IsDirectoryReadOnly)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Combines the interpolation options, finalization and creation options, density settings
        /// and clipping into an OperationUnit that calls InterpolateDensity by reflection.
        /// </summary>
        protected override OperationUnit GetOperationunit(IRasterProgressTracker progressTracker)
        {
            Models.OperationUnit op = null;
            RasterInterpolationOptions interpOptions = GetRasterInterpolationOptions();
            if (interpOptions == null)
            {
                return null;
            }
            // Set Raster Finalization options.
            var finalizationOptions = new RasterFinalizationOptions()
            {
                BuildOverviews = BuildOverviewOption.None,
                ComputeStatistics = ComputeStatisticsOption.Compute,
                StatisticsMode = RasterStatisticsMode.FromRaster
            };
            // The extension test ignores case. For .mrr, compressed overviews are built, and
            // statistics come from a memory-mapped file when the output is displayed or
            // compression creates overviews.
            if (RasterOutputSelector.OutputSettings.Extension.ToLower().Equals(".mrr"))
            {
                finalizationOptions.BuildOverviews = BuildOverviewOption.Compressed;
                if (RasterOutputSelector.OutputSettings.DisplayOutput || RasterOutputSelector.OutputSettings.Compression.CreateOverviews)
                {
                    finalizationOptions.StatisticsMode = RasterStatisticsMode.MemoryMappedFile;
                }
                else
                {
                    finalizationOptions.StatisticsMode = RasterStatisticsMode.FromRaster;
                }

                finalizationOptions.ComputeStatistics = ComputeStatisticsOption.Compute;
            }
            // Set Raster Create Options
            var rco = RasterOutputSelector.OutputSettings.GetRasterCreationInfo("");

            var rao = new RasterApiOptions()
            {
                FinalizationOptions = finalizationOptions,
                CreationOptions = rco
            };

            // The search is a circle with equal X and Y radii. Example: the Standard preset with a
            // base cell size of 100 has distance 1000, and DistanceX 4 gives a radius of 1000 * 2
            // = 2000.
            var heatMapping = new RasterInterpolationDensity
            {
                BiasByInput = false,
                Search =
                {
                    Type = RasterInterpolationSearchType.Radius,
                    RadiusX = HeatmapSettingsVM.SelectedSetting.Distance *Math.Pow(2,DistanceX.CurrentValue/4),
                    RadiusY = HeatmapSettingsVM.SelectedSetting.Distance * Math.Pow(2, DistanceX.CurrentValue / 4),
                    Orientation = 0
                },
                Kernel = (RasterInterpolationDensityKernel)DataDensityKernels.SelectedValue.Value,
               
            };
            // The Gaussian dropdown entry arrives as SharpenedGaussian. It is passed on as
            // Gaussian with sharpening level 15, and both radii are multiplied by 15. Example: the
            // Optimal preset with a base cell size of 100 and DistanceX 0 gives 250, which becomes
            // 3750.
            if (heatMapping.Kernel == RasterInterpolationDensityKernel.SharpenedGaussian)
            {
                heatMapping.Kernel = RasterInterpolationDensityKernel.Gaussian;
                heatMapping.SharpeningLevel = new GaussianSharpeningLevel()
                {
                    Value =15
                };
                heatMapping.Search.RadiusX = heatMapping.Search.RadiusX * heatMapping.SharpeningLevel.Value;
                heatMapping.Search.RadiusY = heatMapping.Search.RadiusY * heatMapping.SharpeningLevel.Value;
            }
            // Polygon clipping keeps only the area inside the file chosen in PolygonTypesVm. Any
            // other choice turns clipping off.
            if (this.Clipping.SelectedValue.Value == (byte)RasterInterpolationClipMethod.Polygon)
            {
                heatMapping.Clip.Method = RasterInterpolationClipMethod.Polygon;
                heatMapping.Clip.KeepWithinPolygon = true;
                heatMapping.Clip.PolygonFile = this.PolygonTypesVm.SelectedValue.Key;
            }
            else
                heatMapping.Clip.Method = RasterInterpolationClipMethod.None;

            // The parameter array must match the order of InterpolateDensity's parameters. A
            // chosen value column, which means a non-empty DataFieldIndexes, gives PointHeatMap.
            // "None" gives DensityHeatMap.
            op = new OperationUnit(typeof(TeltaTro.RasterEngine.Operations.RasterInterpolation).GetMethod("InterpolateDensity"))
            {
                parameters = interpOptions.InputDetails[0].DataFieldIndexes.Count>0? new object[] { interpOptions, heatMapping, rao, progressTracker, HeatMapType.PointHeatMap }
                :  new object[] { interpOptions, heatMapping, rao, progressTracker, HeatMapType.DensityHeatMap }
            };
            op.FinalizationParameters = new List<object>();

            var table = MiUtility.Instance.TableList.FirstOrDefault(v => v.TableFileName == SelectedRaster.FileName);
            // Runs only for tables found in TableList whose format is neither Raster nor Mrr. It
            // stores a temp .tab path and its guid for the cleanup action.
            if ((table!=null)&&(table.TableDataFormat != TableDataFormat.Raster && table.TableDataFormat != TableDataFormat.Mrr))
            {
                var tempDirectory = RasterConfig.GetUserPreferences().Common.TempDirectory;
                if (string.IsNullOrEmpty(tempDirectory))
                {
                    tempDirectory = Path.GetTempPath();
                }

                var uuid = Guid.NewGuid().ToString();
                var fileName = tempDirectory + "\\" + uuid + ".tab";
                op.FinalizationParameters.Add(fileName);
                op.FinalizationParameters.Add(uuid);
                // Deletes the .dat, .id and .map files named after the guid in the directory of
                // the .tab path, and then the .tab itself. Each file is deleted only if it exists.
                op.FinalizationAction = () =>
                {
                    string datFile = Path.GetDirectoryName(op.FinalizationParameters[0].ToString()) + "\\" + op.FinalizationParameters[1].ToString() + ".dat";
                    string idFile = Path.GetDirectoryName(op.FinalizationParameters[0].ToString()) + "\\" + op.FinalizationParameters[1].ToString() + ".id";
                    string mapFile = Path.GetDirectoryName(op.FinalizationParameters[0].ToString()) + "\\" + op.FinalizationParameters[1].ToString() + ".map";
                    if (File.Exists(datFile))
                    {
                        File.Delete(datFile);
                    }
                    if (File.Exists(idFile))
                    {
                        File.Delete(idFile);
                    }
                    if (File.Exists(mapFile))
                    {
                        File.Delete(mapFile);
                    }
                    if (File.Exists(op.FinalizationParameters[0].ToString()))
                    {
                        File.Delete(op.FinalizationParameters[0].ToString());
                    }
                };
            }

            return op;
        }

        /// <summary>
        /// A null unit returns at once, and the finally block then does nothing. The target is null
        /// because the method is invoked as a static. The cleanup runs even when the call throws,
        /// and the exception then continues upward.
        /// </summary>
        protected override void RasterOperation(IRasterProgressTracker progressTracker = null, Models.OperationUnit op = null)
        {
            try
            {
                if (op == null)
                {
                    return;
                }

                op.method.Invoke(null, op.parameters);
            }
            finally
            {
                if (op?.FinalizationAction != null)
                {
                    op.FinalizationAction();
                }
            }
        }


        /// <summary>
        /// Requires SelectedRaster to be set and its file to be in TableList, because the table
        /// entry is dereferenced without a check. It also requires HeatmapSettingsVM to have a
        /// selected setting when that view model exists.
        /// </summary>
        public RasterInterpolationOptions GetRasterInterpolationOptions()
        {
            RasterInterpolationOptions options = new RasterInterpolationOptions();

            if (this.HeatmapSettingsVM != null)
            {
                options.Geometry.CellSize.Auto = false;
                options.Geometry.CellSize.X = this.HeatmapSettingsVM.SelectedSetting.cellSize;
                options.Geometry.CellSize.Y = this.HeatmapSettingsVM.SelectedSetting.cellSize;
            }
            else
            {
                options.Geometry.CellSize.Auto = true;
            }
            var op = TeltaTro.RasterEngine.OM.MiUtility.Instance.TableList.FirstOrDefault(v => v.TableFileName == SelectedRaster.FileName);
            // Set input detail for the selected raster.
            RasterInterpolationInputFileDetails detail = new RasterInterpolationInputFileDetails();
            detail.FilePath = op.TableFileName;
            detail.CoordSysString = op.CoordsysClause;
            detail.FileType = RasterInterpolationInputFileType.TELTATRO_TAB;
            // List index 0 is "None", so the column index is the list index minus 1. Example:
            // selecting "Pop" at index 2 in ["None", "Name", "Pop"] adds column 1. With "None"
            // selected, no column is added.
            if (this.GriddingSelectedFields.GriddingOutputFields.SelectedIndex > 0)
                detail.DataFieldIndexes.Add((uint)(this.GriddingSelectedFields.GriddingOutputFields.SelectedIndex - 1));

            options.InputDetails.Add(detail);


            // Set output file raster output settings.
            options.OutputDetails.AutoDataType = true;

            // Falls back to the "MI_MRR" driver id when no output driver has been chosen.
            options.OutputDetails.DriverId = string.IsNullOrEmpty(RasterOutputSelector.DriverId)
                ? "MI_MRR"
                : RasterOutputSelector.DriverId;

            options.OutputDetails.FilePath = RasterOutputSelector.FileName;
            // The output takes the coordinate system of the input table.
            options.OutputDetails.CoordSysString = op.CoordsysClause;


            return options;
        }

        /// <summary>
        /// Always returns an empty string, so no property shows an error message. Its job is to set
        /// IsValid.
        /// </summary>
        public override string this[string propertyName]
        {
            get
            {
                var result = string.Empty;
                bool haveSettings = true;
                bool isExist = true;
                bool Enabled = true;

                // Only the empty property name runs the input and output checks, as in the
                // start-up call in AttachChildListener.
                if ("" == propertyName && RasterInputSelector != null && RasterInputSelector.SelectedRaster == null)
                {
                    haveSettings = false;
                }
                if ("" == propertyName && RasterOutputSelector != null && string.IsNullOrEmpty(RasterOutputSelector.DisplayName))
                {
                    isExist = false;
                }
                if (RasterOutputSelector != null && RasterInputSelector != null &&
                (RasterInputSelector.SelectedRaster == null && string.IsNullOrEmpty(RasterOutputSelector.DisplayName)))
                {
                    IsValid = false;

                }
                else
                {
                    IsValid = true;
                }

                // This final assignment decides IsValid. For any non-empty property name both
                // flags stay true, so IsValid ends true.
                IsValid = haveSettings && isExist && Enabled;
                return result;
            }
        }
    }
}
