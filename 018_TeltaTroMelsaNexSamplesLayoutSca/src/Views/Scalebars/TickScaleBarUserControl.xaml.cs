namespace TeltaTro.MelsaNex.Samples.LayoutScaleBarAddIn.Views.Scalebars
{
    using System.Windows.Media;

    /// <summary>
    /// Interaction logic for TickScaleBarUserControl.xaml
    /// </summary>
    public partial class TickScaleBarUserControl : ScaleBarControlBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TickScaleBarUserControl"/> class.
        /// </summary>
        public TickScaleBarUserControl()
        {
            // Tick-style defaults are a white first colour and a black second colour and
            // background, set before InitializeComponent so that markup values would override
            // them.
            this.Color1 = new SolidColorBrush(System.Windows.Media.Colors.White);
            this.Color2 = new SolidColorBrush(System.Windows.Media.Colors.Black);
            this.BackgroundColor = new SolidColorBrush(System.Windows.Media.Colors.Black);
            this.InitializeComponent();
        }
    }
}
