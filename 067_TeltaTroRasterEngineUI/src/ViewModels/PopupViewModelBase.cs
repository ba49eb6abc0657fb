using System;
namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// Root type for dialog view models.
    /// </summary>
    public class PopupViewModelBase : NotifyPropertyBase
    {
        /// <summary>
        /// Left null unless the host assigns it, so callers must null-check before invoking help.
        /// </summary>
        public Action<HelpTopic> HelpInvoker;
    }
}
