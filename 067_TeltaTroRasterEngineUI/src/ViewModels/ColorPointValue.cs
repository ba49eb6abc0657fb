/*
 * Plain data holder: a ushort serial, four text fields for value, count, percentage and
 * percentile, and a WPF color.
 */
using System.Windows.Media;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class ColorPointValue
    {
        public ushort Serial { get; set; }
        public string Value { get; set; }
        public string Count { get; set; }
        public string Percentage { get; set; }
        public string Percentile { get; set; }
        public Color ColorValue { get; set; }
    }
}
