/*
 * A line-style scale bar whose default colours (white, black, and a black background) are set
 * before its XAML loads; LayoutScaleBarControl.UpdateStyle replaces them later.
 */
using System.Windows.Media;

namespace TeltaTro.MelsaNex.Samples.LayoutScaleBarAddIn.Views.Scalebars
{
    /// <summary>
    /// Interaction logic for LineScaleBarUserControl.xaml
    /// </summary>
    public partial class LineScaleBarUserControl 
    {
        public LineScaleBarUserControl()
        {
            Color1 = new SolidColorBrush(Colors.White);
            Color2 = new SolidColorBrush(Colors.Black);
            BackgroundColor = new SolidColorBrush(Colors.Black);

            InitializeComponent();
        }
    }
}
