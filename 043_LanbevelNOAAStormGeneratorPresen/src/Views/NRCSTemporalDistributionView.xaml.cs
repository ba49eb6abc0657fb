using System.Windows.Controls;

namespace Lanbevel.NOAAStormGenerator.Presentation.Views
{
    public partial class NRCSTemporalDistributionView : UserControl
    {
        /// <summary>
        /// NRCS regional distribution: region and distribution type.
        /// </summary>
        public NRCSTemporalDistributionView()
        {
            InitializeComponent();
        }
    }
}
