/*
 * Final step of building a storm profile: the user picks durations and ARI or AEP values and sets
 * a multiplying factor, and the choice is written into the parent's NOAAData and exported with
 * XpxExporter. Init builds WPF CheckBox controls from LookupData keys, pre-checks them from
 * NOAAData and hooks their Checked and Unchecked events so that every toggle rebuilds
 * ProfileSummary. Continue and Import both run Validate and then Persist. Continue then saves the
 * whole NOAAData as Project.json in a new zip named after Name in CurrentFolder, refusing to
 * overwrite an existing file. Import instead hands back through the parent's Close(1). The summary
 * also echoes the temporal distribution settings chosen in earlier views.
 */
using Lanbevel.NOAAStormGenerator.Business;
using Lanbevel.NOAAStormGenerator.Presentation.Views;
using Newtonsoft.Json;
using System;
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
    public class ProfileSummaryViewModel : GalaSoft.MvvmLight.ViewModelBase
    {
        private MainViewModel _parent;

        private string _profileSummary;
        public string ProfileSummary
        {
            get { return _profileSummary; }
            set
            {
                _profileSummary = value;
                RaisePropertyChanged(nameof(ProfileSummary));
            }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; RaisePropertyChanged(nameof(Name)); }
        }

        private string _ariOrAepText;
        public string ARIorAEPtext
        {
            get { return _ariOrAepText; }
            set
            {
                _ariOrAepText = value; RaisePropertyChanged(nameof(ARIorAEPtext));
            }
        }

        /// <summary>
        /// Validate reads this field together with the text of the view's Multiplier box, so a
        /// blank box is rejected even when a previous value is still held here.
        /// </summary>
        private double _mFactor;
        public double MFactor
        {
            get { return _mFactor; }
            set { _mFactor = value; RaisePropertyChanged(nameof(MFactor)); UpdateEventSummary(); }
        }

        /// <summary>
        /// Setting this flag only stores it and refreshes the summary; the boxes themselves change
        /// only when SelectAllARICommand runs.
        /// </summary>
        private bool _selectAllARI;
        public bool SelectAllARI
        {
            get { return _selectAllARI; }
            set { _selectAllARI = value; RaisePropertyChanged(nameof(SelectAllARI)); UpdateEventSummary(); }
        }

        private bool _selectAllDuration;
        public bool SelectAllDuration
        {
            get { return _selectAllDuration; }
            set { _selectAllDuration = value; RaisePropertyChanged(nameof(SelectAllDuration)); UpdateEventSummary(); }
        }

        private ObservableCollection<CheckBox> _ARI;
        public ObservableCollection<CheckBox> ARI
        {
            get { return _ARI; }
            set { _ARI = value; RaisePropertyChanged(nameof(ARI)); }
        }

        private ObservableCollection<CheckBox> _duration;
        public ObservableCollection<CheckBox> Duration
        {
            get { return _duration; }
            set { _duration = value; RaisePropertyChanged(nameof(Duration)); }
        }

        public ICommand CommandCancel { get; }
        public ICommand CommandContinue { get; }
        public ICommand CommandImport { get; }
        public ICommand CommandSelectAllARI { get; }
        public ICommand CommandSelectAllDuration { get; }

        public ProfileSummaryViewModel(MainViewModel parent)
        {
            _parent = parent;

            CommandCancel = new GalaSoft.MvvmLight.Command.RelayCommand(CancelCommand);
            CommandContinue = new GalaSoft.MvvmLight.Command.RelayCommand(ContinueCommand);
            CommandImport = new GalaSoft.MvvmLight.Command.RelayCommand(ImportCommand);
            CommandSelectAllARI = new GalaSoft.MvvmLight.Command.RelayCommand(SelectAllARICommand);
            CommandSelectAllDuration = new GalaSoft.MvvmLight.Command.RelayCommand(SelectAllDurationCommand);

            Init();
        }

        private void Init()
        {
            // Name becomes the base of the zip file name in ContinueCommand.
            Name = _parent.GetNOAAFilename(_parent.CurrentProject);

            _duration = new ObservableCollection<CheckBox>();
            foreach (var kvp in LookupData._durations)
            {
                _duration.Add(new CheckBox { Content = kvp.Key });
            }
            // IsChecked is set before the handlers are attached, so restoring the saved state
            // triggers no summary rebuilds; one rebuild runs at the end of Init. Exists runs at
            // once, so the captured loop index is read while it still matches.
            for (var i = 0; i < _duration.Count; i++)
            {
                _duration[i].IsChecked = _parent.NOAAData.Duration.Exists(x => x == _duration[i].Content.ToString());
                _duration[i].Checked += delegate (object sender, RoutedEventArgs args)
                {
                    UpdateEventSummary();
                };
                _duration[i].Unchecked += delegate (object sender, RoutedEventArgs args)
                {
                    UpdateEventSummary();
                };
            }

            _ARI = new ObservableCollection<CheckBox>();
            // A partial-duration series lists ARI keys labelled in years; every other series type
            // lists AEP keys. Both fill the same collection and are stored in NOAAData.ARI.
            if (_parent.NOAAData.RainfallData._timeSeriesType == TSType.PartialDuration)
            {
                foreach (var kvp in LookupData._ARI)
                {
                    _ARI.Add(new CheckBox { Content = kvp.Key });
                }
                ARIorAEPtext = "ARI (years)";
            }
            else
            {
                foreach (var kvp in LookupData._AEP)
                {
                    _ARI.Add(new CheckBox { Content = kvp.Key });
                }
                ARIorAEPtext = "AEP (1/years)";
            }
            for (var i = 0; i < _ARI.Count; i++)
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

            // Each flag starts true only when every box is checked; an empty collection also gives
            // true. Fields are set directly to avoid extra rebuilds before the final one.
            _selectAllARI = _ARI.All(x => x.IsChecked == true);
            _selectAllDuration = _duration.All(x => x.IsChecked == true);

            UpdateEventSummary();
        }

        /// <summary>
        /// Both lists are cleared and rebuilt in box order from the checked items, so unchecked
        /// values saved earlier are dropped. The export runs on Continue and on Import alike.
        /// </summary>
        private void Persist()
        {
            _parent.NOAAData.Duration.Clear();
            _parent.NOAAData.ARI.Clear();

            for (var i = 0; i < _duration.Count; i++)
            {
                if (_duration[i].IsChecked == true)
                {
                    _parent.NOAAData.Duration.Add(_duration[i].Content.ToString());
                }
            }

            for (var i = 0; i < _ARI.Count; i++)
            {
                if (_ARI[i].IsChecked == true)
                {
                    _parent.NOAAData.ARI.Add(_ARI[i].Content.ToString());
                }
            }

            _parent.NOAAData.MFactor = _mFactor;

            AddDummyData();

            XpxExporter xpx = new XpxExporter();
            xpx.Export(_parent.NOAAData);
        }

        private void CancelCommand()
        {
            _parent.PopView();
        }

        private void ContinueCommand()
        {
            if (!Validate())
            {
                return;
            }

            Persist();

            // Persist has already updated NOAAData and run the export before this point, so a
            // failed or refused save still leaves those changes in place.
            string path = Path.Combine(_parent.CurrentFolder, string.Format("{0}.noaa.zip", _name));
            if (!File.Exists(path))
            {
                // Any exception while creating the zip, such as a name with characters not allowed
                // in a path, is reported as an invalid name.
                try
                {
                    using (var archive = ZipFile.Open(path, ZipArchiveMode.Create))
                    {
                        // The entry holds the whole NOAAData as JSON; ResetView runs only after
                        // the entry is written, still inside the archive's using block.
                        using (StreamWriter writer = new StreamWriter(archive.CreateEntry("Project.json").Open()))
                        {
                            var json = JsonConvert.SerializeObject(_parent.NOAAData);
                            writer.Write(json);
                            writer.Close();
                        }
                        _parent.ResetView();
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show("Invalid name             ", "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
            else
            {
                MessageBox.Show("File already exist         ", "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        private void ImportCommand()
        {
            if (!Validate())
            {
                return;
            }

            Persist();

            // Unlike Continue, no zip is written here.
            _parent.Close(1);
        }

        private void SelectAllARICommand()
        {
            // Each box that actually changes state raises Checked or Unchecked, so the summary is
            // rebuilt once per changed box.
            foreach (CheckBox x in _ARI)
            {
                x.IsChecked = SelectAllARI;
            }
        }

        private void SelectAllDurationCommand()
        {
            foreach (CheckBox x in _duration)
            {
                x.IsChecked = SelectAllDuration;
            }
        }

        /// <summary>
        /// At least one ARI or AEP box and one duration box must be checked. The factor test
        /// rejects zero and negative values; for example 0 fails and 0.5 passes. The cast assumes
        /// the parent's current view is the ProfileSummaryView.
        /// </summary>
        private bool Validate()
        {
            if (_ARI.All(x => x.IsChecked == false) || _duration.All(x => x.IsChecked == false))
            {
                MessageBox.Show("Please select at least 1 ARI/AEP and duration to continue.", "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }

            if (_mFactor < Double.Epsilon || string.IsNullOrEmpty(((ProfileSummaryView)_parent.View).Multiplier.Text))
            {
                MessageBox.Show("Multiplying factor must be greater than zero.", "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }

            return true;
        }

        private void UpdateEventSummary()
        {
            ProfileSummary = Summary();
        }

        /// <summary>
        /// The method-specific lines depend on the position of NOAAData.Method in
        /// LookupData._method: index 0 lists quartiles and percent of occurrence, 1 the NRCS region
        /// and distribution, 2 and 3 the catchment area, and 4 the interval and time to peak; any
        /// other value throws. Because of the as casts, a distribution of a different type just
        /// omits its lines.
        /// </summary>
        private string Summary()
        {
            StringBuilder ss = new StringBuilder(string.Format("Latitude\n{0}\n\n", _parent.NOAAData.RainfallData._latitude));
            ss.Append(string.Format("Longitude\n{0}\n\n", _parent.NOAAData.RainfallData._longitude));
            ss.Append(string.Format("Temporal distribution method\n{0}\n\n", _parent.NOAAData.Method));

            StringBuilder listBuilder = new StringBuilder();

            if (_parent.NOAAData.Method == LookupData._method[0])
            {
                for (int i = 0; i < _parent.NOAAData.Quartiles.Count; i++)
                {
                    // The separator goes before every item except the first, so the values [a, b]
                    // become "a, b".
                    if (listBuilder.Length > 0)
                    {
                        listBuilder.Append(", ");
                    }
                    listBuilder.Append(_parent.NOAAData.Quartiles[i]);
                }
                ss.Append(string.Format("Quartiles\n{0}\n\n", listBuilder.ToString()));
                listBuilder.Clear();
                for (int i = 0; i < _parent.NOAAData.PercentOfOccurrence.Count; i++)
                {
                    if (listBuilder.Length > 0)
                    {
                        listBuilder.Append(", ");
                    }
                    listBuilder.Append(_parent.NOAAData.PercentOfOccurrence[i]);
                }
                ss.Append(string.Format("Percent of occurrence\n{0}\n\n", listBuilder.ToString()));
            }
            else if (_parent.NOAAData.Method == LookupData._method[1])
            {
                var trd = _parent.NOAAData.TemporalDistribution as NRCSTemporalDistribution;
                if (trd != null)
                {
                    ss.Append(string.Format("Region\n{0}\n\n", trd._region));
                    ss.Append(string.Format("Distribution type\n{0}\n\n", trd._distribution));
                }
            }
            else if (_parent.NOAAData.Method == LookupData._method[2])
            {
                var trd = _parent.NOAAData.TemporalDistribution as HuffTemporalDistribution;
                if (trd != null)
                {
                    ss.Append(string.Format("Catchment area\n{0}\n\n", trd._catchmentArea));
                }
            }
            else if (_parent.NOAAData.Method == LookupData._method[3])
            {
                var trd = _parent.NOAAData.TemporalDistribution as Bulletin75TemporalDistribution;
                if (trd != null)
                {
                    ss.Append(string.Format("Catchment area\n{0}\n\n", trd._catchmentArea));
                }
            }
            else if (_parent.NOAAData.Method == LookupData._method[4])
            {
                var trd = _parent.NOAAData.TemporalDistribution as AlternatingBlockTemporalDistribution;
                if (trd != null)
                {
                    ss.Append(string.Format("Time series interval (min)\n{0}\n\n", trd._timeSeriesInterval));
                    ss.Append(string.Format("Time to peak\n{0}\n\n", trd._timeToPeak));
                }
            }
            else
            {
                throw (new Exception("Unknown method"));
            }

            // The builder is reused, so it is cleared before each list to keep earlier text out.
            listBuilder.Clear();
            // Only checked boxes are listed, in collection order; with none checked the section is
            // empty.
            for (int i = 0; i < _ARI.Count; i++)
            {
                if (_ARI[i].IsChecked == true)
                {
                    if (listBuilder.Length > 0)
                    {
                        listBuilder.Append(", ");
                    }
                    listBuilder.Append(_ARI[i].Content.ToString());
                }
            }
            ss.Append(string.Format("ARI/AEP\n{0}\n\n", listBuilder.ToString()));

            listBuilder.Clear();
            for (int i = 0; i < _duration.Count; i++)
            {
                if (_duration[i].IsChecked == true)
                {
                    if (listBuilder.Length > 0)
                    {
                        listBuilder.Append(", ");
                    }
                    listBuilder.Append(_duration[i].Content.ToString());
                }
            }
            ss.Append(string.Format("Duration\n{0}\n\n", listBuilder.ToString()));

            ss.Append(string.Format("Multipying factor\n{0}\n\n", _mFactor));

            return ss.ToString();
        }

        /// <summary>
        /// For every method except the first, both lists are replaced with one entry each, the
        /// first key of the matching lookup, so NOAAData carries a value there before it is
        /// exported and serialized.
        /// </summary>
        private void AddDummyData()
        {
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
