/*
 * A three-level view-model tree for describing a combined raster output: a root holds lines, and
 * each line holds sub-lines that each pick an input band. Validity rolls upward. The root is valid
 * only with at least one line and every line valid; a line needs a field name and at least one
 * sub-line, all valid; a sub-line needs a band name and a selected input. Lines and sub-lines do
 * no adding or removing themselves: their commands call delegate properties that the owner
 * assigns. The root's add command only raises a change notification for a listener to act on.
 */
using TeltaTro.RasterEngine.UI.Common.Commands;
using TeltaTro.RasterEngine.UI.ViewModels;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using TeltaTro.RasterEngine.UI.ViewModels.CommonVM;

namespace TeltaTro.RasterEngine.UI.ViewModels.Processing
{
    public class CombinedOutputStructureVm : NotifyPropertyBase
    {
        private ObservableCollection<RasterViewModel> _availableRasters;
        private ObservableCollection<CombinedOutputStructureLineVm> _combinedOutputStructureLines;
        private RelayCommand _addLineCommand;
        private bool _isAddLineVisible;
        /// <summary>
        /// Nullable so it can hold a third state besides true and false; the constructor starts it
        /// at true.
        /// </summary>
        private bool? _readFieldBandNameFromInputFile;
        public CombinedOutputStructureVm()
        {
            _availableRasters = new ObservableCollection<RasterViewModel>();
            _combinedOutputStructureLines = new ObservableCollection<CombinedOutputStructureLineVm>();
            _readFieldBandNameFromInputFile = true;
        }

        public ObservableCollection<RasterViewModel> AvailableRasters
        {
            get { return _availableRasters; }
            set { _availableRasters = value; }
        }

        public ObservableCollection<CombinedOutputStructureLineVm> CombinedOutputStructureLines
        {
            get { return _combinedOutputStructureLines; }
            set 
            { 
                _combinedOutputStructureLines = value; 

                NotifyPropertyChanged("CombinedOutputStructureLines"); 
            }
        }


        [Browsable(false)]
        public ICommand AddLineCommand
        {
            get
            {
                // Created on first read and cached, so every binding shares one command instance;
                // null is passed as the second argument.
                return _addLineCommand ?? (_addLineCommand = new RelayCommand(InsertLine, null));
            }
        }

        private void InsertLine(object param)
        {
            // "InsertLine" is not a property name here; the notification acts as a signal, and a
            // PropertyChanged subscriber that checks for this name must add the line. The command
            // parameter is ignored.
            NotifyPropertyChanged("InsertLine");
        }

        public bool IsAddLineVisible
        {
            get { return _isAddLineVisible; }
            set { _isAddLineVisible = value; NotifyPropertyChanged("IsAddLineVisible"); }
        }

        [Browsable(false)]
        public CombineViewModel ParentVm { get; set; }

        [Browsable(false)]
        public bool? ReadFieldBandNameFromInputFile
        {
            get { return _readFieldBandNameFromInputFile; }
            set
            {
                // Notifies only on a real change; with a nullable bool, null and true count as
                // different values.
                if (_readFieldBandNameFromInputFile != value)
                {
                    _readFieldBandNameFromInputFile = value;

                    NotifyPropertyChanged("ReadFieldBandNameFromInputFile");
                }
            }
        }

        /// <summary>
        /// Backing field for IsValid; the getter overwrites it on every read, so a value given to
        /// the setter lasts only until the next read.
        /// </summary>
        bool _isValid;
        public bool IsValid
        {
            get
            {
                _isValid = true;

                // The explicit count check is needed because All on an empty collection returns
                // true. Example: zero lines gives false; three lines with one invalid gives false;
                // three valid lines give true.
                _isValid = (CombinedOutputStructureLines.Count == 0)? false : CombinedOutputStructureLines.All(x => x.IsValid);

                return _isValid;
            }

            set
            {
                _isValid = value;
            }
        }

    }

    public class CombinedOutputStructureLineVm : NotifyPropertyBase
    {
        private string _fieldName;
        private string _bandName;
        private int _lineIndex;
        private ObservableCollection<CombinedOutputStructureSubLineVm> _combinedOutputStructureSubLines;

        private RelayCommand _removeLineCommand;
        private RelayCommand _addSubLineCommand;
        private bool _isRemoveLineVisible;
        private bool _isAddSubLineVisible;

        public CombinedOutputStructureLineVm()
        {
            _combinedOutputStructureSubLines = new ObservableCollection<CombinedOutputStructureSubLineVm>();
            // Each instance gets a fresh GUID string as its identifier, though the property stays
            // settable.
            LineId = Guid.NewGuid().ToString();
        }
        public string LineId { get; set; }

        public string RasterName { get; set; }

        public string FieldName
        {
            get { return _fieldName; }
            set { _fieldName = value; NotifyPropertyChanged("FieldName"); }
        }

        public string BandName
        {
            get { return _bandName; }
            set { _bandName = value; NotifyPropertyChanged("BandName"); }
        }

        public int LineIndex
        {
            get { return _lineIndex; }
            set { _lineIndex = value; NotifyPropertyChanged("LineIndex"); }
        }

        public string RasterFileName { get; set; }

        public int FieldIndex { get; set; }

        public string RasterFieldName { get; set; }

        public int BandIndex { get; set; }

        public string RasterBandName { get; set; }

        public ObservableCollection<CombinedOutputStructureSubLineVm> CombinedOutputStructureSubLines
        {
            get { return _combinedOutputStructureSubLines; }
            set 
            { 
                _combinedOutputStructureSubLines = value; 

                NotifyPropertyChanged("CombinedOutputStructureSubLines"); 
            }
        }

        /// <summary>
        /// Must be assigned before RemoveLineCommand runs; RemoveLine calls it without a null check
        /// and passes this line, so an unset delegate throws NullReferenceException.
        /// </summary>
        public Action<object> DeleteLine { get; set; }
        [Browsable(false)]
        public ICommand RemoveLineCommand
        {
            get
            {
                // Cached on first read like the root's command, with null as the second argument.
                return _removeLineCommand ?? (_removeLineCommand = new RelayCommand(RemoveLine, null));
            }
        }

        private void RemoveLine(object param)
        {
            DeleteLine(this);
        }

        /// <summary>
        /// Same precondition as DeleteLine: InsertSubLine calls it unguarded and passes this line,
        /// so the owner decides where and how the new sub-line is created.
        /// </summary>
        public Action<object> AddSubLine { get; set; }
        [Browsable(false)]
        public ICommand AddSubLineCommand
        {
            get
            {
                return _addSubLineCommand ?? (_addSubLineCommand = new RelayCommand(InsertSubLine, null));
            }
        }

        private void InsertSubLine(object param)
        {
            AddSubLine(this);
        }

        public bool IsRemoveLineVisible
        {
            get { return _isRemoveLineVisible; }
            set { _isRemoveLineVisible = value; NotifyPropertyChanged("IsRemoveLineVisible"); }
        }

        public bool IsAddSubLineVisible
        {
            get { return _isAddSubLineVisible; }
            set { _isAddSubLineVisible = value; NotifyPropertyChanged("IsAddSubLineVisible"); }
        }

        /// <summary>
        /// Recomputed on every read of IsValid, so the setter's value does not persist.
        /// </summary>
        bool _isValid;
        public bool IsValid
        {
            get
            {
                _isValid = true;

                // An empty sub-line list or an empty FieldName gives false before any sub-line is
                // checked. Example: FieldName "Elevation" with two sub-lines, one lacking a
                // BandName, gives false; with both complete it gives true.
                _isValid = (CombinedOutputStructureSubLines.Count == 0 || string.IsNullOrEmpty(FieldName)) ? false : CombinedOutputStructureSubLines.All(x => x.IsValid);

                return _isValid;
            }

            set
            {
                _isValid = value;
            }
        }
    }

    public class CombinedOutputStructureSubLineVm : NotifyPropertyBase
    {
        private string _fieldName;
        private bool _isPrimary;
        private string _bandName;
        private int _subLineIdex;
        private RasterBandViewModel _selectedItem;
        private ObservableCollection<RasterBandViewModel> _availableInputs;
        private RelayCommand _removeSubLineCommand;
        private bool _isRemoveSubLineVisible;


        public CombinedOutputStructureSubLineVm()
        {
            _availableInputs = new ObservableCollection<RasterBandViewModel>();
            // Each sub-line gets its own GUID identifier. ParentLineId is left for the owner to
            // set.
            SubLineId = Guid.NewGuid().ToString();
        }

        public string ParentLineId { get; set; }

        public string SubLineId { get; set; }

        public string RasterName { get; set; }

        public bool IsPrimary
        {
            get { return _isPrimary; }
            set { _isPrimary = value; NotifyPropertyChanged("IsPrimary"); }
        }

        public string FieldName
        {
            get { return _fieldName; }
            set { _fieldName = value; NotifyPropertyChanged("FieldName"); }
        }

        public string BandName
        {
            get { return _bandName; }
            set { _bandName = value; NotifyPropertyChanged("BandName"); }
        }

        public int SubLineIndex
        {
            get { return _subLineIdex; }
            set { _subLineIdex = value; NotifyPropertyChanged("SubLineIndex"); }
        }

        public string RasterFileName { get; set; }

        public int FieldIndex { get; set; }

        public int BandIndex { get; set; }

        public string RasterBandName { get; set; }

        public RasterBandViewModel SelectedInput
        {
            get { return _selectedItem; }
            set 
            { 
                // The field is stored before the callback runs, so SetParentFieldName sees the new
                // selection when it reads this sub-line; setting null also fires the callback.
                _selectedItem = value;
                // Unlike the delete and add delegates, this callback is optional and is skipped
                // when unassigned.
                if (SetParentFieldName != null)
                {
                    SetParentFieldName(this);
                }
                // The notification follows the callback, so bindings refresh after the parent has
                // been updated.
                NotifyPropertyChanged("SelectedInput"); 
            }
        }

        /// <summary>
        /// Receives this sub-line whenever SelectedInput is assigned, so the owner can update a
        /// line from the chosen input.
        /// </summary>
        public Action<object> SetParentFieldName { get; set; }

        public ObservableCollection<RasterBandViewModel> AvailableInputs
        {
            get { return _availableInputs; }
            set { _availableInputs = value; NotifyPropertyChanged("AvailableInputs"); }
        }

        /// <summary>
        /// Required before RemoveSubLineCommand executes; RemoveSubLine calls it without a null
        /// check and passes this sub-line, so removal from the parent collection is the owner's
        /// job.
        /// </summary>
        public Action<object> DeleteSubLine { get; set; }
        [Browsable(false)]
        public ICommand RemoveSubLineCommand
        {
            get
            {
                return _removeSubLineCommand ?? (_removeSubLineCommand = new RelayCommand(RemoveSubLine, null));
            }
        }

        private void RemoveSubLine(object param)
        {
            DeleteSubLine(this);
        }

        public bool IsRemoveSubLineVisible
        {
            get { return _isRemoveSubLineVisible; }
            set { _isRemoveSubLineVisible = value; NotifyPropertyChanged("IsRemoveSubLineVisible"); }
        }

        bool _isValid;
        public bool IsValid
        {
            get
            {
                // Only BandName and SelectedInput are checked; FieldName, IsPrimary and the index
                // values play no part here. Example: BandName "B1" with no input selected gives
                // false.
                if(string.IsNullOrEmpty(BandName) || SelectedInput == null)
                    _isValid = false;
                else
                    _isValid = true;
                return _isValid;
            }

            set
            {
                _isValid = value;
            }
        }
    }
}
