using System;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// An item of a selector list that reports when its selection changes.
    /// </summary>
    public interface ISelectable
    {
        bool IsSelected { get; set; }

        event EventHandler<EventArgs> ItemSelected;
    }
}
