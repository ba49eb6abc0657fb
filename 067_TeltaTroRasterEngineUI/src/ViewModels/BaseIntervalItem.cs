namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// A line of an interval table (class breaks, invalid values or ranges, groups) with the
    /// validity of its limits and of the whole line, which the table's checks set.
    /// </summary>
    public class BaseIntervalItem : NotifyPropertyBase
    {
        private bool _lowerLimitIsValid;
        private bool _upperLimitIsValid;
        private bool _isIntervalLineValid;

        public bool LowerLimitIsValid
        {
            get { return _lowerLimitIsValid; }
            set
            {
                _lowerLimitIsValid = value;
                NotifyPropertyChanged("LowerLimitIsValid");
            }
        }

        public bool UpperLimitIsValid
        {
            get { return _upperLimitIsValid; }
            set
            {
                _upperLimitIsValid = value;
                NotifyPropertyChanged("UpperLimitIsValid");
            }
        }

        public bool IsIntervalLineValid
        {
            get { return _isIntervalLineValid; }
            set
            {
                _isIntervalLineValid = value;
                NotifyPropertyChanged("IsIntervalLineValid");
            }
        }
    }
}
