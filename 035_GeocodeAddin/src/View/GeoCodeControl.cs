using System.Windows.Controls;
using GeocodeAddin.ViewModel;
using TeltaTro.Types;

namespace GeocodeAddin.View
{
    /// <summary>
    /// The geocoding panel docked in the host. Its fields and buttons are not in the tree; it
    /// carries the view model that runs the geocoding.
    /// </summary>
    public class GeoCodeControl : UserControl
    {
        public GeoCodeControl()
        {
            Name = "GeocodeControlWindow";
            ViewModel = new GeoCodeControlViewModel(TeltaTroProAddInBase.Application);
            DataContext = ViewModel;
        }

        public GeoCodeControlViewModel ViewModel { get; }

        public IWindowInfo WindowInfo { get; set; }
    }
}
