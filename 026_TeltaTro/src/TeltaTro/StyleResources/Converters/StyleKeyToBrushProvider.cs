using System;
using System.Windows;
using System.Windows.Media;

namespace TeltaTro.StyleResources.Converters
{
    /// <summary>
    /// Converts the key from the StyleValues library to a brush (the value is a colour).
    /// </summary>
    public static class StyleKeyToBrushProvider
    {
        /// <summary>
        /// The brush of the key's colour; UnsetValue when the key has no colour.
        /// </summary>
        public static object Convert(string key)
        {
            string val = StyleProvider.GetStyleValue(key);
            if (!string.IsNullOrWhiteSpace(val))
            {
                return new BrushConverter().ConvertFromInvariantString(val);
            }
            return DependencyProperty.UnsetValue;
        }

        /// <summary>
        /// The brush of the key as the element sees it: a brush resource of that key in the
        /// element's scope, else the key's colour.
        /// </summary>
        public static object Convert(string key, FrameworkElement element)
        {
            return element?.TryFindResource(key) as Brush ?? Convert(key);
        }
    }
}
