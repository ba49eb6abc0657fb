using System.Windows;
using System.Windows.Interop;
using TeltaTro.MelsaNex.NativeInterop;

namespace TeltaTro.MelsaNex.Base
{
  public static class Win32Helper
  {
    public const int ICON_SMALL = 0;
    public const int ICON_BIG = 1;

    /// <summary>
    /// The window must already have a handle, e.g. after SourceInitialized, for the handle to be
    /// non-zero.
    /// </summary>
    public static void RemoveIcon(Window window)
    {
      // Get the window handle
      var hwnd = new HWND((new WindowInteropHelper(window)).Handle);

      // Change the extended window style to not show a window icon
      int extendedStyle = NativeMethods.GetWindowLong(hwnd, GWL.GWL_EXSTYLE);
      // The modal-frame style draws a frame without a system icon.
      NativeMethods.SetWindowLong(hwnd, GWL.GWL_EXSTYLE, extendedStyle | (int)EXSTYLE.WS_EX_DLGMODALFRAME);

      // Update the window's non-client area to reflect the changes
      NativeMethods.SendMessage(hwnd, WM.WM_SETICON, new System.IntPtr(ICON_SMALL), System.IntPtr.Zero);
      NativeMethods.SendMessage(hwnd, WM.WM_SETICON, new System.IntPtr(ICON_BIG), System.IntPtr.Zero);
      // SWP_FRAMECHANGED redraws the frame without moving, resizing or reordering the window.
      NativeMethods.SetWindowPos(hwnd, HWND.NULL, 0, 0, 0, 0, SWP.SWP_NOSIZE | SWP.SWP_NOMOVE | SWP.SWP_NOZORDER | SWP.SWP_FRAMECHANGED);
    }
  }
}
