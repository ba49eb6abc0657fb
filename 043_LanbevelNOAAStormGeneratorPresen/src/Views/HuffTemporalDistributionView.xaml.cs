using System.Windows.Controls;

namespace Lanbevel.NOAAStormGenerator.Presentation.Views
{
    public partial class HuffTemporalDistributionView : UserControl
    {
        /// <summary>
        /// Huff distribution: catchment area.
        /// </summary>
        public HuffTemporalDistributionView()
        {
            InitializeComponent();
        }
    }
}
