/*
 * Holds one band's data-conditioning options and the clipping options for gridding, for display in
 * a property grid. Those options are invalid ranges and values, above and below caps, and
 * background conversion. Most conditioning properties read and write straight through to the
 * current GriddingOptionsModel and raise change notices only when a value really changes. A
 * per-band collection of models sits beside the current model. While ApplyToAll is off, picking a
 * band swaps the current model and rebuilds the range editor, and switching ApplyToAll off copies
 * the current options onto every other band. Edits in the range editor are pushed into the model
 * when it reports merged lines. The polygon dropdown is filled from the global vector list, pruned
 * when a raster is removed and refreshed from the map selection by SetPolygonFile.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.Operations;
using TeltaTro.RasterEngine.UI.Common;
using TeltaTro.RasterEngine.UI.Common.Commands;
using TeltaTro.RasterEngine.UI.Controls;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.Models;
using TeltaTro.RasterEngine.UI.Models.Extensions;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.UI.ViewModels.CommonVM;


namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// ViewModel class for Griding Options in Data Conditioning tool 
    /// </summary>
    public class GriddingOptionsVm : BaseVm
    {
        #region private fields
        /// <summary>
        /// User-chosen gridding options
        /// </summary>
        private GriddingOptionsModel _optionsModel;

        /// <summary>
        /// Input options
        /// </summary>
        private RangeControlVM _inValidRange;

        /// <summary>
        /// Stores all the griding options and has a value changed event when properties are changed.
        /// </summary>
        private KeyValueSelectorVm<string, GriddingOptionsModel> _dataConditioningCollection;

        /// <summary>
        /// action types for clipping
        /// </summary>
        private DropDownVm<KeyValuePair<string, string>> _actionTypesVm;

        /// <summary>
        /// region types for clipping
        /// </summary>
        private DropDownVm<KeyValuePair<short, string>> _clipRegionTypesVm;

        /// <summary>
        /// Clipping rect.
        /// </summary>
        private RectangleRegionVm _clipRectangleRegionVm;

        /// <summary>
        /// available vectors which contains polygons
        /// </summary>
        private BrowseableDropDownVm _polygonTypesVm;

        /// <summary>
        /// selected region type
        /// </summary>
        private string _selectedRegionType;
        #endregion private fields


        /// <summary>
        /// Hidden from the property grid and has no logic of its own; callers set and read it
        /// directly.
        /// </summary>
        [Browsable(false)]
        public bool IsLASFilteringApplicable { get; set; }

        /// <summary>
        /// True if the data conditioning values are applicable for LAS
        /// </summary>
        [Browsable(false)]
        public bool IsDataConditioningVisible { get; set; }
        /// <summary>
        /// Starts true, so choosing a band in DataConditioningCollection leaves the current model
        /// in place until ApplyToAll is set to false.
        /// </summary>
        private bool _applyToAll = true;


        /// <summary>
        /// Constructor
        /// </summary>
        public GriddingOptionsVm(GriddingOptionsModel model = null)
        {
            // Every wrapped property dereferences _optionsModel, so a missing model is replaced
            // with a default one rather than left null.
            _optionsModel = model ?? new GriddingOptionsModel();

            // Assigned through the property, not the field, so the InValidRange setter attaches
            // the handler that writes editor changes back into the model.
            InValidRange = new RangeControlVM("", _optionsModel.InValidRangeLines, _optionsModel.InValidValueLines);

            DataConditioningCollection = new KeyValueSelectorVm<string, GriddingOptionsModel>();
            // Removing the handler before adding it keeps at most one subscription; on a new
            // collection the removal does nothing.
            DataConditioningCollection.PropertyChanged -= _dataConditioningCollection_PropertyChanged;
            DataConditioningCollection.PropertyChanged += _dataConditioningCollection_PropertyChanged;

            // The polygon dropdown offers vector files for clipping and can be browsed for .tab
            // files only.
            _polygonTypesVm = new BrowseableDropDownVm();
            _polygonTypesVm.DialogCaption = Strings.ResourceManager.GetString("Browse_Vector_File");
            _polygonTypesVm.ExtensionList = new List<FileExtensions> { FileExtensions.tab };
            // The global container fills ItemSource with vector entries. The removal handler below
            // expects each entry to be a FileName and DisplayName pair.
            GlobalRasterContainer.SubscribeForVectorsAsKeyValuePair(_polygonTypesVm.ItemSource);

            // Lets the polygon dropdown drop an entry when its raster leaves the global list.
            GlobalRasterContainer.GlobalRasterList.CollectionChanged += GlobalRasterList_CollectionChanged; ;
            _clipRectangleRegionVm = new RectangleRegionVm();

            // Both creators return at once if their dropdown already exists. The clip region
            // creator picks the first entry, which sets the initial SelectedRegionType.
            CreateActionTypes();
            CreateClipRegionTypes();
        }

        /// <summary>
        /// Turns the current map selection into a temporary table and syncs it into the polygon
        /// dropdown. When the result is empty, the selection-derived entries are removed instead.
        /// </summary>
        public void SetPolygonFile()
        {
            var selectionUtility = new MiSelectionUtility();
            // A blank preference falls back to the system temp path, which already ends in a
            // separator. Any other value gets a backslash appended, so "D:\Work" becomes
            // "D:\Work\".
            var tempDirectory = RasterConfig.GetUserPreferences().Common.TempDirectory;
            if (string.IsNullOrWhiteSpace(tempDirectory))
                tempDirectory = Path.GetTempPath();
            else
                tempDirectory += "\\";
            // A null or empty result means no table was produced, which leads to the cleanup
            // branch below.
            var polyfile = selectionUtility.CreateTempTableFromSelection(0, -1, tempDirectory);
            if (!string.IsNullOrEmpty(polyfile))
            {
                // Add polygon file selection to the Polygon dropdown, select it and 
                // remove all other temporary regions
                var newPolygon = new KeyValuePair<string, string>(polyfile, Path.GetFileNameWithoutExtension(polyfile));
                // Drops the last five characters of the path. For "D:\Work\Region7.tab", "7.tab"
                // goes and "D:\Work\Region" remains, so earlier files such as "Region3.tab" match
                // the prefix. A path shorter than five characters would make Substring throw
                // ArgumentOutOfRangeException.
                var partName = polyfile.Substring(0, polyfile.Length - 5);
                // remove the previous derived polygon file
                foreach (var v in PolygonTypesVm.ItemSource.Where(v => v.Key != null && v.Key != polyfile && v.Key.Contains(partName)).ToArray())
                {
                    // The query was copied with ToArray first, so removing items does not disturb
                    // enumeration of the live collection. The new file itself is excluded from
                    // removal.
                    PolygonTypesVm.ItemSource.Remove(v);
                }
                // add the new polygon file to the collection
                if (!PolygonTypesVm.ItemSource.Any(v => v.Key == polyfile))
                {
                    // The selection is not changed when the entry is added; only the branch for an
                    // existing entry sets it.
                    PolygonTypesVm.ItemSource.Add(newPolygon);
                }
                //if already there in the collection make it the selected value
                else
                {
                    // IndexOf compares both key and value of the pair. It finds the existing entry
                    // only if its display text equals the file name without extension; otherwise
                    // the index is -1.
                    PolygonTypesVm.SelectedValue = newPolygon;
                    var index = PolygonTypesVm.ItemSource.IndexOf(newPolygon);
                    PolygonTypesVm.SelectedIndex = index;
                }
                
            }
            // no polygon selection
            else
            {
                // Without a selection, every entry whose display text contains "Selection"
                // (ordinal, case-sensitive) is removed, clearing earlier derived tables.
                var partName = "Selection";
                foreach (var v in PolygonTypesVm.ItemSource.Where(v => v.Value.Contains(partName)).ToArray())
                {
                    // The matches were collected into an array first, so removing them does not
                    // disturb the loop.
                    PolygonTypesVm.ItemSource.Remove(v);
                }
            }
        }

        /// <summary>
        /// Create action options
        /// </summary>
        private void CreateActionTypes()
        {
            // Guard makes the method idempotent, so the dropdown and its items are built only
            // once.
            if (_actionTypesVm != null) return;

            _actionTypesVm = new DropDownVm<KeyValuePair<string, string>>();

            // Keys are resource key names and values are localized text, so the chosen action can
            // be identified by key whatever the UI language.
            var dictionary = new ObservableCollection<KeyValuePair<string, string>>
            {
                new KeyValuePair<string,string>("Clip_RetainInside", Strings.ResourceManager.GetString("Clip_RetainInside")),
                new KeyValuePair<string,string>("Clip_RetainOutside", Strings.ResourceManager.GetString("Clip_RetainOutside")),
            };

            _actionTypesVm.ItemSource = dictionary;
        }

        /// <summary>
        /// Create Clip region options
        /// </summary>
        private void CreateClipRegionTypes()
        {
            if (_clipRegionTypesVm != null) return;

            _clipRegionTypesVm = new DropDownVm<KeyValuePair<short, string>>();

            // One entry per enum member, with its numeric value as a short key and its localized
            // name as the value. Enum.GetValues orders members by value, so index 0 is the
            // lowest-valued member. Convert.ToInt16 throws OverflowException for a value outside
            // the short range.
            var dictionary =
                new ObservableCollection<KeyValuePair<short, string>>(
                    Enum.GetValues(typeof(RasterInterpolationCoordinateConditioningMethod))
                        .Cast<Enum>()
                        .Select(e => new KeyValuePair<short, string>(Convert.ToInt16(e), EnumHelper.LocalizedEnumValue((RasterInterpolationCoordinateConditioningMethod)e))));

            _clipRegionTypesVm.ItemSource = dictionary;
            // The handler is attached before SelectedIndex is set, so a notice raised by that
            // first selection already reaches SelectedRegionType.
            _clipRegionTypesVm.PropertyChanged += _clipRegionTypesVm_PropertyChanged;
            _clipRegionTypesVm.SelectedIndex = 0;
        }

        private void _clipRegionTypesVm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Reacts to any property change on the dropdown and stores the localized display text
            // of the selected entry, not its numeric key.
            SelectedRegionType = _clipRegionTypesVm.SelectedValue.Value;
        }

        /// <summary>
        /// Refresh the derived .tab as selection after removing the file.
        /// </summary>
        private void GlobalRasterList_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Only removals are handled, and only the first removed item is read. Each old item is
            // cast to RasterViewModel.
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
            {
                var removedIpath = new KeyValuePair<string, string>(((RasterViewModel)e.OldItems[0]).FileName, ((RasterViewModel)e.OldItems[0]).DisplayName);
                // KeyValuePair equality needs both FileName and DisplayName to match an entry.
                // When none matches, Remove returns false and the list is unchanged.
                _polygonTypesVm.ItemSource.Remove(removedIpath);
            }
        }

        /// <summary>
        /// event observer for DataConditioingCollection's PropertyChanged event
        /// </summary>
        private void _dataConditioningCollection_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // In per-band mode a change of the selected band makes that band's model the one being
            // edited. The range editor is then rebuilt from it; the setter rewires its handler.
            if (!ApplyToAll)
            {
                OptionsModel = DataConditioningCollection.SelectedValue.Value;
                InValidRange = new RangeControlVM("", OptionsModel.InValidRangeLines, OptionsModel.InValidValueLines);
            }
            // A notice name that is not a property of this class; listeners must subscribe to this
            // exact string to learn that the model behind the wrapped properties may have changed.
            NotifyPropertyChanged("SelectedOptionsModelChanged");
        }


        #region WrappedPublicProperties
        /// <summary>
        /// Model used within this class.
        /// </summary>
        [Browsable(false)]
        public GriddingOptionsModel OptionsModel
        {
            get { return _optionsModel; }
            // Raises no notice and leaves InValidRange untouched, so a caller that replaces the
            // model must also rebuild the range editor, as the collection handler does.
            set { _optionsModel = value; }
        }

        /// <summary>
        /// Indicates that if specified when griding, apply the same options to all data bands. else apply to only selected band
        /// </summary>
        [LocalizedCategory("GriddingOptions_Options")]
        [Browsable(true)]
        [LocalizedDescription("GriddingOptions_SelectedBands_Description")]
        [LocalizedDisplayName("GriddingOptions_ApplyToAll")]
        [PropertyId("ID_DataConditioning_ApplyToAll")]
        public bool ApplyToAll
        {
            get { return _applyToAll; }
            set
            {
                // The field is stored before the copy and the notice is raised after it, so
                // listeners see the bands already updated.
                _applyToAll = value;
                //When switched off, copy the current options to all bands
                if (_applyToAll == false)
                {
                    ApplySameOptionsToAllBands();
                }
                NotifyPropertyChanged("ApplyToAll");
            }
        }

        /// <summary>
        /// Options ModelCollection is used to store bandwise options allowing user to apply same options to more than one band
        /// </summary>
        [LocalizedCategory("GriddingOptions_Options")]
        [Browsable(true)]
        [LocalizedDescription("GriddingOptions_SelectedBands_Description")]
        [LocalizedDisplayName("GriddingOptions_SelectedBands")]
        [PropertyId("ID_DataConditioningCollection")]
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
        /// Apply the same options to all the bands irrespective of of options 
        /// </summary>
        public void ApplySameOptionsToAllBands()
        {
            // Pulls the editor's current lines into the model first, so unsaved edits are part of
            // what gets copied.
            OptionsModel.InValidRangeLines = this._inValidRange.GetRangeValues();
            OptionsModel.InValidValueLines = this._inValidRange.GetDiscreteValues();
            foreach (var item in DataConditioningCollection.ItemSource)
            {
                // Bands sharing the current BandIndex, including the current model, are skipped.
                // UpdateModel clears the target lists before reading the source, so copying a
                // model onto itself would empty it.
                if (item.Value.BandIndex != OptionsModel.BandIndex)
                {
                    // BandIndex is saved and written back after the copy so each target keeps its
                    // own band identity.
                    var newBandId = item.Value.BandIndex;
                    UpdateModel(OptionsModel, item.Value);
                    item.Value.BandIndex = newBandId;
                }
            }
        }

        /// <summary>
        /// Changes the Attributes for the target model properties
        /// </summary>
        /// <param name="source">Source Model</param>
        /// <param name="target">Target Model</param>
        private void UpdateModel(GriddingOptionsModel source, GriddingOptionsModel target)
        {
            // Copies only the conditioning values, leaving band identity and clipping untouched.
            // The target's lists must already exist, since they are cleared rather than created.
            target.IsInValidRangeSpecified = source.IsInValidRangeSpecified;
            // Clearing first means the target's lines are replaced rather than appended to;
            // copying three source values onto two target values leaves exactly three.
            target.InValidRangeLines.Clear();
            target.InValidValueLines.Clear();
            //Assign the clean copies of invalid value and invalid range lines
            foreach (var inValidVal in source.InValidValueLines)
            {
                // A new line object is created per value, so bands never share line instances and
                // editing one band leaves the others unchanged.
                InValidValueLine inValidValueCopy = new InValidValueLine();
                inValidValueCopy.InvalidValue = inValidVal.InvalidValue;
                target.InValidValueLines.Add(inValidValueCopy);
            }

            foreach (var inValidRange in source.InValidRangeLines)
            {
                // The same per-item copy applies to ranges, so each band's lower and upper limits
                // are independent objects.
                InValidRangeLine rangCopy = new InValidRangeLine();
                rangCopy.LowerLimit = inValidRange.LowerLimit;
                rangCopy.UpperLimit = inValidRange.UpperLimit;
                target.InValidRangeLines.Add(rangCopy);
            }

            // The cap and background settings are plain values and are assigned directly.
            target.IsAboveCapValueSpecified = source.IsAboveCapValueSpecified;
            target.AboveCapValue = source.AboveCapValue;
            target.IsBelowCapValueSpecified = source.IsBelowCapValueSpecified;
            target.BelowCapValue = source.BelowCapValue;
            target.IsBackGroundConversionSpecified = source.IsBackGroundConversionSpecified;
            target.BackGroundConversionValue = source.BackGroundConversionValue;
        }

        /// <summary>
        /// Band Index for which conditionings are performed
        /// </summary>
        [Browsable(false)]
        public int BandIndex { get; set; }

        /// <summary>
        /// Indicates if InValidRange is specified
        /// </summary>
        [LocalizedCategory("GriddingOptions_Options")]
        [Browsable(true)]
        [LocalizedDescription("GriddingOptions_IsInValidRangeSpecified_Description")]
        [LocalizedDisplayName("GriddingOptions_IsInValidRangeSpecified")]
        [PropertyId("GriddingOptions_IsInValidRangeSpecified")]
        public bool IsInValidRangeSpecified
        {
            get
            {
                // Reads from whichever model is current, so after a band swap it shows that band's
                // flag.
                return _optionsModel.IsInValidRangeSpecified;
            }
            set
            {
                // Only a real change is written and announced, which avoids redundant notices when
                // bindings echo the same value back.
                if (_optionsModel.IsInValidRangeSpecified != value)
                {
                    _optionsModel.IsInValidRangeSpecified = value;
                    NotifyPropertyChanged("IsInValidRangeSpecified");
                }
            }
        }


        /// <summary>
        /// Invalid Range values with interval space
        /// </summary>
        [LocalizedCategory("GriddingOptions_Options")]
        [CustomTypeEditor(null, ItemDisplayPanelType.Table)]
        [Browsable(true)]
        [PropertyId("GriddingOptions_InValidRange")]
        [LocalizedDescription("GriddingOptions_IsInValidRangeSpecified_Description")]
        [LocalizedDisplayName("GriddingOptions_IsInValidRangeSpecified")]
        public RangeControlVM InValidRange
        {
            get
            {
                return _inValidRange;
            }
            set
            {
                // Unhooks the old editor before hooking the new one, so only the current editor
                // writes into the model; null is accepted and leaves no editor wired.
                if (_inValidRange != null)
                    _inValidRange.PropertyChanged -= InValidRange_PropertyChanged;
                _inValidRange = value;
                if (_inValidRange != null)
                    _inValidRange.PropertyChanged += InValidRange_PropertyChanged;
                NotifyPropertyChanged("InValidRange");
            }
        }

        void InValidRange_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Reacts only to "MergedInValidValueLines" and replaces both of the model's line lists
            // with what the editor currently returns.
            if (OptionsModel != null &&
                _inValidRange != null &&
                e.PropertyName.Equals("MergedInValidValueLines"))
            {
                OptionsModel.InValidValueLines = _inValidRange.GetDiscreteValues();
                OptionsModel.InValidRangeLines = _inValidRange.GetRangeValues();
            }
        }

        /// <summary>
        /// Indicates if BackGroundConversion is specified
        /// </summary>
        [LocalizedCategory("GriddingOptions_Options")]
        [Browsable(true)]
        [LocalizedDescription("GriddingOptions_IsBackGroundConversionSpecified_Description")]
        [LocalizedDisplayName("GriddingOptions_IsBackGroundConversionSpecified")]
        [PropertyId("GriddingOptions_IsBackGroundConversionSpecified")]
        public bool IsBackGroundConversionSpecified
        {
            get
            {
                return _optionsModel.IsBackGroundConversionSpecified;
            }
            set
            {
                // Same change check as the other flags.
                if (_optionsModel.IsBackGroundConversionSpecified != value)
                {
                    _optionsModel.IsBackGroundConversionSpecified = value;
                    NotifyPropertyChanged("IsBackGroundConversionSpecified");
                }
            }
        }

        /// <summary>
        /// value to substitute for Background condition
        /// </summary>
        [LocalizedCategory("GriddingOptions_Options")]
        [Browsable(true)]
        [LocalizedDescription("GriddingOptions_BackGroundConversionValue_Description")]
        [LocalizedDisplayName("GriddingOptions_BackGroundConversionValue"), PropertyId("GriddingOptions_BackGroundConversionValue")]
        [ErrorMessage("ValidationRules_Invalid_Value")]
        public double BackGroundConversionValue
        {
            get
            {
                return _optionsModel.BackGroundConversionValue;
            }
            set
            {
                // Changes within 1e-09 count as equal. With 5.0 stored, setting 5.0000000001 gives
                // a difference of 1e-10, so the model keeps 5.0 and no notice is raised.
                if (Math.Abs(_optionsModel.BackGroundConversionValue - value) > 1e-09)
                {
                    _optionsModel.BackGroundConversionValue = value;
                    NotifyPropertyChanged("BackGroundConversionValue");
                }
            }
        }

        /// <summary>
        /// Indicates if AboveCapValue is specified
        /// </summary>
        [LocalizedCategory("GriddingOptions_Options")]
        [Browsable(true)]
        [LocalizedDescription("GriddingOptions_IsAboveCapValueSpecified_Description")]
        [LocalizedDisplayName("GriddingOptions_IsAboveCapValueSpecified")]
        [PropertyId("GriddingOptions_IsAboveCapValueSpecified")]
        public bool IsAboveCapValueSpecified
        {
            get
            {
                return _optionsModel.IsAboveCapValueSpecified;
            }
            set
            {
                if (_optionsModel.IsAboveCapValueSpecified != value)
                {
                    _optionsModel.IsAboveCapValueSpecified = value;
                    NotifyPropertyChanged("IsAboveCapValueSpecified");
                }
            }
        }

        /// <summary>
        /// value to substitute for cap-value condition
        /// </summary>
        [LocalizedCategory("GriddingOptions_Options")]
        [Browsable(true)]
        [LocalizedDescription("GriddingOptions_AboveCapValue_Description")]
        [LocalizedDisplayName("GriddingOptions_AboveCapValue"), PropertyId("GriddingOptions_AboveCapValue")]
        [ErrorMessage("ValidationRules_Invalid_Value")]
        public double AboveCapValue
        {
            get
            {
                return _optionsModel.AboveCapValue;
            }
            set
            {
                // Same 1e-09 tolerance as BackGroundConversionValue.
                if (Math.Abs(_optionsModel.AboveCapValue - value) > 1e-09)
                {
                    _optionsModel.AboveCapValue = value;
                    NotifyPropertyChanged("AboveCapValue");
                }
            }
        }

        /// <summary>
        /// Indicates if BelowCaptureValue is specified
        /// </summary>
        [LocalizedCategory("GriddingOptions_Options")]
        [Browsable(true)]
        [LocalizedDescription("GriddingOptions_IsBelowCapValueSpecified_Description")]
        [LocalizedDisplayName("GriddingOptions_IsBelowCapValueSpecified")]
        [PropertyId("GriddingOptions_IsBelowCapValueSpecified")]
        public bool IsBelowCapValueSpecified
        {
            get
            {
                return _optionsModel.IsBelowCapValueSpecified;
            }
            set
            {
                // Same change check as the other flags.
                if (_optionsModel.IsBelowCapValueSpecified != value)
                {
                    _optionsModel.IsBelowCapValueSpecified = value;
                    NotifyPropertyChanged("IsBelowCapValueSpecified");
                }
            }
        }

        /// <summary>
        /// value to substitute for cap-value condition
        /// </summary>
        [LocalizedCategory("GriddingOptions_Options")]
        [Browsable(true)]
        [LocalizedDescription("GriddingOptions_IsBelowCapValue_Desciption")]
        [LocalizedDisplayName("GriddingOptions_IsBelowCapValue"), PropertyId("GriddingOptions_BelowCapValue")]
        [ErrorMessage("ValidationRules_Invalid_Value")]
        public double BelowCapValue
        {
            get
            {
                return _optionsModel.BelowCapValue;
            }
            set
            {
                // Same 1e-09 tolerance as the other cap value.
                if (Math.Abs(_optionsModel.BelowCapValue - value) > 1e-09)
                {
                    _optionsModel.BelowCapValue = value;
                    NotifyPropertyChanged("BelowCapValue");
                }
            }
        }

        /// <summary>
        /// Clipping region
        /// </summary>
        [LocalizedCategory("GriddingOptions_Clipping")]
        [Browsable(true)]
        [LocalizedDescription("Clip_Region_Description")]
        [LocalizedDisplayName("Clip_Region"), PropertyId("GriddingOptions_Clipping_RegionTypes")]
        public DropDownVm<KeyValuePair<short, string>> ClipRegionTypesVm
        {
            // Read-only; the dropdown is built once by CreateClipRegionTypes in the constructor.
            get { return _clipRegionTypesVm; }
        }

        /// <summary>
        /// Selected Clipping Region
        /// </summary>
        [Browsable(false)]
        public string SelectedRegionType
        {
            get { return _selectedRegionType; }
            set
            {
                // Ordinal string comparison; the value comes from the localized display text of
                // the region dropdown.
                if (_selectedRegionType != value)
                {
                    _selectedRegionType = value;
                    NotifyPropertyChanged("SelectedRegionType");
                }
            }
        }

        /// <summary>
        /// Clippping Action
        /// </summary>
        [LocalizedCategory("GriddingOptions_Clipping")]
        [Browsable(true)]
        [LocalizedDescription("Clip_Action_Description")]
        [LocalizedDisplayName("Clip_Action"), PropertyId("GriddingOptions_Clipping_ActionTypes")]
        public DropDownVm<KeyValuePair<string, string>> ActionTypesVm
        {
            // Read-only; the two action entries are built once in the constructor.
            get { return _actionTypesVm; }
        }

        /// <summary>
        /// Clipping rect 
        /// </summary>
        [LocalizedCategory("GriddingOptions_Clipping")]
        [Browsable(true)]
        [CustomTypeEditor(null, ItemDisplayPanelType.Inline)]
        [LocalizedDescription("RectangleRegionVm_Description")]
        [LocalizedDisplayName("RectangleRegionVm_Name"), PropertyId("GriddingOptions_Clipping_RectangleRegion")]
        public RectangleRegionVm ClipRectangleRegionVm
        {
            get
            {
                return _clipRectangleRegionVm;
            }
            set
            {
                // Replaces the rectangle editor without any event wiring; the new instance is just
                // exposed and announced.
                _clipRectangleRegionVm = value;
                NotifyPropertyChanged("ClipRectangleRegionVm");
            }
        }

        /// <summary>
        /// Polygon types for the clipping. 
        /// </summary>
        [LocalizedCategory("GriddingOptions_Clipping")]
        [Browsable(true)]
        [LocalizedDescription("Clip_Poly_File")]
        [LocalizedDisplayName("Clip_Poly_File"), PropertyId("GriddingOptions_Clipping_PolygonFile")]
        public BrowseableDropDownVm PolygonTypesVm
        {
            get { return _polygonTypesVm; }
            set
            {
                // The removal handler and SetPolygonFile both reach the dropdown through the field
                // or this property, so they act on whichever instance is current.
                _polygonTypesVm = value;
                NotifyPropertyChanged("PolygonTypesVm");
            }
        }
        #endregion WrappedPublicProperties

        #region Commands
        private ICommand _okCommand;

        /// <summary>
        /// Command to apply the specified tool
        /// </summary>
        [Browsable(false)]
        public ICommand OkCommand
        {
            get
            {
                // Built lazily on first read and cached; RelayCommand runs Ok on execute and
                // CanApply when the UI asks whether the command is enabled.
                return _okCommand ?? (_okCommand = new RelayCommand(param => Ok(),
                                                                            param => CanApply()));
            }
        }


        private void Ok()
        {

        }

        private bool CanApply()
        {
            // Blocked when BaseVm reports an error or invalid state, so the result is true only
            // with no error and IsValid true.
            if (this.HasError || !this.IsValid)
                return false;
            return IsValid;
        }
        #endregion Commands
    }
}
