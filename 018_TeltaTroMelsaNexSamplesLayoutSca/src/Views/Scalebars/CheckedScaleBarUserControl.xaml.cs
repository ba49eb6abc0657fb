/*
 * Gives the checked scale bar white and black brushes for its two colours and a black background
 * before its XAML is loaded.
 */
using System.Windows.Media;


namespace TeltaTro.MelsaNex.Samples.LayoutScaleBarAddIn.Views.Scalebars
{
    public partial class CheckedScaleBarUserControl : ScaleBarControlBase
    {
        public CheckedScaleBarUserControl()
        {
            this.Color1 = new SolidColorBrush(Colors.White);
            this.Color2 = new SolidColorBrush(Colors.Black);
            this.BackgroundColor = new SolidColorBrush(Colors.Black);
            this.InitializeComponent();
        }
    }
}
