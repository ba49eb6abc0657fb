using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace Lanbevel.NOAAStormGenerator.Presentation.Infrastructure
{
    /// <summary>
    /// Negates a bool binding; the value must be a bool or the cast throws.
    /// </summary>
    public class InverseBool : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return !(bool)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Negates the value on the way back as well, so two-way bindings keep the source
            // consistent with the target.
            return !(bool)value;
        }

        /// <summary>
        /// Lets the converter be used as a markup extension by returning this instance.
        /// </summary>
        public object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
