/*
 * Carries a changed property's name together with a RaiseNotification flag, which handlers can
 * read and also change after construction.
 */
using System.ComponentModel;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class CustomPropertyChangedEventArgs : PropertyChangedEventArgs
    {
        public CustomPropertyChangedEventArgs(string propertyName, bool raise)
            : base(propertyName)
        {
            this.RaiseNotification = raise;
        }

        public bool RaiseNotification { get; set; }
    }
}
