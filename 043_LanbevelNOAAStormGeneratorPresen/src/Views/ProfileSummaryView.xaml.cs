using System.Windows.Controls;

namespace Lanbevel.NOAAStormGenerator.Presentation.Views
{
    public partial class ProfileSummaryView : UserControl
    {
        /// <summary>
        /// Profile summary: ARI/AEP, durations and multiplying factor, then save, export or import.
        /// </summary>
        public ProfileSummaryView()
        {
            InitializeComponent();
        }
    }
}
