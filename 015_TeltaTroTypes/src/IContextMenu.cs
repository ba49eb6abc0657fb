/*
 * A group of controls identified by a read-only ContextMenuId.
 */
namespace TeltaTro.Types
{
    public interface IContextMenu : IControlGroup
    {
        ContextMenuId MenuId { get; }
    }
}
