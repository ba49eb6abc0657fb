/*
 * Edits the settings for an alternating-block temporal distribution: time series interval, time to
 * peak, ticked ARI or AEP values and durations, and a multiplying factor. All of them are read at
 * construction from the parent's shared storm data and the distribution object it holds.
 * Selections live in WPF CheckBox controls whose Checked and Unchecked handlers, like several
 * property setters, rebuild a text summary. Continue and Import both validate, write the values
 * back into the shared data and run an exporter. Continue then saves the shared data as JSON
 * inside a new zip file, while Import closes the parent with code 1; Cancel pops the view and
 * writes nothing.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Lanbevel.NOAAStormGenerator.Business;
using Lanbevel.NOAAStormGenerator.Presentation.Views;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Lanbevel.NOAAStormGenerator.Presentation.ViewModels
{
    public class AlternatingBlockTemporalDistributionViewModel : ViewModelBase
    {
        private MainViewModel _parent;

        /// <summary>
        /// Set only when the parent's distribution is an AlternatingBlockTemporalDistribution; Init
        /// reads its fields and Persist writes into that same shared object.
        /// </summary>
        private AlternatingBlockTemporalDistribution _temporalDistribution;

        private int _timeSeriesInterval;

        /// <summary>
        /// Held as display text with a trailing percent sign, such as "50%", so it matches the
        /// entries in _timeToPeakOC; Persist strips the sign before parsing.
        /// </summary>
        private string _timeToPeak;

        private ObservableCollection<string> _timeToPeakOC;

        private string _eventSummary;

        private string _name;

        private string _ariOrAepText;

        private double _mFactor;

        private bool _selectAllARI;

        private bool _selectAllDuration;

        /// <summary>
        /// Holds ARI keys or AEP keys depending on the rainfall series type chosen in Init;
        /// ARIorAEPtext labels which one it is.
        /// </summary>
        private ObservableCollection<CheckBox> _ARI;

        private ObservableCollection<CheckBox> _duration;

        public int TimeSeriesInterval
        {
            get
            {
                return _timeSeriesInterval;
            }
            set
            {
                _timeSeriesInterval = value;
                RaisePropertyChanged(nameof(TimeSeriesInterval));
                // Rebuilding the summary here keeps EventSummary in step with the edited value;
                // setters without this call, such as Name, leave the summary as it is.
                UpdateEventSummary();
            }
        }

        public string TimeToPeak
        {
            get
            {
                return _timeToPeak;
            }
            set
            {
                _timeToPeak = value;
                RaisePropertyChanged(nameof(TimeToPeak));
                UpdateEventSummary();
            }
        }

        public ObservableCollection<string> TimeToPeakOC
        {
            get
            {
                return _timeToPeakOC;
            }
            set
            {
                _timeToPeakOC = value;
                RaisePropertyChanged(nameof(TimeToPeakOC));
            }
        }

        public string EventSummary
        {
            get
            {
                return _eventSummary;
            }
            set
            {
                _eventSummary = value;
                RaisePropertyChanged(nameof(EventSummary));
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
                RaisePropertyChanged(nameof(Name));
            }
        }

        public string ARIorAEPtext
        {
            get
            {
                return _ariOrAepText;
            }
            set
            {
                _ariOrAepText = value;
                RaisePropertyChanged(nameof(ARIorAEPtext));
            }
        }

        public double MFactor
        {
            get
            {
                return _mFactor;
            }
            set
            {
                _mFactor = value;
                RaisePropertyChanged(nameof(MFactor));
                UpdateEventSummary();
            }
        }

        public bool SelectAllARI
        {
            get
            {
                return _selectAllARI;
            }
            set
            {
                _selectAllARI = value;
                RaisePropertyChanged(nameof(SelectAllARI));
                // Setting this flag only changes the flag and the summary; the checkboxes change
                // only when CommandSelectAllARI runs.
                UpdateEventSummary();
            }
        }

        public bool SelectAllDuration
        {
            get
            {
                return _selectAllDuration;
            }
            set
            {
                _selectAllDuration = value;
                RaisePropertyChanged(nameof(SelectAllDuration));
                UpdateEventSummary();
            }
        }

        public ObservableCollection<CheckBox> ARI
        {
            get
            {
                return _ARI;
            }
            set
            {
                _ARI = value;
                RaisePropertyChanged(nameof(ARI));
            }
        }

        public ObservableCollection<CheckBox> Duration
        {
            get
            {
                return _duration;
            }
            set
            {
                _duration = value;
                RaisePropertyChanged(nameof(Duration));
            }
        }

        public ICommand CommandCancel { get; private set; }

        public ICommand CommandContinue { get; private set; }

        public ICommand CommandImport { get; private set; }

        public ICommand CommandSelectAllARI { get; private set; }

        public ICommand CommandSelectAllDuration { get; private set; }

        public AlternatingBlockTemporalDistributionViewModel(MainViewModel parent)
        {
            // Init reads _parent.NOAAData and _temporalDistribution, so the parent and its data
            // must be set before the constructor ends.
            _parent = parent;

            // Load data into view model
            if (_parent.NOAAData.TemporalDistribution is AlternatingBlockTemporalDistribution)
            {
                _temporalDistribution = _parent.NOAAData.TemporalDistribution as AlternatingBlockTemporalDistribution;
            }

            // Create commands
            CommandCancel = new RelayCommand(CancelCommand);
            CommandContinue = new RelayCommand(ContinueCommand);
            CommandImport = new RelayCommand(ImportCommand);
            CommandSelectAllARI = new RelayCommand(SelectAllARICommand);
            CommandSelectAllDuration = new RelayCommand(SelectAllDurationCommand);

            // Initialize
            Init();
        }

        private void Init()
        {
            // Backing fields are set directly, so no change notification or summary rebuild fires
            // for each field; one rebuild runs at the end of Init.
            _timeSeriesInterval = _temporalDistribution._timeSeriesInterval;
            // A stored value of 50 becomes "50%".
            _timeToPeak = $"{_temporalDistribution._timeToPeak}%";
            _timeToPeakOC = new ObservableCollection<string>();
            PopuplateTimeToPeak();

            // Goes through the property, so the view is notified; Continue uses this value as the
            // zip file name.
            Name = _parent.GetNOAAFilename(_parent.CurrentProject);

            _duration = new ObservableCollection<CheckBox>();
            // One checkbox per key of LookupData._durations, in that order; this order also sets
            // the order of the stored list and of the summary.
            foreach (var element in LookupData._durations)
            {
                _duration.Add(new CheckBox { Content = element.Key });
            }
            for (int i = 0; i < _duration.Count; i++)
            {
                // A box starts ticked when the parent's Duration list holds a string equal to its
                // content; the comparison is exact and case-sensitive.
                _duration[i].IsChecked = _parent.NOAAData.Duration.Exists(x => x == _duration[i].Content.ToString());
                // Both the Checked and the Unchecked handlers rebuild the summary, so ticking by
                // hand or through select-all updates it.
                _duration[i].Checked += delegate(object sender, RoutedEventArgs args)
                {
                    UpdateEventSummary();
                };
                _duration[i].Unchecked += delegate (object sender, RoutedEventArgs args)
                {
                    UpdateEventSummary();
                };
            }

            _ARI = new ObservableCollection<CheckBox>();
            // A partial-duration series offers ARI keys labelled in years; any other series type
            // offers AEP keys instead.
            if (_parent.NOAAData.RainfallData._timeSeriesType == TSType.PartialDuration)
            {
                foreach (var element in LookupData._ARI)
                {
                    _ARI.Add(new CheckBox { Content = element.Key });
                }
                ARIorAEPtext = "ARI (years)";
            }
            else
            {
                foreach (var element in LookupData._AEP)
                {
                    _ARI.Add(new CheckBox { Content = element.Key });
                }
                ARIorAEPtext = "AEP (1/years)";
            }
            
            for (int i = 0; i < _ARI.Count; i++)
            {
                _ARI[i].IsChecked = _parent.NOAAData.ARI.Exists(x => x == _ARI[i].Content.ToString());
                _ARI[i].Checked += delegate (object sender, RoutedEventArgs args)
                {
                    UpdateEventSummary();
                };
                _ARI[i].Unchecked += delegate (object sender, RoutedEventArgs args)
                {
                    UpdateEventSummary();
                };
            }

            _mFactor = _parent.NOAAData.MFactor;

            // IsChecked is a nullable bool, so comparing with true counts null as unticked; on an
            // empty collection All returns true, so the flag would start set.
            _selectAllARI = _ARI.All(x => x.IsChecked == true);
            _selectAllDuration = _duration.All(x => x.IsChecked == true);

            // Update Event Summary filed
            UpdateEventSummary();

        }

        private void Persist()
        {
            // Persist changes 
            _temporalDistribution._timeSeriesInterval = _timeSeriesInterval;
            // Remove cuts from the last "%" onward, so "25%" becomes "25" and parses to 25.0; text
            // without "%" gives index -1, which Remove rejects with an exception.
            _temporalDistribution._timeToPeak = double.Parse(_timeToPeak.Remove(_timeToPeak.LastIndexOf("%")));

            // Both lists are cleared and refilled from the ticked boxes, so the stored lists hold
            // exactly the current selection, in checkbox order.
            _parent.NOAAData.Duration.Clear();
            _parent.NOAAData.ARI.Clear();
            for (int i = 0; i < _duration.Count; i++)
            {
                if (_duration[i].IsChecked == true)
                {
                    _parent.NOAAData.Duration.Add(_duration[i].Content.ToString());
                }
            }
            for (int i = 0; i < _ARI.Count; i++)
            {
                if (_ARI[i].IsChecked == true)
                {
                    _parent.NOAAData.ARI.Add(_ARI[i].Content.ToString());
                }
            }
            _parent.NOAAData.MFactor = _mFactor;
            // Runs before the export, so the exporter sees the replaced quartile and occurrence
            // lists.
            AddDummyData();

            _parent.IsBusy = true;
            _parent.BusyText = "Generating alterning blocks...";
            // Export receives the whole shared data object after every value above has been
            // written into it.
            new XpxExporter().Export(_parent.NOAAData);
            _parent.IsBusy = false;
        }

        private void PopuplateTimeToPeak()
        {
            // Each lookup value gets a trailing "%", the same form used for _timeToPeak, so the
            // selected text matches an entry by string.
            foreach (var element in LookupData._TimeToPeak)
            {
                _timeToPeakOC.Add($"{element}%");
            }
            if (string.IsNullOrEmpty(_timeToPeak))
            {
                _timeToPeak = _timeToPeakOC.FirstOrDefault();
            }
        }

        private void CancelCommand()
        {
            _parent.PopView();
        }

        /// <summary>
        /// The order is validate, then Persist (which also exports), then the zip, so the shared
        /// data is changed and exported even when the zip is not written.
        /// </summary>
        private void ContinueCommand()
        {
            if(!Validate())
            {
                return;
            }

            Persist();

            // The file is "{Name}.noaa.zip" in the parent's current folder; an existing file is
            // never overwritten, a message is shown instead.
            var zipPath = Path.Combine(_parent.CurrentFolder, $"{_name}.noaa.zip");
            if (!File.Exists(zipPath))
            {
                try
                {
                    // Create mode builds a new archive with a single entry, Project.json, holding
                    // the shared data serialised with Newtonsoft.Json.
                    using (ZipArchive archive = ZipFile.Open(zipPath, ZipArchiveMode.Create))
                    {
                        using (var writer = new StreamWriter(archive.CreateEntry("Project.json").Open()))
                        {
                            var json = JsonConvert.SerializeObject(_parent.NOAAData);
                            writer.Write(json);
                            writer.Close();
                        }
                        // Reached only when the entry was written without throwing; any exception
                        // from opening, writing or resetting shows the "Invalid name" message.
                        _parent.ResetView();
                    }

                }
                catch (Exception)
                {
                    MessageBox.Show("Invalid name             ", "", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
            else
            {
                MessageBox.Show("File already exist         ", "", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        private void ImportCommand()
        {
            // Same validation and Persist as Continue, but no zip is written; the parent closes
            // with code 1.
            if (!Validate())
            {
                return;
            }

            Persist();
            _parent.Close(1);
        }

        private void SelectAllARICommand()
        {
            // Applies the current SelectAllARI value to every box; each change fires Checked or
            // Unchecked and rebuilds the summary.
            foreach (var checkbox in _ARI)
            {
                checkbox.IsChecked = SelectAllARI;
            }
        }

        private void SelectAllDurationCommand()
        {
            foreach (var checkbox in _duration)
            {
                checkbox.IsChecked = SelectAllDuration;
            }
        }

        /// <summary>
        /// Checks run in order and the first failure shows its message and returns false: at least
        /// one ARI or AEP and one duration ticked, then a positive factor, then the interval.
        /// </summary>
        private bool Validate()
        {
            if (_ARI.All(x => x.IsChecked == false) || 
                _duration.All(x => x.IsChecked == false))
            {
                MessageBox.Show("Please select at least 1 ARI/AEP and duration to continue.", 
                    "", 
                    MessageBoxButton.OK, 
                    MessageBoxImage.Information);
                return false;
            }
            // Fails when the factor is zero or negative, or when the view's Multiplier text box is
            // empty; _parent.View is cast to AlternatingBlockTemporalDistributionView to read it.
            if (_mFactor < double.Epsilon ||
            string.IsNullOrEmpty((_parent.View as AlternatingBlockTemporalDistributionView).Multiplier.Text))
            {
                MessageBox.Show("Multiplying factor must be greater than zero.",
                    "",
                    MessageBoxButton.OK,
                    MessageBoxImage.Information);
                return false;
            }
            if (_timeSeriesInterval <= 0)
            {
                MessageBox.Show("Time series interval must be greater than zero.",
                    "",
                    MessageBoxButton.OK,
                    MessageBoxImage.Information);
                return false;
            }
            // The interval must be a positive multiple of 5: 15 passes, 12 fails here, and 0
            // already fails the previous check.
            if (_timeSeriesInterval % 5 != 0)
            {
                MessageBox.Show("Time series interval must be divisible by 5.",
                    "",
                    MessageBoxButton.OK,
                    MessageBoxImage.Information);
                return false;
            }

            return true;
        }

        private void UpdateEventSummary()
        {
            EventSummary = Summary();
        }

        /// <summary>
        /// Builds labelled blocks separated by blank lines; ticked items are joined with ", " in
        /// checkbox order, so ticking "2" and "10" gives "2, 10", and an empty selection leaves an
        /// empty line.
        /// </summary>
        private string Summary()
        {
            StringBuilder text = new StringBuilder($"Latitude\n{_parent.NOAAData.RainfallData._latitude}\n\n");
            text.Append($"Longitude\n{_parent.NOAAData.RainfallData._longitude}\n\n");
            text.Append($"Temporal distribution method\n{_parent.NOAAData.Method}\n\n");
            text.Append($"Time series interval (min)\n{_timeSeriesInterval}\n\n");
            text.Append($"Time to peak\n{_timeToPeak}\n\n");
            var temp = new StringBuilder();
            // One builder is reused for both lists; it is cleared again before the duration list
            // is built.
            temp.Clear();
            for (int i = 0; i < _ARI.Count; i++)
            {
                if(_ARI[i].IsChecked == true)
                {
                    if (temp.Length > 0) temp.Append(", ");
                    temp.Append(_ARI[i].Content.ToString());
                }
            }
            text.Append($"ARI/AEP\n{temp.ToString()}\n\n");

            temp.Clear();
            for (int i = 0; i < _duration.Count; i++)
            {
                if (_duration[i].IsChecked == true)
                {
                    if (temp.Length > 0) temp.Append(", ");
                    temp.Append(_duration[i].Content.ToString());
                }
            }
            text.Append($"Duration\n{temp.ToString()}\n\n");

            text.Append($"Multipying factor\n{_mFactor}\n\n");

            return text.ToString();
        }

        private void AddDummyData()
        {
            // Applies only when the method differs from the first entry of LookupData._method;
            // each list is then replaced by a single item, the first key of its lookup.
            if (_parent.NOAAData.Method != LookupData._method[0])
            {
                _parent.NOAAData.Quartiles.Clear();
                _parent.NOAAData.PercentOfOccurrence.Clear();
                _parent.NOAAData.Quartiles.Add(LookupData._quartiles.FirstOrDefault().Key);
                _parent.NOAAData.PercentOfOccurrence.Add(LookupData._percentOfOccurrence.FirstOrDefault().Key);
            }
        }
    }
}
