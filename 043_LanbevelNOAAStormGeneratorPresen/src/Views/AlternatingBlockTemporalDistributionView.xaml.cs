using System.Windows.Controls;

namespace Lanbevel.NOAAStormGenerator.Presentation.Views
{
    public partial class AlternatingBlockTemporalDistributionView : UserControl
    {
        /// <summary>
        /// Alternating block: time series interval, time to peak, ARI/AEP, durations and multiplying factor.
        /// </summary>
        public AlternatingBlockTemporalDistributionView()
        {
            InitializeComponent();
        }
    }
}
