/*
 * Lets the user pick an ATLAS14 temporal distribution (region, volume, distribution area, pattern
 * duration, quartiles and percent of occurrence) and then downloads it. The constructor takes the
 * parent's temporal distribution. Init copies its fields and the parent's selected quartile and
 * percent lists into local state, building one CheckBox per LookupData entry. Most setters and
 * every checkbox change rebuild EventSummary. Continue checks the selection, fetches and parses
 * the data, stores it on the distribution, calls Persist to write the local state back, then
 * pushes the profile summary. Cancel pops the view and writes nothing back.
 */
using Lanbevel.NOAAStormGenerator.Business;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lanbevel.NOAAStormGenerator.Presentation.ViewModels.Interfaces;
using Lanbevel.NOAAStormGenerator.Presentation.Views;

namespace Lanbevel.NOAAStormGenerator.Presentation.ViewModels
{
    public class ATLAS14TemporalDistributionViewModel : ViewModelBase
    {
        public ATLAS14TemporalDistributionViewModel(MainViewModel parent)
        {
            _parent = parent;

            // The cast keeps the same object the parent holds, so what Persist writes lands in the
            // parent's NOAAData.
            if (_parent.NOAAData.TemporalDistribution is ATLAS14TemporalDistribution)
            {
                _temporalDistribution = _parent.NOAAData.TemporalDistribution as ATLAS14TemporalDistribution;
            }

            CommandCancel = new RelayCommand(CancelCommand);
            CommandContinue = new RelayCommand(ContinueCommand);
            CommandVisitUrl = new RelayCommand(VisitUrlCommand);
            CommandSelectAllQuartiles = new RelayCommand(SelectAllQuartilesCommand);
            CommandSelectAllPercentOfOccurrence = new RelayCommand(SelectAllPercentOfOccurrenceCommand);

            // Init runs last because it reads _parent and _temporalDistribution, both set above.
            Init();
        }

        //
        // MARK: - Properties
        //
        public string Region
        {
            get { return _region; }
            set
            {
                _region = value;
                RaisePropertyChanged("Region");
                UpdateEventSummary();
            }
        }

        public string Reg
        {
            get { return _reg; }
            set
            {
                _reg = value;
                RaisePropertyChanged("Reg");
                UpdateEventSummary();
            }
        }

        /// <summary>
        /// Changing Volume refills DistributionAreas and keeps DistributionArea within that list.
        /// </summary>
        public int Volume
        {
            get { return _volume; }
            set
            {
                _volume = value;
                // The list is refilled first so the next line can check the old area against it.
                // With area 5 selected, volume 6 gives areas 1 to 14 and 5 stays; volume 2 gives
                // only area 1, so the area becomes 1. An empty list yields 0.
                PopuplateDistributionArea();
                DistributionArea = _distributionAreas.Contains(_distributionArea) ? _distributionArea : _distributionAreas.FirstOrDefault();
                RaisePropertyChanged("Volume");
                UpdateEventSummary();
            }
        }

        public int DistributionArea
        {
            get { return _distributionArea; }
            set
            {
                _distributionArea = value;
                RaisePropertyChanged("DistributionArea");
                UpdateEventSummary();
            }
        }

        public bool SelectAllQuartiles
        {
            get { return _selectAllQuartiles; }
            set
            {
                _selectAllQuartiles = value;
                RaisePropertyChanged("SelectAllQuartiles");
                UpdateEventSummary();
            }
        }

        public bool SelectAllPercentOfOccurrence
        {
            get { return _selectAllPercentOfOccurrence; }
            set
            {
                _selectAllPercentOfOccurrence = value;
                RaisePropertyChanged("SelectAllPercentOfOccurrence");
                UpdateEventSummary();
            }
        }

        public string PatternDuration
        {
            get { return _patternDuration; }
            set
            {
                _patternDuration = value;
                RaisePropertyChanged("PatternDuration");
                UpdateEventSummary();
            }
        }

        public ObservableCollection<int> DistributionAreas
        {
            get { return _distributionAreas; }
            set
            {
                _distributionAreas = value;
                RaisePropertyChanged("DistributionAreas");
            }
        }

        public bool DistributionAreaIsEnabled
        {
            get { return _distributionAreaIsEnabled; }
            set
            {
                _distributionAreaIsEnabled = value;
                RaisePropertyChanged("DistributionAreaIsEnabled");
            }
        }

        public ObservableCollection<CheckBox> Quartiles
        {
            get { return _quartiles; }
            set
            {
                _quartiles = value;
                RaisePropertyChanged("Quartiles");
            }
        }

        public ObservableCollection<CheckBox> PercentOfOccurrence
        {
            get { return _percentOfOccurrence; }
            set
            {
                _percentOfOccurrence = value;
                RaisePropertyChanged("PercentOfOccurrence");
            }
        }

        public ObservableCollection<string> PatternDurations
        {
            get { return _patternDurations; }
            set
            {
                _patternDurations = value;
                RaisePropertyChanged("PatternDurations");
            }
        }

        public string EventSummary
        {
            get { return _eventSummary; }
            set
            {
                _eventSummary = value;
                RaisePropertyChanged("EventSummary");
            }
        }

        public ICommand CommandCancel { get; }
        public ICommand CommandContinue { get; }
        public ICommand CommandVisitUrl { get; }
        public ICommand CommandSelectAllQuartiles { get; }
        public ICommand CommandSelectAllPercentOfOccurrence { get; }

        //
        // MARK: - Methods
        //
        private void Init()
        {
            //
            // User interface
            //
            _region = _temporalDistribution._region;
            // Backing fields are set directly, so no change events or summary rebuilds fire while
            // the collections below do not exist yet.
            _reg = _temporalDistribution._reg;
            _volume = _temporalDistribution._volume;
            _distributionArea = _temporalDistribution._distributionArea;

            // Created empty here; PopuplateDistributionArea fills it near the end of Init and
            // clears it on each later volume change.
            _distributionAreas = new ObservableCollection<int>();

            //
            // Quartiles
            //
            _quartiles = new ObservableCollection<CheckBox>();

            foreach (var quartile in LookupData._quartiles)
            {
                var checkBox = new CheckBox()
                {
                    Content = quartile.Key
                };
                // IsChecked is set before the handlers are attached, so the starting state fires
                // no UpdateEventSummary. Summary reads both checkbox lists, and
                // _percentOfOccurrence does not exist yet during this loop.
                checkBox.IsChecked = _parent.NOAAData.Quartiles.Exists(x => x == quartile.Key);
                checkBox.Checked += (sender, args) =>
                {
                    UpdateEventSummary();
                };
                checkBox.Unchecked += (sender, args) =>
                {
                    UpdateEventSummary();
                };
                _quartiles.Add(checkBox);
            }

            //
            // Percent of Occurrence
            //
            _percentOfOccurrence = new ObservableCollection<CheckBox>();

            foreach (var el2 in LookupData._percentOfOccurrence)
            {
                var checkBox = new CheckBox()
                {
                    Content = el2.Key
                };
                // As with quartiles, a box starts checked only if its key is already in the
                // parent's list.
                checkBox.IsChecked = _parent.NOAAData.PercentOfOccurrence.Exists(x => x == el2.Key);
                checkBox.Checked += (sender, args) =>
                {
                    UpdateEventSummary();
                };
                checkBox.Unchecked += (sender, args) =>
                {
                    UpdateEventSummary();
                };
                _percentOfOccurrence.Add(checkBox);
            }

            // A select-all flag starts true only when every box is checked; with no lookup
            // entries, All returns true.
            _selectAllQuartiles = _quartiles.All(x => x.IsChecked == true);
            _selectAllPercentOfOccurrence = _percentOfOccurrence.All(x => x.IsChecked == true);

            _patternDuration = _temporalDistribution._patternDuration;
            _patternDurations = new ObservableCollection<string>();

            // The area list needs _volume, and the durations need _patternDuration to pick a
            // default. The summary needs both checkbox lists, so it comes last.
            PopuplateDistributionArea();
            PopuplatePatternDurations();
            UpdateEventSummary();
        }

        /// <summary>
        /// Writes the local selections back to the shared distribution and the parent's lists.
        /// ContinueCommand calls it only after the download and parse succeed, so Cancel or a
        /// failed download leaves them as they were.
        /// </summary>
        private void Persist()
        {
            _temporalDistribution._region = _region;
            _temporalDistribution._reg = _reg;
            _temporalDistribution._patternDuration = _patternDuration;
            _temporalDistribution._volume = _volume;
            _temporalDistribution._distributionArea = _distributionArea;

            // Both lists are rebuilt from scratch in checkbox order, so unchecked keys drop out.
            _parent.NOAAData.Quartiles.Clear();
            _parent.NOAAData.PercentOfOccurrence.Clear();

            for (int i = 0; i < _quartiles.Count; i++)
                if (_quartiles[i].IsChecked == true)
                    _parent.NOAAData.Quartiles.Add(_quartiles[i].Content.ToString());

            for (int i = 0; i < _percentOfOccurrence.Count; i++)
                if (_percentOfOccurrence[i].IsChecked == true)
                    _parent.NOAAData.PercentOfOccurrence.Add(_percentOfOccurrence[i].Content.ToString());
        }

        private void PopuplateDistributionArea()
        {
            // Only volumes 1 to 11 index the table below; other values return early, leaving the
            // list and the enabled flag as they were.
            if (_volume < 1 || _volume > 11)
                return;

            _distributionAreas.Clear();

            // Entry volume-1 gives the number of areas: volume 6 reads temp[5] = 14 and lists
            // areas 1 to 14, and volume 8 reads temp[7] = 4 and lists 1 to 4.
            int[] temp = new int[] { 2, 1, 1, 1, 1, 14, 2, 4, 2, 2, 3 };

            for (int i = 1; i <= temp[_volume - 1]; i++)
                _distributionAreas.Add(i);

            // Every table entry is at least 1, so after a refill this is true.
            DistributionAreaIsEnabled = _distributionAreas.Count > 0;
        }

        private void PopuplatePatternDurations()
        {
            // Adds without clearing; Init is the only caller, so the list is filled once.
            foreach (var item in LookupData._patternDurations)
            {
                _patternDurations.Add(item.Key);
            }

            // A distribution with no stored duration defaults to the first lookup key, or to null
            // when the lookup is empty.
            if (string.IsNullOrEmpty(_patternDuration))
            {
                _patternDuration = _patternDurations.FirstOrDefault();
            }
        }

        private void CancelCommand()
        {
            // Pops without calling Persist, so the distribution and the parent's lists keep their
            // earlier values.
            _parent.PopView();
        }

        private async void ContinueCommand()
        {
            // Both groups need at least one checked box. The check runs before IsBusy is set, so
            // this early return leaves the busy state alone.
            if (_quartiles.All(x => x.IsChecked == false) || _percentOfOccurrence.All(x => x.IsChecked == false))
            {
                MessageBox.Show("Please select at least 1 quartile and percent of occurrence to continue.", "",
                    MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            _parent.IsBusy = true;
            _parent.BusyText = "Downloading Temporal Distribution...";

            try
            {
                var fetcher = new RfDataFetcher();
                // The dictionary index throws if _patternDuration is not a key, and the catch
                // below shows that message like any other failure.
                var temp = LookupData._patternDurations[_patternDuration];
                var resultStr = await fetcher.FetchTemporalDistribution(_reg, _volume, _distributionArea, temp.Value);

                var parser = new Parser();
                var parsedResult = parser.ParseTemporalDistribution(resultStr);

                // If the standard parser finds nothing, the same response text is retried with the
                // semi-arid parser.
                if (parsedResult.Count == 0)
                {
                    parsedResult = parser.ParseSemiAridTemporalDistribution(resultStr);
                }

                // The nested parse result is copied into arrays at every level before it is
                // stored.
                _temporalDistribution._data = parsedResult.Select(x => x.Select(x2 => x2.ToArray()).ToArray()).ToArray();

                Persist();

                // Pushed after Persist so the summary view model is built from the updated
                // NOAAData.
                _parent.PushView(new ProfileSummaryView(), new ProfileSummaryViewModel(_parent));
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return;
            }
            finally
            {
                // Runs on success, on failure and after the catch's return, so the busy flag is
                // cleared; BusyText keeps the value set above.
                _parent.IsBusy = false;
            }
        }

        private void VisitUrlCommand()
        {
            Process.Start("https://hdsc.nws.noaa.gov/hdsc/pfds/pfds_temporal.html");
        }

        private void SelectAllQuartilesCommand()
        {
            // Copies the current select-all value to each box. Every box whose state changes fires
            // its Checked or Unchecked handler, so the summary is rebuilt once per changed box.
            foreach (var el in _quartiles)
            {
                el.IsChecked = SelectAllQuartiles;
            }
        }

        private void SelectAllPercentOfOccurrenceCommand()
        {
            foreach (var el in _percentOfOccurrence)
            {
                el.IsChecked = SelectAllPercentOfOccurrence;
            }
        }

        private void UpdateEventSummary()
        {
            EventSummary = Summary();
        }

        private string Summary()
        {
            // Only the region, the distribution area and the checked labels go into the text; Reg,
            // Volume and the pattern duration are not shown, even though their setters rebuild it.
            // With quartile boxes A and B checked, that section reads Quartiles, a newline, then
            // "A, B" and a blank line.
            StringBuilder sb = new StringBuilder($"Region\n{_region}\n\n");

            sb.Append($"Distribution area\n{_distributionArea}\n\n");

            StringBuilder checks = new StringBuilder();

            for (int i = 0; i < _quartiles.Count; i++)
            {
                if (_quartiles[i].IsChecked == true)
                {
                    // The separator goes before every label but the first, so no trailing comma
                    // remains.
                    if (checks.Length > 0)
                        checks.Append(", ");
                    checks.Append(_quartiles[i].Content.ToString());
                }
            }

            sb.Append($"Quartiles\n{checks.ToString()}\n\n");
            // The same builder is reused for the second list, so it must be emptied first.
            checks.Clear();

            for (int i = 0; i < _percentOfOccurrence.Count; i++)
            {
                if (_percentOfOccurrence[i].IsChecked == true)
                {
                    if (checks.Length > 0)
                        checks.Append(", ");
                    checks.Append(_percentOfOccurrence[i].Content.ToString());
                }
            }

            sb.Append($"Percent of occurrence\n{checks.ToString()}\n\n");

            return sb.ToString();
        }

        //
        // MARK: - Members
        //
        private MainViewModel _parent;
        /// <summary>
        /// Same object as the parent's temporal distribution, so the writes in Persist and
        /// ContinueCommand change the parent's data; null if that distribution is not ATLAS14.
        /// </summary>
        private ATLAS14TemporalDistribution _temporalDistribution;

        //
        // User interface
        //
        private string _region;
        /// <summary>
        /// _reg is passed to the fetcher, while _region is what the summary shows.
        /// </summary>
        private string _reg;
        private int _volume;
        private int _distributionArea;
        private bool _selectAllQuartiles;
        private bool _selectAllPercentOfOccurrence;
        private string _patternDuration;
        private ObservableCollection<int> _distributionAreas;
        private bool _distributionAreaIsEnabled;
        /// <summary>
        /// WPF CheckBox controls built in the view model; their Content holds the lookup key, read
        /// back with ToString in Persist and Summary.
        /// </summary>
        private ObservableCollection<CheckBox> _quartiles;
        private ObservableCollection<CheckBox> _percentOfOccurrence;
        private ObservableCollection<string> _patternDurations;
        private string _eventSummary;
    }
}
