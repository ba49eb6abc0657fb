using System.Windows.Controls;

namespace Lanbevel.NOAAStormGenerator.Presentation.Views
{
    public partial class ATLAS14TemporalDistributionView : UserControl
    {
        /// <summary>
        /// ATLAS 14 pattern: distribution area, pattern duration, quartiles and percents of occurrence.
        /// </summary>
        public ATLAS14TemporalDistributionView()
        {
            InitializeComponent();
        }
    }
}
