using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.UI.ChartControl;
using TeltaTro.RasterEngine.UI.Resources;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// What the profile charts (cross-section and line of sight) share: the chart options, the
    /// series on the chart, the sections they were made from, the series colours, and the
    /// callbacks to the map.
    /// </summary>
    public class ProfilingBaseVM : ValidatableViewModel
    {
        /// <summary>
        /// Colours given to the series in turn; once used up, the next line pattern starts.
        /// </summary>
        protected readonly SolidColorBrush[] brushes =
        {
            new SolidColorBrush(Colors.Red), new SolidColorBrush(Colors.Blue), new SolidColorBrush(Colors.Green), new SolidColorBrush(Colors.Orange),
            new SolidColorBrush(Colors.Purple), new SolidColorBrush(Colors.Brown), new SolidColorBrush(Colors.Magenta), new SolidColorBrush(Colors.Teal)
        };

        protected readonly Dictionary<string, SolidColorBrush> _seriesToBrushes = new Dictionary<string, SolidColorBrush>();
        protected readonly List<XSectionSeries> _currentXSections = new List<XSectionSeries>();
        protected readonly IEqualityComparer<DataSeries> _dsLabelComparer = new SeriesLabelComparer();
        protected int _selectedObjIndex;
        protected string _rasterFilePath;
        protected TeltaTroUnitCode _valueUnit = TeltaTroUnitCode.UnknownUnits;
        private bool _allowExecution = true;

        public ProfilingBaseVM()
        {
            Options = new CrossSectionOptionsViewModel();
            DataSeriesCollection = new ObservableCollection<DataSeries>();
        }

        public Action<ProfilingBaseVM, Point?> ShowMarkerOnMap { get; set; }

        public Action<ProfilingBaseVM> ChangeMarkerStyle { get; set; }

        public Action CallSelChangeHandler { get; set; }

        public bool LineOfSightApplicable { get; set; }

        /// <summary>
        /// When set, line of sight also writes its result to a table that is opened on the map.
        /// </summary>
        public bool PlanOutput { get; set; }

        public CrossSectionOptionsViewModel Options { get; set; }

        public ObservableCollection<DataSeries> DataSeriesCollection { get; private set; }

        /// <summary>
        /// Unit of the values along the vertical axis, taken from the first raster charted.
        /// </summary>
        public TeltaTroUnitCode ValueUnitCode
        {
            get { return _valueUnit; }
        }

        public bool HasDataSeriesError
        {
            get { return DataSeriesCollection.Any(series => series.HasError); }
        }

        /// <summary>
        /// The messages of the series that failed, one a line.
        /// </summary>
        public string DisplayExceptionMessage
        {
            get { return string.Join(Environment.NewLine, DataSeriesCollection.Where(series => series.HasError).Select(series => series.SeriesLabel + ": " + series.SeriesMessage.MessageText)); }
        }

        /// <summary>
        /// False while a long call (the analysis, opening its output) runs.
        /// </summary>
        public bool AllowExecution
        {
            get { return _allowExecution; }
            set
            {
                _allowExecution = value;
                NotifyPropertyChanged("AllowExecution");
            }
        }

        public virtual void AddCrossSectionSeries(List<Point> rasterPointCollection, string rasterFilePath, int selectedObjIndex, bool isInvalidSeries, SolidColorBrush strokeColor = null, double strokeThickness = 1.0, uint field = 0, uint band = 0) { }

        /// <summary>
        /// Charts a section that has no valid raster under it as a labelled series without points.
        /// </summary>
        protected void AddInvalidSeries(bool isInvalidSeries, List<Point> rasterPointCollection, string rasterFilePath, int selectedObjIndex, SolidColorBrush strokeColor, double strokeThickness, uint field, uint band)
        {
            _currentXSections.Add(new XSectionSeries(rasterPointCollection, rasterFilePath, selectedObjIndex, isInvalidSeries));
            var series = new NullDataSeries
            {
                SeriesLabel = System.IO.Path.GetFileNameWithoutExtension(rasterFilePath) + " " + Strings.ResourceManager.GetString("Los_LabelText_Profile") + " " + selectedObjIndex,
                HasError = true
            };
            series.SeriesMessage.MessageText = Strings.ResourceManager.GetString("ErrorMessage_Browse_InvalidFile");
            series.SeriesMessage.MessageColor.Color = Color.FromArgb(255, 255, 0, 0);
            if (!DataSeriesCollection.ContainsSeries(series, _dsLabelComparer))
            {
                DataSeriesCollection.Add(series);
            }

            NotifyPropertyChanged(() => DisplayExceptionMessage);
            NotifyPropertyChanged(() => HasDataSeriesError);
            NotifyPropertyChanged(() => DataSeriesCollection);
        }

        private class SeriesLabelComparer : IEqualityComparer<DataSeries>
        {
            public bool Equals(DataSeries x, DataSeries y)
            {
                return string.Equals(x?.SeriesLabel, y?.SeriesLabel, StringComparison.Ordinal);
            }

            public int GetHashCode(DataSeries obj)
            {
                return obj.SeriesLabel?.GetHashCode() ?? 0;
            }
        }
    }
}
