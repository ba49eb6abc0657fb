using System;
using System.Text.RegularExpressions;
using System.Windows.Data;

namespace TeltaTro.Application
{
    /// <summary>
    /// Builds a file name from a base value, filter display text and a colon-separated list of
    /// "pattern=replacement" rules passed as the parameter.
    /// </summary>
    class PlaceHolderReplaceMultiValueConverter : IMultiValueConverter
    {
        /// <summary>
        /// Converts the values using the parameter.
        /// </summary>
        /// <param name="values">The values.</param>
        /// <param name="targetType">The target type.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>Returns an object.</returns>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (values.Length == 2 && parameter is string)
                {
                    var fileName = values[0].ToString();
                    string extension = "";
                    try
                    {
                        string displayString = ((string)values[1]).TrimEnd(')');
                        // Drops only one character here, so the dot is kept. For example "Tables
                        // (*.tab;*.TAB)" gives ".tab", which can be appended directly to the name.
                        extension = displayString.Substring(displayString.LastIndexOf('(') + 1).Split(';')[0].Substring(1);
                    }
                    catch
                    {
                        // Missing or malformed filter text just means no extension is appended;
                        // the file name is still produced.
                        extension = "";
                    }
                    foreach (var expSplit in ((string)parameter).Split(':'))
                    {
                        // Pairs that do not split into exactly two parts, such as ones whose
                        // pattern or replacement contains '=', are skipped silently.
                        var expParts = expSplit.Split('=');
                        if (expParts.Length == 2)
                        {
                            // The left part is treated as a regular expression, so metacharacters
                            // in it need escaping. Rules are applied in order, each on the
                            // previous result.
                            fileName = Regex.Replace(fileName, expParts[0], expParts[1], RegexOptions.IgnoreCase);
                        }
                    }

                    return fileName + extension;
                }
            }
            catch
            {
                // ignored
            }

            // Returned when the inputs do not match or when a bad regex or a null value throws.
            return "";
        }

        /// <summary>
        /// Convert back function
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetTypes">The targettypes.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>Returns an array of objects.</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter,
            System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
