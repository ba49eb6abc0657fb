using System;
using System.Runtime.InteropServices;
using System.Windows;

namespace TeltaTro.Types
{
    /// <summary>
    /// One window of the host: its id and kind in the script language, its caption and the WPF
    /// element that shows it (null for windows the core draws itself). Changes go to the host as
    /// script commands.
    /// </summary>
    public class WindowInfo : CrossAppDomainObject, IWindowInfo
    {
        private string _caption;
        private bool _visible = true;
        private bool? _isDocumentWindow;

        public WindowInfo(int windowId, int windowType, string caption, FrameworkElement userControl)
        {
            WindowId = windowId;
            WindowType = (WindowType)windowType;
            _caption = caption;
            UserControl = userControl;
            CreationTime = DateTime.Now;
            ActivatedTime = CreationTime;
        }

        public int WindowId { get; }

        public WindowType WindowType { get; }

        [field: NonSerialized]
        public FrameworkElement UserControl { get; set; }

        public string WindowGroup { get; set; }

        public string MbxName { get; set; }

        public bool IsSelectedTab { get; set; }

        public string Caption
        {
            get => _caption;
            set
            {
                if (_caption != value)
                {
                    RunMapBasicCommand(string.Format("Set Window {0} Title \"{1}\"", WindowId, (value ?? "").Replace("\"", "\"\"")));
                    _caption = value;
                }
            }
        }

        public bool Visible
        {
            get => _visible;
            set
            {
                if (_visible != value)
                {
                    RunMapBasicCommand(string.Format("Set Window {0} {1}", WindowId, value ? "Show" : "Hide"));
                    _visible = value;
                }
            }
        }

        /// <summary>
        /// Whether the window is a document (by its kind, unless the host says otherwise).
        /// </summary>
        public bool IsDocumentWindow
        {
            get => _isDocumentWindow ??
                (WindowType == WindowType.ViewWindow || WindowType == WindowType.BrowserWindow ||
                WindowType == WindowType.GraphWindow || WindowType == WindowType.LayoutWindow ||
                WindowType == WindowType.ReportWindow || WindowType == WindowType.DatagridWindow ||
                WindowType == WindowType.CustomWpfDocWindow);
            set => _isDocumentWindow = value;
        }

        /// <summary>
        /// The docking state the window was created in.
        /// </summary>
        internal MelsaNex.DockingWindowState _defaultDockState;

        public bool IsReparented { get; set; }

        public bool IsEmbedded { get; set; }

        public bool IsPrismWindow { get; set; }

        public int EmbeddedParentWindowId { get; set; }

        public bool IsEmbeddedActivatable { get; set; }

        public string Name => UserControl?.Name ?? _caption;

        public DateTime CreationTime { get; }

        public DateTime ActivatedTime { get; set; }

        public bool IsHideOnCloseButton { get; set; }

        /// <summary>
        /// Takes the title the core gave the window (no statement is sent).
        /// </summary>
        public void SetWindowTitle(string title)
        {
            _caption = title;
        }

        public void Close(bool bInteractive = false)
        {
            RunMapBasicCommand(string.Format("Close Window {0}{1}", WindowId, bInteractive ? " Interactive" : ""));
        }

        public void ToggleHide()
        {
            Visible = !Visible;
        }

        /// <summary>
        /// Runs the statement that the host gives for a copy of this window.
        /// </summary>
        public void Clone()
        {
            RunMapBasicCommand(string.Format("Run Command WindowInfo({0}, WIN_INFO_CLONEWINDOW)", WindowId));
        }

        public void ActivateEmbeddedWindow()
        {
            if (IsEmbedded && IsEmbeddedActivatable)
            {
                RunMapBasicCommand(string.Format("Set Window {0} Front", WindowId));
            }
        }

        public object GetDocumentControl() => UserControl;

        private static void RunMapBasicCommand(string command)
        {
            try
            {
                TeltaTroProApplication.ApplicationInstance?.RunMapBasicCommand(command, false, false);
            }
            catch (ExternalException e)
            {
                throw new MapBasicException(e.Message, e.ErrorCode);
            }
        }
    }
}
