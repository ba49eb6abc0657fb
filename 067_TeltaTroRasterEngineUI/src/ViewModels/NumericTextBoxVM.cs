/*
 * Holds the bindable state of a numeric text box: the entered text, which starts empty, a
 * read-only flag, which starts false, and an enabled flag, which starts true. Each setter stores
 * the value and notifies without comparing it to the old one.
 */
namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class NumericTextBoxVM : NotifyPropertyBase
    {
        #region private props
        private string _enteredText = string.Empty;
        private bool _isReadOnly;
        private bool _isEnabled = true;
        #endregion
        #region public props
        public string EnteredText
        {
            get { return _enteredText; }
            set
            {
                _enteredText = value;
                NotifyPropertyChanged("EnteredText");
            }
        }

        public bool IsReadOnly
        {
            get { return _isReadOnly; }
            set
            {
                _isReadOnly = value;
                NotifyPropertyChanged("IsReadOnly");
            }
        }
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                _isEnabled = value;
                NotifyPropertyChanged("IsEnabled");
            }
        }
        #endregion
    }
}
