/*
 * Holds the bindable settings of a map marker: symbol character, size, fill colour, visibility and
 * an error flag. Each setter raises a change notification.
 */
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.Common;


namespace TeltaTro.RasterEngine.UI.ViewModels
{  
    public class MapMarkerSymbol : NotifyPropertyBase
    {
        /// <summary>
        /// The defaults give a yellow size-24 marker whose character code lies inside the range
        /// SymbolList offers.
        /// </summary>
        private char _symbolCharCode = (char)0x37;
        private decimal _size = 24;
        private System.Windows.Media.Color _fillColor = System.Windows.Media.Colors.Yellow;
        private bool _isShown;
        private bool _hasError;
        public bool IsShown
        {
            get { return _isShown; }
            set { _isShown = value; NotifyPropertyChanged("IsShown"); }
        }

        /// <summary>
        /// Selected symbol
        /// </summary>
        public char SelectedSymbolCharCode
        {
            get { return _symbolCharCode; }
            set { _symbolCharCode = value; NotifyPropertyChanged("SelectedSymbolCharCode"); }
        }

        /// <summary>
        /// All symbols the user can select
        /// </summary>
        public System.Collections.Generic.IEnumerable<char> SymbolList
        {
            get
            {
                // Yields the 36 characters with codes 33 to 68, rebuilt on each enumeration. The
                // SelectedSymbolCharCode setter does not restrict values to this list.
                for (int i = 33; i < 69; i++)
                {
                    yield return (char)i;
                }
            }
        }

        public System.Windows.Media.Color FillColor
        {
            get { return _fillColor; }
            set { _fillColor = value; NotifyPropertyChanged("FillColor"); }
        }

        public bool HasError
        {
            get { return _hasError; }
            set { _hasError = value; NotifyPropertyChanged("HasError"); }
        }

        public decimal Size
        {
            get { return _size; }
            // Size accepts any decimal, and no range is enforced here.
            set { _size = value; NotifyPropertyChanged("Size"); }
        }
    }
}
