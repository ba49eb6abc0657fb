using System.Collections.Generic;
using System.Linq;
using TeltaTro.RasterEngine.UI.Resources;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// Delimiters of a delimited text file.
    /// </summary>
    public enum Delimiters
    {
        Tab,
        Space,
        Comma,
        UserDefined
    }

    /// <summary>
    /// The delimiter of a text file: the choices (localized name and character) and the
    /// character in use, which follows the choice.
    /// </summary>
    public class ExportDelimiter : NotifyPropertyBase
    {
        private static readonly Dictionary<Delimiters, char> Characters = new Dictionary<Delimiters, char>
        {
            { Delimiters.Tab, '\t' },
            { Delimiters.Space, ' ' },
            { Delimiters.Comma, ',' },
            // The user-defined character is found in the file; the option itself splits nothing.
            { Delimiters.UserDefined, '\0' }
        };

        private char _delimiter;

        public ExportDelimiter(IEnumerable<Delimiters> delimiters)
        {
            DelimiterOptions = new KeyValueSelectorVm<string, char>();
            DelimiterOptions.SetValue(delimiters.Select(d => new KeyValuePair<string, char>(Strings.ResourceManager.GetString(d.ToString()), Characters[d])));
            DelimiterOptions.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == "SelectedIndex" && DelimiterOptions.SelectedIndex >= 0)
                {
                    Delimiter = DelimiterOptions.SelectedValue.Value;
                }
            };
        }

        public KeyValueSelectorVm<string, char> DelimiterOptions { get; private set; }

        public char Delimiter
        {
            get { return _delimiter; }
            set
            {
                _delimiter = value;
                NotifyPropertyChanged("Delimiter");
            }
        }
    }
}
