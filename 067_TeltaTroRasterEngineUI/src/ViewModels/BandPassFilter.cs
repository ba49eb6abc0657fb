using TeltaTro.RasterEngine.UI.Models;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// Handles data transfer with view model and view
    /// </summary>
    public class BandPassFilter : BaseVm
    {
        /// <summary>
        /// The setters do not raise change notifications, so the view only shows new values when it
        /// reads them again.
        /// </summary>
        private bool _apply;
        private int _minValue;
        private int _maxValue;
        private string _bandPassHeader;

        public BandPassFilter()
        { }

        public BandPassFilter(string header)
        {
            BandPassHeader = header;
        }


        /// <summary>
        /// Indicates whether range check should be applied on image band
        /// </summary>
        public bool Apply 
        {
            get { return _apply; }
            set { _apply = value; }
        }

        /// <summary>
        /// Min value
        /// </summary>
        [ErrorMessage("ValidationRules_Invalid_Value")]
        public int MinValue 
        { 
            get { return _minValue;}
            set { _minValue = value; }
        }

        /// <summary>
        /// Max value
        /// </summary>
        [ErrorMessage("ValidationRules_Invalid_Value")]
        public int MaxValue 
        {
            get { return _maxValue; }
            set { _maxValue = value; }
        }

        /// <summary>
        /// Holds header for Histogram control 
        /// </summary>
        public string BandPassHeader
        {
            get { return _bandPassHeader; }
            set { _bandPassHeader = value; }
        }
    }
}
