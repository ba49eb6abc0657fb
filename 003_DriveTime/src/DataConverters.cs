/*
 * Converts between numbers and the text shown in WPF bindings, and maps a string collection to a
 * Visibility. Both numeric converters format with the current culture in Convert and parse with
 * that same culture in ConvertBack. Under en-US, 1234.5 is shown as "1,234.50" and reads back as
 * 1234.5. The visibility converter works in one direction only.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using DriveTime.Properties;

namespace DriveTime
{
    public class DoubleToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var converted = string.Empty;
            var input = (double?)value;

            // Null and NaN both display as empty text, and ConvertBack turns empty text back into
            // NaN, so an unset value survives a round trip.
            if (input != null && !double.IsNaN((double) input))
            {
                converted = input.Value.ToString("N2", CultureInfo.CurrentCulture);
            }

            return converted;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double converted = double.NaN;

            if (!string.IsNullOrWhiteSpace((string)value))
            {
                // These styles allow neither a sign nor an exponent, so text such as "-3" fails to
                // parse and TryParse sets converted to 0 rather than NaN.
                double.TryParse((string)value, NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out converted);
                return converted;
            }

            return converted;
        }
    }

    public class LongToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var converted = string.Empty;
            var input = (long?)value;

            if (input != null)
            {
                // N0 adds group separators and drops decimals, so 1234567 shows as "1,234,567"
                // under en-US.
                converted = string.Format(CultureInfo.CurrentCulture, "{0:N0}", input);
            }

            return converted;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var converted = 0L;

            if (!string.IsNullOrWhiteSpace((string)value))
            {
                // Only thousands separators are accepted, and signed, unparsable or out-of-range
                // text yields 0.
                long.TryParse((string)value, NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out converted);
                return converted;
            }

            return converted;
        }
    }

    public sealed class DbCollectionToVisibility : IValueConverter
    {
        public DbCollectionToVisibility()
        {
            TrueValue = Visibility.Visible;
            FalseValue = Visibility.Collapsed;
        }

        public Visibility TrueValue { get; set; }
        public Visibility FalseValue { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any value that is not a Collection<string>, null included, keeps this default.
            var visible = TrueValue;
            // DataConverter code segment execution is implemented inside a Try/Catch block.
            try
            {
                var itemCollection = value as Collection<string>;
                if (itemCollection != null)
                {
                    // A list that is empty or holds only the Choose_Database entry counts as
                    // having no choices. A list of that entry alone gives FalseValue, while that
                    // entry plus one more gives TrueValue.
                    visible = (itemCollection.Count == 0 || (itemCollection.Count == 1 && itemCollection[0] == Resources.Choose_Database)) ? FalseValue : TrueValue;
                }
            }
            catch
            {
                visible = FalseValue;
            }
            return visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
