using System.Windows;
using System.Windows.Media;

namespace TeltaTro.RasterEngine.UI.ChartControl
{
    /// <summary>
    /// One line or set of symbols of a chart: its points, label, message and how it is drawn.
    /// The brushes and thickness are dependency properties so they can be bound to the entry
    /// that owns the series.
    /// </summary>
    public class DataSeries : DependencyObject
    {
        public static readonly DependencyProperty StrokeProperty = DependencyProperty.Register("Stroke", typeof(Brush), typeof(DataSeries), new PropertyMetadata(Brushes.Black));
        public static readonly DependencyProperty SymbolStrokeProperty = DependencyProperty.Register("SymbolStroke", typeof(Brush), typeof(DataSeries), new PropertyMetadata(Brushes.Black));
        public static readonly DependencyProperty SymbolFillProperty = DependencyProperty.Register("SymbolFill", typeof(Brush), typeof(DataSeries), new PropertyMetadata(null));
        public static readonly DependencyProperty FillProperty = DependencyProperty.Register("Fill", typeof(Brush), typeof(DataSeries), new PropertyMetadata(null));
        public static readonly DependencyProperty StrokeThicknessProperty = DependencyProperty.Register("StrokeThickness", typeof(double), typeof(DataSeries), new PropertyMetadata(1.0));

        public Brush Stroke
        {
            get { return (Brush)GetValue(StrokeProperty); }
            set { SetValue(StrokeProperty, value); }
        }

        public Brush SymbolStroke
        {
            get { return (Brush)GetValue(SymbolStrokeProperty); }
            set { SetValue(SymbolStrokeProperty, value); }
        }

        public Brush SymbolFill
        {
            get { return (Brush)GetValue(SymbolFillProperty); }
            set { SetValue(SymbolFillProperty, value); }
        }

        public Brush Fill
        {
            get { return (Brush)GetValue(FillProperty); }
            set { SetValue(FillProperty, value); }
        }

        public double StrokeThickness
        {
            get { return (double)GetValue(StrokeThicknessProperty); }
            set { SetValue(StrokeThicknessProperty, value); }
        }

        public ReadOnlyPointCollection DataPoints { get; set; }

        public string SeriesLabel { get; set; }

        public SeriesMessage SeriesMessage { get; set; } = new SeriesMessage();

        public bool HasError { get; set; }

        public LinePattern StrokePattern { get; set; }

        public SymbolType Symbol { get; set; }
    }

    /// <summary>
    /// A series that has no points, shown only by its label and message (a profile that failed).
    /// </summary>
    public class NullDataSeries : DataSeries
    {
    }
}
