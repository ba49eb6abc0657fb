/*
 * Keeps the column chosen for grouping during gridding, together with a grouping view model that
 * fits that column's data type. The constructor takes the table and column list from the main
 * gridding view model and builds a numeric, date-time, string, classification or plain GroupingVm
 * through CreateGroupingVieModel. It then starts FetchUniqueGroup so the grouping loads its values
 * on a background task. Each later change of SelectedIndex either keeps or rebuilds the grouping,
 * then clears and refetches it. Clone builds a second instance over the same table and item list
 * and populates its grouping synchronously.
 */
namespace TeltaTro.RasterEngine.UI.ViewModels.Gridding
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Input;
    using TeltaTro.RasterEngine.UI.Common;
    using TeltaTro.RasterEngine.UI.Common.Commands;

    /// <summary>
    /// Represent wrapper over the GroupingSelection view model to provide commands for Individual grouping view.
    /// </summary>
    public class GroupSelectionVm : BaseVm, ICloneable
    {
        #region Private Variables

        private GridCreationViewModel mainWindowVm;
        private GroupingVm _groupingVm;
        private TableDetail loadedTable;
        /// <summary>
        /// Data type of the column the current grouping was built for. CreateGroupingVieModel sets
        /// it as a side effect, and SelectedColumn_PropertyChanged compares against it to decide
        /// whether a new grouping is needed.
        /// </summary>
        private TeltaTro.RasterEngine.Common.RasterBandDataType selectedColType;
        /// <summary>
        /// Column picker. Entry 0 is the select-column prompt and not a table column, so
        /// SelectedIndex n maps to loadedTable.Columns[n - 1]; for example, index 3 is Columns[2].
        /// </summary>
        private SelectorVM<string> _selectedColumn;
        private ICommand _okCommand;
        #endregion Private Variables

        /// <summary>
        /// Gets or sets grouping view model(numerical, string or date grouping view model)
        /// </summary>
        public GroupingVm GroupingVm
        {
            get
            {
                return _groupingVm;
            }

            set
            {
                _groupingVm = value;
                NotifyPropertyChanged("GroupingVm");
            }
        }

        /// <summary>
        /// Gets main window view model
        /// </summary>
        public GridCreationViewModel MainWindowVm
        {
            get
            {
                return mainWindowVm;
            }
        }

        /// <summary>
        /// Gets loaded table details
        /// </summary>
        public TableDetail LoadedTable
        {
            get
            {
                return loadedTable;
            }
        }

        /// <summary>
        /// Gets selected column data type 
        /// </summary>
        public TeltaTro.RasterEngine.Common.RasterBandDataType SelectedColType
        {
            get
            {
                return selectedColType;
            }
        }

        /// <summary>
        /// Gets or sets Selected column name
        /// </summary>
        public SelectorVM<string> SelectedColumn
        {
            get
            {
                return _selectedColumn;
            }

            set
            {
                _selectedColumn = value;
            }
        }

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="GroupSelectionVm"/> class.
        /// </summary>
        public GroupSelectionVm()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GroupSelectionVm"/> class.
        /// </summary>
        /// <param name="mainWindowVm">main view model</param>
        public GroupSelectionVm(GridCreationViewModel mainWindowVm)
        {
            this.mainWindowVm = mainWindowVm;
            loadedTable = mainWindowVm.SelectedTable;
            // The picker is a new SelectorVM built from the main view model's output-field list,
            // and it starts at that list's current index.
            _selectedColumn = new SelectorVM<string>(mainWindowVm.GriddingGroupSelection.GriddingOutputFields.ItemSource);
            _selectedColumn.SelectedIndex = mainWindowVm.GriddingGroupSelection.GriddingOutputFields.SelectedIndex;
            
            // This must follow the picker setup, because CreateGroupingVieModel reads
            // SelectedColumn to choose the grouping type.
            this.GroupingVm = CreateGroupingVieModel(this);            
            // Detaching before attaching keeps the handler subscribed only once. It is attached
            // after the grouping is built, so an index reset inside CreateGroupingVieModel does
            // not start a second fetch here.
            SelectedColumn.PropertyChanged -= new PropertyChangedEventHandler(SelectedColumn_PropertyChanged);
            SelectedColumn.PropertyChanged += new PropertyChangedEventHandler(SelectedColumn_PropertyChanged);

            // A fetch is started only for a real column; while the prompt entry is selected, the
            // grouping stays empty.
            if (!_selectedColumn.SelectedValue.Equals(TeltaTro.RasterEngine.UI.Resources.Strings.Gridding_Grouping_SelectColumn))
            {
                this.GroupingVm.FetchUniqueGroup();
            }
        }

        private void SelectedColumn_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only index changes matter; every other property notification from the picker is
            // ignored.
            if (e.PropertyName.Equals("SelectedIndex"))
            {
                // A new grouping is built when no column is chosen, when the new column's type
                // differs from selectedColType, when the new column is Classification in a polygon
                // table, or when the current grouping is the classification one. An index below 1
                // short-circuits before Columns[SelectedIndex - 1] is read. For example, switching
                // between two RealDouble columns keeps the same NumericalGroupingVm and its
                // per-column cache.
                if (SelectedColumn.SelectedIndex < 1 || selectedColType != loadedTable.Columns[SelectedColumn.SelectedIndex - 1].DataType || (SelectedColumn.SelectedValue.Equals("Classification", StringComparison.InvariantCultureIgnoreCase) && loadedTable.FileType.Equals(TeltaTro.RasterEngine.Common.RasterInterpolationInputFileType.Polygon)) || this.GroupingVm is ClassificationGroupingVm)
                {
                    this.GroupingVm = CreateGroupingVieModel(this);
                }

                // Whether kept or rebuilt, the grouping is cleared and then refetched for the
                // newly selected column.
                this.GroupingVm.ClearSelection();
                this.GroupingVm.FetchUniqueGroup();
            }
        }

        /// <summary>
        /// creates new view model depending on selection made
        /// </summary>
        /// <param name="context">this</param>
        /// <returns>grouping view model</returns>
        private GroupingVm CreateGroupingVieModel(GroupSelectionVm context)
        {
            // If the picker has items but no selected value, it is reset to entry 0, which then
            // leads to UndefinedData below.
            if (context.SelectedColumn != null)
            {
                if (context.SelectedColumn.ItemSource.Count > 0)
                {
                    if (string.IsNullOrEmpty(context.SelectedColumn.SelectedValue))
                    {
                        context.SelectedColumn.SelectedIndex = 0;
                    }
                }
            }
            // This reads this.SelectedColumn, not context.SelectedColumn; Clone calls it on the
            // clone, so the type is taken from the column Clone has just copied into the clone.
            if (SelectedColumn.SelectedIndex > 0)
            {
                // A Classification column gets its own view model only in a polygon table;
                // otherwise it falls through to the normal type lookup.
                if (SelectedColumn.SelectedValue.Equals("Classification", StringComparison.InvariantCultureIgnoreCase))
                {
                    if (context.loadedTable.FileType.Equals(TeltaTro.RasterEngine.Common.RasterInterpolationInputFileType.Polygon))
                    {
                        return this.GetClassificationGroupingVm();
                    }
                }

                // First throws InvalidOperationException when no column of the table has the
                // selected name.
                selectedColType = context.loadedTable.Columns.First(y => y.Name == SelectedColumn.SelectedValue).DataType;
            }
            else
            {
                selectedColType = TeltaTro.RasterEngine.Common.RasterBandDataType.UndefinedData;
            }

            GroupingVm value = null;

            // Integer, real and decimal types map to numeric ranges, and the two date-time types
            // map to date grouping. The three string types map to string grouping. Any other type,
            // including UndefinedData, gets a base GroupingVm, whose Populate and ClearSelection
            // do nothing.
            switch (selectedColType)
            {
                case TeltaTro.RasterEngine.Common.RasterBandDataType.UnsignedInt8:
                case TeltaTro.RasterEngine.Common.RasterBandDataType.CharInt8:
                case TeltaTro.RasterEngine.Common.RasterBandDataType.UnsignedInt16:
                case TeltaTro.RasterEngine.Common.RasterBandDataType.SignedInt16:
                case TeltaTro.RasterEngine.Common.RasterBandDataType.UnsignedInt32:
                case TeltaTro.RasterEngine.Common.RasterBandDataType.SignedInt32:
                case TeltaTro.RasterEngine.Common.RasterBandDataType.UnsignedInt64:
                case TeltaTro.RasterEngine.Common.RasterBandDataType.SignedInt64:
                case TeltaTro.RasterEngine.Common.RasterBandDataType.RealSingle:
                case TeltaTro.RasterEngine.Common.RasterBandDataType.RealDouble:
                case TeltaTro.RasterEngine.Common.RasterBandDataType.FloatIeee754R128:
                case TeltaTro.RasterEngine.Common.RasterBandDataType.DoubleIeee754R128:
                case TeltaTro.RasterEngine.Common.RasterBandDataType.Decimal128:
                    {
                        value = new NumericalGroupingVm(this);
                        break;
                    }

                case TeltaTro.RasterEngine.Common.RasterBandDataType.DateTime64:
                case TeltaTro.RasterEngine.Common.RasterBandDataType.DateTime128:
                    {
                        value = new DateTimeGroupingGroupingVm(this);
                        break;
                    }

                case TeltaTro.RasterEngine.Common.RasterBandDataType.AsciiString:
                case TeltaTro.RasterEngine.Common.RasterBandDataType.UTF8String:
                case TeltaTro.RasterEngine.Common.RasterBandDataType.NulPaddedString:
                    {
                        System.Collections.ObjectModel.ObservableCollection<string> strGroupColl = null;
                        // Available string groups are copied from the grouping held by the main
                        // view model's current GroupSelectionVm when that grouping is a string
                        // grouping; otherwise null is passed.
                        StringGroupingGroupingVm sgVm = MainWindowVm.GroupSelectionVm?.GroupingVm as StringGroupingGroupingVm;

                        if (sgVm != null)
                        {
                            strGroupColl = new System.Collections.ObjectModel.ObservableCollection<string>(sgVm.AvailableGroups);
                        }

                        value = new StringGroupingGroupingVm(this, strGroupColl);
                        break;
                    }

                default:
                    {
                        value = new GroupingVm(this);
                        break;
                    }
            }

            return value;
        }

        /// <summary>
        /// Returns Classification view model
        /// </summary>
        /// <returns>classification view model</returns>
        private GroupingVm GetClassificationGroupingVm()
        {
            System.Collections.ObjectModel.ObservableCollection<string> strGroupColl = null;
            // Classification groups are carried over in the same way, copied only when the main
            // view model's current grouping is a classification grouping.
            ClassificationGroupingVm cVm = MainWindowVm.GroupSelectionVm?.GroupingVm as ClassificationGroupingVm;

            if (cVm != null)
            {
                strGroupColl = new System.Collections.ObjectModel.ObservableCollection<string>(cVm.AvailableGroups);
            }

            return new ClassificationGroupingVm(this, strGroupColl);
        }
        #endregion Constructor

        #region Commands
        /// <summary>
        /// Gets Ok command
        /// </summary>
        public ICommand OkCommand
        {
            get
            {
                // Created on first read. Executing it does nothing; only its CanExecute, which
                // goes through CanApply, affects the view.
                if (_okCommand == null)
                    _okCommand = new RelayCommand(obj => { }, obj => CanApply());
                return _okCommand;
            }
        }

        /// <summary>
        /// check whether ok command can enable to click
        /// </summary>
        /// <returns>true if values are valid otherwise false</returns>
        protected override bool CanApply()
        {
            // Loaded is false while FetchUniqueGroup's background task runs Populate, so the
            // button stays disabled during a fetch. SelectedIndex > 0 excludes the prompt entry,
            // and a null picker yields false.
            return base.CanApply() && GroupingVm != null && GroupingVm.IsValid && GroupingVm.Loaded && SelectedColumn?.SelectedIndex > 0;
        }
        #endregion Commands        

        #region Clone
        /// <summary>
        /// clone groupselectionvm
        /// </summary>
        /// <returns>cloned groupingvm</returns>
        public object Clone()
        {
            // The parameterless constructor leaves every field empty. The main view model and the
            // table are then shared by reference, and the clone gets a new picker over the same
            // ItemSource.
            GroupSelectionVm clonedObj = new GroupSelectionVm();
            clonedObj.mainWindowVm = this.mainWindowVm;
            clonedObj.loadedTable = this.loadedTable;
            clonedObj.SelectedColumn = new SelectorVM<string>(SelectedColumn.ItemSource);
            clonedObj.SelectedColumn.SelectedIndex = SelectedColumn.SelectedIndex;
            // Called on the clone, so the grouping's parent and selectedColType belong to the
            // clone. The numeric grouping constructor still copies ranges and selected groups from
            // the main view model's current GroupSelectionVm.
            clonedObj.GroupingVm = clonedObj.CreateGroupingVieModel(clonedObj);
            if (!_selectedColumn.SelectedValue.Equals(TeltaTro.RasterEngine.UI.Resources.Strings.Gridding_Grouping_SelectColumn))
            {
                // Populates synchronously on the calling thread instead of going through
                // FetchUniqueGroup, and only when the original has a real column selected.
                clonedObj.GroupingVm.Populate(loadedTable.TableName, _selectedColumn.SelectedValue, _selectedColumn.SelectedIndex);
            }

            // The handler is attached last, so copying the index above does not start a fetch on
            // the clone.
            clonedObj.SelectedColumn.PropertyChanged -= new PropertyChangedEventHandler(clonedObj.SelectedColumn_PropertyChanged);
            clonedObj.SelectedColumn.PropertyChanged += new PropertyChangedEventHandler(clonedObj.SelectedColumn_PropertyChanged);

            return clonedObj;
        }
        #endregion Clone
    }
}
