/*
 * Lets the user pick the catchment area for a Bulletin75TemporalDistribution taken from the
 * parent's shared storm data. The choice starts from the distribution's stored area, or from the
 * first lookup entry when that is empty, and is shown in a one-line summary. Continue uses the
 * area's position in the lookup list to choose a table row. It stores that row and the area in the
 * shared distribution and pushes a profile summary view, while Cancel pops the view.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Lanbevel.NOAAStormGenerator.Business;
using Lanbevel.NOAAStormGenerator.Presentation.Views;
using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;

namespace Lanbevel.NOAAStormGenerator.Presentation.ViewModels
{
    public class Bulletin75TemporalDistributionViewModel : ViewModelBase
    {
        private MainViewModel _parent;

        /// <summary>
        /// Set only when the parent's distribution is a Bulletin75TemporalDistribution; Persist and
        /// ContinueCommand write straight into that shared object.
        /// </summary>
        private Bulletin75TemporalDistribution _temporalDistribution;

        private string _catchmentArea;

        private ObservableCollection<string> _catchmentAreas;

        private string _eventSummary;

        public string CatchmentArea
        {
            get
            {
                return _catchmentArea;
            }
            set
            {
                _catchmentArea = value;
                RaisePropertyChanged(nameof(CatchmentArea));
                UpdateEventSummary();
            }
        }

        public ObservableCollection<string> CatchmentAreas
        {
            get
            {
                return _catchmentAreas;
            }
            set
            {
                _catchmentAreas = value;
                RaisePropertyChanged(nameof(CatchmentAreas));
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

        public ICommand CommandCancel { get; private set; }

        public ICommand CommandContinue { get; private set; }

        public Bulletin75TemporalDistributionViewModel(MainViewModel parent)
        {
            _parent = parent;
            
            // Load data into view model
            if (_parent.NOAAData.TemporalDistribution is Bulletin75TemporalDistribution bulletin75)
            {
                _temporalDistribution = bulletin75;
            }

            // Create commands
            CommandCancel = new RelayCommand(CancelCommand);
            CommandContinue = new RelayCommand(ContinueCommand);

            // Initialize
            Init();
        }

        private void Init()
        {
            // The backing field is set directly, so the summary is built once, at the end of Init.
            _catchmentArea = _temporalDistribution._catchmentArea;
            _catchmentAreas = new ObservableCollection<string>();
            PopuplateCatchmentArea();

            // Update Event Summary filed
            UpdateEventSummary();
        }

        private void Persist()
        {
            // Persist changes 
            _temporalDistribution._catchmentArea = _catchmentArea;
        }

        private void PopuplateCatchmentArea()
        {
            // The list keeps the order of LookupData._CatchmentAreas; ContinueCommand depends on
            // this order to map an area to a table row.
            foreach (var element in LookupData._CatchmentAreas)
            {
                _catchmentAreas.Add(element);
            }
            if (string.IsNullOrEmpty(_catchmentArea))
            {
                _catchmentArea = _catchmentAreas.FirstOrDefault();
            }
        }

        private void CancelCommand()
        {
            _parent.PopView();
        }

        private void ContinueCommand()
        {
            _parent.IsBusy = true;
            _parent.BusyText = "Loading Temporal Distribution...";
            try
            {
                // An area's position picks the matching table row, so the third area gives 2 and
                // reads _data[2]; an area missing from the list gives -1.
                int i = _catchmentAreas.IndexOf(_catchmentArea);
                _temporalDistribution._data = Bulletin75TemporalDistributionTable._data[i];

                Persist();
                _parent.PushView(new ProfileSummaryView(), new ProfileSummaryViewModel(_parent));
            }
            catch(Exception e)
            {
                // Any exception from the lookup, Persist or the view push is shown as a message
                // box, and the current view stays.
                MessageBox.Show(e.Message);
                return;
            }
            finally
            {
                // Runs on success, on failure and on the early return, so the busy flag is always
                // cleared.
                _parent.IsBusy = false;
            }
        }

        private void UpdateEventSummary()
        {
            EventSummary = Summary();
        }

        private string Summary()
        {
            // Only the catchment area goes into the summary.
            StringBuilder text = new StringBuilder($"Catchment area\n{_catchmentArea}\n\n");
            return text.ToString();
        }
    }
}
