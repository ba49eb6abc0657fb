using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.Models;
using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.UI.Common.Commands;
using TeltaTro.RasterEngine.UI.Controls;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.Models;
using TeltaTro.RasterEngine.UI.Models.Raster;
using TeltaTro.RasterEngine.UI.Preferences;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.UI.ViewModels.CommonVM;
using TeltaTro.RasterEngine.UI.ViewModels.Gridding;
using TeltaTro.RasterEngine.Operations;
using TeltaTro.Types.AddInBase;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
  /// <summary>
  /// GrridCreation component view model
  /// </summary>
  public class GridCreationViewModel : ViewModelBase, IPropertyViewModel, IGriddingViewModel, INotifyPropertyChanged
  {
    /// <summary>
    /// Column currently used for grouping: Key is the position it had in the field list before it
    /// was taken out, Value is its name. While set, that name is missing from
    /// GriddingSelectedFields, and an empty name or a Key of -1 means no column is held out.
    /// </summary>
    private KeyValuePair<int, string> _selectedGroup;
    /// <summary>
    /// Built on first read of GriddingMethods; its PropertyChanged handler copies every new
    /// selection into _selectedGridCreationMethod and the help topic.
    /// </summary>
    private KeyValueSelectorVm<string, byte> _griddingMethods;
    private KeyValueSelectorVm<string, byte> _griddingSearchModes;
    private KeyValueSelectorVm<string, byte> _parameterUnitsType;

    private bool _defineCellSize;
    private GriddingCellSizeSelectVM _griddingCellSizeVm;
    private GriddingIdwMethodOptionsVM _idwMethodOptions;
    private DataDensityMethodOptionsVM _dataDensityMethodOptions;
    private DataPointSeparationMethodOptionsVM _dataPointSeparationMethodOptions;
    private TriangulationMethodOptionsVM _triangulationMethodOptions;
    private MinimumCurvatureMethodOptionsVM _minimumCurvatureMethodOptions;
    private StampingMethodOptionsVM _stampingMethodOptions;
    private NaturalNeighbourIntegrationOptionsVm _naturalNeighbourIntegrationOptions;
    private NearestNeighbourIntegrationOptionsVm _nearestNeighbourIntegrationOptions;
    private RelayCommand _processCommand;
    /// <summary>
    /// Search radii along X and Y, both 4 by default; when the search mode is not elliptical only
    /// _distanceX is sent, as both radii.
    /// </summary>
    private double _distanceX = 4;
    private double _distanceY = 4;
    /// <summary>
    /// Wraps the open vector tables and supplies the selected table, its column list and its
    /// coordinate system clause, which feed the input details, the output coordinate system and the
    /// default projection.
    /// </summary>
    public RasterizeModel _dataModel;
    /// <summary>
    /// Longest triangle side passed to triangulation; the constructor sets it to 100 and the
    /// MaxSideLength setter keeps it above zero.
    /// </summary>
    private double _maxSideLength;
    private bool _defineMaxSideLength = true;
    private bool _interpolateAlongEdges = true;
    private KeyValueSelectorVm<string, short> _stampingType;
    private KeyValueSelectorVm<string, short> _iterationCount;
    /// <summary>
    /// Column names read from a LAS/LAZ input by Initialize; GetRasterInterpolationOptions maps
    /// each selected field name to its position in this array to build the field indexes.
    /// </summary>
    private string[] _columnNames;
    /// <summary>
    /// Full path of the temporary .tab copy written by GetRasterInterpolationOptions for tables
    /// whose format is neither Random nor Table; GetOperationUnit hands it, with _tempTableName, to
    /// the finalization action that deletes the copy.
    /// </summary>
    private string _tempTablePath;
    private string _tempTableName;
    private bool _clipDataOption;
    private GriddingRasterBoundVm _clipDataBound;
    private SpinControlVM _searchAngle;
    private SelectedFields _gGriddingSelectedFields;
    private SelectedGroups _gGriddingGroupingColumnSelection;
    private SelectLasFilterRule _gGriddingLASFilterRuleSelection;
    private GriddingOptionsVm _optionsVm;
    private LasFilterRuleVM _lasFilterRuleVM;
    private GridCreationGeometryMoreOptionsVM _projectionSettings;
    private GriddingOptionsModel _optionsModel;
    private OutputSelector _rasterOutputSelector;
    private OutputSelectorConstraints _outputSelectorContraints;
    private KeyValueSelectorVm<string, TeltaTroUnitCode> _distanceUnitCode;
    /// <summary>
    /// Per-band output files reported by RasterInterpolation.GetOutputFileNames when several fields
    /// go to a driver without multi-band support; DisplayRaster opens each of them, or the single
    /// output file when this list is empty.
    /// </summary>
    private List<string> _outputFileNames = new List<string>();
    private MultiFileGriddingInputVm _multiInputFileUpload;
    private bool _isMultiFileInputGridding;
    private TableDetail _selectedTable;
    private GroupSelectionVm _groupSelectionVm;
    private MiProAddInBase _addIn;

    private GridCreationMethodTypes _selectedGridCreationMethod;
    private double _maxSearchDistance;

    private bool _applySectorSupport;
    private bool _useNearestPoints;
    private SpinControlVM _sectorOrientation;
    /// <summary>
    /// Sector search defaults: 4 sectors, at least 1 valid sector, and 4 to 100 points per sector;
    /// the setters below hold these within their ranges.
    /// </summary>
    private int _noOfSectors = 4;
    private int _minValidSectors = 1;
    private int _minPointsPerSector = 4;
    private int _maxPointsPerSector = 100;
    /// <summary>
    /// One entry per selected field name, each with its own GriddingOptionsModel and the index of
    /// that field among the selected items; UpdateDataConditioningCollection keeps it in step with
    /// the selection and GetRasterInterpolationOptions turns each entry into a
    /// RasterDataConditioning.
    /// </summary>
    private KeyValueSelectorVm<string, GriddingOptionsModel> _dataConditioningCollection;
    /// <summary>
    /// Options captured from the UI by PerformGridding and read again by GetOperationUnit, which
    /// adds the method-specific options to the same object.
    /// </summary>
    private RasterInterpolationOptions _currentInterpolationOptions;

    [Browsable(false)]
    public string OperationName { get; set; }

    /// <summary>
    /// Starts a multi-file panel with inverse distance weighting selected and no opened files.
    /// </summary>
    public GridCreationViewModel() : this(null, GridCreationMethodTypes.InverseDistanceWeighting)
    {
    }

    /// <summary>
    /// The openedfilenames argument is not read here. Order matters: the chosen method is stored
    /// before GriddingMethods is first read, because that getter builds its list from the group of
    /// SelectedGridCreationMethod.
    /// </summary>
    public GridCreationViewModel(IEnumerable<string> openedfilenames, GridCreationMethodTypes selectedGridCreationMethod,
      bool isMultiFileGridding = true, HelpTopic helpTopic = HelpTopic.CreateRasterDetails)
    {
      // Only vector tables that are mappable and have a file name are offered as input tables.
      _dataModel = new RasterizeModel(MiUtility.Instance.TableList.Where(t => t.IsVectorTable && t.IsMappable && !string.IsNullOrEmpty(t.TableFileName)));
      FileBrowserCommandFilters = FileSystemUtils.ConstructFileTypeFilter(new[] {FileSystemUtils.FileTypeFilters.TAB, FileSystemUtils.FileTypeFilters.LAS}, false);

      // The multi-file input model exists only when isMultiFileGridding is true; otherwise
      // _multiInputFileUpload stays null and IsMultiFileInputGridding stays false.
      if (isMultiFileGridding)
      {
        _isMultiFileInputGridding = isMultiFileGridding;
        _multiInputFileUpload = new MultiFileGriddingInputVm(this, null, true);
      }

      _maxSideLength = 100;
      _idwMethodOptions = new GriddingIdwMethodOptionsVM();
      _dataDensityMethodOptions = new DataDensityMethodOptionsVM(this);
      _dataPointSeparationMethodOptions = new DataPointSeparationMethodOptionsVM();
      _triangulationMethodOptions = new TriangulationMethodOptionsVM();
      _minimumCurvatureMethodOptions = new MinimumCurvatureMethodOptionsVM();
      _stampingMethodOptions = new StampingMethodOptionsVM();
      _naturalNeighbourIntegrationOptions = new NaturalNeighbourIntegrationOptionsVm();
      _nearestNeighbourIntegrationOptions = new NearestNeighbourIntegrationOptionsVm();

      _maxSearchDistance = 50;
      _gGriddingSelectedFields = new SelectedFields();
      _gGriddingLASFilterRuleSelection = new SelectLasFilterRule(Strings.ResourceManager.GetString("GriddingOptions_LasFilterRule"));
      _gGriddingGroupingColumnSelection = new SelectedGroups(Strings.ResourceManager.GetString("Gridding_MultiFileInput_Group"));
      // Must come before the first read of GriddingMethods so the method list is built for this
      // method's group.
      SelectedGridCreationMethod = selectedGridCreationMethod;
      // Any change to the selected fields renames the output, updates the caption and rebuilds the
      // data conditioning list.
      _gGriddingSelectedFields.GriddingOutputFields.PropertyChanged += GriddingSelectedFields_PropertyChanged;
      // Selecting the entry whose byte value equals the requested method raises SelectedIndex, so
      // GriddingMethods_PropertyChanged runs and sets the method and help topic once more.
      GriddingMethods.SelectedIndex = GriddingMethods.ItemSource.IndexOf(GriddingMethods.ItemSource.FirstOrDefault(x => x.Value.Equals((byte) selectedGridCreationMethod)));
      GriddingSearchModes.SelectedIndex = GriddingSearchModes.ItemSource.IndexOf(GriddingSearchModes.ItemSource.FirstOrDefault());
      // When a grouping column is chosen, its name is removed from the fields that can be gridded.
      _gGriddingGroupingColumnSelection.GriddingOutputFields.PropertyChanged += _griddingOutputFields_PropertyChanged;
      // The output selector is created before SetOutputFileName runs, since that method writes its
      // suggested name into these constraints.
      _outputSelectorContraints = new OutputSelectorConstraints { OperationName = Title };
      _rasterOutputSelector = new OutputSelector(null, _outputSelectorContraints);
      _outputSetting.DisplayOutput = PreferenceManager.GetPreferences().RasterFiles.DisplayRasterOnCompletion;

      _stampingType = new KeyValueSelectorVm<string, short>();
      // Stamping choices cover every stamping method except Triangulated, labelled through
      // resource strings named after the enum members and stored as their numeric values.
      var data = Enum.GetValues(typeof(RasterInterpolationStampStampingMethod)).Cast<Enum>().Where(e => (RasterInterpolationStampStampingMethod) e != RasterInterpolationStampStampingMethod.Triangulated)
          .Select(e => new KeyValuePair<string, short>(Strings.ResourceManager.GetString(e.ToString()), Convert.ToInt16(e)));
      _stampingType.SetValue(data);
      // GridPoint2Cell is the default stamping method; the comparison is made on the numeric value
      // of the stored short.
      _stampingType.SelectedIndex = _stampingType.ItemSource.IndexOf(_stampingType.ItemSource.FirstOrDefault(x => x.Value == (int) RasterInterpolationStampStampingMethod.GridPoint2Cell));

      _iterationCount = new KeyValueSelectorVm<string, short>();
      var data2 = Enum.GetValues(typeof(RasterInterpolationIterationIntensity)).Cast<Enum>()
          .Select(e => new KeyValuePair<string, short>(Strings.ResourceManager.GetString(e.ToString()), Convert.ToInt16(e)));
      _iterationCount.SetValue(data2);
      // The numeric value of High is used as a list position, so the entry at that position
      // becomes the default iteration count.
      _iterationCount.SelectedIndex = (int)RasterInterpolationIterationIntensity.High;

      _griddingCellSizeVm = new GriddingCellSizeSelectVM(this);
      _clipDataBound = new GriddingRasterBoundVm();
      _searchAngle = new SpinControlVM();
      // Search angle runs from 0 to 180 in steps of 10, starting at 0.
      _searchAngle.Minimum = 0;
      _searchAngle.Maximum = 180;
      _searchAngle.Increment = 10;
      _searchAngle.Value = 0;

      // Sector orientation covers a full turn, 0 to 360 in steps of 10, starting at 0.
      _sectorOrientation = new SpinControlVM();
      _sectorOrientation.Minimum = 0;
      _sectorOrientation.Maximum = 360;
      _sectorOrientation.Increment = 10;
      _sectorOrientation.Value = 0;

      _optionsVm = new GriddingOptionsVm();
      _lasFilterRuleVM = new LasFilterRuleVM();
      // With no input file yet chosen, SetOutputFileName leaves the suggested name unchanged.
      SetOutputFileName();
      // Set after the method selection above, so the caller's help topic replaces the one picked
      // by GriddingMethods_PropertyChanged.
      HelpTopic = helpTopic;
      
      // KeyValuePair equality compares both the localized label and the unit, so IndexOf finds the
      // meters entry only when its label comes from the same resource string; when nothing matches
      // the index is -1.
      var xIndex = DistanceUnitCode.ItemSource.IndexOf(new KeyValuePair<string, TeltaTroUnitCode>(Strings.ResourceManager.GetString(TeltaTroUnitCode.Meters.ToString()),
        TeltaTroUnitCode.Meters));
      DistanceUnitCode.SelectedIndex = xIndex;
      // Blank template model copied into every new data conditioning entry unless the options
      // dialog applies its own model to all bands.
      OptionsModel = new GriddingOptionsModel();
      DataConditioningCollection = new KeyValueSelectorVm<string, GriddingOptionsModel>();
      // The projection settings must exist before InitProjection, which reads their selectors
      // directly.
      _projectionSettings = new GridCreationGeometryMoreOptionsVM(this);
      InitProjection();
    }

    /// <summary>
    /// Compares localized labels, so the selection is moved only when the requested method's label
    /// differs from the one already shown; picking it raises the same selection handler as a user
    /// choice.
    /// </summary>
    public void ResetMethodType(GridCreationMethodTypes method)
    {
      if (method.LocalizedEnumValue() != GriddingMethods.SelectedValue.Key)
      {
        GriddingMethods.SelectedIndex = GriddingMethods.ItemSource.IndexOf(GriddingMethods.ItemSource.FirstOrDefault(x => x.Key == method.LocalizedEnumValue()));
      }
    }

    /// <summary>
    /// Fills the projection category and sub-category lists when they are empty, puts the "none"
    /// entry first in each, and then chooses a default from the current single input file.
    /// </summary>
    private void InitProjection()
    {
      // The lists are loaded only if both are empty; once loaded, later calls skip straight to
      // choosing a selection.
      if (ProjectionSettings == null ||
              ProjectionSettings.VectorProjectionSetting == null ||
              ProjectionSettings.VectorProjectionSetting.ProjectionModes.ItemSource.Count < 1
                && ProjectionSettings.VectorProjectionSetting.SubProjectionModes.ItemSource.Count < 1)
      {
        ProjectionManager.LoadTeltaTroProjections();
        ProjectionSettings.VectorProjectionSetting.ProjectionModes.SetValue(ProjectionManager.ProjectionHeaders);
        // The "none" entry sits at position 0 in both lists, which is what the LAS branch and the
        // final guard below select.
        ProjectionSettings.VectorProjectionSetting.ProjectionModes.ItemSource.Insert(0, Strings.ResourceManager.GetString("ProjectionSettings_None"));

        if (ProjectionSettings.VectorProjectionSetting.ProjectionModes.HasValue
            && ProjectionSettings.VectorProjectionSetting.ProjectionModes.SelectedValue != null)
        {
          // Sub-categories can only be listed once a category is selected.
          ProjectionSettings.VectorProjectionSetting.SubProjectionModes.SetValue(
            ProjectionManager.GetProjectionSubCategories(ProjectionSettings.VectorProjectionSetting.ProjectionModes.SelectedValue));
        }

        ProjectionSettings.VectorProjectionSetting.SubProjectionModes.ItemSource.Insert(0,
          Strings.ResourceManager.GetString("ProjectionSettings_None"));
      }

      // The default projection depends on one chosen input file, so multi-file panels and empty
      // input lists keep the current selection.
      if (!IsMultiFileInputGridding
          && _recentInputFileUpload.SelectedValue != null
          && _recentInputFileUpload.ItemSource.Count != 0)
      {
        // LAS/LAZ inputs start with no projection, so both lists are set to their "none" entry.
        if (Path.GetExtension(_recentInputFileUpload.SelectedValue).ToLower() == ".las" || Path.GetExtension(_recentInputFileUpload.SelectedValue).ToLower() == ".laz")
        {
          ProjectionSettings.VectorProjectionSetting.ProjectionModes.SelectedIndex = 0;
          ProjectionSettings.VectorProjectionSetting.SubProjectionModes.SelectedIndex = 0;
        }
        else if (_dataModel != null && !string.IsNullOrEmpty(_dataModel.CoordSysCaluse))
        {
          // The coordinate system clause of the selected table is turned into a sub-category and
          // then a category name; either can come back empty, in which case the selection is left
          // as it was.
          var subcat = ProjectionManager.GetProjectSubCategory(_dataModel.CoordSysCaluse);
          if (!string.IsNullOrWhiteSpace(_dataModel.CoordSysCaluse) && !string.IsNullOrWhiteSpace(subcat))
          {
            var cat = ProjectionManager.GetProjectCategory(subcat);
            if (!string.IsNullOrWhiteSpace(cat))
            {
              ProjectionSettings.VectorProjectionSetting.ProjectionModes.SelectedIndex =
                ProjectionSettings.VectorProjectionSetting.ProjectionModes.ItemSource.IndexOf(cat);

              // Picks the first sub-category whose text contains the derived sub-category; First
              // needs such an entry to exist in the list.
              ProjectionSettings.VectorProjectionSetting.SubProjectionModes.SelectedIndex =
                ProjectionSettings.VectorProjectionSetting.SubProjectionModes.ItemSource.IndexOf(
                    ProjectionSettings.VectorProjectionSetting.SubProjectionModes.ItemSource.First(
                      x => x.Contains(subcat)));
            }
          }
        }
      }

      // If nothing valid was selected, for example when IndexOf found no match, the "none" entry
      // at position 0 is used.
      if (ProjectionSettings.VectorProjectionSetting.SubProjectionModes.SelectedIndex < 0)
      {
        ProjectionSettings.VectorProjectionSetting.SubProjectionModes.SelectedIndex = 0;
      }
    }

    /// <summary>
    /// Reacts only to changes of the selected field set, not to other property changes of the
    /// selector.
    /// </summary>
    private void GriddingSelectedFields_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == "SelectedItems")
      {
        SetOutputFileName();
        // For example with three fields selected the caption becomes "3" followed by the localized
        // selected label.
        GriddingSelectedFields.GriddingOutputFields.Caption = $"{GriddingSelectedFields.GriddingOutputFields.SelectedItems.Count} {Strings.ResourceManager.GetString("Combine_SelectedLabel")}";
        UpdateDataConditioningCollection();
      }
    }

    /// <summary>
    /// Copies the projection and the field lists of the first multi-file group back into this
    /// panel, or clears them when that group holds no files.
    /// </summary>
    public void UpdateModelSettings()
    {
      IGriddingViewModel vm = this;
      // Only the first group is consulted; the null-conditional chain makes a missing group,
      // property or file list count as empty.
      if (vm.MultiInputFileUpload.FileGroups?.FirstOrDefault()?.FilesInGroup?.Count > 0)
      {
        // The projection is taken from the group when the panel shows "none" or when the group's
        // projection has been edited by hand.
        if ((vm.MultiInputFileUpload.FileGroups?.FirstOrDefault()?.GroupProperty != null
              && Strings.ResourceManager.GetString("ProjectionSettings_None") == vm.ProjectionSettings.VectorProjectionSetting.CoOrdinateSystemString)
            || vm.MultiInputFileUpload.FileGroups.First().GroupProperty.ProjectionSetting.IsEdited)
        {
          // The selection changes only if the group's projection differs from the panel's, or the
          // panel shows "none".
          if (vm.MultiInputFileUpload.FileGroups.First().GroupProperty.ProjectionSetting.CoOrdinateSystemString !=
              vm.ProjectionSettings.VectorProjectionSetting.CoOrdinateSystemString
              || Strings.ResourceManager.GetString("ProjectionSettings_None") ==
              vm.ProjectionSettings.VectorProjectionSetting.CoOrdinateSystemString)
          {

            var projectionString = vm.MultiInputFileUpload.FileGroups.First().GroupProperty.ProjectionSetting.CoOrdinateSystemString;
            // A group showing "none" may still carry a projection string on its GroupProperties,
            // which is used in its place.
            if (Strings.ResourceManager.GetString("ProjectionSettings_None") == projectionString
                && vm.MultiInputFileUpload.FileGroups.First().GroupProperty is GroupProperties)
            {
              projectionString = (vm.MultiInputFileUpload.FileGroups.First().GroupProperty as GroupProperties).SelectedProjectionString;
            }

            // The category and sub-category are derived from the projection string the same way
            // InitProjection does for a table.
            var subcat = ProjectionManager.GetProjectSubCategory(projectionString);
            var cat = ProjectionManager.GetProjectCategory(subcat);
            vm.ProjectionSettings.VectorProjectionSetting.ProjectionModes.SelectedIndex =
              vm.ProjectionSettings.VectorProjectionSetting.ProjectionModes.ItemSource.IndexOf(cat);
            vm.ProjectionSettings.VectorProjectionSetting.SubProjectionModes.SelectedIndex =
              vm.ProjectionSettings.VectorProjectionSetting.SubProjectionModes.ItemSource.IndexOf(
                vm.ProjectionSettings.VectorProjectionSetting.SubProjectionModes.ItemSource.First(
                  x => x.Contains(subcat)));
          }
        }

        // The single-file box shows the path of the group's selected file, and the field lists
        // take the group's columns and selection.
        if (vm.MultiInputFileUpload.FileGroups?.FirstOrDefault()?.GroupProperty != null)
        {
          vm.RecentInputFileUpload.EditableText = vm.MultiInputFileUpload.FileGroups.First().GroupProperty.SelectedFileDetails.FilePath;
          vm.ResetGroupingItems(vm.MultiInputFileUpload?.FileGroups?.FirstOrDefault()?.GroupProperty?.GriddingOutputFieldsSelectorVm);
        }
      }
      else
      {
        // With no files, the input text is cleared and the grouping list goes back to its prompt
        // entry only.
        vm.RecentInputFileUpload.EditableText = string.Empty;
        vm.ResetGroupingItems(null);
      }
    }

    /// <summary>
    /// Keeps one data conditioning entry per selected field, in step with the field selection of
    /// the single input or of the first multi-file group; removed fields lose their entries and new
    /// fields get a copy of the template model.
    /// </summary>
    private void UpdateDataConditioningCollection()
    {
      if (!IsMultiFileInputGridding)
      {
        // Count() here is the LINQ extension over SelectedItems; an empty selection clears the
        // whole collection below.
        if (GriddingSelectedFields.GriddingOutputFields.SelectedItems.Count() > 0)
        {
          // * If there are more values in Band collection then it means that some band has been deleted
          // So remove these deleted elements from the Datacollection list also. 
          foreach (var band in _dataConditioningCollection.ItemSource.ToList())
          {
            if (!GriddingSelectedFields.GriddingOutputFields.SelectedItems.Contains(band.Key))
            {
              _dataConditioningCollection.ItemSource.Remove(
                _dataConditioningCollection.ItemSource.FirstOrDefault(x => x.Key == band.Key));
            }
          }

          // * Now check for all new added items to the BAND collection and perform the
          // appropriate operation
          foreach (var band in GriddingSelectedFields.GriddingOutputFields.SelectedItems)
          {
            // When the options dialog applies its settings to all bands, its model replaces the
            // template for every field, including fields that already have entries.
            if (_optionsVm.ApplyToAll)
            {
              _optionsModel = _optionsVm.OptionsModel;
            }

            // Each field gets its own model with fresh line objects, so editing one field's
            // invalid values or ranges does not change any other field's entry.
            GriddingOptionsModel model = new GriddingOptionsModel();
            model.IsInValidRangeSpecified = _optionsModel.IsInValidRangeSpecified;
            model.BandIndex = _optionsModel.BandIndex;
            foreach (var line in _optionsModel.InValidValueLines)
            {
              var newLine = new InValidValueLine();
              newLine.InvalidValue = line.InvalidValue;
              model.InValidValueLines.Add(newLine);
            }

            foreach (var line in _optionsModel.InValidRangeLines)
            {
              var newLine = new InValidRangeLine();
              newLine.LowerLimit = line.LowerLimit;
              newLine.UpperLimit = line.UpperLimit;
              model.InValidRangeLines.Add(newLine);
            }

            model.IsAboveCapValueSpecified = _optionsModel.IsAboveCapValueSpecified;
            model.AboveCapValue = _optionsModel.AboveCapValue;
            model.IsBelowCapValueSpecified = _optionsModel.IsBelowCapValueSpecified;
            model.BelowCapValue = _optionsModel.BelowCapValue;
            model.IsBackGroundConversionSpecified = _optionsModel.IsBackGroundConversionSpecified;
            model.BackGroundConversionValue = _optionsModel.BackGroundConversionValue;

            // The copy is kept only for fields without an entry; fields that already have one keep
            // their settings and only have their band index refreshed.
            if (!_dataConditioningCollection.ItemSource.Any(x => x.Key == band))
            {
              // * Set the Band Index to the corresponding entry in the band collection
              // So when performing the operation it would know which band to apply the data conditioning on. 
              model.BandIndex = GriddingSelectedFields.GriddingOutputFields.SelectedItems.IndexOf(band);
              _dataConditioningCollection.AddValue(new KeyValuePair<string, GriddingOptionsModel>(band, model));
            }
            else
            {
              // Existing entries are re-indexed because removing or reordering fields moves their
              // positions among the selected items.
              _dataConditioningCollection.ItemSource.FirstOrDefault(x => x.Key == band).Value.BandIndex =
                GriddingSelectedFields.GriddingOutputFields.SelectedItems.IndexOf(band);
            }
          }
        }
        else
        {
          // No selected fields means no conditioning, so every entry is dropped.
          _dataConditioningCollection.ItemSource.Clear();
        }
      }
      else
      {
        // In multi-file mode the first group's selected fields decide which entries survive; with
        // no files in that group everything is cleared.
        if (MultiInputFileUpload?.FileGroups?.FirstOrDefault()?.FilesInGroup?.Count > 0)
        {
          // * If there are more values in Band collection then it means that some band has been deleted
          // So remove these deleted elements from the Datacollection list also. 
          foreach (var band in _dataConditioningCollection.ItemSource.ToList())
          {
            if (!MultiInputFileUpload.FileGroups[0].GroupProperty.GriddingOutputFieldsSelectorVm.SelectedItems.Contains(band.Key))
            {
              _dataConditioningCollection.ItemSource.Remove(
                _dataConditioningCollection.ItemSource.FirstOrDefault(x => x.Key == band.Key));
            }
          }
        }
        else
        {
          _dataConditioningCollection.ItemSource.Clear();
        }

        // New fields copy the template model, without the apply-to-all substitution done in the
        // single-file path.
        if (MultiInputFileUpload?.FileGroups?.FirstOrDefault()?.FilesInGroup?.Count > 0)
        {
          // * Now check for all new added items to the BAND collection and perform the
          // appropriate operation
          var itemSource = MultiInputFileUpload.FileGroups[0].GroupProperty.GriddingOutputFieldsSelectorVm.SelectedItems;
          foreach (var band in itemSource)
          {
            if (!_dataConditioningCollection.ItemSource.Any(x => x.Key == band))
            {
              GriddingOptionsModel model = new GriddingOptionsModel();
              model.IsInValidRangeSpecified = _optionsModel.IsInValidRangeSpecified;
              model.BandIndex = _optionsModel.BandIndex;
              foreach (var line in _optionsModel.InValidValueLines)
              {
                var newLine = new InValidValueLine();
                newLine.InvalidValue = line.InvalidValue;
                model.InValidValueLines.Add(newLine);
              }

              foreach (var line in _optionsModel.InValidRangeLines)
              {
                var newLine = new InValidRangeLine();
                newLine.LowerLimit = line.LowerLimit;
                newLine.UpperLimit = line.UpperLimit;
                model.InValidRangeLines.Add(newLine);
              }

              model.IsAboveCapValueSpecified = _optionsModel.IsAboveCapValueSpecified;
              model.AboveCapValue = _optionsModel.AboveCapValue;
              model.IsBelowCapValueSpecified = _optionsModel.IsBelowCapValueSpecified;
              model.BelowCapValue = _optionsModel.BelowCapValue;
              model.IsBackGroundConversionSpecified = _optionsModel.IsBackGroundConversionSpecified;
              model.BackGroundConversionValue = _optionsModel.BackGroundConversionValue;

              // * Set the Band Index to the corresponding entry in the band collection
              // So when performing the operation it would know which band to apply the data conditioning on. 
              model.BandIndex = itemSource.IndexOf(band);
              _dataConditioningCollection.AddValue(new KeyValuePair<string, GriddingOptionsModel>(band, model));
            }
            else
            {
              _dataConditioningCollection.ItemSource.FirstOrDefault(x => x.Key == band).Value.BandIndex = itemSource.IndexOf(band);
            }
          }
        }
      }
    }

    /// <summary>
    /// Title also names the operation in the output selector constraints set by the constructor.
    /// </summary>
    [Browsable(false)]
    public override string Title => Strings.ResourceManager.GetString("GridCreation_Title");

    /// <summary>
    /// Setting this moves a column between the field list and the grouping role: the previous group
    /// column is put back at its stored position, then the new column is removed at its position,
    /// and the field list is replaced with the result.
    /// </summary>
    [Browsable(false)]
    public KeyValuePair<int, string> SelectedColumnForGroup
    {
      get { return _selectedGroup; }
      set
      {
        // Setting the same column name again does nothing, even if the position differs.
        if (_selectedGroup.Value != value.Value)
        {
          // Works on a copy so the field selector receives one complete new list through SetValue.
          var list = new ObservableCollection<string>(_gGriddingSelectedFields.GriddingOutputFields.ItemSource);
          if (!string.IsNullOrEmpty(_selectedGroup.Value) && _selectedGroup.Key != -1)
          {
            // Reinsertion must come before removal, because the new position was computed for the
            // list that includes the previous column.
            list.Insert(_selectedGroup.Key, _selectedGroup.Value);
          }

          if (!string.IsNullOrEmpty(value.Value) && value.Key != -1)
          {
            // RemoveAt takes the stored position, not the name, so Key must be the column's
            // position in the list as it stands after the reinsertion.
            list.RemoveAt(value.Key);
          }

          _gGriddingSelectedFields.GriddingOutputFields.SetValue(list);
          _selectedGroup = value;
        }
      }
    }

    /// <summary>
    /// Single input file selector; changes to it go through RecentInputFileUpload_PropertyChanged.
    /// </summary>
    [LocalizedCategory("Category_Input"), Browsable(true)]
    [LocalizedDescription("Common_InputFile_Description")]
    [LocalizedDisplayName("Common_InputFile")]
    [PropertyId("Id_SingleFileInput")]
    public SelectorFileUploadVM RecentInputFileUpload => _recentInputFileUpload;

    /// <summary>
    /// Multi-file input model, shown through its own converter; null when the panel was created for
    /// a single file.
    /// </summary>
    [LocalizedCategory("Category_Input"), Browsable(true)]
    [LocalizedDescription("Common_InputFile_Description")]
    [LocalizedDisplayName("Common_InputFile")]
    [TypeConverter(typeof(MultiFileGriddingInputConverter))]
    [PropertyId("ID_Gridding_MultiFileInput")]
    public MultiFileGriddingInputVm MultiInputFileUpload
    {
      get
      {
        return _multiInputFileUpload;
      }

      set
      {
        _multiInputFileUpload = value;
        // Replacing the model re-syncs the data conditioning entries to the new first group before
        // listeners are told.
        UpdateDataConditioningCollection();
        NotifyPropertyChanged("MultiInputFileUpload");
      }
    }

    [Browsable(false)]
    public InterpolationContainerVM Parent { get; set; }

    [Browsable(false)]
    public bool IsMultiFileInputGridding => _isMultiFileInputGridding;

    [Browsable(false)]
    public TableDetail SelectedTable
    {
      get { return _selectedTable; }
      set
      {
        // Set by Initialize with the input's path, file type and columns.
        _selectedTable = value;
      }
    }

    [LocalizedCategory("Category_Input"), Browsable(true)]
    [LocalizedDescription("Gridding_SelectFields_Description")]
    [LocalizedDisplayName("Gridding_SelectFields")]
    [PropertyId("ID_Gridding_Columns")]
    public SelectedFields GriddingSelectedFields
    {
      get { return _gGriddingSelectedFields; }
      set { _gGriddingSelectedFields = value; }
    }

    [LocalizedCategory("Category_Input"), Browsable(true)]
    [LocalizedDescription("Gridding_Grouping_SelectColumn_Description")]
    [LocalizedDisplayName("Gridding_Grouping_GroupBy")]
    [PropertyId("ID_Gridding_Grouping")]
    public SelectedGroups GriddingGroupSelection
    {
      get { return _gGriddingGroupingColumnSelection; }
      set { _gGriddingGroupingColumnSelection = value; }
    }

    [LocalizedCategory("Category_Input"), Browsable(true)]
    [LocalizedDescription("GriddingOptions_LasFiltering")]
    [LocalizedDisplayName("GriddingOptions_LasFiltering")]
    [PropertyId("ID_Gridding_LasFilter")]
    public SelectLasFilterRule GriddingLASFilterSelection
    {
      get { return _gGriddingLASFilterRuleSelection; }
      set { _gGriddingLASFilterRuleSelection = value; }
    }

    [LocalizedCategory("Category_Input"), Browsable(true)]
    [LocalizedDescription("Gridding_Desc_InterpolateAlongEdges")]
    [LocalizedDisplayName("Gridding_InterpolateAlongEdges")]
    [PropertyId("ID_Gridding_InterpolateAlongEdges")]
    public bool InterpolateAlongEdges
    {
      get { return _interpolateAlongEdges; }
      set
      {
        _interpolateAlongEdges = value;
      }
    }

    /// <summary>
    /// Setting a grouping choice holds its column out of the field list through
    /// SelectedColumnForGroup; a null value, a missing field list or no selected column clears the
    /// grouping instead.
    /// </summary>
    [Browsable(false)]
    public GroupSelectionVm GroupSelectionVm
    {
      get { return _groupSelectionVm; }
      set
      {
        _groupSelectionVm = value;
        if (_groupSelectionVm != null)
        {
          if (_gGriddingSelectedFields?.GriddingOutputFields?.ItemSource != null)
          {
            // A SelectedIndex of -1 means no column is picked; a null SelectedColumn gives null,
            // which passes this test.
            if (_groupSelectionVm.SelectedColumn?.SelectedIndex != -1)
            {
              // Adjust the index of the Group Column
              int updatedIndex = 0;
              // The position is looked up in the current field list, which already lacks the
              // column now held out for grouping.
              var index = _gGriddingSelectedFields.GriddingOutputFields.ItemSource.IndexOf(_groupSelectionVm.SelectedColumn.SelectedValue);
              if (_selectedGroup.Key > 0)
              {
                // If the current group column sits at or before the new one, the new index moves up
                // by 1, to allow for the column that will be put back first.
                updatedIndex = _selectedGroup.Key <= index ? 1 + index : index;
              }
              else
              {
                // With no earlier group column, or one stored at position 0, nothing is put back
                // first and the lookup position is used as is.
                updatedIndex = index;
              }

              SelectedColumnForGroup = new KeyValuePair<int, string>(updatedIndex, _groupSelectionVm.SelectedColumn.SelectedValue);
              return;
            }
          }
        }

        // reset the grouping
        SelectedColumnForGroup = new KeyValuePair<int, string>();
      }
    }

    [Browsable(false)]
    public MiProAddInBase AddIn
    {
      get { return _addIn; }
      set { _addIn = value; }
    }

    /// <summary>
    /// Shows the chosen grouping column only when its index is above 0, since position 0 of the
    /// column selector holds the prompt text; otherwise the prompt is shown. Setting it has no
    /// effect.
    /// </summary>
    [Browsable(false)]
    public string GroupingDisplayText
    {
      get
      {
        if (_groupSelectionVm?.SelectedColumn?.SelectedIndex > 0)
        {
          return _groupSelectionVm.SelectedColumn.SelectedValue;
        }

        return Strings.ResourceManager.GetString("Gridding_Grouping_SelectColumn");
      }

      set
      {
      }
    }

    /// <summary>
    /// Data conditioning is offered for every method except minimum curvature; the setter does
    /// nothing.
    /// </summary>
    [Browsable(false)]
    public bool IsDataConditioningVisible
    {
      get { return !(_griddingMethods.SelectedValue.Value == (byte) GridCreationMethodTypes.MinimumCurvature); }
      set { }
    }

    [Browsable(false)]
    public bool AllowDataConditioning
    {
      get { return true; }
      set { }
    }

    /// <summary>
    /// Covers each method listed here; any other method, such as data density or data point
    /// separation, does not require fields to be chosen.
    /// </summary>
    [Browsable(false)]
    public bool IsColumnsMandatory => SelectedGridCreationMethod == GridCreationMethodTypes.WeightedEstimate ||
                                      SelectedGridCreationMethod == GridCreationMethodTypes.Stamp ||
                                      SelectedGridCreationMethod == GridCreationMethodTypes.MinimumCurvature ||
                                      SelectedGridCreationMethod == GridCreationMethodTypes.NaturalNeighbor ||
                                      SelectedGridCreationMethod == GridCreationMethodTypes.NearestNeighbor ||
                                      SelectedGridCreationMethod == GridCreationMethodTypes.Triangulation ||
                                      SelectedGridCreationMethod == GridCreationMethodTypes.InverseDistanceWeighting ||
                                      SelectedGridCreationMethod == GridCreationMethodTypes.ElevationModel;

    /// <summary>
    /// Methods offered are those in the same group as SelectedGridCreationMethod at first read; the
    /// list is created once, so later changes to that property do not rebuild it.
    /// </summary>
    [Browsable(true), LocalizedCategory("Category_Gridding_Methods"), LocalizedDescription("Gridding_Methods_Description"), LocalizedDisplayName("Gridding_Methods")]
    public KeyValueSelectorVm<string, byte> GriddingMethods
    {
      get
      {
        if (_griddingMethods == null)
        {
          _griddingMethods = new KeyValueSelectorVm<string, byte>();
          // Each entry pairs the localized method name with the method's numeric value as a byte.
          GriddingOptionFilterHelper.GetGriddingGroupMethodTypes(SelectedGridCreationMethod).ToList().ForEach(e =>
              _griddingMethods.AddValue(new KeyValuePair<string, byte>(EnumHelper.LocalizedEnumValue(e), Convert.ToByte(e))));
          _griddingMethods.PropertyChanged += GriddingMethods_PropertyChanged;
        }

        return _griddingMethods;
      }
    }

    /// <summary>
    /// Keeps the stored method and help topic in line with the selector; also asks the parent
    /// container to re-initialize for heat map methods.
    /// </summary>
    private void GriddingMethods_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == "SelectedIndex")
      {
        GridCreationMethodTypes method = (GridCreationMethodTypes)_griddingMethods.SelectedValue.Value;
        // Every method in the heat map group except data density is handed to the parent's
        // Initialize, which only happens when a parent is set.
        if (GriddingOptionGroup.Heatmap == GriddingOptionFilterHelper.GetGriddingGroup(method) && method != GridCreationMethodTypes.DataDensity)
        {
          if (Parent != null)
          {
            Parent.Initialize(method);
          }
        }

        // The backing field is written directly so the GriddingMethods notification from the
        // property setter is not raised again.
        _selectedGridCreationMethod = method;
        // The help topic id is looked up from the method name plus "Details", for example
        // "StampDetails" for the stamp method.
        HelpTopic = GriddingOptionFilterHelper.GetHelpTopicId(method + "Details");
      }
    }

    /// <summary>
    /// The setter stores the method and raises a GriddingMethods notification; it does not change
    /// the selector's current choice.
    /// </summary>
    [Browsable(false)]
    public GridCreationMethodTypes SelectedGridCreationMethod
    {
      get
      {
        return _selectedGridCreationMethod;
      }

      set
      {
        _selectedGridCreationMethod = value;
        NotifyPropertyChanged("GriddingMethods");
      }
    }

    /// <summary>
    /// Lists every parameter units type by its resource label and numeric value; the selected value
    /// decides whether distances use a real unit code or the custom code.
    /// </summary>
    [Browsable(true), LocalizedCategory("Category_Gridding_MethodOptions"),
      LocalizedDescription("Gridding_ParameterUnitTypes_Description"),
      LocalizedDisplayName("Gridding_ParameterUnitType"), PropertyId("Id_Gridding_ParameterUnitType")]
    public KeyValueSelectorVm<string, byte> ParameterUnitTypes
    {
      get
      {
        if (_parameterUnitsType == null)
        {
          _parameterUnitsType = new KeyValueSelectorVm<string, byte>();
          var data =
              Enum.GetValues(typeof (RasterInterpolationParameterUnitsType))
                  .Cast<Enum>()
                  .Select(e => new KeyValuePair<string, byte>(Strings.ResourceManager.GetString(e.ToString()), Convert.ToByte(e)));
          _parameterUnitsType.SetValue(data);
        }

        return _parameterUnitsType;
      }
    }

    /// <summary>
    /// Lists every spatial unit; the chosen unit is sent as the parameter unit code whenever the
    /// units type is not Data.
    /// </summary>
    [Browsable(true), LocalizedCategory("Category_Gridding_MethodOptions"),
      LocalizedDescription("Gridding_ParameterUnitCode_Desc"),
      LocalizedDisplayName("Gridding_ParameterUnitCode"), PropertyId("Id_Gridding_ParameterUnitCode")]
    public KeyValueSelectorVm<string, TeltaTroUnitCode> DistanceUnitCode
    {
      get
      {
        if (_distanceUnitCode == null)
        {
          _distanceUnitCode = new KeyValueSelectorVm<string, TeltaTroUnitCode>();
          var data = TeltaTroUnitCodeExtensions
              .GetAllSpatialUnits()
              .Cast<TeltaTroUnitCode>()
              .Select(e => new KeyValuePair<string, TeltaTroUnitCode>(Strings.ResourceManager.GetString(e.ToString()), e));
          _distanceUnitCode.SetValue(data);
        }

        return _distanceUnitCode;
      }

      set
      {
        _distanceUnitCode = value;
        NotifyPropertyChanged("DistanceUnitCode");
      }
    }

    /// <summary>
    /// Search radius sent as MaximumSearchDistance to the nearest neighbour and natural neighbour
    /// methods; 50 by default.
    /// </summary>
    [LocalizedCategory("Category_Gridding_MethodOptions"), Browsable(true),
     LocalizedDescription("Gridding_MaxSearchDistance_Description"),
    LocalizedDisplayName("Category_Gridding_SearchRadius"),
     PropertyId("ID_Gridding_MaxSearchDistance"), ErrorMessage("ValidationRules_Invalid_Value")]
    public double MaxSearchDistance
    {
      get { return _maxSearchDistance; }
      set { _maxSearchDistance = value; }
    }

    /// <summary>
    /// Search modes come from the GriddingSearchModes enum; only the elliptical mode uses DistanceY
    /// and the search angle.
    /// </summary>
    [LocalizedCategory("Category_Gridding_SearchOptions"), Browsable(true),
     LocalizedDisplayName("Gridding_SearchModes"),
     LocalizedDescription("Gridding_SearchModes_Description"),
    PropertyId("ID_Gridding_IsEllipticalSearch")]
    public KeyValueSelectorVm<string, byte> GriddingSearchModes
    {
      get
      {
        if (_griddingSearchModes == null)
        {
          _griddingSearchModes = new KeyValueSelectorVm<string, byte>();
          var data = Enum.GetValues(typeof(GriddingSearchModes)).Cast<Enum>().Select(e => new KeyValuePair<string, byte>(Strings.ResourceManager.GetString(e.ToString()), Convert.ToByte(e)));
          _griddingSearchModes.SetValue(data);
        }

        return _griddingSearchModes;
      }
    }

    /// <summary>
    /// Search radius along X; for non-elliptical search it is also sent as the Y radius. CanApply
    /// rejects negative values.
    /// </summary>
    [LocalizedCategory("Category_Gridding_SearchOptions"), Browsable(true),
     LocalizedDescription("Gridding_Distance_DescriptionX"),
    LocalizedDisplayName("Gridding_DistanceX"), PropertyId("ID_Gridding_DistanceX"), ErrorMessage("ValidationRules_Invalid_Value")]
    public double DistanceX
    {
      get
      {
        return _distanceX;
      }

      set
      {
        _distanceX = value;
        NotifyPropertyChanged("DistanceX");
      }
    }

    /// <summary>
    /// Search radius along Y, sent only for the elliptical search mode.
    /// </summary>
    [LocalizedCategory("Category_Gridding_SearchOptions"), Browsable(true),
     LocalizedDescription("Gridding_Distance_DescriptionY"),
    LocalizedDisplayName("Gridding_DistanceY"), PropertyId("ID_Gridding_DistanceY"), ErrorMessage("ValidationRules_Invalid_Value")]
    public double DistanceY
    {
      get
      {
        return _distanceY;
      }

      set
      {
        _distanceY = value;
        NotifyPropertyChanged("DistanceY");
      }
    }

    /// <summary>
    /// Rotation of the elliptical search, within 0 to 180; ignored for other search modes, which
    /// send 0.
    /// </summary>
    [LocalizedCategory("Category_Gridding_SearchOptions"), Browsable(true),
     LocalizedDescription("Gridding_SearchAngle_Description"),
    LocalizedDisplayName("Gridding_SearchAngle"), PropertyId("ID_Gridding_SearchAngle")]
    public SpinControlVM SearchAngle
    {
      get
      {
        return _searchAngle;
      }

      set
      {
        _searchAngle = value;
        NotifyPropertyChanged("SearchAngle");
      }
    }

    /// <summary>
    /// When true, the sector settings below are sent with the IDW search; CanApply then also checks
    /// the point counts.
    /// </summary>
    [LocalizedCategory("Category_Gridding_SearchOptions"), Browsable(true),
     LocalizedDescription("Gridding_ApplySectorSupport_Description"),
    LocalizedDisplayName("Gridding_ApplySectorSupport"),
     PropertyId("ID_Gridding_ApplySectorSupport")]
    public bool ApplySectorSupport
    {
      get
      {
        return _applySectorSupport;
      }

      set
      {
        _applySectorSupport = value;
        NotifyPropertyChanged("ApplySectorSupport");
      }
    }

    /// <summary>
    /// Accepts 1 to 32 sectors; any other value throws ArgumentException with a localized message.
    /// </summary>
    [LocalizedCategory("Category_Gridding_SearchOptions"), Browsable(true),
     LocalizedDescription("Gridding_NoOfSectors_Description"),
    LocalizedDisplayName("Gridding_NoOfSectors"),
     PropertyId("ID_Gridding_NoOfSectors"), ErrorMessage("ValidationRules_Invalid_Value")]
    public int NoOfSectors
    {
      get { return _noOfSectors; }

      set
      {
        if (value < 1 || value > 32)
        {
          throw new ArgumentException(Strings.ResourceManager.GetString("Range1to32_ErrorText"));
        }

        _noOfSectors = value;
        NotifyPropertyChanged("NoOfSectors");
      }
    }

    /// <summary>
    /// Must be between 1 and 32; a value outside that range throws ArgumentException.
    /// </summary>
    [LocalizedCategory("Category_Gridding_SearchOptions"), Browsable(true),
     LocalizedDescription("Gridding_MinValidSectors_Description"), LocalizedDisplayName("Gridding_MinValidSectors"), PropertyId("ID_Gridding_MinValidSectors"), ErrorMessage("ValidationRules_Invalid_Value")]
    public int MinValidSectors
    {
      get
      {
        return _minValidSectors;
      }

      set
      {
        _minValidSectors = value;

        if (value < 1 || value > 32)
        {
          throw new ArgumentException(Strings.ResourceManager.GetString("Range1to32_ErrorText"));
        }

        NotifyPropertyChanged("MinValidSectors");
      }
    }

    /// <summary>
    /// When true, MaxPointsPerSector is sent and must not be below MinPointsPerSector; when false,
    /// 0 is sent as the maximum.
    /// </summary>
    [LocalizedCategory("Category_Gridding_SearchOptions"), Browsable(true),
     LocalizedDescription("Gridding_UseNearestPoints_Description"),
    LocalizedDisplayName("Gridding_UseNearestPoints"),
     PropertyId("ID_Gridding_UseNearestPoints")]
    public bool UseNearestPoints
    {
      get
      {
        return _useNearestPoints;
      }

      set
      {
        _useNearestPoints = value;
        NotifyPropertyChanged("UseNearestPoints");
      }
    }

    /// <summary>
    /// Must be at least 1, and when UseNearestPoints is on it must not exceed MaxPointsPerSector;
    /// for example 120 against a maximum of 100 throws.
    /// </summary>
    [LocalizedCategory("Category_Gridding_SearchOptions"), Browsable(true),
     LocalizedDescription("Gridding_MinPointsPerSector_Description"),
    LocalizedDisplayName("Gridding_MinPointsPerSector"), PropertyId("ID_Gridding_MinPointsPerSector"), ErrorMessage("ValidationRules_Invalid_Value")]
    public int MinPointsPerSector
    {
      get
      {
        return _minPointsPerSector;
      }

      set
      {
        _minPointsPerSector = value;

        if (value < 1)
        {
          throw new ArgumentException(Strings.ResourceManager.GetString("RangeGreaterThan1_ErrorText"));
        }

        if (UseNearestPoints && value > MaxPointsPerSector)
        {
          throw new ArgumentException(Strings.ResourceManager.GetString("ClassifyInterval_MinErrorMessage"));
        }

        // Both points-per-sector properties are raised so the pair is shown and checked together
        // after either one changes.
        NotifyPropertyChanged("MinPointsPerSector");
        NotifyPropertyChanged<int>(() => MaxPointsPerSector);
      }
    }

    /// <summary>
    /// Must be at least 1 and never below MinPointsPerSector, whether or not nearest points are
    /// used.
    /// </summary>
    [LocalizedCategory("Category_Gridding_SearchOptions"), Browsable(true),
     LocalizedDescription("Gridding_MaxPointsPerSector_Description"), LocalizedDisplayName("Gridding_MaxPointsPerSector"), PropertyId("ID_Gridding_MaxPointsPerSector"), ErrorMessage("ValidationRules_Invalid_Value")]
    public int MaxPointsPerSector
    {
      get
      {
        return _maxPointsPerSector;
      }

      set
      {
        _maxPointsPerSector = value;

        if (value < 1)
        {
          throw new ArgumentException(Strings.ResourceManager.GetString("RangeGreaterThan1_ErrorText"));
        }

        if (value < MinPointsPerSector)
        {
          throw new ArgumentException(Strings.ResourceManager.GetString("ClassifyInterval_MinErrorMessage"));
        }

        NotifyPropertyChanged("MaxPointsPerSector");
        NotifyPropertyChanged<int>(() => MinPointsPerSector);
      }
    }

    [LocalizedCategory("Category_Gridding_SearchOptions"), Browsable(true),
     LocalizedDescription("Gridding_SectorOrientation_Description"),
    LocalizedDisplayName("Gridding_SectorOrientation"), PropertyId("ID_Gridding_SectorOrientation")]
    public SpinControlVM SectorOrientation
    {
      get
      {
        return _sectorOrientation;
      }

      set
      {
        _sectorOrientation = value;
        NotifyPropertyChanged("SectorOrientation");
      }
    }

    [LocalizedCategory("Category_Gridding_MethodOptions"), Browsable(false), LocalizedDisplayName("GriddingTri_DefineMaxSideLength"),
     LocalizedDescription("GriddingTri_DefineMaxSideLength_Description"), PropertyId("ID_GriddingTri_DefineMaxSideLength")]
    public bool DefineMaxSideLength
    {
      get { return _defineMaxSideLength; }
      set
      {
        _defineMaxSideLength = value;
        NotifyPropertyChanged("DefineMaxSideLength");
      }
    }

    /// <summary>
    /// Sent to triangulation as the longest allowed triangle side; zero or negative values throw
    /// ArgumentException and leave the stored value as it was.
    /// </summary>
    [LocalizedCategory("Category_Gridding_MethodOptions"), Browsable(true), LocalizedDisplayName("GriddingTri_MaxSideLength"),
     LocalizedDescription("GriddingTri_MaxSideLength_Description"), PropertyId("ID_GriddingTri_MaxSideLength"), ErrorMessage("ValidationRules_Invalid_Value")]
    public double MaxSideLength
    {
      get { return _maxSideLength; }
      set
      {
        // The value is stored after the positive-value check.
        if (value <= 0)
        {
          throw new ArgumentException(Strings.ResourceManager.GetString("ValidationRules_Invalid_Value"));
        }

        _maxSideLength = value;
        NotifyPropertyChanged("MaxSideLength");
      }
    }

    /// <summary>
    /// Stamping method choices built by the constructor; the selected short is cast to the stamping
    /// enum when the stamp method runs.
    /// </summary>
    [LocalizedCategory("Category_Gridding_MethodOptions"), Browsable(true),
     LocalizedDisplayName("GriddingStmp_StampingType"), LocalizedDescription("GriddingStmp_StampingType_Description"),
     PropertyId("ID_GriddingStmp_StampingType")]
    public KeyValueSelectorVm<string, short> StampingType
    {
      get { return _stampingType; }
    }

    /// <summary>
    /// Iteration intensity for minimum curvature; the selected short is cast to
    /// RasterInterpolationIterationIntensity.
    /// </summary>
    [LocalizedCategory("Category_Gridding_MethodOptions"), Browsable(true),
     LocalizedDisplayName("GriddingMinCurv_IterationCount"), LocalizedDescription("GriddingMinCurv_IterationCount_Description"),
     PropertyId("ID_GriddingMinCurv_IterationCount")]
    public KeyValueSelectorVm<string, short> IterationCount
    {
      get { return _iterationCount; }
    }

    /// <summary>
    /// Options for inverse distance weighting; like the sibling option models below, it is read
    /// only when its method is selected and its HasError flag blocks processing.
    /// </summary>
    [LocalizedCategory("Category_Gridding_MethodOptions"),
     Browsable(true),
     LocalizedDescription("Toggle_MoreOptions_Description"),
     LocalizedDisplayName("Toggle_MoreOptions"),
     TypeConverter(typeof(ExpandableObjectConverter)),
     CustomTypeEditor(itemDisplayPanelType: ItemDisplayPanelType.FloatingTopDown),
     PropertyId("ID_Gridding_IdwMethodOptions")]
    public GriddingIdwMethodOptionsVM IdwMethodOptions
    {
      get
      {
        return _idwMethodOptions;
      }

      set
      {
        _idwMethodOptions = value;
        NotifyPropertyChanged("IdwMethodOptions");
      }
    }

    [LocalizedCategory("Category_Gridding_MethodOptions"),
     Browsable(true),
     LocalizedDescription("Toggle_MoreOptions_Description"),
     LocalizedDisplayName("Toggle_MoreOptions"),
     TypeConverter(typeof(ExpandableObjectConverter)),
     CustomTypeEditor(itemDisplayPanelType: ItemDisplayPanelType.FloatingTopDown),
     PropertyId("ID_Gridding_DataDensityMethodOptions")]
    public DataDensityMethodOptionsVM DataDensityMethodOptions
    {
      get { return _dataDensityMethodOptions; }

      set
      {
        _dataDensityMethodOptions = value;
        NotifyPropertyChanged("DataDensityMethodOptions");
      }
    }

    [LocalizedCategory("Category_Gridding_MethodOptions"),
     Browsable(true),
     LocalizedDescription("Toggle_MoreOptions_Description"),
     LocalizedDisplayName("Toggle_MoreOptions"),
     TypeConverter(typeof(ExpandableObjectConverter)),
     CustomTypeEditor(itemDisplayPanelType: ItemDisplayPanelType.FloatingTopDown),
     PropertyId("ID_Gridding_TriangulationMethodOptions")]
    public TriangulationMethodOptionsVM TriangulationMethodOptions
    {
      get { return _triangulationMethodOptions; }

      set
      {
        _triangulationMethodOptions = value;
        NotifyPropertyChanged("TriangulationMethodOptions");
      }
    }

    [LocalizedCategory("Category_Gridding_MethodOptions"),
     Browsable(true),
     LocalizedDescription("Toggle_MoreOptions_Description"),
     LocalizedDisplayName("Toggle_MoreOptions"),
     TypeConverter(typeof(ExpandableObjectConverter)),
     CustomTypeEditor(itemDisplayPanelType: ItemDisplayPanelType.FloatingTopDown),
     PropertyId("ID_Gridding_DataPointSeparationMethodOptions")]
    public DataPointSeparationMethodOptionsVM DataPointSeparationMethodOptions
    {
      get { return _dataPointSeparationMethodOptions; }

      set
      {
        _dataPointSeparationMethodOptions = value;
        NotifyPropertyChanged("DataPointSeparationMethodOptions");
      }
    }

    [LocalizedCategory("Category_Gridding_MethodOptions"),
     Browsable(true),
     LocalizedDescription("Toggle_MoreOptions_Description"),
     LocalizedDisplayName("Toggle_MoreOptions"),
     TypeConverter(typeof(ExpandableObjectConverter)),
     CustomTypeEditor(itemDisplayPanelType: ItemDisplayPanelType.FloatingTopDown),
     PropertyId("ID_Gridding_MinimumCurvatureMethodOptions")]
    public MinimumCurvatureMethodOptionsVM MinimumCurvatureMethodOptions
    {
      get { return _minimumCurvatureMethodOptions; }

      set
      {
        _minimumCurvatureMethodOptions = value;
        NotifyPropertyChanged("MinimumCurvatureMethodOptions");
      }
    }

    [LocalizedCategory("Category_Gridding_MethodOptions"),
     Browsable(true),
     LocalizedDescription("Toggle_MoreOptions_Description"),
     LocalizedDisplayName("Toggle_MoreOptions"),
     TypeConverter(typeof(ExpandableObjectConverter)),
     CustomTypeEditor(itemDisplayPanelType: ItemDisplayPanelType.FloatingTopDown),
     PropertyId("ID_Gridding_StampingMethodOptions")]
    public StampingMethodOptionsVM StampingMethodOptions
    {
      get { return _stampingMethodOptions; }

      set
      {
        _stampingMethodOptions = value;
        NotifyPropertyChanged("StampingMethodOptions");
      }
    }

    [LocalizedCategory("Category_Gridding_MethodOptions"),
     Browsable(true),
     LocalizedDescription("Toggle_MoreOptions_Description"),
     LocalizedDisplayName("Toggle_MoreOptions"),
     TypeConverter(typeof(ExpandableObjectConverter)),
     CustomTypeEditor(itemDisplayPanelType: ItemDisplayPanelType.FloatingTopDown),
     PropertyId("ID_Gridding_NaturalNeighbourMethodOptions")]
    public NaturalNeighbourIntegrationOptionsVm NaturalNeighbourMethodOptions
    {
      get { return _naturalNeighbourIntegrationOptions; }

      set
      {
        _naturalNeighbourIntegrationOptions = value;
        NotifyPropertyChanged("NaturalNeighbourMethodOptions");
      }
    }

    [LocalizedCategory("Category_Gridding_MethodOptions"),
     Browsable(true),
     LocalizedDescription("Toggle_MoreOptions_Description"),
     LocalizedDisplayName("Toggle_MoreOptions"),
     TypeConverter(typeof(ExpandableObjectConverter)),
     CustomTypeEditor(itemDisplayPanelType: ItemDisplayPanelType.FloatingTopDown),
     PropertyId("ID_Gridding_NearestNeighbourMethodOptions")]
    public NearestNeighbourIntegrationOptionsVm NearestlNeighbourMethodOptions
    {
      get { return _nearestNeighbourIntegrationOptions; }

      set
      {
        _nearestNeighbourIntegrationOptions = value;
        NotifyPropertyChanged("NearestlNeighbourMethodOptions");
      }
    }

    [Browsable(false), LocalizedCategory("Category_Gridding_GridGeometry"),
     LocalizedDescription("Gridding_DefineCellSize_Description"),
     LocalizedDisplayName("Gridding_DefineCellSize")]
    public bool DefineCellSize
    {
      get { return _defineCellSize; }
      set
      {
        _defineCellSize = value;
        NotifyPropertyChanged("DefineCellSize");
      }
    }

    /// <summary>
    /// Cell size editor; text equal to the localized "Auto", or empty text, lets the engine pick
    /// the cell size, otherwise the number is used for both X and Y.
    /// </summary>
    [Browsable(true), LocalizedCategory("Category_Gridding_GridGeometry"),
     LocalizedDescription("Gridding_CellSize_Description"),
     LocalizedDisplayName("Gridding_CellSize")]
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
    /// When true, the raster extent comes from ClipDataBound as origin and size; when false the
    /// extent is automatic.
    /// </summary>
    [Browsable(true), LocalizedCategory("Category_Gridding_GridGeometry"),
     LocalizedDescription("Gridding_ClipDataOption_Description"),
     LocalizedDisplayName("Gridding_ClipDataOption"), PropertyId("ID_ClipDataOption")]
    public bool ClipDataOption
    {
      get { return _clipDataOption; }
      set
      {
        _clipDataOption = value;
        NotifyPropertyChanged("ClipDataOption");
      }
    }

    [Browsable(true), LocalizedCategory("Category_Gridding_GridGeometry"),
     LocalizedDescription("Gridding_ClipDataBound_Description"),
     LocalizedDisplayName("Gridding_ClipDataBound"), CustomTypeEditor(itemDisplayPanelType: ItemDisplayPanelType.SettingsOption), PropertyId("ID_ClipDataBound")]
    public GriddingRasterBoundVm ClipDataBound
    {
      get { return _clipDataBound; }
      set
      {
        _clipDataBound = value;
        NotifyPropertyChanged("ClipDataBound");
      }
    }

    [LocalizedCategory("Category_Gridding_GridGeometry"), Browsable(true),
     LocalizedDescription("Toggle_MoreOptions_Description"),
     LocalizedDisplayName("Toggle_MoreOptions"),
     TypeConverter(typeof(ExpandableObjectConverter)),
     CustomTypeEditor(itemDisplayPanelType: ItemDisplayPanelType.FloatingTopDown),
     PropertyId("ID_Gridding_ProjectionOptions")]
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

    [LocalizedCategory("Category_Output"), Browsable(true),
    LocalizedDescription("Common_OutputFile_Description"),
    LocalizedDisplayName("Common_OutputFile"),
    CustomTypeEditor(itemDisplayPanelType: ItemDisplayPanelType.CreateNewRasterFile)]
    public OutputSelector RasterOutputSelector
    {
      get
      {
        return _rasterOutputSelector;
      }

      set
      {
        _rasterOutputSelector = value;
        NotifyPropertyChanged("RasterOutputSelector");
      }
    }

    [Browsable(false)]
    public GriddingOptionsVm OptionsVm
    {
      get
      {
        return _optionsVm;
      }

      set
      {
        _optionsVm = value;
        NotifyPropertyChanged("OptionsVm");
      }
    }

    [Browsable(false)]
    public LasFilterRuleVM LasFilterVM
    {
      get
      {
        return _lasFilterRuleVM;
      }

      set
      {
        _lasFilterRuleVM = value;
        NotifyPropertyChanged("LasFilterVM");
      }
    }

    /// <summary>
    /// Read when building the data conditioning for the interpolation;
    /// UpdateDataConditioningCollection keeps it in step with the field selection.
    /// </summary>
    [Browsable(false)]
    public KeyValueSelectorVm<string, GriddingOptionsModel> DataConditioningCollection
    {
      get
      {
        return _dataConditioningCollection;
      }

      set
      {
        _dataConditioningCollection = value;
        NotifyPropertyChanged("DataConditioningCollection");
      }
    }

    /// <summary>
    /// Template model copied into new data conditioning entries.
    /// </summary>
    [Browsable(false)]
    public GriddingOptionsModel OptionsModel
    {
      get
      {
        return _optionsModel;
      }

      set
      {
        _optionsModel = value;
        NotifyPropertyChanged("OptionsModel");
      }
    }

    /// <summary>
    /// Gets ProcessCommand.
    /// </summary>
    [Browsable(false)]
    public ICommand ProcessCommand => _processCommand ?? (_processCommand = new RelayCommand(param => PerformGridding(), param => CanApply()));

    /// <summary>
    /// Runs from the process command: captures the options, stops on an input TAB with no
    /// coordinate system, stops quietly if any input file is missing or an input table is unsaved,
    /// then attaches grouping to every input and starts the operation.
    /// </summary>
    private void PerformGridding()
    {
      // * If input files are present then only capture the setting from UI
      if (!string.IsNullOrEmpty(_recentInputFileUpload.SelectedValue))
      {
        // With no input file selected, the options captured by an earlier run in
        // _currentInterpolationOptions are used again.
        _currentInterpolationOptions = GetRasterInterpolationOptions();
      }

      // A TAB input with a blank coordinate system string cannot be gridded, so the run ends with
      // an exception carrying a localized message.
      if (_currentInterpolationOptions.InputDetails.Any(x => x.FileType == RasterInterpolationInputFileType.TELTATRO_TAB &&
                      (string.IsNullOrWhiteSpace(x.CoordSysString))))
      {
        // Non-mappable TAB file not supported.
        throw new Exception(Strings.ResourceManager.GetString("NonMappableTabFileNotSupported"));
      }

      // Nothing happens unless every input path exists on disk.
      if (_currentInterpolationOptions.InputDetails.All(item => File.Exists(item.FilePath)))
      {
        // The output path typed in the output selector becomes the operation's output file.
        OutputFileUpload.OutputFileCompletePath = RasterOutputSelector.FileName;
        string[] vectorfiles = _currentInterpolationOptions.InputDetails.Select(v => v.FilePath).ToArray(); //get all source vectorfiles involved in op

        //need to check for any unsaved tab files
        if (CheckUnSavedFiles(vectorfiles) == false)
        {
          return;
        }

        // The display-on-completion choice from the output selector replaces the default taken
        // from preferences.
        _outputSetting.DisplayOutput = RasterOutputSelector.OutputSettings.DisplayOutput;
        RasterInterpolationGrouping grouping = null;
        // Grouping is sent only when a grouping column and a group selection have been made.
        if (GroupSelectionVm != null && GroupSelectionVm.GroupingVm != null && GroupSelectionVm.GroupingVm.SelectionMade)
        {
          grouping = new RasterInterpolationGrouping();
          grouping.Apply = true;
          // Position 0 of the column selector is the prompt text, so selector index 3 is column 2
          // of the input.
          grouping.ColumnIndex = (uint)(GroupSelectionVm.SelectedColumn.SelectedIndex - 1);
          grouping.DataType = RasterBandDataType.AsciiString;
          GroupSelectionVm.GroupingVm.GetSelectedGroups(ref grouping);
        }

        // Every input shares the same grouping object; the loop order has no effect on the result.
        for (int i = _currentInterpolationOptions.InputDetails.Count - 1; i >= 0; i--)
        {
          _currentInterpolationOptions.InputDetails[i].Grouping = grouping;
        }

        // The captured options wait in _currentInterpolationOptions, where GetOperationUnit reads
        // them.
        ApplyOperation();
      }
    }

    /// <summary>
    /// Returns true when none of the given tables has unsaved edits; otherwise shows one error
    /// message naming the aliases of the edited tables and returns false.
    /// </summary>
    private bool CheckUnSavedFiles(string[] vectorfiles = null)
    {
      IList<string> tobesavedlist = new List<string>();
      var tableUtility = new TableUtility();
      if (vectorfiles != null)
      {
        foreach (var vector in vectorfiles)
        {
          if (tableUtility.IsTableDirty(vector))
          {
            tobesavedlist.Add(vector);
          }
        }
      }

      string resMessage = Strings.UnSavedTabFile_Msg;
      string tablelistString = "";
      if (tobesavedlist.Count > 0)
      {
        foreach (var tobesave in tobesavedlist)
        {
          // Dirty tables are matched to open tables by file name; tables without an alias are left
          // out of the message.
          var table = TeltaTro.RasterEngine.OM.MiUtility.Instance.TableList.FirstOrDefault(v => v.TableFileName == tobesave);
          if (!string.IsNullOrEmpty(table?.TableAlias))
          {
            tablelistString += table?.TableAlias + ",";
          }
        }

        // The trailing comma is dropped, so aliases Roads and Wells give the text "Roads,Wells"
        // inside the resource message.
        string uiMsg = string.Format(resMessage, tablelistString.Substring(0, tablelistString.Length - 1));
        MessageUIEventArgs msg = new MessageUIEventArgs { Message = uiMsg, Image = MessageBoxUIImage.Error, Buttons = MessageUIButton.OK };
        OnRequestMessageDisplay(msg);
        return false;
      }

      return true;
    }

    /// <summary>
    /// Decides whether the process command is enabled; every test must pass for it to return true.
    /// </summary>
    private bool CanApply()
    {
      // Rejects the panel when it or the output has errors, when no output is set, when no input
      // file is selected, when the output folder is read-only or when an error text is present;
      // the empty-selection test also applies in multi-file mode.
      if (HasError ||
          (!IsMultiFileInputGridding && !_recentInputFileUpload.HasValue) ||
          !OutputFileUpload.HasValue ||
          OutputFileUpload.HasError ||
          string.IsNullOrEmpty(_recentInputFileUpload.SelectedValue) ||
          RasterOutputSelector.IsDirectoryReadOnly || !string.IsNullOrEmpty(Error))
      {
        return false;
      }

      // Negative search radii, an invalid cell size or an error in the selected method's option
      // model block processing.
      if (DistanceX < 0 || DistanceY < 0 || GriddingCellSize.HasError || SelectedMethodOptionsHasError())
      {
        return false;
      }

      // Multi-file panels need at least one file in the first group.
      if (IsMultiFileInputGridding && !(MultiInputFileUpload?.FileGroups?.FirstOrDefault()?.FilesInGroup?.Count > 0))
      {
        return false;
      }

      // With sectors on, both point counts must be at least 1, and with nearest points on the
      // minimum must not exceed the maximum.
      if (ApplySectorSupport)
      {
        if (MinPointsPerSector < 1 || MaxPointsPerSector < 1 || UseNearestPoints && MinPointsPerSector > MaxPointsPerSector)
        {
          return false;
        }
      }

      // MaxSideLength is only visible for triangulation.
      // So if method is triangulation valiadte MaxSideLenght value
      if (GriddingMethods.SelectedValue.Value == (byte) GridCreationMethodTypes.Triangulation &&
          _maxSideLength <= 0)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Returns the HasError flag of the option model for the selected method.
    /// </summary>
    private bool SelectedMethodOptionsHasError()
    {
      // Methods with no case here, such as the elevation model, keep true, so CanApply stays false
      // for them.
      bool hasError = true;
      switch (_griddingMethods.SelectedValue.Value)
      {
        case (byte) GridCreationMethodTypes.DataDensity:
          hasError = DataDensityMethodOptions.HasError;
          break;
        case (byte) GridCreationMethodTypes.DataPointSeparation:
          hasError = DataPointSeparationMethodOptions.HasError;
          break;
        case (byte) GridCreationMethodTypes.InverseDistanceWeighting:
          hasError = IdwMethodOptions.HasError;
          break;
        case (byte) GridCreationMethodTypes.MinimumCurvature:
          hasError = MinimumCurvatureMethodOptions.HasError;
          break;
        case (byte) GridCreationMethodTypes.NaturalNeighbor:
          hasError = NaturalNeighbourMethodOptions.HasError;
          break;
        case (byte) GridCreationMethodTypes.NearestNeighbor:
          hasError = NearestlNeighbourMethodOptions.HasError;
          break;
        case (byte) GridCreationMethodTypes.Stamp:
          hasError = StampingMethodOptions.HasError;
          break;
        case (byte) GridCreationMethodTypes.Triangulation:
          hasError = TriangulationMethodOptions.HasError;
          break;
      }

      return hasError;
    }

    /// <summary>
    /// LAS filtering applies when any multi-file group holds LAS files, or when the single input
    /// has a .las or .laz extension in any letter case.
    /// </summary>
    public bool IslasFilteringApplicable()
    {
      bool islasdetected = false;
      if (IsMultiFileInputGridding)
      {
        if (MultiInputFileUpload != null && MultiInputFileUpload.FileGroups.Count > 0)
        {
          // One LAS group is enough for filtering to apply to the whole run.
          islasdetected = MultiInputFileUpload.FileGroups.Any(x => x.FileType == RasterInterpolationInputFileType.LAS);
        }
      }
      else
      {
        string extension = string.Empty;
        extension = Path.GetExtension(_recentInputFileUpload.SelectedValue).ToLower();
        islasdetected = extension.Equals(".laz") || extension.Equals(".las");
      }

      return islasdetected;
    }

    /// <summary>
    /// Grouping never applies to minimum curvature; for multi-file input every group must be LAS or
    /// TAB, and a single input always allows it.
    /// </summary>
    public bool IsGroupingApplicable()
    {
      bool res = true;

      // In case of MinimumCurvature the grouping is not applicable
      if (_griddingMethods.SelectedValue.Value == (byte)GridCreationMethodTypes.MinimumCurvature)
      {
        return false;
      }

      if (IsMultiFileInputGridding)
      {
        if (MultiInputFileUpload != null && MultiInputFileUpload.FileGroups.Count > 0)
        {
          // An empty or missing group list leaves the result true.
          res = MultiInputFileUpload.FileGroups.All(x => x.FileType == RasterInterpolationInputFileType.LAS || x.FileType == RasterInterpolationInputFileType.TELTATRO_TAB);
        }
      }
      else
      {
        return true;
      }

      return res;
    }

    /// <summary>
    /// Builds the shared interpolation options from the panel: cell size, extent, cache
    /// preferences, input files and field indexes, output driver and coordinate system, data
    /// conditioning, coordinate clipping and LAS filtering. Any exception is logged and null is
    /// returned.
    /// </summary>
    public RasterInterpolationOptions GetRasterInterpolationOptions()
    {
      try
      {
        RasterInterpolationOptions currentOptions = new RasterInterpolationOptions();

        currentOptions.InterpolateFeatures = InterpolateAlongEdges;
        // Empty text or the localized "Auto", compared without case, lets the engine choose the
        // cell size.
        if (string.IsNullOrEmpty(_griddingCellSizeVm.CellSize?.EditableText) || _griddingCellSizeVm.CellSize.EditableText.ToLower().Equals(Strings.ResourceManager.GetString("Auto").ToLower()))
        {
          currentOptions.Geometry.CellSize.Auto = true;
        }
        else
        {
          currentOptions.Geometry.CellSize.Auto = false;
          // The same number is used for X and Y, so "25" gives square 25 by 25 cells; double.Parse
          // reads the text with the current culture.
          currentOptions.Geometry.CellSize.X = double.Parse(_griddingCellSizeVm.CellSize.EditableText);
          currentOptions.Geometry.CellSize.Y = double.Parse(_griddingCellSizeVm.CellSize.EditableText);
        }

        // Clipping fixes the extent to the given origin and size; otherwise the extent is
        // automatic.
        if (ClipDataOption)
        {
          currentOptions.Geometry.Extent.Auto = false;
          currentOptions.Geometry.Extent.OriginX = ClipDataBound.OriginX;
          currentOptions.Geometry.Extent.OriginY = ClipDataBound.OriginY;
          currentOptions.Geometry.Extent.Type = RasterInterpolationExtentType.ExtentOriginSize;
          currentOptions.Geometry.Extent.ExtentX = ClipDataBound.ExtentX;
          currentOptions.Geometry.Extent.ExtentY = ClipDataBound.ExtentY;
        }
        else
        {
          currentOptions.Geometry.Extent.Auto = true;
        }

        var pref = PreferenceProvider.GetGriddingPreference();
        string tempPath = pref.GriddingTempDirectory;
        // A missing or blank gridding temp folder falls back to the system temp path.
        if (string.IsNullOrWhiteSpace(tempPath) || !Directory.Exists(tempPath))
        {
          tempPath = System.IO.Path.GetTempPath();
        }

        currentOptions.Preferences.TemporaryDirectory = tempPath;
        currentOptions.Preferences.AutoCacheSize = pref.GriddingUseAutoSize;
        // The cache size preference is cast to ulong as it stands.
        currentOptions.Preferences.CacheSize = (ulong)pref.GriddingCacheSize;

        RasterInterpolationInputFileDetails inputDetails = new RasterInterpolationInputFileDetails();
        string extension = string.Empty;
        // LAS detection uses the extension of the single input; it also decides the output
        // coordinate system branch below in multi-file mode.
        extension = Path.GetExtension(_recentInputFileUpload.SelectedValue).ToLower();
        bool islasdetected = extension.Equals(".laz") || extension.Equals(".las");
        // Multi-file input takes its input list from the multi-file model; the field index and
        // file type steps below apply only to a single input.
        if (IsMultiFileInputGridding)
        {
          currentOptions.InputDetails = MultiInputFileUpload.GetAllInputFiles();
        }
        else
        {
          if (islasdetected)
          {
            inputDetails.FilePath = _recentInputFileUpload.SelectedValue;
          }
          else if (Path.GetFileNameWithoutExtension(_recentInputFileUpload.SelectedValue) == "Selection")
          {
            // A file named "Selection", with any extension, is passed by its path as is.
            inputDetails.FilePath = _recentInputFileUpload.SelectedValue;
          }
          else
          {
            // Tables whose format is neither Random nor Table are first committed to a temporary
            // native .tab file, and that copy is gridded instead.
            if (_dataModel.SelectedVectorTable.TableDataFormat != TableDataFormat.Random &&
                _dataModel.SelectedVectorTable.TableDataFormat != TableDataFormat.Table)
            {
              _tempTablePath = RasterConfig.GetUserPreferences().Common.TempDirectory;

              if (string.IsNullOrEmpty(_tempTablePath))
              {
                _tempTablePath = System.IO.Path.GetTempPath();
              }

              // A fresh GUID name keeps each run's temporary table apart; the path and name are
              // kept in fields for the clean-up action built in GetOperationUnit.
              _tempTableName = Guid.NewGuid().ToString();
              _tempTablePath = _tempTablePath + "\\" + _tempTableName + ".tab";
              // Double quotes inside the alias and path are doubled so the quoted names stay
              // intact in the command, for example an alias of A"B becomes "A""B".
              var cmd = $"Commit Table \"{_dataModel.SelectedVectorTable.TableAlias?.Replace("\"", "\"\"")}\" As \"{_tempTablePath.Replace("\"", "\"\"")}\" TYPE NATIVE Charset \"WindowsLatin1\"";
              LogUtil.WriteLog("Commit Table command -" + cmd);
              MiMapBasicUtility.ExecuteMapBasicCommand(cmd);
              inputDetails.FilePath = _tempTablePath;
            }
            else
            {
              inputDetails.FilePath = _recentInputFileUpload.SelectedValue;
            }
          }

          // Only TAB inputs carry the table's coordinate system; LAS inputs get just their file
          // type.
          if (islasdetected)
          {
            inputDetails.FileType = RasterInterpolationInputFileType.LAS;
          }
          else
          {
            inputDetails.CoordSysString = _dataModel.CoordSysCaluse;
            inputDetails.FileType = RasterInterpolationInputFileType.TELTATRO_TAB;
          }

          // * To dynamically access columns names from property grid
          foreach (string value in GriddingSelectedFields.GriddingOutputFields.SelectedItems)
          {
            // LAS fields are located by their position in the column names read by Initialize.
            if (_columnNames != null && islasdetected)
            {
              inputDetails.DataFieldIndexes.Add((uint)Array.IndexOf(_columnNames, value));
            }
            else
            {
              ColumnDetail columnDetail = _dataModel.ColumnList.FirstOrDefault(detail => detail.Name == value);
              if (columnDetail != null)
              {
                // Table columns are numbered from 1 and the engine's field indexes from 0, so
                // column number 3 gives index 2; names with no matching column are skipped.
                inputDetails.DataFieldIndexes.Add((uint)(columnDetail.ColumnNum - 1));
              }
            }
          }

          currentOptions.InputDetails.Add(inputDetails);
        }

        currentOptions.OutputDetails.AutoDataType = true;
        // An empty driver id from the output selector falls back to the fixed id "MI_MRR".
        currentOptions.OutputDetails.DriverId = string.IsNullOrEmpty(RasterOutputSelector.DriverId) ? "MI_MRR" : RasterOutputSelector.DriverId;
        currentOptions.OutputDetails.FilePath = RasterOutputSelector.FileName;

        // The output starts with the selected table's coordinate system; the LAS branch also
        // allows for a missing data model, in which case the string is empty.
        if (islasdetected)
        {
          currentOptions.OutputDetails.CoordSysString = _dataModel == null ? "" : _dataModel.CoordSysCaluse;
        }
        else
        {
          currentOptions.OutputDetails.CoordSysString = _dataModel.CoordSysCaluse;
        }

        string projectionString = string.Empty;

        // A projection chosen in the settings replaces that coordinate system only when neither
        // the category nor the sub-category is the "none" entry.
        if (ProjectionSettings.VectorProjectionSetting.ProjectionModes.SelectedValue != Strings.ResourceManager.GetString("ProjectionSettings_None")
          && string.Intern(ProjectionSettings.VectorProjectionSetting.SubProjectionModes.SelectedValue) !=
          Strings.ResourceManager.GetString("ProjectionSettings_None"))
        {
          projectionString = ProjectionManager.GetProjectionString(ProjectionSettings.VectorProjectionSetting.ProjectionModes.SelectedValue,
          string.Intern(ProjectionSettings.VectorProjectionSetting.SubProjectionModes.SelectedValue));
        }

        if (!string.IsNullOrEmpty(projectionString))
        {
          currentOptions.OutputDetails.CoordSysString = projectionString;
        }

        // One conditioning object per collection entry; entries without a model are skipped.
        currentOptions.DataConditioning = new List<RasterDataConditioning>();
        foreach (var data in DataConditioningCollection.ItemSource)
        {
          var conditionData = new RasterDataConditioning();
          var model = data.Value;
          if (model != null)
          {
            // Invalid values and ranges are sent only when the invalid flag is on, even if lines
            // exist.
            if (model.IsInValidRangeSpecified)
            {
              foreach (var line in model.InValidValueLines)
              {
                conditionData.AddValue(line.InvalidValue);
              }

              foreach (var line in model.InValidRangeLines)
              {
                conditionData.AddRange(line.LowerLimit, line.UpperLimit);
              }
            }

            if (model.IsBackGroundConversionSpecified)
            {
              conditionData.SetBackground(true, model.BackGroundConversionValue);
            }

            if (model.IsBelowCapValueSpecified)
            {
              conditionData.SetMinimumCapping(true, model.BelowCapValue);
            }

            if (model.IsAboveCapValueSpecified)
            {
              conditionData.SetMaximumCapping(true, model.AboveCapValue);
            }

            // The band index tells the engine which selected field the conditioning applies to.
            conditionData.BandIndex = (uint)model.BandIndex;

            currentOptions.DataConditioning.Add(conditionData);
          }
        }

        // The coordinate clipping method is the int value of the selected clip region key cast to
        // the engine enum.
        currentOptions.CoordinateConditioning.Method =
            (RasterInterpolationCoordinateConditioningMethod)
                ((int)OptionsVm.ClipRegionTypesVm.SelectedValue.Key);
        // Points are kept inside the polygon only when the action key is "Clip_RetainInside".
        currentOptions.CoordinateConditioning.KeepWithinPolygon =
            OptionsVm.ActionTypesVm.SelectedValue.Key == "Clip_RetainInside";

        // Each method clears the settings it does not use: None and Polygon zero the rectangle,
        // None and Rectangle clear the polygon file.
        switch (currentOptions.CoordinateConditioning.Method)
        {
          case RasterInterpolationCoordinateConditioningMethod.None:
            currentOptions.CoordinateConditioning.PolygonFile = string.Empty;
            currentOptions.CoordinateConditioning.MinimumX = 0;
            currentOptions.CoordinateConditioning.MinimumY = 0;
            currentOptions.CoordinateConditioning.MaximumX = 0;
            currentOptions.CoordinateConditioning.MaximumY = 0;
            break;
          case RasterInterpolationCoordinateConditioningMethod.Rectangle:
            currentOptions.CoordinateConditioning.PolygonFile = string.Empty;
            currentOptions.CoordinateConditioning.MinimumX = OptionsVm.ClipRectangleRegionVm.XMin;
            currentOptions.CoordinateConditioning.MinimumY = OptionsVm.ClipRectangleRegionVm.YMin;
            currentOptions.CoordinateConditioning.MaximumX = OptionsVm.ClipRectangleRegionVm.XMax;
            currentOptions.CoordinateConditioning.MaximumY = OptionsVm.ClipRectangleRegionVm.YMax;
            break;
          case RasterInterpolationCoordinateConditioningMethod.Polygon:
            currentOptions.CoordinateConditioning.PolygonFile = OptionsVm.PolygonTypesVm.SelectedValue.Key;
            currentOptions.CoordinateConditioning.MinimumX = 0;
            currentOptions.CoordinateConditioning.MinimumY = 0;
            currentOptions.CoordinateConditioning.MaximumX = 0;
            currentOptions.CoordinateConditioning.MaximumY = 0;
            break;
        }

        // LAS filter rules are attached only when a LAS input is present.
        if (IslasFilteringApplicable())
        {
          currentOptions.LASFilter = LasFilterVM.GetLasFilterProperties();
        }

        return currentOptions;
      }
      catch (Exception ex)
      {
        // On failure the exception is logged and null is returned.
        LogUtil.WriteLog(ex);
        return null;
      }
    }

    /// <summary>
    /// Performs the generate grid operation
    /// </summary>
    protected override void RasterOperation(string inputfile, string outputfile = "", string driverId = "",
      bool diplayoption = true, RasterOperationTracker operationTracker = null, IRasterProgressTracker tracker = null, OperationUnit op = null)
    {
      // Runs the reflected static interpolation call held by the unit; a null unit does nothing.
      try
      {
        if (op == null)
        {
          return;
        }

        // The target is null because the RasterInterpolation methods are called as static methods
        // with the parameters prepared by GetOperationUnit.
        op.method.Invoke(null, op.parameters);
      }
      finally
      {
        // Runs in finally, so the temporary table copy is removed whether the interpolation
        // succeeds or throws.
        op?.FinalizationAction?.Invoke();
      }
    }

    /// <summary>
    /// Turns the captured options into an OperationUnit: works out per-band output names, sets
    /// finalization and creation options, builds the options for the selected method, picks the
    /// matching RasterInterpolation method by name, and adds a clean-up action for a temporary
    /// table copy.
    /// </summary>
    protected override OperationUnit GetOperationUnit(string inputfile, string outputfile = "", 
      string driverId = "", bool diplayoption = true, RasterOperationTracker operationTracker = null, IRasterProgressTracker tracker = null)
    {
      OperationUnit op = null;
      RasterInterpolationOptions currentOptions = _currentInterpolationOptions;

      // Without captured options there is nothing to run, and a null unit is returned.
      if (_currentInterpolationOptions == null)
      {
        return null;
      }

      _outputFileNames.Clear();
      // More than one selected field, or more than one field index on the first multi-file input,
      // means several bands.
      if (GriddingSelectedFields.GriddingOutputFields.SelectedItems.Count > 1 ||
          (IsMultiFileInputGridding && currentOptions.InputDetails.First().DataFieldIndexes.Count > 1))
      {
        // Drivers that cannot hold several bands write one file per band, and their names are
        // collected so each can be opened afterwards.
        if (!RasterDriverUtil.GetDriverCapabilities(RasterOutputSelector.DriverId).SupportsMultipleBand)
        {
          string[] outputFileNames;
          RasterInterpolation.GetOutputFileNames(currentOptions, out outputFileNames, null);
          if (outputFileNames != null)
          {
            _outputFileNames.AddRange(outputFileNames.ToList());
          }
        }
      }

      // Defaults: no overviews, statistics always computed, including overviews.
      RasterFinalizationOptions finalizationOptions = new RasterFinalizationOptions();
      finalizationOptions.BuildOverviews = BuildOverviewOption.None;
      finalizationOptions.ComputeStatistics = ComputeStatisticsOption.AlwaysCompute;
      finalizationOptions.StatisticsMode = RasterStatisticsMode.IncludingOverviews;
      // For .mrr output, in any letter case, overviews are flushed and built.
      if (RasterOutputSelector.OutputSettings.Extension.ToLower().Equals(".mrr"))
      {
        finalizationOptions.BuildOverviews = BuildOverviewOption.FlushAndBuildOverviews;
        // Saving is forced with the statistics when the output is to be displayed or overviews are
        // to be created.
        finalizationOptions.StatisticsMode = RasterOutputSelector.OutputSettings.DisplayOutput ||
                                             RasterOutputSelector.OutputSettings.Compression.CreateOverviews
                  ? RasterStatisticsMode.IncludingOverviewsForceMmrSave
                  : RasterStatisticsMode.IncludingOverviews;
        finalizationOptions.ComputeStatistics = ComputeStatisticsOption.AlwaysCompute;
      }

      var creationOptions = RasterOutputSelector.OutputSettings.GetRasterCreationInfo();

      RasterApiOptions rasterApiOptions = new RasterApiOptions()
      {
        FinalizationOptions = finalizationOptions,
        CreationOptions = creationOptions
      };

      // Only the option model of the selected method is read; each case ends by choosing the
      // engine method by name and setting its parameter array in the order that method takes them.
      switch (_griddingMethods.SelectedValue.Value)
      {
        case (byte)GridCreationMethodTypes.InverseDistanceWeighting:
          RasterInterpolationIDW idwOption = new RasterInterpolationIDW();
          // The IDW model enum is taken from the selector's position, so the list order must match
          // the enum values.
          idwOption.WeightingModel.Model = (RasterInterpolationIDWModel)_idwMethodOptions.IdwModels.SelectedIndex;
          idwOption.WeightingModel.Nugget = _idwMethodOptions.Nugget;
          idwOption.WeightingModel.Power = _idwMethodOptions.Power;
          idwOption.WeightingModel.Range = _idwMethodOptions.Range;
          // Taper bounds and background are sent only when tapering is on.
          idwOption.WeightingModel.Taper.Apply = _idwMethodOptions.Tapper;
          if (idwOption.WeightingModel.Taper.Apply)
          {
            idwOption.WeightingModel.Taper.From = _idwMethodOptions.TaperFrom;
            idwOption.WeightingModel.Taper.To = _idwMethodOptions.TaperTo;
            idwOption.WeightingModel.Taper.Background = _idwMethodOptions.TaperBackground;
          }

          // Elliptical mode sends both radii and the search angle.
          if (GriddingSearchModes.SelectedValue.Value == (byte) ViewModels.GriddingSearchModes.Elliptical)
          {
            idwOption.Search.Type = RasterInterpolationSearchType.Elliptical;
            idwOption.Search.RadiusX = _distanceX;
            idwOption.Search.RadiusY = _distanceY;
            idwOption.Search.Orientation = Convert.ToDouble(SearchAngle.Value);
            idwOption.Search.Increment = 1;
          }
          else
          {
            // Any other mode is sent as an ellipse with both radii equal to DistanceX and no
            // rotation, that is a circle; DistanceY and the angle are ignored.
            idwOption.Search.Type = RasterInterpolationSearchType.Elliptical;
            idwOption.Search.RadiusX = _distanceX;
            idwOption.Search.RadiusY = _distanceX;
            idwOption.Search.Orientation = 0;
            idwOption.Search.Increment = 1;
          }

          // Sector values are sent only when sector support is on.
          idwOption.Search.Sectors.Apply = ApplySectorSupport;
          if (idwOption.Search.Sectors.Apply)
          {
            idwOption.Search.Sectors.Count = NoOfSectors;
            idwOption.Search.Sectors.MinimumCount = MinValidSectors;
            idwOption.Search.Sectors.MinimumPoints = MinPointsPerSector;
            idwOption.Search.Sectors.UseNearestPoints = UseNearestPoints;
            if (idwOption.Search.Sectors.UseNearestPoints)
            {
              idwOption.Search.Sectors.MaximumPoints = MaxPointsPerSector;
            }
            else
            {
              idwOption.Search.Sectors.MaximumPoints = 0;
            }

            idwOption.Search.Sectors.Orientation = (double)SectorOrientation.Value;
          }

          // Data units send the custom unit code; any other units type sends the chosen distance
          // unit.
          idwOption.ParameterType.UnitsType = (RasterInterpolationParameterUnitsType)
              ParameterUnitTypes.SelectedValue.Value;
          if (idwOption.ParameterType.UnitsType == RasterInterpolationParameterUnitsType.Data)
          {
            idwOption.ParameterType.UnitCode = TeltaTroUnitCode.Custom;
          }
          else
          {
            idwOption.ParameterType.UnitCode = DistanceUnitCode.SelectedValue.Value;
          }
          
          idwOption.Smoothing.Type =
              (RasterInterpolationSmoothingType)_idwMethodOptions.SmoothingMethods.SelectedValue.Value;
          // The cast drops any fraction, so a level of 2.7 becomes 2.
          idwOption.Smoothing.Level = (uint)_idwMethodOptions.SmoothingLevel.CurrentValue;

          // A level that comes out as 0, including any value below 1, turns smoothing off and
          // sends level 1.
          if (idwOption.Smoothing.Level == 0)
          {
            idwOption.Smoothing.Type = RasterInterpolationSmoothingType.None;
            idwOption.Smoothing.Level = 1;
          }

          // Clipping value 2 sends near and far limits, 1 sends only the near limit, 3 clips to a
          // polygon file, and anything else sends no clipping.
          if (_idwMethodOptions.Clipping.SelectedValue.Value == 2)
          {
            idwOption.Clip.Method = RasterInterpolationClipMethod.Both;
            idwOption.Clip.Near = ConvertBasedOnParameterUnit(_idwMethodOptions.Near.Value);
            idwOption.Clip.Far = ConvertBasedOnParameterUnit(_idwMethodOptions.Far.Value);
          }
          else if (_idwMethodOptions.Clipping.SelectedValue.Value == 1)
          {
            idwOption.Clip.Method = RasterInterpolationClipMethod.Low;
            idwOption.Clip.Near = ConvertBasedOnParameterUnit(_idwMethodOptions.Near.Value);
          }
          else if (_idwMethodOptions.Clipping.SelectedValue.Value == 3)
          {
            idwOption.Clip.Method = RasterInterpolationClipMethod.Polygon;
            idwOption.Clip.KeepWithinPolygon = _idwMethodOptions.ActionTypesVm.SelectedValue.Key == "Clip_RetainInside";
            idwOption.Clip.PolygonFile = _idwMethodOptions.PolygonTypesVm.SelectedValue.Key;
          }
          else
          {
            idwOption.Clip.Method = RasterInterpolationClipMethod.None;
          }

          RasterInterpolationCoincidentPoint coicidentPoints = new RasterInterpolationCoincidentPoint();
          coicidentPoints.Method =
              (RasterInterpolationCoincidentPointMethod)_idwMethodOptions.CoincidentPointMethods.SelectedValue.Value;
          // The range is automatic when the coincident point method is None or the range text is
          // the localized "Auto"; otherwise the text is parsed as a number.
          if (coicidentPoints.Method == RasterInterpolationCoincidentPointMethod.None
              || _idwMethodOptions.CoincidentPointsRange.Range.EditableText.ToLower()
              .Equals(Strings.ResourceManager.GetString("Auto").ToLower()))
          {
            coicidentPoints.AutoRange = true;
            coicidentPoints.Range = 0;
          }
          else
          {
            coicidentPoints.AutoRange = false;
            coicidentPoints.Range = double.Parse(_idwMethodOptions.CoincidentPointsRange.Range.EditableText);
          }

          currentOptions.CoincidentPoint = coicidentPoints;

          // The engine method is found by name, so renaming it in RasterInterpolation would leave
          // op.method null.
          op = new OperationUnit(typeof(RasterInterpolation).GetMethod("InterpolateIDW"));
          op.parameters = new object[] { currentOptions, idwOption, rasterApiOptions, tracker };
          break;

        case (byte)GridCreationMethodTypes.DataDensity:
          RasterInterpolationDensity densityOption = new RasterInterpolationDensity();
          densityOption.Normalise = _dataDensityMethodOptions.NormalizeByArea;
          // Input values are used as sample counts only when at least one field is selected and
          // the option asks for it.
          densityOption.BiasByInput = false;
          if (GriddingSelectedFields.GriddingOutputFields.SelectedItems.Count != 0)
          {
            densityOption.BiasByInput = _dataDensityMethodOptions.UseFieldInputAsSampleCount;
          }

          if (GriddingSearchModes.SelectedValue.Value == (byte)ViewModels.GriddingSearchModes.Elliptical)
          {
            densityOption.Search.Type = RasterInterpolationSearchType.Elliptical;
            densityOption.Search.RadiusX = _distanceX;
            densityOption.Search.RadiusY = _distanceY;
            densityOption.Search.Orientation = Convert.ToDouble(SearchAngle.Value);
          }
          else
          {
            densityOption.Search.Type = RasterInterpolationSearchType.Elliptical;
            densityOption.Search.RadiusX = _distanceX;
            densityOption.Search.RadiusY = _distanceX;
            densityOption.Search.Orientation = 0;
          }

          // Data density supports only polygon clipping (value 3); every other clipping value
          // means none.
          if (_dataDensityMethodOptions.Clipping.SelectedValue.Value == 3)
          {
            densityOption.Clip.Method = RasterInterpolationClipMethod.Polygon;
            densityOption.Clip.KeepWithinPolygon = _dataDensityMethodOptions.ActionTypesVm.SelectedValue.Key ==
                                                   "Clip_RetainInside";
            densityOption.Clip.PolygonFile = _dataDensityMethodOptions.PolygonTypesVm.SelectedValue.Key;
          }
          else
          {
            densityOption.Clip.Method = RasterInterpolationClipMethod.None;
          }

          densityOption.Kernel =
              (RasterInterpolationDensityKernel)_dataDensityMethodOptions.DataDensityKernels.SelectedValue.Value;
          // A sharpening level is sent only with the Gaussian kernel.
          if (densityOption.Kernel == RasterInterpolationDensityKernel.Gaussian)
          {
            densityOption.SharpeningLevel = new GaussianSharpeningLevel();
            densityOption.SharpeningLevel.Value = _dataDensityMethodOptions.SharpeningLevel.CurrentValue;
          }

          densityOption.ParameterType.UnitsType = (RasterInterpolationParameterUnitsType)
              ParameterUnitTypes.SelectedValue.Value;
          if (densityOption.ParameterType.UnitsType == RasterInterpolationParameterUnitsType.Data)
          {
            densityOption.ParameterType.UnitCode = TeltaTroUnitCode.Custom;
          }
          else
          {
            densityOption.ParameterType.UnitCode = DistanceUnitCode.SelectedValue.Value;
          }

          densityOption.Smoothing.Type =
              (RasterInterpolationSmoothingType)_dataDensityMethodOptions.SmoothingMethods.SelectedValue.Value;
          densityOption.Smoothing.Level = (uint)_dataDensityMethodOptions.SmoothingLevel.CurrentValue;

          if (densityOption.Smoothing.Level == 0)
          {
            densityOption.Smoothing.Type = RasterInterpolationSmoothingType.None;
            densityOption.Smoothing.Level = 1;
          }

          RasterInterpolationCoincidentPoint densityCoicidentPoints = new RasterInterpolationCoincidentPoint();
          densityCoicidentPoints.Method =
              (RasterInterpolationCoincidentPointMethod)_dataDensityMethodOptions.CoincidentPointMethods.
              SelectedValue.Value;
          if (densityCoicidentPoints.Method == RasterInterpolationCoincidentPointMethod.None
              || _dataDensityMethodOptions.CoincidentPointsRange.Range.EditableText.ToLower()
              .Equals(Strings.ResourceManager.GetString("Auto").ToLower()))
          {
            densityCoicidentPoints.AutoRange = true;
            densityCoicidentPoints.Range = 0;
          }
          else
          {
            densityCoicidentPoints.AutoRange = false;
            densityCoicidentPoints.Range = double.Parse(_dataDensityMethodOptions.CoincidentPointsRange.Range.EditableText);
          }

          currentOptions.CoincidentPoint = densityCoicidentPoints;

          op = new OperationUnit(typeof(RasterInterpolation).GetMethod("InterpolateDensity"));
          // Density takes a fifth argument, the file heat map type.
          op.parameters = new object[] { currentOptions, densityOption, rasterApiOptions, tracker, HeatMapType.File };
          break;

        case (byte)GridCreationMethodTypes.Triangulation:
          RasterInterpolationTriangulation triangulationOption = new RasterInterpolationTriangulation();

          // MaxSideLength goes in as the longest allowed triangle side.
          triangulationOption.Triangulation.LongTriangle = MaxSideLength;
          triangulationOption.Triangulation.PatchMultiplier = (uint)_triangulationMethodOptions.PathMultiplier.Value;

          if (_triangulationMethodOptions.Clipping.SelectedValue.Value == 2)
          {
            triangulationOption.Clip.Method = RasterInterpolationClipMethod.Both;
            triangulationOption.Clip.Near = ConvertBasedOnParameterUnit(_triangulationMethodOptions.Near.Value);
            triangulationOption.Clip.Far = ConvertBasedOnParameterUnit(_triangulationMethodOptions.Far.Value);
          }
          else if (_triangulationMethodOptions.Clipping.SelectedValue.Value == 1)
          {
            triangulationOption.Clip.Method = RasterInterpolationClipMethod.Low;
            triangulationOption.Clip.Near = ConvertBasedOnParameterUnit(_triangulationMethodOptions.Near.Value);
          }
          else if (_triangulationMethodOptions.Clipping.SelectedValue.Value == 3)
          {
            triangulationOption.Clip.Method = RasterInterpolationClipMethod.Polygon;
            triangulationOption.Clip.KeepWithinPolygon = _triangulationMethodOptions.ActionTypesVm.SelectedValue.Key ==
                                                         "Clip_RetainInside";
            triangulationOption.Clip.PolygonFile = _triangulationMethodOptions.PolygonTypesVm.SelectedValue.Key;
          }
          else
          {
            triangulationOption.Clip.Method = RasterInterpolationClipMethod.None;
          }

          triangulationOption.ParameterType.UnitsType = (RasterInterpolationParameterUnitsType)
              ParameterUnitTypes.SelectedValue.Value;
          if (triangulationOption.ParameterType.UnitsType == RasterInterpolationParameterUnitsType.Data)
          {
            triangulationOption.ParameterType.UnitCode = TeltaTroUnitCode.Custom;
          }
          else
          {
            triangulationOption.ParameterType.UnitCode = DistanceUnitCode.SelectedValue.Value;
          }

          triangulationOption.Smoothing.Type =
              (RasterInterpolationSmoothingType)_triangulationMethodOptions.SmoothingMethods.SelectedValue.Value;
          triangulationOption.Smoothing.Level = (uint)_triangulationMethodOptions.SmoothingLevel.CurrentValue;

          // An exact zero level turns smoothing off and sends level 1.
          if (_triangulationMethodOptions.SmoothingLevel.CurrentValue == 0.0)
          {
            triangulationOption.Smoothing.Type = RasterInterpolationSmoothingType.None;
            triangulationOption.Smoothing.Level = 1;
          }

          RasterInterpolationCoincidentPoint triCoicidentPoints = new RasterInterpolationCoincidentPoint();
          triCoicidentPoints.Method =
              (RasterInterpolationCoincidentPointMethod)_triangulationMethodOptions.CoincidentPointMethods.SelectedValue.Value;
          if (triCoicidentPoints.Method == RasterInterpolationCoincidentPointMethod.None
              || _triangulationMethodOptions.CoincidentPointsRange.Range.EditableText.ToLower()
              .Equals(Strings.ResourceManager.GetString("Auto").ToLower()))
          {
            triCoicidentPoints.AutoRange = true;
            triCoicidentPoints.Range = 0;
          }
          else
          {
            triCoicidentPoints.AutoRange = false;
            triCoicidentPoints.Range = double.Parse(_triangulationMethodOptions.CoincidentPointsRange.Range.EditableText);
          }

          currentOptions.CoincidentPoint = triCoicidentPoints;

          op = new OperationUnit(typeof(RasterInterpolation).GetMethod("InterpolateTriangulation"));
          op.parameters = new object[] { currentOptions, triangulationOption, rasterApiOptions, tracker };
          break;

        case (byte)GridCreationMethodTypes.DataPointSeparation:
          RasterInterpolationDistance distanceMethodOption = new RasterInterpolationDistance();
          // Data point separation uses the same search rules as IDW, without sectors.
          if (GriddingSearchModes.SelectedValue.Value == (byte)ViewModels.GriddingSearchModes.Elliptical)
          {
            distanceMethodOption.Search.Type = RasterInterpolationSearchType.Elliptical;
            distanceMethodOption.Search.RadiusX = _distanceX;
            distanceMethodOption.Search.RadiusY = _distanceY;
            distanceMethodOption.Search.Orientation = Convert.ToDouble(SearchAngle.Value);
          }
          else
          {
            distanceMethodOption.Search.Type = RasterInterpolationSearchType.Elliptical;
            distanceMethodOption.Search.RadiusX = _distanceX;
            distanceMethodOption.Search.RadiusY = _distanceX;
            distanceMethodOption.Search.Orientation = 0;
          }

          distanceMethodOption.ParameterType.UnitsType = (RasterInterpolationParameterUnitsType)ParameterUnitTypes.SelectedValue.Value;
          if (distanceMethodOption.ParameterType.UnitsType == RasterInterpolationParameterUnitsType.Data)
          {
            distanceMethodOption.ParameterType.UnitCode = TeltaTroUnitCode.Custom;
          }
          else
          {
            distanceMethodOption.ParameterType.UnitCode = DistanceUnitCode.SelectedValue.Value;
          }

          if (_dataPointSeparationMethodOptions.Clipping.SelectedValue.Value == 2)
          {
            distanceMethodOption.Clip.Method = RasterInterpolationClipMethod.Both;
            distanceMethodOption.Clip.Near = ConvertBasedOnParameterUnit(_dataPointSeparationMethodOptions.Near.Value);
            distanceMethodOption.Clip.Far = ConvertBasedOnParameterUnit(_dataPointSeparationMethodOptions.Far.Value);
          }
          else if (_dataPointSeparationMethodOptions.Clipping.SelectedValue.Value == 1)
          {
            distanceMethodOption.Clip.Method = RasterInterpolationClipMethod.Low;
            distanceMethodOption.Clip.Near = ConvertBasedOnParameterUnit(_dataPointSeparationMethodOptions.Near.Value);
          }
          else if (_dataPointSeparationMethodOptions.Clipping.SelectedValue.Value == 3)
          {
            distanceMethodOption.Clip.Method = RasterInterpolationClipMethod.Polygon;
            distanceMethodOption.Clip.KeepWithinPolygon =
                _dataPointSeparationMethodOptions.ActionTypesVm.SelectedValue.Key ==
                "Clip_RetainInside";
            distanceMethodOption.Clip.PolygonFile = _dataPointSeparationMethodOptions.PolygonTypesVm.SelectedValue.Key;
          }
          else
          {
            distanceMethodOption.Clip.Method = RasterInterpolationClipMethod.None;
          }

          distanceMethodOption.Smoothing.Type =
              (RasterInterpolationSmoothingType)_dataPointSeparationMethodOptions.SmoothingMethods.SelectedValue.Value;
          distanceMethodOption.Smoothing.Level = (uint)_dataPointSeparationMethodOptions.SmoothingLevel.CurrentValue;

          if (_dataPointSeparationMethodOptions.SmoothingLevel.CurrentValue == 0.0)
          {
            distanceMethodOption.Smoothing.Type = RasterInterpolationSmoothingType.None;
            distanceMethodOption.Smoothing.Level = 1;
          }

          RasterInterpolationCoincidentPoint distanceCoicidentPoints = new RasterInterpolationCoincidentPoint();
          distanceCoicidentPoints.Method =
              (RasterInterpolationCoincidentPointMethod)
                  _dataPointSeparationMethodOptions.CoincidentPointMethods.SelectedValue.Value;
          if (distanceCoicidentPoints.Method == RasterInterpolationCoincidentPointMethod.None
              || _dataPointSeparationMethodOptions.CoincidentPointsRange.Range.EditableText.ToLower()
              .Equals(Strings.ResourceManager.GetString("Auto").ToLower()))
          {
            distanceCoicidentPoints.AutoRange = true;
            distanceCoicidentPoints.Range = 0;
          }
          else
          {
            distanceCoicidentPoints.AutoRange = false;
            distanceCoicidentPoints.Range = double.Parse(_dataPointSeparationMethodOptions.CoincidentPointsRange.Range.EditableText);
          }

          currentOptions.CoincidentPoint = distanceCoicidentPoints;

          op = new OperationUnit(typeof(RasterInterpolation).GetMethod("InterpolateDistance"));
          op.parameters = new object[] { currentOptions, distanceMethodOption, rasterApiOptions, tracker };
          break;
        case (byte)GridCreationMethodTypes.Stamp:
          RasterInterpolationStamp stampingMethodOption = new RasterInterpolationStamp();
          stampingMethodOption.StampMethod = (RasterInterpolationStampStampingMethod)_stampingType.SelectedValue.Value;

          // Stamp smoothing of 0 means none with level 1; any other value means normal smoothing
          // at the truncated level.
          if (StampingMethodOptions.StampSmoothing.CurrentValue == 0.0)
          {
            stampingMethodOption.Smoothing.Type = RasterInterpolationSmoothingType.None;
            stampingMethodOption.Smoothing.Level = 1;
          }
          else
          {
            stampingMethodOption.Smoothing.Type = RasterInterpolationSmoothingType.Normal;
            stampingMethodOption.Smoothing.Level =
                (uint)StampingMethodOptions.StampSmoothing.CurrentValue;
          }

          RasterInterpolationCoincidentPoint stampingCoicidentPoints = new RasterInterpolationCoincidentPoint();
          stampingCoicidentPoints.Method =
              (RasterInterpolationCoincidentPointMethod)StampingMethodOptions.CoincidentPointMethods.SelectedValue.Value;
          if (stampingCoicidentPoints.Method == RasterInterpolationCoincidentPointMethod.None
              || StampingMethodOptions.CoincidentPointsRange.Range.EditableText.ToLower()
              .Equals(Strings.ResourceManager.GetString("Auto").ToLower()))
          {
            stampingCoicidentPoints.AutoRange = true;
            stampingCoicidentPoints.Range = 0;
          }
          else
          {
            stampingCoicidentPoints.AutoRange = false;
            stampingCoicidentPoints.Range = double.Parse(StampingMethodOptions.CoincidentPointsRange.Range.EditableText);
          }

          currentOptions.CoincidentPoint = stampingCoicidentPoints;

          op = new OperationUnit(typeof(RasterInterpolation).GetMethod("InterpolateStamp"));
          op.parameters = new object[] { currentOptions, stampingMethodOption, rasterApiOptions, tracker };
          break;
        case (byte)GridCreationMethodTypes.MinimumCurvature:
          RasterInterpolationMinimumCurvature curvatureMethodOption = new RasterInterpolationMinimumCurvature();
          // The iteration intensity is the selected short cast to its enum.
          curvatureMethodOption.Iterations = (RasterInterpolationIterationIntensity)_iterationCount.SelectedValue.Value;
          curvatureMethodOption.PercentChange = _minimumCurvatureMethodOptions.PercentageChange;
          curvatureMethodOption.SplineTension = _minimumCurvatureMethodOptions.SplineTension;
          curvatureMethodOption.StampMethod =
              (RasterInterpolationMinimumCurvatureStampingMethod)
                  _minimumCurvatureMethodOptions.StampingMethod.SelectedValue.Value;
          // Radius and range are sent only for the Relax stamping method; the radius goes through
          // the same rounding as the clip limits.
          if (curvatureMethodOption.StampMethod == RasterInterpolationMinimumCurvatureStampingMethod.Relax)
          {
            curvatureMethodOption.Radius = ConvertBasedOnParameterUnit(_minimumCurvatureMethodOptions.Radius.Value);
            curvatureMethodOption.Range = _minimumCurvatureMethodOptions.Range;
          }

          if (_minimumCurvatureMethodOptions.Clipping.SelectedValue.Value == 2)
          {
            curvatureMethodOption.Clip.Method = RasterInterpolationClipMethod.Both;
            curvatureMethodOption.Clip.Near = ConvertBasedOnParameterUnit(_minimumCurvatureMethodOptions.Near.Value);
            curvatureMethodOption.Clip.Far = ConvertBasedOnParameterUnit(_minimumCurvatureMethodOptions.Far.Value);
          }
          else if (_minimumCurvatureMethodOptions.Clipping.SelectedValue.Value == 1)
          {
            curvatureMethodOption.Clip.Method = RasterInterpolationClipMethod.Low;
            curvatureMethodOption.Clip.Near = ConvertBasedOnParameterUnit(_minimumCurvatureMethodOptions.Near.Value);
          }
          else if (_minimumCurvatureMethodOptions.Clipping.SelectedValue.Value == 3)
          {
            curvatureMethodOption.Clip.Method = RasterInterpolationClipMethod.Polygon;
            curvatureMethodOption.Clip.KeepWithinPolygon = _minimumCurvatureMethodOptions.ActionTypesVm.SelectedValue.Key ==
                                                           "Clip_RetainInside";
            curvatureMethodOption.Clip.PolygonFile = _minimumCurvatureMethodOptions.PolygonTypesVm.SelectedValue.Key;
          }
          else
          {
            curvatureMethodOption.Clip.Method = RasterInterpolationClipMethod.None;
          }

          curvatureMethodOption.ParameterType.UnitsType = (RasterInterpolationParameterUnitsType)
              ParameterUnitTypes.SelectedValue.Value;
          if (curvatureMethodOption.ParameterType.UnitsType == RasterInterpolationParameterUnitsType.Data)
          {
            curvatureMethodOption.ParameterType.UnitCode = TeltaTroUnitCode.Custom;
          }
          else
          {
            curvatureMethodOption.ParameterType.UnitCode = DistanceUnitCode.SelectedValue.Value;
          }

          curvatureMethodOption.Smoothing.Type =
              (RasterInterpolationSmoothingType)_minimumCurvatureMethodOptions.SmoothingMethods.SelectedValue.Value;
          curvatureMethodOption.Smoothing.Level = (uint)_minimumCurvatureMethodOptions.SmoothingLevel.CurrentValue;

          if (_minimumCurvatureMethodOptions.SmoothingLevel.CurrentValue == 0.0)
          {
            curvatureMethodOption.Smoothing.Type = RasterInterpolationSmoothingType.None;
            curvatureMethodOption.Smoothing.Level = 1;
          }

          // MinimumCurvatureMethodOptions does not have any explicit coincident option
          // And region it is used in raster interpolation options
          RasterInterpolationCoincidentPoint minimuCurvCoicidentPoints = new RasterInterpolationCoincidentPoint();
          currentOptions.CoincidentPoint = minimuCurvCoicidentPoints;

          op = new OperationUnit(typeof(RasterInterpolation).GetMethod("InterpolateMinimumCurvature"));
          op.parameters = new object[] { currentOptions, curvatureMethodOption, rasterApiOptions, tracker };
          break;

        case (byte)GridCreationMethodTypes.NearestNeighbor:
          RasterInterpolationNearestNeighbour nearestMethodOption = new RasterInterpolationNearestNeighbour();
          nearestMethodOption.ParameterType.UnitsType = (RasterInterpolationParameterUnitsType)
              ParameterUnitTypes.SelectedValue.Value;
          if (nearestMethodOption.ParameterType.UnitsType == RasterInterpolationParameterUnitsType.Data)
          {
            nearestMethodOption.ParameterType.UnitCode = TeltaTroUnitCode.Custom;
          }
          else
          {
            nearestMethodOption.ParameterType.UnitCode = DistanceUnitCode.SelectedValue.Value;
          }

          // Nearest neighbour uses the shared MaxSearchDistance rather than the elliptical search
          // settings.
          nearestMethodOption.MaximumSearchDistance = _maxSearchDistance;

          if (_nearestNeighbourIntegrationOptions.Clipping.SelectedValue.Value == 2)
          {
            nearestMethodOption.Clip.Method = RasterInterpolationClipMethod.Both;
            nearestMethodOption.Clip.Near = ConvertBasedOnParameterUnit(_nearestNeighbourIntegrationOptions.Near.Value);
            nearestMethodOption.Clip.Far = ConvertBasedOnParameterUnit(_nearestNeighbourIntegrationOptions.Far.Value);
          }
          else if (_nearestNeighbourIntegrationOptions.Clipping.SelectedValue.Value == 1)
          {
            nearestMethodOption.Clip.Method = RasterInterpolationClipMethod.Low;
            nearestMethodOption.Clip.Near = ConvertBasedOnParameterUnit(_nearestNeighbourIntegrationOptions.Near.Value);
          }
          else if (_nearestNeighbourIntegrationOptions.Clipping.SelectedValue.Value == 3)
          {
            nearestMethodOption.Clip.Method = RasterInterpolationClipMethod.Polygon;
            nearestMethodOption.Clip.KeepWithinPolygon = _nearestNeighbourIntegrationOptions.ActionTypesVm.SelectedValue.Key ==
                                                         "Clip_RetainInside";
            nearestMethodOption.Clip.PolygonFile = _nearestNeighbourIntegrationOptions.PolygonTypesVm.SelectedValue.Key;
          }
          else
          {
            nearestMethodOption.Clip.Method = RasterInterpolationClipMethod.None;
          }

          nearestMethodOption.Smoothing.Type =
              (RasterInterpolationSmoothingType)_nearestNeighbourIntegrationOptions.SmoothingMethods.SelectedValue.Value;
          nearestMethodOption.Smoothing.Level = (uint)_nearestNeighbourIntegrationOptions.SmoothingLevel.CurrentValue;

          if (_nearestNeighbourIntegrationOptions.SmoothingLevel.CurrentValue == 0.0)
          {
            nearestMethodOption.Smoothing.Type = RasterInterpolationSmoothingType.None;
            nearestMethodOption.Smoothing.Level = 1;
          }

          RasterInterpolationCoincidentPoint nearestCoicidentPoints = new RasterInterpolationCoincidentPoint();
          nearestCoicidentPoints.Method =
              (RasterInterpolationCoincidentPointMethod)_nearestNeighbourIntegrationOptions.CoincidentPointMethods.SelectedValue.Value;
          if (nearestCoicidentPoints.Method == RasterInterpolationCoincidentPointMethod.None
              || _nearestNeighbourIntegrationOptions.CoincidentPointsRange.Range.EditableText.ToLower()
              .Equals(Strings.ResourceManager.GetString("Auto").ToLower()))
          {
            nearestCoicidentPoints.AutoRange = true;
            nearestCoicidentPoints.Range = 0;
          }
          else
          {
            nearestCoicidentPoints.AutoRange = false;
            nearestCoicidentPoints.Range = double.Parse(_nearestNeighbourIntegrationOptions.CoincidentPointsRange.Range.EditableText);
          }

          currentOptions.CoincidentPoint = nearestCoicidentPoints;

          op = new OperationUnit(typeof(RasterInterpolation).GetMethod("InterpolateNearestNeighbour"));
          op.parameters = new object[] { currentOptions, nearestMethodOption, rasterApiOptions, tracker };
          break;

        case (byte)GridCreationMethodTypes.NaturalNeighbor:
          RasterInterpolationNaturalNeighbourIntegration naturalMethodOption = new
              RasterInterpolationNaturalNeighbourIntegration();
          naturalMethodOption.ParameterType.UnitsType = (RasterInterpolationParameterUnitsType)
              ParameterUnitTypes.SelectedValue.Value;
          if (naturalMethodOption.ParameterType.UnitsType == RasterInterpolationParameterUnitsType.Data)
          {
            naturalMethodOption.ParameterType.UnitCode = TeltaTroUnitCode.Custom;
          }
          else
          {
            naturalMethodOption.ParameterType.UnitCode = DistanceUnitCode.SelectedValue.Value;
          }

          // Natural neighbour also takes MaxSearchDistance, with its Gaussian settings copied from
          // its option model.
          naturalMethodOption.MaximumSearchDistance = _maxSearchDistance;
          naturalMethodOption.Gaussian.AutoRange = _naturalNeighbourIntegrationOptions.AutoGaussianRange;
          naturalMethodOption.Gaussian.DistanceWeighted = _naturalNeighbourIntegrationOptions.GaussianDistanceWeighted;
          naturalMethodOption.Gaussian.Range = _naturalNeighbourIntegrationOptions.GaussianRange;
          naturalMethodOption.Smoothing.Type =
              (RasterInterpolationSmoothingType)_naturalNeighbourIntegrationOptions.SmoothingMethods.SelectedValue.Value;
          naturalMethodOption.Smoothing.Level = (uint)_naturalNeighbourIntegrationOptions.SmoothingLevel.CurrentValue;

          if (_naturalNeighbourIntegrationOptions.SmoothingLevel.CurrentValue == 0.0)
          {
            naturalMethodOption.Smoothing.Type = RasterInterpolationSmoothingType.None;
            naturalMethodOption.Smoothing.Level = 1;
          }

          if (_naturalNeighbourIntegrationOptions.Clipping.SelectedValue.Value == 2)
          {
            naturalMethodOption.Clip.Method = RasterInterpolationClipMethod.Both;
            naturalMethodOption.Clip.Near = ConvertBasedOnParameterUnit(_naturalNeighbourIntegrationOptions.Near.Value);
            naturalMethodOption.Clip.Far = ConvertBasedOnParameterUnit(_naturalNeighbourIntegrationOptions.Far.Value);
          }
          else if (_naturalNeighbourIntegrationOptions.Clipping.SelectedValue.Value == 1)
          {
            naturalMethodOption.Clip.Method = RasterInterpolationClipMethod.Low;
            naturalMethodOption.Clip.Near = ConvertBasedOnParameterUnit(_naturalNeighbourIntegrationOptions.Near.Value);
          }
          else if (_naturalNeighbourIntegrationOptions.Clipping.SelectedValue.Value == 3)
          {
            naturalMethodOption.Clip.Method = RasterInterpolationClipMethod.Polygon;
            naturalMethodOption.Clip.KeepWithinPolygon = _naturalNeighbourIntegrationOptions.ActionTypesVm.SelectedValue.Key ==
                                                         "Clip_RetainInside";
            naturalMethodOption.Clip.PolygonFile = _naturalNeighbourIntegrationOptions.PolygonTypesVm.SelectedValue.Key;
          }
          else
          {
            naturalMethodOption.Clip.Method = RasterInterpolationClipMethod.None;
          }

          RasterInterpolationCoincidentPoint naturalCoicidentPoints = new RasterInterpolationCoincidentPoint();
          naturalCoicidentPoints.Method =
              (RasterInterpolationCoincidentPointMethod)_naturalNeighbourIntegrationOptions.CoincidentPointMethods.SelectedValue.Value;
          if (naturalCoicidentPoints.Method == RasterInterpolationCoincidentPointMethod.None
              || _naturalNeighbourIntegrationOptions.CoincidentPointsRange.Range.EditableText.ToLower()
              .Equals(Strings.ResourceManager.GetString("Auto").ToLower()))
          {
            naturalCoicidentPoints.AutoRange = true;
            naturalCoicidentPoints.Range = 0;
          }
          else
          {
            naturalCoicidentPoints.AutoRange = false;
            naturalCoicidentPoints.Range = double.Parse(_naturalNeighbourIntegrationOptions.CoincidentPointsRange.Range.EditableText);
          }

          currentOptions.CoincidentPoint = naturalCoicidentPoints;

          op = new OperationUnit(typeof(RasterInterpolation).GetMethod("InterpolateNaturalNeighbourIntegration"));
          op.parameters = new object[] { currentOptions, naturalMethodOption, rasterApiOptions, tracker };
          break;
      }

      //Delete intermediate tab that is created
      op.FinalizationParameters = new List<object>();
      // Clean-up is added only when the selected table's format caused a temporary copy and a
      // temporary name was generated.
      if (_dataModel.SelectedVectorTable != null &&
          _dataModel.SelectedVectorTable.TableDataFormat != TableDataFormat.Random &&
          _dataModel.SelectedVectorTable.TableDataFormat != TableDataFormat.Table &&
          _tempTableName != null && !string.IsNullOrEmpty(_tempTableName))
      {
        op.FinalizationParameters.Add(_tempTablePath);
        op.FinalizationParameters.Add(_tempTableName);
        // The action reads its paths from FinalizationParameters: index 0 is the .tab path and
        // index 1 the base name.
        op.FinalizationAction = () =>
        {
          // The .dat, .id and .map companions are looked for beside the .tab under the same base
          // name, for example C:\tmp\<guid>.dat.
          string tempTabDataFileName = Path.GetDirectoryName(op.FinalizationParameters[0].ToString()) +
                                       "\\" +
                                       op.FinalizationParameters[1] + ".dat";
          string tempTabIdFileName = Path.GetDirectoryName(op.FinalizationParameters[0].ToString()) +
                                     "\\" +
                                     op.FinalizationParameters[1] + ".id";
          string tempTabMapFileName = Path.GetDirectoryName(op.FinalizationParameters[0].ToString()) +
                                      "\\" +
                                      op.FinalizationParameters[1] + ".map";

          if (File.Exists(tempTabDataFileName))
          {
            File.Delete(tempTabDataFileName);
          }

          if (File.Exists(tempTabIdFileName))
          {
            File.Delete(tempTabIdFileName);
          }

          if (File.Exists(tempTabMapFileName))
          {
            File.Delete(tempTabMapFileName);
          }

          // The .tab itself is removed last; each file is deleted only if it exists.
          if (File.Exists(op.FinalizationParameters[0].ToString()))
          {
            File.Delete(op.FinalizationParameters[0].ToString());
          }
        };
      }

      return op;
    }

    /// <summary>
    /// Rounds a distance before it is sent: when the units type value is 0 it is rounded to a whole
    /// number, otherwise it is rounded to the decimal places set in preferences if that preference
    /// is on.
    /// </summary>
    private double ConvertBasedOnParameterUnit(decimal value)
    {
      if (ParameterUnitTypes.SelectedValue.Value == 0)
      {
        // decimal rounding here sends halves to the even neighbour, so 12.5 gives 12 and 13.5
        // gives 14.
        value = Math.Round(value);
      }
      else
      {
        var precisionSettings = PreferenceProvider.GetDecimalPrecisionPreference();
        if (precisionSettings.Item1)
        {
          // With the preference on and 2 places, 3.14159 becomes 3.14; with it off the value
          // passes unchanged.
          value = Math.Round(value, precisionSettings.Item2);
        }
      }

      return Convert.ToDouble(value);
    }

    /// <summary>
    /// Invoked when path change is detected in the File Selector control.
    /// as part of the Recent and output selector custom control.
    /// </summary>
    /// <param name="sender">Sender instance</param>
    /// <param name="e">PropertyChangedEventArgs</param>
    protected override void RecentInputFileUpload_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // A new grouping selector replaces the old one so no grouping column from the previous input
      // carries over.
      _gGriddingGroupingColumnSelection = new SelectedGroups(Strings.ResourceManager.GetString("Gridding_MultiFileInput_Group"));
      base.RecentInputFileUpload_PropertyChanged(sender, e);
      // Clearing GroupSelectionVm puts any held-out group column back into the field list before
      // the fields are reset.
      GroupSelectionVm = null;
      // The order matters: ResetData empties the field lists, Initialize fills them from the new
      // input, and only then are the output name and projection worked out from the new fields.
      ResetData();
      Initialize();
      SetOutputFileName();
      InitProjection();
    }

    /// <summary>
    /// Keeps the output settings' extension equal to the extension chosen in the output file box.
    /// </summary>
    private void OutputFileUpload_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == "OutputFileExtension")
      {
        _outputSetting.Extension = _outputFileUpload.OutputFileExtension;
      }
    }

    /// <summary>
    /// Suggests an output name from the input path and the selected fields: one field gives the
    /// input name plus "_field"; several fields give a name with each field appended, made unique
    /// in the input folder, but only for drivers that hold several bands.
    /// </summary>
    private void SetOutputFileName()
    {
      if (RecentInputFileUpload != null && RecentInputFileUpload.SelectedValue != null)
      {
        _outputSelectorContraints.SuggestedFileName = RecentInputFileUpload.SelectedValue;
        _outputSelectorContraints.ExtFieldTypes = new[] {ExtendedFieldType.Continuous};

        // Continuous is the only field type offered for the output.
        RasterFieldType fieldType = (RasterFieldType) Enum.Parse(typeof (RasterFieldType), "Continuous", true);
        DesiredOutputFieldType = RasterFieldType.Continuous.ToString();


        string extensions;
        // The extension of the first writable driver for continuous data is used as the suffix of
        // every suggested name.
        string filter = RasterFileDriverUtil.GetAllWriteFormatsDrivers(fieldType, out extensions)[0].Capabilities.Extension;

        if (!string.IsNullOrEmpty(RecentInputFileUpload.SelectedValue) && GriddingSelectedFields.GriddingOutputFields.SelectedItems.Count > 0)
        {
          if (GriddingSelectedFields.GriddingOutputFields.SelectedItems.Count == 1)
          {
            _outputSelectorContraints.OperationName = string.Empty;
            // For input D:\in\pts.tab and field Z the suggestion is D:\in\pts_Z followed by that
            // driver extension; the operation name is cleared so it is not added to the name.
            _outputSelectorContraints.SuggestedFileName = RecentInputFileUpload.SelectedValue.Substring(0, RecentInputFileUpload.SelectedValue.Length -
                             System.IO.Path.GetExtension(RecentInputFileUpload.SelectedValue).Length) + "_" +
                           GriddingSelectedFields.GriddingOutputFields.SelectedItems.Aggregate((x, y) => x + "_" + y) +
                           filter;
          }
          else 
          {
            // Drivers without multi-band support keep the plain input name as the suggestion.
            if (RasterDriverUtil.GetDriverCapabilities(RasterOutputSelector.DriverId).SupportsMultipleBand)
            {
              _outputSelectorContraints.OperationName = string.Empty;
              string fileName = System.IO.Path.GetFileNameWithoutExtension(RecentInputFileUpload.SelectedValue);
              string directory = System.IO.Path.GetDirectoryName(RecentInputFileUpload.SelectedValue);
              // The limit is 259 characters less the folder, one separator and the extension; for
              // example a five-character folder and a four-character extension leave 249.
              int maxNameLength = (259 - directory.Length - 1 /*\\*/ - filter.Length /*.mrr*/);
              foreach (var band in GriddingSelectedFields.GriddingOutputFields.SelectedItems)
              {
                // Fields stop being appended once the name plus the next field would go past that
                // limit.
                if ((fileName.Length + band.Length) > maxNameLength)
                {
                  break;
                }

                fileName = fileName + "_" + band;
              }

              // If the file already exists, numbered suffixes _1, _2 and so on are tried until a
              // free one is found.
              if (File.Exists(directory + "\\" + fileName + filter))
              {
                int i = 1;
                while (File.Exists(directory + "\\" + fileName + "_" + i + filter))
                {
                  i++;

                  // When the numbered name would be too long, one character is cut from the base
                  // name and the counter restarts, so the next name tried ends in _0.
                  if ((fileName.Length + i.ToString().Length + 1) > maxNameLength)
                  { 
                    if (fileName.Length <= 1)
                    {
                      break;
                    }

                    fileName = fileName.Substring(0, fileName.Length - 1);
                    i = 0;
                  }
                }

                // The first free counter value becomes the suffix, for example pts_Z_W_3.
                fileName = fileName + "_" + i;
              }

              _outputSelectorContraints.SuggestedFileName = directory + "\\" + fileName + filter;
            }
          }
        }
      }
    }

    /// <summary>
    /// Loads the columns of the chosen single input, from a LAS/LAZ file, from the "Selection"
    /// table or from an open or newly opened table, and puts them into the field and grouping
    /// lists; with no input the lists are emptied.
    /// </summary>
    private void Initialize()
    {
      if (RecentInputFileUpload.SelectedValue != null)
      {
        IEnumerable<string> groupSelectionColumns = null;
        string ipFile = RecentInputFileUpload.SelectedValue;
        string extension = string.Empty;
        extension = Path.GetExtension(_recentInputFileUpload.SelectedValue).ToLower();
        bool islasdetected = extension.Equals(".laz") || extension.Equals(".las");

        if (islasdetected)
        {
          RasterInterpolationColumn[] columns;
          // Column info comes from a full options build, whose first input describes this LAS
          // file.
          RasterInterpolation.GetColumnInfo(GetRasterInterpolationOptions().InputDetails[0], out columns, null);
          _columnNames = new string[columns.Length];
          for (int i = 0; i < columns.Length; i++)
          {
            _columnNames[i] = columns[i].Name;
          }

          groupSelectionColumns = _columnNames;
          SelectedTable = new TableDetail(ipFile, RasterInterpolationInputFileType.LAS, new List<RasterInterpolationColumn>(columns));
          _lasFilterRuleVM = new LasFilterRuleVM();
        }
        else if (Path.GetFileNameWithoutExtension(ipFile) == "Selection")
        {
          // A file named "Selection" is read as the current selection table.
          _dataModel.SelectedVectorTable = new MiTable("Selection");
          groupSelectionColumns = _dataModel.ColumnList.Select(x => x.Name);
        }
        else
        {
          // Paths match open tables without regard to case.
          var table = MiUtility.Instance.TableList.Where(t => t.IsVectorTable && t.IsMappable && !string.IsNullOrEmpty(t.TableFileName)).FirstOrDefault(x => x.TableFileName.Equals(ipFile, StringComparison.InvariantCultureIgnoreCase));

          // * In case tab is not opened then open it
          if (table == null)
          {
            // A table that is not open is opened hidden so its columns can be read.
            table = _dataModel.OpenHiddenTable(ipFile);
          }

          if (table != null)
          {
            _dataModel.SelectedVectorTable = table;
            groupSelectionColumns = _dataModel.ColumnList.Select(x => x.Name);
            // Each column's type name is mapped to a band data type by GetBandDataType.
            SelectedTable = new TableDetail(ipFile, RasterInterpolationInputFileType.TELTATRO_TAB,
                new List<RasterInterpolationColumn>(
                    _dataModel.SelectedVectorTable.Columns.Select(
                            x => new RasterInterpolationColumn(x.Name, GetBandDataType(x.ColumnType.ToString()))).ToList()));
          }
        }

        // Multi-file panels get their field lists from the groups instead, through
        // ResetGroupingItems.
        if (!IsMultiFileInputGridding)
        {
          _gGriddingSelectedFields?.GriddingOutputFields?.SetValue(groupSelectionColumns);
          _gGriddingGroupingColumnSelection?.GriddingOutputFields?.AddValues(groupSelectionColumns);
        }
      }
      else
      {
        // Both the field list and the grouping list are emptied when no input is selected.
        _gGriddingSelectedFields?.GriddingOutputFields?.RemoveAll();
        _gGriddingGroupingColumnSelection?.GriddingOutputFields?.RemoveAll();
      }

      NotifyPropertyChanged(nameof(GriddingGroupSelection));
    }

    /// <summary>
    /// Copies a multi-file group's columns and selection into the field list and merges them into
    /// the grouping list; null resets the grouping list to just the prompt entry.
    /// </summary>
    public void ResetGroupingItems(SelectorVM<string> columns)
    {
      if (columns != null)
      {
        // Revert multi file group data
        GriddingSelectedFields.GriddingOutputFields.ItemSource = columns.ItemSource;
        GriddingSelectedFields.GriddingOutputFields.SelectedItems = columns.SelectedItems;

        // MergeValues adds the group's columns to the grouping list without replacing it.
        _gGriddingGroupingColumnSelection?.GriddingOutputFields?.MergeValues(columns.ItemSource);
      }
      else
      {
        _gGriddingGroupingColumnSelection?.GriddingOutputFields?.RemoveAll();
        // The prompt entry takes position 0, which is why grouping indexes are reduced by 1 in
        // PerformGridding.
        _gGriddingGroupingColumnSelection?.GriddingOutputFields?.AddValue(Strings.ResourceManager.GetString("Gridding_Grouping_SelectColumn"));
      }
    }

    /// <summary>
    /// Maps a column type name to a band data type: character types to string, all listed numeric
    /// types to single precision real, date types to a 64-bit date time, time to time, and any
    /// other name, including lower-case variants, to undefined.
    /// </summary>
    public RasterBandDataType GetBandDataType(string typeStr)
    {
      switch (typeStr)
      {
        case "CHAR":
        case "AsciiString":
            return RasterBandDataType.AsciiString;
        case "RealDouble":
        case "INTEGER":
        case "SMALLINT":
        case "FLOAT":
        case "DECIMAL":
            return RasterBandDataType.RealSingle;
        case "DateTime64":
        case "DATETIME":
        case "DATE":
            return RasterBandDataType.DateTime64;
        case "TIME":
            return RasterBandDataType.Time;
        default:
            return RasterBandDataType.UndefinedData;
      }
    }

    /// <summary>
    /// Only tables gridded directly, those of Random or Table format, are marked in use, by their
    /// own file name; other formats are gridded from a temporary copy.
    /// </summary>
    protected override void MarkTabInUseOn(string filename)
    {
      if (_dataModel.SelectedVectorTable != null)
      {
        if (_dataModel.SelectedVectorTable.TableDataFormat == TableDataFormat.Random ||
          _dataModel.SelectedVectorTable.TableDataFormat == TableDataFormat.Table)
        {
          base.MarkTabInUseOn(_dataModel.SelectedVectorTable.TableFileName);
        }
      }
    }

    protected override void MarkTabInUseOff(string filename)
    {
      if (_dataModel.SelectedVectorTable != null)
      {
        if (_dataModel.SelectedVectorTable.TableDataFormat == TableDataFormat.Random ||
          _dataModel.SelectedVectorTable.TableDataFormat == TableDataFormat.Table)
        {
          base.MarkTabInUseOff(_dataModel.SelectedVectorTable.TableFileName);
        }
      }
    }

    /// <summary>
    /// Select projection information from, depending from tab file or raster file.
    /// </summary>
    /// <param name="filePaths">file path</param>
    /// <returns>always true</returns>
    protected override bool SelectProjectionInfo(string filePaths)
    {
      // Returns true without reading any projection.
      return true;
    }

    /// <summary>
    /// Checks the browsed file by trying to open it as a raster file;
    /// files that open as rasters are rejected.
    /// </summary>
    /// <param name="filePath">full file path</param>
    /// <returns>flag that is false when the given file is a raster file</returns>
    protected override Tuple<bool, string, string> ValidateBrowsedFile(string filePath)
    {
      // A file counts as valid unless it opens as a raster; an exception while opening is ignored,
      // so files that fail to open are accepted.
      bool isValidFile = true;

      RasterInfo rasterInfo = null;

      try
      {
        rasterInfo = RasterInfo.GetRasterInfo(filePath);
      }
      catch (Exception)
      {
      }

      // Any raster info at all marks the file as a raster and so invalid here.
      if (rasterInfo != null)
      {
        isValidFile = false;
      }

      return new Tuple<bool, string, string>(isValidFile, filePath, string.Empty);
    }

    /// <summary>
    /// Removes from the offered list every path that matches a known item of any type other than
    /// vector.
    /// </summary>
    protected override void FilterInputFile(ObservableCollection<string> list)
    {
      List<string> rasterItems = list.ToList();
      foreach (var item in RasterItems)
      {
        // Matches on the item's full name exactly, with case taken into account.
        var selected = rasterItems.FirstOrDefault(y => item.RasterItemFullName.Equals(y) &&
              !item.RasterImageType.Equals(RasterItemType.Vector));

        if (selected != null)
        {
          list.Remove(selected);
        }
      }
    }

    /// <summary>
    /// No raster info or field type is given for this operation.
    /// </summary>
    protected override Tuple<string, string> GetRasterInfoAndItemFieldType()
    {
      return null;
    }

    /// <summary>
    /// Opens the target resultant file.
    /// </summary>
    /// <param name="outputfile">resultant file name</param>
    /// <param name="displayoption">flag to specify if newly created file needs to be opened</param>
    private void OpenOutputFile(string outputfile, bool displayoption)
    {
      LogUtil.WriteLog("Displaying Output file=" + outputfile);
      // A missing output is only logged; display is still attempted below.
      if (!File.Exists(outputfile))
      {
        LogUtil.WriteLog($"Output file does not exist. File Name ={outputfile}");
      }

      //Display the resultant if specified
      if (displayoption && IsOutputRasterDriverEnabledForDisplay())
      {
        // The file is opened only when display was requested and the output driver allows display.
        OnRequestNewWindow(outputfile);
      }
    }

    /// <summary>
    /// After the raster task succeeds, opens the per-band outputs or the single output on the UI
    /// thread and marks the tracker complete; a second continuation handles exceptions thrown by
    /// that first continuation.
    /// </summary>
    protected override void DisplayRaster(string outputfile, bool displayoption = true, RasterOperationTracker operationTracker = null)
    {
      RasterTask.ContinueWith(
              prevTask =>
              {
                // Per-band file names from GetOperationUnit take the place of the single output
                // path.
                if (_outputFileNames.Count > 0)
                {
                  foreach (var fileName in _outputFileNames)
                  {
                    OpenOutputFile(fileName, displayoption);
                  }
                }
                else
                {
                  OpenOutputFile(outputfile, displayoption);
                }

                if (operationTracker != null)
                {
                  operationTracker.TaskCompleted(true);
                }
              },
              _token,
              TaskContinuationOptions.OnlyOnRanToCompletion,
              TaskScheduler.FromCurrentSynchronizationContext()
          ).ContinueWith(
              prevTask =>
              {
                // The first inner exception is passed to HandleException before the tracker is
                // marked complete.
                if (prevTask.Exception != null)
                {
                  HandleException(prevTask.Exception.InnerException);
                }

                if (operationTracker != null)
                {
                  operationTracker.TaskCompleted(true);
                }
              },
              _token,
              TaskContinuationOptions.OnlyOnFaulted,
              TaskScheduler.FromCurrentSynchronizationContext());
    }

    /// <summary>
    /// When a grouping column is chosen, its name is removed from the field list's items.
    /// </summary>
    private void _griddingOutputFields_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == "SelectedIndex")
      {
        _gGriddingSelectedFields.GriddingOutputFields.ItemSource.Remove(_gGriddingGroupingColumnSelection.GriddingOutputFields.SelectedValue);
      }
    }

    /// <summary>
    /// Puts the field caption back to its default, sets the cell size to the localized "Auto" and
    /// empties the field list.
    /// </summary>
    public void ResetData()
    {
      GriddingSelectedFields.GriddingOutputFields.Caption = Strings.ResourceManager.GetString("Gridding_SelectField_DefaultCaption");
      GriddingCellSize.CellSize.EditableText = Strings.ResourceManager.GetString("Auto");
      GriddingSelectedFields.GriddingOutputFields.RemoveAll();

      // The multi-file model is reset only when no single input file is set.
      if (IsMultiFileInputGridding && !_recentInputFileUpload.HasValue)
      {
        MultiInputFileUpload.ResetData();
      }
    }

    /// <summary>
    /// Copies the current selection to a temporary table and returns its name, or an empty string
    /// when nothing is selected.
    /// </summary>
    public static string GetSelectionInfo()
    {
      string returnTableName = "";
      MiSelectionUtility _selectionUtility = new MiSelectionUtility();
      if (_selectionUtility.CheckSelection())
      {
        string tempPath = RasterConfig.GetUserPreferences().Common.TempDirectory;
        if (string.IsNullOrWhiteSpace(tempPath))
        {
          tempPath = System.IO.Path.GetTempPath();
        }
        else
        {
          // A folder set in preferences gets a trailing separator added.
          tempPath += "\\";
        }

        // The arguments 0 and -1 are passed to the selection utility as they stand.
        returnTableName = _selectionUtility.CreateTempTableFromSelection(0, -1, tempPath);
      }

      return returnTableName;
    }

    /// <summary>
    /// Validates given value  
    /// </summary>
    /// <param name="value">value to be validated</param>
    /// <returns>true if valid</returns>
    private bool ValidateValue(string value)
    {
      // Null counts as valid, as does the localized "Auto" in any case and any number above zero;
      // "0", "-3" and "abc" are rejected.
      if (value == null)
      {
        return true;
      }

      if (value.ToLower().Equals(Strings.ResourceManager.GetString("Auto").ToLower()))
      {
        return true;
      }

      double temp;
      if (Double.TryParse(value, out temp) && temp > 0)
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Reads a gridding control file line by line and hands the reader to the section parser
    /// whenever a line contains one of the known section names.
    /// </summary>
    private void ParseGriddingControlFile(string fileName)
    {
      StreamReader sr = new StreamReader(fileName);
      while (!sr.EndOfStream)
      {
        string newLine = sr.ReadLine();
        // The section parsers go on reading from the same reader, so the lines they take are not
        // checked here for section names.
        if (newLine != null && newLine.Contains("General"))
        {
          ReadMethod(sr);
        }
        else if (newLine != null && newLine.Contains("Stamped inverse distance"))
        {
          ReadIDWParams(sr);
        }
        else if (newLine != null && newLine.Contains("Stamped data density"))
        {
          ReadDataDensityParams(sr);
        }
      }
    }

    /// <summary>
    /// Reads the next line as "Method = value" and selects the gridding method list entry at a
    /// fixed position for each supported value; any other method value throws.
    /// </summary>
    private void ReadMethod(StreamReader sr)
    {
      string newLine = sr.ReadLine();
      if (newLine == null)
      {
        return;
      }

      // Splitting on '=' must give exactly two parts, so a value containing '=' is not treated as
      // a method line.
      string[] keyValue = newLine.Split(new[] { '=' });
      if (keyValue.Length == 2 && keyValue[0].Trim() == "Method")
      {
        if (keyValue[1].Trim() == "Stamped_Inverse_Distance")
        {
          // Fixed positions 8 and 4 assume the method list order in use when the file is read.
          GriddingMethods.SelectedIndex = 8;
        }
        else if (keyValue[1].Trim() == "Stamped_Data_Density")
        {
          GriddingMethods.SelectedIndex = 4;
        }
        else
        {
          throw new Exception("Method not supported");
        }
      }
    }

    /// <summary>
    /// Reads, after one skipped line, the radius, model and taper lines in that order; a line whose
    /// key does not match is read and passed over.
    /// </summary>
    private void ReadIDWParams(StreamReader sr)
    {
      string newLine = sr.ReadLine();
      newLine = sr.ReadLine(); // ignore this
      if (newLine == null)
      {
        return;
      }

      string[] keyValue = newLine.Split(new[] { '=' });
      if (keyValue.Length == 2 && keyValue[0].Trim() == "SID_Radius")
      {
        // "SID_Radius = 10,20" sets DistanceX to 10 and DistanceY to 20.
        var radius = keyValue[1].Trim().Split(new[] { ',' });
        DistanceX = double.Parse(radius[0]);
        DistanceY = double.Parse(radius[1]);
      }

      newLine = sr.ReadLine();
      if (newLine == null)
      {
        return;
      }

      keyValue = newLine.Split(new[] { '=' });
      if (keyValue.Length == 2 && keyValue[0].Trim() == "SID_Model")
      {
        var model = keyValue[1].Trim().Split(new[] { ',' });
        // The parameter order depends on the model: exponential gives nugget, range, power;
        // gaussian gives range; linear gives nugget, range; power gives nugget, power. For example
        // "power,0,2" selects list position 2 with nugget 0 and power 2.
        switch (model[0].ToLower())
        {
          case "exponential":
            IdwMethodOptions.IdwModels.SelectedIndex = 1;
            IdwMethodOptions.Nugget = double.Parse(model[1]);
            IdwMethodOptions.Range = double.Parse(model[2]);
            IdwMethodOptions.Power = double.Parse(model[3]);
            break;
          case "gaussian":
            IdwMethodOptions.IdwModels.SelectedIndex = 3;
            IdwMethodOptions.Range = double.Parse(model[1]);
            break;
          case "linear":
            IdwMethodOptions.IdwModels.SelectedIndex = 0;
            IdwMethodOptions.Nugget = double.Parse(model[1]);
            IdwMethodOptions.Range = double.Parse(model[2]);
            break;
          case "power":
            IdwMethodOptions.IdwModels.SelectedIndex = 2;
            IdwMethodOptions.Nugget = double.Parse(model[1]);
            IdwMethodOptions.Power = double.Parse(model[2]);
            break;
        }
      }

      newLine = sr.ReadLine();
      if (newLine == null)
      {
        return;
      }

      keyValue = newLine.Split(new[] { '=' });
      if (keyValue.Length == 2 && keyValue[0].Trim() == "SID_Taper")
      {
        var taper = keyValue[1].Trim().Split(new[] { ',' });
        // "on,10,20" turns tapering on from 10 to 20; any first word other than "on", in any case,
        // turns it off and leaves the bounds alone.
        IdwMethodOptions.Tapper = taper[0].ToLower() == "on";
        if (IdwMethodOptions.Tapper)
        {
          IdwMethodOptions.TaperFrom = double.Parse(taper[1]);
          IdwMethodOptions.TaperTo = double.Parse(taper[2]);
        }
      }
    }

    /// <summary>
    /// Reads one line and checks for a "Method" key; no setting is changed by it.
    /// </summary>
    private void ReadDataDensityParams(StreamReader sr)
    {
      string newLine = sr.ReadLine();
      if (newLine == null)
      {
        return;
      }

      string[] keyValue = newLine.Split(new[] { '=' });
      if (keyValue.Length == 2 && keyValue[0].Trim() == "Method")
      {
      }
    }

    /// <summary>
    /// Clears the error flags of this panel and of the IDW, triangulation, triangulation
    /// multiplier, minimum curvature and natural neighbour option models.
    /// </summary>
    public void ResetHasError()
    {
      this.HasError = false;
      IdwMethodOptions.HasError = false;
      TriangulationMethodOptions.PathMultiplier.HasError = false;
      MinimumCurvatureMethodOptions.HasError = false;
      TriangulationMethodOptions.HasError = false;
      NaturalNeighbourMethodOptions.HasError = false;
    }
  }
}
