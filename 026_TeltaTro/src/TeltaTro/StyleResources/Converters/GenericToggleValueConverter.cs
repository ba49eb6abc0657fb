using System;
using System.Globalization;
using System.Windows.Data;

namespace TeltaTro.StyleResources.Converters
{
    /// <summary>
    /// TrueValue when the bound value equals the parameter (compared as text, ignoring case),
    /// FalseValue otherwise.
    /// </summary>
    public class GenericToggleValueConverter<T> : IValueConverter
    {
        public T TrueValue { get; set; }

        public T FalseValue { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return string.Equals(System.Convert.ToString(value, CultureInfo.InvariantCulture), System.Convert.ToString(parameter, CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase) ? TrueValue : FalseValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
