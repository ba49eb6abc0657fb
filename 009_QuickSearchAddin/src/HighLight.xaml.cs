/*
 * Popup that briefly outlines a ribbon control. Show opens it and starts a timer, and the timer's
 * interval and the border colour both come from settings. The first tick stops the timer and
 * closes the popup. Callers set BorderWidth and BorderHeight, which size the ActiveBorder element,
 * before calling Show.
 */
using System;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Threading;

namespace QuickSearchAddin
{
    /// <summary>
    /// Interaction logic for HighLight.xaml
    /// </summary>
    public partial class HighLight : Popup
    {

        private readonly DispatcherTimer _showtimer;

        public Brush ActiveBorderBrush { get; set; }

        public HighLight()
        {
            _showtimer = new DispatcherTimer
            {
                Interval = TimeSpan.FromSeconds(Settings.Default.Command_Highlight_TimeSpan_Seconds)
        };
            _showtimer.Tick += Showtimer_Tick;
            ActiveBorderBrush = new SolidColorBrush(Settings.Default.Command_Highlight_Color);
            // The popup is its own data context, so the XAML can bind to ActiveBorderBrush.
            DataContext = this;
            InitializeComponent();
        }

        private void Showtimer_Tick(object sender, EventArgs e)
        {
            _showtimer.Stop();
            IsOpen = false;
        }

        public double BorderWidth
        {
            get => ActiveBorder.Width;
            set => ActiveBorder.Width = value;
        }

        public double BorderHeight
        {
            get => ActiveBorder.Height;
            set => ActiveBorder.Height = value;
        }

        /// <summary>
        /// Show the highlight control
        /// </summary>
        public void Show()
        {
            IsOpen = true;
            _showtimer.Start();
        }
    }
}
