/*
 * Looks up context menus by ContextMenuId and resets all of them, and it exposes the map and
 * layout mini toolbars.
 */
namespace TeltaTro.Types
{
    public interface IContextMenus
    {
        IContextMenu GetContextMenu(ContextMenuId type);
        void ResetAllContextMenus();
        IMapMiniToolBar MapMiniToolBar { get; }
        ILayoutMiniToolBar LayoutMiniToolBar { get; }
    }
}
