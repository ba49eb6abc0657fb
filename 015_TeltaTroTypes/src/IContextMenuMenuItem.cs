/*
 * A context menu entry that combines the group, command, control and image contracts and adds
 * checkable and checked state.
 */
namespace TeltaTro.Types
{
    public interface IContextMenuMenuItem : IControlGroup, ICommandControl, ITeltaTroControl, IImageControl
    {
        bool IsCheckable { get; set; }
        bool IsChecked { get; set; }
    }
}
