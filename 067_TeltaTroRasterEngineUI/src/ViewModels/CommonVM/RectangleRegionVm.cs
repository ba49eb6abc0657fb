namespace TeltaTro.RasterEngine.UI.ViewModels.CommonVM
{
    /// <summary>
    /// A rectangle in map coordinates (a clip region), whose typed values are checked by
    /// Calc_ClipDoubleValidationRule.
    /// </summary>
    public class RectangleRegionVm : RegionVM
    {
        private double _xMin;
        private double _yMin;
        private double _xMax;
        private double _yMax;

        public double XMin
        {
            get { return _xMin; }
            set { _xMin = value; NotifyPropertyChanged("XMin"); }
        }

        public double YMin
        {
            get { return _yMin; }
            set { _yMin = value; NotifyPropertyChanged("YMin"); }
        }

        public double XMax
        {
            get { return _xMax; }
            set { _xMax = value; NotifyPropertyChanged("XMax"); }
        }

        public double YMax
        {
            get { return _yMax; }
            set { _yMax = value; NotifyPropertyChanged("YMax"); }
        }
    }
}
