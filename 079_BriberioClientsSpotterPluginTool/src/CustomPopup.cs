namespace Briberio.Clients.Spotter.Plugin.ToolPluginMapXtreme
{
    using System.Windows.Controls.Primitives;

    /// <summary>
    /// The popup of the video preview over the map. A popup is a window of its own, so it shows above
    /// the Windows Forms map that the tab hosts; its callers use only what a popup has.
    /// </summary>
    public class CustomPopup : Popup
    {
    }
}
