/*
 * Gives a property grid a filtered view of the viewshed view model's properties, and holds the
 * small view models that the viewshed option panels bind to. ViewshedDescriptorProvider reads
 * ViewShedViewmodel's property descriptors once and gives them to a new ViewShedTypeDescriptor for
 * each instance. That descriptor's GetProperties first reads the origin choice and the sweep-angle
 * and smoothing toggles from the instance, then drops the single-point or multi-point properties
 * that do not apply. The other classes are change-notifying holders for coordinates, heights,
 * offsets, radii, drop-down selections, a tab-file picker and the single- and multi-point advanced
 * options. Several of them pair a drop-down with a visibility flag, where any entry past the first
 * hides the constant-value field.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.UI.Common;
using TeltaTro.RasterEngine.UI.Common.Commands;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.Resources;
using Microsoft.Win32;
using TeltaTro.RasterEngine.UI.PropertyGrid;
using TeltaTro.RasterEngine.IO;
using System.Windows.Input;
using System.Data;
using System.Collections.ObjectModel;
using TeltaTro.RasterEngine.OM;
using TeltaTro.Types;
using System.Drawing.Imaging;

#endregion Using Directives

namespace TeltaTro.RasterEngine.UI.ViewModels.Analysis
{
    /// <summary>
    /// ViewModel Wrapper
    /// </summary>
    public class ViewshedDescriptorProvider : TypeDescriptionProvider
    {
        /// <summary>
        /// Descriptors of ViewShedViewmodel, taken once at construction and shared by every
        /// descriptor this provider returns, so no per-instance reflection happens later.
        /// </summary>
        private PropertyDescriptorCollection _propertyDescriptorCollection = null;
        public ViewshedDescriptorProvider(): base()
        {
            _propertyDescriptorCollection = TypeDescriptor.GetProperties(typeof(ViewShedViewmodel));
        }

        /// <summary>
        /// Ignores objectType and always wraps the cached ViewShedViewmodel descriptors, so the
        /// result only fits when instance is a ViewShedViewmodel. A new wrapper is built on each
        /// call, so nothing is cached per instance.
        /// </summary>
        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
        {
            return new ViewShedTypeDescriptor(instance, _propertyDescriptorCollection);
        }
    }

    /// <summary>
    /// Per-instance descriptor that uses the live values of one view model to decide which of the
    /// shared property descriptors a grid sees.
    /// </summary>
    public class ViewShedTypeDescriptor : CustomTypeDescriptor
    {
        /// <summary>
        /// The object whose current values drive the filtering; GetValue is called on it for each
        /// descriptor the passes inspect.
        /// </summary>
        private object _instance;
        private PropertyDescriptorCollection _propertyDescriptorCollection = null;
        public ViewShedTypeDescriptor(object instance, PropertyDescriptorCollection coll)
            : base()
        {
            _instance = instance;
            _propertyDescriptorCollection = coll;
        }
        /// <summary>
        /// Makes two passes over the same collection, so descriptor order does not matter: the
        /// first pass gathers the mode and toggle values, and the second filters with them.
        /// Example: origin Id 0, single-point sweep angle off and single-point smoothing on gives
        /// every unprefixed property plus the single-point ones except SweepAzimuth and SweepAngle.
        /// All multi-point ones are dropped.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties()
        {
            PropertyDescriptorCollection coll = new PropertyDescriptorCollection(null);
            // Both modes start true, and the first pass sets exactly one of them whenever a
            // ViewShedOrigin descriptor exists; without one, both prefixes stay eligible.
            bool isSinglePoint = true;
            bool IsMultiPoint = true;
            // The toggles default to off, so the dependent sweep and filter-width rows stay hidden
            // if the matching boolean property is absent.
            bool useMultiPointsSweepAngle = false;
            bool useSinglePointSweepAngle = false;
            bool useSinglePointSmoothing = false;
            bool useMultiPointSmoothing = false;

            foreach (PropertyDescriptor singleFile in _propertyDescriptorCollection)
            {
                if (singleFile.Name == "ViewShedOrigin")
                {
                    // Origin Id 0 means single point; every other Id, and a null origin drop-down,
                    // falls into multi-point mode.
                    var viewShedOrigin = (DropDownViewModel)singleFile.GetValue(_instance);
                    if (viewShedOrigin != null && viewShedOrigin.SelectedItem.Id == 0) // Single Points
                    {
                        IsMultiPoint = false;
                        isSinglePoint = true;
                    }
                    else
                    {
                        isSinglePoint = false;
                        IsMultiPoint = true;
                    }
                }
                if (singleFile.Name.Equals(nameof(ViewShedViewmodel.ViewShedMultiPointsUseSweepAngle)))
                {
                    // Hard casts: each of these four descriptors must return a boolean value for
                    // the instance.
                    useMultiPointsSweepAngle = (bool) singleFile.GetValue(_instance);
                }
                if (singleFile.Name.Equals(nameof(ViewShedViewmodel.ViewShedSinglePointUseSweepAngle)))
                {
                    useSinglePointSweepAngle=  (bool) singleFile.GetValue(_instance);
                    
                }
                if (singleFile.Name.Equals(nameof(ViewShedViewmodel.ViewShedSinglePointSmoothing)))
                {
                    useSinglePointSmoothing = (bool)singleFile.GetValue(_instance);
                }
                if (singleFile.Name.Equals(nameof(ViewShedViewmodel.ViewShedMultiPointsSmoothing)))
                {
                    useMultiPointSmoothing = (bool)singleFile.GetValue(_instance);
                }
                

            }

            // Second pass: filters each descriptor against the mode and toggles gathered above.
            foreach (PropertyDescriptor attribute in _propertyDescriptorCollection)
            {
                // Anything outside the two mode-specific prefixes is shown whatever the mode.
                if ((!attribute.Name.StartsWith("ViewShedSinglePoint")) &&
                   (!attribute.Name.StartsWith("ViewShedMultiPoints")))
                {
                    coll.Add(attribute);
                    continue;

                }

                // In multi-point mode, single-point rows are dropped entirely before their finer
                // toggles are checked.
                if (attribute.Name.StartsWith("ViewShedSinglePoint") && !isSinglePoint)
                {
                    continue;

                }
                // In single-point mode the azimuth and angle rows need the sweep-angle toggle, and
                // the filter-width row needs smoothing. The toggle rows themselves stay visible.
                if (((attribute.Name.Equals(nameof(ViewShedViewmodel.ViewShedSinglePointSweepAzimuth)) || attribute.Name.Equals(nameof(ViewShedViewmodel.ViewShedSinglePointSweepAngle)))
                    && !useSinglePointSweepAngle) || (attribute.Name.Equals(nameof(ViewShedViewmodel.ViewShedSinglePointFilterWidth)) && !useSinglePointSmoothing))
                {
                    continue;
                }
                    
                
                // Any name still here that does not start with ViewShedSinglePoint has the
                // ViewShedMultiPoints prefix, which this shorter prefix also matches.
                if (attribute.Name.StartsWith("ViewShedMultiPoint"))
                {
                    if (!IsMultiPoint)
                    {
                        continue;
                    }
                    // Initialising the tab-file holder here, each time properties are requested,
                    // hooks its change relay before the grid binds to it. Init unhooks first, so
                    // repeated calls leave a single handler.
                    if (attribute.Name.Equals(nameof(ViewShedViewmodel.ViewShedMultiPointsTabFile)))
                    {
                        // The as-cast yields null for any other type, and then nothing is hooked.
                        var test = attribute.GetValue(_instance) as MultiPointsTabFile;
                        if (test != null)
                        {
                            test.Init();
                        }
                    }

                    // Applies the same dependency rules as single-point mode to the multi-point
                    // sweep and filter-width rows.
                    if ((attribute.Name.Equals(nameof(ViewShedViewmodel.ViewShedMultiPointsSweepAzimuth)) ||
                        attribute.Name.Equals(nameof(ViewShedViewmodel.ViewShedMultiPointsSweepAngle))) && !useMultiPointsSweepAngle)
                    {
                        continue;
                    }

                    if (attribute.Name.Equals(nameof(ViewShedViewmodel.ViewShedMultiPointsFilterWidth)) && !useMultiPointSmoothing)
                    {
                        continue;
                    }
                }
                // Reached only by prefixed properties that passed every mode and toggle check.
                coll.Add(attribute);

            }
            return coll;
        }
    }


    /// <summary>
    /// Plain item for DropDownViewModel lists: Id carries the meaning of the choice, and
    /// DisplayName is what SelectedItem compares to detect a change.
    /// </summary>
    public class DropDownItem:IDropDownItem
    {
        public string DisplayName { get; set; }
        public int Id { get; set; }
    }

    /// <summary>
    /// Item pairing a display text with a ViewShedOriginEnum value instead of an integer Id.
    /// </summary>
    public class ViewShedOrginItem
    {
        public string DisplayName { get; set; }
        public ViewShedOriginEnum Id { get; set; }
    }

    /// <summary>
    /// Drop-down state for bound lists: the item source and selected item notify listeners, while
    /// SelectedIndex and SelectedValue are stored silently.
    /// </summary>
    public class DropDownViewModel : NotifyPropertyBase
    {
        private IEnumerable<IDropDownItem> _itemSource;
        public IEnumerable<IDropDownItem> ItemSource
        {
            get { return _itemSource; }
            set
            {
                _itemSource = value;
                // Only replacing the whole list raises this notification; edits inside the list do
                // not pass through here.
                NotifyPropertyChanged("ItemSource");
            }
        }

        private IDropDownItem _selectedItem;

        /// <summary>
        /// A new selection is recognised by DisplayName, not by reference or Id, so an item whose
        /// text equals the current one is ignored. When nothing is selected, the value is stored
        /// and notified once, because the second check then compares the stored item with itself
        /// and skips. Once an item is selected, assigning null is ignored.
        /// </summary>
        public IDropDownItem SelectedItem
        {

            get
            {
                return _selectedItem;
            }
            set
            {
                if (_selectedItem == null)
                {
                    _selectedItem = value;
                    NotifyPropertyChanged("SelectedItem");
                }
                // Example: with item A selected, assigning B with a different DisplayName stores B
                // and notifies. Assigning a distinct object with A's DisplayName keeps A.
                if (value != null && _selectedItem.DisplayName != value.DisplayName)
                {
                    _selectedItem = value;
                    NotifyPropertyChanged("SelectedItem");
                }
  
  
            }
        }

        private int _selectedIndex;
        /// <summary>
        /// The setter raises no notification, so handlers on this view model learn of index changes
        /// only when ItemSource or SelectedItem also changes.
        /// </summary>
        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                _selectedIndex = value;
            }
        }

        /// <summary>
        /// Stored as given; InitDropDown sets it alongside SelectedItem by hand.
        /// </summary>
        public string SelectedValue { get; set; }
    }


    /// <summary>
    /// Item pairing a display text with an EarthCurvatureModel value.
    /// </summary>
    public class ViewShedEarthCurvatureItem
    {
        public string DisplayName { get; set; }
        public EarthCurvatureModel Id { get; set; }
    }

    /// <summary>
    /// Notifying pair of coordinates. The constructor goes through the setters, so both start at
    /// zero and each raises one notification.
    /// </summary>
    public class SinglePointXy:NotifyPropertyBase
    {
        double _xCoordinate;
        double _yCoordinate;
        public SinglePointXy()
        {
            XCoordinate = 0;
            YCoordinate = 0;
        }
        [LocalizedCategory("Category_ViewShedMoreOptions")]
        [Browsable(true)]
        [LocalizedDisplayName("ViewShedOptions_SweepAzimuth")]
        [LocalizedDescription("ViewShedOptions_SweepAzimuthDescription")]
        public double XCoordinate
        {
            get
            {
                return _xCoordinate;
            }
            set
            {
                _xCoordinate = value;
                NotifyPropertyChanged("XCoordinate");
            }
        }

        public double YCoordinate
        {
            get
            {
                return _yCoordinate;
            }
            set
            {
                _yCoordinate = value;
                NotifyPropertyChanged("YCoordinate");
            }
        }

       
    }

    /// <summary>
    /// Holds a single-point height. The setter does not notify, so bound views see changes only
    /// when they read the value again.
    /// </summary>
    public class SinglePointHeight:NotifyPropertyBase
    {
        double _height;
        public SinglePointHeight(double viewheight)
        {
            _height = viewheight;

        }
        
        public double Height
        {
            get
            {
                return _height;
            }
            set
            {
                _height = value;
            }
        }
    }


    /// <summary>
    /// Holds a single-point offset; like the height holder, its setter raises no change
    /// notification.
    /// </summary>
    public class SinglePointOffSet : NotifyPropertyBase
    {
        double _offSet;
        public SinglePointOffSet(double viewoffset)
        {
            _offSet = viewoffset;
        }

        public double OffSet
        {
            get
            {
                return _offSet;
            }
            set
            {
                _offSet = value;
            }
        }
    }

    /// <summary>
    /// Holds a single-point radius; a value set at construction or through the setter is not
    /// announced to listeners.
    /// </summary>
    public class SinglePointRadius : NotifyPropertyBase
    {
        double _radius;
        public SinglePointRadius(double viewradius)
        {
            _radius = viewradius;
        }

        public double Radius
        {
            get
            {
                return _radius;
            }
            set
            {
                _radius = value;
            }
        }
    }


    /// <summary>
    /// Wraps a SelectorFileUploadVM whose list holds tab file paths. Browsing adds the chosen file
    /// to that list and selects it, and once Init has run, changes to the inner list or index are
    /// re-announced as a change of TabFile.
    /// </summary>
    public class MultiPointsTabFile : NotifyPropertyBase
    {
        /// <summary>
        /// Both constructors create this with the browse command, so it is not null unless TabFile
        /// is later set to null.
        /// </summary>
        protected SelectorFileUploadVM _tabFileUpload = null;
        private RelayCommand _fileBrowserCommand;
        public MultiPointsTabFile()
        {
            
            // Reading FileBrowserCommand here creates the relay command on first use and hands it
            // to the inner view model.
            _tabFileUpload = new SelectorFileUploadVM(FileBrowserCommand);
        }

        /// <summary>
        /// A call with no arguments binds to the parameterless constructor, because C# prefers the
        /// overload without optional parameters; this one builds the same state.
        /// </summary>
        public MultiPointsTabFile(ObservableCollection<string> list = null)
        {
            _tabFileUpload = new SelectorFileUploadVM(FileBrowserCommand );
        }

        /// <summary>
        /// Relays only SelectedIndex and ItemSource changes of the inner view model; its other
        /// changes are not raised as TabFile changes.
        /// </summary>
        private void TabFile_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("SelectedIndex") || e.PropertyName.Equals("ItemSource"))
            {
                NotifyPropertyChanged("TabFile");
            }
        }

        [LocalizedCategory("Category_ViewShedOptions")]
        [Browsable(true)]
        [LocalizedDisplayName("ViewShedOptions_TabFile")]
        [LocalizedDescription("ViewShedOptions_TabFileDescription")]
        public SelectorFileUploadVM TabFile
        {
            get
            {
                return _tabFileUpload;
            }
            set
            {
                _tabFileUpload = value;
                NotifyPropertyChanged("TabFile");
            }
        }

        /// <summary>
        /// Created lazily and then reused, so every caller gets the same command instance.
        /// </summary>
        public ICommand FileBrowserCommand => _fileBrowserCommand ?? (_fileBrowserCommand = new RelayCommand(OnRequestBrowseFile));
      
        /// <summary>
        /// Lets the user pick a tab file. On confirmation the table is opened in the host
        /// application if no open table has that file name, then the path is added to the list once
        /// and selected. Cancelling the dialog leaves everything unchanged.
        /// </summary>
        protected void OnRequestBrowseFile(object param)
        {
            var dialog = new OpenFileDialog();
            dialog.Filter = FileSystemUtils.ConstructFileTypeFilter(new[] { FileSystemUtils.FileTypeFilters.TAB }, false);
            dialog.Title = Strings.Title_OpenRasterFile;
            var result = dialog.ShowDialog();
            if (result == true)
            {
                var fileName = dialog.FileName;
                // File names are compared ignoring case, so C:\A.TAB and c:\a.tab count as the
                // same open table.
                var alreadyOpenedTableCollection =
                    MiUtility.Instance.TableList.FirstOrDefault(
                        x => x.TableFileName.Equals(fileName, StringComparison.InvariantCultureIgnoreCase));

                if (alreadyOpenedTableCollection == null)
                {

                    // Double quotes in the path are doubled so it stays one quoted argument; for
                    // example x"y.tab becomes Open Table  "x""y.tab" with the doubled quote
                    // inside.
                    string strCmd = $"{string.Format("Open Table  \"{0}\" ", fileName.Replace("\"", "\"\""))}";
                    MiApplication.MiApp.RunMapBasicCommand(strCmd, true);
                    
                    

                }

                // Inserting at Count appends, so existing entries keep their indexes.
                if (!_tabFileUpload.ItemSource.Contains(fileName))
                {
                    _tabFileUpload.ItemSource.Insert(_tabFileUpload.ItemSource.Count, fileName);
                }

                // Selects the list entry of the chosen file, whether it was just appended or was
                // already in the list.
                if (_tabFileUpload.ItemSource.Count > 0)
                {
                    _tabFileUpload.SelectedIndex = _tabFileUpload.ItemSource.IndexOf(fileName);
                }
                else
                {
                    _tabFileUpload.SelectedIndex = 0;
                }

                // Raised after the selection update, so listeners read the new list and index
                // together.
                NotifyPropertyChanged("TabFile");
            }


        }

        /// <summary>
        /// Must run before inner list changes are relayed. Removing the handler first keeps the
        /// subscription count at one however often this runs.
        /// </summary>
        public void Init()
        {
            TabFile.PropertyChanged -= TabFile_PropertyChanged;
            TabFile.PropertyChanged += TabFile_PropertyChanged;
        }

    }

    /// <summary>
    /// Multi-point height, set either as a constant or through a ColumnsList entry past the first;
    /// IsHeightVisible tracks which of the two is chosen.
    /// </summary>
    public class MultiPointsHeight : NotifyPropertyBase
    {
        private bool _isHeightVisible;
        double _height;

        public MultiPointsHeight(double viewhieght)
        {
            // The list starts with only the constant entry, Id 0, at index 0.
            IList<DropDownItem> items = new List<DropDownItem>();
            items.Add(new DropDownItem { DisplayName = Strings.ViewShed_Constant, Id = 0 });
            ColumnsList = new DropDownViewModel()
            {
                ItemSource = items
            };
            // Subscribed after the initializer has set the item source, so that first ItemSource
            // notification never reaches the handler and IsHeightVisible starts false.
            ColumnsList.PropertyChanged += ColumnsList_PropertyChanged;
            Height = viewhieght;

        }
        /// <summary>
        /// Index 0 is the constant entry and shows the height field; any higher index hides it.
        /// Runs on every notification from the drop-down and reads whatever SelectedIndex was last
        /// stored.
        /// </summary>
        private void ColumnsList_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (ColumnsList.SelectedIndex > 0)
            {
                IsHeightVisible = false;
                return;

            }
            IsHeightVisible = true;
        }

        public DropDownViewModel ColumnsList { get; set; }

        /// <summary>
        /// The setter raises no notification, unlike IsHeightVisible.
        /// </summary>
        public double Height
        {
            get
            {
                return _height;
            }
            set
            {
                _height = value;
            }
        }

        public bool IsHeightVisible
        {
            get
            {
                return _isHeightVisible;
            }
            set
            {
                _isHeightVisible = value;
                NotifyPropertyChanged("IsHeightVisible");
            }
        }
    }

    /// <summary>
    /// Offset counterpart of MultiPointsHeight: a constant offset or a drop-down choice, with
    /// IsOffSetVisible following the selected index.
    /// </summary>
    public class MultiPointsOffSet : NotifyPropertyBase
    {
        double _offSet;
        private DropDownViewModel _columnList;
        private bool _isOffSetVisible;
        public MultiPointsOffSet(double offset)
        {
            IList<DropDownItem> items = new List<DropDownItem>();
            items.Add(new DropDownItem{ DisplayName = Strings.ViewShed_Constant, Id = 0 });
            _columnList = new DropDownViewModel()
            {
                ItemSource = items
            };
            // Subscribes through the property, which returns the field set just above; as in the
            // height class, the visibility flag starts false.
            ColumnsList.PropertyChanged += ColumnsList_PropertyChanged;
            _offSet = offset;
        }
        /// <summary>
        /// Example: SelectedIndex 0 sets IsOffSetVisible true, and SelectedIndex 2 sets it false.
        /// </summary>
        private void ColumnsList_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (ColumnsList.SelectedIndex > 0)
            {
                IsOffSetVisible = false;
                return;
                
            }
            IsOffSetVisible = true;
        }

        public DropDownViewModel ColumnsList
        {
            get
            {
                return _columnList;
            }
            set
            {
                _columnList = value;
            }
        }

        public double OffSet
        {
            get
            {
                return _offSet;
            }
            set
            {
                _offSet = value;
            }
        }

        public bool IsOffSetVisible
        {
            get
            {
                return _isOffSetVisible;
            }
            set
            {
                _isOffSetVisible = value;
                NotifyPropertyChanged("IsOffSetVisible");
            }
        }
    }

    /// <summary>
    /// Radius counterpart of MultiPointsHeight, with IsRadiusVisible following the drop-down's
    /// selected index.
    /// </summary>
    public class MultiPointsRadius : NotifyPropertyBase
    {
        double _radius;

        private DropDownViewModel _columnList;
        private bool _isRadiusVisible;

        public MultiPointsRadius(double viewradius)
        {
            IList<DropDownItem> items = new List<DropDownItem>();
            items.Add(new DropDownItem { DisplayName = Strings.ViewShed_Constant, Id = 0 });
            _columnList = new DropDownViewModel()
            {
                ItemSource = items
            };
            ColumnsList.PropertyChanged += ColumnsList_PropertyChanged;
            _radius = viewradius;

        }

        /// <summary>
        /// Same rule as the height and offset holders: index 0 shows the constant radius, and
        /// higher indexes hide it.
        /// </summary>
        private void ColumnsList_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (ColumnsList.SelectedIndex > 0)
            {
                IsRadiusVisible = false;
                return ;
                
            }
            IsRadiusVisible = true;
        }

        public DropDownViewModel ColumnsList
        {
            get
            {
                return _columnList;
            }
            set
            {
                _columnList = value;
            }
        }

        public double Radius
        {
            get
            {
                return _radius;
            }
            set
            {
                _radius = value;
            }
        }

        public bool IsRadiusVisible
        {
            get
            {
                return _isRadiusVisible;
            }
            set
            {
                _isRadiusVisible = value;
                NotifyPropertyChanged("IsRadiusVisible");
            }
        }
    }

    /// <summary>
    /// Advanced options for a single-point viewshed. The property names share the
    /// ViewShedSinglePoint prefix that ViewShedTypeDescriptor filters on.
    /// </summary>
    public class SinglePointMoreOptions:NotifyPropertyBase
    {
        private bool _singlePointUseSweepAngle;
        private double _singlePointSweepAzimuth;
        private bool _singlePointSmoothing;
        private double _singlePointSweepAngle;
        private bool _singlePointComplexCalculation;
        private bool _singlePointNullCellsOutsideViewshed;
        private bool _singlePointClipToViewshedRadii;
        private bool _singlePointOutputClassifiedRaster;

        private ViewShedFilterWidth _singlePointFilterWidth;
        private DropDownViewModel _singlePointClassification;
        /// <summary>
        /// The sweep angle and filter width come from the caller. Null cells outside and clipping
        /// to radii are on, complex calculation and classified output are off, and sweep-angle use,
        /// smoothing and azimuth keep their false or zero defaults.
        /// </summary>
        public SinglePointMoreOptions(double sweepangle, int filterwidth)
        {
            this._singlePointSweepAngle = sweepangle;
            this._singlePointFilterWidth = new ViewShedFilterWidth();
            this._singlePointFilterWidth.FilterWidth = filterwidth;
            this._singlePointComplexCalculation = false;
            this._singlePointNullCellsOutsideViewshed = true;
            this._singlePointClipToViewshedRadii = true;
            this._singlePointOutputClassifiedRaster = false;
            // Runs last, so the classification list starts filled with its first entry selected.
            InitDropDown();
        }
        [LocalizedCategory("Category_ViewShedMoreOptions")]
        [Browsable(true)]
        [LocalizedDisplayName("ViewShedOptions_UseSweepAngle")]
        [LocalizedDescription("ViewShedOptions_UseSweepAngleDescription")]
        public bool ViewShedSinglePointUseSweepAngle
        {
            get
            {
                return _singlePointUseSweepAngle;
            }
            set
            {
                _singlePointUseSweepAngle = value;
                NotifyPropertyChanged(nameof(ViewShedSinglePointUseSweepAngle));
            }
        }

       
        [LocalizedCategory("Category_ViewShedMoreOptions")]
        [Browsable(true)]
        [LocalizedDisplayName("ViewShedOptions_SweepAzimuth")]
        [PropertyId("ID_ViewShedOptions_SweepAzimuth")]
        [ErrorMessage("ValidationRules_Invalid_Value")]
        [LocalizedDescription("ViewShedOptions_SweepAzimuthDescription")]
        public double ViewShedSinglePointSweepAzimuth
        {
            get
            {
                return _singlePointSweepAzimuth;
            }
            set
            {
                _singlePointSweepAzimuth = value;
                NotifyPropertyChanged(nameof(ViewShedSinglePointSweepAzimuth));
            }
        }

        [LocalizedCategory("Category_ViewShedMoreOptions")]
        [Browsable(true)]
        [LocalizedDisplayName("ViewShedOptions_SweepAngle")]
        [PropertyId("ID_ViewShedOptions_SweepAngle")]
        [ErrorMessage("ValidationRules_Invalid_Value")]
        [LocalizedDescription("ViewShedOptions_SweepAngleDescription")]
        public double ViewShedSinglePointSweepAngle
        {
            get
            {
                return _singlePointSweepAngle;
            }
            set
            {
                _singlePointSweepAngle = value;
                NotifyPropertyChanged(nameof(ViewShedSinglePointSweepAngle));
            }
        }

        [LocalizedCategory("Category_ViewShedMoreOptions")]
        [Browsable(true)]
        [LocalizedDisplayName("ViewShedOptions_GaussianSmoothing")]
        [LocalizedDescription("ViewShedOptions_GaussianSmoothingDescription")]
        public bool ViewShedSinglePointSmoothing
        {
            get
            {
                return _singlePointSmoothing;
            }
            set
            {
                _singlePointSmoothing = value;
                NotifyPropertyChanged(nameof(ViewShedSinglePointSmoothing));
            }
        }

        [LocalizedCategory("Category_ViewShedMoreOptions")]
        [Browsable(true)]
        [LocalizedDisplayName("ViewShedOptions_FilterWidth")]
        [PropertyId("ID_ViewShedOptions_FilterWidth")]
        [LocalizedDescription("ViewShedOptions_FilterWidthDescription")]
        public ViewShedFilterWidth ViewShedSinglePointFilterWidth
        {
            get
            {
                return _singlePointFilterWidth;
            }
            set
            {
                _singlePointFilterWidth = value;
                NotifyPropertyChanged(nameof(ViewShedSinglePointFilterWidth));
            }
        }

        [LocalizedCategory("Category_ViewShedMoreOptions")]
        [Browsable(true)]
        [LocalizedDisplayName("ViewShedOptions_Classification")]
        [PropertyId("ID_ViewShedOptions_Classification")]
        [LocalizedDescription("ViewShedOptions_ClassificationDescription")]
        public DropDownViewModel ViewShedSinglePointClassification
        {
            get
            {
                return _singlePointClassification;
            }
            // Replacing the drop-down raises no notification, unlike the boolean options.
            set
            {
                _singlePointClassification = value;
            }
        }

        [LocalizedCategory("Category_ViewShedMoreOptions")]
        [Browsable(true)]
        [LocalizedDisplayName("ViewShedOptions_UseComplexCalculation")]
        [LocalizedDescription("ViewShedOptions_UseComplexCalculationDescription")]
        public bool ViewShedSinglePointComplexCalculation
        {
            get
            {
                return _singlePointComplexCalculation;
            }
            set
            {
                _singlePointComplexCalculation = value;
                NotifyPropertyChanged("ViewShedSinglePointComplexCalculation");
            }
        }
        [LocalizedCategory("Category_ViewShedMoreOptions")]
        [Browsable(true)]
        [LocalizedDisplayName("ViewShedOptions_UseNullCellOutside")]
        [LocalizedDescription("ViewShedOptions_UseNullCellOutsideDescription")]
        public bool ViewShedSinglePointNullCellOuside
        {
            get
            {
                return _singlePointNullCellsOutsideViewshed;
            }
            set
            {
                _singlePointNullCellsOutsideViewshed = value;
                NotifyPropertyChanged(nameof(ViewShedSinglePointNullCellOuside));
            }
        }

        [LocalizedCategory("Category_ViewShedMoreOptions")]
        [Browsable(true)]
        [LocalizedDisplayName("ViewShedOptions_UseClipToViewShedRedii")]
        [LocalizedDescription("ViewShedOptions_UseClipToViewShedRediiDescription")]
        public bool ViewShedSinglePointClipToRedii
        {
            get
            {
                return _singlePointClipToViewshedRadii;
            }
            set
            {
                _singlePointClipToViewshedRadii = value;
                NotifyPropertyChanged("ViewShedSinglePointClipToRedii");
            }
        }
        [LocalizedCategory("Category_ViewShedMoreOptions")]
        [Browsable(true)]
        [LocalizedDisplayName("ViewShedOptions_OutputClassifiedRaster")]
        [LocalizedDescription("ViewShedOptions_OutputClassifiedRasterDescription")]
        public bool ViewShedSinglePointOutputClassifiedRaster
        {
            get
            {
                return _singlePointOutputClassifiedRaster;
            }
            set
            {
                _singlePointOutputClassifiedRaster = value;
                NotifyPropertyChanged(nameof(ViewShedSinglePointOutputClassifiedRaster) );
            }
        }
        /// <summary>
        /// Creates the drop-down only if it is absent, then replaces its items with three
        /// classification entries, Ids 0 to 2, and selects the first.
        /// </summary>
        private void InitDropDown()
        {
            if (_singlePointClassification == null)
            { _singlePointClassification = new DropDownViewModel(); }

            var items = new List<DropDownItem>
            {
                new DropDownItem { Id = 0, DisplayName = Strings.ViewShed_None },
                new DropDownItem { Id = 1, DisplayName = Strings.ViewShed_InOut },
                new DropDownItem { Id = 2, DisplayName = Strings.ViewShed_InOutFringe }
            };
            _singlePointClassification.ItemSource = items;
            _singlePointClassification.SelectedIndex = 0;
            // With no earlier selection, DropDownViewModel's null branch stores this and notifies
            // once. SelectedIndex and SelectedValue are set by hand because the drop-down does not
            // derive them.
            _singlePointClassification.SelectedItem = items[0];
            _singlePointClassification.SelectedValue = items[0].DisplayName;

        }
    }
    /// <summary>
    /// Advanced options for a multi-point viewshed. They mirror the single-point set, but hold
    /// azimuth and angle in their own objects and add a visibility-count option.
    /// </summary>
    public class MultiPointsMoreOptions : NotifyPropertyBase
    {
        private bool _multiPointsUseSweepAngle;
        private bool _multiPointsComplexCalculation;
        private bool _multiPointsNullCellsOutsideViewshed;
        private bool _multiPointsClipToViewshedRadii;
        private bool _multiPointsOutputClassifiedRaster;
        private bool _multiPointsComputeVisibilityCount;
        private MultiPointsSweepAzimuth _multiPointsSweepAzimuth;
        private bool _multiPointsSmoothing;
        private ViewShedFilterWidth _multiPointsFilterWidth;
        private MultiPointsSweepAngle _multiPointsSweepAngle;
        private DropDownViewModel _multiPointsClassification;
        /// <summary>
        /// The sweep angle and filter width go into their holder objects. Null cells outside and
        /// clipping are on, complex calculation and classified output are off, and the toggles and
        /// visibility count start false.
        /// </summary>
        public MultiPointsMoreOptions(double sweepangle, int filterwidth)
        {
            this._multiPointsSweepAzimuth = new MultiPointsSweepAzimuth();
            this._multiPointsSweepAngle = new MultiPointsSweepAngle();
            _multiPointsSweepAngle.SweepAngle= sweepangle;
            this._multiPointsFilterWidth = new ViewShedFilterWidth();
            _multiPointsFilterWidth.FilterWidth = filterwidth;
            this._multiPointsComplexCalculation = false;
            this._multiPointsNullCellsOutsideViewshed = true;
            this._multiPointsClipToViewshedRadii = true;
            this._multiPointsOutputClassifiedRaster = false;
            InitDropDown();
        }
        [LocalizedCategory("Category_ViewShedMoreOptions")]
        [Browsable(true)]
        [LocalizedDisplayName("ViewShedOptions_UseSweepAngle")]
        [LocalizedDescription("ViewShedOptions_UseSweepAngleDescription")]
        public bool ViewShedMultiPointsUseSweepAngle
        {
            get
            {
                return _multiPointsUseSweepAngle;
            }
            set
            {
                _multiPointsUseSweepAngle = value;
                NotifyPropertyChanged(nameof(ViewShedMultiPointsUseSweepAngle));
            }
        }
        [LocalizedCategory("Category_ViewShedMoreOptions")]
        [Browsable(true)]
        [LocalizedDisplayName("ViewShedOptions_SweepAzimuth")]
        [PropertyId("ID_ViewShedOptions_SweepAzimuth")]
        [LocalizedDescription("ViewShedOptions_SweepAzimuthDescription")]
        public MultiPointsSweepAzimuth ViewShedMultiPointsSweepAzimuth
        {
            get
            {
                return _multiPointsSweepAzimuth;
            }
            // Like the filter-width and classification setters below, this replaces the holder
            // without notifying.
            set
            {
                _multiPointsSweepAzimuth = value;
            }
        }
        [LocalizedCategory("Category_ViewShedMoreOptions")]
        [Browsable(true)]
        [LocalizedDisplayName("ViewShedOptions_SweepAngle")]
        [PropertyId("ID_ViewShedOptions_SweepAngle")]
        [LocalizedDescription("ViewShedOptions_SweepAngleDescription")]
        public MultiPointsSweepAngle ViewShedMultiPointsSweepAngle
        {
            get
            {
                return _multiPointsSweepAngle;
            }
            set
            {
                _multiPointsSweepAngle = value;
                NotifyPropertyChanged(nameof(ViewShedMultiPointsSweepAngle));
            }
        }

        [LocalizedCategory("Category_ViewShedMoreOptions")]
        [Browsable(true)]
        [LocalizedDisplayName("ViewShedOptions_GaussianSmoothing")]
        [PropertyId("ID_ViewShedMultiPointsSmoothing")]
        [LocalizedDescription("ViewShedOptions_GaussianSmoothingDescription")]
        public bool ViewShedMultiPointsSmoothing
        {
            get
            {
                return _multiPointsSmoothing;
            }
            set
            {
                _multiPointsSmoothing = value;
                NotifyPropertyChanged(nameof(ViewShedMultiPointsSmoothing));
            }
        }

        [LocalizedCategory("Category_ViewShedMoreOptions")]
        [Browsable(true)]
        [LocalizedDisplayName("ViewShedOptions_FilterWidth")]
        [PropertyId("ID_ViewShedOptions_FilterWidth")]
        [LocalizedDescription("ViewShedOptions_FilterWidthDescription")]
        public ViewShedFilterWidth ViewShedMultiPointsFilterWidth
        {
            get
            {
                return _multiPointsFilterWidth;
            }
            set
            {
                _multiPointsFilterWidth = value;
            }
        }

        [LocalizedCategory("Category_ViewShedMoreOptions")]
        [Browsable(true)]
        [LocalizedDisplayName("ViewShedOptions_Classification")]
        [PropertyId("ID_ViewShedOptions_Classification")]
        [LocalizedDescription("ViewShedOptions_ClassificationDescription")]
        public DropDownViewModel ViewShedMultiPointsClassification
        {
            get
            {
                return _multiPointsClassification;
            }
            set
            {
                _multiPointsClassification = value;
            }
        }

        /// <summary>
        /// Browsable(false) keeps this option out of a property grid, though it still holds a value
        /// that defaults to false.
        /// </summary>
        [LocalizedCategory("Category_ViewShedMoreOptions")]
        [Browsable(false)]
        [LocalizedDisplayName("ViewShedOptions_UseComplexCalculation")]
        [LocalizedDescription("ViewShedOptions_UseComplexCalculationDescription")]
        public bool ViewShedMultiPointsComplexCalculation
        {
            get
            {
                return _multiPointsComplexCalculation;
            }
            set
            {
                _multiPointsComplexCalculation = value;
                NotifyPropertyChanged("ViewShedMultiPointsComplexCalculation");
            }
        }
        [LocalizedCategory("Category_ViewShedMoreOptions")]
        [Browsable(true)]
        [LocalizedDisplayName("ViewShedOptions_UseNullCellOutside")]
        [LocalizedDescription("ViewShedOptions_UseNullCellOutsideDescription")]
        public bool ViewShedMultiPointsNullCellOuside
        {
            get
            {
                return _multiPointsNullCellsOutsideViewshed;
            }
            set
            {
                _multiPointsNullCellsOutsideViewshed = value;
                NotifyPropertyChanged(nameof(ViewShedMultiPointsNullCellOuside));
            }
        }
        [LocalizedCategory("Category_ViewShedMoreOptions")]
        [Browsable(true)]
        [LocalizedDisplayName("ViewShedOptions_UseClipToViewShedRedii")]
        [LocalizedDescription("ViewShedOptions_UseClipToViewShedRediiDescription")]
        public bool ViewShedMultiPointsClipToRedii
        {
            get
            {
                return _multiPointsClipToViewshedRadii;
            }
            set
            {
                _multiPointsClipToViewshedRadii = value;
                NotifyPropertyChanged(nameof(ViewShedMultiPointsClipToRedii));
            }
        }
        [LocalizedCategory("Category_ViewShedMoreOptions")]
        [Browsable(true)]
        [LocalizedDisplayName("ViewShedOptions_OutputClassifiedRaster")]
        [LocalizedDescription("ViewShedOptions_OutputClassifiedRasterDescription")]
        public bool ViewShedMultiPointsOutputClassifiedRaster
        {
            get
            {
                return _multiPointsOutputClassifiedRaster;
            }
            set
            {
                _multiPointsOutputClassifiedRaster = value;
                NotifyPropertyChanged(nameof(ViewShedMultiPointsOutputClassifiedRaster));
            }
        }

        /// <summary>
        /// Starts false, since the constructor leaves it unset.
        /// </summary>
        [LocalizedCategory("Category_ViewShedMoreOptions")]
        [Browsable(true)]
        [LocalizedDisplayName("ViewShedOptions_OutputIntervisibilityRaster")]
        [LocalizedDescription("ViewShedOptions_OutputIntervisibilityRaster_Description")]
        [PropertyId("ID_ViewShedMultiPointsComputeVisibilityCount")]
        public bool ViewShedMultiPointsComputeVisibilityCount
        {
            get
            {
                return _multiPointsComputeVisibilityCount;
            }
            set
            {
                _multiPointsComputeVisibilityCount = value;
                NotifyPropertyChanged(nameof(ViewShedMultiPointsComputeVisibilityCount));
            }
        }
        /// <summary>
        /// Same three classification entries and first-entry selection as the single-point options,
        /// on a separate drop-down instance.
        /// </summary>
        private void InitDropDown()
        {
            if (_multiPointsClassification == null)
            { _multiPointsClassification = new DropDownViewModel(); }

            var items = new List<DropDownItem>
            {
                new DropDownItem { Id = 0, DisplayName = Strings.ViewShed_None },
                new DropDownItem { Id = 1, DisplayName = Strings.ViewShed_InOut },
                new DropDownItem { Id = 2, DisplayName = Strings.ViewShed_InOutFringe }
            };
            _multiPointsClassification.ItemSource = items;
            _multiPointsClassification.SelectedIndex = 0;
            _multiPointsClassification.SelectedItem = items[0];
            _multiPointsClassification.SelectedValue = items[0].DisplayName;
        }

    }
}
