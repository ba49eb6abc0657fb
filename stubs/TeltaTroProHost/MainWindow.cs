// Stand-in for the desktop host program's main window as the add-in API reaches it: it has no
// ribbon, bars or docking here; notifications and help requests are kept; its events are there
// for add-ins to subscribe to.
using System;
using System.Collections.Generic;
using TeltaTro.Types;

namespace TeltaTroProHost
{
    internal class MainWindow : ITeltaTroProHost
    {
        internal List<NotificationObject> Notifications { get; } = new List<NotificationObject>();

        public IRibbon HostRibbon { get { return default; } }
        public ITitleBar HostTitleBar { get { return default; } }
        public IStatusBar HostStatusBar { get { return default; } }
        public IRibbonBackStage HostBackStage { get { return default; } }
        public IRibbonQuickAccessToolbar HostQuickAccessToolbar { get { return default; } }
        public IDockingManager HostDockingManager { get { return default; } }
        public IRibbon GetFloatingWindowRibbon(IWindowInfo window) { return default; }

        public void ShowNotification(NotificationObject notify)
        {
            Notifications.Add(notify);
        }

#pragma warning disable 67
        public event EventHandler<WindowActivatedEventArgs> WindowActivated;
        public event EventHandler<WindowStateChangedEventArgs> WindowStateChanged;
        public event EventHandler<IWindowInfo> WindowShowing;
        public event EventHandler<IWindowInfo> WindowClosed;
        public event EventHandler<IWindowInfo> PreviewWindowClosing;
        public event EventHandler<IWindowInfo> WindowCreated;
        public event EventHandler<ITeltaTroControl> HelpExecuted;
        public event EventHandler<NotificationEventArgs> NotificationClicked;
        public event EventHandler<KeyBoardEventArgs> KeyPressed;
        public event EventHandler<string> SelectedRibbonTabChanged;
        public event EventHandler<LiApiCredentialsEventArgs> LiApiCredentialsChanged;
        public event EventHandler<TeltaTroProExitingEventArgs> TeltaTroProExiting;
#pragma warning restore 67

        public void OpenHelp(int contextId) { }
        public void SetHelpButtonCommand(System.Windows.Input.ICommand helpButtonCommand = null, string helpButtonToolTip = null) { }
        public void ToggleWindowTopmostBehavior(bool toggleTopmostOn) { }
        public void SetWorkspaceDirty(bool dirty) { }
    }
}
