using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace TeltaTro.StyleResources.Converters
{
    /// <summary>
    /// Converter which converts a Text to DateTime and vice versa
    /// </summary>
    public class TextToDateTimeConveter : IValueConverter
    {
        /// <summary>
        /// Convert the DateTime value to text
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType,
                    object parameter, System.Globalization.CultureInfo culture)
        {
            // Any value that is not a DateTime, including null, shows today's date instead of an
            // empty box.
            string displayValue = DateTime.Now.ToShortDateString();
            switch (value)
            {
                case DateTime valueTime:
                    {
                        try
                        {
                            // The short date pattern comes from the thread's current culture, not
                            // the culture argument, and ConvertBack must parse with the same
                            // culture.
                            displayValue = valueTime.ToShortDateString();
                        }
                        catch(Exception)
                        {
                            displayValue = DateTime.Now.ToShortDateString();
                        }
                    }
                    break;
            }
            return displayValue;
        }

        /// <summary>
        /// Convert the text to DateTime
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType,
                    object parameter, System.Globalization.CultureInfo culture)
        {
            // Null input yields the current date and time; text that fails to parse is reported
            // to the binding as a conversion error.
            DateTime valueTime = DateTime.Now;

            try
            {
                // ParseExact with "d" accepts only the current culture's short date pattern; for
                // example "3/5/2024" parses in en-US but throws in a culture that uses
                // day.month.year.
                if (value != null)
                    valueTime = DateTime.ParseExact(value.ToString(), "d", System.Globalization.CultureInfo.CurrentCulture);
            }
            catch(Exception)
            {
                return DependencyProperty.UnsetValue;
            }
            return valueTime;
        }
    }
}
