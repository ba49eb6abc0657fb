/*
 * Lets the user group a numeric column either by each unique value or by a list of user-defined
 * ranges. Populate asks the raster engine for the column's groups and reads the first two entries
 * as minimum and maximum. It caches count, minimum and maximum per column name, so returning to a
 * column in the same instance does not query again. AddNewRangeCommand and DeleteRangeCommand edit
 * Intervals, and new ranges start at the cached minimum and maximum. GetSelectedGroups writes the
 * final choice into a RasterInterpolationGrouping, either by re-querying every unique value or by
 * adding one range per interval.
 */
namespace TeltaTro.RasterEngine.UI.ViewModels.Gridding
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Input;
    using TeltaTro.RasterEngine.Common;
    using TeltaTro.RasterEngine.UI.Common;
    using TeltaTro.RasterEngine.UI.Common.Commands;
    using TeltaTro.Types;
    using Resources = TeltaTro.RasterEngine.UI.Resources;

    /// <summary>
    /// Represent numerical grouping view model wrapper over the grouping view model to provide commands for numerical grouping view.
    /// </summary>
    public class NumericalGroupingVm : GroupingVm
    {
        #region Private Variables
        private ICommand _addNewRangeCommand;
        private ICommand _deleteRangeCommand;
        /// <summary>
        /// Number of unique values reported by the last Populate for the selected column.
        /// GetSelectedGroups uses it as the limit when it fetches all values.
        /// </summary>
        private int _countOfUniqueData = 0;
        /// <summary>
        /// Selects the grouping mode: true groups by each unique value, false groups by the ranges
        /// in intervals.
        /// </summary>
        private bool _useAllValueAsGroup;
        private double _minimumDataValue;
        private double _maximumDataValue;
        private double _rangeStart;
        private double _rangeEnd;
        private System.Collections.ObjectModel.ObservableCollection<Variant> _availableGroups;
        /// <summary>
        /// Ranges used when _useAllValueAsGroup is false. The list stays null until the constructor
        /// copies ranges or the first range is added.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<NumericalRange> intervals;
        private NumericalRange _selectedNumericalRange;
        #endregion Private Variables

        #region Properties

        /// <summary>
        /// Gets a value indicating whether it is Valid
        /// </summary>
        [Browsable(false)]
        public override bool IsValid
        {
            get
            {
                // In range mode there must be at least one interval, and every interval must
                // report IsIntervalLineValid. For example, two ranges with one invalid give false,
                // and a null or empty list also gives false. All-values mode is valid without any
                // ranges.
                if (!_useAllValueAsGroup)
                {
                    if ((intervals != null) && (intervals.Count > 0))
                    {
                        return intervals.All(x => x.IsIntervalLineValid);
                    }

                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether any selection made 
        /// </summary>
        [Browsable(false)]
        public override bool SelectionMade
        {
            get
            {
                // A selection exists in all-values mode or when at least one range is listed. The
                // setter ignores any assigned value.
                return ((_useAllValueAsGroup) || (this.Intervals != null && this.Intervals.Any()));
            }

            set
            {
            }
        }

        /// <summary>
        /// Gets AddNewRange command
        /// </summary>
        [Browsable(false)]
        public ICommand AddNewRangeCommand
        {
            get
            {
                // Created on first read and always executable; each execution appends one range.
                if (_addNewRangeCommand == null)
                    _addNewRangeCommand = new RelayCommand(
                                               param =>
{
                        AddNewGroupRange();
                    }, o => true);

                return _addNewRangeCommand;
            }
        }

        /// <summary>
        /// create new grouprange object with created object's min and max value as maximum and minimum data value
        /// </summary>        
        private void AddNewGroupRange()
        {
            // Both the bounds and the limits of the new range start at MinimumDataValue and
            // MaximumDataValue. For example, after a Populate that reported 2.5 and 90, the range
            // spans 2.5 to 90.
            NumericalRange newValue = new NumericalRange();
            newValue.MinValue = MinimumDataValue;
            newValue.MaxValue = MaximumDataValue;
            newValue.LowerLimit = MinimumDataValue;
            newValue.UpperLimit = MaximumDataValue;

            // The Intervals setter is used here so that views are notified of the new collection.
            if (intervals == null)
            {
                this.Intervals = new System.Collections.ObjectModel.ObservableCollection<NumericalRange>();
            }

            intervals.Add(newValue);

            if (Intervals.Count > 0)
            {
                // Count is at least one after the Add, so the new range always becomes the
                // selection.
                SelectedNumericalRange = Intervals.Last();
            }
        }

        /// <summary>
        /// Gets DeleteRange command
        /// </summary>
        [Browsable(false)]
        public ICommand DeleteRangeCommand
        {
            get
            {
                // Enabled only when the parameter is a non-empty collection, such as the selected
                // items of a list control.
                if (_deleteRangeCommand == null)
                    _deleteRangeCommand = new RelayCommand(
                                               param =>
{
                        DeleteGroupRange(param);
                    }, param => (param is System.Collections.ICollection && (param as System.Collections.ICollection).Count > 0));

                return _deleteRangeCommand;
            }
        }

        /// <summary>
        /// delete grouprange object from collection
        /// </summary>
        /// <param name="param">grouprange object</param>
        private void DeleteGroupRange(object param)
        {
            if (param is System.Collections.IEnumerable)
            {
                System.Collections.IEnumerable list = param as System.Collections.IEnumerable;
                List<NumericalRange> listToDelete = new List<NumericalRange>();
                int lastIndex = 0;

                // lastIndex ends one past the position of the last item in the parameter's
                // enumeration order. An item not found in intervals gives IndexOf -1, which makes
                // lastIndex 0.
                foreach (var item in list)
                {
                    listToDelete.Add(item as NumericalRange);
                    lastIndex = intervals.IndexOf(item as NumericalRange) + 1;
                }

                // The range after the deleted ones is selected before removal. For example,
                // deleting B from A, B, C, D gives lastIndex 2 and selects C, which sits at index
                // 1 afterwards.
                if (lastIndex < Intervals.Count)
                {
                    SelectedNumericalRange = Intervals[lastIndex];
                }

                // Removal replaces the whole collection through the setter instead of removing
                // items in place. Except also yields only distinct ranges.
                Intervals = new System.Collections.ObjectModel.ObservableCollection<NumericalRange>(intervals.Except(listToDelete));

                // When the deleted range was last, for example D from A, B, C, D, lastIndex 4 is
                // not below the new count 3. In that case C, now the last range, is selected.
                if ((Intervals.Count > 0) && (lastIndex >= Intervals.Count))
                {
                    SelectedNumericalRange = Intervals.Last();
                }
            }
        }

        /// <summary>
        /// Gets or sets count for unique grouping available in input data
        /// </summary>
        [LocalizedCategory("Gridding_Grouping_NumericGroupSelection")]
        [Browsable(true)]
        [LocalizedDescription("Gridding_Grouping_NumberOfUniqueDataValue")]
        [LocalizedDisplayName("Gridding_Grouping_NumberOfUniqueDataValue")]
        [ReadOnly(true)]
        public int CountOfUniqueData
        {
            get
            {
                return _countOfUniqueData;
            }

            set
            {
                _countOfUniqueData = value;
                NotifyPropertyChanged("CountOfUniqueData");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a value is assigned that use all value as group
        /// </summary>
        [LocalizedCategory("Gridding_Grouping_NumericGroupSelection")]
        [Browsable(true)]
        [LocalizedDescription("Gridding_Grouping_UseEachUniqueValAsGroup")]
        [LocalizedDisplayName("Gridding_Grouping_UseEachUniqueValAsGroup")]
        public bool UseAllValueAsGroup
        {
            get
            {
                return _useAllValueAsGroup;
            }

            set
            {
                _useAllValueAsGroup = value;
                NotifyPropertyChanged("UseAllValueAsGroup");
            }
        }
        
        /// <summary>
        /// Gets or sets a value for minimum value of the input data
        /// </summary>
        [LocalizedCategory("Gridding_Grouping_NumericGroupSelection")]
        [Browsable(true)]
        [LocalizedDescription("Gridding_Grouping_MinimumDataValue")]
        [LocalizedDisplayName("Gridding_Grouping_MinimumDataValue")]
        [ReadOnly(true)]
        public double MinimumDataValue
        {
            get
            {
                return _minimumDataValue;
            }

            set
            {
                _minimumDataValue = value;
                NotifyPropertyChanged("MinimumDataValue");
            }
        }

        /// <summary>
        /// Gets or sets a value for maximum data value
        /// </summary>
        [LocalizedCategory("Gridding_Grouping_NumericGroupSelection")]
        [Browsable(true)]
        [LocalizedDescription("Gridding_Grouping_MaximumDataValue")]
        [LocalizedDisplayName("Gridding_Grouping_MaximumDataValue")]
        [ReadOnly(true)]
        public double MaximumDataValue
        {
            get
            {
                return _maximumDataValue;
            }

            set
            {
                _maximumDataValue = value;
                NotifyPropertyChanged("MaximumDataValue");
            }
        }

        /// <summary>
        /// Gets or sets a value for minimum data value
        /// </summary>
        [Browsable(false)]
        public double RangeStart
        {
            get
            {
                return _rangeStart;
            }

            set
            {
                _rangeStart = value;
            }
        }

        /// <summary>
        /// Gets or sets a value for max data value
        /// </summary>
        [Browsable(false)]
        public double RangeEnd
        {
            get
            {
                return _rangeEnd;
            }

            set
            {
                _rangeEnd = value;
            }
        }

        /// <summary>
        /// Gets or sets available groups
        /// </summary>
        [Browsable(false)]
        public System.Collections.ObjectModel.ObservableCollection<Variant> AvailableGroups
        {
            get
            {
                return _availableGroups;
            }

            set
            {
                _availableGroups = value;
                NotifyPropertyChanged("AvailableGroups");
            }
        }

        /// <summary>
        /// Gets NumericalGroupingVm instance 
        /// </summary>
        [Browsable(true)]
        [LocalizedCategory("Gridding_Grouping_NumericGroupSelection")]
        [LocalizedDescription("Gridding_Grouping_SpecifyOneOrMoreRanges")]
        [LocalizedDisplayName("Gridding_Grouping_SpecifyOneOrMoreRanges")]
        [UI.Controls.CustomTypeEditor(null, UI.Controls.ItemDisplayPanelType.UCNumericalGroupingVm)]
        public NumericalGroupingVm Instance
        {
            get
            {
                // Exposes the view model itself as a browsable property, so the custom type editor
                // attribute applies to the whole object.
                return this;
            }
        }

        /// <summary>
        /// Gets or sets Ranges as interval
        /// </summary>
        [Browsable(false)]
        public System.Collections.ObjectModel.ObservableCollection<NumericalRange> Intervals
        {
            get
            {
                return this.intervals;
            }

            set
            {
                if (this.intervals != value)
                {
                    this.intervals = value;
                    NotifyPropertyChanged("Intervals");
                }
            }
        }

        /// <summary>
        /// handles interval collection change event
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event value</param>
        private void Intervals_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            System.Collections.ObjectModel.ObservableCollection<NumericalRange> obj = sender as System.Collections.ObjectModel.ObservableCollection<NumericalRange>;

            if (e.Action.Equals(System.Collections.Specialized.NotifyCollectionChangedAction.Add))
            {
                (e.NewItems[0] as NumericalRange).PropertyChanged -= new PropertyChangedEventHandler(NumericalGroupingVm_PropertyChanged);
                (e.NewItems[0] as NumericalRange).PropertyChanged += new PropertyChangedEventHandler(NumericalGroupingVm_PropertyChanged);
            }

            if (e.Action.Equals(System.Collections.Specialized.NotifyCollectionChangedAction.Remove))
            {
                (e.OldItems[0] as NumericalRange).PropertyChanged -= new PropertyChangedEventHandler(NumericalGroupingVm_PropertyChanged);
            }

            if (e.Action.Equals(System.Collections.Specialized.NotifyCollectionChangedAction.Reset))
            {
                obj.ToList().ForEach(x =>
                {
                    x.PropertyChanged -= new PropertyChangedEventHandler(NumericalGroupingVm_PropertyChanged);
                    x.PropertyChanged += new PropertyChangedEventHandler(NumericalGroupingVm_PropertyChanged);
                });
            }
        }

        /// <summary>
        /// Gets or sets selected range
        /// </summary>
        [Browsable(false)]
        public NumericalRange SelectedNumericalRange
        {
            get
            {
                return this._selectedNumericalRange;
            }

            set
            {
                this._selectedNumericalRange = value;
                NotifyPropertyChanged("SelectedNumericalRange");
            }
        }

        /// <summary>
        /// Numerical grouping of property changed handler
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event value</param>
        private void NumericalGroupingVm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }
        #endregion Properties

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="NumericalGroupingVm"/> class.
        /// </summary>
        /// <param name="parent">parent view model</param>
        /// <param name="availableGroup">ObservableCollection of vaiable</param>
        public NumericalGroupingVm(GroupSelectionVm parent, System.Collections.ObjectModel.ObservableCollection<Variant> availableGroup = null)
            : base(parent)
        {
            this.Parent = parent;
            // Given groups are stored as passed, not copied. CreateGroupingVieModel passes none,
            // so in that case this field is null.
            _availableGroups = availableGroup;
            // SelectedGroups is copied into a new collection from the grouping of the main view
            // model's current GroupSelectionVm, whatever that grouping's type is. Without such a
            // grouping, an empty collection is used.
            _selectedGroups = parent.MainWindowVm.GroupSelectionVm?.GroupingVm?.SelectedGroups != null ? new System.Collections.ObjectModel.ObservableCollection<string>(parent.MainWindowVm.GroupSelectionVm.GroupingVm.SelectedGroups) : new System.Collections.ObjectModel.ObservableCollection<string>();

            // The mode and the ranges are carried over only from a numeric grouping. When there is
            // none, intervals stays null and the mode stays false.
            NumericalGroupingVm selectedGroupingVm = parent.MainWindowVm.GroupSelectionVm?.GroupingVm as NumericalGroupingVm;

            if (selectedGroupingVm != null)
            {
                this._useAllValueAsGroup = selectedGroupingVm.UseAllValueAsGroup;

                if (!_useAllValueAsGroup && selectedGroupingVm.intervals != null)
                {
                    // Each range is rebuilt as a new NumericalRange holding the four values. Edits
                    // made here therefore do not change the ranges of the source grouping.
                    this.intervals = new System.Collections.ObjectModel.ObservableCollection<NumericalRange>(selectedGroupingVm.intervals.Select(x => new NumericalRange { MinValue = x.MinValue, MaxValue = x.MaxValue, LowerLimit = x.LowerLimit, UpperLimit = x.UpperLimit }));
                }
                else
                {
                    // All-values mode, or a source without ranges, gives an empty range list.
                    this.intervals = new System.Collections.ObjectModel.ObservableCollection<NumericalRange>();
                }
            }
        }
        #endregion Constructor

        #region Numerical Databound Method(Populating Individual Grouping)
        /// <summary>
        /// populates the selected column details
        /// </summary>
        /// <param name="tableAlias">Represent table name</param>
        /// <param name="selectedColumn">Represent group column name</param>
        /// <param name="selectedColumnIndex">represent selectedcolumn index</param>
        /// <param name="tracker">progress tracker</param>
        public override void Populate(string tableAlias, string selectedColumn = null, int selectedColumnIndex = 0, IRasterProgressTracker tracker = null)
        {
            // Nothing is done for an empty column name or for the select-column prompt.
            if (string.IsNullOrEmpty(selectedColumn) || selectedColumn.Equals(Resources.Strings.Gridding_Grouping_SelectColumn))
            {
                return;
            }

            // Only a column missing from the cache triggers an engine query; otherwise the cached
            // values are used below.
            if (!_cachedGroups.ContainsKey(selectedColumn))
            {
                // Fallback values only: TryParse below overwrites them, and sets 0 when the text
                // does not parse.
                double max = double.MaxValue;
                double min = double.MinValue;

                RasterInterpolationInputFileDetails inputFilePath = new RasterInterpolationInputFileDetails();

                if (_parent.SelectedColumn.SelectedIndex == 1)
                {
                    inputFilePath.DataFieldIndexes.Add(1);
                }

                inputFilePath.FileType = _parent.LoadedTable.FileType;
                inputFilePath.FilePath = _parent.LoadedTable.TableName;
                inputFilePath.Grouping.Apply = true;
                // The picker index minus one gives the table column index; for example, picker
                // index 3 requests column 2.
                inputFilePath.Grouping.ColumnIndex = (uint)(_parent.SelectedColumn.SelectedIndex - 1);
                // Values are requested as RealDouble, whatever the column's own numeric type is.
                inputFilePath.Grouping.DataType = RasterBandDataType.RealDouble;

                uint total = 0;
                RasterInterpolationGroup[] groupArray;
                // Passes true and 1024 along with the caller's tracker. Under FetchUniqueGroup
                // this runs on a background task, and an exception here faults that task.
                TeltaTro.RasterEngine.Operations.RasterInterpolation.GetGroups(inputFilePath, out groupArray, out total, true, 1024, tracker);

                // The first two returned groups are read as minimum and maximum. Text that does
                // not parse gives 0, and an array with fewer than two entries throws
                // IndexOutOfRangeException.
                double.TryParse(groupArray[0].Item, out min);
                double.TryParse(groupArray[1].Item, out max);

                // Checked again before Add, because Dictionary.Add throws on a key that is already
                // present.
                if (!_cachedGroups.ContainsKey(selectedColumn))
                {                    
                    _cachedGroups.Add(selectedColumn, new NumericGroupingModel(selectedColumn, total, min, max));
                }
            }

            // Values are shown only if the picker still names this column. A fetch that finishes
            // after the user has switched columns therefore fills only the cache.
            if (_cachedGroups.ContainsKey(selectedColumn) && this._parent.SelectedColumn.SelectedValue.Equals(selectedColumn))
            {
                NumericGroupingModel numericGroupingFromCache = _cachedGroups[selectedColumn] as NumericGroupingModel;
                this.MaximumDataValue = numericGroupingFromCache.MaximumDataValue;
                this.MinimumDataValue = numericGroupingFromCache.MinimumDataValue;
                this.CountOfUniqueData = numericGroupingFromCache.CountOfUniqueData;
            }
        }

        /// <summary>
        /// clear selected group list and available group list
        /// </summary>
        public override void ClearSelection()
        {
            // Both lists are emptied in place. The null-conditional calls skip a list that was
            // never created.
            this.SelectedGroups?.Clear();
            this._availableGroups?.Clear();
        }

        /// <summary>
        /// Retrieve grouped values into Group
        /// </summary>
        /// <param name="group">First or last group</param>
        public override void GetSelectedGroups(ref RasterInterpolationGrouping group)
        {
            // The grouping type is always RealDouble, matching the type Populate requested.
            group.DataType = RasterBandDataType.RealDouble;

            // All-values mode rebuilds the same request Populate makes and fetches every unique
            // value of the column.
            if (_useAllValueAsGroup)
            {
                RasterInterpolationInputFileDetails inputFilePath = new RasterInterpolationInputFileDetails();

                if (_parent.SelectedColumn.SelectedIndex == 1)
                {
                    inputFilePath.DataFieldIndexes.Add(1);
                }

                inputFilePath.FileType = _parent.LoadedTable.FileType;
                inputFilePath.FilePath = _parent.LoadedTable.TableName;
                inputFilePath.Grouping.Apply = true;
                inputFilePath.Grouping.ColumnIndex = (uint)(_parent.SelectedColumn.SelectedIndex - 1);
                inputFilePath.Grouping.DataType = RasterBandDataType.RealDouble;

                uint total = 0;
                RasterInterpolationGroup[] groupArray;
                // Passes false, CountOfUniqueData as the limit and no tracker, and runs on the
                // caller's thread.
                TeltaTro.RasterEngine.Operations.RasterInterpolation.GetGroups(inputFilePath, out groupArray, out total, false, (uint)CountOfUniqueData, null);

                // Each returned item is added to both the engine grouping and SelectedGroups;
                // SelectedGroups is appended to, not cleared first.
                foreach (var tmpGroupItem in groupArray)
                {
                    group.AddValue(tmpGroupItem.Item);
                    this.SelectedGroups.Add(tmpGroupItem.Item);
                }
            }
            else
            {
                // Range mode adds one LowerLimit-to-UpperLimit range per interval, in list order.
                // A null list adds nothing.
                if (this.intervals != null)
                {
                    foreach (var item in this.intervals)
                    {
                        group.AddRange(item.LowerLimit, item.UpperLimit);
                    }
                }
            }
        }
        #endregion Numerical Databound Method(Populating Individual Grouping)

        #region Helper Class
        /// <summary>
        /// Cache entry for one column, holding the unique-value count, minimum and maximum. The
        /// uint total is narrowed to int in the constructor.
        /// </summary>
        private class NumericGroupingModel
        {
            private string SelectedColName
            {
                get;
                set;
            }

            private int total;
            public int CountOfUniqueData
            {
                get
                {
                    return total;
                }

                set
                {
                    total = value;
                }
            }

            private double minVal;
            public double MinimumDataValue
            {
                get
                {
                    return minVal;
                }

                set
                {
                    minVal = value;
                }
            }

            public NumericGroupingModel(string selectedColumn, uint total, double minVal, double maxVal)
            {
                this.selectedColumn = selectedColumn;
                this.total = (int)total;
                this.minVal = minVal;
                this.maxVal = maxVal;
            }

            private double maxVal;
            public double MaximumDataValue
            {
                get
                {
                    return maxVal;
                }

                set
                {
                    maxVal = value;
                }
            }

            private string selectedColumn;
            
        }
        #endregion Helper Class
    }
}
