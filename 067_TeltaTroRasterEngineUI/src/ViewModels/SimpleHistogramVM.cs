using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using System.Windows.Media;
using TeltaTro.RasterEngine.Models;
using TeltaTro.RasterEngine.UI.Common.Commands;
using TeltaTro.RasterEngine.UI.Helpers;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// The histogram of the pseudo-colour tool: the user-defined break table, the clip-limit
    /// markers and the brushes drawn under the histogram. The break values come from
    /// UserDefinedColorHelper, positions from HistogramPointsManager and brushes from
    /// UserDefinedBrushManager.
    /// </summary>
    public class SimpleHistogramVM : NotifyPropertyBase
    {
        private readonly ColorTableViewModel _colorTableViewModel;
        private readonly ObservableCollection<BreakTableDisplayFields> _userDefinedBreakIntervals = new ObservableCollection<BreakTableDisplayFields>();
        private readonly List<BreakTableDisplayFields> _breakTableInfo = new List<BreakTableDisplayFields>();
        private bool _breakOptionEventsEnabled;
        private uint _intervalInput = 1;
        private bool _remapBreaks;
        private double _lowerLimit;
        private double _upperLimit;
        private ICommand _loadIntervalsCommand;
        private ICommand _saveIntervalsCommand;

        public SimpleHistogramVM(ColorTableViewModel colorTableViewModel)
        {
            _colorTableViewModel = colorTableViewModel;
            _colorTableViewModel.BreakOptions.PropertyChanged += BreakOptions_PropertyChanged;
            _breakOptionEventsEnabled = true;
        }

        public ColorTableViewModel ColorTableViewModel
        {
            get { return _colorTableViewModel; }
        }

        /// <summary>
        /// One row per interval: MinIntervalValue is its lower bound, IntervalValue its upper bound.
        /// </summary>
        public ObservableCollection<BreakTableDisplayFields> UserDefinedBreakIntervals
        {
            get { return _userDefinedBreakIntervals; }
        }

        /// <summary>
        /// The rows as last filled, kept for the break table display.
        /// </summary>
        public List<BreakTableDisplayFields> BreakTableInfo
        {
            get { return _breakTableInfo; }
        }

        /// <summary>
        /// While set, changing the interval count does not refill the break table.
        /// </summary>
        public bool DisableBreakTableFill { get; set; }

        public bool IsReverseChanged { get; set; }

        /// <summary>
        /// When set, the breaks are computed again from the new statistics whenever the histogram
        /// is invalidated (a new field or band); otherwise the break values stay as they are.
        /// </summary>
        public bool RemapBreaks
        {
            get { return _remapBreaks; }
            set
            {
                _remapBreaks = value;
                NotifyPropertyChanged("RemapBreaks");
            }
        }

        public uint IntervalInput
        {
            get { return _intervalInput; }
            set
            {
                _intervalInput = value;
                NotifyPropertyChanged("IntervalInput");
                if (!DisableBreakTableFill)
                {
                    FillBreakTable();
                }
            }
        }

        public double HistogramWidth
        {
            get { return HistogramPointsManager.Width; }
            set { HistogramPointsManager.Width = value; NotifyPropertyChanged("HistogramWidth"); }
        }

        public double HistogramHeight
        {
            get { return HistogramPointsManager.Height; }
            set { HistogramPointsManager.Height = value; NotifyPropertyChanged("HistogramHeight"); }
        }

        public double LinearStretchX1
        {
            get { return HistogramPointsManager.GetXCoordinate(_lowerLimit, CutOffType); }
        }

        public double LinearStretchX2
        {
            get { return HistogramPointsManager.GetXCoordinate(_upperLimit, CutOffType); }
        }

        /// <summary>
        /// The breaks as a brush, interpolated between breaks when the tool interpolates.
        /// </summary>
        public LinearGradientBrush FlexibleFillBrush
        {
            get { return GetBrush(_colorTableViewModel.CanInterpolate); }
        }

        /// <summary>
        /// The breaks as a brush of solid colour steps.
        /// </summary>
        public LinearGradientBrush RectangleFillBrush
        {
            get { return GetBrush(false); }
        }

        public ICommand LoadIntervalsCommand
        {
            get { return _loadIntervalsCommand ?? (_loadIntervalsCommand = new RelayCommand(param => { SimpleHistogramHelper.LoadIntervals(this); _colorTableViewModel.ChangeIntervalInput(); })); }
        }

        public ICommand SaveIntervalsCommand
        {
            get { return _saveIntervalsCommand ?? (_saveIntervalsCommand = new RelayCommand(param => SimpleHistogramHelper.SaveIntervals(this), param => _userDefinedBreakIntervals.Count > 0)); }
        }

        private BreakType CutOffType
        {
            get
            {
                var selected = _colorTableViewModel.BreakCutOffType;
                return selected != null && selected.SelectedIndex >= 0 ? (BreakType)selected.SelectedValue.Value : BreakType.Absolute;
            }
        }

        public void EnableBreakOptionEvents()
        {
            _breakOptionEventsEnabled = true;
        }

        public void DisableBreakOptionEvents()
        {
            _breakOptionEventsEnabled = false;
        }

        /// <summary>
        /// Takes the clip limits (in the units of the cut-off type) and places their markers.
        /// </summary>
        public void InitBandPassValues(double lowerLimit, double upperLimit)
        {
            _lowerLimit = lowerLimit;
            _upperLimit = upperLimit;
            HistogramPointsManager.ClipLimitType = CutOffType;
            NotifyPropertyChanged("LinearStretchX1");
            NotifyPropertyChanged("LinearStretchX2");
        }

        /// <summary>
        /// Redraws after the statistics changed; the breaks are computed again if RemapBreaks is set.
        /// </summary>
        public void Invalidate()
        {
            InitBandPassValues(_colorTableViewModel.BandpassCutOffLowerLimit, _colorTableViewModel.BandpassCutOffUpperLimit);
            if (RemapBreaks)
            {
                FillBreakTable();
            }
            NotifyBrushes();
        }

        /// <summary>
        /// Computes the breaks for the selected break option and interval count from the raster's
        /// statistics. The intervals run between the data's lower bound, the breaks and its upper
        /// bound (0 and 100 for percentages and percentiles), coloured from the selected colour table.
        /// </summary>
        public void FillBreakTable()
        {
            var raster = _colorTableViewModel.SelectedRaster;
            var breakOptions = _colorTableViewModel.BreakOptions;
            if (raster == null || breakOptions.SelectedIndex < 0 || _colorTableViewModel._gridFieldBandVm == null)
            {
                return;
            }

            var breaks = UserDefinedColorHelper.GetUserDefinedBreaks(raster.FileName,
                (int)_colorTableViewModel._gridFieldBandVm.SelectedFieldIndex, (int)_colorTableViewModel._gridFieldBandVm.SelectedBandIndex,
                CutOffType, breakOptions.SelectedValue.Value, _colorTableViewModel.SelectedColorTable, (int)_intervalInput);
            if (breaks.Count == 0)
            {
                return;
            }

            var stats = _colorTableViewModel.StatisticsInfo;
            bool absolute = CutOffType == BreakType.Absolute;
            double lower = absolute ? (stats != null ? stats.Min : breaks.Min(b => b.BreakValue)) : 0;
            double upper = absolute ? (stats != null ? stats.Max : breaks.Max(b => b.BreakValue)) : 100;
            var bounds = new[] { lower }.Concat(breaks.Select(b => b.BreakValue)).Concat(new[] { upper })
                .Where(v => v >= lower && v <= upper).Distinct().OrderBy(v => v).ToList();
            var colors = UserDefinedColorHelper.GetColorValuesForBreakTable(bounds.Count - 1, _colorTableViewModel.SelectedColorTable);
            SetIntervals(bounds.Skip(1).ToList(), colors, bounds[0]);
        }

        /// <summary>
        /// Fills the table from saved breaks: the first value is the lower bound of the first
        /// interval, each further value the upper bound of one interval with its colour.
        /// </summary>
        public void FillBreakTableFromGhx(List<double> breakValues, List<Color> breakColors, int count, BreakType breakType, bool fromGhx = false)
        {
            if (count < 1)
            {
                return;
            }

            SetIntervals(breakValues.Skip(1).Take(count - 1).ToList(), breakColors.Skip(1).Take(count - 1).ToList(), breakValues[0]);
        }

        /// <summary>
        /// Reverses the colours of the rows, keeping the break values.
        /// </summary>
        public void ReverseColorValuesForBreakTable()
        {
            var colors = _userDefinedBreakIntervals.Select(row => row.ColorValue).Reverse().ToList();
            for (int index = 0; index < colors.Count; index++)
            {
                _userDefinedBreakIntervals[index].ColorValue = colors[index];
            }
            NotifyBrushes();
        }

        private void SetIntervals(List<double> upperValues, List<Color> colors, double lowerBound)
        {
            foreach (var row in _userDefinedBreakIntervals)
            {
                row.BreakTablePropertyChanged -= Row_BreakTablePropertyChanged;
            }
            _userDefinedBreakIntervals.Clear();

            double previous = lowerBound;
            for (int index = 0; index < upperValues.Count; index++)
            {
                var row = new BreakTableDisplayFields();
                row.MinIntervalValue = previous;
                row.IntervalValue = upperValues[index];
                row.ColorValue = colors[index];
                row.ColorIndex = index;
                row.BreakTablePropertyChanged += Row_BreakTablePropertyChanged;
                _userDefinedBreakIntervals.Add(row);
                previous = upperValues[index];
            }

            _breakTableInfo.Clear();
            _breakTableInfo.AddRange(_userDefinedBreakIntervals);
            IsReverseChanged = false;
            NotifyPropertyChanged("UserDefinedBreakIntervals");
            NotifyBrushes();
        }

        private LinearGradientBrush GetBrush(bool interpolate)
        {
            var offsets = _userDefinedBreakIntervals.Select(row => GetOffset(row.IntervalValue)).ToList();
            var colors = _userDefinedBreakIntervals.Select(row => row.ColorValue).ToList();
            return UserDefinedBrushManager.GetBrush(offsets, colors, interpolate, _colorTableViewModel.IsClipLimitToTransparent,
                GetOffset(_lowerLimit) * 100, GetOffset(_upperLimit) * 100);
        }

        /// <summary>
        /// Position of a value along the histogram, 0 to 1.
        /// </summary>
        private double GetOffset(double value)
        {
            if (CutOffType != BreakType.Absolute)
            {
                return value / 100;
            }

            double min = _colorTableViewModel.HistogramMin;
            double max = _colorTableViewModel.HistogramMax;
            return max > min ? (value - min) / (max - min) : 0;
        }

        private void NotifyBrushes()
        {
            NotifyPropertyChanged("FlexibleFillBrush");
            NotifyPropertyChanged("RectangleFillBrush");
        }

        private void Row_BreakTablePropertyChanged(BreakTableDisplayFields brkTbl, string propertyName)
        {
            NotifyBrushes();
        }

        private void BreakOptions_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_breakOptionEventsEnabled && !DisableBreakTableFill && e.PropertyName == "SelectedIndex")
            {
                FillBreakTable();
            }
        }
    }
}
