using System;
using System.Globalization;
using System.Windows.Data;

namespace TeltaTro.StyleResources.Converters
{
    /// <summary>
    /// Enabled (true) while the text has a value; disabled for null or empty text.
    /// </summary>
    public class StringNullToDisabledConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !string.IsNullOrEmpty(value as string);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
