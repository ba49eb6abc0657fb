using System.Windows.Controls;

namespace Lanbevel.NOAAStormGenerator.Presentation.Views
{
    public partial class Bulletin75TemporalDistributionView : UserControl
    {
        /// <summary>
        /// Bulletin 75 distribution: catchment area.
        /// </summary>
        public Bulletin75TemporalDistributionView()
        {
            InitializeComponent();
        }
    }
}
