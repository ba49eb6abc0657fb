/*
 * Code-behind for the temporal distribution view; it only loads the layout defined in XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace Lanbevel.NOAAStormGenerator.Presentation.Views
{
    public partial class TemporalDistributionView : UserControl
    {
        public TemporalDistributionView()
        {
            InitializeComponent();
        }
    }
}
