using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace DriveTime.Controls
{
    /// <summary>
    /// A button that opens its context menu below itself when clicked.
    /// </summary>
    public class DropDownButton : ToggleButton
    {
        protected override void OnClick()
        {
            base.OnClick();
            if (ContextMenu != null)
            {
                ContextMenu.PlacementTarget = this;
                ContextMenu.Placement = PlacementMode.Bottom;
                ContextMenu.IsOpen = true;
                ContextMenu.Closed += (s, e) => IsChecked = false;
            }
        }
    }
}
