using System;
using System.Collections.Generic;
using System.Windows;
using TeltaTro.Controls;
using TeltaTro.MelsaNex;
using TeltaTro.Types;

namespace TeltaTro.Application
{
    internal partial class TeltaTroApplication
    {
        /// <summary>
        /// The host's main window, as the add-in API holds it.
        /// </summary>
        private static ITeltaTroProHost Host => (TeltaTroProApplication.Instance as TeltaTroProApplicationImpl)?.Host;

        /// <summary>
        /// Hosts a window of the core (hwnd, when the core hands one over to be reparented) in a
        /// document or tool window container, adds it to the window list and hands it to the host
        /// in the given state; a window shown in front is made active.
        /// </summary>
        public void CreateUserControl(int winType, int windowId, DockingWindowState state, System.Drawing.Rectangle position, bool behind, out bool isWindowReparented, IntPtr hwnd = default(IntPtr))
        {
            isWindowReparented = hwnd != IntPtr.Zero;
            var type = (WindowType)winType;
            XvtHwndHost host = type == WindowType.ViewWindow ? new MapperHwndHost(type, windowId, hwnd)
                : type == WindowType.InfoToolWindow ? new InfoToolHwndHost(type, windowId, hwnd)
                : new DefaultXvtHwndHost(type, windowId, hwnd);
            FrameworkElement container = IsDocumentWindow(type)
                ? new DocumentWindowContainer(host, windowId, type, true, behind, isWindowReparented)
                : (FrameworkElement)new ToolWindowContainer(host, windowId, type);
            var winInfo = new WindowInfo(windowId, winType, MICore.Instance.CoreController.GetCaption(windowId), container)
            {
                IsReparented = isWindowReparented,
                _defaultDockState = state
            };
            InternalWindowList.Add(winInfo);

            try
            {
                _integratedMappingApplication.WindowCreated(winInfo, new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("State", state.ToString()),
                    new KeyValuePair<string, string>("Position", position.ToString())
                });
                if (state != DockingWindowState.Hidden && !behind)
                {
                    _integratedMappingApplication.SetActiveWindow(winInfo, true);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Has the host keep its floating windows above the others, or stop doing so.
        /// </summary>
        public void ToggleWindowTopmostBehavior(bool toggleTopmost)
        {
            Host?.ToggleWindowTopmostBehavior(toggleTopmost);
        }

        /// <summary>
        /// Marks the workspace as needing a save (or not) in the host.
        /// </summary>
        public void SetWorkspaceDirty(bool dirty)
        {
            Host?.SetWorkspaceDirty(dirty);
        }

        /// <summary>
        /// The value of an expression; returnType has the core give the value as its type reads it.
        /// Null while the core is not running.
        /// </summary>
        public string EvalMapBasicCommand(string command, bool returnType, bool reportErrorsToMapBasic = true)
        {
            return MICore.Instance.CoreController?.EvalMapBasicCommand(command, returnType, reportErrorsToMapBasic, null);
        }
    }
}
