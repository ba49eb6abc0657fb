/*
 * Callbacks an extension returns from Load, covering new, loaded, saving and saved workspaces plus
 * the layer-control dialog; load and saving also pass the loader or persistence object.
 */
using TeltaTro.Persistence;
using TeltaTro.Windows.Dialogs;

namespace TeltaTro.WorkspaceManager.Extension
{
    public interface IWorkspaceManagerNotifications
    {
        void OnNewWorkspace();
        void OnWorkspaceLoaded(WorkSpaceLoader workspaceLoader, string filename);
        void OnWorkspaceSaving(WorkSpacePersistence workspacePersistence, string filename);
        void OnWorkspaceSaved(string filename);
        void OnLayerControlDialog(LayerControlDlg dlg);
    }
}
