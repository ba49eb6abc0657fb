/*
 * Backs the option panel for inverse-distance-weighted gridding. Each public property carries
 * localized category, name and description attributes for a property grid, and the list-style
 * choices (weighting model, smoothing type, coincident-point handling, clipping) are selectors
 * built on first read from enums or fixed entries with resource-string labels. The constructor
 * picks default selections, sets up near and far spin controls whose changes feed HasError, and
 * builds the clip action and polygon file lists. The polygon list is tied to the global raster
 * container and loses an entry when a raster leaves the global list. HasError combines a stored
 * flag with the coincident-points range error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections.ObjectModel;
using TeltaTro.RasterEngine.UI.ViewModels.CommonVM;
using TeltaTro.RasterEngine.UI.Models.Extensions;
using TeltaTro.RasterEngine.UI.ViewModels.Preferences;
using IdwModelTypes = TeltaTro.RasterEngine.Common.RasterInterpolationIDWModel;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class GriddingIdwMethodOptionsVM : ValidatableViewModel
    {
        /// <summary>
        /// Holds the weighting model choices exposed as IdwModels. It stays null until IdwModels is
        /// first read.
        /// </summary>
        private KeyValueSelectorVm<string, byte> _griddingMethods;
        /// <summary>
        /// These are the values the panel opens with: nugget 1, range 250, power 2, tapering off
        /// with taper from 100 to taper to 250, and a taper background of 0.
        /// </summary>
        private double _nugget = 1;
        private double _range = 250;
        private double _power = 2;
        private bool _tapper = false;
        private double _taperfrom = 100;
        private double _taperto = 250;
        private double _taperBackground;

        private KeyValueSelectorVm<string, byte> _coincidentPointMethods;
        private CoincidentPointsRangeVm _coincidentPointsRange;

        private KeyValueSelectorVm<string, byte> _smoothingMethods;
        private ValueWithRangeVm _smoothingLevel;

        /// <summary>
        /// Stores only the spin control and nugget error state. The HasError getter adds the
        /// coincident-points range error on top of it.
        /// </summary>
        private bool _hasError= false;
        private KeyValueSelectorVm<string, byte> _clipping;
        private SpinControlVM _near;
        private SpinControlVM _far;
        private DropDownVm<KeyValuePair<string,string>> _actionTypesVm;
        private BrowseableDropDownVm _polygonTypesVm;

        public GriddingIdwMethodOptionsVM()
        {
            // Reading IdwModels builds the selector on first access, so index 2 selects the third
            // weighting model in Enum.GetValues order.
            IdwModels.SelectedIndex = 2;
            // This must be created before anything reads HasError, because the getter dereferences
            // CoincidentPointsRange.Range.
            _coincidentPointsRange = new CoincidentPointsRangeVm();
            // The CoincidentPointMethods getter on the left runs first and creates the field, so
            // the direct read of _coincidentPointMethods on the right sees a built list. The first
            // entry is selected; with an empty list, FirstOrDefault gives the default pair and
            // IndexOf returns -1.
            CoincidentPointMethods.SelectedIndex = CoincidentPointMethods.ItemSource.IndexOf(_coincidentPointMethods.ItemSource.FirstOrDefault());

            // Selects the smoothing entry whose byte value is 1. None is filtered out of this
            // list, and if no entry has value 1 the lookup falls back to the default pair, which
            // gives -1.
            SmoothingMethods.SelectedIndex = SmoothingMethods.ItemSource.IndexOf(SmoothingMethods.ItemSource.FirstOrDefault(x => x.Value == 1));
            _smoothingLevel = new ValueWithRangeVm(0, 6);
            
            // As with coincident points, the getter on the left builds _clipping before the right
            // side reads the field. The first entry added is the None clip method, so clipping
            // starts off.
            Clipping.SelectedIndex = _clipping.ItemSource.IndexOf(_clipping.ItemSource.FirstOrDefault());
            // Near starts at 4 and far at 16. Both step by 1 and have a minimum of 0.
            _near = new SpinControlVM();
            _near.Value = 4;
            _near.Increment = 1;
            _near.Minimum = 0;

            // Every property change on either spin control recomputes HasError from the
            // error state of both controls.
            _near.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(SpinControlValueChanged);
            _far = new SpinControlVM();
            _far.Value = 16;
            _far.Increment = 1;
            _far.Minimum = 0;

            _far.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(SpinControlValueChanged);

            // The browse dialog for the polygon file offers only .tab files. Its item list is
            // handed to the global raster container to be subscribed for vectors as key/value
            // pairs, and removals are mirrored by GlobalRasterList_CollectionChanged.
            _polygonTypesVm = new BrowseableDropDownVm();
            _polygonTypesVm.DialogCaption = Resources.Strings.ResourceManager.GetString("Browse_Vector_File");
            _polygonTypesVm.ExtensionList = new System.Collections.Generic.List<FileExtensions>() { FileExtensions.tab };
            TeltaTro.RasterEngine.UI.ViewModels.CommonVM.GlobalRasterContainer.SubscribeForVectorsAsKeyValuePair(_polygonTypesVm.ItemSource);
            // GlobalRasterList is reached through the type name, so this instance stays reachable
            // from it while the handler is attached.
            TeltaTro.RasterEngine.UI.ViewModels.CommonVM.GlobalRasterContainer.GlobalRasterList.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(GlobalRasterList_CollectionChanged);
            CreateActionTypes();
           
            
        }
        /// <summary>
        /// Builds the clip action drop-down with two fixed entries. Their keys are the resource
        /// names Clip_RetainInside and Clip_RetainOutside, and their values are the matching
        /// localized texts. No entry is selected here.
        /// </summary>
        private void CreateActionTypes()
        {
            _actionTypesVm = new DropDownVm<KeyValuePair<string, string>>();
            ObservableCollection<KeyValuePair<string, string>> actionTypes = new ObservableCollection<KeyValuePair<string, string>>();
            actionTypes.Add(new KeyValuePair<string, string>("Clip_RetainInside", Resources.Strings.ResourceManager.GetString("Clip_RetainInside")));
            actionTypes.Add(new KeyValuePair<string, string>("Clip_RetainOutside", Resources.Strings.ResourceManager.GetString("Clip_RetainOutside")));
            _actionTypesVm.ItemSource = actionTypes;
        }
        /// <summary>
        /// Mirrors removals from the global raster list into the polygon list. Only Remove actions
        /// are handled and only the first removed item is used. The pair is rebuilt from that
        /// item's FileName and DisplayName, so Remove finds an entry only when the list holds a
        /// pair equal in both key and text.
        /// </summary>
        void GlobalRasterList_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
            {
                // Each removed item is cast to RasterViewModel, and an item of any other type
                // throws InvalidCastException.
                KeyValuePair<string, string> popVal = new KeyValuePair<string, string>(((TeltaTro.RasterEngine.UI.ViewModels.CommonVM.RasterViewModel)(e.OldItems[0])).FileName,
                    ((TeltaTro.RasterEngine.UI.ViewModels.CommonVM.RasterViewModel)(e.OldItems[0])).DisplayName);
                    _polygonTypesVm.ItemSource.Remove(popVal);

            }

        }
        /// <summary>
        /// Takes the combined error state of both spin controls and raises a
        /// pseudo-property name so listeners can revalidate.
        /// </summary>
        private void SpinControlValueChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            HasError = _near.HasError || _far.HasError;
            NotifyPropertyChanged("SpinControlValueChanged");
        }
        [System.ComponentModel.Browsable(false)]
        public bool HasError
        {
            get
            {
                // Reads true when either the stored flag or the coincident-points range reports an
                // error, so setting false cannot hide a range error.
                return _hasError || CoincidentPointsRange.Range.HasError;
            }
            set
            {
                _hasError = value;
            }
        }

        [System.ComponentModel.Browsable(true)]
        [LocalizedCategory("Category_Gridding_MethodOptions")]
        [LocalizedDescription("GriddingIDW_WeightingModel_Description")]
        [LocalizedDisplayName("GriddingIDW_WeightingModel")]
        public KeyValueSelectorVm<string, byte> IdwModels
        {
            get
            {
                if (_griddingMethods == null)
                {
                    // Each IdwModelTypes value becomes a pair of its localized label and its byte
                    // value. The label is looked up by the enum member name, so a missing resource
                    // gives a null label. A value above 255 makes Convert.ToByte throw
                    // OverflowException.
                    _griddingMethods = new KeyValueSelectorVm<string, byte>();
                    var items = from e in  Enum.GetValues(typeof(IdwModelTypes)).Cast<Enum>()
                                select new KeyValuePair<String, byte>(Resources.Strings.ResourceManager.GetString(e.ToString()), Convert.ToByte(e));
                    _griddingMethods.SetValue(items);
                }
                return _griddingMethods;
            }
        }

        [System.ComponentModel.Browsable(true)]
        [LocalizedDisplayName("GriddingIDW_Power")]
        [LocalizedDescription("GriddingIDW_Power_Description")]
        [PropertyId("ID_GriddingIDW_Power")]
        [ErrorMessage("ValidationRules_Invalid_Value")]
        public double Power
        {
            get { return _power; }
            set
            {
                // Power is stored with no range check, unlike Nugget.
                _power = value;
                NotifyPropertyChanged("Power");
            }
        }

        [System.ComponentModel.Browsable(true)]
        [LocalizedDisplayName("GriddingIDW_Nugget")]
        [LocalizedDescription("GriddingIDW_Nugget_Description")]
        [PropertyId("ID_GriddingIDW_Nugget")]
        [ErrorMessage("ValidationRules_Invalid_Value")]
        public double Nugget
        {
            get { return _nugget; }
            set
            {
                // Resets the flag to the spin controls' state first so that a valid value clears an
                // earlier nugget failure; zero and negative values are rejected with the exception
                // that the property grid reports.
                HasError = _near.HasError || _far.HasError;
                if (value <= 0)
                {
                    HasError = true;
                    throw new ArgumentException(Resources.Strings.ResourceManager.GetString("Error_GreaterThanZero"));
                }
                // A rejected value never reaches this line. After setting 0, for example, the
                // getter still returns the earlier nugget (1 by default), and HasError stays true
                // until a later valid set or spin control change recomputes it.
                _nugget = value;
                NotifyPropertyChanged("Nugget");
            }
        }

        [System.ComponentModel.Browsable(true)]
        [LocalizedDisplayName("GriddingIDW_Range")]
        [LocalizedDescription("GriddingIDW_Range_Description")]
        [PropertyId("ID_GriddingIDW_Range")]
        [ErrorMessage("ValidationRules_Invalid_Value")]
        public double Range
        {
            get { return _range; }
            set
            {
                _range = value;
                NotifyPropertyChanged("Range");
            }
        }

        [System.ComponentModel.Browsable(true)]
        [LocalizedDisplayName("GriddingIDW_Tapper")]
        [LocalizedDescription("GriddingIDW_Tapper_Description")]
        [PropertyId("ID_GriddingIDW_Tapper")]
        public bool Tapper
        {
            get { return _tapper; }
            set
            {
                _tapper = value;
                NotifyPropertyChanged("Tapper");
            }
        }

        [System.ComponentModel.Browsable(true)]
        [LocalizedDisplayName("GriddingIDW_TaperFrom")]
        [LocalizedDescription("GriddingIDW_TaperFrom_Description")]
        [PropertyId("ID_GriddingIDW_TaperFrom")]
        [ErrorMessage("ValidationRules_Invalid_Value")]
        public double TaperFrom
        {
            get { return _taperfrom; }
            set
            {
                // TaperFrom and TaperTo are each stored as given, without being compared to each
                // other or to Range.
                _taperfrom = value;
                NotifyPropertyChanged("TaperFrom");
            }
        }

        [System.ComponentModel.Browsable(true)]
        [LocalizedDisplayName("GriddingIDW_TaperTo")]
        [LocalizedDescription("GriddingIDW_TaperTo_Description")]
        [PropertyId("ID_GriddingIDW_TaperTo")]
        [ErrorMessage("ValidationRules_Invalid_Value")]
        public double TaperTo
        {
            get { return _taperto; }
            set
            {
                _taperto = value;
                NotifyPropertyChanged("TaperTo");
            }
        }

        [System.ComponentModel.Browsable(true)]
        [LocalizedDisplayName("GriddingIDW_TaperBackground")]
        [LocalizedDescription("GriddingIDW_TaperBackground_Description")]
        [PropertyId("ID_GriddingIDW_TaperBackground")]
        [ErrorMessage("ValidationRules_Invalid_Value")]
        public double TaperBackground
        {
            get { return _taperBackground; }
            set
            {
                _taperBackground = value;
                NotifyPropertyChanged("TaperBackground");
            }
        }

        [System.ComponentModel.Browsable(true)]
        [LocalizedCategory("Category_Gridding_MethodOptions")]
        [LocalizedDescription("Gridding_SmoothingMethod_Description")]
        [LocalizedDisplayName("Gridding_SmoothingMethod")]
        public KeyValueSelectorVm<string, byte> SmoothingMethods
        {
            get
            {
                if (_smoothingMethods == null)
                {
                    _smoothingMethods = new KeyValueSelectorVm<string, byte>();
                    // Built on first read from RasterInterpolationSmoothingType with None dropped
                    // by comparing byte values. Labels come from resource keys equal to the enum
                    // member names.
                    var items = from e in  Enum.GetValues(typeof(RasterEngine.Common.RasterInterpolationSmoothingType)).Cast<Enum>()
                                where Convert.ToByte(e) != Convert.ToByte((int)TeltaTro.RasterEngine.Common.RasterInterpolationSmoothingType.None)
                                select new KeyValuePair<String, byte>(Resources.Strings.ResourceManager.GetString(e.ToString()), Convert.ToByte(e));
                    _smoothingMethods.SetValue(items);
                }
                return _smoothingMethods;
            }
        }

        [System.ComponentModel.Browsable(true)]
        [LocalizedCategory("Category_Gridding_MethodOptions")]
        [LocalizedDescription("Gridding_SmoothingLevel_Description")]
        [LocalizedDisplayName("Gridding_SmoothingLevel")]
        [PropertyId("ID_GriddingStmp_StampSmoothingMethod")]
        public ValueWithRangeVm SmoothingLevel
        {
            get { return _smoothingLevel; }
            // Replacing the level object raises no change notification, unlike the other setters
            // here.
            set { _smoothingLevel = value; }
        }

        [System.ComponentModel.Browsable(true)]
        [LocalizedCategory("Category_Gridding_Methods")]
        [LocalizedDescription("GriddingMinCurv_Clipping_Description")]
        [LocalizedDisplayName("GriddingMinCurv_Clipping")]
        public KeyValueSelectorVm<string, byte> Clipping
        {
            get
            {
                if (_clipping == null)
                {
                    // Built on first read with four fixed entries in this order: None, Near,
                    // NearFar and Polygon. The None label comes from the Interp_None resource and
                    // the others from EnumHelper. The constructor relies on None being first.
                    _clipping = new KeyValueSelectorVm<string, byte>();
                    _clipping.AddValue(new KeyValuePair<string, byte>(
                                    Resources.Strings.ResourceManager.GetString("Interp_None"),
                                    Convert.ToByte((int)TeltaTro.RasterEngine.Common.RasterInterpolationClipMethod.None)));

                    _clipping.AddValue(new KeyValuePair<string, byte>(
                                    Helpers.EnumHelper.LocalizedEnumValue(RasterEngine.Common.RasterInterpolationClipMethod.Near),
                                    Convert.ToByte((int)TeltaTro.RasterEngine.Common.RasterInterpolationClipMethod.Near)));

                    _clipping.AddValue(new KeyValuePair<string, byte>(
                                    Helpers.EnumHelper.LocalizedEnumValue(RasterEngine.Common.RasterInterpolationClipMethod.NearFar),
                                    Convert.ToByte((int)TeltaTro.RasterEngine.Common.RasterInterpolationClipMethod.NearFar)));

                    _clipping.AddValue(new KeyValuePair<string, byte>(
                                   Helpers.EnumHelper.LocalizedEnumValue(RasterEngine.Common.RasterInterpolationClipMethod.Polygon),
                                    Convert.ToByte((int)TeltaTro.RasterEngine.Common.RasterInterpolationClipMethod.Polygon)));

                }
                return _clipping;
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        [LocalizedCategory("Category_Gridding_Methods")]
        [LocalizedDescription("GriddingMinCurv_Near_Description")]
        [LocalizedDisplayName("GriddingMinCurv_Near")]
        [PropertyId("GriddingIDW_Near")]
        public SpinControlVM Near
        {
            // Near and Far have no setters, so the spin controls created in the constructor stay
            // in place together with the handlers attached to them there.
            get
            {
                return _near;

            }
        }
      
        [System.ComponentModel.Browsable(true)]
        [LocalizedCategory("Category_Gridding_Methods")]
        [LocalizedDescription("GriddingMinCurv_Far_Description")]
        [LocalizedDisplayName("GriddingMinCurv_Far")]
        [PropertyId("GriddingIDW_Far")]
        public SpinControlVM Far
        {
            get
            {
              
                return _far;
            }
        }
      

        [LocalizedCategory("Category_Gridding_Methods")]
        [System.ComponentModel.Browsable(true)]
        [LocalizedDescription("Clip_Action_Description")]
        [LocalizedDisplayName("Clip_Action")]
        [PropertyId("GriddingIDW_Clip_Action")]
        public DropDownVm<KeyValuePair<string, string>> ActionTypesVm
        {
            get
            {
                
                return _actionTypesVm;
            }
        }


        [LocalizedCategory("Category_Gridding_Methods")]
        [System.ComponentModel.Browsable(true)]
        [LocalizedDescription("Clip_Poly_File")]
        [LocalizedDisplayName("Clip_Poly_File")]
        [PropertyId("GriddingIDW_ClipPolygonRegion")]
        public BrowseableDropDownVm PolygonTypesVm
        {
            get { return _polygonTypesVm; }
            set
            {
                // GlobalRasterList_CollectionChanged reads this field at the moment of each
                // removal, so after a replacement it edits the new object's list.
                _polygonTypesVm = value;
                NotifyPropertyChanged("PolygonTypesVm");
            }

        }
        [System.ComponentModel.Browsable(true)]
        [LocalizedDescription("CoincidentPoint_Methods_Description")]
        [LocalizedDisplayName("CoincidentPoint_Methods")]
        [PropertyId("ID_Gridding_CoincidentPointMethod")]
        public KeyValueSelectorVm<string, byte> CoincidentPointMethods
        {
            get
            {
                if (_coincidentPointMethods == null)
                {
                    _coincidentPointMethods = new KeyValueSelectorVm<string, byte>();
                    var items = from e in  Enum.GetValues(typeof(RasterEngine.Common.RasterInterpolationCoincidentPointMethod)).Cast<Enum>()
                                select new KeyValuePair<String, byte>(Resources.Strings.ResourceManager.GetString("CoincidentPoint_" + e.ToString()), Convert.ToByte(e));
                    _coincidentPointMethods.SetValue(items);
                }
                return _coincidentPointMethods;
            }
        }

        [System.ComponentModel.Browsable(true)]
        [LocalizedDescription("CoincidentPoint_Range_Description")]
        [LocalizedDisplayName("CoincidentPoint_Range")]
        [PropertyId("ID_Gridding_CoincidentPointRange")]
        public CoincidentPointsRangeVm CoincidentPointsRange
        {
            get { return _coincidentPointsRange; }
            set
            {
                _coincidentPointsRange = value;
                // HasError reads through the getter, which already includes the new range's error.
                // The stored flag therefore ends up equal to that error state: with an error,
                // (flag || true) && true is true; without one, the && gives false, which also
                // drops an earlier spin control or nugget error.
                HasError = HasError && CoincidentPointsRange.Range.HasError;
                NotifyPropertyChanged("CoincidentPointsRange");
            }
        }
    }
}
