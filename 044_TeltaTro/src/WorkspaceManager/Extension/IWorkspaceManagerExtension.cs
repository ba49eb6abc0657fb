/*
 * Plug-in contract: Load receives the host as IWorkspaceManager and returns the notifications
 * object it hands back to the host; Unload ends that pairing.
 */
using System;
using System.Windows.Forms;

namespace TeltaTro.WorkspaceManager.Extension
{
    public interface IWorkspaceManagerExtension
    {
        string Name
        { get; }

        string Version
        { get; }

        bool HasPropertiesDialog
        { get; }

        IWorkspaceManagerNotifications Load(IWorkspaceManager callback);
        void Unload();
        void ShowPropertiesDialog(IWin32Window owner);
    }
}
