/*
 * Maps a standard date and time format specifier such as "d" or "T" to a localized description for
 * display through a WPF binding. A static table is filled once from string resources and then only
 * read by Convert, so every instance shares it. Lookups that miss or fail yield null instead of
 * throwing, and the converter works in one direction only.
 */
using System;
using System.Collections.Generic;
using System.Windows.Data;
using TeltaTro.StyleResources.Properties;

namespace TeltaTro.StyleResources.Converters
{
    /// <summary>
    /// Converter that converts a time format specifier to its corresponding description
    /// </summary>
    public class TimeFormatSpecifierToDesciptionConverter : IValueConverter
    {
        /// <summary>
        /// Keys use the default case-sensitive string comparer, so "d" and "D" select different
        /// entries, matching the separate short-date and long-date meanings of those specifiers.
        /// </summary>
        private static Dictionary<string, string> FormatDesc;

        /// <summary>
        /// Runs once before the type is first used; a duplicate key in the initializer would make
        /// Add throw here, and the type would then fail to initialize on every later use.
        /// </summary>
        static TimeFormatSpecifierToDesciptionConverter()
        {
            FormatDesc = new Dictionary<string, string>
            {
                { "d", TeltaTro.StyleResources.Properties.Resources.FormatSpecifier_d_Desc},
                { "D", TeltaTro.StyleResources.Properties.Resources.FormatSpecifier_D1_Desc},
                { "f", TeltaTro.StyleResources.Properties.Resources.FormatSpecifier_f_Desc},
                { "F", TeltaTro.StyleResources.Properties.Resources.FormatSpecifier_F1_Desc},
                { "g", TeltaTro.StyleResources.Properties.Resources.FormatSpecifier_g_Desc},
                { "G", TeltaTro.StyleResources.Properties.Resources.FormatSpecifier_G1_Desc},
                { "m", TeltaTro.StyleResources.Properties.Resources.FormatSpecifier_m_Desc},
                { "o", TeltaTro.StyleResources.Properties.Resources.FormatSpecifier_o_Desc},
                { "r", TeltaTro.StyleResources.Properties.Resources.FormatSpecifier_r_Desc},
                { "s", TeltaTro.StyleResources.Properties.Resources.FormatSpecifier_s_Desc},
                { "t", TeltaTro.StyleResources.Properties.Resources.FormatSpecifier_t_Desc},
                { "T", TeltaTro.StyleResources.Properties.Resources.FormatSpecifier_T1_Desc},
                { "u", TeltaTro.StyleResources.Properties.Resources.FormatSpecifier_u_Desc},
                { "U", TeltaTro.StyleResources.Properties.Resources.FormatSpecifier_U1_Desc},
                { "y", TeltaTro.StyleResources.Properties.Resources.FormatSpecifier_y_Desc},
            };
        }
        /// <summary>
        /// Convert the format specifier to its description
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType,
                    object parameter, System.Globalization.CultureInfo culture)
        {
            // TryGetValue writes null on a miss, so this stays null for a null value or an unknown
            // specifier; for example "x" returns null, while "T" returns the
            // FormatSpecifier_T1_Desc text.
            string retVlaue = null;
            try
            {
                if(value != null && FormatDesc != null)
                {
                    // ToString lets a non-string value such as the char 'd' match the key "d".
                    var key = value.ToString();
                    FormatDesc.TryGetValue(key, out retVlaue);
                }
            }
            catch(Exception)
            { }
            return retVlaue;
        }

        /// <summary>
        /// convert the description to format specifier. not implemented
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType,
                    object parameter, System.Globalization.CultureInfo culture)
        {
            // Bindings that use this converter must be one-way, because this call always throws.
            throw new NotImplementedException();
        }
    }
}
