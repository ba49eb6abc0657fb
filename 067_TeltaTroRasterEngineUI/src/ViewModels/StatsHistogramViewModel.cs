/*
 * Turns the statistics held by a parent StatisticsViewModel into chart data for a histogram and
 * into readouts for the bins near the mouse pointer. Stats, Info, the file name and the dataset
 * are read through that parent on each access, so this view model keeps no copy of them.
 * Invalidate runs after the statistics change: it rebuilds the single bar series through
 * HistogramPointsManager, whose Stats, Width, Height and MaxCount are set before
 * GenerateHistogram, and it resets limits kept in the parent's HistogramVMData. UpdateColorPoints
 * passes mouse events to CalculateColorPoints, which looks up bins in that same
 * HistogramPointsManager.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.Models;
using TeltaTro.RasterEngine.UI.ChartControl;
using TeltaTro.RasterEngine.UI.Common.Commands;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.Preferences;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class StatsHistogramViewModel : NotifyPropertyBase
    {
        #region Constructors

        public StatsHistogramViewModel(StatisticsViewModel statsViewModel)
        {
            this.statsViewModel = statsViewModel;
            // Seeding the timestamp with the construction time means mouse events in the first 100
            // ms are ignored by CalculateColorPoints.
            previousUpdateColorPointsTime = DateTime.Now;
            DataSeriesCollection = new ObservableCollection<DataSeries>();
            UpdateColorPoints = new RelayCommand(this.CalculateColorPoints);
        }

        #endregion Constructors
        #region Private Members
        private readonly StatisticsViewModel statsViewModel;
        private double histogramHeight;
        private double histogramWidth;
        /// <summary>
        /// Time of the last color-point update that was not throttled; CalculateColorPoints uses it
        /// to skip events that follow within 100 ms.
        /// </summary>
        private DateTime previousUpdateColorPointsTime;
        private List<ColorPointValue> colorPointValues;
        private RelayCommand resetCommand;
        #endregion

        #region Properties

        /// <summary>
        /// Holds the collection to draw the histogram
        /// </summary>
        public ObservableCollection<DataSeries> DataSeriesCollection { get; private set; }

        /// <summary>
        /// Holds the statistics value
        /// </summary>
        public Statistics Stats
        {
            get
            {
                return statsViewModel.Stats;
            }
        }
        /// <summary>
        /// Holds Raster Information
        /// </summary>
        public RasterInfo Info
        {
            get
            {
                return statsViewModel.Info;
            }
        }
        /// <summary>
        /// Gets or sets the file name
        /// </summary>
        public string Filename
        {
            get
            {
                return statsViewModel.SelectedFile;
            }
        }       
        /// <summary>
        /// Gets or sets the Raster Dataset.
        /// </summary>
        public IRasterDataset RasterDataset
        {
            get
            {
                return statsViewModel.RasterDataset;
            }
        }
        /// <summary>
        /// Gets the min value of the Histogram.
        /// </summary>
        public double HistogramMin
        {
            get
            {
                // Rounded to three decimals for display, and 0 while no statistics are loaded.
                if (Stats != null)
                {
                    return Math.Round(Stats.Min, 3);
                }
                else
                { 
                    return 0; 
                }
            }
        }

        /// <summary>
        /// Gets the max value of the Histogram.
        /// </summary>
        public double HistogramMax
        {
            get
            {
                if (Stats != null)
                {
                    return Math.Round(Stats.Max, 3);
                }
                else
                { return 0; }
            }
        }

        /// <summary>
        /// Gets or sets the Histogram Height.
        /// </summary>
        public double HistogramHeight
        {
            get
            {
                return histogramHeight;
            }

            set
            {
                // Any difference, however small, counts as a change; equal values raise no
                // notification.
                if (Math.Abs(histogramHeight - value) > 0)
                {
                    histogramHeight = value;
                    NotifyPropertyChanged("HistogramHeight");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Histogram Width.
        /// </summary>
        public double HistogramWidth
        {
            get
            {
                return histogramWidth;
            }

            set
            {
                if (Math.Abs(histogramWidth - value) > 0)
                {
                    histogramWidth = value;
                    NotifyPropertyChanged("HistogramWidth");
                }
            }
        }
        /// <summary>
        /// Gets the update color points.
        /// </summary>
        /// <value>
        /// The update color points.
        /// </value>
        public ICommand UpdateColorPoints { get; private set; }

        /// <summary>
        /// Gets or sets the color point values.
        /// </summary>
        /// <value>
        /// The color point values.
        /// </value>
        public List<ColorPointValue> ColorPointValues
        {
            get
            {
                return colorPointValues;
            }
            // A new list is assigned on each update, so the reference check below always raises
            // the notification.
            private set
            {
                if (this.colorPointValues != value)
                {
                    this.colorPointValues = value;
                    NotifyPropertyChanged("ColorPointValues");
                }
            }
        }

        [System.ComponentModel.Browsable(false)]
        public RelayCommand ResetCommand
        {
            get
            {
                // Created on first access and cached. The command resets the lower ("L") and upper
                // ("U") values of both the data range and the frequency limits to their defaults,
                // then runs the ICommand passed as its parameter if that command can execute.
                return resetCommand ?? (resetCommand = new RelayCommand(param =>
                {
                    if (statsViewModel.HistogramVMData != null)
                    {
                        statsViewModel.HistogramVMData.StatisticsDataRangeLimits.ResetToDefaultCommand.Execute("L");
                        statsViewModel.HistogramVMData.StatisticsDataRangeLimits.ResetToDefaultCommand.Execute("U");
                        statsViewModel.HistogramVMData.StatisticsFrequencyLimits.ResetToDefaultCommand.Execute("L");
                        statsViewModel.HistogramVMData.StatisticsFrequencyLimits.ResetToDefaultCommand.Execute("U");
                    }
                    // The parameter is cast directly, so this command must be invoked with an
                    // ICommand.
                    var command = (ICommand)param;

                    if (command.CanExecute(null))
                        command.Execute(null);
                }
                ));
            }
        }
        #endregion Properties
        #region Public Methods

        /// <summary>
        /// Redraws the histogram when the statistics have histogram bins, otherwise empties the
        /// chart.
        /// </summary>
        public void Invalidate()
        {
            if (this.Stats.EwHistogram != null)
            {
                DrawHistogram();
                // The upper frequency limit is reset after drawing, once the new bins are in
                // place.
                statsViewModel.HistogramVMData.StatisticsFrequencyLimits.ResetToDefaultCommand.Execute("U");
            }
            else
            {

                DataSeriesCollection.Clear();
                // A notification for the collection itself is raised after clearing, as well as
                // the collection's own change events.
                this.NotifyPropertyChanged(() => DataSeriesCollection);
            }
        }

        #endregion Public Methods
        #region Private Methods
        /// <summary>
        /// Draws one bar series from the histogram bins. The manager's dimensions and MaxCount must
        /// be set before GenerateHistogram is called.
        /// </summary>
        private void DrawHistogram()
        {
            DataSeriesCollection.Clear();
            HistogramPointsManager.Stats = this.Stats;
            HistogramPointsManager.Width = this.HistogramWidth;
            HistogramPointsManager.Height = this.HistogramHeight;
            // MaxCount is the largest bin count; for example, bins with counts 4, 9 and 2 give 9.
            HistogramPointsManager.MaxCount = (uint)Stats.EwHistogram.Select(bin => bin.Count).ToList().Max();
            HistogramPointsManager.GenerateHistogram(true);
            var dataPoints = new List<PointWithData>();
            DataSeries dataSeries1 = new DataSeries() { Symbol = SymbolType.Rectangle, SymbolStroke = Brushes.Black, Fill = new SolidColorBrush(Color.FromArgb(100, 0, 0, 0)) };            
            this.Stats.EwHistogram.ForEach(x =>
            {
                // Each bar sits at its bin's midpoint with height equal to its count; a bin from
                // 10 to 20 with count 7 becomes the point (15, 7).
                dataPoints.Add(new PointWithData((x.Top + x.Bottom) / 2, x.Count));
            });           

            dataSeries1.DataPoints = new ReadOnlyPointCollection(dataPoints);
            DataSeriesCollection.Add(dataSeries1);
            this.NotifyPropertyChanged(() => DataSeriesCollection);                                   
            // The data-range limits are set to the statistics' min and max, with true passed as
            // the third argument.
            statsViewModel.HistogramVMData.StatisticsDataRangeLimits.SetBandPassBoundaryValue(this.Stats.Min, this.Stats.Max, true);
        }

        /// <summary>
        /// Builds the readout rows for bins near the pointer. Calls within 100 ms of the last
        /// update return at once, which limits how often the list is rebuilt while the mouse moves.
        /// </summary>
        private void CalculateColorPoints(object parameter)
        {
            MouseEventArgs args = (MouseEventArgs)parameter;
            if ((DateTime.Now - previousUpdateColorPointsTime).TotalMilliseconds <= 100)
            {
                return;
            }

            // The position is taken relative to the element that raised the event, which is the
            // space GetBinPoint is given.
            Point pointOnHistograph = args.GetPosition((IInputElement)args.Source);

            ushort serialNum = 1;
            if (HistogramPointsManager.HistogramBinPoints != null && HistogramPointsManager.GetBinPoint(pointOnHistograph.X) != null)
            {
                List<ColorPointValue> points = new List<ColorPointValue>();

                // Samples five positions one unit apart, centred on the pointer; for X = 50.3
                // these are 48.3, 49.3, 50.3, 51.3 and 52.3.
                for (double pointerPositionHistograph = pointOnHistograph.X - 2; pointerPositionHistograph <= pointOnHistograph.X + 2; pointerPositionHistograph++)
                {
                    var binPoint = HistogramPointsManager.GetBinPoint(pointerPositionHistograph);

                    // Positions with no bin add no row, so Serial numbers stay consecutive from 1
                    // over the rows actually added.
                    if (binPoint != null)
                    {
                        ColorPointValue colorPointValue = new ColorPointValue
                        {
                            Serial = serialNum++,
                            Value = binPoint.Value.ToString(GetDecimalPrecisionFormatter()),
                            Percentage = binPoint.Percentage.ToString(GetDecimalPrecisionFormatter()),
                            Percentile = binPoint.Percentile.ToString(GetDecimalPrecisionFormatter()),
                            Count = Convert.ToUInt64(binPoint.DCount).ToString()
                        };

                        points.Add(colorPointValue);
                    }
                }

                ColorPointValues = points;
            }

            // The timestamp is refreshed even when no bin was under the pointer, so the throttle
            // also applies after such misses.
            this.previousUpdateColorPointsTime = DateTime.Now;
        }

        #endregion Private Methods


        /// <summary>
        /// Builds a custom numeric format string of "#." followed by one zero per decimal place; a
        /// precision of 3 gives "#.000", and when decimals are not restricted 13 zeros are used.
        /// With "#" before the point, a value below 1 prints with no leading zero, e.g. 0.25 prints
        /// as ".250".
        /// </summary>
        public string GetDecimalPrecisionFormatter()
        {
            string formatter = "#.";
            UI.Preferences.Preferences preferences = PreferenceManager.GetPreferences();
            
            int decimalPrecision = preferences.Windows.DecimalPrecision;
            if (!(preferences.Windows.RestrictDecimals))
            { decimalPrecision = 13; } // Highest percision available

            for (int i = 0; i < decimalPrecision; i++)
            {
                formatter = formatter + "0";
            }
            
            return formatter;
        }

    }
}
