using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Data;

namespace TeltaTro.StyleResources.Converters
{
    /// <summary>
    /// A name made from a pattern: each "pattern=replacement" pair of the parameter (pairs split
    /// by ':') is applied in turn to the bound text as a regular expression, ignoring case, and
    /// the extension given at construction is appended. Empty when the pattern cannot be applied.
    /// </summary>
    public class PlaceHolderReplaceValueConverter : IValueConverter
    {
        private readonly string _extension;

        public PlaceHolderReplaceValueConverter(string extension)
        {
            _extension = extension;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                var name = value.ToString();
                foreach (var pair in ((string)parameter).Split(':'))
                {
                    var parts = pair.Split('=');
                    if (parts.Length == 2)
                    {
                        name = Regex.Replace(name, parts[0], parts[1], RegexOptions.IgnoreCase);
                    }
                }
                return name + _extension;
            }
            catch (Exception)
            {
                return "";
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
