using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;

namespace TeltaTro.RasterEngine.UI.ChartControl
{
    /// <summary>
    /// A chart point with the record it came from (a cross-section sample, a histogram bin).
    /// </summary>
    public class PointWithData
    {
        public PointWithData(double x, double y, object data = null, bool isVisible = true)
        {
            X = x;
            Y = y;
            Data = data;
            IsVisible = isVisible;
        }

        public double X { get; }

        public double Y { get; }

        public object Data { get; }

        public bool IsVisible { get; }
    }

    public class ReadOnlyPointCollection : ReadOnlyCollection<PointWithData>
    {
        public ReadOnlyPointCollection(IList<PointWithData> points) : base(points)
        {
        }
    }

    /// <summary>
    /// The text shown beside a series, with its colour.
    /// </summary>
    public class SeriesMessage
    {
        public string MessageText { get; set; }

        public SolidColorBrush MessageColor { get; set; } = new SolidColorBrush(Colors.Black);
    }

    /// <summary>
    /// Dash patterns a chart cycles through once its colours are used up.
    /// </summary>
    public enum LinePattern
    {
        Solid,
        Dash,
        Dot,
        DashDot
    }

    public static class DataSeriesExtensions
    {
        public static bool ContainsSeries(this IEnumerable<DataSeries> collection, DataSeries series, IEqualityComparer<DataSeries> comparer)
        {
            return collection.Contains(series, comparer);
        }
    }
}
