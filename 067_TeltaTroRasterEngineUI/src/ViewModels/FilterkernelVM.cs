/*
 * Backs a filter-kernel editor: a grid of GridBlock cells, each holding one kernel value, plus
 * commands that show or hide the save controls and save the edited kernel as a new user-defined
 * filter. The view model listens to the FilterViewModel it is given and re-announces ShowSaveAs
 * whenever that model's filter category or subcategory changes. Saving runs a file dialog and
 * writes the grid values into the filter picked in the subcategory. It saves that filter to the
 * chosen file, then registers a clone named after the file under the user-defined folder.
 * GridBlock cells pass changes of HasError to a handler supplied when they are built.
 */
using TeltaTro.RasterEngine.UI.Common.Commands;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.Models;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.UI.ViewModels.Analysis;
using Microsoft.Win32;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class FilterkernelVM : BaseVm
    {
        private FilterViewModel _filterVM;
        private uint _blockColumns;
        private uint _blockRows;
        private Visibility _showSaveCancel = Visibility.Hidden;
        private ICommand _saveIntervalCommand;
        private ICommand _saveFilterCommand;
        private ICommand _cancelSave;
        private ObservableCollection<GridBlock> _gridBlockData = new ObservableCollection<GridBlock>() ;

        /// <summary>
        /// Removing the handler before adding it keeps this instance subscribed to the filter view
        /// model at most once.
        /// </summary>
        public FilterkernelVM(FilterViewModel filterVM)
        {
            _filterVM = filterVM;
            _filterVM.PropertyChanged -= FilterVMPropertyChanged; 
            _filterVM.PropertyChanged += FilterVMPropertyChanged;  
        }

        public ObservableCollection<GridBlock> GridBlockData
        {
            get
            {
                return _gridBlockData;
            }
            set
            {
                _gridBlockData = value;
                NotifyPropertyChanged("GridBlockData");
            }
        }

        public uint BlockColumns
        {
            get
            {
                return _blockColumns;
            }
            set
            {
                _blockColumns = value;
                NotifyPropertyChanged("BlockColumns");
            }
        }

        public uint BlockRows
        {
            get
            {
                return _blockRows;
            }
            set
            {
                _blockRows = value;
                NotifyPropertyChanged("BlockRows");
            }
        }

        public string Filename { get; set; }

        public Visibility ShowSaveCancel 
        {
            get 
            {
                return _showSaveCancel;
            }
            set
            {
                _showSaveCancel = value;

                NotifyPropertyChanged("ShowSaveCancel");
            }
        }

        /// <summary>
        /// Visible only when the category at index 2 is selected and some subcategory is chosen,
        /// since a SelectedIndex of -1 means none. The value is recomputed for the view each time
        /// FilterVMPropertyChanged sees a category or subcategory change.
        /// </summary>
        public Visibility ShowSaveAs
        {
            get
            {
                return (_filterVM.FilterCategory.SelectedIndex == 2 &&
                    _filterVM.FilterSubCategory.SelectedIndex >= 0) ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Each command is built on first access and cached in its field, so every binding shares
        /// one instance. This one only reveals the save and cancel controls; nothing is written.
        /// </summary>
        public ICommand SaveIntervalCommand
        {
            get
            {
                return _saveIntervalCommand ?? (_saveIntervalCommand = new RelayCommand(
                                               param =>
                                               {
                                                   ShowSaveCancel = Visibility.Visible;
                                               }));
            }
        }

        public ICommand SaveFilterCommand
        {
            get
            {
                return _saveFilterCommand ?? (_saveFilterCommand = new RelayCommand(param => SaveFilter()));
            }
        }

        /// <summary>
        /// Hides the save and cancel controls again without writing anything.
        /// </summary>
        public ICommand CancelSaveCommand
        {
            get
            {
                return _cancelSave ?? (_cancelSave = new RelayCommand(param =>
                                               {
                                                   ShowSaveCancel = Visibility.Hidden;
                                               }));
            }
        }

        /// <summary>
        /// Cancelling the dialog returns before any filter is touched. Otherwise the values go into
        /// an existing filter, that filter is written to disk, and a clone of it is then registered
        /// as user-defined. ShowSaveCancel is not changed here.
        /// </summary>
        private void SaveFilter()
        {
            string fullFileName = SaveFileAs(null, null, null, Filter.GetUserDefinedFilterLocation());
            if (fullFileName == null)
            {
                return;
            }

            // Keeps only the part after the last backslash, so a path ending in \MyKernel gives
            // the clone the name MyKernel.
            string filename = fullFileName.Split('\\').Last();
            int selectedFilterId = _filterVM.FilterSubCategory.SelectedValue.Value;
            Filter selectedFilter = FilterHelper.Filters.Where(filter => filter.Id == selectedFilterId).ToList().FirstOrDefault();
            // The grid values, in GridBlockData order, replace FilterValues on the filter whose Id
            // equals the selected subcategory value. They are assigned before SaveFilter and
            // CloneFilter, so both the file and the clone carry the edited kernel, and the
            // in-memory filter keeps it too.
            selectedFilter.FilterValues = GridBlockData.Select(gridBlock => gridBlock.GridValue).ToArray<double>();
            selectedFilter.SaveFilter(fullFileName);
            Filter newFilter = selectedFilter.CloneFilter(filename);
            newFilter.FolderType = FilterFolderEnum.UserDefinedFilter;
            FilterHelper.AddUserDefinedFilter(newFilter);
            // The user-defined category is added to the filter view model only after the new
            // filter is registered with FilterHelper.
            _filterVM.AddFilterCategory(FilterFolderEnum.UserDefinedFilter.ToString());
        }

        /// <summary>
        /// The dialog title is always Strings.Filter_SaveFilter, and its type list holds just the
        /// KER entry. A non-empty Path pre-fills the file name. ShowDialog returns a nullable bool,
        /// so both false and null count as a cancel and give null.
        /// </summary>
        private string SaveFileAs(string title = null, string filters = null, string Path = null, string initialFolder = null)
        {
            var dlg = new SaveFileDialog();
            dlg.Filter = FileSystemUtils.ConstructFileTypeFilter(
            new[]
            {
                FileSystemUtils.FileTypeFilters.KER
            }, false);
            dlg.InitialDirectory = initialFolder;
            dlg.Title = Strings.Filter_SaveFilter;
            if (!string.IsNullOrEmpty(Path))
            {
                dlg.FileName = Path;
            }
            if (dlg.ShowDialog() == true)
            {
                return dlg.FileName;
            }
            return null;
        }

        /// <summary>
        /// Property names are compared in lower case, so FilterCategory and filterCategory both
        /// refresh ShowSaveAs; every other name is ignored.
        /// </summary>
        public void FilterVMPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.ToLower() == "filtercategory" ||
              e.PropertyName.ToLower() == "filtersubcategory")
            {
                NotifyPropertyChanged(() => ShowSaveAs);
            }
        }
    }

    /// <summary>
    /// One cell of the kernel grid, readable as a number through GridValue or as display text
    /// through GridValueString.
    /// </summary>
    public class GridBlock : BaseVm
    {
        private bool isReadOnly;
        private System.EventHandler GridBlockChangedHandler;
        public GridBlock(double gridValue, bool readOnly, System.EventHandler gridBlockChangedHandler)
        {
            // The backing field is set directly, so construction raises no GridValue change.
            _gridValue = gridValue;
            IsReadonly = readOnly;
            GridBlockChangedHandler = gridBlockChangedHandler;
            this.PropertyChanged += GridBlock_PropertyChanged;
        }

        /// <summary>
        /// Only changes of HasError reach the handler given at construction, with the cell as
        /// sender; when that handler is null, nothing is forwarded.
        /// </summary>
        private void GridBlock_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "HasError" && GridBlockChangedHandler != null )
            {
                GridBlockChangedHandler(sender, e);
            }
        }

        private double _gridValue;
        public double GridValue
        {
            get
            {
                return _gridValue;
            }
            set
            {
                _gridValue = value;
                NotifyPropertyChanged("GridValue");
            }
        }

        public bool IsReadonly 
        {
            get
            {
                return isReadOnly;
            }
            set
            {
                isReadOnly = value;
            } 
        }

        /// <summary>
        /// Small positive values use scientific notation, so 0.005 gives 5.0E-03 in the current
        /// culture. Exactly zero gives 0. Everything else, negatives included, uses ##.####, which
        /// drops a leading zero and rounds to four decimals, so 0.5 gives .5 and 3.14159 gives
        /// 3.1416.
        /// </summary>
        public string GridValueString
        {
            get
            {
                if (GridValue < 0.01 && GridValue > 0)
                {
                    return string.Format(CultureInfo.CurrentCulture, "{0:0.0##E+00}", GridValue);
                }
                else if (GridValue == 0)
                {
                    return GridValue.ToString();
                }
                return GridValue.ToString("##.####");
            }
            // Text that fails to parse sets the value to 0, since TryParse writes 0 on failure.
            // The backing field is written directly, so only GridValueString is announced, not
            // GridValue.
            set
            {
                double.TryParse(value, out _gridValue);
                NotifyPropertyChanged("GridValueString");
            }
        }
    }
}
