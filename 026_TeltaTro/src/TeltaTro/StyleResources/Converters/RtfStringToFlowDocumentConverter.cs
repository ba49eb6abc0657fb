using System;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Data;

namespace TeltaTro.StyleResources.Converters
{
    /// <summary>
    /// Converter for RTF resources containing font properties, usage
    /// </summary>
    [ValueConversion(typeof(System.String), typeof(System.Windows.Documents.FlowDocument))]
    public class RtfStringToFlowDocumentConverter : IValueConverter
    {
        /// <summary>
        /// Converts rich text string to flowdocument ready to use as another tooltip
        /// </summary>
        /// <param name="value">String containing RTF</param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns>Formatted flowdocument</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null value yields Visibility.Collapsed rather than a document, so the target
            // property must accept either type.
            if (value == null)
                return System.Windows.Visibility.Collapsed;

            string plainText = value.ToString();

            FlowDocument rtbdocument = new FlowDocument();
            // A new object is never null, so this block always runs.
            if (rtbdocument != null)
            {
                string dataFormat = DataFormats.Text;
                // Only text that begins exactly with "{\rtf" is loaded as RTF. Anything else,
                // including RTF with leading whitespace, loads as plain text.
                if (plainText.StartsWith("{\\rtf"))
                    dataFormat = DataFormats.Rtf;

                // The text is encoded as UTF-8 bytes; plain-text loading must read the same
                // encoding for non-ASCII characters to survive.
                using (var stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(plainText)))
                {
                    // An empty range at ContentEnd appends the loaded content to the new, empty
                    // document.
                    TextRange range = new TextRange(rtbdocument.ContentEnd, rtbdocument.ContentEnd);
                    range.Load(stream, dataFormat);
                }
            }

            return rtbdocument;
        }

        /// <summary>
        /// Not implemented
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
