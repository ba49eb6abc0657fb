/*
 * Multi-value converter that turns three bound values, taken as red, green and blue, into a WPF
 * Color; it works one way only.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace TeltaTro.Types.Controls
{
    public class RgbConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Any other count, or a null array, gives null.
            if (values != null && values.Length == 3)
            {
                // System.Convert.ToByte throws for a value outside 0 to 255, such as 256.
                var r = System.Convert.ToByte(values[0]);
                var g = System.Convert.ToByte(values[1]);
                var b = System.Convert.ToByte(values[2]);
                return Color.FromRgb(r, g, b);
            }

            return null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
