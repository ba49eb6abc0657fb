/*
 * Backs a UI for choosing several grid files to merge. MultiGridSelectVM owns the list of grids to
 * merge, a primary index into that list, and an optional parent selector. When grids are removed,
 * it keeps the parent's caption and selected rasters in step. Each MergeGridItem holds its view
 * model, refreshes IsPrimary when PrimaryGridIndex changes, and writes that index when it is made
 * primary. On every list change, each item's field types are checked against the primary item's to
 * set RasterFieldTypeError. GridSelect items report selection through one static event.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Linq;
using System.Windows.Data;
using System.Collections.ObjectModel;
using TeltaTro.RasterEngine.UI.ViewModels;
using TeltaTro.RasterEngine.UI.Common.Commands;
using TeltaTro.RasterEngine.UI.UIValidator;
using System.Collections.Specialized;
using System.Globalization;
using TeltaTro.RasterEngine.UI.ViewModels.CommonVM;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class MultiGridSelectVM : ValidatableViewModel
    {
        #region Private Properties

        private IntPtr _nativeOwner = IntPtr.Zero;
        private CommonVM.MultiInputSelector _parentVm;
        private ObservableCollection<GridSelect> _openedGrids = new ObservableCollection<GridSelect>();
        private ObservableCollection<MergeGridItem> _gridsToMerge = new ObservableCollection<MergeGridItem>();
        private List<GridSelect> _selectedGrids = new List<GridSelect>();
        /// <summary>
        /// -1 means no primary grid; any other value indexes GridsToMerge.
        /// </summary>
        private int _primaryIndex = -1;
        private bool _useAddOffset = false;
        private bool _isPopUpOpen = false;
        private RelayCommand _openGridFileCommand = null;
        private RelayCommand _removeAllGridsCommand = null;
        private ListCollectionView _GridsToMergeCollectionView = null;
        private bool _RasterFieldTypeError = false;
        #endregion

        #region Constructor
        /// <summary>
        /// Parent VM is optional but needed to hook up to Merge workFlow
        /// </summary>
        /// <param name="parentVm"></param>
        public MultiGridSelectVM(CommonVM.MultiInputSelector parentVm = null)
        {
            _parentVm = parentVm;
            // Detaching before attaching keeps the handler subscribed only once.
            GridsToMerge.CollectionChanged -= GridsToMerge_CollectionChanged;
            GridsToMerge.CollectionChanged += GridsToMerge_CollectionChanged;
        }
        #endregion

        #region Events
        public void GridsToMerge_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Runs only with a valid primary index; otherwise RasterFieldTypeError keeps its
            // earlier value. Example: primary type text "A" and one item with "B" sets the error
            // to true.
            if (PrimaryGridIndex >= 0 && GridsToMerge.Count > PrimaryGridIndex)
            {
                RasterFieldTypeError = !GridsToMerge.All(x => x.RasterFieldType == GridsToMerge[PrimaryGridIndex].RasterFieldType);
            }

            // Clear raises Reset, and an emptied list has no primary grid left.
            if (e.Action == NotifyCollectionChangedAction.Reset && GridsToMerge.Count == 0)
            {
                PrimaryGridIndex = -1;
            }

            // Only Remove updates the caption, to the remaining count or to empty. Additions do
            // not touch it here.
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                DeselectInParent(e.OldItems);
                if (_parentVm != null)
                    _parentVm.Caption = GridsToMerge.Count > 0 ? GridsToMerge.Count.ToString() : string.Empty;
            }
        }

        /// <summary>
        /// Each entry is cast to MergeGridItem, so the sequence must hold only those. Entries
        /// without a parent raster are skipped.
        /// </summary>
        private void DeselectInParent(System.Collections.IEnumerable gridItems)
        {
            foreach (MergeGridItem gridItem in gridItems)
            {
                if (gridItem.parentRaster != null)
                {
                    gridItem.parentRaster.IsSelected = false;
                    if (ParentVm != null)
                        ParentVm.SelectedRasters.Remove(gridItem.parentRaster);
                }
            }
        }
        #endregion

        #region Public Properties

        public CommonVM.MultiInputSelector ParentVm
        {
            get
            {
                return _parentVm;
            }
        }
        public IntPtr NativeOwner
        {
            get { return _nativeOwner; }
            set { _nativeOwner = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public ICommand OpenGridFileCommand
        {
            get
            {
                // The command is created on first read with the value BrowseFile has at that
                // moment, so BrowseFile must be assigned before the command is first bound.
                if (_openGridFileCommand == null)
                {
                    _openGridFileCommand = new RelayCommand(BrowseFile);
                }
                return _openGridFileCommand;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public ICommand RemoveAllGridsCommand
        {
            get
            {
                if (_removeAllGridsCommand == null)
                {
                    // The command parameter is ignored.
                    _removeAllGridsCommand = new RelayCommand(x =>
                    {
                        RemoveAllGridItems();
                    });
                }
                return _removeAllGridsCommand;
            }
        }

        public Action<object> BrowseFile { get; set; }

        public bool IsPopupOpen
        {
            get { return this._isPopUpOpen; }

            set
            {
                this._isPopUpOpen = value;
                NotifyPropertyChanged("IsPopupOpen");
            }
        }
        public ObservableCollection<GridSelect> OpenedGrids { get { return _openedGrids; } }
        public ObservableCollection<MergeGridItem> GridsToMerge { get { return _gridsToMerge; } }

        [System.ComponentModel.Browsable(false)]
        public ListCollectionView GridsToMergeCollectionView
        {
            get
            {
                if (_GridsToMergeCollectionView == null)
                {
                    // This is the collection's shared default view, so every binding to
                    // GridsToMerge sees the grouping by RasterFieldType. Because the view is
                    // cached, the group description is added only once.
                    _GridsToMergeCollectionView = (ListCollectionView)System.Windows.Data.CollectionViewSource.GetDefaultView(GridsToMerge);
                    _GridsToMergeCollectionView.GroupDescriptions.Add(new PropertyGroupDescription("RasterFieldType"));
                }
                return _GridsToMergeCollectionView;
            }
        }

        public bool RasterFieldTypeError
        {
            get { return _RasterFieldTypeError; }
            set
            {
                // Notifies only on a real change.
                if (_RasterFieldTypeError != value)
                {
                    _RasterFieldTypeError = value;
                    NotifyPropertyChanged("RasterFieldTypeError");
                }
            }
        }

        /// <summary>
        /// Show/Hide the Offset value column of the grid merge UI
        /// </summary>
        /// <param name="visible">If true it shows the column otherwise it hides the column</param>
        public void ShowAddOffset(bool visible)
        {
            // Items added after this call keep their own visibility, which starts as Collapsed.
            UseAddOffset = visible;

            foreach (var item in _gridsToMerge)
            {
                item.ShowAddOffset = visible ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public bool UseAddOffset
        {
            get { return _useAddOffset; }
            set
            {
                _useAddOffset = value;
                NotifyPropertyChanged("UseAddOffset");
            }
        }

        public int PrimaryGridIndex
        {
            get
            {
                return this._primaryIndex;
            }
            set
            {
                // The notification makes every MergeGridItem listening on this view model re-raise
                // IsPrimary.
                this._primaryIndex = value;
                NotifyPropertyChanged("PrimaryGridIndex");
            }
        }

        /// <summary>
        /// Changes the index without notification, so the items' IsPrimary bindings are not
        /// refreshed by this call.
        /// </summary>
        public void SetPrimaryGridIndex(int index)
        {
            _primaryIndex = index;
        }

        public void RemoveAllGridItems()
        {
            // Clear raises Reset, not Remove, so each grid is deselected in the parent selector
            // here first.
            DeselectInParent(_gridsToMerge.ToList());
            // Clear raises Reset, so the handler sets PrimaryGridIndex to -1. The caption is
            // cleared here because that handler updates it only on Remove.
            _gridsToMerge.Clear();
            if (_parentVm != null)
                _parentVm.Caption = string.Empty;
        }

        #endregion
    }
    

    public class MergeGridItem : NotifyPropertyBase
    {
        private string _gridFileName;
        private MultiGridSelectVM _multiGridVM;
        private float _mergeOffset = 0.0f;
        private Visibility _showAddOffset = Visibility.Collapsed;
        string _rasterFieldType = string.Empty;
        /// <summary>
        /// The view model must be non-null, since the item subscribes to its PropertyChanged right
        /// away.
        /// </summary>
        public MergeGridItem(MultiGridSelectVM mt)
        {
            _multiGridVM = mt;
            _multiGridVM.PropertyChanged += _multiGridVM_PropertyChanged;
        }

        private void _multiGridVM_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "PrimaryGridIndex")
            {
                this.NotifyPropertyChanged(() => IsPrimary);
            }
        }

        public string GridFileName
        {
            get { return _gridFileName; }
            set
            {
                _gridFileName = value;
                NotifyPropertyChanged("GridFileName");
            }
        }
        public string RasterFieldType
        {
            get
            {
                // Built lazily from the parent raster's field types, joined with the current
                // culture's list separator, and cached once non-empty. For example, two fields
                // printing as X and Y give "X,Y" under a comma separator. parentRaster must be set
                // before the first read, and an empty field list is rebuilt on every read.
                if (String.IsNullOrEmpty(_rasterFieldType))
                {
                    _rasterFieldType = string.Join(CultureInfo.CurrentCulture.TextInfo.ListSeparator, parentRaster.FieldList.Select(x=>x.FieldType.ToString()));
                }
                return _rasterFieldType;
            }
            set
            {                
                _rasterFieldType = value;
            }
        }

        [ErrorMessage("ErrorMessage_InvalidNumber")]
        public float MergeOffset
        {
            get { return _mergeOffset; }
            set
            {
                _mergeOffset = value;
                NotifyPropertyChanged("MergeOffset");
            }
        }

        public Visibility ShowAddOffset
        {
            get
            {
                return _showAddOffset;
            }
            set
            {
                _showAddOffset = value;
                NotifyPropertyChanged("ShowAddOffset");
            }
        }
        

        public bool IsPrimary
        {
            get
            {
                // Primary is decided by file name, not by reference, so every item sharing the
                // primary item's GridFileName reports true.
                if (_multiGridVM != null && _multiGridVM.GridsToMerge.Count > 0 
                    && _multiGridVM.PrimaryGridIndex >= 0
                    && (_multiGridVM.GridsToMerge.Count > _multiGridVM.PrimaryGridIndex)
                    && this.GridFileName == _multiGridVM.GridsToMerge[_multiGridVM.PrimaryGridIndex].GridFileName)
                {
                    return true;
                }
                return false;
            }
            set
            {
                if (value)
                {
                    // The loop continues after a match, so the last item with this name wins: with
                    // files a, b, a, making either a primary sets the index to 2. Setting false
                    // changes nothing but still notifies.
                    foreach (var item in _multiGridVM.GridsToMerge)
                    {
                        if (this.GridFileName == item.GridFileName)
                        {
                            _multiGridVM.PrimaryGridIndex = _multiGridVM.GridsToMerge.IndexOf(item);
                        }
                    }
                }
                NotifyPropertyChanged("IsPrimary");
            }
        }

        /// <summary>
        /// Read by RasterFieldType, and by the deselection in the parent selector when the item is
        /// removed.
        /// </summary>
        public RasterViewModel parentRaster { get; set; }
        public bool HasError { get; set; }
    }

    public class GridSelect : NotifyPropertyBase
    {
        public delegate void ChangeGridSelection(GridSelect gridSelect);
        /// <summary>
        /// Static, so one handler hears selection changes from every GridSelect instance.
        /// </summary>
        public static event ChangeGridSelection GridSelectionChanged;

        private string _gridFileName;
        private bool _isGridSelected;
        private bool _isAddedForMerge;
        public string GridFileName
        {
            get { return _gridFileName; }
            set
            {
                _gridFileName = value;
                NotifyPropertyChanged("GridFileName");
            }
        }
        public bool IsGridSelected
        {
            get { return _isGridSelected; }
            set
            {
                _isGridSelected = value;
                NotifyPropertyChanged("IsGridSelected");
                // Raised on every assignment, even when the value is unchanged.
                if (GridSelectionChanged != null)
                    GridSelectionChanged(this);
            }
        }
        public bool IsAddedForMerge
        {
            get { return this._isAddedForMerge; }
            set
            {
                this._isAddedForMerge = value;
                NotifyPropertyChanged("IsAddedForMerge");
            }
        }
    }
}
