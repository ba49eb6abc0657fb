using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// A section drawn on the map (its points, raster and object index) with the colour and
    /// thickness its chart series is bound to.
    /// </summary>
    public class XSectionSeries : NotifyPropertyBase
    {
        private SolidColorBrush _strokeColor;
        private decimal _strokeThickness;

        public XSectionSeries(List<Point> points, string rasterFilePath, int selectedObjIndex, bool isInvalidSeries)
        {
            Points = points;
            RasterFilePath = rasterFilePath;
            SelectedObjIndex = selectedObjIndex;
            IsInvalidSeries = isInvalidSeries;
        }

        public List<Point> Points { get; }

        public string RasterFilePath { get; }

        public int SelectedObjIndex { get; }

        public bool IsInvalidSeries { get; }

        public SolidColorBrush StrokeColor
        {
            get { return _strokeColor; }
            set
            {
                _strokeColor = value;
                NotifyPropertyChanged("StrokeColor");
            }
        }

        public decimal StrokeThickness
        {
            get { return _strokeThickness; }
            set
            {
                _strokeThickness = value;
                NotifyPropertyChanged("StrokeThickness");
            }
        }
    }
}
