using System.Windows.Controls;

namespace Lanbevel.NOAAStormGenerator.Presentation.Views
{
    public partial class StormProfileListView : UserControl
    {
        /// <summary>
        /// Lists the storm profiles (.noaa.zip) of the current folder, with the summary of the selected one.
        /// </summary>
        public StormProfileListView()
        {
            InitializeComponent();
        }
    }
}
