/*
 * Maps a standard date and time format specifier to a localized sample string, for the date format
 * dialog to show what each specifier produces. It uses the same fifteen keys as the description
 * converter, with values read from the matching example resources. A static table is built once
 * and then only read, so all instances share it. Misses and errors return null, and conversion
 * back is not supported.
 */
using System;
using System.Collections.Generic;
using System.Windows.Data;
using TeltaTro.StyleResources.Properties;

namespace TeltaTro.StyleResources.Converters
{
    /// <summary>
    /// Converter that converts a time format specifier to its example for use in the date format dialog
    /// </summary>
    public class TimeFormatSpecifierToExampleConverter : IValueConverter
    {
        /// <summary>
        /// Case-sensitive keys: "m" and "M" are not interchangeable, and only the lowercase "m" is
        /// present, so "M" finds nothing.
        /// </summary>
        private static Dictionary<string, string> FormatExample;

        /// <summary>
        /// Static constructor, so the table is ready before any Convert call; a repeated key would
        /// throw during type initialization.
        /// </summary>
        static TimeFormatSpecifierToExampleConverter()
        {
            FormatExample = new Dictionary<string, string>
            {
                { "d", TeltaTro.StyleResources.Properties.Resources.FormatSpecifier_d_Example},
                { "D", TeltaTro.StyleResources.Properties.Resources.FormatSpecifier_D1_Example},
                { "f", TeltaTro.StyleResources.Properties.Resources.FormatSpecifier_f_Example},
                { "F", TeltaTro.StyleResources.Properties.Resources.FormatSpecifier_F1_Example},
                { "g", TeltaTro.StyleResources.Properties.Resources.FormatSpecifier_g_Example},
                { "G", TeltaTro.StyleResources.Properties.Resources.FormatSpecifier_G1_Example},
                { "m", TeltaTro.StyleResources.Properties.Resources.FormatSpecifier_m_Example},
                { "o", TeltaTro.StyleResources.Properties.Resources.FormatSpecifier_o_Example},
                { "r", TeltaTro.StyleResources.Properties.Resources.FormatSpecifier_r_Example},
                { "s", TeltaTro.StyleResources.Properties.Resources.FormatSpecifier_s_Example},
                { "t", TeltaTro.StyleResources.Properties.Resources.FormatSpecifier_t_Example},
                { "T", TeltaTro.StyleResources.Properties.Resources.FormatSpecifier_T1_Example},
                { "u", TeltaTro.StyleResources.Properties.Resources.FormatSpecifier_u_Example},
                { "U", TeltaTro.StyleResources.Properties.Resources.FormatSpecifier_U1_Example},
                { "y", TeltaTro.StyleResources.Properties.Resources.FormatSpecifier_y_Example},
            };
        }
        /// <summary>
        /// Convert the format specifier to its example
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType,
                    object parameter, System.Globalization.CultureInfo culture)
        {
            // Default result when the value is null, the key is missing, or the lookup throws; for
            // example "U" returns the FormatSpecifier_U1_Example text, while "z" returns null.
            string retVlaue = null;
            try
            {
                // The null checks keep value.ToString from throwing on an empty binding source.
                if (value != null && FormatExample != null)
                {
                    var key = value.ToString();
                    // The return value of TryGetValue is ignored, because a miss already leaves
                    // retVlaue null.
                    FormatExample.TryGetValue(key, out retVlaue);
                }
            }
            catch (Exception)
            { }
            return retVlaue;
        }

        /// <summary>
        /// convert the example to format specifier. not implemented
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType,
                    object parameter, System.Globalization.CultureInfo culture)
        {
            // Always throws, so this converter suits one-way bindings only.
            throw new NotImplementedException();
        }
    }
}
