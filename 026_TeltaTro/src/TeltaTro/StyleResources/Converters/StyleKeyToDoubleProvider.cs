using System;
using System.Windows;
using System.Windows.Data;

namespace TeltaTro.StyleResources.Converters
{
    /// <summary>
    /// Converts the key from the StyleValues library to a double.  The actual value must be a double.
    /// Note that most of the time, these dictionaries will be brought in as typographies
    /// </summary>
    public class StyleKeyToDoubleProvider : IValueConverter
    {
        /// <summary>
        /// IValueConverter Convert implementation
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The bound value is ignored; only the converter parameter names the style key, and a
            // non-string parameter throws an invalid cast.
            return Convert((string)parameter);
        }

        /// <summary>
        /// IValueConverter ConvertBack implementation
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Returning null means the target never writes a value back to the source.
            return null;
        }

        /// <summary>
        /// The actual conversion implementation
        /// </summary>
        /// <param name="key">The theme key to use</param>
        /// <returns></returns>
        public static object Convert(string key)
        {
            string val = StyleProvider.GetStyleValue(key);
            if (!string.IsNullOrWhiteSpace(val))
            {
                // The invariant culture keeps "1.5" parsing the same under every user locale, so a
                // comma-decimal culture cannot misread theme values.
                double retVal;//Need 'NumberStyles.Any' since we want to be able to parse things like 1.5E-06
                if (double.TryParse(val, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out retVal))
                    return retVal;
            }
            // UnsetValue lets the binding fall back to its FallbackValue or the property default
            // instead of applying a bogus number.
            return DependencyProperty.UnsetValue;
        }

        /// <summary>
        /// Extended version of converter that ensures declared convert value occurs against DynamicResource in element. 
        /// Ensures that dynamic restyling works for static resources generated at runtime.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="element"></param>
        /// <returns></returns>
        public static object Convert(string key, FrameworkElement element)
        {
            object val = Convert(key);
            // Convert(key) never returns null, so Equals is safe here; only the unset case falls
            // through to the element lookup.
            if (val.Equals(DependencyProperty.UnsetValue))
            {
                // This picks up resources added to the element tree at runtime. TryFindResource
                // returns null when the key is absent, so callers may see null rather than
                // UnsetValue.
                val = element.TryFindResource(key);
            }

            return val;
        }
    }
}
