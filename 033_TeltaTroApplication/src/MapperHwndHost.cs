using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Input;
using TeltaTro.MelsaNex.Interop;
using TeltaTro.MelsaNex.NativeInterop;
using TeltaTro.Types;

namespace TeltaTro.Application
{
    /// <summary>
    /// Overriden xvtHwndHost used to handle WM_CONTEXMENU message in the Mapper window
    /// and also resolve the focus issue when using mouse in the mapper window.
    /// </summary>
    internal class MapperHwndHost : DefaultXvtHwndHost
    {
        /// <summary>
        /// Get cursor position
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool GetCursorPos(ref Point point);

        public MapperHwndHost(WindowType winType, int windowId, IntPtr childHwnd) 
            : base(winType, windowId, childHwnd)
        {
        }

        #region Overrides

        /// <summary>
        /// Returns the cursor position in screen coordinates.
        /// </summary>
        public static Point CursorPos()
        {
            Point cursorScreenPosition = default(Point);
            GetCursorPos(ref cursorScreenPosition);

            return cursorScreenPosition;
        }

        protected override bool TranslateAcceleratorCore(ref System.Windows.Interop.MSG msg, ModifierKeys modifiers)
        {
            // Shift+F10 opens the WPF menu at the cursor unless a drawing is in progress; false
            // lets the key continue.
            if (msg.wParam.ToInt64() == KeyInterop.VirtualKeyFromKey(Key.F10) && modifiers == ModifierKeys.Shift)
            {
                if (TeltaTroApplication.Instance != null && !(InteropUtility.IsDrawingSomething()))
                {
                    Point cursorScreenPosition = CursorPos();

                    TeltaTroApplication.Instance.OpenMapperWpfContextMenu(cursorScreenPosition.X, cursorScreenPosition.Y);
                    _isMenuOpen = true;
                }
                return false;
            }
            else
                return base.TranslateAcceleratorCore(ref msg, modifiers);
        }


        /// <summary>
        /// Tabbing in always reports focus taken, even when the child already had it.
        /// </summary>
        protected override bool TabIntoCore(TraversalRequest request)
        {
            IntPtr getFocus = NativeMethods.GetFocus().DangerousGetHandle();
            // if its already got focus, then no need to do anything
            if (getFocus != _childHwnd)
                NativeMethods.SetFocus(_childHwnd);     // send focus to the child window, not the windows hosting it

            // return true to indicate focus being received.
            return true;
        }
        #endregion
    }
}
