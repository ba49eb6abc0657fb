// Stand-in for the paid WPF ribbon library's context menu: the plain WPF context menu.
namespace ActiproSoftware.Windows.Controls.Ribbon.Controls
{
    public class ContextMenu : System.Windows.Controls.ContextMenu
    {
    }
}
