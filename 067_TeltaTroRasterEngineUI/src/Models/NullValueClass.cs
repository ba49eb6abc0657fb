/*
 * Bindable null-value settings. Only NullValueColor raises a change notification. Its default is
 * the all-zero Color until a value is assigned.
 */
using System.Windows.Media;
using TeltaTro.RasterEngine.UI.ViewModels;

namespace TeltaTro.RasterEngine.UI.Models
{
    public class NullValueClass : NotifyPropertyBase
    {
        public bool UseNullForUndefinedRange { get; set; }

        public float NullValue { get; set; }

        public string NullValueLabel { get; set; }
        private Color _nullValueColor;
        public Color NullValueColor
        {
            get
            {
                return _nullValueColor;
            }
            set
            {
                _nullValueColor = value;
                NotifyPropertyChanged("NullValueColor");
            }
        }
        public NullValueClass()
        {
        }
    }
}
