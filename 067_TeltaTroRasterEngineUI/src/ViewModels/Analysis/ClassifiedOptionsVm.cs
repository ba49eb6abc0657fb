using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using TeltaTro.RasterEngine.UI.Models;

namespace TeltaTro.RasterEngine.UI.ViewModels.Analysis
{
    /// <summary>
    /// Options of classifying a grid: the class lines, the interval setup that generates them,
    /// and which columns of the class table show for the input and output types.
    /// </summary>
    public class ClassifiedOptionsVm : NotifyPropertyBase
    {
        private ClassifiedIntervalsVm _intervalSetupVm;
        private ObservableCollection<IntervalLine> _intervalLineList = new ObservableCollection<IntervalLine>();
        private bool _isClassNameReadonly;

        public ClassificationModel ClassificationData { get; set; }

        /// <summary>
        /// The interval setup; when it generates new lines, the table shows them.
        /// </summary>
        public ClassifiedIntervalsVm IntervalSetupVm
        {
            get { return _intervalSetupVm; }
            set
            {
                if (_intervalSetupVm != null)
                {
                    _intervalSetupVm.PropertyChanged -= IntervalSetupVm_PropertyChanged;
                }
                _intervalSetupVm = value;
                if (_intervalSetupVm != null)
                {
                    _intervalSetupVm.PropertyChanged += IntervalSetupVm_PropertyChanged;
                }
                NotifyPropertyChanged("IntervalSetupVm");
            }
        }

        public ObservableCollection<IntervalLine> IntervalLineList
        {
            get { return _intervalLineList; }
            set
            {
                _intervalLineList = value;
                NotifyPropertyChanged("IntervalLineList");
            }
        }

        public bool IsClassNameReadonly
        {
            get { return _isClassNameReadonly; }
            set
            {
                _isClassNameReadonly = value;
                NotifyPropertyChanged("IsClassNameReadonly");
            }
        }

        public Visibility LoadSaveVisible { get; set; }

        public Visibility LowerLimitColumnVisible { get; set; }

        public Visibility UpperLimitColumnVisible { get; set; }

        public Visibility NewValueColumnVisible { get; set; }

        public Visibility NewClassNameColumnVisible { get; set; }

        public Visibility ColorValueColumnVisible { get; set; }

        public Visibility ClassifiedNewValueColumnVisible { get; set; }

        public Visibility ClassifiedColorValueColumnVisible { get; set; }

        /// <summary>
        /// Generates the class lines again from the data's range and interval count (numeric
        /// input), and seeds the interval setup with that range.
        /// </summary>
        public void Init()
        {
            if (ClassificationData == null || ClassificationData.NumberofIntervalLines <= 0)
            {
                return;
            }

            ClassificationData = new ClassificationManager(ClassificationData).GenerateClassValuesByEqualCount(ClassificationData);
            _intervalSetupVm?.SetInputClassIntervalsMinMax(ClassificationData.UserDefinedIntervalMin, ClassificationData.UserDefinedIntervalMax);
            IntervalLineList = new ObservableCollection<IntervalLine>(ClassificationData.IntervalLines);
        }

        private void IntervalSetupVm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ClassificationData" && _intervalSetupVm.ClassificationData != null)
            {
                ClassificationData = _intervalSetupVm.ClassificationData;
                IntervalLineList = new ObservableCollection<IntervalLine>(ClassificationData.IntervalLines);
            }
        }
    }
}
