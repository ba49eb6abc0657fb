/*
 * Lets the user choose an NRCS region and a distribution type for the project's NRCS temporal
 * distribution, then loads that distribution's table. The constructor takes the
 * NRCSTemporalDistribution held by the parent's NOAAData. Init copies its stored region and
 * distribution into local fields and fills both lists from LookupData._NRCS, whose keys are
 * regions and whose values are each region's distribution names. Changing Region reloads
 * Distributions and resets the choice to the first entry, and any change to either property
 * rebuilds EventSummary. Continue parses "<distribution>.tbl", writes the choice back and pushes
 * the profile summary view; Cancel pops this view without calling Persist.
 */
using Lanbevel.NOAAStormGenerator.Business;
using Lanbevel.NOAAStormGenerator.Presentation.Views;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;

namespace Lanbevel.NOAAStormGenerator.Presentation.ViewModels
{
    public class NRCSTemporalDistributionViewModel : GalaSoft.MvvmLight.ViewModelBase
    {
        private MainViewModel _parent;
        /// <summary>
        /// Only assigned when the parent's distribution is an NRCSTemporalDistribution, yet Init
        /// reads it at once, so this view expects the NRCS method to have been set up before it is
        /// created.
        /// </summary>
        private NRCSTemporalDistribution _temporalDistribution;

        private string _region;
        private string _distribution;

        public string Region
        {
            get { return _region; }
            set
            {
                _region = value;
                RaisePropertyChanged(nameof(Region));

                // Passing true forces the first distribution of the new region, since the previous
                // name may not exist in that region's list; setting Distribution there already
                // rebuilds the summary once before the call below.
                PopuplateDistribution(true);

                UpdateEventSummary();
            }
        }

        public string Distribution
        {
            get { return _distribution; }
            set
            {
                _distribution = value;
                RaisePropertyChanged(nameof(Distribution));

                UpdateEventSummary();
            }
        }

        private ObservableCollection<string> _regions;
        public ObservableCollection<string> Regions
        {
            get { return _regions; }
            set { _regions = value; RaisePropertyChanged(nameof(Regions)); }
        }

        private ObservableCollection<string> _distributions;
        public ObservableCollection<string> Distributions
        {
            get { return _distributions; }
            set { _distributions = value; RaisePropertyChanged(nameof(Distributions)); }
        }

        private string _eventSummary;
        public string EventSummary { get { return _eventSummary; } set { _eventSummary = value; RaisePropertyChanged(nameof(EventSummary)); } }

        public ICommand CommandCancel { get; }
        public ICommand CommandContinue { get; }

        public NRCSTemporalDistributionViewModel(MainViewModel parent)
        {
            _parent = parent;
            if (_parent.NOAAData.TemporalDistribution is NRCSTemporalDistribution)
            {
                _temporalDistribution = _parent.NOAAData.TemporalDistribution as NRCSTemporalDistribution;
            }

            CommandCancel = new GalaSoft.MvvmLight.Command.RelayCommand(CancelCommand);
            CommandContinue = new GalaSoft.MvvmLight.Command.RelayCommand(ContinueCommand);

            Init();
        }

        private void Init()
        {
            _regions = new ObservableCollection<string>();
            _distributions = new ObservableCollection<string>();

            // The fields are written directly, not through the properties, so the Region setter
            // does not index LookupData._NRCS before a region has been defaulted or the lists
            // exist.
            _region = _temporalDistribution._region;
            _distribution = _temporalDistribution._distribution;

            // The order matters: PopuplateRegion may fill in a missing region with the first key,
            // and PopuplateDistribution then indexes the lookup by _region.
            PopuplateRegion();
            PopuplateDistribution();

            UpdateEventSummary();
        }

        private void Persist()
        {
            _temporalDistribution._region = _region;
            _temporalDistribution._distribution = _distribution;
        }

        /// <summary>
        /// Regions come in the lookup's enumeration order; with no stored region the first key is
        /// taken, or null when the lookup is empty.
        /// </summary>
        private void PopuplateRegion()
        {
            foreach (var kvp in LookupData._NRCS)
            {
                _regions.Add(kvp.Key);
            }

            if (string.IsNullOrEmpty(_region))
            {
                _region = _regions.FirstOrDefault();
            }
        }

        /// <summary>
        /// Assigned through the property so bindings see a new collection; the indexer throws if
        /// _region is not a key. Without refresh a stored distribution is kept, so reopening the
        /// view shows the earlier choice; an empty one falls back to the first entry.
        /// </summary>
        private void PopuplateDistribution(bool refresh = false)
        {
            Distributions = new ObservableCollection<string>(LookupData._NRCS[_region]);

            if (string.IsNullOrEmpty(_distribution) | refresh)
            {
                Distribution = _distributions.FirstOrDefault();
            }
        }

        private void CancelCommand()
        {
            _parent.PopView();
        }

        /// <summary>
        /// The table is parsed before Persist, so a parse error shows its message, leaves the
        /// region, distribution and data unchanged, and keeps this view open; the finally block
        /// clears the busy flag on both paths.
        /// </summary>
        private void ContinueCommand()
        {
            _parent.IsBusy = true;
            _parent.BusyText = "Loading Temporal Distribution...";
            try
            {
                Parser p = new Parser();
                _temporalDistribution._data = p.ParseTbl(_distribution + ".tbl").ToArray();

                Persist();
                _parent.PushView(new ProfileSummaryView(), new ProfileSummaryViewModel(_parent));
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            finally
            {
                _parent.IsBusy = false;
            }
        }

        private void UpdateEventSummary()
        {
            EventSummary = Summary();
        }

        /// <summary>
        /// With region "A" and distribution "B" this yields "Region\nA\n\nDistribution
        /// type\nB\n\n".
        /// </summary>
        private string Summary()
        {
            StringBuilder ss = new StringBuilder(string.Format("Region\n{0}\n\n", _region));
            ss.Append(string.Format("Distribution type\n{0}\n\n", _distribution));

            return ss.ToString();
        }
    }
}
