/*
 * Drives the temporal distribution step. It restores the settings and the checked quartile and
 * percent-of-occurrence boxes from the parent's shared NOAAData, and keeps a text summary in step
 * with every edit. The check boxes are built in code from LookupData, so their Content strings are
 * what gets saved back. Changing Volume rebuilds the list of distribution areas and re-picks the
 * area. On continue it downloads and parses one set of tables per duration, then Persist writes
 * state back and the profile summary view is pushed, only if every download succeeded.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Lanbevel.NOAAStormGenerator.Business;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Lanbevel.NOAAStormGenerator.Presentation.ViewModels
{
    /// <summary>
    /// Handles presentation and navigation logic for the temporal distribution view.
    /// </summary>
    public class TemporalDistributionViewModel : ViewModelBase
    {
        #region Members

        /// <summary>
        /// Owner of the shared NOAAData that Init reads from and Persist writes to, and of the view
        /// stack and the busy indicator.
        /// </summary>
        private MainViewModel _parent;
        private string _region;
        private string _reg;
        /// <summary>
        /// Volume number, used only from 1 to 11; outside that range PopuplateDistributionArea
        /// returns early and leaves the area list as it was.
        /// </summary>
        private int _volume;
        private int _distributionArea;
        private bool _selectAllQuartiles;
        private bool _selectAllPercentOfOccurrence;
        private ObservableCollection<int> _distributionAreas;
        private bool _distributionAreaIsEnabled;
        /// <summary>
        /// Check boxes built in Init, one per LookupData entry; each box's Content string is the
        /// key saved into NOAAData and shown in the summary.
        /// </summary>
        private ObservableCollection<CheckBox> _quartiles;
        private ObservableCollection<CheckBox> _percentOfOccurrence;
        private string _eventSummary;

        #endregion

        #region Properties & Commands

        public string Region
        {
            get => _region;
            set
            {
                _region = value;
                RaisePropertyChanged(() => Region);
                UpdateEventSummary();
            }
        }

        public string Reg
        {
            get => _reg;
            set
            {
                _reg = value;
                RaisePropertyChanged(() => Reg);
                UpdateEventSummary();
            }
        }

        public int Volume
        {
            get => _volume;
            set
            {
                _volume = value;
                RaisePropertyChanged(() => Volume);
                PopuplateDistributionArea();
                // Keeps the chosen area if the rebuilt list still holds it, else takes the first
                // entry, or 0 if the list is empty. For example, area 5 under a new volume that
                // allows two areas becomes 1. Going through the property raises change and
                // rebuilds the summary once more.
                DistributionArea = _distributionAreas.Contains(_distributionArea) ? _distributionArea : _distributionAreas.FirstOrDefault();
                UpdateEventSummary();
            }
        }

        public int DistributionArea
        {
            get => _distributionArea;
            set
            {
                _distributionArea = value;
                RaisePropertyChanged(() => DistributionArea);
                UpdateEventSummary();
            }
        }

        public bool SelectAllQuartiles
        {
            get => _selectAllQuartiles;
            set
            {
                _selectAllQuartiles = value;
                RaisePropertyChanged(() => SelectAllQuartiles);
                UpdateEventSummary();
            }
        }

        public bool SelectAllPercentOfOccurrence
        {
            get => _selectAllPercentOfOccurrence;
            set
            {
                _selectAllPercentOfOccurrence = value;
                RaisePropertyChanged(() => SelectAllPercentOfOccurrence);
                UpdateEventSummary();
            }
        }


        public ObservableCollection<int> DistributionAreas
        {
            get => _distributionAreas;
            set
            {
                _distributionAreas = value;
                RaisePropertyChanged(() => DistributionAreas);
            }
        }

        public bool DistributionAreaIsEnabled
        {
            get => _distributionAreaIsEnabled;
            set
            {
                _distributionAreaIsEnabled = value;
                RaisePropertyChanged(() => DistributionAreaIsEnabled);
            }
        }

        public ObservableCollection<CheckBox> Quartiles
        {
            get => _quartiles;
            set
            {
                _quartiles = value;
                RaisePropertyChanged(() => Quartiles);
            }
        }

        public ObservableCollection<CheckBox> PercentOfOccurrence
        {
            get => _percentOfOccurrence;
            set
            {
                _percentOfOccurrence = value;
                RaisePropertyChanged(() => PercentOfOccurrence);
            }
        }

        public string EventSummary
        {
            get => _eventSummary;
            set
            {
                _eventSummary = value;
                RaisePropertyChanged(() => EventSummary);
            }
        }


        public ICommand CommandCancel { get; }
        public ICommand CommandContinue { get; }
        public ICommand CommandVisitUrl { get; }

        public ICommand CommandSelectAllQuartiles { get; }
        public ICommand CommandSelectAllPercentOfOccurrence { get; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the TemporalDistributionViewModel class.
        /// </summary>
        /// <param name="parent">Reference to the main view model.</param>
        public TemporalDistributionViewModel(MainViewModel parent)
        {
            // Set parent
            _parent = parent;

            // Initialize commands
            CommandCancel = new RelayCommand(CancelCommand);
            CommandContinue = new RelayCommand(ContinueCommand);
            CommandVisitUrl = new RelayCommand(VisitUrlCommand);

            // Both select-all commands read the SelectAllQuartiles or SelectAllPercentOfOccurrence
            // value as it stands when the command runs.
            CommandSelectAllQuartiles = new RelayCommand(SelectAllQuartilesCommand);
            CommandSelectAllPercentOfOccurrence = new RelayCommand(SelectAllPercentOfOccurrenceCommand);

            // Initialize variables
            Init();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Initialize view model using data from persistance.
        /// </summary>
        private void Init()
        {
            // Restore region
            _region = _parent.NOAAData.TemporalDistribution._region;

            // Restore reg
            _reg = _parent.NOAAData.TemporalDistribution._reg;

            // Restore volume
            _volume = _parent.NOAAData.TemporalDistribution._volume;

            // Restore distribution area
            _distributionArea = _parent.NOAAData.TemporalDistribution._distributionArea;

            // Distribution areas
            _distributionAreas = new ObservableCollection<int>();

            // Quartiles
            _quartiles = new ObservableCollection<CheckBox>();

            // Populate quartiles
            foreach (KeyValuePair<string, KeyValuePair<int, int>> quartile in LookupData._quartiles)
            {
                // A box starts checked when its label is already in the persisted list, so
                // returning to this view restores earlier choices.
                CheckBox checkBox = new CheckBox()
                {
                    Content = quartile.Key,
                    IsChecked = _parent.NOAAData.Quartiles.Exists(x => x == quartile.Key)
                };

                // Checking or unchecking a box, by the user or by a select-all command, rebuilds
                // the summary.
                checkBox.Checked += new RoutedEventHandler((object sender, RoutedEventArgs args) =>
                {
                    UpdateEventSummary();
                });

                checkBox.Unchecked += new RoutedEventHandler((object sender, RoutedEventArgs args) =>
                {
                    UpdateEventSummary();
                });

                _quartiles.Add(checkBox);
            }

            // Percent of occurrence
            _percentOfOccurrence = new ObservableCollection<CheckBox>();

            // Populate percent of occurrence
            foreach (KeyValuePair<string, KeyValuePair<int, int>> percentOfOccurrence in LookupData._percentOfOccurrence)
            {
                // Same pattern as the quartile boxes, matched against the persisted
                // percent-of-occurrence list.
                CheckBox checkBox = new CheckBox()
                {
                    Content = percentOfOccurrence.Key,
                    IsChecked = _parent.NOAAData.PercentOfOccurrence.Exists(x => x == percentOfOccurrence.Key)
                };

                checkBox.Checked += new RoutedEventHandler((object sender, RoutedEventArgs args) =>
                {
                    UpdateEventSummary();
                });

                checkBox.Unchecked += new RoutedEventHandler((object sender, RoutedEventArgs args) =>
                {
                    UpdateEventSummary();
                });

                _percentOfOccurrence.Add(checkBox);
            }

            // Select-all flags start true only when every box is checked; an empty collection also
            // gives true, since All holds over no items.
            _selectAllQuartiles = _quartiles.All(x => x.IsChecked == true);
            _selectAllPercentOfOccurrence = _percentOfOccurrence.All(x => x.IsChecked == true);

            // Fields above were set directly, bypassing the setters, so the area list and summary
            // are built here once, after both box collections exist, because Summary reads them.
            PopuplateDistributionArea();
            UpdateEventSummary();
        }

        /// <summary>
        /// Persist view model information for later use.
        /// </summary>
        private void Persist()
        {
            // Region
            _parent.NOAAData.TemporalDistribution._region = _region;

            // Reg
            _parent.NOAAData.TemporalDistribution._reg = _reg;

            // Volume
            _parent.NOAAData.TemporalDistribution._volume = _volume;

            // Distribution Area
            _parent.NOAAData.TemporalDistribution._distributionArea = _distributionArea;

            // Quartiles
            _parent.NOAAData.Quartiles.Clear();
            // Both lists are emptied before refilling, so they hold just the boxes checked now,
            // with no duplicates from earlier visits.
            _parent.NOAAData.PercentOfOccurrence.Clear();

            for (int i = 0; i < _quartiles.Count; i++)
            {
                if (_quartiles[i].IsChecked == true)
                {
                    // Stores the box label, the same string Init later matches with Exists.
                    _parent.NOAAData.Quartiles.Add(_quartiles[i].Content.ToString());
                }
            }

            // Percent of Occurrence
            for (int i = 0; i < _percentOfOccurrence.Count; i++)
            {
                if (_percentOfOccurrence[i].IsChecked == true)
                {
                    _parent.NOAAData.PercentOfOccurrence.Add(_percentOfOccurrence[i].Content.ToString());
                }
            }
        }

        /// <summary>
        /// Populate distribution area based on volume.
        /// </summary>
        private void PopuplateDistributionArea()
        {
            // Validate volume
            if (_volume < 1 || _volume > 11)
                return;

            // Clear
            _distributionAreas.Clear();

            // Populate distribution area
            int[] arr = new int[] { 2, 1, 1, 1, 1, 14, 2, 4, 2, 2, 3 };

            // The volume minus one indexes the table, and that entry is how many areas to offer,
            // numbered from 1. Volume 6 reads arr[5] = 14, giving areas 1 to 14; volume 2 reads 1,
            // giving only area 1.
            for (int i = 1; i <= arr[_volume - 1]; i++)
            {
                _distributionAreas.Add(i);
            }

            // Is enabled
            DistributionAreaIsEnabled = _distributionAreas.Count > 0;
        }

        #endregion

        #region Command Methods

        private void CancelCommand()
        {
            // Leaves without calling Persist, so edits made here are not written back.
            _parent.PopView();
        }

        /// <summary>
        /// Async void so the relay command can await the downloads; exceptions are caught inside,
        /// since none could reach a caller.
        /// </summary>
        private async void ContinueCommand()
        {
            // Validate selection
            if (_quartiles.All(x => x.IsChecked == false))
            {
                // IsChecked is nullable, so == false counts only boxes explicitly unchecked; the
                // same message is shown whichever group is empty.
                MessageBox.Show("Please select at least 1 quartile and percent of occurrence to continue.", "", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            if (_percentOfOccurrence.All(x => x.IsChecked == false))
            {
                MessageBox.Show("Please select at least 1 quartile and percent of occurrence to continue.", "", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            // Busy flag is set before the try so the finally block clears it after success or
            // error alike.
            _parent.IsBusy = true;
            _parent.BusyText = "Downloading Temporal Distribution...";

            try
            {
                // One fetcher serves every duration; each request uses Reg, Volume,
                // DistributionArea and the inner value of the duration entry.
                RfDataFetcher reader = new RfDataFetcher();

                // Old tables are cleared so _data ends with one entry per duration, in LookupData
                // order.
                _parent.NOAAData.TemporalDistribution._data.Clear();

                // Iterate on duration
                foreach (KeyValuePair<string, KeyValuePair<int, int>> d in LookupData._duration)
                {
                    // Fetch data
                    string html = await reader.FetchTemporalDistribution(Reg, Volume, DistributionArea, d.Value.Value);

                    // Create parser
                    Parser parser = new Parser();

                    // Parse data
                    List<List<List<double>>> tables = parser.ParseTemporalDistribution(html);

                    // When the standard parser finds no tables, the same HTML is tried with the
                    // semi-arid parser; if that also finds none, an empty entry is still stored.
                    // Each table is then turned from nested lists into jagged arrays.
                    if (tables.Count == 0)
                        tables = parser.ParseSemiAridTemporalDistribution(html);
                        
                    // Store data
                    _parent.NOAAData.TemporalDistribution._data.Add(tables.Select(x => x.Select(x2 => x2.ToArray()).ToArray()).ToArray());
                }

                // Persist
                Persist();

                // Go to profile summary view
                _parent.PushView(new Views.ProfileSummaryView(), new ProfileSummaryViewModel(_parent));
            }
            catch (Exception exception)
            {
                // Display exception
                MessageBox.Show(exception.Message);
            }
            finally
            {
                // Runs after success and after exceptions; a failure skips Persist and navigation,
                // so the user stays on this view.
                _parent.IsBusy = false;
            }
        }

        private void VisitUrlCommand()
        {
            // Opens the NOAA temporal distribution page through the operating system's default
            // handler.
            Process.Start("https://hdsc.nws.noaa.gov/hdsc/pfds/pfds_temporal.html");
        }

        private void SelectAllQuartilesCommand()
        {
            foreach (CheckBox checkBox in _quartiles)
            {
                // Each box takes the current flag value; boxes whose state actually changes raise
                // Checked or Unchecked and so rebuild the summary.
                checkBox.IsChecked = SelectAllQuartiles;
            }
        }

        private void SelectAllPercentOfOccurrenceCommand()
        {
            foreach (CheckBox checkBox in _percentOfOccurrence)
            {
                // Same as the quartile command, applied to the percent-of-occurrence boxes.
                checkBox.IsChecked = SelectAllPercentOfOccurrence;
            }
        }

        #endregion

        #region Event Data Methods

        /// <summary>
        /// Called from each setter that feeds the summary and from the box events; assigning
        /// through EventSummary raises change for the bound text.
        /// </summary>
        private void UpdateEventSummary()
        {
            // Update event summary
            EventSummary = Summary();
        }

        /// <summary>
        /// Builds blocks of heading, value and blank line, in the order region, distribution area,
        /// quartiles, percent of occurrence; Reg and Volume do not appear.
        /// </summary>
        private string Summary()
        {
            string text = string.Empty;

            // Location text
            text += string.Format("Region\n{0}\n\n", _region);

            // Distribution area
            text += string.Format("Distribution area\n{0}\n\n", _distributionArea);

            // Quartiles
            string quartiles = string.Empty;

            for (int i = 0; i < _quartiles.Count; i++)
            {
                if (_quartiles[i].IsChecked == true)
                {
                    // A separator is added only once a label is present, so two checked boxes give
                    // their labels joined by a comma and space, and none gives an empty line.
                    if (!string.IsNullOrEmpty(quartiles))
                    {
                        quartiles += ", ";
                    }

                    quartiles += _quartiles[i].Content.ToString();
                }
            }

            text += string.Format("Quartiles\n{0}\n\n", quartiles);

            // Percent of occurrence
            string percentOfOccurrence = string.Empty;

            // Same joining as the quartiles, over the percent-of-occurrence boxes.
            for (int i = 0; i < _percentOfOccurrence.Count; i++)
            {
                if (_percentOfOccurrence[i].IsChecked == true)
                {
                    if (!string.IsNullOrEmpty(percentOfOccurrence))
                    {
                        percentOfOccurrence += ", ";
                    }

                    percentOfOccurrence += _percentOfOccurrence[i].Content.ToString();
                }
            }

            text += string.Format("Percent of occurrence\n{0}\n\n", percentOfOccurrence);

            // Results
            return text;
        }

        #endregion
    }
}
