namespace TeltaTro.RasterEngine.UI.ViewModels.Gridding
{
    /// <summary>
    /// One range of a numeric grouping, from LowerLimit to UpperLimit, within the data's
    /// MinValue to MaxValue.
    /// </summary>
    public class NumericalRange : BaseIntervalItem
    {
        private double _lowerLimit;
        private double _upperLimit;

        public NumericalRange()
        {
            // A new range starts out valid, as the other interval lines do.
            LowerLimitIsValid = true;
            UpperLimitIsValid = true;
            IsIntervalLineValid = true;
        }

        public double MinValue { get; set; }

        public double MaxValue { get; set; }

        public double LowerLimit
        {
            get { return _lowerLimit; }
            set
            {
                _lowerLimit = value;
                NotifyPropertyChanged("LowerLimit");
            }
        }

        public double UpperLimit
        {
            get { return _upperLimit; }
            set
            {
                _upperLimit = value;
                NotifyPropertyChanged("UpperLimit");
            }
        }
    }
}
