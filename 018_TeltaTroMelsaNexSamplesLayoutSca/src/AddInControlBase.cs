using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Controls;


namespace TeltaTro.MelsaNex.Samples.LayoutScaleBarAddIn
{
    /// <summary>
    /// Custom control base class
    /// </summary>
    public class AddInControlBase : UserControl, INotifyPropertyChanged
    {
        #region Public Members
        /// <summary>
        /// Control width for resizable controls
        /// </summary>
        public double ControlWidth
        {
            get
            {
                return _width;
            }
            set
            {
                // Writes are silently dropped while CanResize is false, so CanResize must be set
                // first; a size assigned earlier is not reapplied when resizing is enabled later.
                if(_canResize)
                {
                    _width = value;
                }
                
            }
        }

        /// <summary>
        /// Control height for resizable controls
        /// </summary>
        public double ControlHeight
        {
            get
            {
                return _height;
            }
            set
            {
                // Same rule as ControlWidth: the height is ignored unless CanResize is already
                // true.
                if (_canResize)
                {
                    _height = value;
                }
            }
        }

        /// <summary>
        /// Flag to determine if the control can be resized
        /// </summary>
        public bool CanResize
        {
            get
            {
                return _canResize;
            }
            set
            {
                _canResize = value;
                // Only CanResize raises PropertyChanged, so bindings are not told about
                // ControlWidth or ControlHeight changes.
                OnPropertyChanged("CanResize");
            }
        }
        #endregion Public Members

        #region INotifyPropertyChanged Members
        /// <summary>
        /// This event is fired when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called when property changed.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // With no subscribers this does nothing. CallerMemberName supplies the name when a
            // setter calls it without an argument.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion INotifyPropertyChanged Members

        #region Private Members
        /// <summary>
        /// Private Control width
        /// </summary>
        private double _width;

        /// <summary>
        /// Private Control height
        /// </summary>
        private double _height;

        /// <summary>
        /// Private field to indicate if the control can be resized
        /// </summary>
        private bool _canResize;
        #endregion Private Members
    }
}
