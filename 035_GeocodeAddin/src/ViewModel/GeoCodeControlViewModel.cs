using System;
using System.Threading.Tasks;
using GeocodeAddin.Model;
using TeltaTro.Data;
using TeltaTro.Types;

namespace GeocodeAddin.ViewModel
{
    /// <summary>
    /// Runs a geocoding of a table in the background and lets it be cancelled.
    /// </summary>
    public class GeoCodeControlViewModel
    {
        private readonly ITeltaTroPro _application;
        private volatile bool _cancel;

        public GeoCodeControlViewModel(ITeltaTroPro application)
        {
            _application = application;
            Utility = new GeocodeAddInUtility(application);
        }

        public GeocodeAddInUtility Utility { get; }

        public bool IsGeocodingInProgress { get; private set; }

        /// <summary>The last progress message of the run.</summary>
        public string ProgressMessage { get; private set; }

        /// <summary>
        /// Reads the column preferences in the background.
        /// </summary>
        public Task AsyncDataCheck()
        {
            var task = Task.Run(() => Utility.LoadFieldPreferences());
            BackgroundTaskList.Add(task);
            return task;
        }

        /// <summary>
        /// Geocodes the rows into the output table (or themselves) in the background.
        /// </summary>
        public Task<GeocodingTaskParams> StartGeocoding(GeocodingTaskParams taskParams, Table outputTable, IResultSetFeatureCollection rows)
        {
            _cancel = false;
            IsGeocodingInProgress = true;
            var task = Task.Run(() =>
            {
                try
                {
                    Utility.BatchGeocode(ref taskParams, outputTable, rows, (percent, message) =>
                    {
                        ProgressMessage = message;
                        return _cancel;
                    });
                    return taskParams;
                }
                finally
                {
                    IsGeocodingInProgress = false;
                }
            });
            BackgroundTaskList.Add(task);
            return task;
        }

        public void CancelGeocoding()
        {
            _cancel = true;
        }

        /// <summary>
        /// The cloud API's sign-in changed: a run in progress stops, as its token no longer holds.
        /// </summary>
        public void InvalidateLiApiCredentials(LiApiCredentialsEventArgs.LiApiEventType eventType)
        {
            if (IsGeocodingInProgress)
            {
                CancelGeocoding();
            }
        }
    }
}
