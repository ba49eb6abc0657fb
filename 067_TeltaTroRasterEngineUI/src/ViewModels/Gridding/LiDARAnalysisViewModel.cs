using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.UI.Common;
using TeltaTro.RasterEngine.UI.Common.Commands;
using TeltaTro.RasterEngine.UI.Controls;
using TeltaTro.RasterEngine.UI.Models;
using TeltaTro.RasterEngine.UI.Models.Extensions;
using TeltaTro.RasterEngine.UI.Models.Raster;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.UI.ViewModels.CommonVM;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using System.IO;
using System.Xml.Serialization;
using TeltaTro.RasterEngine.UI.Helpers;
using System.Threading;
using Windows = System.Windows;
using System.Windows.Media;
using System.Configuration;
using TeltaTro.RasterEngine.UI.Preferences;

namespace TeltaTro.RasterEngine.UI.ViewModels.Gridding
{
    /// <summary>
    /// The Browsable attributes on the members decide which of them the property grid shows, and
    /// PropertyChanged notifications keep bound editors in step. CanApply, GetOperationunit and
    /// RasterOperation override BaseVm members and together form the run pipeline.
    /// </summary>
    public class LiDARAnalysisViewModel : BaseVm, IGriddingViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Built in CreateChildVms around _outputSelectorContraints, so the selector and this class
        /// hold the same constraints object.
        /// </summary>
        private ViewModels.CommonVM.OutputSelector _rasterOutputSelector = null;
        /// <summary>
        /// Shared with the output selector. SetOutputFileName and UpdateModelSettings change its
        /// SuggestedFileName and ExtFieldTypes after construction, and that is how the suggested
        /// output name follows the chosen input.
        /// </summary>
        private OutputSelectorConstraints _outputSelectorContraints = null;

        /// <summary>
        /// Created on the first read of ProcessCommand and reused after that.
        /// </summary>
        private RelayCommand _processCommand;
        /// <summary>
        /// Read by GetOperationunit and CanApply only while method 13 is selected.
        /// </summary>
        private LiDAR_Canopy_Parameters _lidarCanopyOptions;
        /// <summary>
        /// Set true here and again in the constructor. IsMultiFileInputGridding exposes it
        /// read-only.
        /// </summary>
        private bool _isMultiFileInputGridding = true;
        private List<string> _outputFileNames = new List<string>();

        /// <summary>
        /// The implicit values are OverRadius = 0 and OverCell = 1.
        /// </summary>
        public enum IntegrateOverOptions
        {
            [System.ComponentModel.Description("Lidar_OverRadius")]
            OverRadius,
            [System.ComponentModel.Description("Lidar_OverCell")]
             OverCell
        }

        /// <summary>
        /// The implicit values are 0, 1 and 2 in declaration order. GetOperationunit casts each
        /// member to byte to match the CanopyMethods selector value, so reordering the members
        /// changes which interpolation runs.
        /// </summary>
        public enum TreeCanopyMethods
        {
            [System.ComponentModel.Description("Lidar_CanopyCoverage")]
            CanopyCoverage,
            [System.ComponentModel.Description("Lidar_CanopyDensity")]
            CanopyDensity,
            [System.ComponentModel.Description("Lidar_CanopyHeight")]
            CanopyHeight
        }

        /// <summary>
        /// The declaration order sets the order of the surface selector list, and the constructor
        /// selects the first member, Ground, by default. Each member also needs a case in
        /// StandardSurfaceSettings_PropertyChanged, a "&lt;Name&gt;.png" image and a
        /// "&lt;Name&gt;_desc" string resource, because these are looked up by the member's name.
        /// </summary>
        public enum LAS_StandardSurfaceSettings
        {
            [System.ComponentModel.Description("Lidar_Ground")]
            Ground,
            [System.ComponentModel.Description("Lidar_Building")]
            Building,
            [System.ComponentModel.Description("Lidar_Road_Surface")]
            Roads,
            [System.ComponentModel.Description("Lidar_Water")]
            Water,
            [System.ComponentModel.Description("Vegetation")]
            Vegetation,
            [System.ComponentModel.Description("Lidar_Low_Vegetation")]
            LowVegetation,
            [System.ComponentModel.Description("Lidar_Medium_Vegetation")]
            MediumVegetation,
            [System.ComponentModel.Description("Lidar_High_Vegetation")]
            HighVegetation,
            [System.ComponentModel.Description("BuiltEnvironment")]
            BuiltEnvironment,
            [System.ComponentModel.Description("HardSurface")]
            HardSurface,
            [System.ComponentModel.Description("Lidar_Top_Surface")]
            TopSurface,
            [System.ComponentModel.Description("Lidar_Bottom_Surface")]
            BottomSurface,
            [System.ComponentModel.Description("NotGround")]
            NotGround,
            [System.ComponentModel.Description("NotVegetation")]
            NotVegetation
        }

        /// <summary>
        /// A standard surface setting shown in the surface selector.
        /// </summary>
        public class StandardSurfaceSetting : ISetting
        {
            public string SettingDescription { get; set; }

            public string SettingDisplayName { get; set; }

            public string DisplayImage { get; set; }

            /// <summary>
            /// StandardSurfaceSettings_PropertyChanged switches on this value to rewrite the LAS
            /// filter. The other properties only affect display.
            /// </summary>
            public LAS_StandardSurfaceSettings enumValue { get; set; }

            public bool ShowDescriptionAsTooltip { get; set; }
        }

        /// <summary>
        /// Order matters here. SelectedGridCreationMethod is set before Init because CreateChildVms
        /// reads LidarAnalysisMethods, and that lazy getter builds its item list from
        /// SelectedGridCreationMethod. Calling Init first would fill the list from the enum's
        /// default value.
        /// </summary>
        public LiDARAnalysisViewModel(GridCreationMethodTypes gridMethodType = GridCreationMethodTypes.TreeCanopyAnalysis, HelpTopic helpId = HelpTopic.LiDARAnalysisTreeCanopyAnalysisDetails)
        {
            this.HelpTopic = helpId;
            SelectedGridCreationMethod = gridMethodType;
            OperationName = Strings.WindowCaption_LidarAnalysis;
            Init();

            // The data model sees only mappable vector tables that have a file name.
            // GetOperationunit later checks its SelectedVectorTable to decide whether to schedule
            // temp-table cleanup.
            _dataModel = new RasterizeModel(MiUtility.Instance.TableList.Where(t =>
                t.IsVectorTable && t.IsMappable && !String.IsNullOrEmpty(t.TableFileName)));

            _isMultiFileInputGridding = true;

            // Looks for the entry whose key is the localized name of gridMethodType. When none
            // matches, FirstOrDefault returns a default pair, and the index looked up for that
            // pair is selected instead.
            LidarAnalysisMethods.SelectedIndex = LidarAnalysisMethods.ItemSource.IndexOf(_lidarAnalysisMethods.ItemSource.FirstOrDefault(x => x.Key == EnumHelper.LocalizedEnumValue(gridMethodType)));

            // Runs after Init because it reads ProjectionSettings, which CreateChildVms creates.
            InitProjection();

            // The lazy getter adds one entry per LAS_StandardSurfaceSettings member, so First()
            // picks Ground. The PropertyChanged handler is already attached in CreateChildVms, so
            // it can react to this first choice and fill the shared LAS filter.
            StandardSurfaceSettings.SelectedSetting = _standardSurfaceSettings.Settings.First();
            
            StandardSurfaceSettings.GridRowCount = 3;
            StandardSurfaceSettings.Caption = Strings.Gridding_StandardSurfaces;
            StandardSurfaceSettings.ShowDescriptionAsTooltip = true;
        }

        [Browsable(false)]
        public InterpolationContainerVM Parent { get; set; }

        /// <summary>
        /// Has no effect: any columns argument, including null, leaves the state unchanged.
        /// </summary>
        public void ResetGroupingItems(SelectorVM<string> columns)
        {
        }

        /// <summary>
        /// SelectedIndex is reassigned only when the method's localized name differs from the
        /// selected key. Asking for the method that is already selected therefore leaves the
        /// selector untouched.
        /// </summary>
        public void ResetMethodType(GridCreationMethodTypes method)
        {
            if (EnumHelper.LocalizedEnumValue(method) != _lidarAnalysisMethods.SelectedValue.Key)
                LidarAnalysisMethods.SelectedIndex = LidarAnalysisMethods.ItemSource.IndexOf(
                    _lidarAnalysisMethods.ItemSource.FirstOrDefault(x => x.Key == EnumHelper.LocalizedEnumValue(method)));
        }

        /// <summary>
        /// Selects the given method in the LiDAR analysis methods.
        /// </summary>
        public void Init(GridCreationMethodTypes heatMapMethod)
        {
            // Same lookup as in the constructor, but it writes through the field. It relies on the
            // LidarAnalysisMethods getter having already created _lidarAnalysisMethods.
            var method = _lidarAnalysisMethods.ItemSource.FirstOrDefault(x => x.Key == EnumHelper.LocalizedEnumValue(heatMapMethod));
            _lidarAnalysisMethods.SelectedIndex = _lidarAnalysisMethods.ItemSource.IndexOf(method);
        }

        /// <summary>
        /// When both projection lists are empty, fills them and puts the None entry at index 0 of
        /// each. In all cases it then makes sure some sub-projection is selected.
        /// </summary>
        private void InitProjection()
        {
            if (ProjectionSettings == null || ProjectionSettings.VectorProjectionSetting == null ||
                (ProjectionSettings.VectorProjectionSetting.ProjectionModes.ItemSource.Count < 1 && ProjectionSettings.VectorProjectionSetting.SubProjectionModes.ItemSource.Count < 1))
            {
                // The catalogue is loaded before ProjectionHeaders is read on the next line.
                RasterEngine.Models.ProjectionManager.LoadTeltaTroProjections();
                ProjectionSettings.VectorProjectionSetting.ProjectionModes.SetValue(RasterEngine.Models.ProjectionManager.ProjectionHeaders);
                // Inserting None at index 0 shifts every loaded projection down by one. The
                // IndexOf lookups in UpdateModelSettings therefore count this extra entry.
                ProjectionSettings.VectorProjectionSetting.ProjectionModes.ItemSource.Insert(0, Strings.ProjectionSettings_None);
                if (ProjectionSettings.VectorProjectionSetting.ProjectionModes.HasValue &&
                    ProjectionSettings.VectorProjectionSetting.ProjectionModes.SelectedValue != null)
                {
                    // Sub-categories are loaded only when a projection is already selected.
                    // Otherwise the sub list holds just the None entry inserted below.
                    ProjectionSettings.VectorProjectionSetting.SubProjectionModes.SetValue(RasterEngine.Models.ProjectionManager
                        .GetProjectionSubCategories(ProjectionSettings.VectorProjectionSetting.ProjectionModes
                            .SelectedValue));
                }

                ProjectionSettings.VectorProjectionSetting.SubProjectionModes.ItemSource.Insert(0,
                    Strings.ProjectionSettings_None);
            }

            // A negative index means nothing is selected. Index 0 picks the first sub-projection
            // entry, which is None whenever the filling branch above ran.
            if (ProjectionSettings.VectorProjectionSetting.SubProjectionModes.SelectedIndex < 0)
            {
                ProjectionSettings.VectorProjectionSetting.SubProjectionModes.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// Because all properties are set after initializing the GriddingVM, the settings from them can't be put into the model directly after initializing; the update should be executed after.
        /// </summary>
        public void UpdateModelSettings()
        {
            // Everything below depends on whether the first file group holds at least one file.
            // The null-conditional chain treats a missing group or file list as empty.
            if (MultiInputFileUpload.FileGroups?.FirstOrDefault()?.FilesInGroup?.Count > 0)
            {
                // The projection is taken from the input in two cases: the group is mappable and
                // the view still shows None, or the group's own projection setting was edited.
                if (((MultiInputFileUpload.FileGroups.First().GroupProperty) is GroupProperties prop && prop.IsMappable && Strings.ProjectionSettings_None == ProjectionSettings.VectorProjectionSetting.CoOrdinateSystemString) || MultiInputFileUpload.FileGroups.First().GroupProperty.ProjectionSetting.IsEdited)
                {
                    // Copies only when the two coordinate-system strings differ or the view still
                    // shows None. A projection that already matches stays as the user left it.
                    if (MultiInputFileUpload.FileGroups.First().GroupProperty.ProjectionSetting.CoOrdinateSystemString != ProjectionSettings.VectorProjectionSetting.CoOrdinateSystemString || Strings.ProjectionSettings_None == ProjectionSettings.VectorProjectionSetting.CoOrdinateSystemString)
                    {
                        var MultiInput = MultiInputFileUpload.FileGroups.First().GroupProperty.ProjectionSetting.CoOrdinateSystemString;
                        // When the group's setting string is None, the group's selected projection
                        // string is used instead.
                        if (Strings.ProjectionSettings_None == MultiInput && MultiInputFileUpload.FileGroups.First().GroupProperty is GroupProperties prop1)
                        {
                            MultiInput = prop1.SelectedProjectionString;
                        }

                        // The sub-category comes from the coordinate-system string, and the
                        // category comes from the sub-category. Both are then selected by IndexOf
                        // in the lists that InitProjection filled.
                        string subcat = RasterEngine.Models.ProjectionManager.GetProjectSubCategory(MultiInput);
                        var selectedproject = RasterEngine.Models.ProjectionManager.GetProjectCategory(subcat);
                        ProjectionSettings.VectorProjectionSetting.ProjectionModes.SelectedIndex =
                            ProjectionSettings.VectorProjectionSetting.ProjectionModes.ItemSource.IndexOf(selectedproject);
                        // First throws InvalidOperationException when no sub-projection entry
                        // contains subcat. Because it uses Contains, a sub-category whose text is
                        // part of another entry's text matches whichever of them comes first.
                        ProjectionSettings.VectorProjectionSetting.SubProjectionModes.SelectedIndex =
                            ProjectionSettings.VectorProjectionSetting.SubProjectionModes.ItemSource.IndexOf(
                                ProjectionSettings.VectorProjectionSetting.SubProjectionModes.ItemSource.First(x =>
                                    x.Contains(subcat)));
					}
				}

                // Re-checks the first group through a null-conditional chain. Without a group
                // property, nothing is taken from the group and the else branch clears the
                // selection.
                if (MultiInputFileUpload?.FileGroups?.FirstOrDefault()?.GroupProperty != null)
                {
                    // The raster and everything derived from it are rebuilt only when the first
                    // group's raster path differs from the selected raster's file name. Repeated
                    // calls with the same input therefore keep the user's cell size and field
                    // choices.
                    if (SelectedRaster?.FileName != MultiInputFileUpload?.FileGroups?.FirstOrDefault()?.SelectedRaster?.FilePath)
                    {
                        var selRast = new RasterViewModel(new Models.Raster.Raster(MultiInputFileUpload.FileGroups.FirstOrDefault().SelectedRaster.FilePath, true));
                        MultiInputFileUpload.SelectedRaster = selRast;
                        // SelectedRaster is set before ResetData and SetOutputFileName because
                        // both read SelectedRaster.FileName. ResetData clears the file upload only
                        // when that name is empty, and SetOutputFileName builds the suggested
                        // output name from it.
                        SelectedRaster = MultiInputFileUpload.SelectedRaster;
                        RecentInputFileUpload.EditableText = SelectedRaster.FileName;
                        ResetData();
                        Initialize();
                        // Called after ResetData has cleared the selected output fields, so the
                        // suggested name is based on the newly chosen raster.
                        SetOutputFileName();
                        InitProjection();
                    }

                    // The output-field choices come from the first group's properties. The group
                    // property is expected to supply a non-null selector here, because its
                    // ItemSource and SelectedItems are read directly on the next lines.
                    var selRasterFields = MultiInputFileUpload?.FileGroups?.FirstOrDefault()?.GroupProperty
                        ?.GriddingOutputFieldsSelectorVm;
                    GriddingSelectedFields.GriddingOutputFields.ItemSource =
                        selRasterFields.ItemSource;
                    GriddingSelectedFields.GriddingOutputFields.SelectedItems = selRasterFields.SelectedItems;
                }
                else
                {
                    // Files are present but there is no group property, so the raster and the
                    // suggested output name are cleared.
                    SelectedRaster = null;
                    _outputSelectorContraints.SuggestedFileName = null;
                }
            }
            else
            {
                // With no input files, the selection and suggested name are cleared and both
                // cell-size boxes return to the default text. That text is "1", the current
                // culture's decimal separator, then "0": "1.0" under en-US or "1,0" under de-DE.
                // double.Parse in GetRasterInterpolationOptions uses the same thread culture, so
                // the default reads back as 1.
                SelectedRaster = null;
                _outputSelectorContraints.SuggestedFileName = null;
                LiDARElevationOptions.GriddingCellSize.CellSize.SelectedIndex = -1;
                LiDARElevationOptions.GriddingCellSize.CellSize.EditableText =
                    "1" + Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator + "0";

                GriddingCellSize.CellSize.SelectedIndex = -1;
                GriddingCellSize.CellSize.EditableText =
                "1" + Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator + "0";

            }
        }

        /// <summary>
        /// Only raises a GriddingGroupSelection change notification, so listeners bound to that
        /// name refresh.
        /// </summary>
        private void Initialize()
        {
            NotifyPropertyChanged("GriddingGroupSelection");
        }

        /// <summary>
        /// Resets the field caption, both cell-size boxes (to the culture-formatted 1.0 default)
        /// and the selected output fields. The file upload is cleared only when no raster is
        /// selected, so UpdateModelSettings can call this right after choosing a new raster without
        /// losing the input files.
        /// </summary>
        public void ResetData()
        {
            GriddingSelectedFields.GriddingOutputFields.Caption = Strings.Gridding_SelectField_DefaultCaption;
            LiDARElevationOptions.GriddingCellSize.CellSize.SelectedIndex = -1;
            LiDARElevationOptions.GriddingCellSize.CellSize.EditableText = "1" + Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator + "0";

            GriddingCellSize.CellSize.SelectedIndex = -1;
            GriddingCellSize.CellSize.EditableText = "1" + Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator + "0";
            // With the output fields cleared, SetOutputFileName adds no field suffix until fields
            // are chosen again.
            GriddingSelectedFields.GriddingOutputFields.RemoveAll();

            if(string.IsNullOrEmpty(SelectedRaster?.FileName))
            {
                MultiInputFileUpload.ResetData();
            }
        }

        /// <summary>
        /// Builds the suggested output path from four parts: the input path without its extension,
        /// an underscore, the selected field names joined by underscores, and the extension of the
        /// first write driver for continuous rasters.
        /// </summary>
        private void SetOutputFileName()
        {
            // Set first as a fallback. If no fields are selected, or several are selected and the
            // output driver lacks multi-band support, the suggestion stays the unchanged input
            // file name.
            _outputSelectorContraints.SuggestedFileName = SelectedRaster.FileName;

            // Limits the output selector to continuous field types, matching the continuous driver
            // chosen below.
            _outputSelectorContraints.ExtFieldTypes = new[] { ExtendedFieldType.Continuous };
            string filter;
            // Enum.Parse with ignoreCase true yields RasterFieldType.Continuous. First() throws if
            // no write driver comes back, and the out filter string is not used further here.
            var ext = RasterFileDriverUtil.GetAllWriteFormatsDrivers((RasterFieldType)
                Enum.Parse(typeof(RasterFieldType), "Continuous", true), out filter).First().Capabilities.Extension;
            if (!string.IsNullOrEmpty(SelectedRaster.FileName) && GriddingSelectedFields.GriddingOutputFields.SelectedItems.Count > 0)
            {
                // Example: input "D:\lidar\tile.las" with one selected field "Z" gives
                // "D:\lidar\tile_Z" followed by ext. Aggregate over a single item returns that
                // item unchanged.
                if (GriddingSelectedFields.GriddingOutputFields.SelectedItems.Count == 1)
                {
                    _outputSelectorContraints.OperationName = string.Empty;
                    _outputSelectorContraints.SuggestedFileName =
                        SelectedRaster.FileName.Substring(0, SelectedRaster.FileName.Length - Path.GetExtension(SelectedRaster.FileName).Length) +
                        "_" + GriddingSelectedFields.GriddingOutputFields.SelectedItems.Aggregate((x, y) => x + "_" + y) + ext;
                }
                else
                {
                    // Several fields go into one file only when the driver chosen in the output
                    // selector supports multiple bands. Fields "Z" and "I" then give "tile_Z_I"
                    // plus ext.
                    if (IO.RasterDriverUtil.GetDriverCapabilities(RasterOutputSelector.DriverId).SupportsMultipleBand)
                    {
                        _outputSelectorContraints.OperationName = string.Empty;
                        _outputSelectorContraints.SuggestedFileName =
                            SelectedRaster.FileName.Substring(0, SelectedRaster.FileName.Length - Path.GetExtension(SelectedRaster.FileName).Length) +
                            "_" + GriddingSelectedFields.GriddingOutputFields.SelectedItems.Aggregate((x, y) => x + "_" + y) + ext;
                    }
                }
            }
        }
        #region MultiFileInputOption

        /// <summary>
        /// Adds the temporary table created from the current selection to the polygon files
        /// </summary>
        public void SetPolygonFile(BrowseableDropDownVm VectorFiles)
        {
            // Writes the current map selection to a temporary table in the preferred temp
            // directory, or in the system temp path when no preference is set. It then adds that
            // table to the given dropdown or selects it there.
            MiSelectionUtility su = new MiSelectionUtility();
            string filepath = RasterConfig.GetUserPreferences().Common.TempDirectory;
            if (string.IsNullOrWhiteSpace(filepath))
            {
                filepath = System.IO.Path.GetTempPath();
            }
            else
            {
                // The preference directory gets a trailing backslash before it is passed on.
                // Path.GetTempPath already returns a path ending in a separator.
                filepath = filepath + @"\";
            }

            // A null or empty result means no table was created, and the else branch below handles
            // that case.
            var polyfile = su.CreateTempTableFromSelection(0, -1, filepath);

            if (!string.IsNullOrEmpty(polyfile))
            {
                var val = new KeyValuePair<string, string>(polyfile, Path.GetFileNameWithoutExtension(polyfile));

                // Entries are keyed by full path and display the file name without extension, so a
                // path already in the list is not added again.
                if (!VectorFiles.ItemSource.Any(v => v.Key == polyfile))
                {
                    VectorFiles.ItemSource.Add(val);
                }
                else
                {
                    // An existing path is selected only when nothing is selected or the selected
                    // entry has an empty display value. Any other existing choice is kept.
                    if (string.IsNullOrEmpty(VectorFiles.SelectedValue.Value) || VectorFiles.SelectedIndex == -1)
                    {
                        VectorFiles.SelectedValue = val;
                        var ind = VectorFiles.ItemSource.IndexOf(val);

                        VectorFiles.SelectedIndex = ind;
                    }
                    return;
                }
            }
            else
            {
                // When no table was created, every entry whose display name contains "Selection"
                // is removed. ToArray takes a snapshot first, so ItemSource is not changed while
                // it is being enumerated.
                var partName = "Selection";
                foreach (var s in VectorFiles.ItemSource.Where(v => v.Value.Contains(partName)).ToArray())
                {
                    VectorFiles.ItemSource.Remove(s);
                }
            }
        }
        #endregion

        #region UIprops

        private MultiFileGriddingInputVm _multiInputFileUpload;
        /// <summary>
        /// One LAS filter instance is shared by two methods: the surface handler rewrites its
        /// fields, and GetRasterInterpolationOptions attaches it to every options object it builds.
        /// A later surface change therefore also alters options objects built earlier.
        /// </summary>
        private RasterInterpolationLASFilter _lasFilterForSurfaceSettings;

        /// <summary>
        /// View-model of select multiple files for input
        /// </summary>
        [Browsable(true)]
        [LocalizedCategory("Category_Input")]
        [LocalizedDescription("Common_InputFile_Description")]
        [LocalizedDisplayName("Common_InputFile")]
        [TypeConverter(typeof(MultiFileGriddingInputConverter))]
        [PropertyId("ID_Gridding_MultiFileInput")]
        public MultiFileGriddingInputVm MultiInputFileUpload
        {
            get { return _multiInputFileUpload; }
            set
            {
                _multiInputFileUpload = value;
                NotifyPropertyChanged(nameof(MultiInputFileUpload));
            }
        }
        /// <summary>
        /// specify if it's multi-file griding execution
        /// </summary>
        [Browsable(false)]
        public bool IsMultiFileInputGridding
        {
            get { return _isMultiFileInputGridding; }
        }

        /// <summary>
        /// the seleted table detail
        /// </summary>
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


        #endregion

        #region LiDAR Analysis Methods

        private KeyValueSelectorVm<string, short> _stampingType;
        private KeyValueSelectorVm<string, short> _iterationCount;

        private GridCreationGeometryMoreOptionsVM _projectionSettings;

        /// <summary>
        /// Public field filled in the constructor. GetOperationunit reads its SelectedVectorTable.
        /// </summary>
        public Models.RasterizeModel _dataModel;
        private GriddingCellSizeSelectVM _griddingCellSizeVm;
        private GriddingRasterBoundVm _clipDataBound;
        private bool _clipDataOption;
        /// <summary>
        /// Keys are localized method names and values are GridCreationMethodTypes values stored as
        /// bytes. That is why SelectedValue.Value is compared with 12, 13 and 4 and cast back to
        /// the enum.
        /// </summary>
        private KeyValueSelectorVm<string, byte> _lidarAnalysisMethods;
        private SelectedFields _gGriddingSelectedFields;
        /// <summary>
        /// Created on first read by the StandardSurfaceSettings getter. Access it through that
        /// property rather than the field.
        /// </summary>
        private CommonVM.SelectorWithIcon<StandardSurfaceSetting> _standardSurfaceSettings;

        private TeltaTro.Types.AddInBase.MiProAddInBase _addIn;
        private SelectorFileUploadVM _recentInputFileUpload;
        private LiDARElevationMethodOptionsVM _lidarElevationOptions;
        private OperationMetaData _operationMetaData;
        private GridCreationMethodTypes _selectedGridCreationMethod;

        /// <summary>
        /// LiDAR Analysis Methods to select
        /// </summary>

        [Browsable(true)]
        [LocalizedCategory("Category_Gridding_Methods")]
        [LocalizedDescription("Gridding_Methods_Description")]
        [LocalizedDisplayName("Gridding_Methods")]
        [PropertyId("ID_Gridding_HeatmapMethods")]
        public KeyValueSelectorVm<string, byte> LidarAnalysisMethods
        {
            get
            {
                // The list is built once, from the method group of SelectedGridCreationMethod at
                // first access. Later changes to that property raise a notification but keep this
                // list.
                if (_lidarAnalysisMethods == null)
                {
                    _lidarAnalysisMethods = new KeyValueSelectorVm<string, byte>();
                    // Convert.ToByte throws OverflowException for an enum value above 255.
                    GriddingOptionFilterHelper.GetGriddingGroupMethodTypes(SelectedGridCreationMethod).ToList().ForEach(e => _lidarAnalysisMethods.AddValue(new KeyValuePair<string, byte>(EnumHelper.LocalizedEnumValue(e), System.Convert.ToByte(e))));
                }
                return _lidarAnalysisMethods;
            }
        }
        /// <summary>
        /// Gets or sets the add-in.
        /// </summary>
        [Browsable(false)]
        public TeltaTro.Types.AddInBase.MiProAddInBase AddIn
        {
            get { return _addIn; }
            set { _addIn = value; }
        }


        [Browsable(false)]
        public bool IsDataConditioningVisible
        {
            // Always returns false, and the setter discards any value.
            get => false;
            set
            {
            }
        }    

        [Browsable(false)]
        public bool AllowDataConditioning
        {
            // True only when the selected method's value is 4. The setter discards any value.
            get => _lidarAnalysisMethods.SelectedValue.Value == 4;
            set
            {
            }
        }  

        [Browsable(false)]
        public SelectorFileUploadVM RecentInputFileUpload
        {
            // Created on first read. While a raster is selected, every read also overwrites the
            // editable text with the raster's file name. CanApply reads the field rather than this
            // property, so until this property has been read once CanApply sees null and refuses
            // to run.
            get
            {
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

        [Browsable(false)]
        public GridCreationMethodTypes SelectedGridCreationMethod
        {
            get => _selectedGridCreationMethod;
            set 
            {
                _selectedGridCreationMethod = value;
                // Notifies LidarAnalysisMethods so bindings on it refresh. The selector's cached
                // item list is not rebuilt.
                NotifyPropertyChanged(nameof(LidarAnalysisMethods));
            }
        }

        /// <summary>
        /// The columns to execute the grid analysis on
        /// </summary>
        [LocalizedCategory("Category_Input")]
        [Browsable(false)]
        [LocalizedDescription("Gridding_SelectFields_Description")]
        [LocalizedDisplayName("Gridding_SelectFields")]
        [PropertyId("ID_Gridding_Columns")]
        public SelectedFields GriddingSelectedFields
        {
            get
            {
                return _gGriddingSelectedFields;
            }
            set
            {
                _gGriddingSelectedFields = value;
            }
        }

        [Browsable(true)]
        [LocalizedCategory("Category_Gridding_MethodOptions")]
        [LocalizedDescription("Gridding_StandardSurfaces_Desc")]
        [LocalizedDisplayName("Gridding_StandardSurfaces")]
        [CustomTypeEditor(null, ItemDisplayPanelType.SettingsSelectorListBox)]
        public CommonVM.SelectorWithIcon<StandardSurfaceSetting> StandardSurfaceSettings
        {
            // Built on first read, with one setting per LAS_StandardSurfaceSettings member in
            // declaration order.
            get
            {
                if (_standardSurfaceSettings == null)
                {
                    _standardSurfaceSettings = new SelectorWithIcon<StandardSurfaceSetting>();
                    // Each member's name gives its image path and description key: Ground becomes
                    // "../Resource/Ground.png" and "Ground_desc". ResourceManager.GetString
                    // returns null when the key does not exist, which leaves that description
                    // null.
                    var settings = Enum.GetValues(typeof(LAS_StandardSurfaceSettings)).Cast<Enum>()
                        .Select(e => new StandardSurfaceSetting
                        { SettingDisplayName = EnumHelper.LocalizedEnumValue((LAS_StandardSurfaceSettings)e), DisplayImage = @"../Resource/" + e.ToString() + ".png", SettingDescription = Resources.Strings.ResourceManager.GetString(e.ToString() + "_desc"), enumValue=(LAS_StandardSurfaceSettings)e, ShowDescriptionAsTooltip = true });
                    _standardSurfaceSettings.Settings.AddRange(settings);
                }
                return _standardSurfaceSettings;
            }
        }
        /// <summary>
        /// The raster to output to
        /// </summary>
        /// 
        [LocalizedCategory("Category_Output")]
        [Browsable(true)]
        [LocalizedDescription("Common_OutputFile_Description")]
        [LocalizedDisplayName("Common_OutputFile")]
       [CustomTypeEditor(null, ItemDisplayPanelType.Output)]
        public ViewModels.CommonVM.OutputSelector RasterOutputSelector
        {
            get
            {
                return _rasterOutputSelector;
            }
            set
            {
                _rasterOutputSelector = value;
                NotifyPropertyChanged(nameof(RasterOutputSelector));
            }
        }

        /// <summary>
        /// Setting the parameters for chosen method - Elevation/Gridding
        /// </summary>
        [LocalizedCategory("Category_Gridding_MethodOptions")]
        [LocalizedDescription("Toggle_MoreOptions_Description")]
        [LocalizedDisplayName("Toggle_MoreOptions")]
        [Browsable(true)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [CustomTypeEditor(null, ItemDisplayPanelType.MoreSettings)]
        [PropertyId("LiDARElevationOptions")]
        public LiDARElevationMethodOptionsVM LiDARElevationOptions
        {
            get { return _lidarElevationOptions; }
            set
            {
                _lidarElevationOptions = value;
                NotifyPropertyChanged(nameof(LiDARElevationOptions));
            }
        }

        /// <summary>
        /// Setting the parameters for chosen method - Lidar Analysis
        /// </summary>
        [LocalizedCategory("Category_Gridding_MethodOptions")]
        [Browsable(true)]
        [LocalizedDescription("No_Display")]
        [LocalizedDisplayName("No_Display")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [CustomTypeEditor(null, ItemDisplayPanelType.SettingsSelectorListBox)]
        [PropertyId("LiDARCanopyOptions")]
        public LiDAR_Canopy_Parameters LiDARCanopyOptions
        {
            get { return _lidarCanopyOptions; }
            set
            {
                _lidarCanopyOptions = value;
                NotifyPropertyChanged(nameof(LiDARCanopyOptions));
            }
        }
        /// <summary>
        /// Gets or sets the gridding cell size.
        /// </summary>
        [Browsable(true)]
        [LocalizedCategory("Category_Gridding_GridGeometry")]
        [LocalizedDescription("Gridding_CellSize_Description")]
        [LocalizedDisplayName("Gridding_CellSize")]
        public GriddingCellSizeSelectVM GriddingCellSize
        {
            get { return _griddingCellSizeVm; }
            set
            {
                _griddingCellSizeVm = value;
                NotifyPropertyChanged("GriddingCellSize");
            }
        }
        /// <summary>
        /// Gets or sets ClipDataOption
        /// </summary>
        [Browsable(true)]
        [LocalizedCategory("Category_Gridding_GridGeometry")]
        [LocalizedDescription("Gridding_ClipDataOption_Description")]
        [LocalizedDisplayName("Gridding_ClipDataOption")]
        [PropertyId("ID_ClipDataOption")]
        public bool ClipDataOption
        {
            get
            {
                return _clipDataOption;
            }
            set
            {
                _clipDataOption = value;
                NotifyPropertyChanged(nameof(ClipDataOption));
            }
        }
        /// <summary>
        /// Gets or sets ClipDataBound
        /// </summary>
        [Browsable(true)]
        [LocalizedCategory("Category_Gridding_GridGeometry")]
        [LocalizedDescription("Gridding_ClipDataBound_Description")]
        [LocalizedDisplayName("Gridding_ClipDataBound")]
        [CustomTypeEditor(null, ItemDisplayPanelType.GriddingRasterBound)]
        [PropertyId("ID_ClipDataBound")]
        public GriddingRasterBoundVm ClipDataBound
        {
            get
            {
                return _clipDataBound;
            }
            set
            {
                _clipDataBound = value;
                NotifyPropertyChanged(nameof(ClipDataBound));
            }
        }

        [Browsable(false)]
        public GridCreationGeometryMoreOptionsVM ProjectionSettings
        {
            get
            {
                return _projectionSettings;
            }
            set
            {
                _projectionSettings = value;
                NotifyPropertyChanged("ProjectionSettings");
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// LiDARAnalysis Vm operation metadata
        /// </summary>
        [Browsable(false)]
        protected override OperationMetaData DisplayOperationOutput
        {
            get => _operationMetaData;
            set => _operationMetaData = value;
        }

        /// <summary>
        /// Specifies whether selecting columns is mandatory
        /// </summary>
        [Browsable(false)]
        public bool IsColumnsMandatory
        {
            // True only for ElevationModel.
            get => SelectedGridCreationMethod == GridCreationMethodTypes.ElevationModel;
        }

        #endregion
        #region Commands

        /// <summary>
        /// Process the Gridding
        /// </summary>
        [Browsable(false)]
        public ICommand ProcessCommand
        {
            get
            {
                // The command is created once. Its can-execute check delegates to CanApply, so the
                // command is enabled only when that check passes.
                return _processCommand ?? (_processCommand = new RelayCommand(param =>
                {
                    // Records the input and output names for displaying the result. The output
                    // opens in a window for method 12 regardless of the output settings; for other
                    // methods it opens only when DisplayOutput is set.
                    _operationMetaData = new OperationMetaData { OperationInputFileName = SelectedRaster.FileName, OperationOutputFileName = RasterOutputSelector.FileName, DisplayFileInWindow = (_lidarAnalysisMethods.SelectedValue.Value == 12) || RasterOutputSelector.OutputSettings.DisplayOutput };
                    PerformGridding();
                }, param =>
                {
                    return CanApply();
                }));
            }
        }

        #endregion
        private void PerformGridding()
        {
            // Builds a full options object only to check that every input file exists. If any file
            // is absent nothing runs, and no message is raised here. Enumerable.All returns true
            // on an empty list, but CanApply already requires at least one file.
            if ((GetRasterInterpolationOptions().InputDetails.All(item => File.Exists(item.FilePath))))
            {
                ApplyOperation("");
            }
        }
        #region private methods

        private void CreateChildVms()
        {
            // Creates every child view-model in one place. The surface handler later changes this
            // filter object in place rather than replacing it.
            _lasFilterForSurfaceSettings = new RasterInterpolationLASFilter();
            // Input is limited to LAS and LAZ files.
            _multiInputFileUpload = new MultiFileGriddingInputVm(this, new List<FileTypeToExtensionEnum> { FileTypeToExtensionEnum.LAS, FileTypeToExtensionEnum.LAZ }, false, false);
            _gGriddingSelectedFields = new SelectedFields();

            _stampingType = new KeyValueSelectorVm<string, short>();
            var rows = Enum.GetValues(typeof(RasterInterpolationStampStampingMethod)).Cast<Enum>().Select(
                                                                e => new KeyValuePair<string, short>(Strings.ResourceManager.GetString((e.ToString())), Convert.ToInt16(e)));
            // Display names come from string resources keyed by each
            // RasterInterpolationStampStampingMethod member name, and the values are the members
            // converted to short.
            _stampingType.SetValue(rows);
            _stampingType.SelectedIndex = 5;
            _iterationCount = new KeyValueSelectorVm<string, short>();

            // ProjectionSettings must exist before the constructor calls InitProjection.
            _projectionSettings = new GridCreationGeometryMoreOptionsVM(this);

            _lidarCanopyOptions = new LiDAR_Canopy_Parameters();

            _lidarElevationOptions = new LiDARElevationMethodOptionsVM(this);
            _clipDataBound = new GriddingRasterBoundVm();
            // Default CellSize of the output raster
            _griddingCellSizeVm = new GriddingCellSizeSelectVM(this);
            _griddingCellSizeVm.CellSize.SelectedIndex = -1;
            // Same culture-formatted default as ResetData, so the text reads back as 1 under the
            // thread's current culture.
            _griddingCellSizeVm.CellSize.EditableText = "1" + Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator + "0";

            //Output selector initialization
            _outputSelectorContraints = new OutputSelectorConstraints()
            {
                OperationName = OperationName,
                SupportedExts =  new []{ FileExtensions.mrr }
            };

            // The constraints are created just above because the selector takes them in its
            // constructor. The display-output option starts hidden, and
            // LidarAnalysisMethods_PropertyChanged shows it for method 13.
            _rasterOutputSelector = new ViewModels.CommonVM.OutputSelector(null, _outputSelectorContraints, null);
            _rasterOutputSelector.HideDisplayOutput = true;


            // Reading StandardSurfaceSettings here also creates it. Subscribing before the
            // constructor sets the first surface lets that first choice reach the handler.
            StandardSurfaceSettings.PropertyChanged += StandardSurfaceSettings_PropertyChanged;
            // Reading LidarAnalysisMethods here builds its list from SelectedGridCreationMethod,
            // which the constructor set before calling Init.
            LidarAnalysisMethods.PropertyChanged += LidarAnalysisMethods_PropertyChanged;

        }

        /// <summary>
        /// Runs for any property change on the selector and re-reads SelectedValue each time, so
        /// repeated events produce the same state.
        /// </summary>
        private void LidarAnalysisMethods_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The display-output option is visible only while method 13 is selected.
            _rasterOutputSelector.HideDisplayOutput = !(LidarAnalysisMethods.SelectedValue.Value == 13);
            // Writes the field directly, so the method type follows the dropdown without going
            // through the setter's LidarAnalysisMethods notification.
            _selectedGridCreationMethod = (GridCreationMethodTypes)LidarAnalysisMethods.SelectedValue.Value;
        }

        /// <summary>
        /// Translates the chosen standard surface into the shared LAS filter. Each case sets a rule
        /// and a return filter that keeps first or last returns, and most cases also set a list of
        /// class numbers.
        /// </summary>
        private void StandardSurfaceSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // All fourteen LAS_StandardSurfaceSettings members have a case. The default branch is
            // reached only for a value outside the named members, and it sets the rule to
            // NotInUse.
            switch(StandardSurfaceSettings.SelectedSetting.enumValue)
            {
                case LAS_StandardSurfaceSettings.Ground:
                    // Include cases pair a class list with a return filter. Ground uses class 2
                    // with last returns only.
                    _lasFilterForSurfaceSettings.rule = LASFilterRule.Include;
                    _lasFilterForSurfaceSettings.classNumbers = new byte[] { 2 };
                    _lasFilterForSurfaceSettings.returnFilter = new RasterInterpolationLASReturnFilter(LASFilterReturnRule.LastOnly);
                    break;
                case LAS_StandardSurfaceSettings.Building:
                    _lasFilterForSurfaceSettings.rule = LASFilterRule.Include;
                    _lasFilterForSurfaceSettings.classNumbers = new byte[] { 6 };
                    _lasFilterForSurfaceSettings.returnFilter = new RasterInterpolationLASReturnFilter(LASFilterReturnRule.FirstOnly);
                    break;
                case LAS_StandardSurfaceSettings.Roads:
                    _lasFilterForSurfaceSettings.rule = LASFilterRule.Include;
                    _lasFilterForSurfaceSettings.classNumbers = new byte[] { 11,17 };
                    _lasFilterForSurfaceSettings.returnFilter = new RasterInterpolationLASReturnFilter(LASFilterReturnRule.LastOnly);
                    break;
                case LAS_StandardSurfaceSettings.Water:
                    _lasFilterForSurfaceSettings.rule = LASFilterRule.Include;
                    _lasFilterForSurfaceSettings.classNumbers = new byte[] { 9 };
                    _lasFilterForSurfaceSettings.returnFilter = new RasterInterpolationLASReturnFilter(LASFilterReturnRule.FirstOnly);
                    break;
                case LAS_StandardSurfaceSettings.Vegetation:
                    _lasFilterForSurfaceSettings.rule = LASFilterRule.Include;
                    _lasFilterForSurfaceSettings.classNumbers = new byte[] { 3,4,5 };
                    _lasFilterForSurfaceSettings.returnFilter = new RasterInterpolationLASReturnFilter(LASFilterReturnRule.FirstOnly);
                    break;
                case LAS_StandardSurfaceSettings.LowVegetation:
                    _lasFilterForSurfaceSettings.rule = LASFilterRule.Include;
                    _lasFilterForSurfaceSettings.classNumbers = new byte[] { 3 };
                    _lasFilterForSurfaceSettings.returnFilter = new RasterInterpolationLASReturnFilter(LASFilterReturnRule.FirstOnly);
                    break;
                case LAS_StandardSurfaceSettings.MediumVegetation:
                    _lasFilterForSurfaceSettings.rule = LASFilterRule.Include;
                    _lasFilterForSurfaceSettings.classNumbers = new byte[] { 4 };
                    _lasFilterForSurfaceSettings.returnFilter = new RasterInterpolationLASReturnFilter(LASFilterReturnRule.FirstOnly);
                    break;
                case LAS_StandardSurfaceSettings.HighVegetation:
                    _lasFilterForSurfaceSettings.rule = LASFilterRule.Include;
                    _lasFilterForSurfaceSettings.classNumbers = new byte[] { 5 };
                    _lasFilterForSurfaceSettings.returnFilter = new RasterInterpolationLASReturnFilter(LASFilterReturnRule.FirstOnly);
                    break;
                case LAS_StandardSurfaceSettings.BuiltEnvironment:
                    _lasFilterForSurfaceSettings.rule = LASFilterRule.Include;
                    _lasFilterForSurfaceSettings.classNumbers = new byte[] { 6 , 13, 14, 15, 16, 17 };
                    _lasFilterForSurfaceSettings.returnFilter = new RasterInterpolationLASReturnFilter(LASFilterReturnRule.FirstOnly);
                    break;
                case LAS_StandardSurfaceSettings.HardSurface:
                    _lasFilterForSurfaceSettings.rule = LASFilterRule.Include;
                    _lasFilterForSurfaceSettings.classNumbers = new byte[] { 2, 10 ,11, 17 };
                    _lasFilterForSurfaceSettings.returnFilter = new RasterInterpolationLASReturnFilter(LASFilterReturnRule.FirstOnly);
                    break;
                // Uses the TopSurface rule with first returns and assigns no class numbers.
                case LAS_StandardSurfaceSettings.TopSurface:
                    _lasFilterForSurfaceSettings.rule = LASFilterRule.TopSurface;
                    _lasFilterForSurfaceSettings.returnFilter = new RasterInterpolationLASReturnFilter(LASFilterReturnRule.FirstOnly);
                    break;
                case LAS_StandardSurfaceSettings.BottomSurface:
                    _lasFilterForSurfaceSettings.rule = LASFilterRule.TopSurface;
                    _lasFilterForSurfaceSettings.returnFilter = new RasterInterpolationLASReturnFilter(LASFilterReturnRule.LastOnly);
                    break;
                case LAS_StandardSurfaceSettings.NotGround:
                    _lasFilterForSurfaceSettings.rule = LASFilterRule.Exclude;
                    _lasFilterForSurfaceSettings.classNumbers = new byte[] { 2 };
                    _lasFilterForSurfaceSettings.returnFilter = new RasterInterpolationLASReturnFilter(LASFilterReturnRule.FirstOnly);
                    break;
                case LAS_StandardSurfaceSettings.NotVegetation:
                    _lasFilterForSurfaceSettings.rule = LASFilterRule.Exclude;
                    _lasFilterForSurfaceSettings.classNumbers = new byte[] { 3, 4, 5 };
                    _lasFilterForSurfaceSettings.returnFilter = new RasterInterpolationLASReturnFilter(LASFilterReturnRule.LastOnly);
                    break;
                default:
                    _lasFilterForSurfaceSettings.rule = LASFilterRule.NotInUse;
                    break;

            }

        }

        /// <summary>
        /// Only creates the child view-models. The constructor calls it before any code that reads
        /// them.
        /// </summary>
        private void Init()
        {
            CreateChildVms();
        }

        /// <summary>
        /// Convert value to target unit type based on the unit preferences.
        /// </summary>
        /// <param name="value"></param>
        /// <returns>converted value</returns>
        private double ConvertBasedOnParameterUnit(decimal value)
        {
            // The preference pair's first item says whether rounding is on, and its second item
            // gives the number of decimals.
            var decimalLmit = PreferenceProvider.GetDecimalPrecisionPreference();
            if (decimalLmit.Item1)
            {
                // Example: 2.34567 with rounding on and 2 decimals returns 2.35. With rounding
                // off, 2.34567 is converted as it is.
                value = decimal.Round(value, decimalLmit.Item2);
            }
            return Convert.ToDouble(value);
        }

        /// <summary>
        /// Gets the operations from GetRasterInterpolationOptions for each methods.
        /// </summary>
        /// <param name="progressTracker"></param>
        /// <returns>The operation of corresponding raster interpolation method </returns>
        protected override OperationUnit GetOperationunit(IRasterProgressTracker progressTracker)
        {
            // Chooses and fills the interpolation call for the selected method. The returned unit
            // carries the static method, its argument array and an optional cleanup action, which
            // RasterOperation runs.
            OperationUnit op = null;
            var rasterInterpolationOptions = GetRasterInterpolationOptions();
            // Null options mean no operation. The method returns null, and RasterOperation then
            // invokes nothing.
            if (rasterInterpolationOptions == null)
                return null;

            //raster finalization options
            var finalizationOptions = new RasterFinalizationOptions()
            {
                BuildOverviews = BuildOverviewOption.None,
                ComputeStatistics = ComputeStatisticsOption.Compute,
                StatisticsMode = RasterStatisticsMode.Continuous,
            };
            // These two assignments replace the initializer values. The finalization therefore
            // builds overviews, computes statistics and uses the approximate statistics mode.
            finalizationOptions.BuildOverviews = BuildOverviewOption.Build;
            finalizationOptions.StatisticsMode = RasterStatisticsMode.Approximate;

            //raster creation options
            var creationOptions = RasterOutputSelector.OutputSettings.GetRasterCreationInfo();

            // The same apiOptions object is passed to whichever interpolation is chosen below.
            var apiOptions = new RasterApiOptions() { FinalizationOptions = finalizationOptions, CreationOptions = creationOptions };

            // The value is the selected GridCreationMethodTypes as a byte. Only 12 and 13 have
            // cases here.
            switch (_lidarAnalysisMethods.SelectedValue.Value)
            {
                case 12:  //LidarElevation
                    var inputData = new RasterInterpolationTriangulation();
                    inputData.Triangulation.LongTriangle = LiDARElevationOptions.MaxSideLength;
                    inputData.Triangulation.PatchMultiplier = 3; //is set to default

                    // Clipping values: 1 clips by Near, 2 by Near and Far, and 3 keeps data within
                    // the selected polygon file. Any other value disables clipping.
                    if (LiDARElevationOptions.Clipping.SelectedValue.Value == 2)
                    {
                        inputData.Clip.Method = RasterInterpolationClipMethod.NearFar;
                        inputData.Clip.Near = LiDARElevationOptions.Near;
                        inputData.Clip.Far = LiDARElevationOptions.Far;
                    }
                    else if (LiDARElevationOptions.Clipping.SelectedValue.Value == 1)
                    {
                        inputData.Clip.Method = RasterInterpolationClipMethod.Near;
                        inputData.Clip.Near = LiDARElevationOptions.Near;
                    }
                    else if (LiDARElevationOptions.Clipping.SelectedValue.Value == 3)
                    {
                        inputData.Clip.Method = RasterInterpolationClipMethod.Polygon;
                        inputData.Clip.KeepWithinPolygon = true;
                        inputData.Clip.PolygonFile = LiDARElevationOptions.PolygonTypesVm.SelectedValue.Key;
                    }
                    else
                    {
                        inputData.Clip.Method = RasterInterpolationClipMethod.None;
                    }

                    inputData.ParameterType.UnitsType = RasterInterpolationParameterUnitsType.UnitCode;
                    inputData.ParameterType.UnitCode = TeltaTroUnitCode.Centimeters;
                    inputData.Smoothing.Type = RasterInterpolationSmoothingType.None;
                    inputData.Smoothing.Level = 1;

                    // These two lines overwrite the Centimeter unit code set a few lines above, so
                    // TeltaTroUnitCode.Ok is the value that takes effect.
                    inputData.ParameterType.UnitsType = RasterInterpolationParameterUnitsType.UnitCode;
                    inputData.ParameterType.UnitCode = TeltaTroUnitCode.Ok;
                    // Looks the static method up by name, so a renamed method shows up only at run
                    // time. The parameter array must match that method's parameters in count,
                    // order and type, because RasterOperation passes it unchanged.
                    op = new OperationUnit(typeof(Operations.RasterInterpolation).GetMethod(nameof(Operations.RasterInterpolation.InterpolateTriangulation)));
                    op.parameters = new object[] { rasterInterpolationOptions, inputData, apiOptions, progressTracker };

                    break;
                // Tree canopy branch: the common class and clipping parameters are built first,
                // then one of three canopy parameter types is chosen from CanopyMethods.
                case 13:
                    LIDAR_TreeCanopyCommonParams canopyParams = new LIDAR_TreeCanopyCommonParams();
                    canopyParams.GroundClass = new List<byte>();
                    canopyParams.VegetationClass = new List<byte>();
                    // ClassRules decides which class lists are filled. 0 fills ground only, 1
                    // fills vegetation only, and any other value, such as 2, fills both. CanApply
                    // refuses to run when a list required by this rule is empty.
                    if (LiDARCanopyOptions.ClassRules.SelectedValue.Value != 1)
                    {
                        for (int i = 0; i < LiDARCanopyOptions.LidarGroundClassRules.SelectedItems.Count(); i++)
                        {
                            // Convert.ToByte throws OverflowException for a ClassCode outside 0 to
                            // 255.
                            canopyParams.GroundClass.Add(Convert.ToByte(LiDARCanopyOptions.LidarGroundClassRules.SelectedItems[i].ClassCode));
                        }
                    }
                    if (LiDARCanopyOptions.ClassRules.SelectedValue.Value != 0)
                    {
                        for (int i = 0; i < LiDARCanopyOptions.LidarVegetationClassRules.SelectedItems.Count(); i++)
                        {
                            canopyParams.VegetationClass.Add(Convert.ToByte(LiDARCanopyOptions.LidarVegetationClassRules.SelectedItems[i].ClassCode));
                        }
                    }
                    canopyParams.EmptyIsZero = LiDARCanopyOptions.EmptyIsZero;
                    canopyParams.ExtendedClassification = LiDARCanopyOptions.ExtendedClassification;
                    // Only clipping value 3 (polygon) applies to canopy analysis. Every other
                    // value turns clipping off.
                    if (LiDARCanopyOptions.Clipping.SelectedValue.Value == 3)
                    {
                        canopyParams.CellClip.Method = RasterInterpolationClipMethod.Polygon;
                        canopyParams.CellClip.KeepWithinPolygon = true;
                        canopyParams.CellClip.PolygonFile = LiDARCanopyOptions.PolygonTypesVm.SelectedValue.Key;
                    }
                    else
                    {
                        canopyParams.CellClip.Method = RasterInterpolationClipMethod.None;
                    }
                    // Values 0, 1 and 2 match the TreeCanopyMethods members through the byte casts
                    // below.
                    switch(LiDARCanopyOptions.CanopyMethods.SelectedValue.Value)
                    {
                        case (byte)TreeCanopyMethods.CanopyCoverage:
                            LiDAR_TreeCanopy_CoverageParams cCoverageParams = new LiDAR_TreeCanopy_CoverageParams(canopyParams, LiDARCanopyOptions.IntegrateType.SelectedValue.Value == 1, LiDARCanopyOptions.IntegrationRadius, LiDARCanopyOptions.SmoothKernel);
                            // With IntegrateType 1, the constructor's boolean argument is true and
                            // the quartic kernel is also switched off afterwards. With any other
                            // value, the kernel setting is whatever the constructor chose.
                            if (LiDARCanopyOptions.IntegrateType.SelectedValue.Value == 1)
                            {
                                cCoverageParams.QuarticKernel = false;
                            }
                            op = new OperationUnit(typeof(Operations.RasterInterpolation).GetMethod(nameof(Operations.RasterInterpolation.InterpolateLiDARAnalysis_TreeCanopyCoverage)));
                            op.parameters = new object[] { rasterInterpolationOptions, cCoverageParams, apiOptions, progressTracker };
                            break;
                        case (byte)TreeCanopyMethods.CanopyDensity:
                            LiDAR_TreeCanopy_DensityParams cDensityParams = new LiDAR_TreeCanopy_DensityParams(canopyParams, LiDARCanopyOptions.IntegrateType.SelectedValue.Value == 1, LiDARCanopyOptions.IntegrationRadius, LiDARCanopyOptions.SmoothKernel);
                            if (LiDARCanopyOptions.IntegrateType.SelectedValue.Value == 1)
                            {
                                cDensityParams.QuarticKernel = false;
                            }
                            op = new OperationUnit(typeof(Operations.RasterInterpolation).GetMethod(nameof(Operations.RasterInterpolation.InterpolateLiDARAnalysis_TreeCanopyDensity)));
                            op.parameters = new object[] { rasterInterpolationOptions, cDensityParams, apiOptions, progressTracker };
                            break;
                        case (byte)TreeCanopyMethods.CanopyHeight:
                            // Canopy height takes no integration settings, only the common class
                            // and clip parameters plus the patch multiplier cast to ushort.
                            LiDAR_TreeCanopy_HeightParams cHeightParams = new LiDAR_TreeCanopy_HeightParams(canopyParams, (ushort)LiDARCanopyOptions.PatchMultiplier.Value);
                            op = new OperationUnit(typeof(Operations.RasterInterpolation).GetMethod(nameof(Operations.RasterInterpolation.InterpolateLiDARAnalysis_TreeCanopyHeight)));
                            op.parameters = new object[] { rasterInterpolationOptions, cHeightParams, apiOptions, progressTracker };
                            break;
                    }
                    break;
            }

            //add finalization action to remove the temporary table files
            op.FinalizationParameters = new List<object>();
            // Cleanup is scheduled only when a vector table is selected and that table is neither
            // a raster table nor an ESRI grid.
            if (_dataModel.SelectedVectorTable != null && _dataModel.SelectedVectorTable.TableDataFormat !=
                TableDataFormat.RasterTable && _dataModel.SelectedVectorTable.TableDataFormat != TableDataFormat.ESRIGrid)
            {
                string filepath;
                // An empty preference falls back to the system temp path.
                filepath = RasterConfig.GetUserPreferences().Common.TempDirectory;
                if (String.IsNullOrEmpty(filepath))
                {
                    filepath = Path.GetTempPath();
                }

                // A fresh GUID gives each operation its own file names. Example: temp folder
                // "C:\Temp" and name g give "C:\Temp\g.tab", and cleanup removes g.dat, g.id,
                // g.map and g.tab from that folder.
                Guid g = Guid.NewGuid();
                var newTableName = g.ToString();
                filepath = filepath + @"\" + newTableName + ".tab";

                op.FinalizationParameters.Add(filepath);
                op.FinalizationParameters.Add(newTableName);
                // The action reads the path and name back from op.FinalizationParameters when it
                // runs. Editing that list before RasterOperation therefore changes which files are
                // deleted, and each file is deleted only if it exists.
                op.FinalizationAction = () =>
                {
                    // The three sibling files share the .tab file's folder and base name.
                    string datfile = Path.GetDirectoryName(op.FinalizationParameters[0].ToString()) + @"\" + op.FinalizationParameters[1].ToString() + ".dat";
                    string idfile = Path.GetDirectoryName(op.FinalizationParameters[0].ToString()) + @"\" + op.FinalizationParameters[1].ToString() + ".id";
                    string mapfile = Path.GetDirectoryName(op.FinalizationParameters[0].ToString()) + @"\" + op.FinalizationParameters[1].ToString() + ".map";
                    if (File.Exists(datfile))
                    {
                        File.Delete(datfile);
                    }
                    if (File.Exists(idfile))
                    {
                        File.Delete(idfile);
                    }
                    if (File.Exists(mapfile))
                    {
                        File.Delete(mapfile);
                    }
                    // The .tab file itself is deleted last.
                    if (File.Exists(op.FinalizationParameters[0].ToString()))
                    {
                        File.Delete(op.FinalizationParameters[0].ToString());
                    }
                };
            }

            return op;
        }

        /// <summary>
        /// The actual raster interpolation operation
        /// </summary>
        /// <param name="progressTracker"></param>
        /// <param name="op"></param>
        protected override void RasterOperation(IRasterProgressTracker progressTracker = null, OperationUnit op = null)
        {
            // Invokes the prepared static method. The cleanup in finally runs even when the
            // invocation throws, and exceptions raised inside the target arrive wrapped in
            // TargetInvocationException.
            try
            {
                // Without an operation nothing is invoked, and the null check in finally also
                // covers this case.
                if (op == null) return;
                // The target is null because the invoked method is static.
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
        /// To check whether commandline can be got
        /// </summary>
        /// <returns></returns>
        protected override bool CanApply()
        {
            // Refuses to run on any of these: validation errors, an empty recent-input value, a
            // read-only output folder, or no files in the first group. For method 13 it also
            // refuses on an empty vegetation list when ClassRules is not 0, or an empty ground
            // list when it is not 1, mirroring how GetOperationunit fills those lists.
            if (HasError || (string.IsNullOrEmpty(_recentInputFileUpload?.SelectedValue)) ||
              RasterOutputSelector.IsDirectoryReadOnly || (!string.IsNullOrEmpty(Error)) ||
              !(MultiInputFileUpload?.FileGroups?.FirstOrDefault()?.FilesInGroup?.Count > 0) ||
              (_lidarAnalysisMethods.SelectedValue.Value == 13 && ((LiDARCanopyOptions.ClassRules.SelectedValue.Value != 0 && (LiDARCanopyOptions.LidarVegetationClassRules.SelectedItems.Count() == 0 )) || (LiDARCanopyOptions.ClassRules.SelectedValue.Value != 1 && (LiDARCanopyOptions.LidarGroundClassRules.SelectedItems.Count() == 0)))))
            {
                return false;
            }
            return true;
        }
        #endregion

        #region Interpolation Options
        /// <summary>
        /// Create interpolation Parameter Options
        /// </summary>
        /// <returns></returns>
        public RasterInterpolationOptions GetRasterInterpolationOptions()
        {
            // Builds the options shared by all methods: cell size, extent, input files, output
            // driver, path and coordinate system, plus the shared LAS filter.
            var interpolationOptions = new RasterInterpolationOptions();
            interpolationOptions.InterpolateFeatures = false;

            // Method 12 takes its cell size from the elevation options. Every other method uses
            // the general cell-size box.
            if (_lidarAnalysisMethods.SelectedValue.Value == 12)
            {
                // A case-insensitive match with the localized "Auto" word switches to automatic
                // cell size.
                if (LiDARElevationOptions.GriddingCellSize.CellSize.EditableText.ToLower().Equals(Strings.ResourceManager.GetString("Auto").ToLower()))
                {
                    interpolationOptions.Geometry.CellSize.Auto = true;
                }
                else
                {
                    interpolationOptions.Geometry.CellSize.Auto = false;
                    // double.Parse uses the current culture, which matches the default text built
                    // from the culture's decimal separator. Non-numeric text such as "abc" throws
                    // FormatException. The same value goes into X and Y, so cells are square.
                    interpolationOptions.Geometry.CellSize.X = double.Parse(LiDARElevationOptions.GriddingCellSize.CellSize.EditableText);
                    interpolationOptions.Geometry.CellSize.Y = double.Parse(LiDARElevationOptions.GriddingCellSize.CellSize.EditableText);
                }
            }
            else 
            {
                if (GriddingCellSize.CellSize.EditableText.ToLower().Equals(Strings.ResourceManager.GetString("Auto").ToLower()))
                {
                    interpolationOptions.Geometry.CellSize.Auto = true;
                }
                else
                {
                    interpolationOptions.Geometry.CellSize.Auto = false;
                    interpolationOptions.Geometry.CellSize.X = double.Parse(GriddingCellSize.CellSize.EditableText);
                    interpolationOptions.Geometry.CellSize.Y = double.Parse(GriddingCellSize.CellSize.EditableText);
                }

            }

            // An explicit extent from ClipDataBound is used only when clipping is on and method 13
            // is selected. In every other case the extent is automatic.
            if (ClipDataOption)
            {
                if (_lidarAnalysisMethods.SelectedValue.Value == 13)
                {
                  interpolationOptions.Geometry.Extent.Auto = false;
                  interpolationOptions.Geometry.Extent.OriginX = ClipDataBound.OriginX;
                  interpolationOptions.Geometry.Extent.OriginY = ClipDataBound.OriginY;
                  interpolationOptions.Geometry.Extent.Type = RasterInterpolationExtentType.ExtentXY;
                  interpolationOptions.Geometry.Extent.ExtentX = ClipDataBound.ExtentX;
                  interpolationOptions.Geometry.Extent.ExtentY = ClipDataBound.ExtentY;
                }
                else
                {
                    interpolationOptions.Geometry.Extent.Auto = true;
                }
            }
            else
            {
                interpolationOptions.Geometry.Extent.Auto = true;
            }

            // The input list comes from the multi-file view-model. PerformGridding checks that
            // these paths exist before applying.
            interpolationOptions.InputDetails = _multiInputFileUpload.GetAllInputFiles();

            interpolationOptions.OutputDetails.AutoDataType = true;
            // An empty driver id falls back to "MI_MRR".
            interpolationOptions.OutputDetails.DriverId = String.IsNullOrEmpty(RasterOutputSelector.DriverId) ? "MI_MRR" : RasterOutputSelector.DriverId;
            interpolationOptions.OutputDetails.FilePath = RasterOutputSelector.FileName;

            var coorSysString = "";

            // A coordinate system is set only when both the projection and the sub-projection
            // differ from the None entry. Otherwise the output keeps its default.
            if (ProjectionSettings.VectorProjectionSetting.ProjectionModes.SelectedValue != Strings.ProjectionSettings_None && string.Intern(ProjectionSettings.VectorProjectionSetting.SubProjectionModes.SelectedValue) !=
                Strings.ProjectionSettings_None)
            {
                coorSysString = RasterEngine.Models.ProjectionManager.GetProjectionString(ProjectionSettings.VectorProjectionSetting.ProjectionModes.SelectedValue,
                    string.Intern(ProjectionSettings.VectorProjectionSetting.SubProjectionModes.SelectedValue)
                );
            }

            // An empty string from GetProjectionString is skipped as well.
            if (!String.IsNullOrEmpty(coorSysString))
            {
                interpolationOptions.OutputDetails.CoordSysString = coorSysString;
            }

            // Attaches the same filter instance that the surface handler changes. No copy is made
            // here.
            interpolationOptions.LASFilter = _lasFilterForSurfaceSettings;

            return interpolationOptions;
        }
        #endregion

    }
}
