/*
 * Collects a project's rainfall input parameters and works on copies of the values held in the
 * parent's NOAAData. Init copies the shared rainfall settings in and turns the precipitation and
 * time-series enums into display strings. Each editable setter raises a change notification and
 * rebuilds the summary text. The shared data is written only by Persist, which runs after a
 * download has been parsed without an error message. ContinueCommand then makes sure the shared
 * temporal distribution matches the chosen method and pushes that method's view onto the parent's
 * view stack; Cancel pops this view without writing anything back.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Lanbevel.NOAAStormGenerator.Business;
using Lanbevel.NOAAStormGenerator.Presentation.Infrastructure;
using Lanbevel.NOAAStormGenerator.Presentation.Views;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;

namespace Lanbevel.NOAAStormGenerator.Presentation.ViewModels
{
    public class InputParamsViewModel : ViewModelBase
    {
        #region Private Fields

        /// <summary>
        /// Owner of the shared NOAAData, the busy indicator and the view stack; every load, save
        /// and navigation step in this class goes through it.
        /// </summary>
        private MainViewModel _parent;

        private double _latitude;

        private double _longitude;

        /// <summary>
        /// Holds one of the PrecipitationTypes display strings, not the enum; Persist and
        /// ContinueCommand map the first list entry to Precipitation and any other value to
        /// Rainfall.
        /// </summary>
        private string _precipitationType;

        private DataType _dataType;

        /// <summary>
        /// Holds one of the TimeSeriesTypes display strings; the first entry maps to AnnualMaximum
        /// and any other value to PartialDuration.
        /// </summary>
        private string _timeSeriesType;

        private Unit _unit;

        /// <summary>
        /// Compared by value with the LookupData._method entries in ContinueCommand to choose the
        /// temporal-distribution branch.
        /// </summary>
        private string _method;

        private ObservableCollection<string> _precipitationTypes;

        private ObservableCollection<DataType> _dataTypes;

        private ObservableCollection<string> _timeSeriesTypes;

        private ObservableCollection<Unit> _units;

        private ObservableCollection<string> _methods;

        /// <summary>
        /// Multi-line text rebuilt by Summary after each parameter change; it does not include the
        /// method.
        /// </summary>
        private string _eventSummary;

        #endregion

        #region Public Fields

        public double Latitude
        {
            get { return _latitude; }
            // There is no equality check, so assigning the same value still raises the
            // notification and rebuilds the summary; the other parameter setters behave the same
            // way.
            set
            {
                _latitude = value;
                RaisePropertyChanged(nameof(Latitude));
                UpdateEventSummary();
            }
        }

        public double Longitude
        {
            get { return _longitude; }
            set
            {
                _longitude = value;
                RaisePropertyChanged(nameof(Longitude));
                UpdateEventSummary();
            }
        }

        public string PrecipitationType
        {
            get { return _precipitationType; }
            set
            {
                _precipitationType = value;
                RaisePropertyChanged(nameof(PrecipitationType));
                UpdateEventSummary();
            }
        }

        public DataType DataType
        {
            get { return _dataType; }
            set
            {
                _dataType = value;
                RaisePropertyChanged(nameof(DataType));
                UpdateEventSummary();
            }
        }

        public string TimeSeriesType
        {
            get { return _timeSeriesType; }
            set
            {
                _timeSeriesType = value;
                RaisePropertyChanged(nameof(TimeSeriesType));
                UpdateEventSummary();
            }
        }

        public Unit Unit
        {
            get { return _unit; }
            set
            {
                _unit = value;
                RaisePropertyChanged(nameof(Unit));
                UpdateEventSummary();
            }
        }

        public string Method
        {
            // Returns the stored string, or null when no method has been set.
            get { return _method?.ToString(); }
            set
            {
                _method = value;
                RaisePropertyChanged(nameof(Method));
                UpdateEventSummary();
            }
        }

        /// <summary>
        /// The option lists are filled once in Init through their backing fields, so no
        /// notification is raised for that first fill.
        /// </summary>
        public ObservableCollection<string> PrecipitationTypes
        {
            get { return _precipitationTypes; }
            set
            {
                _precipitationTypes = value;
                RaisePropertyChanged(nameof(PrecipitationTypes));
            }
        }

        public ObservableCollection<DataType> DataTypes
        {
            get { return _dataTypes; }
            set
            {
                _dataTypes = value;
                RaisePropertyChanged(nameof(DataTypes));
            }
        }

        public ObservableCollection<string> TimeSeriesTypes
        {
            get { return _timeSeriesTypes; }
            set
            {
                _timeSeriesTypes = value;
                RaisePropertyChanged(nameof(TimeSeriesTypes));
            }
        }

        public ObservableCollection<Unit> Units
        {
            get { return _units; }
            set
            {
                _units = value;
                RaisePropertyChanged(nameof(Units));
            }
        }

        public ObservableCollection<string> Methods
        {
            get { return _methods; }
            set
            {
                _methods= value;
                RaisePropertyChanged(nameof(Methods));
            }
        }

        public string EventSummary
        {
            get { return _eventSummary; }
            set
            {
                _eventSummary = value;
                RaisePropertyChanged(nameof(EventSummary));
            }
        }

        public System.Windows.Input.ICommand CommandCancel { get; }

        public System.Windows.Input.ICommand CommandContinue { get; }

        #endregion

        /// <summary>
        /// The parent's NOAAData and its RainfallData must already exist, because Init reads them
        /// at once; the parent's New and Open commands set NOAAData before creating this view
        /// model.
        /// </summary>
        public InputParamsViewModel(MainViewModel parent)
        {
            _parent = parent;
            CommandCancel = new RelayCommand(CancelCommand);
            CommandContinue = new RelayCommand(ContinueCommand);
            Init();
        }

        private void Init()
        {
            // Writing backing fields directly avoids a notification and summary rebuild for each
            // field; a single UpdateEventSummary runs at the end.
            _precipitationTypes = new ObservableCollection<string>()
            {
                "Precipitation",
                "Rainfall"
            };

            _dataTypes = new ObservableCollection<DataType>()
            {
                DataType.EstimateData,
                DataType.UserDefined
            };

            _timeSeriesTypes = new ObservableCollection<string>()
            {
                "Annual maximum",
                "Partial duration"
            };

            _units = new ObservableCollection<Unit>()
            {
                Unit.English,
                Unit.Metric
            };

            // The options are copied in LookupData._method order, which the index comparisons in
            // ContinueCommand rely on.
            _methods = new ObservableCollection<string>(LookupData._method);

            _latitude = _parent.NOAAData.RainfallData._latitude;

            _longitude = _parent.NOAAData.RainfallData._longitude;

            // PrecipType.Precipitation is shown as the first option; any other enum value is shown
            // as the second.
            _precipitationType = _parent.NOAAData.RainfallData._precipitationType == PrecipType.Precipitation ? _precipitationTypes[0] : _precipitationTypes[1];

            _dataType = _parent.NOAAData.RainfallData._dataType;

            // TSType.AnnualMaximum is shown as the first option; any other value is shown as the
            // second.
            _timeSeriesType = _parent.NOAAData.RainfallData._timeSeriesType == TSType.AnnualMaximum ? _timeSeriesTypes[0] : _timeSeriesTypes[1];

            _unit = _parent.NOAAData.RainfallData._unit;

            _method = _parent.NOAAData.Method;

            UpdateEventSummary();
        }

        /// <summary>
        /// Copies every edited value back into the shared NOAAData, reversing the Init mapping;
        /// each string option becomes an enum by comparing it with the first entry of its list.
        /// </summary>
        private void Persist()
        {
            _parent.NOAAData.RainfallData._latitude = _latitude;

            _parent.NOAAData.RainfallData._longitude = _longitude;

            _parent.NOAAData.RainfallData._precipitationType = _precipitationType == _precipitationTypes[0] ? PrecipType.Precipitation : PrecipType.Rainfall;

            _parent.NOAAData.RainfallData._dataType = _dataType;

            _parent.NOAAData.RainfallData._timeSeriesType = _timeSeriesType == _timeSeriesTypes[0] ? TSType.AnnualMaximum : TSType.PartialDuration;

            _parent.NOAAData.RainfallData._unit = _unit;

            _parent.NOAAData.Method = _method;
        }

        private void CancelCommand()
        {
            _parent.PopView();
        }

        /// <summary>
        /// Because this is async void, the try block is what catches errors from the download and
        /// parsing; the finally clears the busy flag on every exit, including the early returns.
        /// </summary>
        private async void ContinueCommand()
        {
            _parent.IsBusy = true;
            _parent.BusyText = "Downloading Rainfall Data...";

            try
            {
                var rfDataFetcher = new RfDataFetcher();

                // Passes the local edits, not the shared data, because Persist has not run yet;
                // the string options are converted inline with the same mapping that Persist uses.
                string result = await rfDataFetcher.FetchRainfallData(_latitude, _longitude, _precipitationType == _precipitationTypes[0] ? PrecipType.Precipitation : PrecipType.Rainfall, _dataType, _timeSeriesType == _timeSeriesTypes[0] ? TSType.AnnualMaximum : TSType.PartialDuration, _unit);

                var parser = new Parser();
                var tsStatDict = parser.ParseRainfallKeyValue(result);

                // The parser reports a service error under the ErrorMsg key; that message is shown
                // with its surrounding single quotes trimmed, and nothing is saved.
                if (tsStatDict.ContainsKey("ErrorMsg"))
                {
                    MessageBox.Show(tsStatDict["ErrorMsg"].Trim('\''));
                    return;
                }

                List<List<double>> tsData = parser.ParseRainfallData(tsStatDict);

                // Each inner list becomes an array, giving the jagged array kept on the shared
                // rainfall data.
                _parent.NOAAData.RainfallData._data = tsData.Select(x => x.ToArray()).ToArray();

                // This runs before the method branches, so the parameters stay saved even if the
                // volume check or the method confirmation stops navigation.
                Persist();

                if (_method == LookupData._method[0])
                {
                    // ATLAS 14

                    int v;
                    // When the text does not parse, TryParse sets v to 0, which the range check
                    // rejects; a missing volume key throws and is shown by the catch below.
                    int.TryParse(tsStatDict["volume"].Trim('\''), out v);
                    // Only volumes 1 to 11 are accepted because v - 1 indexes both
                    // LookupData._regions and the Region enum names; for example, v = 3 reads
                    // element 2 of each.
                    if (v < 1 || v > 11)
                    {
                        MessageBox.Show(string.Format("Invalid volume: {0}", v));
                        return;
                    }

                    string[] Regions = Enum.GetNames(typeof(Region));

                    // An existing distribution of another type is discarded only if the user
                    // confirms. If the user declines, it stays, the type check below fails and no
                    // view is pushed, so this screen stays open.
                    if (_parent.NOAAData.TemporalDistribution != null && _parent.NOAAData.TemporalDistribution.GetType() != typeof(ATLAS14TemporalDistribution) && ConfirmMethodChange())
                    {
                        _parent.NOAAData.TemporalDistribution = null;
                    }

                    if (_parent.NOAAData.TemporalDistribution is null)
                    {
                        // A default distribution is created when none existed or the old one was
                        // just discarded.
                        _parent.NOAAData.TemporalDistribution = new ATLAS14TemporalDistribution();
                    }

                    // The pattern match gives a typed reference so volume and region can be set
                    // before the view model is created.
                    if (_parent.NOAAData.TemporalDistribution.GetType() == typeof(ATLAS14TemporalDistribution) && _parent.NOAAData.TemporalDistribution is ATLAS14TemporalDistribution atlas14t)
                    {
                        atlas14t._volume = v;
                        atlas14t._region = LookupData._regions[v - 1];
                        atlas14t._reg = Regions[v - 1];

                        _parent.PushView(new ATLAS14TemporalDistributionView(), new ATLAS14TemporalDistributionViewModel(_parent));
                    }
                }
                else if (_method == LookupData._method[1])
                {
                    // NRCS

                    if (_parent.NOAAData.TemporalDistribution != null && _parent.NOAAData.TemporalDistribution.GetType() != typeof(NRCSTemporalDistribution) && ConfirmMethodChange())
                    {
                        _parent.NOAAData.TemporalDistribution = null;
                    }

                    if (_parent.NOAAData.TemporalDistribution is null)
                    {
                        _parent.NOAAData.TemporalDistribution = new NRCSTemporalDistribution();
                    }

                    // The NRCS, Huff, Bulletin 75 and Alternating Block branches repeat the same
                    // discard, create, type-check and push steps, each with its own distribution
                    // and view types.
                    if (_parent.NOAAData.TemporalDistribution.GetType() == typeof(NRCSTemporalDistribution))
                    {
                        _parent.PushView(new NRCSTemporalDistributionView(), new NRCSTemporalDistributionViewModel(_parent));
                    }
                }
                else if (_method == LookupData._method[2])
                {
                    // Huff

                    if (_parent.NOAAData.TemporalDistribution != null && _parent.NOAAData.TemporalDistribution.GetType() != typeof(HuffTemporalDistribution) && ConfirmMethodChange())
                    {
                        _parent.NOAAData.TemporalDistribution = null;
                    }

                    if (_parent.NOAAData.TemporalDistribution is null)
                    {
                        _parent.NOAAData.TemporalDistribution = new HuffTemporalDistribution();
                    }

                    if (_parent.NOAAData.TemporalDistribution.GetType() == typeof(HuffTemporalDistribution))
                    {
                        _parent.PushView(new HuffTemporalDistributionView(), new HuffTemporalDistributionViewModel(_parent));
                    }
                }
                else if (_method == LookupData._method[3])
                {
                    // Bulletin 75

                    if (_parent.NOAAData.TemporalDistribution != null && _parent.NOAAData.TemporalDistribution.GetType() != typeof(Bulletin75TemporalDistribution) && ConfirmMethodChange())
                    {
                        _parent.NOAAData.TemporalDistribution = null;
                    }

                    if (_parent.NOAAData.TemporalDistribution is null)
                    {
                        _parent.NOAAData.TemporalDistribution = new Bulletin75TemporalDistribution();
                    }

                    if (_parent.NOAAData.TemporalDistribution.GetType() == typeof(Bulletin75TemporalDistribution))
                    {
                        _parent.PushView(new Bulletin75TemporalDistributionView(), new Bulletin75TemporalDistributionViewModel(_parent));
                    }
                }
                else if (_method == LookupData._method[4])
                {
                    // Alternating Block

                    if (_parent.NOAAData.TemporalDistribution != null && _parent.NOAAData.TemporalDistribution.GetType() != typeof(AlternatingBlockTemporalDistribution) && ConfirmMethodChange())
                    {
                        _parent.NOAAData.TemporalDistribution = null;
                    }

                    if (_parent.NOAAData.TemporalDistribution is null)
                    {
                        _parent.NOAAData.TemporalDistribution = new AlternatingBlockTemporalDistribution();
                    }

                    if (_parent.NOAAData.TemporalDistribution.GetType() == typeof(AlternatingBlockTemporalDistribution))
                    {
                        _parent.PushView(new AlternatingBlockTemporalDistributionView(), new AlternatingBlockTemporalDistributionViewModel(_parent));
                    }
                }
                else
                {
                    // This is caught by the handler below and shown in a message box, like any
                    // other failure in this method.
                    throw new Exception("Unknown method");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                _parent.IsBusy = false;
            }
        }

        /// <summary>
        /// True only when the user answers Yes in the warning dialog.
        /// </summary>
        private bool ConfirmMethodChange()
        {
            return MessageBox.Show("You are about to change the method. This will reset to default values. Do you want to proceed?", "Warning", MessageBoxButton.YesNo) == MessageBoxResult.Yes;
        }

        private void UpdateEventSummary()
        {
            EventSummary = Summary();
        }

        private string Summary()
        {
            // Coordinates are formatted to four decimals, so 40.123456 shows as 40.1235; each
            // entry is a label line, a value line and a blank line.
            var sb = new StringBuilder(string.Format("Latitude\n{0:0.0000}\n\n", _latitude));
            sb.Append(string.Format("Longitude\n{0:0.0000}\n\n", _longitude));
            sb.Append(string.Format("Precipitation type\n{0}\n\n", _precipitationType));
            sb.Append(string.Format("Data type\n{0}\n\n", _dataType));
            sb.Append(string.Format("Timeseries type\n{0}\n\n", _timeSeriesType));
            sb.Append(string.Format("Unit\n{0}\n\n", _unit));

            return sb.ToString();
        }

    }
}
