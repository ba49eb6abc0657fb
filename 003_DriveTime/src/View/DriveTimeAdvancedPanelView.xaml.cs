/*
 * WPF user control code-behind whose only logic is its constructor loading the XAML-defined
 * layout.
 */
namespace DriveTime.View
{
    using DriveTimeApi;
    using System.Windows.Controls;

    #region DriveTimeAdvancedPanelView

    public partial class DriveTimeAdvancedPanelView : UserControl
    {
        public DriveTimeAdvancedPanelView()
        {
            InitializeComponent();
        }
    }
    #endregion
}
