using System;
using System.Runtime.InteropServices;

namespace TeltaTro.MelsaNex.NativeInterop
{
    /// <summary>
    /// A window handle as the Win32 calls of the host take it.
    /// </summary>
    public struct HWND : IEquatable<HWND>
    {
        private readonly IntPtr _handle;

        public static readonly HWND NULL = new HWND(IntPtr.Zero);

        public HWND(IntPtr handle)
        {
            _handle = handle;
        }

        public IntPtr DangerousGetHandle()
        {
            return _handle;
        }

        public bool Equals(HWND other) => _handle == other._handle;
        public override bool Equals(object obj) => obj is HWND other && Equals(other);
        public override int GetHashCode() => _handle.GetHashCode();
        public static bool operator ==(HWND a, HWND b) => a._handle == b._handle;
        public static bool operator !=(HWND a, HWND b) => a._handle != b._handle;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }

    public enum GWL
    {
        GWL_STYLE = -16,
        GWL_EXSTYLE = -20,
        STYLE = GWL_STYLE
    }

    /// <summary>
    /// GetWindow relations.
    /// </summary>
    public enum GW : uint
    {
        HWNDLAST = 1,
        HWNDNEXT = 2,
        HWNDPREV = 3,
        CHILD = 5
    }

    [Flags]
    public enum WS : uint
    {
        WS_MAXIMIZEBOX = 0x00010000,
        WS_MINIMIZEBOX = 0x00020000,
        WS_POPUP = 0x80000000
    }

    [Flags]
    public enum EXSTYLE : uint
    {
        WS_EX_DLGMODALFRAME = 0x00000001
    }

    public enum WM
    {
        WM_SETICON = 0x0080,
        WM_SETCURSOR = 0x0020,
        WM_KEYDOWN = 0x0100,
        KEYDOWN = WM_KEYDOWN,
        CHAR = 0x0102,
        WM_SYSKEYDOWN = 0x0104,
        WM_MOUSEMOVE = 0x0200,
        WM_LBUTTONDOWN = 0x0201,
        WM_LBUTTONUP = 0x0202,
        WM_LBUTTONDBLCLK = 0x0203,
        WM_RBUTTONDOWN = 0x0204,
        WM_RBUTTONUP = 0x0205,
        WM_RBUTTONDBLCLK = 0x0206,
        WM_MBUTTONDOWN = 0x0207,
        WM_MBUTTONUP = 0x0208,
        WM_MBUTTONDBLCLK = 0x0209,
        WM_MOUSEWHEEL = 0x020A,
        WM_MOUSEHWHEEL = 0x020E,
        WM_MOUSELEAVE = 0x02A3
    }

    [Flags]
    public enum SWP : uint
    {
        SWP_NOSIZE = 0x0001,
        SWP_NOMOVE = 0x0002,
        SWP_NOZORDER = 0x0004,
        SWP_FRAMECHANGED = 0x0020
    }

    /// <summary>
    /// The user32 and gdi32 calls that the host's WPF helpers make.
    /// </summary>
    public static class NativeMethods
    {
        /// <summary>LoadLibraryEx flag: map the module for its resources only.</summary>
        public const uint LOAD_LIBRARY_AS_DATAFILE = 0x00000002;

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr LoadLibraryEx(string lpFileName, IntPtr hFile, uint dwFlags);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool FreeLibrary(IntPtr hModule);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr FindResource(IntPtr hModule, string lpName, string lpType);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern IntPtr LoadResource(IntPtr hModule, IntPtr hResInfo);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern uint SizeofResource(IntPtr hModule, IntPtr hResInfo);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool FreeResource(IntPtr hglbResource);

        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr LoadBitmap(IntPtr hInstance, string lpBitmapName);

        [DllImport("user32.dll", EntryPoint = "GetWindowLong")]
        public static extern int GetWindowLong(HWND hwnd, GWL index);

        [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        public static extern int SetWindowLong(HWND hwnd, GWL index, int newLong);

        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(HWND hwnd, WM msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool SetWindowPos(HWND hwnd, HWND insertAfter, int x, int y, int cx, int cy, SWP flags);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool IsWindowEnabled(HWND hwnd);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool EnableWindow(HWND hwnd, [MarshalAs(UnmanagedType.Bool)] bool enable);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool GetWindowRect(HWND hwnd, ref RECT rect);

        [DllImport("gdi32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool DeleteObject(IntPtr hObject);

        [DllImport("user32.dll")]
        public static extern HWND GetFocus();

        [DllImport("user32.dll")]
        public static extern IntPtr SetFocus(IntPtr hwnd);

        [DllImport("user32.dll")]
        public static extern HWND GetParent(HWND hwnd);

        [DllImport("user32.dll")]
        public static extern HWND GetWindow(HWND hwnd, GW relation);

        [DllImport("user32.dll")]
        public static extern HWND SetParent(HWND child, HWND newParent);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool MoveWindow(IntPtr hwnd, int x, int y, int width, int height, [MarshalAs(UnmanagedType.Bool)] bool repaint);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool DestroyWindow(HWND hwnd);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool SetForegroundWindow(IntPtr hwnd);
    }
}
