using System;
using System.Windows.Data;
using System.Globalization;

namespace TeltaTro.StyleResources.Converters
{
    /// <summary>
    /// Text converter that concatenates the given multiple values into a single string.
    /// </summary>
    public class HelpTextConverter : IMultiValueConverter
    {
        /// <summary>
        /// Converts value into a concatenated string
        /// </summary>
        /// <param name="values">The value from the TextBox and IsMouseOver together in object array</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param> 
        /// <returns>The concatenated string from the values parameter</returns>
        public object Convert(object[] values, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            string result = string.Empty;
            // Two values give "text||hint". Any other count except four gives an empty string, and
            // with four, values[3] must not be null.
            if (values.Length == 2)
                result = string.Format("{0}||{1}", values[0], values[1]);
            else if (values.Length == 4)
            {
                bool lostFocus = false;
                // TryParse leaves lostFocus false for anything other than "True" or "False", so
                // unparseable input takes the three-part branch.
                bool.TryParse(values[3].ToString(), out lostFocus);
                // After focus is lost the third value is dropped. Otherwise it sits between the
                // others, e.g. "A||C||B".
                if (lostFocus)
                    result = string.Format("{0}||{1}", values[0], values[1]);
                else
                    result = string.Format("{0}||{1}||{2}", values[0], values[2], values[1]);
            }

            return result;
        }

        /// <summary>
        /// Converts back the TextBox values from string. (Not Implemented)
        /// </summary>
        /// <param name="value">The value from the WatermarkText</param>
        /// <param name="targetTypes">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param> 
        /// <returns>An object array containing the TextBox values</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter,
                            System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
