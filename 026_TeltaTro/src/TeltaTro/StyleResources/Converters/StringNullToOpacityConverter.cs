using System;
using System.Globalization;
using System.Windows.Data;

namespace TeltaTro.StyleResources.Converters
{
    /// <summary>
    /// The opacity given as the parameter (a double) for a value that is off (null, empty text or
    /// false); full opacity otherwise.
    /// </summary>
    public class StringNullToOpacityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var off = value == null || (value is string && ((string)value).Length == 0) || (value is bool && !(bool)value);
            return off ? System.Convert.ToDouble(parameter, CultureInfo.InvariantCulture) : 1.0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
