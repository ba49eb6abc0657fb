using System.ComponentModel;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// The histogram panel of the RGB colour tool; it follows the tool's settings.
    /// </summary>
    public class ColorHistogramVm : NotifyPropertyBase
    {
        private readonly RGBColorVm _rgbColorVm;

        public ColorHistogramVm(RGBColorVm rgbColorVm)
        {
            _rgbColorVm = rgbColorVm;
        }

        public RGBColorVm RgbColorVm
        {
            get { return _rgbColorVm; }
        }

        /// <summary>
        /// Passes each change of the tool's settings on, so the panel redraws.
        /// </summary>
        public void AttachEventHandlers()
        {
            _rgbColorVm.PropertyChanged -= RgbColorVm_PropertyChanged;
            _rgbColorVm.PropertyChanged += RgbColorVm_PropertyChanged;
        }

        private void RgbColorVm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(e.PropertyName);
        }
    }
}
