using System;
using System.Windows;
using System.Windows.Data;

namespace TeltaTro.StyleResources.Converters
{
    /// <summary>
    /// Converts the key from the StyleValues library to a FontWeight.  The actual value must be a FontWeight.
    /// Note that most of the time, these dictionaries will be brought in as typographies
    /// </summary>
    public class StyleKeyToFontWeight : IValueConverter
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
            // As with the double provider, the bound value is ignored and the parameter must be
            // the key string.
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
        /// <param name="key"></param>
        /// <returns>Properly formatted FontWeight if found, otherwise DependencyProperty.UnsetValue</returns>
        public static object Convert(string key)
        {
            string val = StyleProvider.GetStyleValue(key);
            if (!string.IsNullOrWhiteSpace(val))
            {
                // FontWeightConverter throws on unknown names such as "Heavyish", and the empty
                // catch turns any such failure into UnsetValue.
                try
                {
                    // Accepts named weights like "Bold" or "SemiBold" as well as numeric weights
                    // like "600".
                    return (FontWeight)new System.Windows.FontWeightConverter().ConvertFromString(val);
                }
                catch { }
            }
            return DependencyProperty.UnsetValue;
        }

        /// <summary>
        /// Provides conversion for both static and dynamic resources except those that are defined dynamically.
        /// If not found, attempts to find dynamically defined value in element resource tree. 
        /// </summary>
        /// <param name="key"></param>
        /// <param name="element"></param>
        /// <returns></returns>
        public static object Convert(string key, FrameworkElement element)
        {
            object val = Convert(key);
            // Convert(key) never returns null, so Equals is safe; only a missing or unparseable
            // style value triggers the tree lookup.
            if (val.Equals(DependencyProperty.UnsetValue))
            {
                // This may yield null, or an object that is not a FontWeight, when the key is
                // absent or differently typed.
                val = element.TryFindResource(key);
            }

            return val;
        }
    }
}
