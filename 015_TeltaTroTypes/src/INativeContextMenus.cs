using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace TeltaTro.Types
{
  /// <summary>
  /// Host-side access to the native WPF context menus, keyed by ContextMenuId.
  /// </summary>
  public interface INativeContextMenus
  {
    /// <summary>
    /// Sets up the menus. Call it before GetContextMenu or SetContextMenu.
    /// </summary>
    void InitializeContextMenus();

    ContextMenu GetContextMenu(ContextMenuId menuId);

    /// <summary>
    /// Replaces the WPF ContextMenu stored for the given id.
    /// </summary>
    void SetContextMenu(ContextMenuId menuId, ContextMenu menu);

    /// <summary>
    /// Determines whether [has open menu].
    /// </summary>
    /// <returns>True if has open menu</returns>
    bool HasOpenMenu();

    /// <summary>
    /// The mini toolbars are exposed as WPF Popup objects, not as IMapMiniToolBar.
    /// </summary>
    Popup MapMiniToolBar { get; }
    /// <summary>
    /// Layout counterpart of MapMiniToolBar.
    /// </summary>
    Popup LayoutMiniToolBar { get; }
  }
}
