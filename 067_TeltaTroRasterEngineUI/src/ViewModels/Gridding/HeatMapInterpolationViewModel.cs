/*
 * Collects heat-map gridding settings for a property grid and turns them into a call to
 * RasterInterpolation.InterpolateDensity. The constructor records the grid method, builds the
 * child view models, selects the matching heat-map method and loads projection lists.
 * UpdateModelSettings runs when the input selection changes: it reads the first file group, syncs
 * the projection, reloads the selected raster, suggests an output name and recomputes cell size
 * and search radius. ProcessCommand fills _operationMetaData and hands off to the base
 * ApplyOperation. The GetOperationunit and RasterOperation overrides then build the options and
 * invoke the interpolation by reflection, with temporary-file cleanup run afterwards.
 */
namespace TeltaTro.RasterEngine.UI.ViewModels.Gridding
{
    using TeltaTro.RasterEngine.Common;
    using TeltaTro.RasterEngine.IO;
    using TeltaTro.RasterEngine.Models;
    using TeltaTro.RasterEngine.OM;
    using TeltaTro.RasterEngine.Operations;
    using TeltaTro.RasterEngine.UI;
    using TeltaTro.RasterEngine.UI.Common.Commands;
    using TeltaTro.RasterEngine.UI.Controls;
    using TeltaTro.RasterEngine.UI.Models;
    using TeltaTro.RasterEngine.UI.Models.Raster;
    using TeltaTro.RasterEngine.UI.PropertyGrid;
    using TeltaTro.RasterEngine.UI.UIValidator;
    using TeltaTro.RasterEngine.UI.ViewModels.CommonVM;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Resources;
    using System.Windows;
    using System.Windows.Input;
    using TeltaTro.RasterEngine.UI.Helpers;
    using System.Text;
    using Prefs = TeltaTro.RasterEngine.Common.RasterConfig;
    using TeltaTro.RasterEngine.UI.Resources;
    using TeltaTro.Types.AddInBase;

    /// <summary>
    /// This class is view model for Grid Creation
    /// </summary>
    public class HeatMapInterpolationViewModel : BaseVm, IGriddingViewModel, INotifyPropertyChanged
    {
        private OutputSelector _rasterOutputSelector;
        private OutputSelectorConstraints _outputSelectorContraints;
        private RelayCommand _processCommand;
        private GriddingCellSizeSelectVM _griddingCellSizeVm;
        private DataDensityMethodOptionsVM _dataDensityMethodOptions;
        private KeyValueSelectorVm<string, short> _stampingType;
        private KeyValueSelectorVm<string, short> _iterationCount;
        private GridCreationGeometryMoreOptionsVM _projectionSettings;
        /// <summary>
        /// Search radius in both directions, since GetOperationunit copies its value into RadiusX
        /// and RadiusY. ResetCellSize sets it to ten default cells and UpdateModelSettings sets it
        /// to 0 Cell.
        /// </summary>
        private NumberWithUnit _distanceX = new NumberWithUnit();

        /// <summary>
        /// Nothing in this class sets it to false, and IsMultiFileInputGridding exposes it
        /// read-only.
        /// </summary>
        private bool _isMultiFileInputGridding = true;
        private bool _interpolateAlongEdges = true;
        /// <summary>
        /// Built in the constructor from the mappable vector tables. Its SelectedVectorTable
        /// decides whether GetOperationunit schedules temporary-file deletion.
        /// </summary>
        public RasterizeModel _dataModel;
        GriddingRasterBoundVm _clipDataBound;
        /// <summary>
        /// Created lazily by the HeatmapMethods getter. Init, ResetMethodType,
        /// AllowDataConditioning and the change handler read the field directly, so they depend on
        /// that getter having run, which CreateChildVms ensures during construction.
        /// </summary>
        KeyValueSelectorVm<string, byte> _heatmapMethods;
        SelectedFields _gGriddingSelectedFields;
        /// <summary>
        /// Receives one name per data field when several fields go to a driver without multi-band
        /// support; see GetOperationunit.
        /// </summary>
        private List<string> _outputFileNames = new List<string>();
        private MultiFileGriddingInputVm _multiInputFileUpload;

        [Browsable(false)]
        public InterpolationContainerVM Parent { get; set; }

        [LocalizedCategory("Category_Input")]
        [PropertyId("ID_Gridding_MultiFileInput")]
        [TypeConverter(typeof(MultiFileGriddingInputConverter))]
        [LocalizedDescription("Common_InputFile_Description")]
        [LocalizedDisplayName("Common_InputFile")]
        [Browsable(true)]
        public MultiFileGriddingInputVm MultiInputFileUpload
        {
            // The setter raises a change notification so the property grid redraws the input
            // editor.
            get { return _multiInputFileUpload; }
            set
            {
                _multiInputFileUpload = value;
                this.NotifyPropertyChanged("MultiInputFileUpload");
            }
        }

        [Browsable(false)]
        public bool IsMultiFileInputGridding
        {
            get { return _isMultiFileInputGridding; }
        }

        GridCreationMethodTypes _selectedGridCreationMethod;
        private TableDetail _selectedTable;

        [Browsable(false)]
        public TableDetail SelectedTable
        {
            get { return _selectedTable; }
            set
            {
                _selectedTable = value;
            }
        }

        [LocalizedCategory("Category_Input")]
        [PropertyId("ID_Gridding_InterpolateAlongEdges")]
        [LocalizedDescription("Gridding_Desc_InterpolateAlongEdges")]
        [LocalizedDisplayName("Gridding_InterpolateAlongEdges")]
        [Browsable(false)]
        public bool InterpolateAlongEdges
        {
            get { return _interpolateAlongEdges; }
            set
            {
                _interpolateAlongEdges = value;
            }
        }

        [LocalizedCategory("Category_Gridding_Methods")]
        [PropertyId("ID_Gridding_HeatmapMethods")]
        [LocalizedDescription("Gridding_Methods_Description")]
        [LocalizedDisplayName("Gridding_Methods")]
        [Browsable(true)]
        public KeyValueSelectorVm<string, byte> HeatmapMethods
        {
            get
            {
                if (_heatmapMethods == null)
                {
                    // The list is filled once, from the method group of SelectedGridCreationMethod
                    // at the first read. Later changes to SelectedGridCreationMethod do not
                    // rebuild it.
                    _heatmapMethods = new KeyValueSelectorVm<string, byte>();

                    // Each entry's key is the localized enum name and its value is the enum as a
                    // byte. The lookups by key in the constructor, Init and ResetMethodType rely
                    // on this, and the handler casts the byte back to GridCreationMethodTypes.
                    GriddingOptionFilterHelper.GetGriddingGroupMethodTypes(SelectedGridCreationMethod).ToList().ForEach(e =>
                    _heatmapMethods.AddValue(new KeyValuePair<string, byte>(EnumHelper.LocalizedEnumValue<GridCreationMethodTypes>(e), Convert.ToByte(e))));
                }
                return _heatmapMethods;
            }
        }

        [Browsable(false)]
        public GridCreationMethodTypes SelectedGridCreationMethod
        {
            get { return _selectedGridCreationMethod; }
            set
            {
                _selectedGridCreationMethod = value;
                this.NotifyPropertyChanged("GriddingMethods");
            }
        }

        public void Init(GridCreationMethodTypes heatMapMethod)
        {
            // Finds the entry by localized name. If nothing matches, FirstOrDefault yields a
            // default pair and IndexOf finds no position for it.
            var temp = _heatmapMethods.ItemSource.Where(x => x.Key == EnumHelper.LocalizedEnumValue<GridCreationMethodTypes>(heatMapMethod)).FirstOrDefault();
            _heatmapMethods.SelectedIndex = _heatmapMethods.ItemSource.IndexOf(temp);
        }

        private MiProAddInBase _addIn;
        [Browsable(false)]
        public MiProAddInBase AddIn
        {
            get { return _addIn; }
            set
            {
                _addIn = value;
            }
        }

        [Browsable(false)]
        public bool IsDataConditioningVisible
        {
            // Always reports false, and assignments are ignored.
            get { return false; }
            set { }
        }

        [Browsable(false)]
        public bool AllowDataConditioning
        {
            get
            {
                // True only when the selected heat-map method's byte value is 4. The setter
                // discards assignments.
                return _heatmapMethods.SelectedValue.Value == 4;
            }
            set { }
        }
        SelectorFileUploadVM _recentInputFileUpload;

        [Browsable(false)]
        public SelectorFileUploadVM RecentInputFileUpload
        {
            get
            {
                // Created on first read. On every read, EditableText is also refreshed from
                // SelectedRaster when a raster is set. CanApply reads the backing field directly,
                // so it sees null until this getter has been used.
                if (_recentInputFileUpload == null)
                {
                    _recentInputFileUpload = new SelectorFileUploadVM();
                }
                if (SelectedRaster != null)
                {
                    _recentInputFileUpload.EditableText = SelectedRaster?.FileName;
                }
                return _recentInputFileUpload;
            }
        }

        [LocalizedCategory("Category_Input")]
        [Browsable(false)]
        [PropertyId("ID_Gridding_Columns")]
        [LocalizedDescription("Gridding_SelectFields_Description")]
        [LocalizedDisplayName("Gridding_SelectFields")]
        public SelectedFields GriddingSelectedFields
        {
            get { return _gGriddingSelectedFields; }
            set
            {
                _gGriddingSelectedFields = value;
            }
        }

        [LocalizedCategory("Category_Gridding_GridGeometry")]
        [LocalizedDescription("Gridding_CellSize_Description")]
        [LocalizedDisplayName("Gridding_CellSize")]
        [Browsable(true)]
        public GriddingCellSizeSelectVM GriddingCellSize
        {
            get { return _griddingCellSizeVm; }
            set
            {
                _griddingCellSizeVm = value;
                this.NotifyPropertyChanged("GriddingCellSize");
            }
        }

        [LocalizedCategory("Category_Gridding_MethodOptions")]
        [LocalizedDescription("No_Display")]
        [LocalizedDisplayName("No_Display")]
        [Browsable(true)]
        [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
        [CustomTypeEditor(null, ItemDisplayPanelType.GridCreationMethodDataDensityOptions)]
        public DataDensityMethodOptionsVM DataDensityMethodOptions
        {
            get { return _dataDensityMethodOptions; }
            set
            {
                _dataDensityMethodOptions = value;
                this.NotifyPropertyChanged("DataDensityMethodOptions");
            }
        }

        [LocalizedCategory("Category_Gridding_MethodOptions")]
        [PropertyId("ID_Gridding_DistanceX")]
        [LocalizedDescription("Gridding_Distance_DescriptionX")]
        [LocalizedDisplayName("Category_Gridding_SearchRadius")]
        [Browsable(true)]
        [ErrorMessage("ValidationRules_Invalid_Value")]
        public NumberWithUnit DistanceX
        {
            get { return _distanceX; }
            set
            {
                _distanceX = value;
                this.NotifyPropertyChanged("DistanceX");
            }
        }

        [LocalizedCategory("Category_Output")]
        [LocalizedDescription("Common_OutputFile_Description")]
        [LocalizedDisplayName("Common_OutputFile")]
        [CustomTypeEditor(null, ItemDisplayPanelType.OutputSelector)]
        [Browsable(true)]
        public OutputSelector RasterOutputSelector
        {
            get { return _rasterOutputSelector; }
            set
            {
                _rasterOutputSelector = value;
                NotifyPropertyChanged("RasterOutputSelector");
            }
        }
        
        [Browsable(false)]
        public GridCreationGeometryMoreOptionsVM ProjectionSettings
        {
            get { return _projectionSettings; }
            set
            {
                _projectionSettings = value;
                NotifyPropertyChanged("ProjectionSettings");
            }
        }

        [Browsable(false)]
        public bool IsColumnsMandatory
        {
            // True only for WeightedEstimate. The same test is passed to MultiFileGriddingInputVm
            // in CreateChildVms.
            get { return SelectedGridCreationMethod == GridCreationMethodTypes.WeightedEstimate; }
        }


        /// <summary>
        /// Creates child viewmodels and sets default values for properties.
        /// </summary>
        private void CreateChildVms()
        {
            // The last argument repeats the IsColumnsMandatory test, so the input editor learns
            // whether WeightedEstimate is the active method.
            _multiInputFileUpload = new MultiFileGriddingInputVm(this, null, true, SelectedGridCreationMethod == GridCreationMethodTypes.WeightedEstimate);
            _gGriddingSelectedFields = new SelectedFields();

            _stampingType = new KeyValueSelectorVm<string, short>();
            // One entry per stamping enum value, labelled from resources by the enum name and
            // valued as a short.
            var keyvaluepairStamp = Enum.GetValues(typeof(RasterInterpolationStampStampingMethod)).Cast<Enum>().Select(e => new KeyValuePair<string, short>(Strings.ResourceManager.GetString(e.ToString()), Convert.ToInt16(e)));
            _stampingType.SetValue(keyvaluepairStamp);
            // Preselects the sixth stamping entry in enum order.
            _stampingType.SelectedIndex = 5;

            _iterationCount = new KeyValueSelectorVm<string, short>();

            _projectionSettings = new GridCreationGeometryMoreOptionsVM(this);

            _dataDensityMethodOptions = new DataDensityMethodOptionsVM(this);

            var dataDensityKernels = new KeyValueSelectorVm<string, byte>();

            // Entries are added in this order: Quartic, Triweight, Tricube, Gaussian,
            // SharpenedGaussian. Their byte values are later cast straight to
            // RasterInterpolationDensityKernel in GetOperationunit, so both enums must share
            // numeric values.
            dataDensityKernels.AddValue(new KeyValuePair<string, byte>(Strings.ResourceManager.GetString(DataDensityKernelTypes.Quartic.ToString()), (byte)DataDensityKernelTypes.Quartic));
            dataDensityKernels.AddValue(new KeyValuePair<string, byte>(Strings.ResourceManager.GetString(DataDensityKernelTypes.Triweight.ToString()), (byte)DataDensityKernelTypes.Triweight));
            dataDensityKernels.AddValue(new KeyValuePair<string, byte>(Strings.ResourceManager.GetString(DataDensityKernelTypes.Tricube.ToString()), (byte)DataDensityKernelTypes.Tricube));
            dataDensityKernels.AddValue(new KeyValuePair<string, byte>(Strings.ResourceManager.GetString(DataDensityKernelTypes.Gaussian.ToString()), (byte)DataDensityKernelTypes.Gaussian));
            dataDensityKernels.AddValue(new KeyValuePair<string, byte>(Strings.ResourceManager.GetString(DataDensityKernelTypes.SharpenedGaussian.ToString()), (byte)DataDensityKernelTypes.SharpenedGaussian));

            // Index 1 in the order above makes Triweight the default kernel.
            dataDensityKernels.SelectedIndex = 1;
            _dataDensityMethodOptions.DataDensityKernels = dataDensityKernels;

            _clipDataBound = new GriddingRasterBoundVm();
            // OperationName has already been set by the constructor before Init runs, so the
            // constraints start with the heat-map caption. SetOutputFileName may later clear it.
            _outputSelectorContraints = new OutputSelectorConstraints
            {
                OperationName = this.OperationName,
                RasterTypeByFieldBand = RasterTypeByFieldBand.All,
                ExtFieldTypes = new ExtendedFieldType[] { ExtendedFieldType.All }
            };

            _rasterOutputSelector = new OutputSelector(null, _outputSelectorContraints);
            // The display option is hidden here, but PerformGridding still forces
            // OutputSettings.DisplayOutput to true before running.
            _rasterOutputSelector.HideDisplayOutput = true;
            _rasterOutputSelector.IsOpenAdvSettingPanelVisible = false;

            _griddingCellSizeVm = new GriddingCellSizeSelectVM(this);
            _griddingCellSizeVm.HideSuggest = true;

            // Reading HeatmapMethods here creates the method list, so the subscription exists
            // before the constructor selects the initial method. Parent is still null at that
            // point, so that first selection does not reach Parent.Initialize.
            HeatmapMethods.PropertyChanged += HeatmapMethods_PropertyChanged;
        }

        private void HeatmapMethods_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only changes to the selected index matter. Without a Parent there is nothing to
            // forward to.
            if (e.PropertyName == "SelectedIndex" && Parent != null)
            {
                // The selected byte value is cast back to GridCreationMethodTypes and passed to
                // the owning container.
                Parent.Initialize(((GridCreationMethodTypes)_heatmapMethods.SelectedValue.Value));
            }
        }

        /// <summary>
        /// Initiates child viewmodels and sets default values for properties.
        /// </summary>
        private void Init()
        {
            CreateChildVms();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public HeatMapInterpolationViewModel(GridCreationMethodTypes gridMethodType =GridCreationMethodTypes.DataDensity, HelpTopic helpId = HelpTopic.HeatmapAdvancedDetails)
        {
            // This must come before Init, because the method list and the MultiFileGriddingInputVm
            // flag are built from this value during CreateChildVms.
            this.SelectedGridCreationMethod = gridMethodType;
            this.HelpTopic = helpId;
            // Set before Init so that CreateChildVms copies the caption into the output selector
            // constraints.
            OperationName = Strings.ResourceManager.GetString("WindowCaption_Heatmap");
            Init();
            // Only vector tables that are mappable and have a non-empty file name are offered to
            // the rasterize model.
            _dataModel = new RasterizeModel(MiUtility.Instance.TableList.Where(t => t.IsVectorTable && t.IsMappable && !string.IsNullOrEmpty(t.TableFileName)));

            _isMultiFileInputGridding = true;
            // Selects the entry whose localized key matches the constructor's method, using the
            // same key rule as Init and ResetMethodType.
            HeatmapMethods.SelectedIndex = HeatmapMethods.ItemSource.IndexOf(_heatmapMethods.ItemSource.Where(x => x.Key == EnumHelper.LocalizedEnumValue<GridCreationMethodTypes>(gridMethodType)).FirstOrDefault());
            // Runs last because ProjectionSettings only exists after CreateChildVms.
            InitProjection();
        }

        /// <summary>
        /// resetting the Grouping selection item source
        /// </summary>
        /// <param name="columns"></param>
        public void ResetGroupingItems(SelectorVM<string> columns)
        {
        }

        /// <summary>
        /// Compares localized names first, so a new SelectedIndex, and through
        /// HeatmapMethods_PropertyChanged a call to Parent.Initialize, happens only for a different
        /// method.
        /// </summary>
        public void ResetMethodType(GridCreationMethodTypes method)
        {
            if (EnumHelper.LocalizedEnumValue<GridCreationMethodTypes>(method) != _heatmapMethods.SelectedValue.Key)
            {
                HeatmapMethods.SelectedIndex = HeatmapMethods.ItemSource.IndexOf(_heatmapMethods.ItemSource.Where(x => x.Key == EnumHelper.LocalizedEnumValue<GridCreationMethodTypes>(method)).FirstOrDefault());
            }
        }

        /// <summary>
        /// Initiate the default values of Projection settings
        /// </summary>
        private void InitProjection()
        {
            // Lists are loaded when the settings or their vector projection are missing, or when
            // both the category list and the subcategory list are empty. Once filled, later calls
            // from UpdateModelSettings skip straight to the index check.
            if (ProjectionSettings == null || ProjectionSettings.VectorProjectionSetting == null || (ProjectionSettings.VectorProjectionSetting.ProjectionModes.ItemSource.Count < 1 && ProjectionSettings.VectorProjectionSetting.SubProjectionModes.ItemSource.Count < 1))
            {
                ProjectionManager.LoadTeltaTroProjections();
                ProjectionSettings.VectorProjectionSetting.ProjectionModes.SetValue(ProjectionManager.ProjectionHeaders);
                // A "None" entry is placed at index 0 of the category list.
                // GetRasterInterpolationOptions treats that entry as "no output coordinate
                // system".
                ProjectionSettings.VectorProjectionSetting.ProjectionModes.ItemSource.Insert(0, Resources.Strings.ResourceManager.GetString("ProjectionSettings_None"));
                // Subcategories can only be filled once a category is selected. Either way, "None"
                // is then prepended to them as well.
                if (ProjectionSettings.VectorProjectionSetting.ProjectionModes.HasValue && ProjectionSettings.VectorProjectionSetting.ProjectionModes.SelectedValue != null)
                {
                    ProjectionSettings.VectorProjectionSetting.SubProjectionModes.SetValue(ProjectionManager.GetProjectionSubCategories(ProjectionSettings.VectorProjectionSetting.ProjectionModes.SelectedValue));
                }
                ProjectionSettings.VectorProjectionSetting.SubProjectionModes.ItemSource.Insert(0, Resources.Strings.ResourceManager.GetString("ProjectionSettings_None"));
            }
            // With no subcategory chosen, index 0 is selected, which is the "None" entry when the
            // block above has just run.
            if (ProjectionSettings.VectorProjectionSetting.SubProjectionModes.SelectedIndex < 0)
            {
                ProjectionSettings.VectorProjectionSetting.SubProjectionModes.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Update the setting values on user selection change
        /// </summary>
        public void UpdateModelSettings()
        {
            var griddingVM = this as IGriddingViewModel;
            // The null-conditional chain counts as false when there is no group or no files. In
            // that case raster, suggested name, cell size label and search radius are cleared to
            // Auto and 0 Cell, and the method returns before any projection work.
            if (!(griddingVM.MultiInputFileUpload.FileGroups?.FirstOrDefault()?.FilesInGroup?.Count > 0))
            {
                SelectedRaster = null;
                _outputSelectorContraints.SuggestedFileName = null;
                _griddingCellSizeVm.CellSize.ItemSource[0] = Resources.Strings.Auto;
                DistanceX.Value = 0.0;
                DistanceX.Unit = Resources.Strings.Cell;
                return;
            }

            // Captured before SelectedRaster is replaced below, so the ResetCellSize check at the
            // end still sees whether the input changed.
            var isInputRasterChanged = (SelectedRaster?.FileName != griddingVM.MultiInputFileUpload.FileGroups[0].SelectedRaster.FilePath);

            var projectionChanged = (griddingVM.MultiInputFileUpload.FileGroups[0].GroupProperty.ProjectionSetting.CoOrdinateSystemString != griddingVM.ProjectionSettings.VectorProjectionSetting.CoOrdinateSystemString);
            // The projection is also re-synced when the current choice is the "None" entry, even
            // if the strings match.
            if (projectionChanged || Resources.Strings.ResourceManager.GetString("ProjectionSettings_None") == griddingVM.ProjectionSettings?.VectorProjectionSetting?.CoOrdinateSystemString)
            {
                var projectionString = griddingVM.MultiInputFileUpload.FileGroups[0].GroupProperty?.ProjectionSetting?.CoOrdinateSystemString ?? "";
                // When the group itself reports "None" and is a GroupProperties, its
                // SelectedProjectionString is used instead.
                if (Resources.Strings.ResourceManager.GetString("ProjectionSettings_None") == projectionString && griddingVM.MultiInputFileUpload.FileGroups.First().GroupProperty is GroupProperties)
                {
                    projectionString = (griddingVM.MultiInputFileUpload.FileGroups.First().GroupProperty as GroupProperties).SelectedProjectionString;
                }
                // The projection string is mapped to a subcategory, and that to its category. The
                // category index is set first, then the subcategory is found as the first list
                // item containing subcat; Enumerable.First throws if no item contains it.
                var subcat = ProjectionManager.GetProjectSubCategory(projectionString);
                var cat = ProjectionManager.GetProjectCategory(subcat);
                griddingVM.ProjectionSettings.VectorProjectionSetting.ProjectionModes.SelectedIndex = griddingVM.ProjectionSettings.VectorProjectionSetting.ProjectionModes.ItemSource.IndexOf(cat);
                griddingVM.ProjectionSettings.VectorProjectionSetting.SubProjectionModes.SelectedIndex = griddingVM.ProjectionSettings.VectorProjectionSetting.SubProjectionModes.ItemSource.IndexOf(griddingVM.ProjectionSettings.VectorProjectionSetting.SubProjectionModes.ItemSource.First(x => (x.Contains(subcat))));
            }

            if (griddingVM.MultiInputFileUpload?.FileGroups?.FirstOrDefault()?.GroupProperty != null)
            {
                // The raster is reloaded only when the group's selected path differs from the
                // current one.
                if (SelectedRaster?.FileName != griddingVM.MultiInputFileUpload.FileGroups.FirstOrDefault().SelectedRaster.FilePath)
                {
                    var tempRaster = new RasterViewModel(new Models.Raster.Raster(griddingVM.MultiInputFileUpload.FileGroups.FirstOrDefault().SelectedRaster.FilePath, true));
                    griddingVM.MultiInputFileUpload.SelectedRaster = tempRaster;

                    SelectedRaster = griddingVM.MultiInputFileUpload.SelectedRaster;
                    this.RecentInputFileUpload.EditableText = this.SelectedRaster.FileName;

                    // Order matters. ResetData empties the selected output fields, so
                    // SetOutputFileName then sees zero fields and suggests the plain input file
                    // name, for example "pts.tab". The group's field selection is copied in only
                    // afterwards.
                    ResetData();
                    Initialize();
                    SetOutputFileName();
                    InitProjection();
                }
                // The output field list and its selection are taken from the first group's
                // selector. This runs on every call, not only when the raster changed.
                var grp = griddingVM.MultiInputFileUpload?.FileGroups?.FirstOrDefault()?.GroupProperty?.GriddingOutputFieldsSelectorVm;

                GriddingSelectedFields.GriddingOutputFields.ItemSource = grp.ItemSource;
                GriddingSelectedFields.GriddingOutputFields.SelectedItems = grp.SelectedItems;
            }
            else
            {
                SelectedRaster = null;
                this._outputSelectorContraints.SuggestedFileName = null;
            }
            // A new input or projection can change the default cell size and unit, so both are
            // recomputed.
            if (isInputRasterChanged || projectionChanged)
            {
                ResetCellSize();
            }
        }

        /// <summary>
        /// Initialize view model
        /// </summary>
        private void Initialize()
        {
            // Only raises a change notification for "GriddingGroupSelection".
            this.NotifyPropertyChanged("GriddingGroupSelection");
        }

        /// <summary>
        /// Reset the cell size based on user selection
        /// </summary>
        public void ResetCellSize()
        {
            var unitCode = UnitCode.Meters;
            // The map unit comes from the selected category and subcategory. If the lookup fails,
            // the radius unit becomes Unknown instead of the Meters preset.
            var get = ProjectionManager.TryGetProjectionUnitCode(this.ProjectionSettings.VectorProjectionSetting.ProjectionModes.SelectedValue, this.ProjectionSettings.VectorProjectionSetting.SubProjectionModes.SelectedValue, out unitCode);

            this.DistanceX.Unit = !get ? TeltaTroUnitCode.Unknown.ToString() : unitCode.ToString();

            // Runs before the radius is set, because the radius is derived from the
            // DefaultCellSize this call stores.
            SuggestCellSize();

            // The radius is ten default cells; for example, a default cell size of 25 gives a
            // search radius of 250. Without a cell size view model the radius is 0.
            this.DistanceX.Value = _griddingCellSizeVm?.DefaultCellSize * 10 ?? 0;
            // The cell size view model is replaced by one seeded with the new default, and the
            // setter notifies the grid.
            GriddingCellSize = new GriddingCellSizeSelectVM(this, _griddingCellSizeVm?.DefaultCellSize ?? 0);

            this.NotifyPropertyChanged("DistanceX");
        }

        /// <summary>
        /// Suggest cell size
        /// </summary>
        public void SuggestCellSize()
        {
            // A failure in building the options or in ComputeDefaults is shown in a message box
            // rather than thrown, and the earlier cell size values are kept.
            try
            {
                // The options are built from the current selections. Defaults are computed for a
                // Density interpolation.
                RasterInterpolationOptions options = GetRasterInterpolationOptions();
                RasterInterpolationDefaults defaults = RasterInterpolation.ComputeDefaults(options, false, RasterInterpolationType.Density, null);

                // The text shows the formatted value, while DefaultCellSize keeps the unformatted
                // number for ResetCellSize.
                _griddingCellSizeVm.CellSize.EditableText = DoubleTypeConverter.GetDisplayDoubleValue(defaults.CellSize);
                _griddingCellSizeVm.DefaultCellSize = defaults.CellSize;
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, Strings.ResourceManager.GetString("TeltaTro_Raster_Title"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Resets the user selected data excluding input files, cell size, distance & projection.
        /// </summary>
        public void ResetData()
        {
            // Restores the field caption and cell size text to their defaults and clears all
            // selected output fields.
            GriddingSelectedFields.GriddingOutputFields.Caption = Resources.Strings.ResourceManager.GetString("Gridding_SelectField_DefaultCaption");
            GriddingCellSize.CellSize.EditableText = Resources.Strings.ResourceManager.GetString("Auto");
            GriddingSelectedFields.GriddingOutputFields.RemoveAll();
            // The multi-file input is reset only when no raster file is selected. After a reload
            // from UpdateModelSettings, the input files stay.
            if (string.IsNullOrEmpty(SelectedRaster?.FileName))
            {
                MultiInputFileUpload.ResetData();
            }
        }

        /// <summary>
        /// Sets output file name based on user selections.
        /// </summary>
        private void SetOutputFileName()
        {
            // The default suggestion is the input path itself. The extension comes from the first
            // writable driver for classified rasters.
            this._outputSelectorContraints.SuggestedFileName = this.SelectedRaster.FileName;
            this._outputSelectorContraints.ExtFieldTypes = new ExtendedFieldType[] { ExtendedFieldType.All };

            string tempstring;
            var allWriteDrivers = RasterFileDriverUtil.GetAllWriteFormatsDrivers(RasterFieldType.Classified, out tempstring);
            var extension = allWriteDrivers[0].Capabilities.Extension;

            // With no selected fields, the default suggestion above stands.
            if (!string.IsNullOrEmpty(this.SelectedRaster.FileName) && GriddingSelectedFields.GriddingOutputFields.SelectedItems.Count > 0)
            {
                // For a single field the name is the input path without its extension, then "_",
                // the field name and the driver extension; for example, "pts.tab" with field "Pop"
                // gives "pts_Pop" plus that extension.
                if (GriddingSelectedFields.GriddingOutputFields.SelectedItems.Count == 1)
                {
                    this._outputSelectorContraints.OperationName = string.Empty;
                    this._outputSelectorContraints.SuggestedFileName = this.SelectedRaster.FileName.Substring(0, (this.SelectedRaster.FileName.Length - Path.GetExtension(this.SelectedRaster.FileName).Length)) + "_" +
                        GriddingSelectedFields.GriddingOutputFields.SelectedItems.Aggregate((x, y) => x + "_" + y) +
                         extension;
                }
                else if (RasterDriverUtil.GetDriverCapabilities(RasterOutputSelector.DriverId).SupportsMultipleBand)
                {
                    //single or multiband.
                    this._outputSelectorContraints.OperationName = string.Empty;
                    // Several fields are joined with "_", as in "pts_Pop_Area". This applies only
                    // when the chosen output driver supports multiple bands; otherwise the plain
                    // input name is kept.
                    this._outputSelectorContraints.SuggestedFileName = this.SelectedRaster.FileName.Substring(0, (this.SelectedRaster.FileName.Length - Path.GetExtension(this.SelectedRaster.FileName).Length)) + "_" +
                        GriddingSelectedFields.GriddingOutputFields.SelectedItems.Aggregate((x, y) => x + "_" + y) +
                        extension;
                }
            }
        }

        OperationMetaData _operationMetaData;

        [Browsable(false)]
        protected override OperationMetaData DisplayOperationOutput
        {
            // Backed by the same field that ProcessCommand fills just before running.
            get { return this._operationMetaData; }
            set { this._operationMetaData = value; }
        }

        [Browsable(false)]
        public ICommand ProcessCommand
        {
            get
            {
                if (_processCommand == null)
                {
                    _processCommand = new RelayCommand(
                        param =>
                        {
                                // Must be filled before PerformGridding, which passes
                                // OperationOutputFileName from this object to ApplyOperation.
                                _operationMetaData = new OperationMetaData()
                                {
                                    OperationInputFileName = this.SelectedRaster.FileName,
                                    OperationOutputFileName = RasterOutputSelector.FileName,
                                    DisplayFileInWindow = true
                                };
                                PerformGridding();
                        },
                        param =>
                        {
                            // The command's can-execute check delegates to CanApply.
                            return CanApply();
                        }
                    );
                }
                return _processCommand;
            }
        }

        protected override bool CanApply()
        {
            // Blocks on validation errors, an empty recent-input value, a read-only output folder
            // or a non-empty Error string.
            if (HasError || string.IsNullOrEmpty(_recentInputFileUpload?.SelectedValue) || RasterOutputSelector.IsDirectoryReadOnly || !string.IsNullOrEmpty(Error))
            {
                return false;
            }

            // Also blocks when the first file group has no files, mirroring the early return in
            // UpdateModelSettings.
            if (!(MultiInputFileUpload?.FileGroups?.FirstOrDefault()?.FilesInGroup?.Count > 0))
                return false;

            return true;
        }

        private void PerformGridding()
        {
            // Runs only if every input path exists on disk; otherwise nothing happens and no
            // message is shown. An empty input list passes, because All is true on an empty
            // sequence.
            if (GetRasterInterpolationOptions().InputDetails.All((item) => System.IO.File.Exists(item.FilePath)))
            {
                // Forces the result to be displayed. For .mrr output in GetOperationunit, this
                // selects the Common statistics mode.
                _rasterOutputSelector.OutputSettings.DisplayOutput = true;
                this.ApplyOperation(_operationMetaData.OperationOutputFileName);
            }
        }

        /// <summary>
        /// Get the respective HeapmapType for the GridCreationMethod
        /// </summary>
        /// <param name="gcmType"></param>
        /// <returns></returns>
        private HeatMapType GetHeatMapType(GridCreationMethodTypes gcmType)
        {
            // Methods without a case here fall back to Estimate; for example, the constructor
            // default DataDensity maps to HeatMapType.Estimate.
            var result = HeatMapType.Estimate;
            switch (gcmType)
            {
                case GridCreationMethodTypes.Estimate:
                    result = HeatMapType.Estimate;
                    break;
                case GridCreationMethodTypes.WeightedEstimate:
                    result = HeatMapType.WeightedEstimate;
                    break;
                case GridCreationMethodTypes.SampleCount:
                    result = HeatMapType.SampleCount;
                    break;
                case GridCreationMethodTypes.SampleDensity:
                    result = HeatMapType.SampleDensity;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Method to get the operationunit
        /// </summary>
        /// <param name="progressTracker"></param>
        /// <returns></returns>
        protected override OperationUnit GetOperationunit(IRasterProgressTracker progressTracker)
        {
            OperationUnit op = null;

            // The heat-map type is derived from the currently selected method list entry.
            HeatMapType heapTypeMethod = GetHeatMapType((GridCreationMethodTypes)HeatmapMethods.SelectedValue.Value);
            {
                var options = GetRasterInterpolationOptions();
                if (options == null)
                {
                    return null;
                }

                // Several data fields on the first input, with a driver that can't hold several
                // bands, mean one output file per field. Their names are collected into
                // _outputFileNames.
                if ((options.InputDetails.First().DataFieldIndexes.Count > 1) && (!RasterDriverUtil.GetDriverCapabilities(this.RasterOutputSelector.DriverId).SupportsMultipleBand))
                {
                    string[] outputfiles = null;
                    RasterInterpolation.GetOutputFileNames(options, out outputfiles, null);
                    if (outputfiles != null)
                    {
                        this._outputFileNames.AddRange(outputfiles.ToList());
                    }
                }

                // By default, statistics are always computed and overviews are not built.
                RasterFinalizationOptions finalizationOptions = new RasterFinalizationOptions();
                finalizationOptions.BuildOverviews = BuildOverviewOption.None;
                finalizationOptions.ComputeStatistics = ComputeStatisticsOption.Always;
                finalizationOptions.StatisticsMode = RasterStatisticsMode.AverageSearchable;

                // For .mrr output, overviews are always built. Statistics use Common mode when the
                // output is displayed or compression creates overviews, and AverageSearchable
                // otherwise.
                if (RasterOutputSelector.OutputSettings.Extension.ToLower().Equals(".mrr"))
                {
                    finalizationOptions.BuildOverviews = BuildOverviewOption.Always;
                    finalizationOptions.StatisticsMode = RasterOutputSelector.OutputSettings.DisplayOutput || RasterOutputSelector.OutputSettings.Compression.CreateOverviews ? RasterStatisticsMode.Common : RasterStatisticsMode.AverageSearchable;
                    finalizationOptions.ComputeStatistics = ComputeStatisticsOption.Always;
                }

                var rasterCreationInfo = RasterOutputSelector.OutputSettings.GetRasterCreationInfo("");

                var apiOptions = new RasterApiOptions()
                {
                    FinalizationOptions = finalizationOptions,
                    CreationOptions = rasterCreationInfo
                };

                RasterInterpolationDensity options_density = new RasterInterpolationDensity();

                options_density.BiasByInput = false;
                // Field values bias the density only when at least one output field is selected
                // and the option asks for it; otherwise BiasByInput stays false.
                if (GriddingSelectedFields.GriddingOutputFields.SelectedItems.Count != 0)
                    options_density.BiasByInput = _dataDensityMethodOptions.UseFieldInputAsSampleCount;

                options_density.Search = new RasterInterpolationSearchRadius();
                // The same radius is used on both axes with no rotation, which makes the search
                // circular.
                options_density.Search.Type = RasterInterpolationSearchType.BallSearch;
                options_density.Search.RadiusX = _distanceX.Value;
                options_density.Search.RadiusY = _distanceX.Value;
                options_density.Search.Orientation = 0.0;

                options_density.Kernel = (RasterInterpolationDensityKernel)_dataDensityMethodOptions.DataDensityKernels.SelectedValue.Value;
                // A sharpening level is attached only for the SharpenedGaussian kernel.
                if (options_density.Kernel == RasterInterpolationDensityKernel.SharpenedGaussian)
                {
                    options_density.SharpeningLevel = new GaussianSharpeningLevel();
                    options_density.SharpeningLevel.Value = this._dataDensityMethodOptions.SharpeningLevel.CurrentValue;
                }
                

                // A clipping value of 3 selects clipping to the chosen polygon file, keeping cells
                // inside it. Any other value disables clipping.
                if (_dataDensityMethodOptions.Clipping.SelectedValue.Value == 3)
                {
                    options_density.Clip.Method = RasterInterpolationClipMethod.Polygon;
                    options_density.Clip.KeepWithinPolygon = true;
                    options_density.Clip.PolygonFile = _dataDensityMethodOptions.PolygonTypesVm.SelectedValue.Key;
                }
                else
                    options_density.Clip.Method = RasterInterpolationClipMethod.None;

                //add heat map type as the last parameter
                op = new OperationUnit(typeof(RasterInterpolation).GetMethod("InterpolateDensity"));
                op.parameters = new object[] { options, options_density, apiOptions, progressTracker, heapTypeMethod };
                op.FinalizationParameters = new List<object>();


                // Only for a selected vector table whose format is neither MIGTable nor Unknown is
                // a temporary .tab path registered, named by a new GUID.
                if (_dataModel.SelectedVectorTable != null && _dataModel.SelectedVectorTable.TableDataFormat != TableDataFormat.MIGTable && _dataModel.SelectedVectorTable.TableDataFormat != TableDataFormat.Unknown)
               {

                // Uses the user's configured temp directory, or the system temp path when none is
                // configured.
                string tempPath = TeltaTro.RasterEngine.Common.RasterConfig.GetUserPreferences().Common.TempDirectory;
                        if (string.IsNullOrEmpty(tempPath))
                            tempPath = Path.GetTempPath();
                        var id = Guid.NewGuid().ToString();
                        tempPath = tempPath + "\\" + id + ".tab";
                        // FinalizationParameters[0] holds the .tab path and [1] the GUID. The
                        // finalization action below depends on this order.
                        op.FinalizationParameters.Add(tempPath);
                        op.FinalizationParameters.Add(id);

                op.FinalizationAction = () =>
                {
                // Sibling files share the GUID base name; for example, "<temp>\<id>.tab" gives
                // "<temp>\<id>.dat", ".id" and ".map". Each file, and then the .tab itself, is
                // deleted only if it exists.
                string fileDataPath = Path.GetDirectoryName(op.FinalizationParameters[0].ToString()) + "\\" + op.FinalizationParameters[1].ToString() + ".dat";
                string fileIDPath = Path.GetDirectoryName(op.FinalizationParameters[0].ToString()) + "\\" + op.FinalizationParameters[1].ToString() + ".id";
                string fileMAPPath = Path.GetDirectoryName(op.FinalizationParameters[0].ToString()) + "\\" + op.FinalizationParameters[1].ToString() + ".map";

                        if (File.Exists(fileDataPath))
                            File.Delete(fileDataPath);
                        if (File.Exists(fileIDPath))
                            File.Delete(fileIDPath);
                        if (File.Exists(fileMAPPath))
                            File.Delete(fileMAPPath);
                        if (File.Exists(op.FinalizationParameters[0].ToString()))
                            File.Delete(op.FinalizationParameters[0].ToString());
                };
                }
            }
            // This is null when GetRasterInterpolationOptions returned null.
            return op;
        }

        /// <summary>
        /// The Gridding operation
        /// </summary>
        protected override void RasterOperation(IRasterProgressTracker progressTracker = null, OperationUnit op = null)
        {
            try
            {
                if (op != null)
                {
                    // Invoked with a null target. An exception thrown inside the method arrives
                    // wrapped in a TargetInvocationException.
                    op.method.Invoke(null, op.parameters);
                }
            }
            finally
            {
                // Cleanup runs whether the interpolation succeeded or threw.
                if (op?.FinalizationAction != null)
                    op.FinalizationAction();
            }
        }

        /// <summary>
        /// Builds the interpolation options from the current selections.
        /// </summary>
        public RasterInterpolationOptions GetRasterInterpolationOptions()
        {
            var ApplyOperation = new RasterInterpolationOptions();
            // Auto cell size is used when the text is empty or equals the localized "Auto" in any
            // letter case.
            if (String.IsNullOrEmpty(_griddingCellSizeVm.CellSize?.EditableText) ||
                _griddingCellSizeVm.CellSize.EditableText.ToLower().Equals(Strings.ResourceManager.GetString("Auto").ToLower()))
            {
                ApplyOperation.Geometry.CellSize.Auto = true;
            }
            else
            {
                ApplyOperation.Geometry.CellSize.Auto = false;
                // The text is parsed with double.Parse, which throws on text it can't read. Square
                // cells follow, so "30" gives X = 30 and Y = 30.
                ApplyOperation.Geometry.CellSize.X = double.Parse(_griddingCellSizeVm.CellSize.EditableText);
                ApplyOperation.Geometry.CellSize.Y = double.Parse(_griddingCellSizeVm.CellSize.EditableText);
            }

            // Input files come from every group of the multi-file input.
            ApplyOperation.InputDetails = _multiInputFileUpload.GetAllInputFiles();

            ApplyOperation.OutputDetails.AutoDataType = true;
            // Falls back to the "MI_MRR" driver when the output selector has no driver.
            ApplyOperation.OutputDetails.DriverId = string.IsNullOrEmpty(this.RasterOutputSelector.DriverId) ? "MI_MRR" : this.RasterOutputSelector.DriverId;
            ApplyOperation.OutputDetails.FilePath = this.RasterOutputSelector.FileName;

            var outputCoordSys = "";
            // A coordinate system is set only when neither the category nor the subcategory is the
            // "None" entry. Otherwise CoordSysString keeps its default.
            if (ProjectionSettings.VectorProjectionSetting.ProjectionModes.SelectedValue != Resources.Strings.ResourceManager.GetString("ProjectionSettings_None")
                && string.Intern(ProjectionSettings.VectorProjectionSetting.SubProjectionModes.SelectedValue) != Resources.Strings.ResourceManager.GetString("ProjectionSettings_None"))
            {
                outputCoordSys = ProjectionManager.GetProjectionString(ProjectionSettings.VectorProjectionSetting.ProjectionModes.SelectedValue, string.Intern(ProjectionSettings.VectorProjectionSetting.SubProjectionModes.SelectedValue));
            }
            if (!string.IsNullOrEmpty(outputCoordSys))
                ApplyOperation.OutputDetails.CoordSysString = outputCoordSys;

            return ApplyOperation;
        }
    }
}
