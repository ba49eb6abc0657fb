using System;
using System.IO;
using System.Windows.Data;
using TeltaTro.Controls.Models;

namespace TeltaTro.Application
{
    /// <summary>
    /// Defines the FileNameExtensionPropertyConverter class.
    /// </summary>
    class FileNameExtensionPropertyConverter : IMultiValueConverter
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
                // Runs only for exactly two bound values: the filter display text first, then the
                // dialog variable; any other count leaves everything untouched.
                if (values.Length == 2)
                {
                    var displayString = values[0] as string;
                    if (displayString != null)
                    {
                        var routeArgument = values[1] as InputDialogVariable;
                        if (routeArgument != null)
                        {
                            displayString = displayString.TrimEnd(')');
                            // Takes the text after the last '(' and before the first ';', then
                            // drops two characters. For example "Tables (*.tab;*.TAB)" gives
                            // "*.tab", which becomes "tab".
                            string newExtension =
                                displayString.Substring(displayString.LastIndexOf('(') + 1).Split(';')[0].Substring(2);

                            // The parameter must be a boxed bool; anything else throws, the catch
                            // below swallows it, and the extension property is then never set.
                            if ((bool)parameter)
                            {
                                // Path.ChangeExtension accepts the extension with or without a
                                // leading dot, so "tab" replaces whatever extension the current
                                // value has.
                                routeArgument.Value = Path.ChangeExtension(routeArgument.Value.ToString(), newExtension);
                            }
                            routeArgument.Properties["Extension"] = newExtension;
                        }
                    }
                }
            }
            catch
            {
                // ignored
            }

            // Always returns true, whether or not the conversion succeeded, so the binding target
            // never reflects failures.
            return true;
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
