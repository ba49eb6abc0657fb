/*
 * Forwards the four arrow keys from WPF key handling to the hosted native child window as
 * WM_KEYDOWN messages, and leaves every other key to the base host.
 */
using System;
using TeltaTro.MelsaNex.NativeInterop;
using HWND = TeltaTro.MelsaNex.NativeInterop.HWND;

namespace TeltaTro.Application
{
    internal class DefaultXvtHwndHost : XvtHwndHost
    {

        public DefaultXvtHwndHost(Types.WindowType winType, int windowId, IntPtr childHwnd) 
            : base(winType, windowId, childHwnd)
        {
        }

        #region Overrides
    
        protected override void OnKeyDown(System.Windows.Input.KeyEventArgs e)
        {
            if (!e.Handled)
            {
                if (e.Key == System.Windows.Input.Key.Up || 
                    e.Key == System.Windows.Input.Key.Down || 
                    e.Key == System.Windows.Input.Key.Left || 
                    e.Key == System.Windows.Input.Key.Right)
                {
                    int msg = System.Windows.Input.KeyInterop.VirtualKeyFromKey(e.Key);

                    // The lParam of 1 sets the key repeat count to one; marking the event handled
                    // next keeps the base OnKeyDown below from also seeing the arrow.
                    NativeMethods.SendMessage(new HWND(_childHwnd), WM.WM_KEYDOWN, new IntPtr(msg), new IntPtr(1));
                    e.Handled = true;
                }
            }

            if (!e.Handled)
                base.OnKeyDown(e);
        }

         #endregion
    }
}
