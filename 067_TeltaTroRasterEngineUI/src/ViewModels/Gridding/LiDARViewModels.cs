/*
 * Provides the parameters behind LiDAR canopy gridding and a checklist of LiDAR classification
 * codes. LiDAR_Canopy_Parameters builds its dropdowns lazily from enums, pairing each localized
 * name with the member's byte value, and keeps a polygon-file dropdown in step with the global
 * vector list. LidarClassSelectorVM owns a collection of LidarClass rows, hooks each row's change
 * events and raises Caption when a row's IsSelected changes or rows are added, so a bound summary
 * stays current. Two separate selectors hold the ground and vegetation class choices.
 */
using TeltaTro.RasterEngine.Common;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.Models;
using TeltaTro.RasterEngine.UI.Models.Extensions;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.UI.ViewModels.CommonVM;
using System.ComponentModel;
using System;
using System.Collections.ObjectModel;
using System.Linq.Expressions;

namespace TeltaTro.RasterEngine.UI.ViewModels.Gridding
{
    /// <summary>
    /// Subscribes to the shared GlobalRasterList in its constructor; defaults are IntegrationRadius
    /// 2, patch multiplier 5, clipping None and both flags false.
    /// </summary>
    public class LiDAR_Canopy_Parameters : NotifyPropertyBase
    {
        private SpinControlVM _patchMultiplier = null;
        private KeyValueSelectorVm<string, byte> _canopyMethods;
        private KeyValueSelectorVm<string, byte> _classRules;
        private KeyValueSelectorVm<string, byte> _integrateType;
        private bool _extendedClassification = false;
        /// <summary>
        /// Created eagerly as distinct instances, so ground and vegetation selections are
        /// independent; both properties are read-only, so bindings keep seeing these same objects.
        /// </summary>
        private LidarClassSelectorVM _lidarGroundClassRules = new LidarClassSelectorVM();
        private LidarClassSelectorVM _lidarVegetationClassRules = new LidarClassSelectorVM();
        private KeyValueSelectorVm<string, byte> _clipping;
        private BrowseableDropDownVm _polygonTypesVm;
        private bool _emptyIsZero = false;

        [Browsable(true)]
        [LocalizedCategory("Category_Gridding_Methods")]
        [LocalizedDescription("Lidar_IntegrationRadius_Desc")]
        [LocalizedDisplayName("Lidar_IntegrationRadius")]
        [PropertyId("IntegrationRadius")]
        [ErrorMessage("ValidationRules_Invalid_Value")]
        public double IntegrationRadius { get; set; } = 2;

        public LiDAR_Canopy_Parameters()
        {
            // The patch multiplier spins in whole steps from 1 to 5 and starts at the top value,
            // 5.
            _patchMultiplier = new SpinControlVM();
            _patchMultiplier.Increment = decimal.One;
            _patchMultiplier.Value = 5;
            _patchMultiplier.Maximum = 5;
            _patchMultiplier.Minimum = 1;

            // The Clipping getter runs first and creates _clipping, so the field is set by the
            // time ItemSource is read; with the None and Polygon entries present this selects
            // index 0 (None), while an empty list would look up a default pair and give -1.
            Clipping.SelectedIndex = _clipping.ItemSource.IndexOf(_clipping.ItemSource.FirstOrDefault());

            _polygonTypesVm = new BrowseableDropDownVm();
            _polygonTypesVm.DialogCaption = Strings.ResourceManager.GetString("Browse_Vector_File");
            _polygonTypesVm.ExtensionList = new List<FileExtensions>() { FileExtensions.tab };

            // Seeds the polygon dropdown from the global vector list and listens for rasters being
            // removed from it.
            GlobalRasterContainer.SubscribeForVectorsAsKeyValuePair(_polygonTypesVm.ItemSource);
            GlobalRasterContainer.GlobalRasterList.CollectionChanged += GlobalRasterList_CollectionChanged;
        }

        private void GlobalRasterList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                // Uses the first removed item only; the pair must equal an entry's key and value
                // for Remove to find it, and an unmatched pair leaves the list unchanged.
                var removeEvent = new KeyValuePair<string, string>(((RasterViewModel)e.OldItems[0]).FileName, ((RasterViewModel)e.OldItems[0]).DisplayName);
                _polygonTypesVm.ItemSource.Remove(removeEvent);
            }
        }

        [Browsable(true)]
        [LocalizedCategory("Category_Gridding_Methods")]
        [LocalizedDescription("Lidar_TreeCanopyMethods_Desc")]
        [LocalizedDisplayName("Lidar_TreeCanopyMethods")]
        public KeyValueSelectorVm<string, byte> CanopyMethods
        {
            get
            {
                if (_canopyMethods == null)
                {
                    _canopyMethods = new KeyValueSelectorVm<string, byte>();
                    // Enum.GetValues yields every member in ascending order of value; each becomes
                    // a localized name with a byte value, and Convert.ToByte throws
                    // OverflowException for a member outside 0 to 255.
                    var kvpValues = Enum.GetValues(typeof(LiDARAnalysisViewModel.TreeCanopyMethods)).
                        Cast<Enum>().Select(e => new KeyValuePair<string, byte>(EnumHelper.LocalizedEnumValue((LiDARAnalysisViewModel.TreeCanopyMethods)e), Convert.ToByte(e)));
                    _canopyMethods.SetValue(kvpValues);
                }
                return _canopyMethods;
            }
        }

        [Browsable(true)]
        [LocalizedCategory("Category_Gridding_Methods")]
        [LocalizedDescription("Lidar_ClassRules_Desc")]
        [LocalizedDisplayName("Lidar_ClassRules")]
        public KeyValueSelectorVm<string, byte> ClassRules
        {
            get
            {
                if (_classRules == null)
                {
                    _classRules = new KeyValueSelectorVm<string, byte>();
                    // Same lazy pattern over TreeCanopyClassRule: built on first read, then
                    // reused.
                    var kvpValues = Enum.GetValues(typeof(TreeCanopyClassRule)).
                        Cast<Enum>().Select(e => new KeyValuePair<string, byte>(EnumHelper.LocalizedEnumValue((TreeCanopyClassRule)e), Convert.ToByte(e)));
                    _classRules.SetValue(kvpValues);
                }
                return _classRules;
            }
        }

        [Browsable(true)]
        [LocalizedCategory("Category_Gridding_Methods")]
        [LocalizedDescription("Lidar_GroundClass_Desc")]
        [LocalizedDisplayName("Lidar_GroundClass")]
        [PropertyId("GroundClass")]
        public LidarClassSelectorVM LidarGroundClassRules
        {
            get { return _lidarGroundClassRules; }
        }

        [Browsable(true)]
        [LocalizedCategory("Category_Gridding_Methods")]
        [LocalizedDescription("Lidar_VegetationClass_Desc")]
        [LocalizedDisplayName("Lidar_VegetationClass")]
        [PropertyId("VegetationClass")]
        public LidarClassSelectorVM LidarVegetationClassRules
        {
            get { return _lidarVegetationClassRules; }
        }

        [Browsable(true)]
        [LocalizedCategory("Category_Gridding_Methods")]
        [LocalizedDescription("Lidar_ExtendedClassification_Desc")]
        [LocalizedDisplayName("Lidar_ExtendedClassification")]
        [PropertyId("ExtendedClassification")]
        public bool ExtendedClassification
        {
            get { return _extendedClassification; }
            set
            {
                _extendedClassification = value;
                NotifyPropertyChanged("ExtendedClassification");
            }
        }

        [Browsable(true)]
        [LocalizedCategory("Category_Gridding_Methods")]
        [LocalizedDescription("Lidar_EmptyIsZero_Desc")]
        [LocalizedDisplayName("Lidar_EmptyIsZero")]
        [PropertyId("EmptyIsZero")]
        public bool EmptyIsZero
        {
            get { return _emptyIsZero; }
            set
            {
                _emptyIsZero = value;
                NotifyPropertyChanged("EmptyIsZero");
            }
        }

        [Browsable(true)]
        [LocalizedCategory("Category_Gridding_Methods")]
        [LocalizedDescription("Lidar_IntegrateType_Desc")]
        [LocalizedDisplayName("Lidar_IntegrateType")]
        [PropertyId("IntegrateType")]
        public KeyValueSelectorVm<string, byte> IntegrateType
        {
            get
            {
                if (_integrateType == null)
                {
                    _integrateType = new KeyValueSelectorVm<string, byte>();
                    var kvpValues = Enum.GetValues(typeof(LiDARAnalysisViewModel.IntegrateOverOptions)).
                        Cast<Enum>().Select(e => new KeyValuePair<string, byte>(EnumHelper.LocalizedEnumValue((LiDARAnalysisViewModel.IntegrateOverOptions)e), Convert.ToByte(e)));
                    _integrateType.SetValue(kvpValues);
                }
                return _integrateType;
            }
        }

        [Browsable(true)]
        [LocalizedCategory("Category_Gridding_Methods")]
        [LocalizedDescription("Lidar_SmoothKernel_Desc")]
        [LocalizedDisplayName("Lidar_SmoothKernel")]
        [PropertyId("SmoothKernel")]
        public bool SmoothKernel { get; set; }

        [Browsable(true)]
        [LocalizedCategory("Category_Gridding_Methods")]
        [LocalizedDescription("Lidar_PatchSize_Desc")]
        [LocalizedDisplayName("Lidar_PatchSize")]
        [PropertyId("PatchMultiplier")]
        public SpinControlVM PatchMultiplier
        {
            get { return _patchMultiplier; }
        }

        [Browsable(true)]
        [LocalizedCategory("Category_Input")]
        [LocalizedDescription("GriddingMinCurv_Clipping_Description")]
        [LocalizedDisplayName("GriddingMinCurv_Clipping")]
        [PropertyId("GriddingTriangulation_Clip_Method")]
        public KeyValueSelectorVm<string, byte> Clipping
        {
            get
            {
                if (_clipping == null)
                {
                    _clipping = new KeyValueSelectorVm<string, byte>();
                    // Only None and Polygon are offered here; None uses a fixed string rather than
                    // a localized enum name.
                    _clipping.AddValue(new KeyValuePair<string, byte>(Strings.Interp_None, Convert.ToByte(RasterInterpolationClipMethod.None)));
                    _clipping.AddValue(new KeyValuePair<string, byte>(EnumHelper.LocalizedEnumValue((RasterInterpolationClipMethod.Polygon)), Convert.ToByte(RasterInterpolationClipMethod.Polygon)));
                }
                return _clipping;
            }
        }

        [LocalizedCategory("Category_Input")]
        [Browsable(true)]
        [LocalizedDescription("Clip_Poly_File")]
        [LocalizedDisplayName("Clip_Poly_File")]
        [PropertyId("GriddingTriangulation_ClipPolygonRegion")]
        public BrowseableDropDownVm PolygonTypesVm
        {
            get { return _polygonTypesVm; }
            set
            {
                _polygonTypesVm = value;
                NotifyPropertyChanged("PolygonTypesVm");
            }
        }
    }

    /// <summary>
    /// One checklist row: a class code string, its display name, a selection flag and a validity
    /// flag, each raising a notification named after its property.
    /// </summary>
    public class LidarClass:BaseVm
    {
        private string _className;
        private string _classCode;
        private bool _isSelected = false;
        private bool _isValid = false;
        
        /// <summary>
        /// The parameterless constructor leaves IsItemValid false, while the other constructor
        /// defaults it to true.
        /// </summary>
        public LidarClass() {}
        public LidarClass(string classCode, string className, bool isSelected=false, bool isItemValid = true)
        {
            ClassCode = classCode;
            ClassName = className;
            IsSelected = isSelected;
            IsItemValid = isItemValid;
        }

        public string ClassCode
        {
            get { return _classCode; }
            set { _classCode = value; NotifyPropertyChanged("ClassCode"); }
        }

        public string ClassName
        {
            get { return _className; }
            set { _className = value; NotifyPropertyChanged("ClassName"); }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; NotifyPropertyChanged("IsSelected"); }
        }

        public bool IsItemValid
        {
            get { return _isValid; }
            set { _isValid = value; NotifyPropertyChanged("IsItemValid"); }
        }

        public override string ToString()
        {
            // Joins code and name with a space, e.g. code "12" and name "Xyz" give "12 Xyz"; the
            // blank identification row gives a single space.
            return ClassCode + " " + ClassName;
        }
    }

    /// <summary>
    /// Exposes the classification checklist and a Caption summarizing how many rows are ticked;
    /// Caption is recomputed on each read and announced when a row's IsSelected changes or rows are
    /// added.
    /// </summary>
    public class LidarClassSelectorVM : BaseVm
    {
        private ObservableCollection<LidarClass> classRuleSelector;

        public LidarClassSelectorVM()
        {
            // Reading ClassRuleSelector here builds the whole list, whose rows were added before
            // any handler existed, so this loop hooks them; the CollectionChanged handler covers
            // rows added later.
            foreach (var item in ClassRuleSelector)
            {
                item.PropertyChanged += Item_PropertyChanged;
            }
            ClassRuleSelector.CollectionChanged += ClassRuleSelector_CollectionChanged;
        }

        private void ClassRuleSelector_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // If a new item is being added, then add a property changed event to its property changed event.
            // Also make sure to notify the Caption
            if(e.Action == NotifyCollectionChangedAction.Add)
            {
                if(e.NewItems.Count > 0)
                {
                    // Detaching before attaching keeps a row that already carries the handler from
                    // getting it twice, which would raise Caption twice per change.
                    e.NewItems.Cast<LidarClass>().ToList().ForEach(x => { x.PropertyChanged -= Item_PropertyChanged; x.PropertyChanged += Item_PropertyChanged; });
                    NotifyPropertyChanged("Caption");
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                if(e.OldItems != null && e.OldItems.Count > 0)
                {
                    // Detaching removed rows stops them from raising Caption; actions other than
                    // Add and Remove change no subscriptions.
                    e.OldItems.Cast<LidarClass>().ToList().ForEach(x => { x.PropertyChanged -= Item_PropertyChanged; });
                }
            }
        }

        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only IsSelected affects Caption, so changes to code, name or validity raise nothing
            // here.
            if(e.PropertyName == "IsSelected")
            {
                NotifyPropertyChanged("Caption");
            }
        }

        public ObservableCollection<LidarClass> ClassRuleSelector
        {
            get
            {
                if (classRuleSelector == null)
                {
                    classRuleSelector = new ObservableCollection<LidarClass>();

                    // Adding the empty string that will be used as a search criteria
                    // when we want to find an item with its class code set to empty.
                    // This item will remain off the UI and is only used for identification.
                    classRuleSelector.Add(new LidarClass(string.Empty, string.Empty, false, false));
                    // Keeps members whose int value is below 19, so 18 is kept and 19 is not; the
                    // code text is the member's number, e.g. value 3 becomes "3", and each row
                    // starts unselected and valid.
                    var items =  Enum.GetValues(typeof(LidarClassificationCode))
                        .Cast<Enum>().Where(e=> (int)(LidarClassificationCode)e < 19)
                        .Select(e => new LidarClass(Convert.ToInt16(e).ToString(), EnumHelper.LocalizedEnumValue((LidarClassificationCode)e), false));
                    classRuleSelector.AddRange(items);
                }
                return classRuleSelector;
            }
        }

        public LidarClass[] SelectedItems
        {
            // Computed afresh on every read from the current flags; the hidden blank row counts
            // only if its IsSelected is set.
            get { return ClassRuleSelector.Where(x => x.IsSelected == true).ToArray(); }
        }

        public string Caption
        {
            get
            {
                // SelectedItems is rebuilt at each use; with three rows ticked the format string
                // receives 3, and with none the plain prompt is returned.
                if(this.SelectedItems != null && this.SelectedItems.Count() > 0)
                {
                    return string.Format(Strings.LiDAR_SelectedClassifications, this.SelectedItems.Count());
                }

                return Strings.LiDAR_SelectClassification;
            }
        }
    }
}
