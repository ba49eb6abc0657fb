using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using TeltaTro.MelsaNex.Interop;
using TeltaTro.MelsaNex.NativeInterop;
using TeltaTro.Types;
using HWND = TeltaTro.MelsaNex.NativeInterop.HWND;

namespace TeltaTro.Application
{
    /// <summary>
    /// Hosts a native child window inside WPF, forwarding focus, sizing, mouse events and
    /// context-menu opening.
    /// </summary>
    internal class XvtHwndHost : HwndHost, IXvtHwndHost
    {
        /// <summary>
        /// Set when a context menu is opened or a right button press is seen, so the next key or
        /// button message can close it.
        /// </summary>
        protected bool _isMenuOpen;
        internal const int _hostId = 2;

        private const int EventViewChanged = 17;
        private const int EventMapMouseDoubleClicked = 37;
        private const int EventMapMouseReleased = 25;
        private const int EventMapMouseClicked = 26;

        public WindowType WinType { get; protected set; }
        public int WindowId { get; protected set; }
        public ContextMenuId MenuId { get; protected set; }
        IntPtr IXvtHwndHost.Hwnd { get { return _childHwnd; } }

        protected IntPtr _childHwnd = IntPtr.Zero;

        [DllImport("user32.dll")]
        static extern bool ClientToScreen(IntPtr hWnd, ref System.Drawing.Point lpPoint);

        public XvtHwndHost(WindowType winType, int windowId, IntPtr childHwnd)
        {
            WinType = winType;
            WindowId = windowId;
            Focusable = true;

            this._childHwnd = childHwnd;
            MenuId = MenuIdFromWinType(winType);
           
            // The child stays disabled until BuildWindowCore parents it, so it takes no input
            // before it is placed in the WPF tree.
            if (childHwnd != IntPtr.Zero)
                NativeMethods.EnableWindow(new HWND(childHwnd), false );
        }

        //--- EVENTS --------------------------------------------

        #region Events
        private event EventHandler _mouseMove;
        event EventHandler IXvtHwndHost.MouseMove
        {
            add { _mouseMove += value; }
            remove { _mouseMove -= value; }
        }

        private event EventHandler _mouseLeave;
        event EventHandler IXvtHwndHost.MouseLeave
        {
            add { _mouseLeave += value; }
            remove { _mouseLeave -= value; }
        }

        private event EventHandler<Rect> _windowPosChanged;
        event EventHandler<Rect> IXvtHwndHost.WindowPosChanged
        {
            add { _windowPosChanged += value; }
            remove { _windowPosChanged -= value; }
        }

        // ViewWindowMouseMove event, this is different from Form.MouseMove event.  Form.MouseMove
        // is thrown when the form responds to mouse move messages.  It is used to handle tool 
        // interactions with the mouse.  TeltaTroApplication.ViewWindowMouseMove is thrown 
        // whenever MapBasic throws the ViewChanged event for maps and frames and the
        // ViewChanged event for Graph Older windows.  Unlike Windows.MouseMove event, the
        // TeltaTroApplication.ViewWindowMouseMove event is it thrown no matter what tool button
        // is selected.  
        internal static event EventHandler<MouseMoveEventArgs> ViewWindowMouseMove;
        private void OnViewWindowMouseMove(int x, int y)
        {
            if ((ViewWindowMouseMove != null) && (WinType == WindowType.ViewWindow) && !TeltaTroProApplicationImpl.CheckIfEventSuspended(EventViewChanged))
            {
                TeltaTroPro.ViewWindowMouseMoveInfo viewWindowXYinfo = (TeltaTroPro.ViewWindowMouseMoveInfo)MICore.Instance.CoreController.GetViewWindowMouseInfo(WindowId, x, y);
                IWindowInfo winInfo = null;
                if (TeltaTroApplication.Instance != null)
                    winInfo = TeltaTroApplication.Instance.Windows.FromId(this.WindowId);
                ViewWindowMouseMove(this, new MouseMoveEventArgs(winInfo, new Point(x, y), new Point(viewWindowXYinfo.MapX, viewWindowXYinfo.MapY)));
            }
        }

        internal static event EventHandler<MapMouseButtonEventArgs> ViewWindowMouseDown;
        internal static event EventHandler<MapMouseButtonEventArgs> ViewWindowMouseUp;
        internal static event EventHandler<MapMouseButtonEventArgs> ViewWindowMouseDoubleClick;

        /// <summary>
        /// Picks the first non-suspended event by priority: double click, then release, then press;
        /// returns whether a handler marked it handled.
        /// </summary>
        private bool ViewWindowMouseButtonEventHandler(int x, int y, bool bMouseUpEvent, bool bMouseDoubleClick, MouseButton mouseBtn)
        {
            EventHandler<MapMouseButtonEventArgs> mouseEvent = null;
            bool handled = false;

            if (bMouseDoubleClick && !TeltaTroProApplicationImpl.CheckIfEventSuspended(EventMapMouseDoubleClicked))
                mouseEvent = ViewWindowMouseDoubleClick;
            else if (bMouseUpEvent && !TeltaTroProApplicationImpl.CheckIfEventSuspended(EventMapMouseReleased))
                mouseEvent = ViewWindowMouseUp;
            else if (!TeltaTroProApplicationImpl.CheckIfEventSuspended(EventMapMouseClicked))
                mouseEvent = ViewWindowMouseDown;

            if ((mouseEvent != null) && (WinType == WindowType.ViewWindow))
            {
                TeltaTroPro.ViewWindowMouseMoveInfo viewWindowXYinfo = (TeltaTroPro.ViewWindowMouseMoveInfo)MICore.Instance.CoreController.GetViewWindowMouseInfo(WindowId, x, y);
                IWindowInfo winInfo = null;
                if (TeltaTroApplication.Instance != null)
                    winInfo = TeltaTroApplication.Instance.Windows.FromId(this.WindowId);
                MapMouseButtonEventArgs e = new MapMouseButtonEventArgs(winInfo, new Point(x, y),
                    new Point(viewWindowXYinfo.MapX, viewWindowXYinfo.MapY), mouseBtn);
                // this is a copy of the code generated by RaiseEvent for handling events, break out if event was handled during a previous event 

                foreach (EventHandler<MapMouseButtonEventArgs> t in mouseEvent.GetInvocationList())
                {
                    if (e.Handled)
                        break;

                    t(this, e);
                }
                handled = e.Handled;
                e.Dispose();    // It's safe to do this explicitly, since the handler cannot have kept a reference on this object.
            }
            return handled;
        }

        #endregion

        public void SetFocusToContent()
        {
            if (_childHwnd != IntPtr.Zero)
            {   
                // Focus is set only when it is elsewhere, avoiding a repeat focus message to the
                // child.
                var inFocus = NativeMethods.GetFocus().DangerousGetHandle();                 //use GetFocus to determine if this control has focus.

                if (inFocus != _childHwnd)
                    NativeMethods.SetFocus(_childHwnd);
            }          
        }

        // intercepts wpf calls to set focus so we can better handle the wndProc setfocus message
        protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
            {
            if (_childHwnd != IntPtr.Zero)
            {
                var inFocus = NativeMethods.GetFocus().DangerousGetHandle();                 //use GetFocus to determine if this control has focus.
                if (inFocus != _childHwnd)
                    NativeMethods.SetFocus(_childHwnd);
                // Marked handled only when a child exists, so WPF does not move focus on itself.
                e.Handled = true;           // reset handling on this control can cause errors elsewhere
            }
        }

        protected override HandleRef BuildWindowCore(HandleRef hwndParent)
        {
            // Re-enables the child disabled in the constructor once it is given its WPF parent.
            NativeMethods.EnableWindow(new HWND(_childHwnd), true);
            NativeMethods.SetParent(new HWND(_childHwnd), new HWND(hwndParent.Handle));
            return new HandleRef(this, new HWND(_childHwnd).DangerousGetHandle());
        }

        protected override void OnWindowPositionChanged(Rect rcBoundingBox)
        {
            if (_childHwnd != IntPtr.Zero)
            {
                // Bounds are cast to int, so fractional sizes are truncated.
                NativeMethods.MoveWindow(_childHwnd, (int)rcBoundingBox.X, (int)rcBoundingBox.Y, (int)rcBoundingBox.Width, (int)rcBoundingBox.Height, true);
                _windowPosChanged?.Invoke(this, rcBoundingBox);
               base.OnWindowPositionChanged(rcBoundingBox);
            }
        }

        protected override void DestroyWindowCore(HandleRef hwnd)
        {
            // Skipped once disposed, because Dispose clears _childHwnd.
            if ((_childHwnd != IntPtr.Zero) && !_disposed)
                NativeMethods.DestroyWindow(new HWND(hwnd.Handle));
        }
        
        /// <summary>
        /// This function gets called a lot more often than you'd think from window 
        /// message passing to help make the "controls" more responsive to mouse and
        /// key events.  Which is why there is a mood for concern... as these actions
        /// may effect the overall performance of the application.
        /// </summary>
        protected override IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            const int MK_RBUTTON = 0x0002;

            // The flag is cleared on every message, so it only carries over within one message's
            // handling.
            _isMenuOpen = false;
            handled = false;

            if (TeltaTroApplication.Instance == null)
                return IntPtr.Zero;

            if (this.MenuId == ContextMenuId.NoContextMenu)
                return IntPtr.Zero;

            // In browser windows a cursor message during a held right button opens the context
            // menu at position 0,0.
            if ((WinType == WindowType.BrowserWindow) && (msg == (int)WM.WM_SETCURSOR))
            {
                if (Mouse.RightButton == MouseButtonState.Pressed)
                {
                    TeltaTroApplication.Instance.OpenContextMenuOrRePositionContextMenu((int)this.WinType, (int)this.MenuId, 0.0, 0.0);
                    _isMenuOpen = true;
                    return IntPtr.Zero;
                }
            }

            switch (msg)
            {
                case (int)WM.WM_KEYDOWN:            // 0x0100
                case (int)WM.WM_SYSKEYDOWN:         // 0x0104
                case (int)WM.WM_LBUTTONDOWN:
                case (int)WM.WM_LBUTTONDBLCLK:
                case (int)WM.WM_MBUTTONDOWN:
                case (int)WM.WM_MBUTTONDBLCLK:
                case (int)WM.WM_MOUSEHWHEEL:
                    {
                        if (_isMenuOpen)
                        {
                            TeltaTroApplication.Instance.CloseContextMenu(this.WindowId, (int)this.WinType, (int)this.MenuId);
                            _isMenuOpen = false;
                        }
                        break;
                    }
                case (int)WM.WM_MOUSEWHEEL:
                    {
                        // Wheel messages are swallowed while a context menu is open, unless the
                        // mini toolbar drop-down is open.
                        if((TeltaTroApplication.Instance.ContextMenus.HasOpenMenu()) 
                            && !TeltaTroApplication.Instance.IsMiniToolBarDropDownOpened)
                            handled = true;
                        break;
                    }
                case (int)WM.WM_MOUSEMOVE:          // 0x0200
                    {
                        // Some of the Window messages will have position data encoded
                        // in the lParam argument.  This is used to get the x and y coordinates
                        // from the lParam argument.
                        int x;
                        int y;
                        // Coordinates are the signed low and high 16 bits of lParam, e.g.
                        // 0x0032FFF6 gives x = -10, y = 50; the cast to short keeps negative
                        // values off-screen.
                        if (IntPtr.Size == 8)
                        {
                            uint lParamUint = (uint)lParam.ToInt64();
                            x = (short)(lParamUint);
                            y = (short)(lParamUint >> 16);
                        }
                        else
                        {
                            int lParamint = lParam.ToInt32();

                            x = (short)(lParamint);
                            y = (short)(lParamint >> 16);
                        }

                        System.Drawing.Point p = new System.Drawing.Point(x, y);

                        // Only a move with the right button alone held reopens or repositions the
                        // menu at the screen point.
                        if (wParam.ToInt64() == MK_RBUTTON)
                        {
                            GetPoint(ref p, hwnd);
                            TeltaTroApplication.Instance.OpenContextMenuOrRePositionContextMenu((int)this.WinType, (int)this.MenuId, p.X, p.Y);
                            _isMenuOpen = true;
                            return IntPtr.Zero;
                        }

                        // Raise this event to let the application know that the mouse is over the view window
                        _mouseMove?.Invoke(this, new EventArgs());

                        // Raise this event to let the application know that the mouse is over the map view window.
                        OnViewWindowMouseMove(x, y);

                        break;
                    }
                case (int)WM.WM_MOUSELEAVE:
                    {
                        // Raise this event to let the application know that the mouse has left the view window
                        _mouseLeave?.Invoke(this, new EventArgs());
                        break;
                    }
                case (int)WM.WM_RBUTTONDOWN:     // 0x0204
                    {
                        // A right click opens the context menu of the window.
                        _isMenuOpen = true;
                        break;
                    }
            }

            // Every message that gets this far is also checked for a button message, whatever the
            // switch did.
            handled = HandleMapMouseButtonMessage(msg, lParam);
            return IntPtr.Zero;
        }

        protected override bool TranslateAcceleratorCore(ref MSG msg, ModifierKeys modifiers)
        {
            const int WM_KEYUP = 0x101;
            const int WM_KEYDOWN = 0x100;
            const int WM_TAB = 0x09;

            // Keys are swallowed only while a menu is open; the Shift+Tab term is already covered
            // by the plain Tab test.
            return (
                       (msg.message == WM_KEYDOWN) || (msg.message == WM_KEYUP) ||
                       (msg.message == WM_TAB) ||
                       ((msg.message == WM_TAB) && (modifiers == ModifierKeys.Shift))
                   ) &&
                (
                    (TeltaTroApplication.Instance.ContextMenus.HasOpenMenu()) ||
                    _isMenuOpen
                );
        }

        // If the supplied message was one of the mouse (button press) messages, raise the 
        // appropriate event and return true.
        private bool HandleMapMouseButtonMessage(int msg, IntPtr lParam)
        {
            bool handled = false;

            try
            {
                bool mouseUp = false;
                bool mouseButtonFound = false;
                bool doubleClick = false;

                if ((msg == (int)WM.WM_MBUTTONDBLCLK) ||
                            (msg == (int)WM.WM_RBUTTONDBLCLK) ||
                            (msg == (int)WM.WM_LBUTTONDBLCLK))
                {
                    mouseButtonFound = true;
                    doubleClick = true;
                }
                else if ((msg == (int)WM.WM_MBUTTONUP) ||
                            (msg == (int)WM.WM_RBUTTONUP) ||
                            (msg == (int)WM.WM_LBUTTONUP))
                {
                    mouseUp = true;
                    mouseButtonFound = true;
                }
                else if ((msg == (int)WM.WM_MBUTTONDOWN) ||
                            (msg == (int)WM.WM_RBUTTONDOWN) ||
                            (msg == (int)WM.WM_LBUTTONDOWN))
                {
                    mouseButtonFound = true;
                }

                if (mouseButtonFound)
                {
                    // Some of the Window messages will have position data encoded
                    // in the lParam argument.  This is used to get the x and y coordinates
                    // from the lParam argument.
                    int x;
                    int y;
                    if (IntPtr.Size == 8)
                    {
                        uint lParamUint = (uint)lParam.ToInt64();
                        x = (short) (lParamUint);
                        y = (short) (lParamUint >> 16);
                    }
                    else
                    {
                        int lParamint = lParam.ToInt32();

                        x = (short)(lParamint);
                        y = (short)(lParamint >> 16);
                    }

                    handled = ViewWindowMouseButtonEventHandler(x, y, mouseUp, doubleClick,MouseMessageToMouseButton(msg) );
                }
            }
            catch
            {
                return handled;
            }
            return handled;
        }

        private void GetPoint(ref System.Drawing.Point pt, IntPtr hwnd)
        {
            ClientToScreen(hwnd, ref pt);
        }

        #region Windows Messages

        private static ContextMenuId MenuIdFromWinType(WindowType winType)
        {
            switch (winType)
            {
                case WindowType.ViewWindow:
                    return ContextMenuId.MapContextMenu;
                case WindowType.LayoutWindow:
                    return ContextMenuId.LayoutContextMenu;
                case WindowType.BrowserWindow:
                    return ContextMenuId.BrowseContextMenu;
                case WindowType.Visualizer:
                    return ContextMenuId.VisualizerContextMenu;
                case WindowType.Export:
                    return ContextMenuId.ExportContextMenu;
                case WindowType.Mapper:
                    return ContextMenuId.MapperContextMenu;
                case WindowType.GraphWindow:
                    return ContextMenuId.GraphContextMenu;
                default:
                    return ContextMenuId.NoContextMenu;
            }
        }

        private static MouseButton MouseMessageToMouseButton(int msg)
        {
            switch (msg)
            {
                case (int)WM.WM_LBUTTONUP:
                case (int)WM.WM_LBUTTONDBLCLK:
                case (int)WM.WM_LBUTTONDOWN:
                    return MouseButton.Left;

                case (int)WM.WM_RBUTTONUP:
                case (int)WM.WM_RBUTTONDBLCLK:
                case (int)WM.WM_RBUTTONDOWN:
                    return MouseButton.Right;

                case (int)WM.WM_MBUTTONUP:
                case (int)WM.WM_MBUTTONDBLCLK:
                case (int)WM.WM_MBUTTONDOWN:
                    return MouseButton.Middle;
            }
            // Non-button messages map to Left; callers only pass button messages.
            return MouseButton.Left;
        }

        #endregion

        private bool _disposed;

        protected override void Dispose(bool disposing)
        {
            if (_disposed) return;

            try
            {
                if (disposing)
                {
                    // Clearing the handle stops DestroyWindowCore and the focus helpers from
                    // acting on the child.
                    _childHwnd = IntPtr.Zero;
                }
            }
            finally
            {
               _disposed = true;
               base.Dispose(disposing);
            }
        }
    }
}
