/*
 * Hosts a native child window inside WPF and bridges keyboard handling between WPF and the hosted
 * Win32 controls. Before WPF sees a key, Tab is sent to the hosted window as a character message,
 * and arrow, Home and End keys are sent as key-down messages to whichever native window has focus.
 * WndProc and TabIntoCore share _currentKeyBoardEl: WndProc records the focused window when a Tab
 * key-down passes through, and TabIntoCore picks a tab-stop child for first, next or previous
 * navigation and focuses it.
 */
using System;
using TeltaTro.MelsaNex.NativeInterop;
using TeltaTro.Types;

namespace TeltaTro.Application
{
    /// <summary>
    /// Code to put inside of the HwndHost to allow it to run inside the infobar
    /// </summary>
    class InfoToolHwndHost : XvtHwndHost
    {
        /// <summary>
        /// Native window last chosen for keyboard focus. It starts as an empty handle, is written
        /// by WndProc and TabIntoCore, and is what TabIntoCore passes to SetFocus.
        /// </summary>
        HWND _currentKeyBoardEl = new HWND();

        // Constructor.
        public InfoToolHwndHost(WindowType winType, int windowId, nint childHwnd)
            : base(winType, windowId, childHwnd)
        {
        }

        protected override void OnPreviewKeyDown(System.Windows.Input.KeyEventArgs e)
        {

            if (e.Key == System.Windows.Input.Key.Tab)
            {
                // Tab goes to the hosted window itself, not to the focused inner control, with the
                // virtual key code as wParam and 1 as lParam; marking it handled skips the
                // branches below.
                NativeMethods.SendMessage(new HWND(_childHwnd), WM.CHAR, new IntPtr(System.Windows.Input.KeyInterop.VirtualKeyFromKey(e.Key)), new IntPtr((1)));
                e.Handled = true;
            }
            // COOLBAR WORKAROUND
            if (!e.Handled)
            {
                // These navigation keys go to the current native focus, so the inner control that
                // has focus receives them directly.
                if (e.Key == System.Windows.Input.Key.Up
                    || e.Key == System.Windows.Input.Key.Down
                    || e.Key == System.Windows.Input.Key.Left
                    || e.Key == System.Windows.Input.Key.Right
                    || e.Key == System.Windows.Input.Key.Home
                    || e.Key == System.Windows.Input.Key.End)
                {
                    int key = System.Windows.Input.KeyInterop.VirtualKeyFromKey(e.Key);
                    // Sent as WM.KEYDOWN rather than WM.CHAR, with lParam 1, as for the Tab case.
                    NativeMethods.SendMessage(NativeMethods.GetFocus(), WM.KEYDOWN, new IntPtr(key), new IntPtr(1));
                    e.Handled = true;
                }
            }
            // END OF COOLBAR WORKAROUND

            if (!e.Handled)
            {
                // Only keys that were not forwarded above reach the base key handling.
                base.OnKeyDown(e);
            }
        }

        /// <summary>
        /// Observes messages only: it returns zero and leaves handled as it was.
        /// </summary>
        protected override nint WndProc(nint hwnd, int msg, System.IntPtr wParam, nint lParam, ref bool handled)
        {
            if (msg == (int)WM.KEYDOWN)
            {
                // 9 = VK_TAB
                if ((Environment.Is64BitProcess ? (int)(uint)(wParam.ToInt64()) : (wParam.ToInt32())) == 9)
                {
                    // The native focus at the moment Tab goes down is stored in the shared field.
                    _currentKeyBoardEl = NativeMethods.GetFocus();
                }
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// The protected method TabIntoCore overrides the virtual method in the HwndHost to give tabbing
        /// functionality to the child control.
        /// </summary>
        /// <param name="request">The directional tab navigation request.</param>
        /// <returns>Returns true if there are controls to tab to.</returns>
        protected override bool TabIntoCore(System.Windows.Input.TraversalRequest request)
        {
            // First: the hosted window itself takes focus, with no tab-stop check.
            if (request.FocusNavigationDirection == System.Windows.Input.FocusNavigationDirection.First)
            {
                _currentKeyBoardEl = new HWND(_childHwnd);
            }
            else if (request.FocusNavigationDirection == System.Windows.Input.FocusNavigationDirection.Next)
            {
                _currentKeyBoardEl = NativeMethods.GetFocus();
                // If focus is not on a direct child of the hosted window, the search starts from
                // the first child window instead.
                if (NativeMethods.GetParent(_currentKeyBoardEl).DangerousGetHandle() != _childHwnd)
                {
                    _currentKeyBoardEl = NativeMethods.GetWindow(new HWND(_childHwnd), GW.CHILD);
                }
                // Walks forward through siblings until a window with the tab-stop style or a zero
                // handle is reached; the starting window is tested first, so a focused tab-stop
                // child keeps focus.
                while (_currentKeyBoardEl.DangerousGetHandle() != IntPtr.Zero && !IsWindowTabStop(_currentKeyBoardEl))
                {
                    _currentKeyBoardEl = NativeMethods.GetWindow(_currentKeyBoardEl, GW.HWNDNEXT);
                }
            }
            else if (request.FocusNavigationDirection == System.Windows.Input.FocusNavigationDirection.Previous)
            {
                _currentKeyBoardEl = NativeMethods.GetFocus();
                // Previous mirrors Next but falls back to the GW.HWNDLAST window of the hosted
                // handle and walks backward with GW.HWNDPREV.
                if (NativeMethods.GetParent(_currentKeyBoardEl).DangerousGetHandle() != _childHwnd)
                {
                    _currentKeyBoardEl = NativeMethods.GetWindow(new HWND(_childHwnd), GW.HWNDLAST);
                }
                while (_currentKeyBoardEl.DangerousGetHandle() != IntPtr.Zero && !IsWindowTabStop(_currentKeyBoardEl))
                {
                    _currentKeyBoardEl = NativeMethods.GetWindow(_currentKeyBoardEl, GW.HWNDPREV);
                }
            }
            // Focus is set even when the walk ended on a zero handle, and true is returned in
            // every case.
            NativeMethods.SetFocus(_currentKeyBoardEl.DangerousGetHandle());
            return true;
        }

        /// <summary>
        /// Reads the window style and tests the WS_TABSTOP bit alone.
        /// </summary>
        static public bool IsWindowTabStop(HWND handle) => (NativeMethods.GetWindowLong(handle, GWL.STYLE) & 0x00010000) != 0; //0x00010000 = WS_TABSTOP
    }
}
