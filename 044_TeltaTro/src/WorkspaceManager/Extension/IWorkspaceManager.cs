/*
 * Gives an extension its handle on the host: workspace file commands, the changed flag, map and
 * legend tabs, a registry key and the main form's menus, tool strips, tab control and context
 * menus. Tabs are named by int values that the add and find methods return and that RemoveTab and
 * the GetXFromTab methods take back. An extension receives this object as the argument to its Load
 * method.
 */
using System.Windows.Forms;

using TeltaTro.Mapping;
using TeltaTro.Mapping.Legends;
using TeltaTro.Windows.Controls;
using Microsoft.Win32;

namespace TeltaTro.WorkspaceManager.Extension
{
    public interface IWorkspaceManager
    {
        bool NewWorkspace();
        bool LoadWorkspace(string filename);
        void SaveWorkspace(string filename);
        /// <summary>
        /// Pairs with HasWorkspaceChanged, which reports the changed state of the open workspace.
        /// </summary>
        void MarkWorkspaceChanged();
        bool HasWorkspaceChanged();

        string LoadedWorkspaceFileName { get; }

        /// <summary>
        /// The returned int is the tab value that RemoveTab and GetMapControlFromTab accept.
        /// </summary>
        int AddMapTab(Map map);
        int FindMapTab(Map map);
        int AddLegendTab(Legend legend);
        int FindLegendTab(Legend legend);
        void RemoveTab(int tab);

        RegistryKey GetRegistryKey();
        MapControl MapControl { get; }
        MapControl GetMapControlFromTab(int tab);
        LegendControl GetLegendControlFromTab(int tab);
        LayerControl LayerControl { get; }

        Form MainForm { get; }
        MenuStrip Menu { get; }
        ToolStrip FileToolStrip { get; }
        ToolStrip MapToolStrip { get; }
        ToolStrip ToolsToolStrip { get; }
        StatusStrip StatusStrip { get; }
        System.Windows.Forms.TabControl MainTabControl { get; }
        ContextMenuStrip MapContextMenu { get; }
        ContextMenuStrip LegendContextMenu { get; }
        ContextMenuStrip GenericTabContextMenu { get; }
    }
}
