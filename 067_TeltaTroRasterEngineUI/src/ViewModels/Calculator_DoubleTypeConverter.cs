/*
 * Converts between double values and text for bindings, handing display formatting to
 * DoubleTypeConverter.GetDisplayDoubleValue. Used as a markup extension, it returns one lazily
 * created DoubleTypeConverter that all uses share, not an instance of this class.
 */
using TeltaTro.RasterEngine.UI.PropertyGrid;
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Data;
using System.Windows.Markup;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class Calculator_DoubleTypeConverter : MarkupExtension, IValueConverter
    {
        private static IValueConverter _converter;

        public static Func<Tuple<bool, int>> DecimalPrecision;

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return _converter ?? (_converter = new DoubleTypeConverter());
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if(!(value is Double))
                return value;

            return DoubleTypeConverter.GetDisplayDoubleValue((Double)value, parameter);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Failed input returns a message string rather than a double. Parsing here also
            // accepts exponents, so "1e3" gives 1000.
            if (String.IsNullOrEmpty(value as String))
                 return "Please enter a valid number";

            double newValue;
            if(!double.TryParse(value as string, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent, Thread.CurrentThread.CurrentCulture, out newValue))
                return "Please enter a valid number";

            return newValue;
        }
    }

}
