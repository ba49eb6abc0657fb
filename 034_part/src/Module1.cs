/*
 * Runs a customized Win32 open-file dialog and the C++ runtime support it needs from managed code,
 * declaring the native imports and reading raw structures by byte offset. The hook procedures find
 * a FileDialogs record through window user data. OnInitDialog fills that record's window handles,
 * subclasses both dialogs, builds an optional places bar and seeds combo and edit controls, and
 * ShowConnectionControls later swaps between file controls and connection controls. Managed
 * callbacks sit behind a GCHandle at offset 16 and fall back to fixed answers when absent. List
 * and wide string helpers treat each list as first/last/end pointers and each string as a 16-byte
 * inline buffer with size at 16 and capacity at 20, and all of them allocate through the paired
 * AllocateBlock and DeallocateBlock. Module load, exit-list registration and a reference-counted
 * lock share static state, and _initatexit_m or _initatexit_app_domain must set up a list before
 * _atexit_helper appends to it.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using TeltaTro.CommonDialogExt;
using b;

internal partial class Module1
{
    /// <summary>
    /// The three app-domain exit-list fields hold the encoded start and end of a block of function
    /// pointers plus its capacity. _initatexit_app_domain fills them, and _atexit_helper works on
    /// fields of this shape through pointers. FixedAddressValueType keeps each static at one
    /// address for its whole lifetime, so a pointer to it stays valid.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// Capacity counts four-byte entries, not bytes: _initatexit_app_domain pairs the value 32 with
    /// a 128-byte block.
    /// </summary>
    [FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;

    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;

    /// <summary>
    /// _atexit_helper decodes both list ends with DecodePointer before using them and re-encodes
    /// them with EncodePointer after appending. In the init and append paths shown here, the stored
    /// fields therefore hold only encoded values between calls.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
    [SecurityCritical]
    [SuppressUnmanagedCodeSecurity]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    public static extern unsafe void* DecodePointer(void* _Ptr);

    [DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
    [SecurityCritical]
    [SuppressUnmanagedCodeSecurity]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    public static extern unsafe void* EncodePointer(void* _Ptr);

    /// <summary>
    /// Both hook procedures call this with index -21 (GWL_USERDATA) to recover the FileDialogs
    /// pointer attached to a dialog window.
    /// </summary>
    [DllImport("user32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetWindowLongW(HWND__* p0, int p1);

    [DllImport("msvcrt", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* malloc(uint p0);

    [DllImport("msvcrt", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _invalid_parameter_noinfo_noreturn();

    [DllImport("shlwapi", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int PathIsDirectoryW(char* p0);

    [DllImport("user32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetWindowRect(HWND__* p0, tagRECT* p1);

    [DllImport("user32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DestroyWindow(HWND__* p0);

    [DllImport("kernel32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* lstrcpyW(char* p0, char* p1);

    [DllImport("kernel32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HINSTANCE__* GetModuleHandleW(char* p0);

    [DllImport("user32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int FillRect(HDC__* p0, tagRECT* p1, HBRUSH__* p2);

    [DllImport("user32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HWND__* CreateWindowExW(uint p0, char* p1, char* p2, uint p3, int p4, int p5, int p6, int p7, HWND__* p8, HMENU__* p9, HINSTANCE__* p10, void* p11);

    [DllImport("msvcrt", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void free(void* p0);

    [DllImport("user32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SendMessageW(HWND__* p0, uint p1, uint p2, int p3);

    [DllImport("user32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int GetSystemMetrics(int p0);

    [DllImport("user32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SetWindowTextW(HWND__* p0, char* p1);

    [DllImport("user32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DestroyIcon(HICON__* p0);

    [DllImport("comctl32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ImageList_Destroy(_IMAGELIST* p0);

    [DllImport("comctl32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _IMAGELIST* ImageList_Create(int p0, int p1, uint p2, int p3, int p4);

    [DllImport("msvcrt", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __ExceptionPtrDestroy(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* p0, uint p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* p0);

    [DllImport("shell32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint SHGetFileInfoW(char* p0, uint p1, _SHFILEINFOW* p2, uint p3, uint p4);

    [DllImport("user32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint GetSysColor(int p0);

    [DllImport("msvcrt", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __std_exception_copy(__std_exception_data* p0, __std_exception_data* p1);

    [DllImport("comctl32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint ImageList_SetBkColor(_IMAGELIST* p0, uint p1);

    [DllImport("msvcrt", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* realloc(void* p0, uint p1);

    [DllImport("msvcrt", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ahx();

    [DllImport("comctl32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ImageList_ReplaceIcon(_IMAGELIST* p0, int p1, HICON__* p2);

    [DllImport("msvcrt", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __ExceptionPtrCopy(void* p0, void* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* @new(uint p0);

    /// <summary>
    /// OnInitDialog calls this with index -4 (the window procedure) to subclass both dialogs, and
    /// it keeps the returned previous procedures.
    /// </summary>
    [DllImport("user32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SetWindowLongW(HWND__* p0, int p1, int p2);

    [DllImport("user32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetClientRect(HWND__* p0, tagRECT* p1);

    [DllImport("user32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HWND__* GetDlgItem(HWND__* p0, int p1);

    [DllImport("user32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HBRUSH__* GetSysColorBrush(int p0);

    [DllImport("kernel32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int lstrlenW(char* p0);

    [DllImport("shell32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SHGetMalloc(IMalloc** p0);

    [DllImport("user32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HWND__* GetParent(HWND__* p0);

    [DllImport("user32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int InvalidateRect(HWND__* p0, tagRECT* p1, int p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseNative(void* p0, uint p1);

    [DllImport("msvcrt", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __std_exception_destroy(__std_exception_data* p0);

    [DllImport("user32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetWindowTextW(HWND__* p0, char* p1, int p2);

    [DllImport("kernel32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HINSTANCE__* LoadLibraryExW(char* p0, void* p1, uint p2);

    [DllImport("comdlg32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetOpenFileNameW(tagOFNW* p0);

    [DllImport("user32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int PostMessageW(HWND__* p0, uint p1, uint p2, int p3);

    [DllImport("user32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int IsWindowVisible(HWND__* p0);

    [DllImport("user32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SetWindowPos(HWND__* p0, HWND__* p1, int p2, int p3, int p4, int p5, uint p6);

    [DllImport("kernel32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int FreeLibrary(HINSTANCE__* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* AllocateNative(uint p0);

    [DllImport("user32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ShowWindow(HWND__* p0, int p1);

    [DllImport("user32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int OffsetRect(tagRECT* p0, int p1, int p2);

    [DllImport("user32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int IsChild(HWND__* p0, HWND__* p1);

    [DllImport("kernel32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void OutputDebugStringW(char* p0);

    [DllImport("kernel32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint GetLastError();

    [DllImport("user32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SendDlgItemMessageW(HWND__* p0, int p1, uint p2, uint p3, int p4);

    [DllImport("user32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HWND__* SetFocus(HWND__* p0);

    [DllImport("user32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HICON__* LoadCursorW(HINSTANCE__* p0, char* p1);

    [DllImport("msvcrt", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void aia(sbyte* p0);

    [DllImport("shlwapi", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void PathRemoveExtensionW(char* p0);

    [DllImport("user32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HWND__* SetParent(HWND__* p0, HWND__* p1);

    [DllImport("comdlg32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint CommDlgExtendedError();

    [DllImport("user32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HICON__* SetCursor(HICON__* p0);

    [DllImport("msvcrt", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* memmove(void* p0, void* p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseNative(void* p0);

    [DllImport("user32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int EnableWindow(HWND__* p0, int p1);

    [DllImport("user32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HDC__* GetDC(HWND__* p0);

    [DllImport("msvcrt", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxQueryExceptionSize();

    [DllImport("msvcrt", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    [DllImport("user32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int LoadStringW(HINSTANCE__* p0, uint p1, char* p2, int p3);

    [DllImport("msvcrt", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxDetectRethrow(void* p0);

    [DllImport("msvcrt", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

    [DllImport("msvcrt", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    [DllImport("msvcrt", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* wcsncpy(char* p0, char* p1, uint p2);

    [DllImport("shlwapi", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int PathCompactPathW(HDC__* p0, char* p1, uint p2);

    [DllImport("user32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HBITMAP__* LoadBitmapW(HINSTANCE__* p0, char* p1);

    [DllImport("msvcrt", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int _wcsicmp(char* p0, char* p1);

    [DllImport("msvcrt", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

    [DllImport("user32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ReleaseDC(HWND__* p0, HDC__* p1);

    [DllImport("kernel32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int VerifyVersionInfoW(_OSVERSIONINFOEXW* p0, uint p1, ulong p2);

    [DllImport("kernel32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern ulong VerSetConditionMask(ulong p0, uint p1, byte p2);

    [DllImport("shell32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SHGetDesktopFolder(IShellFolder** p0);

    [DllImport("shell32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SHGetPathFromIDListW(_ITEMIDLIST* p0, char* p1);

    [DllImport("mpr", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int RegCloseKey(HKEY__* p0);

    [DllImport("kernel32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int RegOpenKeyExW(HKEY__* p0, char* p1, uint p2, uint p3, HKEY__** p4);

    [DllImport("kernel32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int RegQueryValueExW(HKEY__* p0, char* p1, uint* p2, uint* p3, byte* p4, uint* p5);

    [DllImport("gdi32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* SelectObject(HDC__* p0, void* p1);

    [DllImport("user32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HWND__* FindWindowExW(HWND__* p0, HWND__* p1, char* p2, char* p3);

    [DllImport("user32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ScreenToClient(HWND__* p0, tagPOINT* p1);

    [DllImport("gdi32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetTextExtentPoint32W(HDC__* p0, char* p1, int p2, tagSIZE* p3);

    [DllImport("user32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HDC__* GetWindowDC(HWND__* p0);

    [DllImport("gdi32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int LPtoDP(HDC__* p0, tagPOINT* p1, int p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* _getFiberPtrId();

    [DllImport("msvcrt", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _cexit();

    [DllImport("kernel32", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void Sleep(uint p0);

    [DllImport("msvcrt", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void abort();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void __security_init_cookie();

    [DllImport("msvcrt", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    [DllImport("msvcrt", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void terminate();

    /// <summary>
    /// Thin wrapper: all four arguments go to SendMessageW unchanged, and its result is returned as
    /// is.
    /// </summary>
    internal static unsafe int SendMessage(HWND__* hWnd, uint Msg, uint wParam, int lParam)
    {
        return SendMessageW(hWnd, Msg, wParam, lParam);
    }

    /// <summary>
    /// Placement form of new: the size is ignored and _Where is returned, so the object is built in
    /// memory the caller already owns.
    /// </summary>
    internal unsafe static void* @new(uint _Size, void* _Where)
    {
        return _Where;
    }

    /// <summary>
    /// Hands the storage of the exception_ptr to __ExceptionPtrDestroy.
    /// </summary>
    internal unsafe static void DestroyExceptionPtr(std.exception_ptr* r)
    {
        __ExceptionPtrDestroy((void*)r);
    }

    /// <summary>
    /// Copies _Rhs into r through __ExceptionPtrCopy and returns r, so an assignment can be used
    /// inside a larger expression.
    /// </summary>
    internal unsafe static std.exception_ptr* AssignExceptionPtr(std.exception_ptr* r, std.exception_ptr* _Rhs)
    {
        __ExceptionPtrCopy((void*)r, (void*)_Rhs);
        return r;
    }

    internal static int GetMaxPtrDiff()
    {
        return int.MaxValue;
    }

    internal unsafe static void AssignNarrowChar(sbyte* _Left, sbyte* _Right)
    {
        *_Left = *_Right;
    }

    internal unsafe static void OrphanAllBase0(std._Container_base0* r)
    {
    }

    /// <summary>
    /// Copy construction of the container base writes zero into the first word of r and does not
    /// copy A_0, so the new container has no link to the source's bookkeeping.
    /// </summary>
    internal unsafe static std._Container_base12* CopyContainerBase12(std._Container_base12* r, std._Container_base12* A_0)
    {
        *(int*)r = 0;
        return r;
    }

    /// <summary>
    /// The first word of _Parent is copied into the iterator only when a parent is given. With a
    /// null parent, the iterator keeps whatever it already held.
    /// </summary>
    internal unsafe static void AdoptIteratorParent(std._Iterator_base12* r, std._Container_base12* _Parent)
    {
        if (_Parent != null)
        {
            *(int*)r = *(int*)_Parent;
        }
    }

    internal unsafe static void* AllocateBlock(uint _Count, uint _Sz, [MarshalAs(UnmanagedType.U1)] bool _Try_aligned_allocation)
    {
        if (_Count == 0)
        {
            return null;
        }

        // Overflow is checked by division, not by multiplying. For _Sz 24, any _Count above
        // 178956970 makes uint.MaxValue / 24 smaller than _Count, because the product would wrap
        // past 32 bits.
        if (uint.MaxValue / _Sz < _Count)
        {
            ahx();
        }

        uint size = _Count * _Sz;
        void* result;
        // Alignment applies only at 4096 bytes or more. DeallocateBlock uses the same threshold to
        // choose its path, so both sides must see the same _Count and _Sz.
        if (_Try_aligned_allocation && size >= 4096u)
        {
            uint blockSize = size + 35;
            // If size + 35 wraps around to a value at or below size, the padded request does not
            // fit in 32 bits, and ahx is reached before a short block can be allocated.
            if (blockSize <= size)
            {
                ahx();
            }

            uint block = (uint)@new(blockSize);
            if (block == 0)
            {
                _invalid_parameter_noinfo_noreturn();
            }

            // Adding 35 and clearing the low five bits gives the first 32-byte boundary at least 4
            // bytes past the raw block. Example: block 0x10004 plus 35 is 0x10027, masked to
            // 0x10020, and 0x10004 is stored at 0x1001C. The gap is 28 bytes and always falls
            // between 4 and 35.
            result = (void*)((block + 35) & 0xFFFFFFE0u);
            *(uint*)((nint)result - 4) = block;
        }
        else
        {
            result = @new(size);
            if (result == null)
            {
                _invalid_parameter_noinfo_noreturn();
            }
        }

        return result;
    }

    /// <summary>
    /// Releases a block from AllocateBlock given the same _Count and _Sz. Blocks under 4096 bytes
    /// go straight to delete. A larger block must be 32-byte aligned, and the word just below it
    /// must hold an address 4 to 35 bytes lower; that raw address is the one deleted. An
    /// overflowing product or a pointer that fails these tests reaches
    /// _invalid_parameter_noinfo_noreturn. Every caller in this file allocates with alignment
    /// allowed, which keeps the 4096-byte split the same on both sides.
    /// </summary>
    internal unsafe static void DeallocateBlock(void* _Ptr, uint _Count, uint _Sz)
    {
        uint container = 0;
        if (_Count <= uint.MaxValue / _Sz)
        {
            if (_Count * _Sz < 4096)
            {
                delete(_Ptr);
                return;
            }

            // Example: a pointer of 0x10020 whose lower word holds 0x10004 passes the alignment
            // test. The distance is 28, inside 4..35, so 0x10004 is deleted.
            if (((uint)_Ptr & 0x1F) == 0)
            {
                container = *(uint*)((nint)_Ptr - 4);
                if (container < (uint)_Ptr)
                {
                    uint distance = (uint)_Ptr - container;
                    if (distance >= 4 && distance <= 35)
                    {
                        delete((void*)container);
                        return;
                    }
                }
            }
        }

        _invalid_parameter_noinfo_noreturn();
        delete((void*)container);
    }

    /// <summary>
    /// Puts a PlacesBar block into its empty state. The created flag at offset 40 is cleared,
    /// offset 20 receives the object's own address, and the window slot at 28 and the words at 24,
    /// 32 and 36 are zeroed. IsPlacesBarCreated, GetPlacesBarWindow and DestroyPlacesBar read these
    /// same offsets.
    /// </summary>
    internal unsafe static void InitPlacesBar(PlacesBar* r)
    {
        *(sbyte*)((nint)r + 40) = 0;
        *(uint*)((nint)r + 20) = (uint)(int)r;
        *(int*)((nint)r + 24) = 0;
        *(int*)((nint)r + 28) = 0;
        *(int*)((nint)r + 32) = 0;
        *(int*)((nint)r + 36) = 0;
    }

    /// <summary>
    /// Runs qt first, then destroys the window stored at offset 28 if there is one and zeroes that
    /// slot, so a repeated call does not reach DestroyWindow again. Offsets 32 and 36 are cleared
    /// as well. The block itself is not freed here; DeletePlacesBar does that when its flag asks
    /// for it.
    /// </summary>
    internal unsafe static void DestroyPlacesBar(PlacesBar* r)
    {
        qt(r);
        uint windowHandle = (uint)(*(int*)((nint)r + 28));
        if (windowHandle != 0)
        {
            DestroyWindow((HWND__*)windowHandle);
            *(int*)((nint)r + 28) = 0;
        }

        *(int*)((nint)r + 32) = 0;
        *(int*)((nint)r + 36) = 0;
    }

    /// <summary>
    /// Handles toolbar custom-draw notifications. The draw stage is read at offset 12, just after
    /// the 12-byte notification header. The prepaint stage (1) returns 32, CDRF_NOTIFYITEMDRAW, so
    /// the toolbar then sends a notification for each item. Item prepaint (65537) writes
    /// COLOR_HIGHLIGHTTEXT (14) at offset 60 and COLOR_BTNSHADOW (16) at offsets 72 and 76. It then
    /// returns 0, so default drawing goes ahead with those colors.
    /// </summary>
    internal unsafe static int OnPlacesBarCustomDraw(PlacesBar* r, _NMTBCUSTOMDRAW* lpTBCustDraw)
    {
        uint drawStage = *(uint*)((nint)lpTBCustDraw + 12);
        switch (drawStage)
        {
            case 1u:
                return 32;
            case 65537u:
                *(uint*)((nint)lpTBCustDraw + 60) = GetSysColor(14);
                *(uint*)((nint)lpTBCustDraw + 72) = GetSysColor(16);
                *(uint*)((nint)lpTBCustDraw + 76) = GetSysColor(16);
                return 0;
            default:
                return 0;
        }
    }

    internal unsafe static void DestroyNarrowPair(std.dy* r)
    {
    }

    internal unsafe static void DestroyNarrowCompressedPair(std.ec* r)
    {
    }

    internal unsafe static void DestroyNarrowStringVal(std.eg* r)
    {
    }

    internal unsafe static void DestroyNarrowBuffer(std.eg._Bxty* r)
    {
    }

    /// <summary>
    /// A narrow string keeps up to 15 characters plus a terminator in its 16-byte inline buffer. A
    /// capacity of 16 or more at offset 20 means offset 0 holds a heap pointer instead.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool NarrowIsLarge(std.eg* r)
    {
        return *(uint*)((nint)r + 20) >= 16;
    }

    /// <summary>
    /// Resolves where the characters live. Example: capacity 15 returns r itself, and capacity 31
    /// returns the heap pointer read from offset 0.
    /// </summary>
    internal unsafe static sbyte* NarrowBufferPtr(std.eg* r)
    {
        sbyte* result = (sbyte*)r;
        if (*(uint*)((nint)r + 20) >= 16)
        {
            result = *(sbyte**)r;
        }

        return result;
    }

    internal unsafe static std.el* CopyNarrowAllocator(std.el* r, std.el* _Al)
    {
        return r;
    }

    internal unsafe static std.eg* NarrowPairValue(std.dy* r)
    {
        return (std.eg*)r;
    }

    internal unsafe static std.eg* NarrowPairValueConst(std.dy* r)
    {
        return (std.eg*)r;
    }

    internal unsafe static std.el* NarrowPairAllocator(std.dy* r)
    {
        return (std.el*)r;
    }

    internal unsafe static std.el* NarrowPairAllocatorConst(std.dy* r)
    {
        return (std.el*)r;
    }

    internal unsafe static void ReleaseNarrowPair(std.dy* r)
    {
    }

    /// <summary>
    /// Frees any heap buffer and returns the string to its inline empty state. The heap buffer
    /// holds capacity + 1 bytes because of the terminator, so capacity 31 frees 32 bytes.
    /// Afterwards the size at 16 is 0, the capacity at 20 is 15 (the inline maximum), and the first
    /// byte is the terminator.
    /// </summary>
    internal unsafe static void TidyNarrowString(std.cp* r)
    {
        uint capacity = *(uint*)((nint)r + 20);
        if (capacity >= 16)
        {
            DeallocateBlock(*(void**)r, capacity + 1, 1u);
        }

        *(int*)((nint)r + 16) = 0;
        *(int*)((nint)r + 20) = 15;
        *(sbyte*)r = 0;
    }

    internal unsafe static uint NarrowMaxSize(std.cp* r)
    {
        return int.MaxValue;
    }

    /// <summary>
    /// Returns the pointer to the larger value; on a tie it returns _Left.
    /// </summary>
    internal unsafe static uint* MaxOf(uint* _Left, uint* _Right)
    {
        return (*_Left >= *_Right) ? _Left : _Right;
    }

    /// <summary>
    /// Narrow characters are one byte, so AllocateBlock sees _Sz 1. DeallocateNarrow must get the
    /// same count so DeallocateBlock takes the matching path.
    /// </summary>
    internal unsafe static sbyte* AllocateNarrow(std.el* r, uint _Count)
    {
        return (sbyte*)AllocateBlock(_Count, 1u, _Try_aligned_allocation: true);
    }

    internal unsafe static void DeallocateNarrow(std.el* r, sbyte* _Ptr, uint _Count)
    {
        DeallocateBlock(_Ptr, _Count, 1u);
    }

    internal unsafe static std.eg* NarrowCompressedValue(std.ec* r)
    {
        return (std.eg*)r;
    }

    internal unsafe static std.eg* NarrowCompressedValueConst(std.ec* r)
    {
        return (std.eg*)r;
    }

    internal unsafe static std.el* NarrowCompressedAllocator(std.ec* r)
    {
        return (std.el*)r;
    }

    internal unsafe static std.el* NarrowCompressedAllocatorConst(std.ec* r)
    {
        return (std.el*)r;
    }

    internal unsafe static uint NarrowAllocatorMaxSize(std.el* A_0)
    {
        return uint.MaxValue;
    }

    /// <summary>
    /// Returns the pointer to the smaller value; on a tie it returns _Left, because the test is
    /// _Right &gt;= _Left.
    /// </summary>
    internal unsafe static uint* MinOf(uint* _Left, uint* _Right)
    {
        return (*_Right >= *_Left) ? _Left : _Right;
    }

    internal unsafe static sbyte* PassNarrowPtr(sbyte* _Ptr)
    {
        return (sbyte*)_Ptr;
    }

    internal unsafe static sbyte** PassNarrowPtrRef(sbyte** _Val)
    {
        return (sbyte**)_Val;
    }

    internal unsafe static void DestroyNarrowPtr(std.el* __unnamed000, sbyte** _Ptr)
    {
    }

    /// <summary>
    /// Copies one 32-bit pointer value from r into the slot at _Ptr.
    /// </summary>
    internal unsafe static void ConstructNarrowPtr(std.el* __unnamed000, sbyte** _Ptr, sbyte** r)
    {
        sbyte** result = _Ptr;
        *(int*)result = *(int*)r;
    }

    internal unsafe static std.eg._Bxty* PassNarrowBuffer(std.eg._Bxty* r)
    {
        return (std.eg._Bxty*)r;
    }

    internal unsafe static std.el* ForwardNarrowAllocator(std.el* _Arg)
    {
        return (std.el*)_Arg;
    }

    internal unsafe static sbyte** ForwardNarrowPtrRef(sbyte** _Arg)
    {
        return (sbyte**)_Arg;
    }

    /// <summary>
    /// The character count is turned into bytes at two per char before memmove, which handles
    /// overlapping ranges. Example: _N 5 moves 10 bytes.
    /// </summary>
    internal unsafe static char* wmemmove(char* _S1, char* _S2, uint _N)
    {
        return (char*)memmove(_S1, _S2, _N * 2);
    }

    /// <summary>
    /// Scans up to the first zero character and returns the number of characters before it; the
    /// pointer difference counts chars, not bytes. An empty string gives 0 without entering the
    /// loop, and "ab" gives 2.
    /// </summary>
    internal unsafe static uint WideLength(char* _First)
    {
        char* _First2 = _First;
        if (*(short*)_First != 0)
        {
            do
            {
                _First2++;
            }
            while (*(short*)_First2 != 0);
        }

        return (uint)(_First2 - _First);
    }

    internal unsafe static char* MoveWideChars(char* _First1, char* _First2, uint _Count)
    {
        return (char*)memmove(_First1, _First2, _Count * 2);
    }

    internal unsafe static void AssignWideChar(char* _Left, char* _Right)
    {
        *(ushort*)_Left = *(ushort*)_Right;
    }

    internal static uint ConvertSize(uint _Len)
    {
        return _Len;
    }

    internal unsafe static HWND__* GetPlacesBarWindow(PlacesBar* r)
    {
        return *(HWND__**)((nint)r + 28);
    }

    /// <summary>
    /// Byte 40 is the created flag that InitPlacesBar clears; OnInitDialog tests the same byte
    /// directly.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsPlacesBarCreated(PlacesBar* r)
    {
        return *(byte*)((nint)r + 40) != 0;
    }

    /// <summary>
    /// Stores control handles from the outer dialog (offset 68) at offsets 76 to 120 and from the
    /// inner template dialog (offset 72) at offsets 124 to 144, looked up by dialog ID. Offsets 68
    /// and 72 must already be set, which OnInitDialog does just before the call. Three slots come
    /// from helpers whose choice of control depends on the OS version and on policy, so those slots
    /// follow the same test that GetFileNameEditHWND uses.
    /// </summary>
    internal unsafe static void CacheDialogControls(FileDialogs* r)
    {
        *(uint*)((nint)r + 76) = (uint)(int)GetDlgItem(*(HWND__**)((nint)r + 68), 1136);
        *(uint*)((nint)r + 80) = (uint)(int)GetDlgItem(*(HWND__**)((nint)r + 68), 1089);
        *(uint*)((nint)r + 84) = (uint)(int)GetNavToolBarHandle(*(HWND__**)((nint)r + 68));
        *(uint*)((nint)r + 88) = (uint)(int)GetDlgItem(*(HWND__**)((nint)r + 68), 1137);
        *(uint*)((nint)r + 92) = (uint)(int)GetDlgItem(*(HWND__**)((nint)r + 68), 1091);
        *(uint*)((nint)r + 96) = (uint)(int)GetFileNameCtrlHWND(*(HWND__**)((nint)r + 68));
        *(uint*)((nint)r + 100) = (uint)(int)GetFileNameEditHWND(*(HWND__**)((nint)r + 68));
        *(uint*)((nint)r + 104) = (uint)(int)GetDlgItem(*(HWND__**)((nint)r + 68), 1090);
        *(uint*)((nint)r + 116) = (uint)(int)GetDlgItem(*(HWND__**)((nint)r + 68), 1184);
        *(uint*)((nint)r + 120) = (uint)(int)GetDlgItem(*(HWND__**)((nint)r + 68), 1040);
        *(uint*)((nint)r + 124) = (uint)(int)GetDlgItem(*(HWND__**)((nint)r + 72), 514);
        *(uint*)((nint)r + 128) = (uint)(int)GetDlgItem(*(HWND__**)((nint)r + 72), 513);
        *(uint*)((nint)r + 132) = (uint)(int)GetDlgItem(*(HWND__**)((nint)r + 72), 516);
        *(uint*)((nint)r + 140) = (uint)(int)GetDlgItem(*(HWND__**)((nint)r + 72), 522);
        *(uint*)((nint)r + 144) = (uint)(int)GetDlgItem(*(HWND__**)((nint)r + 72), 523);
    }

    /// <summary>
    /// Zeroes the stored control handles so later code sees no window in those slots. It covers
    /// 108, 112 and 136, which CacheDialogControls does not set, and it does not touch 120 or 132.
    /// </summary>
    internal unsafe static void ClearDialogControls(FileDialogs* r)
    {
        *(int*)((nint)r + 76) = 0;
        *(int*)((nint)r + 80) = 0;
        *(int*)((nint)r + 84) = 0;
        *(int*)((nint)r + 88) = 0;
        *(int*)((nint)r + 92) = 0;
        *(int*)((nint)r + 96) = 0;
        *(int*)((nint)r + 100) = 0;
        *(int*)((nint)r + 104) = 0;
        *(int*)((nint)r + 112) = 0;
        *(int*)((nint)r + 108) = 0;
        *(int*)((nint)r + 116) = 0;
        *(int*)((nint)r + 124) = 0;
        *(int*)((nint)r + 128) = 0;
        *(int*)((nint)r + 136) = 0;
        *(int*)((nint)r + 140) = 0;
        *(int*)((nint)r + 144) = 0;
    }

    /// <summary>
    /// The callbacks handle lives at offset 16 of the record. GetCallbacks runs once to test
    /// helpProc for null and once more to invoke it, and nothing happens when no help delegate is
    /// set.
    /// </summary>
    internal unsafe static void InvokeHelp(FileDialogs* r)
    {
        FileDialogs* callbacks = (FileDialogs*)((nint)r + 16);
        if (GetCallbacks((hk*)callbacks).helpProc != null)
        {
            GetCallbacks((hk*)callbacks).helpProc();
        }
    }

    /// <summary>
    /// Hook for the outer dialog. It reads the FileDialogs pointer from the window's user data
    /// (GWL_USERDATA, -21) and forwards the message to te. Until that pointer is stored, the read
    /// gives 0 and the hook returns 0, which leaves the message to the dialog's default processing.
    /// </summary>
    internal unsafe static uint DialogHookProc(HWND__* hDlg, uint msg, uint wParam, int lParam)
    {
        FileDialogs* dialogs = (FileDialogs*)GetWindowLongW(hDlg, -21);
        if (dialogs != null)
        {
            return te(dialogs, hDlg, msg, wParam, lParam);
        }

        return 0u;
    }

    internal unsafe static char* GetResultText(FileDialogs* r)
    {
        return *(char**)((nint)r + 60);
    }

    internal unsafe static int GetTemplateControlsEnabled(FileDialogs* r)
    {
        return *(byte*)((nint)r + 43);
    }

    /// <summary>
    /// The flag at offset 43 is written first, so GetTemplateControlsEnabled reports it even when
    /// no controls exist. Only when the handle at offset 124 is nonzero are the controls at 128
    /// (slot 32 with four-byte pointers) and 124 enabled or disabled to match.
    /// </summary>
    internal unsafe static void SetTemplateControlsEnabled(FileDialogs* r, [MarshalAs(UnmanagedType.U1)] bool bval)
    {
        *(bool*)((nint)r + 43) = bval;
        if (0 != *(int*)((nint)r + 124))
        {
            EnableWindow(*((HWND__**)r + 32), bval ? 1 : 0);
            EnableWindow(*(HWND__**)((nint)r + 124), bval ? 1 : 0);
        }
    }

    /// <summary>
    /// Template counterpart of DialogHookProc. It uses the same user-data lookup on the child
    /// dialog, forwards to tk, and returns 0 while no record is attached.
    /// </summary>
    internal unsafe static uint TemplateHookProc(HWND__* hTmplDlg, uint msg, uint wParam, int lParam)
    {
        FileDialogs* dialogs = (FileDialogs*)GetWindowLongW(hTmplDlg, -21);
        if (dialogs != null)
        {
            return tk(dialogs, hTmplDlg, msg, wParam, lParam);
        }

        return 0u;
    }

    /// <summary>
    /// Handles creation of the template child dialog hDlg, whose parent is the real file dialog.
    /// Both handles are stored before CacheDialogControls reads them. Both windows are then
    /// subclassed through index -4: nr and nq become their procedures, and the previous procedures
    /// are kept at offsets 24 and 28. tt runs next, followed by optional places bar creation and
    /// then combo and edit seeding on systems with the Windows 2000 interface. Every path returns
    /// 1.
    /// </summary>
    internal unsafe static int OnInitDialog(FileDialogs* r, HWND__* hDlg)
    {
        *(HWND__**)((nint)r + 72) = hDlg;
        *(uint*)((nint)r + 68) = (uint)(int)GetParent((HWND__*)hDlg);
        CacheDialogControls(r);
        *(int*)((nint)r + 24) = SetWindowLongW(*(HWND__**)((nint)r + 68), -4, (int)nr);
        *(int*)((nint)r + 28) = SetWindowLongW(*(HWND__**)((nint)r + 72), -4, (int)nq);
        tt(r);
        PlacesBar* placesBar;
        // A nonzero value at offset 20 asks for a places bar. That value goes to rc together with
        // the template window and control ID 521.
        if (*(int*)((nint)r + 20) != 0)
        {
            // The 44-byte block is allocated first and built in place by rc. If rc throws, the
            // constructed flag is still false, so the finally block frees the block.
            PlacesBar* block = (PlacesBar*)@new(44u);
            bool constructed = false;
            try
            {
                if (block != null)
                {
                    placesBar = rc(block, *(HWND__**)((nint)r + 72), 521, *(int*)((nint)r + 20));
                    constructed = true;
                }
                else
                {
                    placesBar = null;
                    constructed = true;
                }
            }
            finally
            {
                if (!constructed)
                {
                    delete((void*)block, 44u);
                }
            }

            *(PlacesBar**)((nint)r + 32) = placesBar;
            // Byte 40 of the PlacesBar is its created flag. When it is set, the bar's window
            // handle (pointer slot 7, offset 28) is copied to offset 136 of the record. Otherwise
            // the object is torn down and freed, and the pointer at 32 is reset, so later code can
            // test offset 32 to learn whether a places bar exists.
            if (placesBar != null)
            {
                if (*((sbyte*)placesBar + 40) != 0)
                {
                    *((HWND__**)r + 34) = *((HWND__**)placesBar + 7);
                }
                else
                {
                    DestroyPlacesBar(placesBar);
                    delete((void*)placesBar, 44u);
                    *(HWND__**)((nint)r + 32) = (HWND__*)0;
                }
            }
            else
            {
                *(HWND__**)((nint)r + 32) = (HWND__*)0;
            }
        }

        if (IsWinUI2000())
        {
            // With a places bar present, checkbox 522 is checked with BM_SETCHECK (241). A
            // WM_COMMAND (273) carrying that ID and the checkbox handle is then sent to the
            // template, so its command handling runs as if the box had been clicked. Without a
            // bar, controls 522 and 523 are hidden (SW_HIDE, 0).
            if (*(int*)((nint)r + 32) != 0)
            {
                SendDlgItemMessageW(*(HWND__**)((nint)r + 72), 522, 241u, 1u, 0);
                int checkBox = (int)GetDlgItem(*(HWND__**)((nint)r + 72), 522);
                SendMessageW(*(HWND__**)((nint)r + 72), 273u, 522u, checkBox);
            }
            else
            {
                ShowWindow((HWND__*)(int)GetDlgItem(*(HWND__**)((nint)r + 72), 522), 0);
                ShowWindow((HWND__*)(int)GetDlgItem(*(HWND__**)((nint)r + 72), 523), 0);
            }

            // Offset 44 holds a list of strings, each ended by a zero character, with an extra
            // zero ending the whole list. Each string is added to combo 514 of the outer dialog
            // with CB_ADDSTRING (323). A null list or an empty first string skips the adding loop.
            uint filterText = *(uint*)((nint)r + 44);
            if (filterText != 0)
            {
                char* filter = (char*)filterText;
                if (*(ushort*)filter != 0)
                {
                    do
                    {
                        SendMessageW(GetDlgItem(GetParent(*(HWND__**)((nint)r + 72)), 514), 323u, 0u, (int)(nint)filter);
                        char* end = filter;
                        if (*(short*)filter != 0)
                        {
                            do
                            {
                                end++;
                            }
                            while (*(short*)end != 0);
                        }

                        // The byte distance to the terminator is halved to a character count,
                        // doubled back to bytes, and two more bytes step past the terminator.
                        // Example for "ab\0cd\0\0": the first pass adds "ab" and moves to "cd",
                        // and the second pass adds "cd" and lands on the final zero, which ends
                        // the loop.
                        filter = (char*)((long)((long)((nint)end - (nint)filter) >> 1) * 2L + (nint)filter + 2);
                    }
                    while (*(ushort*)filter != 0);
                }

                // CB_SETCURSEL (334) selects the index stored at offset 56. Then the text at
                // offset 52, if any, is placed in control 513 of the outer dialog. Both steps run
                // only when the list at offset 44 was present.
                uint wParam = (uint)(*(int*)((nint)r + 56));
                SendMessageW(GetDlgItem(GetParent(*(HWND__**)((nint)r + 72)), 514), 334u, wParam, 0);
                uint templateText = (uint)(*(int*)((nint)r + 52));
                if (templateText != 0)
                {
                    SetWindowTextW(GetDlgItem(GetParent(*(HWND__**)((nint)r + 72)), 513), (char*)templateText);
                }
            }
        }

        return 1;
    }

    /// <summary>
    /// Tears down the places bar in every case, but frees its 44-byte block only when bit 0 of A_0
    /// is set. With A_0 equal to 0 the object is cleaned up and its memory stays with the caller.
    /// The pointer is returned either way.
    /// </summary>
    internal unsafe static void* DeletePlacesBar(PlacesBar* r, uint A_0)
    {
        DestroyPlacesBar(r);
        if ((A_0 & 1) != 0)
        {
            delete((void*)r, 44u);
        }

        return (void*)r;
    }

    /// <summary>
    /// Command notifications are not handled here; every call returns 0.
    /// </summary>
    internal unsafe static int OnCommand(FileDialogs* r, HWND__* hDlg, int id, HWND__* hwndCtl, uint codeNotify)
    {
        return 0;
    }

    /// <summary>
    /// Only WM_NOTIFY (78) is passed on to tp, with lParam carrying the notification data. Any
    /// other message returns 0 without further work.
    /// </summary>
    internal unsafe static int OnNotifyMessage(FileDialogs* r, HWND__* hDlg, uint msg, uint wParam, int lParam)
    {
        if (msg != 78)
        {
            return 0;
        }

        return tp(r, hDlg, lParam);
    }

    /// <summary>
    /// Loads the system wait cursor (IDC_WAIT, 32514) by passing a null instance, then sets it; r
    /// is not used.
    /// </summary>
    internal unsafe static void ShowWaitCursor(FileDialogs* r)
    {
        SetCursor(LoadCursorW((HINSTANCE__*)0, (char*)32514));
    }

    /// <summary>
    /// tv must accept first, and only then is the fileOk callback asked. When tv rejects, the
    /// callback never runs and the result is false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ValidateAndAccept(FileDialogs* r)
    {
        if (!tv(r))
        {
            return false;
        }

        return InvokeFileOk(r);
    }

    /// <summary>
    /// Without a fileOk delegate the answer is true, so a dialog with no callback accepts whatever
    /// tv accepted.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool InvokeFileOk(FileDialogs* r)
    {
        FileDialogs* callbacks = (FileDialogs*)((nint)r + 16);
        if (GetCallbacks((hk*)callbacks).fileOkProc != null)
        {
            return GetCallbacks((hk*)callbacks).fileOkProc();
        }

        return true;
    }

    /// <summary>
    /// Offset 0 of the hk record holds a GCHandle value stored as a 32-bit integer, and converting
    /// it back yields the OpenFileCallbacks object. The handle must come from CreateCallbacksHandle
    /// or CopyCallbacksHandle and must not have been freed yet.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static OpenFileCallbacks GetCallbacks(hk* r)
    {
        GCHandle gCHandle = (GCHandle)(IntPtr)(*(int*)r);
        return (OpenFileCallbacks)gCHandle.Target;
    }

    /// <summary>
    /// Points the existing handle in t at the object behind r's handle. No handle is allocated, so
    /// afterwards both records share one callbacks object while each still owns its own handle to
    /// free.
    /// </summary>
    internal unsafe static hk* AssignCallbacks(hk* t, hk* r)
    {
        IntPtr intPtr = (IntPtr)(*(int*)r);
        GCHandle gCHandle = (GCHandle)intPtr;
        OpenFileCallbacks openFileCallbacks = (OpenFileCallbacks)gCHandle.Target;
        intPtr = (IntPtr)(*(int*)t);
        GCHandle targetHandle = (GCHandle)intPtr;
        targetHandle.Target = openFileCallbacks;
        return t;
    }

    /// <summary>
    /// Frees the GCHandle and zeroes the slot, so a later read finds 0 and not the value of a freed
    /// handle.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeCallbacksHandle(hk* r)
    {
        IntPtr intPtr = (IntPtr)(*(int*)r);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
        *(int*)r = 0;
    }

    /// <summary>
    /// Allocates a normal GCHandle for t, which keeps the callbacks object reachable while native
    /// memory holds only the integer, and stores that integer at offset 0.
    /// </summary>
    internal unsafe static hk* CreateCallbacksHandle(hk* r, OpenFileCallbacks t)
    {
        IntPtr intPtr = (IntPtr)GCHandle.Alloc(t);
        *(int*)r = (int)intPtr.ToPointer();
        return r;
    }

    /// <summary>
    /// Same as the other overload, but the handle starts with a null target; AssignCallbacks can
    /// set the target later.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal unsafe static hk* CreateCallbacksHandle(hk* r)
    {
        IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
        *(int*)r = (int)intPtr.ToPointer();
        return r;
    }

    /// <summary>
    /// A list is empty when its first and last words match; capacity plays no part in the test.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool TableListIsEmpty(std.ay* r)
    {
        return *(int*)r == *(int*)((nint)r + 4);
    }

    internal unsafe static void DestroyTableList(std.ay* r)
    {
        vf(r);
    }

    /// <summary>
    /// A list starts with first, last and end all zero: empty, with no capacity and nothing to
    /// free.
    /// </summary>
    internal unsafe static std.ay* ConstructTableList(std.ay* r)
    {
        *(int*)r = 0;
        *(uint*)((nint)r + 4) = 0u;
        *(int*)((nint)r + 8) = 0;
        return r;
    }

    internal unsafe static void DestroyOwnerList(std.aw* r)
    {
        vh(r);
    }

    internal unsafe static std.aw* ConstructOwnerList(std.aw* r)
    {
        *(int*)r = 0;
        *(uint*)((nint)r + 4) = 0u;
        *(int*)((nint)r + 8) = 0;
        return r;
    }

    internal unsafe static void DestroyConnList(std.av* r)
    {
        vi(r);
    }

    internal unsafe static std.av* ConstructConnList(std.av* r)
    {
        *(int*)r = 0;
        *(uint*)((nint)r + 4) = 0u;
        *(int*)((nint)r + 8) = 0;
        return r;
    }

    /// <summary>
    /// The size lives at offset 16, so this test ignores capacity and any heap buffer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool WideIsEmpty(std.ax* r)
    {
        return *(uint*)((nint)r + 16) == 0;
    }

    /// <summary>
    /// A wide string keeps up to 7 characters plus a terminator in its first 16 bytes. A capacity
    /// of 8 or more at offset 20 means offset 0 holds a heap pointer.
    /// </summary>
    internal unsafe static char* WideCStr(std.ax* r)
    {
        char* result = (char*)r;
        if (*(uint*)((nint)r + 20) >= 8)
        {
            result = *(char**)r;
        }

        return result;
    }

    /// <summary>
    /// Sets the size to 0 and writes a terminator at index 0. The capacity and any heap buffer are
    /// kept for reuse.
    /// </summary>
    internal unsafe static void WideClear(std.ax* r)
    {
        SetWideSize(r, 0u);
    }

    /// <summary>
    /// Assigning a string to itself returns at once. Otherwise the source characters are located,
    /// inline or on the heap, and passed to vu together with the source size from offset 16.
    /// </summary>
    internal unsafe static std.ax* WideAssign(std.ax* r, std.ax* _Right)
    {
        if ((nint)r != (nint)_Right)
        {
            char* _First = (char*)_Right;
            if (*(uint*)((nint)_Right + 20) >= 8)
            {
                _First = *(char**)_Right;
            }

            vu(r, _First, *(uint*)((nint)_Right + 16));
        }

        return r;
    }

    internal unsafe static void DestroyWidePair(std.dx* r)
    {
    }

    internal unsafe static void DestroyWideCompressedPair(std.eb* r)
    {
    }

    internal unsafe static void DestroyWideStringVal(std.ef* r)
    {
    }

    internal unsafe static std.hl* ConstructOwnerVal(std.hl* r)
    {
        *(int*)r = 0;
        *(uint*)((nint)r + 4) = 0u;
        *(int*)((nint)r + 8) = 0;
        return r;
    }

    internal unsafe static std.hm* ConstructConnVal(std.hm* r)
    {
        *(int*)r = 0;
        *(uint*)((nint)r + 4) = 0u;
        *(int*)((nint)r + 8) = 0;
        return r;
    }

    [SecuritySafeCritical]
    internal unsafe static OpenFileCallbacks GetCallbacksConst(hk* r)
    {
        GCHandle gCHandle = (GCHandle)(IntPtr)(*(int*)r);
        return (OpenFileCallbacks)gCHandle.Target;
    }

    /// <summary>
    /// Element pointers sit at offsets 0 (first), 4 (last) and 8 (end). These accessors return the
    /// addresses of those slots, not their values.
    /// </summary>
    internal unsafe static TABLE_LIST_ITEM** TableValLast(std.hn* r)
    {
        return (TABLE_LIST_ITEM**)r + 1;
    }

    internal unsafe static TABLE_LIST_ITEM** TableValLastConst(std.hn* r)
    {
        return (TABLE_LIST_ITEM**)r + 1;
    }

    internal unsafe static TABLE_LIST_ITEM** TableValFirst(std.hn* r)
    {
        return (TABLE_LIST_ITEM**)r;
    }

    internal unsafe static TABLE_LIST_ITEM** TableValFirstConst(std.hn* r)
    {
        return (TABLE_LIST_ITEM**)r;
    }

    internal unsafe static void DestroyTableVal(std.hn* r)
    {
    }

    internal unsafe static std.hn* ConstructTableVal(std.hn* r)
    {
        *(int*)r = 0;
        *(uint*)((nint)r + 4) = 0u;
        *(int*)((nint)r + 8) = 0;
        return r;
    }

    internal unsafe static void DestroyWideBuffer(std.ef._Bxty* r)
    {
    }

    internal unsafe static char* WideBufferPtr(std.ef* r)
    {
        char* result = (char*)r;
        if (*(uint*)((nint)r + 20) >= 8)
        {
            result = *(char**)r;
        }

        return result;
    }

    internal unsafe static std.ep* CopyWideAllocator(std.ep* r, std.ep* _Al)
    {
        return r;
    }

    internal unsafe static std.ef* WidePairValue(std.dx* r)
    {
        return (std.ef*)r;
    }

    internal unsafe static std.ep* WidePairAllocator(std.dx* r)
    {
        return (std.ep*)r;
    }

    internal unsafe static void ConstructWidePair(std.dx* r, std.ep* _Al)
    {
    }

    /// <summary>
    /// Frees a heap buffer of capacity + 1 characters at two bytes each, so capacity 10 releases 22
    /// bytes. The string is then left with size 0, capacity 7 (the inline maximum) and a zero first
    /// character.
    /// </summary>
    internal unsafe static void TidyWideString(std.ax* r)
    {
        uint capacity = *(uint*)((nint)r + 20);
        if (capacity >= 8)
        {
            DeallocateBlock(*(void**)r, capacity + 1, 2u);
        }

        *(int*)((nint)r + 16) = 0;
        *(int*)((nint)r + 20) = 7;
        *(short*)r = 0;
    }

    /// <summary>
    /// Same reset as TidyWideString but nothing is freed, so any heap pointer that was in offset 0
    /// is simply overwritten.
    /// </summary>
    internal unsafe static void ResetWideString(std.ax* r)
    {
        *(int*)((nint)r + 16) = 0;
        *(int*)((nint)r + 20) = 7;
        *(short*)r = 0;
    }

    /// <summary>
    /// Writes the new size at offset 16, then puts a terminator at that index in whichever buffer
    /// is active. Example: _Newsize 3 stores 3 and zeroes bytes 6 and 7. Nothing here checks
    /// _Newsize against the capacity at offset 20.
    /// </summary>
    internal unsafe static void SetWideSize(std.ax* r, uint _Newsize)
    {
        *(uint*)((nint)r + 16) = _Newsize;
        char* chars = (char*)r;
        if (*(uint*)((nint)r + 20) >= 8)
        {
            chars = *(char**)r;
        }

        *(short*)((nint)chars + (nint)(_Newsize * 2)) = 0;
    }

    internal unsafe static uint WideSize(std.ax* r)
    {
        return *(uint*)((nint)r + 16);
    }

    internal unsafe static OWNER_LIST_ITEM** OwnerValEnd(std.hl* r)
    {
        return (OWNER_LIST_ITEM**)((nint)r + 8);
    }

    internal unsafe static OWNER_LIST_ITEM** OwnerValLast(std.hl* r)
    {
        return (OWNER_LIST_ITEM**)((nint)r + 4);
    }

    internal unsafe static OWNER_LIST_ITEM** OwnerValFirst(std.hl* r)
    {
        return (OWNER_LIST_ITEM**)r;
    }

    internal unsafe static std.ho* OwnerValAllocator(std.hl* r)
    {
        return (std.ho*)r;
    }

    internal unsafe static void DestroyOwnerVal(std.hl* r)
    {
    }

    internal unsafe static CONN_LIST_ITEM** ConnValEnd(std.hm* r)
    {
        return (CONN_LIST_ITEM**)((nint)r + 8);
    }

    internal unsafe static CONN_LIST_ITEM** ConnValLast(std.hm* r)
    {
        return (CONN_LIST_ITEM**)((nint)r + 4);
    }

    internal unsafe static CONN_LIST_ITEM** ConnValFirst(std.hm* r)
    {
        return (CONN_LIST_ITEM**)r;
    }

    internal unsafe static std.hp* ConnValAllocator(std.hm* r)
    {
        return (std.hp*)r;
    }

    internal unsafe static void DestroyConnVal(std.hm* r)
    {
    }

    internal unsafe static TABLE_LIST_ITEM** TableValEnd(std.hn* r)
    {
        return (TABLE_LIST_ITEM**)((nint)r + 8);
    }

    internal unsafe static std.hq* TableValPair(std.hn* r)
    {
        return (std.hq*)r;
    }

    internal unsafe static std.hq* TableValPairConst(std.hn* r)
    {
        return (std.hq*)r;
    }

    internal unsafe static std.hr* TableValAllocator(std.hn* r)
    {
        return (std.hr*)r;
    }

    /// <summary>
    /// Each table item is one 24-byte wide string, so capacity is (end - first) / 24. A list built
    /// for 10 items has its end 240 bytes past first.
    /// </summary>
    internal unsafe static uint TableListCapacity(std.ay* r)
    {
        return (uint)((*(int*)((nint)r + 8) - *(int*)r) / 24);
    }

    internal unsafe static void DeallocateTableItems(std.hr* r, TABLE_LIST_ITEM* _Ptr, uint _Count)
    {
        DeallocateBlock(_Ptr, _Count, 24u);
    }

    /// <summary>
    /// Owner items take 28 bytes: a wide string, then a flag byte at offset 24, with the rest
    /// unused.
    /// </summary>
    internal unsafe static uint OwnerListCapacity(std.aw* r)
    {
        return (uint)((*(int*)((nint)r + 8) - *(int*)r) / 28);
    }

    internal unsafe static void DeallocateOwnerItems(std.ho* r, OWNER_LIST_ITEM* _Ptr, uint _Count)
    {
        DeallocateBlock(_Ptr, _Count, 28u);
    }

    /// <summary>
    /// Connection items take 48 bytes: two 24-byte wide strings, at offsets 0 and 24.
    /// </summary>
    internal unsafe static uint ConnListCapacity(std.av* r)
    {
        return (uint)((*(int*)((nint)r + 8) - *(int*)r) / 48);
    }

    internal unsafe static void DeallocateConnItems(std.hp* r, CONN_LIST_ITEM* _Ptr, uint _Count)
    {
        DeallocateBlock(_Ptr, _Count, 48u);
    }

    internal unsafe static std.ef* WideCompressedValue(std.eb* r)
    {
        return (std.ef*)r;
    }

    internal unsafe static std.ep* WideCompressedAllocator(std.eb* r)
    {
        return (std.ep*)r;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool WideIsLarge(std.ef* r)
    {
        return *(uint*)((nint)r + 20) >= 8;
    }

    internal unsafe static char* WideBufferPtrConst(std.ef* r)
    {
        char* result = (char*)r;
        if (*(uint*)((nint)r + 20) >= 8)
        {
            result = *(char**)r;
        }

        return result;
    }

    internal unsafe static std.ef* WidePairValueConst(std.dx* r)
    {
        return (std.ef*)r;
    }

    internal unsafe static std.ep* WidePairAllocatorConst(std.dx* r)
    {
        return (std.ep*)r;
    }

    internal unsafe static void ReleaseWidePair(std.dx* r)
    {
    }

    internal unsafe static uint WideMaxSize(std.ax* r)
    {
        return 2147483646u;
    }

    /// <summary>
    /// Requests _Count two-byte characters. DeallocateWide must be given the same count so that
    /// DeallocateBlock takes the path AllocateBlock chose.
    /// </summary>
    internal unsafe static char* AllocateWide(std.ep* r, uint _Count)
    {
        return (char*)AllocateBlock(_Count, 2u, _Try_aligned_allocation: true);
    }

    internal unsafe static void DeallocateWide(std.ep* r, char* _Ptr, uint _Count)
    {
        DeallocateBlock(_Ptr, _Count, 2u);
    }

    internal unsafe static std.ho* OwnerBaseAllocator(std.hs* r)
    {
        return (std.ho*)r;
    }

    internal unsafe static OWNER_LIST_ITEM** OwnerValEndConst(std.hl* r)
    {
        return (OWNER_LIST_ITEM**)((nint)r + 8);
    }

    internal unsafe static OWNER_LIST_ITEM** OwnerValFirstConst(std.hl* r)
    {
        return (OWNER_LIST_ITEM**)r;
    }

    internal unsafe static std.ht* OwnerValPair(std.hl* r)
    {
        return (std.ht*)r;
    }

    internal unsafe static std.hp* ConnBaseAllocator(std.hu* r)
    {
        return (std.hp*)r;
    }

    internal unsafe static CONN_LIST_ITEM** ConnValEndConst(std.hm* r)
    {
        return (CONN_LIST_ITEM**)((nint)r + 8);
    }

    internal unsafe static CONN_LIST_ITEM** ConnValFirstConst(std.hm* r)
    {
        return (CONN_LIST_ITEM**)r;
    }

    internal unsafe static std.hv* ConnValPair(std.hm* r)
    {
        return (std.hv*)r;
    }

    internal unsafe static std.hq* TableBasePair(std.hw* r)
    {
        return (std.hq*)r;
    }

    internal unsafe static std.hq* TableBasePairConst(std.hw* r)
    {
        return (std.hq*)r;
    }

    internal unsafe static std.hr* TableBaseAllocator(std.hw* r)
    {
        return (std.hr*)r;
    }

    internal unsafe static TABLE_LIST_ITEM** TableValEndConst(std.hn* r)
    {
        return (TABLE_LIST_ITEM**)((nint)r + 8);
    }

    internal unsafe static std.ef* WideCompressedValueConst(std.eb* r)
    {
        return (std.ef*)r;
    }

    internal unsafe static std.ep* WideCompressedAllocatorConst(std.eb* r)
    {
        return (std.ep*)r;
    }

    internal unsafe static uint WideAllocatorMaxSize(std.ep* A_0)
    {
        return int.MaxValue;
    }

    internal unsafe static std.ht* OwnerBasePair(std.hs* r)
    {
        return (std.ht*)r;
    }

    internal unsafe static std.ht* OwnerValPairConst(std.hl* r)
    {
        return (std.ht*)r;
    }

    internal unsafe static std.hv* ConnBasePair(std.hu* r)
    {
        return (std.hv*)r;
    }

    internal unsafe static std.hv* ConnValPairConst(std.hm* r)
    {
        return (std.hv*)r;
    }

    internal unsafe static std.ht* OwnerBasePairConst(std.hs* r)
    {
        return (std.ht*)r;
    }

    internal unsafe static std.hv* ConnBasePairConst(std.hu* r)
    {
        return (std.hv*)r;
    }

    internal unsafe static std.ax* MoveWideString(std.ax* _Val)
    {
        return (std.ax*)_Val;
    }

    internal unsafe static std.hs* ConstructOwnerBase(std.hs* r, std._Zero_then_variadic_args_t A_0)
    {
        *(int*)r = 0;
        *(uint*)((nint)r + 4) = 0u;
        *(int*)((nint)r + 8) = 0;
        return r;
    }

    internal unsafe static std.hu* ConstructConnBase(std.hu* r, std._Zero_then_variadic_args_t A_0)
    {
        *(int*)r = 0;
        *(uint*)((nint)r + 4) = 0u;
        *(int*)((nint)r + 8) = 0;
        return r;
    }

    internal unsafe static std.hw* ConstructTableBase(std.hw* r, std._Zero_then_variadic_args_t A_0)
    {
        *(int*)r = 0;
        *(uint*)((nint)r + 4) = 0u;
        *(int*)((nint)r + 8) = 0;
        return r;
    }

    internal unsafe static char* PassWidePtr(char* _Ptr)
    {
        return (char*)_Ptr;
    }

    internal unsafe static void PropagateWideAllocator(std.ep* _Left, std.ep* _Right)
    {
    }

    internal unsafe static char** PassWidePtrRef(char** _Val)
    {
        return (char**)_Val;
    }

    internal unsafe static void DestroyWidePtr(std.ep* __unnamed000, char** _Ptr)
    {
    }

    internal unsafe static void ConstructWidePtr(std.ep* __unnamed000, char** _Ptr, char** r)
    {
        char** result = _Ptr;
        *(int*)result = *(int*)r;
    }

    internal unsafe static std.ht* ConstructOwnerPair(std.ht* r)
    {
        *(int*)r = 0;
        *(uint*)((nint)r + 4) = 0u;
        *(int*)((nint)r + 8) = 0;
        return r;
    }

    internal unsafe static std.hv* ConstructConnPair(std.hv* r)
    {
        *(int*)r = 0;
        *(uint*)((nint)r + 4) = 0u;
        *(int*)((nint)r + 8) = 0;
        return r;
    }

    internal unsafe static std.hq* ConstructTablePair(std.hq* r)
    {
        *(int*)r = 0;
        *(uint*)((nint)r + 4) = 0u;
        *(int*)((nint)r + 8) = 0;
        return r;
    }

    internal unsafe static std.hr* ConstructTableAllocator(std.hr* r)
    {
        std.hr* result = r;
        return result;
    }

    internal unsafe static std.ho* ConstructOwnerAllocator(std.ho* r)
    {
        std.ho* result = r;
        return result;
    }

    internal unsafe static std.hp* ConstructConnAllocator(std.hp* r)
    {
        std.hp* result = r;
        return result;
    }

    internal unsafe static std.ep* ConstructWideAllocator(std.ep* r)
    {
        std.ep* result = r;
        return result;
    }

    internal unsafe static std.ef._Bxty* ConstructWideBuffer(std.ef._Bxty* r)
    {
        std.ef._Bxty* result = r;
        return result;
    }

    internal unsafe static std.ep* ForwardWideAllocator(std.ep* _Arg)
    {
        return (std.ep*)_Arg;
    }

    internal unsafe static void PropagateWideAllocator(std.ep* A_0, std.ep* A_1, std.hj A_2)
    {
    }

    internal unsafe static char** ForwardWidePtrRef(char** _Arg)
    {
        return (char**)_Arg;
    }

    internal unsafe static TABLE_LIST_ITEM* UnfancyTableItem(TABLE_LIST_ITEM* _Ptr)
    {
        TABLE_LIST_ITEM* result = _Ptr;
        return result;
    }

    internal unsafe static OWNER_LIST_ITEM* UnfancyOwnerItem(OWNER_LIST_ITEM* _Ptr)
    {
        OWNER_LIST_ITEM* result = _Ptr;
        return result;
    }

    internal unsafe static CONN_LIST_ITEM* UnfancyConnItem(CONN_LIST_ITEM* _Ptr)
    {
        CONN_LIST_ITEM* result = _Ptr;
        return result;
    }

    /// <summary>
    /// Compares up to _N characters and returns -1, 0 or 1. It walks while the characters match,
    /// and if it stops with characters left, the first differing pair decides by its unsigned
    /// value. Example: "abc" against "abd" with _N 3 stops at index 2 with one character left, and
    /// 'c' below 'd' gives -1. _N 0 gives 0.
    /// </summary>
    internal unsafe static int wmemcmp(char* _S1, char* _S2, uint _N)
    {
        if (_N > 0)
        {
            while (*(short*)_S1 == *(short*)_S2)
            {
                _S1++;
                _S2++;
                _N--;
                if (0 >= _N)
                {
                    break;
                }
            }

            if (0 < _N)
            {
                int order = -1;
                if (*(ushort*)_S1 >= *(ushort*)_S2)
                {
                    order = -order;
                }

                return order;
            }
        }

        return 0;
    }

    /// <summary>
    /// Placement delete counterpart. It does nothing, so the cleanup paths in ConstructConnItemAt
    /// and PushBackConnItem release no memory when construction throws.
    /// </summary>
    internal unsafe static void delete(void* A_0, void* A_1)
    {
    }

    /// <summary>
    /// Same algorithm as wmemcmp, run on local copies of the cursors. WideStringEquals and
    /// WideRangesEqual rely on it returning 0 only when all _Count characters match.
    /// </summary>
    internal unsafe static int CompareWide(char* _First1, char* _First2, uint _Count)
    {
        char* right = _First2;
        char* left = _First1;
        uint remaining = _Count;
        if (_Count > 0)
        {
            while (*(short*)left == *(short*)right)
            {
                left++;
                right++;
                remaining--;
                if (0 >= remaining)
                {
                    break;
                }
            }

            if (0 < remaining)
            {
                int order = -1;
                if (*(ushort*)left >= *(ushort*)right)
                {
                    order = -order;
                }

                return order;
            }
        }

        return 0;
    }

    internal unsafe static void OrphanIteratorBase0(std._Iterator_base0* r, void* A_0)
    {
    }

    /// <summary>
    /// Stores eight controls of the template dialog, IDs 524 to 531, at offsets 404 to 432; the IDs
    /// are not in offset order. ShowConnectionControls reaches the first six of these slots as
    /// pointer indexes 101 to 106.
    /// </summary>
    internal unsafe static void CacheConnectionControls(FileDialogs* r)
    {
        *(uint*)((nint)r + 404) = (uint)(int)GetDlgItem(*(HWND__**)((nint)r + 72), 524);
        *(uint*)((nint)r + 408) = (uint)(int)GetDlgItem(*(HWND__**)((nint)r + 72), 531);
        *(uint*)((nint)r + 412) = (uint)(int)GetDlgItem(*(HWND__**)((nint)r + 72), 526);
        *(uint*)((nint)r + 416) = (uint)(int)GetDlgItem(*(HWND__**)((nint)r + 72), 525);
        *(uint*)((nint)r + 420) = (uint)(int)GetDlgItem(*(HWND__**)((nint)r + 72), 528);
        *(uint*)((nint)r + 424) = (uint)(int)GetDlgItem(*(HWND__**)((nint)r + 72), 527);
        *(uint*)((nint)r + 428) = (uint)(int)GetDlgItem(*(HWND__**)((nint)r + 72), 530);
        *(uint*)((nint)r + 432) = (uint)(int)GetDlgItem(*(HWND__**)((nint)r + 72), 529);
    }

    /// <summary>
    /// Zeroes the eight handles that CacheConnectionControls stored, so no stale window is used
    /// afterwards.
    /// </summary>
    internal unsafe static void ClearConnectionControls(FileDialogs* r)
    {
        *(int*)((nint)r + 404) = 0;
        *(int*)((nint)r + 408) = 0;
        *(int*)((nint)r + 412) = 0;
        *(int*)((nint)r + 416) = 0;
        *(int*)((nint)r + 420) = 0;
        *(int*)((nint)r + 424) = 0;
        *(int*)((nint)r + 428) = 0;
        *(int*)((nint)r + 432) = 0;
    }

    /// <summary>
    /// Switches the dialog between connection mode and file mode. A nonzero flag enables and shows
    /// (SW_SHOW, 5) six connection controls and hides (0) and disables nine file-mode controls;
    /// zero does the opposite. The indexes assume four-byte slots, so index 101 is offset 404 and
    /// indexes 21 to 36 are offsets 84 to 144. One navigation window is then enabled or disabled to
    /// match the file-mode state.
    /// </summary>
    internal unsafe static void ShowConnectionControls(FileDialogs* r, byte bShowConnCtrls)
    {
        int fileShowState = (bShowConnCtrls != 0) ? 0 : 5;
        int connShowState = (bShowConnCtrls != 0) ? 5 : 0;
        EnableWindow(*((HWND__**)r + 101), bShowConnCtrls);
        EnableWindow(*((HWND__**)r + 104), bShowConnCtrls);
        EnableWindow(*((HWND__**)r + 103), bShowConnCtrls);
        EnableWindow(*((HWND__**)r + 105), bShowConnCtrls);
        EnableWindow(*((HWND__**)r + 106), bShowConnCtrls);
        EnableWindow(*((HWND__**)r + 102), bShowConnCtrls);
        ShowWindow(*((HWND__**)r + 101), connShowState);
        ShowWindow(*((HWND__**)r + 104), connShowState);
        ShowWindow(*((HWND__**)r + 103), connShowState);
        ShowWindow(*((HWND__**)r + 106), connShowState);
        ShowWindow(*((HWND__**)r + 105), connShowState);
        ShowWindow(*((HWND__**)r + 102), connShowState);
        ShowWindow(*((HWND__**)r + 23), fileShowState);
        ShowWindow(*((HWND__**)r + 22), fileShowState);
        ShowWindow(*((HWND__**)r + 21), fileShowState);
        ShowWindow(*((HWND__**)r + 27), fileShowState);
        ShowWindow(*((HWND__**)r + 28), fileShowState);
        ShowWindow(*((HWND__**)r + 35), fileShowState);
        ShowWindow(*((HWND__**)r + 36), fileShowState);
        ShowWindow(*((HWND__**)r + 24), fileShowState);
        ShowWindow(*((HWND__**)r + 30), fileShowState);
        EnableWindow(*((HWND__**)r + 23), (bShowConnCtrls == 0) ? 1 : 0);
        EnableWindow(*((HWND__**)r + 22), (bShowConnCtrls == 0) ? 1 : 0);
        EnableWindow(*((HWND__**)r + 21), (bShowConnCtrls == 0) ? 1 : 0);
        EnableWindow(*((HWND__**)r + 27), (bShowConnCtrls == 0) ? 1 : 0);
        EnableWindow(*((HWND__**)r + 28), (bShowConnCtrls == 0) ? 1 : 0);
        EnableWindow(*((HWND__**)r + 35), (bShowConnCtrls == 0) ? 1 : 0);
        EnableWindow(*((HWND__**)r + 36), (bShowConnCtrls == 0) ? 1 : 0);
        EnableWindow(*((HWND__**)r + 24), (bShowConnCtrls == 0) ? 1 : 0);
        EnableWindow(*((HWND__**)r + 30), (bShowConnCtrls == 0) ? 1 : 0);
        HWND__* hWnd;
        // Picks the navigation window. When both the places bar window (offset 136) and the
        // control at 116 exist, BM_GETCHECK (240) on the checkbox at 140 selects the places bar if
        // the box reads 1 and the other control otherwise. With only one of them present, that one
        // is used; with neither, the method returns.
        uint placesBarHandle = (uint)(*(int*)((nint)r + 136));
        if (placesBarHandle != 0 && *(int*)((nint)r + 116) != 0)
        {
            if (SendMessageW((HWND__*)(int)*((uint*)r + 35), 240u, 0u, 0) == 1)
            {
                hWnd = *(HWND__**)((nint)r + 136);
            }
            else
            {
                hWnd = *(HWND__**)((nint)r + 116);
            }
        }
        else if (placesBarHandle != 0)
        {
            hWnd = (HWND__*)placesBarHandle;
        }
        else
        {
            uint otherHandle = (uint)(*(int*)((nint)r + 116));
            if (otherHandle == 0)
            {
                return;
            }

            hWnd = (HWND__*)otherHandle;
        }

        if (hWnd != null)
        {
            // When the places bar window was chosen, rg also gets the file-mode state for the
            // PlacesBar object at offset 32 before the window itself is enabled or disabled.
            if ((uint)hWnd == (uint)(*(int*)((nint)r + 136)))
            {
                rg(*((PlacesBar**)r + 8), bShowConnCtrls == 0);
            }

            EnableWindow(hWnd, (bShowConnCtrls == 0) ? 1 : 0);
        }
    }

    /// <summary>
    /// Only the string part is prepared, through uu; the flag byte at offset 24 is not written
    /// here.
    /// </summary>
    internal unsafe static OWNER_LIST_ITEM* ConstructOwnerItem(OWNER_LIST_ITEM* r)
    {
        uu((std.ax*)r);
        return r;
    }

    /// <summary>
    /// Copies both strings, at offsets 0 and 24, through WideAssign, which returns at once if a
    /// string is assigned to itself.
    /// </summary>
    internal unsafe static CONN_LIST_ITEM* AssignConnItem(CONN_LIST_ITEM* r, CONN_LIST_ITEM* A_0)
    {
        WideAssign((std.ax*)r, (std.ax*)A_0);
        WideAssign((std.ax*)((nint)r + 24), (std.ax*)((nint)A_0 + 24));
        return r;
    }

    /// <summary>
    /// Copies the string through WideAssign, then copies the flag byte at offset 24.
    /// </summary>
    internal unsafe static OWNER_LIST_ITEM* AssignOwnerItem(OWNER_LIST_ITEM* r, OWNER_LIST_ITEM* A_0)
    {
        WideAssign((std.ax*)r, (std.ax*)A_0);
        *(sbyte*)((nint)r + 24) = *(sbyte*)((nint)A_0 + 24);
        return r;
    }

    /// <summary>
    /// Without a filterTableType delegate the answer is false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool InvokeFilterTableType(FileDialogs* r)
    {
        FileDialogs* callbacks = (FileDialogs*)((nint)r + 16);
        if (GetCallbacks((hk*)callbacks).filterTableTypeProc != null)
        {
            return GetCallbacks((hk*)callbacks).filterTableTypeProc();
        }

        return false;
    }

    /// <summary>
    /// Without a newConnection delegate the answer is false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool InvokeNewConnection(FileDialogs* r)
    {
        FileDialogs* callbacks = (FileDialogs*)((nint)r + 16);
        if (GetCallbacks((hk*)callbacks).newConnectionProc != null)
        {
            return GetCallbacks((hk*)callbacks).newConnectionProc();
        }

        return false;
    }

    /// <summary>
    /// Same sequence as ValidateAndAccept: tv must accept before the fileOk callback is asked, and
    /// with no delegate that callback step counts as true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ValidateAndAcceptConnection(FileDialogs* r)
    {
        if (!tv(r))
        {
            return false;
        }

        return InvokeFileOk(r);
    }

    /// <summary>
    /// The caller's connection list is passed straight to the delegate. Without a delegate the list
    /// is left untouched and false is returned.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool InvokeGetConnections(FileDialogs* r, std.av* connectionList)
    {
        FileDialogs* callbacks = (FileDialogs*)((nint)r + 16);
        if (GetCallbacks((hk*)callbacks).getConnectionsProc != null)
        {
            return GetCallbacks((hk*)callbacks).getConnectionsProc(connectionList);
        }

        return false;
    }

    internal unsafe static TABLE_LIST_ITEM* ConstructTableItem(TABLE_LIST_ITEM* r)
    {
        uu((std.ax*)r);
        return r;
    }

    /// <summary>
    /// Empties the four wide strings at offsets 212, 236, 260 and 284 (24 bytes apart, one string
    /// each) by size only, which keeps their buffers. It then hands the table list at 188 to ui.
    /// </summary>
    internal unsafe static void ClearConnectionState(FileDialogs* r)
    {
        SetWideSize((std.ax*)((nint)r + 212), 0u);
        SetWideSize((std.ax*)((nint)r + 260), 0u);
        SetWideSize((std.ax*)((nint)r + 236), 0u);
        SetWideSize((std.ax*)((nint)r + 284), 0u);
        ui((std.ay*)((nint)r + 188));
    }

    /// <summary>
    /// No bounds check: position 3 yields first + 72 whatever the list's size. The multiply is done
    /// in 64 bits before being added to the first pointer.
    /// </summary>
    internal unsafe static TABLE_LIST_ITEM* TableItemAt(std.ay* r, uint _Pos)
    {
        return (TABLE_LIST_ITEM*)(*(int*)r + (nint)((long)_Pos * 24L));
    }

    /// <summary>
    /// The size is (last - first) / 24; an empty list gives 0.
    /// </summary>
    internal unsafe static uint TableListSize(std.ay* r)
    {
        return (uint)((*(int*)((nint)r + 4) - *(int*)r) / 24);
    }

    internal unsafe static std.ir* TableListEnd(std.ay* r, std.ir* t)
    {
        *(int*)t = *(int*)((nint)r + 4);
        return t;
    }

    /// <summary>
    /// Assigning a list to itself returns at once. Otherwise the source's first and last items go
    /// to abv as a forward range.
    /// </summary>
    internal unsafe static std.ay* AssignTableList(std.ay* r, std.ay* _Right)
    {
        if ((nint)r != (nint)_Right)
        {
            std.forward_iterator_tag tag = default(std.forward_iterator_tag);
            abv(r, *(TABLE_LIST_ITEM**)_Right, *(TABLE_LIST_ITEM**)((nint)_Right + 4), tag);
        }

        return r;
    }

    internal unsafe static std.ir* InsertTableItem(std.ay* r, std.ir* t, std.ip _Where, TABLE_LIST_ITEM* _Val)
    {
        aaw(r, t, _Where, _Val);
        return t;
    }

    internal unsafe static OWNER_LIST_ITEM* OwnerItemAt(std.aw* r, uint _Pos)
    {
        return (OWNER_LIST_ITEM*)(*(int*)r + (nint)((long)_Pos * 28L));
    }

    internal unsafe static uint OwnerListSize(std.aw* r)
    {
        return (uint)((*(int*)((nint)r + 4) - *(int*)r) / 28);
    }

    internal unsafe static CONN_LIST_ITEM* ConnItemAt(std.av* r, uint _Pos)
    {
        return (CONN_LIST_ITEM*)(*(int*)r + (nint)((long)_Pos * 48L));
    }

    internal unsafe static uint ConnListSize(std.av* r)
    {
        return (uint)((*(int*)((nint)r + 4) - *(int*)r) / 48);
    }

    internal unsafe static OWNER_LIST_ITEM** OwnerValLastConst(std.hl* r)
    {
        return (OWNER_LIST_ITEM**)r + 1;
    }

    internal unsafe static CONN_LIST_ITEM** ConnValLastConst(std.hm* r)
    {
        return (CONN_LIST_ITEM**)r + 1;
    }

    /// <summary>
    /// Only the element pointer is stored; _Pvector is ignored.
    /// </summary>
    internal unsafe static std.ir* ConstructTableIterator(std.ir* r, TABLE_LIST_ITEM* _Parg, std._Container_base0* _Pvector)
    {
        *(int*)r = (int)_Parg;
        return r;
    }

    internal unsafe static std.hr* TableValAllocatorConst(std.hn* r)
    {
        return (std.hr*)r;
    }

    internal unsafe static void InitTableValAllocator(std.hn* r, std.hr* _Al)
    {
    }

    internal unsafe static std.hr* TableBaseAllocatorConst(std.hw* r)
    {
        return (std.hr*)r;
    }

    internal unsafe static std.ip* ConstructTableConstIterator(std.ip* r, TABLE_LIST_ITEM* _Parg, std._Container_base0* _Pvector)
    {
        *(int*)r = (int)_Parg;
        return r;
    }

    internal unsafe static void InitWidePairAllocator(std.dx* r, std.ep* _Al)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool WideOperatorEquals(std.ax* _Left, std.ax* _Right)
    {
        return WideStringEquals(_Left, _Right);
    }

    internal unsafe static std.hq* MoveTablePair(std.hq* _Val)
    {
        return (std.hq*)_Val;
    }

    internal unsafe static std.ay* MoveTableList(std.ay* _Val)
    {
        return (std.ay*)_Val;
    }

    internal unsafe static void AssignTableRange(std.ay* r, TABLE_LIST_ITEM* _First, TABLE_LIST_ITEM* _Last)
    {
        std.forward_iterator_tag tag = default(std.forward_iterator_tag);
        abv(r, _First, _Last, tag);
    }

    internal unsafe static std.ep* MoveWideAllocator(std.ep* _Arg)
    {
        return (std.ep*)_Arg;
    }

    internal unsafe static std.ax* ForwardWideString(std.ax* _Arg)
    {
        return (std.ax*)_Arg;
    }

    internal unsafe static void PropagateTableAllocator(std.hr* _Left, std.hr* _Right)
    {
    }

    internal unsafe static std.ef* MoveWideStringVal(std.ef* _Val)
    {
        return (std.ef*)_Val;
    }

    internal unsafe static std.ax* PassWideString(std.ax* _Val)
    {
        return (std.ax*)_Val;
    }

    internal unsafe static void AssignWideAllocator(std.ep* _Left, std.ep* _Right)
    {
    }

    internal unsafe static TABLE_LIST_ITEM* MoveConstructTableItem(TABLE_LIST_ITEM* r, TABLE_LIST_ITEM* A_0)
    {
        aip((std.ax*)r, (std.ax*)A_0);
        return r;
    }

    internal unsafe static void DestroyTableRange(std.ay* r, TABLE_LIST_ITEM* A_0, TABLE_LIST_ITEM* A_1)
    {
    }

    /// <summary>
    /// Proposes a new capacity: 1.5 times the current one, or _Newsize if that is larger. Example:
    /// capacity 10 grows to 15, so a request for 12 gets 15 and a request for 20 gets 20. If
    /// growing by half would pass 178956970, the most 24-byte items a 32-bit byte count can hold,
    /// _Newsize is returned unchanged.
    /// </summary>
    internal unsafe static uint TableListGrowTo(std.ay* r, uint _Newsize)
    {
        uint capacity = (uint)((*(int*)((nint)r + 8) - *(int*)r) / 24);
        uint half = capacity >> 1;
        if (capacity > 178956970 - half)
        {
            return _Newsize;
        }

        uint grown = half + capacity;
        uint result;
        if (grown >= _Newsize)
        {
            result = grown;
        }
        else
        {
            result = _Newsize;
        }

        return result;
    }

    internal unsafe static void MoveTableItems(std.ay* r, TABLE_LIST_ITEM* _First, TABLE_LIST_ITEM* _Last, TABLE_LIST_ITEM* _Dest)
    {
        acc(_First, _Last, _Dest, (std.hr*)r);
    }

    internal unsafe static TABLE_LIST_ITEM* MoveTableItemsTo(std.ay* r, TABLE_LIST_ITEM* _First, TABLE_LIST_ITEM* _Last, TABLE_LIST_ITEM* _Dest)
    {
        return acc(_First, _Last, _Dest, (std.hr*)r);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool TableListHasUnusedCapacity(std.ay* r)
    {
        // There is room to append without reallocating when the end pointer is past last.
        return *(int*)((nint)r + 8) != *(int*)((nint)r + 4);
    }

    internal unsafe static uint TableListMaxSize(std.ay* r)
    {
        // 178956970 is uint.MaxValue / 24 rounded down.
        return 178956970u;
    }

    internal unsafe static std.ir* TableListBegin(std.ay* r, std.ir* t)
    {
        *(int*)t = *(int*)r;
        return t;
    }

    internal unsafe static TABLE_LIST_ITEM* AllocateTableItems(std.hr* r, uint _Count)
    {
        return (TABLE_LIST_ITEM*)AllocateBlock(_Count, 24u, _Try_aligned_allocation: true);
    }

    /// <summary>
    /// Equal means the same size at offset 16 and matching characters. The size test comes first,
    /// so CompareWide runs only on strings of equal length. Each side's buffer is resolved, inline
    /// or heap, on its own.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool WideStringEquals(std.ax* r, std.ax* _Right)
    {
        char* _First1 = (char*)_Right;
        if (*(uint*)((nint)_Right + 20) >= 8)
        {
            _First1 = *(char**)_Right;
        }

        char* _First = (char*)r;
        if (*(uint*)((nint)r + 20) >= 8)
        {
            _First = *(char**)r;
        }

        uint length = *(uint*)((nint)r + 16);
        return (int)length == *(int*)((nint)_Right + 16) && CompareWide(_First, _First1, length) == 0;
    }

    /// <summary>
    /// The offset counts elements and moves the pointer in bytes, so -1 moves it back 24 bytes.
    /// </summary>
    internal unsafe static std.ir* AdvanceTableIterator(std.ir* r, int _Off)
    {
        std.ir* result = r;
        *(int*)r = *(int*)r + _Off * 24;
        return result;
    }

    internal unsafe static uint TableAllocatorMaxSize(std.hr* A_0)
    {
        return 178956970u;
    }

    internal unsafe static void MoveTableItemsTagged(std.ay* r, TABLE_LIST_ITEM* _First, TABLE_LIST_ITEM* _Last, TABLE_LIST_ITEM* _Dest, std.bc __unnamed003)
    {
        acc(_First, _Last, _Dest, (std.hr*)r);
    }

    internal unsafe static std.ip* AdvanceTableConstIterator(std.ip* r, int _Off)
    {
        std.ip* result = r;
        *(int*)r = *(int*)r + _Off * 24;
        return result;
    }

    internal unsafe static TABLE_LIST_ITEM* UnwrapTableItem(TABLE_LIST_ITEM* _Src)
    {
        return (TABLE_LIST_ITEM*)_Src;
    }

    internal unsafe static TABLE_LIST_ITEM* ForwardTableItem(TABLE_LIST_ITEM* _Arg)
    {
        return (TABLE_LIST_ITEM*)_Arg;
    }

    internal unsafe static TABLE_LIST_ITEM* ForwardTableItemArg(TABLE_LIST_ITEM* _Arg)
    {
        return (TABLE_LIST_ITEM*)_Arg;
    }

    internal unsafe static void MoveConstructTableItemAt(std.hr* __unnamed000, TABLE_LIST_ITEM* _Ptr, TABLE_LIST_ITEM* r)
    {
        aiq((std.ax*)_Ptr, (std.ax*)r);
    }

    /// <summary>
    /// Moves the range [_First, _Last) so that it ends at _Dest, walking from the back: when the
    /// destination overlaps the source further along, each item is read before it is overwritten.
    /// The step expression calls aip after both cursors have moved down 24 bytes. The return value
    /// is the new start of the moved block, or _Dest for an empty range.
    /// </summary>
    internal unsafe static TABLE_LIST_ITEM* MoveTableItemsBackward(TABLE_LIST_ITEM* _First, TABLE_LIST_ITEM* _Last, TABLE_LIST_ITEM* _Dest)
    {
        TABLE_LIST_ITEM* dest = _Dest;
        for (TABLE_LIST_ITEM* source = _Last; (nint)source != (nint)_First; aip((std.ax*)dest, (std.ax*)source))
        {
            source = (TABLE_LIST_ITEM*)((nint)source - 24);
            dest = (TABLE_LIST_ITEM*)((nint)dest - 24);
        }

        return dest;
    }

    internal unsafe static void PropagateTableAllocator(std.hr* A_0, std.hr* A_1, std.hj A_2)
    {
    }

    internal unsafe static void AssignWideAllocator(std.ep* _Left, std.ep* _Right, std.bc __unnamed002)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool WideRangesEqual(char* _Left, uint _Left_size, char* _Right, uint _Right_size)
    {
        return _Left_size == _Right_size && CompareWide(_Left, _Right, _Left_size) == 0;
    }

    internal unsafe static TABLE_LIST_ITEM* MoveConstructTableItemFrom(TABLE_LIST_ITEM* r, TABLE_LIST_ITEM* A_0)
    {
        aiq((std.ax*)r, (std.ax*)A_0);
        return r;
    }

    /// <summary>
    /// Resets the list to empty, then for a nonzero capacity allocates room for _Newcapacity items.
    /// Last is left equal to first (no items yet) and end is set to first + capacity × 24. Zero
    /// returns false with nothing allocated, and a capacity above 178956970 reaches abg before any
    /// allocation. Example: 4 items take 96 bytes, so end = first + 96.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool BuyTableList(std.ay* r, uint _Newcapacity)
    {
        *(int*)r = 0;
        *(uint*)((nint)r + 4) = 0u;
        *(int*)((nint)r + 8) = 0;
        if (_Newcapacity == 0)
        {
            return false;
        }

        if (_Newcapacity > 178956970)
        {
            abg();
        }

        void* block = AllocateBlock(_Newcapacity, 24u, _Try_aligned_allocation: true);
        *(void**)r = block;
        *(int*)((nint)r + 4) = (int)block;
        *(int*)((nint)r + 8) = (int)((int)_Newcapacity * 24 + (nint)block);
        return true;
    }

    internal unsafe static int TableDistance(TABLE_LIST_ITEM* _First, TABLE_LIST_ITEM* _Last)
    {
        return (int)(((nint)_Last - (nint)_First) / 24);
    }

    internal unsafe static TABLE_LIST_ITEM* CopyTableItems(std.ay* r, TABLE_LIST_ITEM* _First, TABLE_LIST_ITEM* _Last, TABLE_LIST_ITEM* _Dest)
    {
        return acq(_First, _Last, _Dest, (std.hr*)r);
    }

    internal unsafe static TABLE_LIST_ITEM* OffsetTableItem(TABLE_LIST_ITEM* _First, int _Off)
    {
        return (TABLE_LIST_ITEM*)((nint)_Off * 24 + (nint)_First);
    }

    /// <summary>
    /// Copy-assigns each item from front to back and returns one past the last item written; an
    /// empty range returns _Dest.
    /// </summary>
    internal unsafe static TABLE_LIST_ITEM* CopyTableItemsForward(TABLE_LIST_ITEM* _First, TABLE_LIST_ITEM* _Last, TABLE_LIST_ITEM* _Dest)
    {
        TABLE_LIST_ITEM* dest = _Dest;
        TABLE_LIST_ITEM* source = _First;
        while ((nint)source != (nint)_Last)
        {
            WideAssign((std.ax*)dest, (std.ax*)source);
            dest = (TABLE_LIST_ITEM*)((nint)dest + 24);
            source = (TABLE_LIST_ITEM*)((nint)source + 24);
        }

        return dest;
    }

    internal unsafe static TABLE_LIST_ITEM* ForwardTableItemRef(TABLE_LIST_ITEM* _Arg)
    {
        return (TABLE_LIST_ITEM*)_Arg;
    }

    /// <summary>
    /// Same backward move as MoveTableItemsBackward, but it steps the parameters themselves and
    /// returns the lowest destination written.
    /// </summary>
    internal unsafe static TABLE_LIST_ITEM* MoveTableItemsBackwardTagged(TABLE_LIST_ITEM* _First, TABLE_LIST_ITEM* _Last, TABLE_LIST_ITEM* _Dest, std._General_ptr_iterator_tag __unnamed003)
    {
        while ((nint)_First != (nint)_Last)
        {
            _Last = (TABLE_LIST_ITEM*)((nint)_Last - 24);
            _Dest = (TABLE_LIST_ITEM*)((nint)_Dest - 24);
            aip((std.ax*)_Dest, (std.ax*)_Last);
        }

        return _Dest;
    }

    internal unsafe static std._Unused_parameter* ConstructUnusedParameter(std._Unused_parameter* r, std.bc* A_0)
    {
        return (std._Unused_parameter*)r;
    }

    internal unsafe static TABLE_LIST_ITEM** StoreTableItemPtr(TABLE_LIST_ITEM** _Dest, TABLE_LIST_ITEM* _Src)
    {
        TABLE_LIST_ITEM** result = (TABLE_LIST_ITEM**)_Dest;
        *(int*)result = (int)_Src;
        return (TABLE_LIST_ITEM**)result;
    }

    internal unsafe static int TableDistanceTagged(TABLE_LIST_ITEM* _First, TABLE_LIST_ITEM* _Last, std.random_access_iterator_tag __unnamed002)
    {
        return (int)(((nint)_Last - (nint)_First) / 24);
    }

    internal unsafe static void AdvanceTableItemPtr(TABLE_LIST_ITEM** _Where, int _Off)
    {
        TABLE_LIST_ITEM** result = _Where;
        *(int*)result += _Off * 24;
    }

    /// <summary>
    /// Forward copy-assignment identical to CopyTableItemsForward, stepping the parameters
    /// themselves.
    /// </summary>
    internal unsafe static TABLE_LIST_ITEM* CopyTableItemsTagged(TABLE_LIST_ITEM* _First, TABLE_LIST_ITEM* _Last, TABLE_LIST_ITEM* _Dest, std._General_ptr_iterator_tag __unnamed003)
    {
        while ((nint)_First != (nint)_Last)
        {
            WideAssign((std.ax*)_Dest, (std.ax*)_First);
            _Dest = (TABLE_LIST_ITEM*)((nint)_Dest + 24);
            _First = (TABLE_LIST_ITEM*)((nint)_First + 24);
        }

        return _Dest;
    }

    internal unsafe static TABLE_LIST_ITEM* AssignTableItem(TABLE_LIST_ITEM* r, TABLE_LIST_ITEM* A_0)
    {
        WideAssign((std.ax*)r, (std.ax*)A_0);
        return r;
    }

    internal unsafe static void AdvanceTableItemPtrTagged(TABLE_LIST_ITEM** _Where, int _Off, std.random_access_iterator_tag __unnamed002)
    {
        TABLE_LIST_ITEM** result = _Where;
        *(int*)result += _Off * 24;
    }

    internal unsafe static TABLE_LIST_ITEM* UnwrapTableIterator(TABLE_LIST_ITEM* _Arg)
    {
        return (TABLE_LIST_ITEM*)_Arg;
    }

    /// <summary>
    /// Offset 68 holds the outer dialog, the parent stored by OnInitDialog, not the template child
    /// at 72.
    /// </summary>
    internal unsafe static HWND__* GetDialogWindow(FileDialogs* r)
    {
        return *(HWND__**)((nint)r + 68);
    }

    internal unsafe static char* GetSecondaryText(FileDialogs* r)
    {
        return *(char**)((nint)r + 48);
    }

    internal unsafe static char* GetSelectionText(FileDialogs* r)
    {
        return *(char**)((nint)r + 52);
    }

    internal unsafe static int GetSelectedIndex(FileDialogs* r)
    {
        return *(int*)((nint)r + 56);
    }

    internal unsafe static void SetSelectedIndex(FileDialogs* r, int val)
    {
        *(int*)((nint)r + 56) = val;
    }

    /// <summary>
    /// Runs adh in every case and frees the 436-byte record only when bit 0 of A_0 is set; the
    /// pointer is returned either way.
    /// </summary>
    internal unsafe static void* DeleteFileDialogs(FileDialogs* r, uint A_0)
    {
        adh(r);
        if ((A_0 & 1) != 0)
        {
            delete((void*)r, 436u);
        }

        return (void*)r;
    }

    /// <summary>
    /// Allocates a new handle to the same target, so both records share one callbacks object while
    /// each owns a handle that must be freed separately.
    /// </summary>
    internal unsafe static hk* CopyCallbacksHandle(hk* t, hk* r)
    {
        IntPtr intPtr = (IntPtr)(*(int*)r);
        GCHandle gCHandle = (GCHandle)intPtr;
        intPtr = (IntPtr)GCHandle.Alloc(gCHandle.Target);
        *(int*)t = (int)intPtr.ToPointer();
        return t;
    }

    internal unsafe static std.je* OwnerListEnd(std.aw* r, std.je* t)
    {
        *(int*)t = *(int*)((nint)r + 4);
        return t;
    }

    internal unsafe static std.je* InsertOwnerItem(std.aw* r, std.je* t, std.jd _Where, OWNER_LIST_ITEM* _Val)
    {
        adt(r, t, _Where, _Val);
        return t;
    }

    internal unsafe static std.jf* ConnListEnd(std.av* r, std.jf* t)
    {
        *(int*)t = *(int*)((nint)r + 4);
        return t;
    }

    internal unsafe static std.jf* InsertConnItem(std.av* r, std.jf* t, std.jc _Where, CONN_LIST_ITEM* _Val)
    {
        adv(r, t, _Where, _Val);
        return t;
    }

    internal unsafe static std.je* ConstructOwnerIterator(std.je* r, OWNER_LIST_ITEM* _Parg, std._Container_base0* _Pvector)
    {
        *(int*)r = (int)_Parg;
        return r;
    }

    internal unsafe static std.jf* ConstructConnIterator(std.jf* r, CONN_LIST_ITEM* _Parg, std._Container_base0* _Pvector)
    {
        *(int*)r = (int)_Parg;
        return r;
    }

    internal unsafe static std.jd* ConstructOwnerConstIterator(std.jd* r, OWNER_LIST_ITEM* _Parg, std._Container_base0* _Pvector)
    {
        *(int*)r = (int)_Parg;
        return r;
    }

    internal unsafe static std.jc* ConstructConnConstIterator(std.jc* r, CONN_LIST_ITEM* _Parg, std._Container_base0* _Pvector)
    {
        *(int*)r = (int)_Parg;
        return r;
    }

    internal unsafe static std.ht* MoveOwnerPair(std.ht* _Val)
    {
        return (std.ht*)_Val;
    }

    internal unsafe static std.hv* MoveConnPair(std.hv* _Val)
    {
        return (std.hv*)_Val;
    }

    /// <summary>
    /// Moves the string with aip, then copies the flag byte at offset 24.
    /// </summary>
    internal unsafe static OWNER_LIST_ITEM* MoveConstructOwnerItem(OWNER_LIST_ITEM* r, OWNER_LIST_ITEM* A_0)
    {
        aip((std.ax*)r, (std.ax*)A_0);
        *(sbyte*)((nint)r + 24) = *(sbyte*)((nint)A_0 + 24);
        return r;
    }

    /// <summary>
    /// Moves both strings, at offsets 0 and 24, with aip.
    /// </summary>
    internal unsafe static CONN_LIST_ITEM* MoveConstructConnItem(CONN_LIST_ITEM* r, CONN_LIST_ITEM* A_0)
    {
        aip((std.ax*)r, (std.ax*)A_0);
        aip((std.ax*)((nint)r + 24), (std.ax*)((nint)A_0 + 24));
        return r;
    }

    internal unsafe static void DestroyOwnerRange(std.aw* r, OWNER_LIST_ITEM* A_0, OWNER_LIST_ITEM* A_1)
    {
    }

    /// <summary>
    /// Same 1.5× growth as TableListGrowTo, with a limit of 153391689 (uint.MaxValue / 28).
    /// Example: capacity 6 proposes 9, unless _Newsize is larger.
    /// </summary>
    internal unsafe static uint OwnerListGrowTo(std.aw* r, uint _Newsize)
    {
        uint capacity = (uint)((*(int*)((nint)r + 8) - *(int*)r) / 28);
        uint half = capacity >> 1;
        if (capacity > 153391689 - half)
        {
            return _Newsize;
        }

        uint grown = half + capacity;
        uint result;
        if (grown >= _Newsize)
        {
            result = grown;
        }
        else
        {
            result = _Newsize;
        }

        return result;
    }

    internal unsafe static void MoveOwnerItems(std.aw* r, OWNER_LIST_ITEM* _First, OWNER_LIST_ITEM* _Last, OWNER_LIST_ITEM* _Dest)
    {
        afm(_First, _Last, _Dest, (std.ho*)r);
    }

    internal unsafe static OWNER_LIST_ITEM* MoveOwnerItemsTo(std.aw* r, OWNER_LIST_ITEM* _First, OWNER_LIST_ITEM* _Last, OWNER_LIST_ITEM* _Dest)
    {
        return afm(_First, _Last, _Dest, (std.ho*)r);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool OwnerListHasUnusedCapacity(std.aw* r)
    {
        return *(int*)((nint)r + 8) != *(int*)((nint)r + 4);
    }

    internal unsafe static uint OwnerListMaxSize(std.aw* r)
    {
        return 153391689u;
    }

    internal unsafe static std.je* OwnerListBegin(std.aw* r, std.je* t)
    {
        std.je* result = t;
        *(int*)result = *(int*)r;
        return result;
    }

    internal unsafe static OWNER_LIST_ITEM* AllocateOwnerItems(std.ho* r, uint _Count)
    {
        return (OWNER_LIST_ITEM*)AllocateBlock(_Count, 28u, _Try_aligned_allocation: true);
    }

    internal unsafe static void DestroyConnRange(std.av* r, CONN_LIST_ITEM* A_0, CONN_LIST_ITEM* A_1)
    {
    }

    /// <summary>
    /// Same 1.5× growth with a limit of 89478485 (uint.MaxValue / 48). Example: capacity 4 proposes
    /// 6.
    /// </summary>
    internal unsafe static uint ConnListGrowTo(std.av* r, uint _Newsize)
    {
        uint capacity = (uint)((*(int*)((nint)r + 8) - *(int*)r) / 48);
        uint half = capacity >> 1;
        if (capacity > 89478485 - half)
        {
            return _Newsize;
        }

        uint grown = half + capacity;
        uint result;
        if (grown >= _Newsize)
        {
            result = grown;
        }
        else
        {
            result = _Newsize;
        }

        return result;
    }

    internal unsafe static void MoveConnItems(std.av* r, CONN_LIST_ITEM* _First, CONN_LIST_ITEM* _Last, CONN_LIST_ITEM* _Dest)
    {
        afn(_First, _Last, _Dest, (std.hp*)r);
    }

    internal unsafe static CONN_LIST_ITEM* MoveConnItemsTo(std.av* r, CONN_LIST_ITEM* _First, CONN_LIST_ITEM* _Last, CONN_LIST_ITEM* _Dest)
    {
        return afn(_First, _Last, _Dest, (std.hp*)r);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ConnListHasUnusedCapacity(std.av* r)
    {
        return *(int*)((nint)r + 8) != *(int*)((nint)r + 4);
    }

    internal unsafe static uint ConnListMaxSize(std.av* r)
    {
        return 89478485u;
    }

    internal unsafe static std.jf* ConnListBegin(std.av* r, std.jf* t)
    {
        std.jf* result = t;
        *(int*)result = *(int*)r;
        return result;
    }

    internal unsafe static CONN_LIST_ITEM* AllocateConnItems(std.hp* r, uint _Count)
    {
        return (CONN_LIST_ITEM*)AllocateBlock(_Count, 48u, _Try_aligned_allocation: true);
    }

    internal unsafe static std.je* AdvanceOwnerIterator(std.je* r, int _Off)
    {
        std.je* result = r;
        *(int*)r = *(int*)r + _Off * 28;
        return result;
    }

    internal unsafe static uint OwnerAllocatorMaxSize(std.ho* A_0)
    {
        return 153391689u;
    }

    internal unsafe static std.ho* OwnerValAllocatorConst(std.hl* r)
    {
        return (std.ho*)r;
    }

    internal unsafe static std.jf* AdvanceConnIterator(std.jf* r, int _Off)
    {
        std.jf* result = r;
        *(int*)r = *(int*)r + _Off * 48;
        return result;
    }

    internal unsafe static uint ConnAllocatorMaxSize(std.hp* A_0)
    {
        return 89478485u;
    }

    internal unsafe static std.hp* ConnValAllocatorConst(std.hm* r)
    {
        return (std.hp*)r;
    }

    internal unsafe static void MoveOwnerItemsTagged(std.aw* r, OWNER_LIST_ITEM* _First, OWNER_LIST_ITEM* _Last, OWNER_LIST_ITEM* _Dest, std.bc __unnamed003)
    {
        afm(_First, _Last, _Dest, (std.ho*)r);
    }

    internal unsafe static void MoveConnItemsTagged(std.av* r, CONN_LIST_ITEM* _First, CONN_LIST_ITEM* _Last, CONN_LIST_ITEM* _Dest, std.bc __unnamed003)
    {
        afn(_First, _Last, _Dest, (std.hp*)r);
    }

    internal unsafe static std.ho* OwnerBaseAllocatorConst(std.hs* r)
    {
        return (std.ho*)r;
    }

    internal unsafe static std.jd* AdvanceOwnerConstIterator(std.jd* r, int _Off)
    {
        std.jd* result = r;
        *(int*)r = *(int*)r + _Off * 28;
        return result;
    }

    internal unsafe static std.hp* ConnBaseAllocatorConst(std.hu* r)
    {
        return (std.hp*)r;
    }

    internal unsafe static std.jc* AdvanceConnConstIterator(std.jc* r, int _Off)
    {
        std.jc* result = r;
        *(int*)r = *(int*)r + _Off * 48;
        return result;
    }

    internal unsafe static OWNER_LIST_ITEM* ForwardOwnerItem(OWNER_LIST_ITEM* _Arg)
    {
        return (OWNER_LIST_ITEM*)_Arg;
    }

    internal unsafe static OWNER_LIST_ITEM* ForwardOwnerItemArg(OWNER_LIST_ITEM* _Arg)
    {
        return (OWNER_LIST_ITEM*)_Arg;
    }

    /// <summary>
    /// An empty range returns _Dest unchanged. Otherwise each 28-byte item is moved from the back,
    /// its string through aip and its flag byte directly, until source reaches _First; the return
    /// value is the lowest destination written.
    /// </summary>
    internal unsafe static OWNER_LIST_ITEM* MoveOwnerItemsBackward(OWNER_LIST_ITEM* _First, OWNER_LIST_ITEM* _Last, OWNER_LIST_ITEM* _Dest)
    {
        OWNER_LIST_ITEM* dest = _Dest;
        OWNER_LIST_ITEM* source = _Last;
        if ((nint)_First != (nint)_Last)
        {
            // sourceOffset is the fixed distance between the source and destination cursors. It is used to
            // read the source's flag byte through the destination pointer.
            long sourceOffset = (nint)_Last - (nint)_Dest;
            while (true)
            {
                source = (OWNER_LIST_ITEM*)((nint)source - 28);
                dest = (OWNER_LIST_ITEM*)((nint)dest - 28);
                aip((std.ax*)dest, (std.ax*)source);
                *(sbyte*)((nint)dest + 24) = *(sbyte*)((nint)dest + sourceOffset + 24);
                if ((nint)source == (nint)_First)
                {
                    break;
                }
            }
        }

        return dest;
    }

    internal unsafe static CONN_LIST_ITEM* ForwardConnItem(CONN_LIST_ITEM* _Arg)
    {
        return (CONN_LIST_ITEM*)_Arg;
    }

    /// <summary>
    /// Builds the item at _Ptr with zp. The failure path calls the placement delete, which does
    /// nothing.
    /// </summary>
    internal unsafe static void ConstructConnItemAt(std.hp* __unnamed000, CONN_LIST_ITEM* _Ptr, CONN_LIST_ITEM* r)
    {
        CONN_LIST_ITEM* place = _Ptr;
        bool constructed = false;
        try
        {
            zp(_Ptr, r);
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)place, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Builds the new item in place at the current last pointer and only then advances last by 48
    /// bytes, so a throw from zp leaves the size unchanged. There is no capacity check here, so the
    /// list needs unused capacity (ConnListHasUnusedCapacity) beforehand.
    /// </summary>
    internal unsafe static void PushBackConnItem(std.av* r, CONN_LIST_ITEM* _Val)
    {
        CONN_LIST_ITEM* end = (CONN_LIST_ITEM*)(*(int*)((nint)r + 4));
        CONN_LIST_ITEM* place = end;
        bool constructed = false;
        try
        {
            zp(end, _Val);
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)place, (void*)end);
            }
        }

        *(int*)((nint)r + 4) = *(int*)((nint)r + 4) + 48;
    }

    internal unsafe static CONN_LIST_ITEM* ForwardConnItemArg(CONN_LIST_ITEM* _Arg)
    {
        return (CONN_LIST_ITEM*)_Arg;
    }

    internal unsafe static CONN_LIST_ITEM* MoveConnItemsBackward(CONN_LIST_ITEM* _First, CONN_LIST_ITEM* _Last, CONN_LIST_ITEM* _Dest)
    {
        CONN_LIST_ITEM* dest = _Dest;
        CONN_LIST_ITEM* source = _Last;
        if ((nint)_First != (nint)_Last)
        {
            // sourceOffset stays constant because both cursors step down by 48 together, so dest +
            // sourceOffset + 24 is the second string of the current source item. Example: _Last
            // 0x2000 and _Dest 0x2060 give -0x60, so on the first pass dest 0x2030 reads from
            // 0x1FD0.
            long sourceOffset = (nint)_Last - (nint)_Dest;
            while (true)
            {
                source = (CONN_LIST_ITEM*)((nint)source - 48);
                dest = (CONN_LIST_ITEM*)((nint)dest - 48);
                aip((std.ax*)dest, (std.ax*)source);
                aip((std.ax*)((nint)dest + 24), (std.ax*)((nint)dest + sourceOffset + 24));
                if ((nint)source == (nint)_First)
                {
                    break;
                }
            }
        }

        return dest;
    }

    internal unsafe static OWNER_LIST_ITEM* ForwardOwnerItemRef(OWNER_LIST_ITEM* _Arg)
    {
        return (OWNER_LIST_ITEM*)_Arg;
    }

    /// <summary>
    /// Same backward move as MoveOwnerItemsBackward, reading the flag byte from the source cursor
    /// directly.
    /// </summary>
    internal unsafe static OWNER_LIST_ITEM* MoveOwnerItemsBackwardTagged(OWNER_LIST_ITEM* _First, OWNER_LIST_ITEM* _Last, OWNER_LIST_ITEM* _Dest, std._General_ptr_iterator_tag __unnamed003)
    {
        while ((nint)_First != (nint)_Last)
        {
            _Last = (OWNER_LIST_ITEM*)((nint)_Last - 28);
            _Dest = (OWNER_LIST_ITEM*)((nint)_Dest - 28);
            aip((std.ax*)_Dest, (std.ax*)_Last);
            *(sbyte*)((nint)_Dest + 24) = *(sbyte*)((nint)_Last + 24);
        }

        return _Dest;
    }

    internal unsafe static CONN_LIST_ITEM* ForwardConnItemRef(CONN_LIST_ITEM* _Arg)
    {
        return (CONN_LIST_ITEM*)_Arg;
    }

    /// <summary>
    /// Tagged backward move of connection items: both strings of each item are moved with aip, from
    /// the back.
    /// </summary>
    internal unsafe static CONN_LIST_ITEM* MoveConnItemsBackwardTagged(CONN_LIST_ITEM* _First, CONN_LIST_ITEM* _Last, CONN_LIST_ITEM* _Dest, std._General_ptr_iterator_tag __unnamed003)
    {
        while ((nint)_First != (nint)_Last)
        {
            _Last = (CONN_LIST_ITEM*)((nint)_Last - 48);
            _Dest = (CONN_LIST_ITEM*)((nint)_Dest - 48);
            aip((std.ax*)_Dest, (std.ax*)_Last);
            aip((std.ax*)((nint)_Dest + 24), (std.ax*)((nint)_Last + 24));
        }

        return _Dest;
    }

    internal unsafe static OWNER_LIST_ITEM* UnwrapOwnerItem(OWNER_LIST_ITEM* _Src)
    {
        return (OWNER_LIST_ITEM*)_Src;
    }

    internal unsafe static OWNER_LIST_ITEM** StoreOwnerItemPtr(OWNER_LIST_ITEM** _Dest, OWNER_LIST_ITEM* _Src)
    {
        OWNER_LIST_ITEM** result = (OWNER_LIST_ITEM**)_Dest;
        *(int*)result = (int)_Src;
        return result;
    }

    internal unsafe static CONN_LIST_ITEM* UnwrapConnItem(CONN_LIST_ITEM* _Src)
    {
        return (CONN_LIST_ITEM*)_Src;
    }

    internal unsafe static CONN_LIST_ITEM** StoreConnItemPtr(CONN_LIST_ITEM** _Dest, CONN_LIST_ITEM* _Src)
    {
        CONN_LIST_ITEM** result = (CONN_LIST_ITEM**)_Dest;
        *(int*)result = (int)_Src;
        return (CONN_LIST_ITEM**)result;
    }

    /// <summary>
    /// Sets four flags from version checks: nz when the version is at least 4.0 but below 5.0, nx
    /// at 3.1 or later, ob at 5.0 or later, and oa when it is at least 5.0 but below 5.1. Because
    /// &amp;&amp; short-circuits, the version routine runs between four and six times per call.
    /// </summary>
    internal static void DetectWindowsVersion()
    {
        nz = IsWindowsVersionOrGreater(4, 0, 0) && !IsWindowsVersionOrGreater(5, 0, 0);
        nx = IsWindowsVersionOrGreater(3, 1, 0);
        ob = IsWindowsVersionOrGreater(5, 0, 0);
        oa = IsWindowsVersionOrGreater(5, 0, 0) && !IsWindowsVersionOrGreater(5, 1, 0);
    }

    /// <summary>
    /// Runs detection whenever ny is false, then returns nx. DetectWindowsVersion does not write ny
    /// itself.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool OsIsNT()
    {
        if (!ny)
        {
            DetectWindowsVersion();
        }

        return nx;
    }

    /// <summary>
    /// Same lazy test as OsIsNT, returning oa.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool OsIs2K()
    {
        if (!ny)
        {
            DetectWindowsVersion();
        }

        return oa;
    }

    /// <summary>
    /// Same lazy test, returning ob; OnInitDialog and the file-name control lookups branch on it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsWinUI2000()
    {
        if (!ny)
        {
            DetectWindowsVersion();
        }

        return ob;
    }

    /// <summary>
    /// Refuses a cbPath below 260 (MAX_PATH) and returns false without calling
    /// SHGetPathFromIDListW. Success means an exact return of 1. Only the item list that pPidl
    /// points at is read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool pidl2path(_ITEMIDLIST** pPidl, char* pPath, int cbPath)
    {
        if (cbPath < 260)
        {
            return false;
        }

        return SHGetPathFromIDListW(*(_ITEMIDLIST**)pPidl, pPath) == 1;
    }

    /// <summary>
    /// Policy flags are read lazily: a query made while om is false runs EvalGroupPolicies first,
    /// and then op is returned.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool NoRecentDocsHistory()
    {
        if (!om)
        {
            EvalGroupPolicies();
        }

        return op;
    }

    /// <summary>
    /// Same lazy policy read, returning oo.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool RestrictRun()
    {
        if (!om)
        {
            EvalGroupPolicies();
        }

        return oo;
    }

    /// <summary>
    /// Same lazy policy read, returning oj.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool NoNetConnectDisconnect()
    {
        if (!om)
        {
            EvalGroupPolicies();
        }

        return oj;
    }

    /// <summary>
    /// Same lazy policy read, returning ok.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool NoPlacesBar()
    {
        if (!om)
        {
            EvalGroupPolicies();
        }

        return ok;
    }

    /// <summary>
    /// Same lazy policy read, returning ol, which also decides which file-name control
    /// GetFileNameCtrlHWND and GetFileNameEditHWND choose.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool NoFileMRU()
    {
        if (!om)
        {
            EvalGroupPolicies();
        }

        return ol;
    }

    /// <summary>
    /// Gets the screen rectangle, then converts its top-left corner and its bottom-right corner
    /// (the POINT at byte 8) into hParent's client coordinates. The three results are combined with
    /// a bitwise and, so 1 comes back only when every call reported success.
    /// </summary>
    internal unsafe static int GetWindowRectAsClient(HWND__* hWnd, HWND__* hParent, tagRECT* pRct)
    {
        int succeeded = GetWindowRect(hWnd, pRct) & 1;
        succeeded &= ScreenToClient(hParent, (tagPOINT*)pRct);
        return ScreenToClient(hParent, (tagPOINT*)((nint)pRct + 8)) & succeeded;
    }

    /// <summary>
    /// With the Windows 2000 interface and the recent-file list allowed, control 1148 is asked for
    /// its edit child with CBEM_GETEDITCONTROL (1031). Otherwise control 1152 is returned directly.
    /// </summary>
    internal unsafe static HWND__* GetFileNameEditHWND(HWND__* hDlg)
    {
        if (IsWinUI2000() && !NoFileMRU())
        {
            return (HWND__*)SendMessageW(GetDlgItem(hDlg, 1148), 1031u, 0u, 0);
        }

        return GetDlgItem(hDlg, 1152);
    }

    /// <summary>
    /// Uses the same test as GetFileNameEditHWND but returns the control itself, so the two slots
    /// CacheDialogControls fills stay consistent.
    /// </summary>
    internal unsafe static HWND__* GetFileNameCtrlHWND(HWND__* hDlg)
    {
        if (IsWinUI2000() && !NoFileMRU())
        {
            return (HWND__*)(int)GetDlgItem(hDlg, 1148);
        }

        return (HWND__*)(int)GetDlgItem(hDlg, 1152);
    }

    /// <summary>
    /// Always throws, wrapping both the first failure and the one that followed it.
    /// </summary>
    internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
    {
        throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    internal static void ThrowModuleLoadException(string errorMessage)
    {
        throw new ModuleLoadException(errorMessage);
    }

    internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
    {
        throw new ModuleLoadException(errorMessage, innerException);
    }

    internal static void RegisterModuleUninitializer(EventHandler handler)
    {
        ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    /// <summary>
    /// Reads the native GUID layout: a 32-bit value at 0, 16-bit values at 4 and 6, and eight
    /// single bytes from 8 to 15.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static Guid ToManagedGuid(_GUID* guid)
    {
        Guid result = new Guid((uint)(*(int*)guid), *(ushort*)((nint)guid + 4), *(ushort*)((nint)guid + 6), *(byte*)((nint)guid + 8), *(byte*)((nint)guid + 9), *(byte*)((nint)guid + 10), *(byte*)((nint)guid + 11), *(byte*)((nint)guid + 12), *(byte*)((nint)guid + 13), *(byte*)((nint)guid + 14), *(byte*)((nint)guid + 15));
        return result;
    }

    /// <summary>
    /// True only when __scrt_native_dllmain_reason is above 1.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool __scrt_is_safe_for_managed_code()
    {
        return __scrt_native_dllmain_reason > 1 ? true : false;
    }

    /// <summary>
    /// cookie is ignored: GC.KeepAlive runs on a boxed constant and 0 is returned.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static int KeepModuleAlive(void* cookie)
    {
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    /// <summary>
    /// True when agi holds and ov is false, or when agj holds, pc is false and native startup is
    /// still uninitialized.
    /// </summary>
    [SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool NeedsNativeInitialization()
    {
        return (agi() && !ov) || (agj() && !pc && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsDefaultDomainInitialized()
    {
        return ot;
    }

    /// <summary>
    /// The failure message is set before agm runs, so a failure inside agm reports this stage.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static void InitializeDefaultDomain(LanguageSupport* r)
    {
        SetHandleString((kx*)r, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        agm();
    }

    /// <summary>
    /// The message is set first, then DomainUnload is registered with the module uninitializer.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void InitializeUninitializer(LanguageSupport* r)
    {
        SetHandleString((kx*)r, "The C++ module failed to load during registration for the unload events.\n");
        RegisterModuleUninitializer(DomainUnload);
    }

    [SecurityCritical]
    internal static void RunAppExitCallback()
    {
        _app_exit_callback();
    }

    /// <summary>
    /// Runs _exit_callback and clears ov. When oz is set, _cexit runs, native startup returns to
    /// uninitialized and oz is cleared. pc is cleared in every case, and the result is always 0.
    /// </summary>
    [SecurityCritical]
    internal unsafe static int DomainExitCallback(void* cookie)
    {
        _exit_callback();
        ov = false;
        if (oz)
        {
            _cexit();
            __scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
            oz = false;
        }

        pc = false;
        return 0;
    }

    /// <summary>
    /// Acts only when ox is nonzero, and Interlocked.Exchange on oq lets just the first caller
    /// through even if the event fires more than once. It decrements ow, runs the app exit
    /// callback, and calls agw when that decrement reached zero.
    /// </summary>
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [PrePrepareMethod]
    internal static void DomainUnload(object A_0, EventArgs A_1)
    {
        if (ox != 0 && Interlocked.Exchange(ref oq, 1) == 0)
        {
            bool r = Interlocked.Decrement(ref ow) == 0;
            RunAppExitCallback();
            if (r)
            {
                agw();
            }
        }
    }

    /// <summary>
    /// Undoes the increment made by InitializeLanguageSupport, running the exit callback and agw
    /// just as DomainUnload does. Any exception raised here is rethrown as a nested load exception
    /// that carries innerException.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal unsafe static void Cleanup(LanguageSupport* r, Exception innerException)
    {
        try
        {
            bool r2 = Interlocked.Decrement(ref ow) == 0;
            RunAppExitCallback();
            if (r2)
            {
                agw();
            }
        }
        catch (Exception nestedException)
        {
            ThrowNestedModuleLoadException(innerException, nestedException);
        }
        catch
        {
            ThrowNestedModuleLoadException(innerException, null);
        }
    }

    /// <summary>
    /// Gives r an empty string handle; SetHandleString later only replaces its target.
    /// </summary>
    [SecurityCritical]
    internal unsafe static LanguageSupport* ConstructLanguageSupport(LanguageSupport* r)
    {
        CreateStringHandle((kx*)r);
        return r;
    }

    [SecurityCritical]
    internal unsafe static void DestroyLanguageSupport(LanguageSupport* r)
    {
        FreeStringHandle((kx*)r);
    }

    /// <summary>
    /// Sets a generic failure message, raises the count ow, and runs agt. Any exception becomes a
    /// ModuleLoadException carrying the message stored in r at the moment of failure, after Cleanup
    /// has undone the increment if it happened.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal unsafe static void InitializeLanguageSupport(LanguageSupport* r)
    {
        // The increment runs in a finally block under a constrained region, so it cannot be
        // interrupted. incremented then tells the handlers whether Cleanup must undo it.
        bool incremented = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            SetHandleString((kx*)r, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                Interlocked.Increment(ref ow);
                incremented = true;
            }

            agt(r);
        }
        catch (Exception innerException)
        {
            if (incremented)
            {
                Cleanup(r, innerException);
            }

            ThrowModuleLoadException(GetHandleString((kx*)r), innerException);
        }
        catch
        {
            if (incremented)
            {
                Cleanup(r, null);
            }

            ThrowModuleLoadException(GetHandleString((kx*)r), null);
        }
    }

    /// <summary>
    /// Converts the stored integer back into a GCHandle and returns its target as a string; the
    /// handle must still be allocated.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static string GetHandleString(kx* r)
    {
        IntPtr intPtr = (IntPtr)(*(int*)r);
        GCHandle gCHandle = (GCHandle)intPtr;
        return (string)gCHandle.Target;
    }

    /// <summary>
    /// Replaces the target of the existing handle without allocating, so each stage of loading can
    /// leave its own failure message.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static kx* SetHandleString(kx* r, string t)
    {
        IntPtr intPtr = (IntPtr)(*(int*)r);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Target = t;
        return r;
    }

    /// <summary>
    /// Frees the handle and zeroes the slot, so a later read sees 0.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeStringHandle(kx* r)
    {
        IntPtr intPtr = (IntPtr)(*(int*)r);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
        *(int*)r = 0;
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal unsafe static kx* CreateStringHandle(kx* r)
    {
        IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
        *(int*)r = (int)intPtr.ToPointer();
        return r;
    }

    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal unsafe static void __ehvec_dtor(void* ptr, uint size, int count, delegate*<void*, void> destructor)
    {
        __ehvec_dtor(ptr, size, (uint)count, destructor);
    }

    /// <summary>
    /// pj holds a GCHandle as a raw pointer. A null pj gives null, and otherwise the handle is
    /// returned boxed as a ValueType.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static ValueType GetLockHandle()
    {
        if (pj != null)
        {
            IntPtr intPtr = new IntPtr(pj);
            return (ValueType)GCHandle.FromIntPtr(intPtr);
        }

        return null;
    }

    /// <summary>
    /// pj is cleared before ahj receives the new object.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void SetLockObject(object value)
    {
        pj = null;
        ahj(value);
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsLockInitialized()
    {
        return (ahk() != null) ? true : false;
    }

    /// <summary>
    /// The first reference creates the lock object and resets pk to 0 before counting, so pk ends
    /// at 1; later calls only increment.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void AddLockRef()
    {
        if (!IsLockInitialized())
        {
            SetLockObject(new object());
            pk = 0;
        }

        pk++;
    }

    /// <summary>
    /// Decrements pk and calls ahl once it reaches 0, so each release needs an earlier AddLockRef.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void ReleaseLockRef()
    {
        pk--;
        if (pk == 0)
        {
            ahl();
        }
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void EnterLock()
    {
        Monitor.Enter(ahk());
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void ExitLock()
    {
        Monitor.Exit(ahk());
    }

    /// <summary>
    /// Returns false at once when no lock exists. Otherwise Monitor.Enter blocks until the lock is
    /// held, and the result is true.
    /// </summary>
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    [DebuggerStepThrough]
    internal static bool TryEnterLock()
    {
        bool result = false;
        if (IsLockInitialized())
        {
            EnterLock();
            result = true;
        }

        return result;
    }

    /// <summary>
    /// Returns false when no lock exists; otherwise the lock is released and the result is true.
    /// </summary>
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    [DebuggerStepThrough]
    internal static bool TryExitLock()
    {
        bool result = false;
        if (IsLockInitialized())
        {
            ExitLock();
            result = true;
        }

        return result;
    }

    /// <summary>
    /// Adds a reference, creating the lock on first use, and reports whether a lock now exists.
    /// </summary>
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    [DebuggerStepThrough]
    internal static bool InitializeLock()
    {
        AddLockRef();
        return IsLockInitialized();
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void UninitializeLock()
    {
        ReleaseLockRef();
    }

    /// <summary>
    /// Appends func to an exit list whose begin and end are stored encoded and whose capacity, in
    /// four-byte entries, is *__pexit_list_size. A null func, a missing lock or an out-of-memory
    /// failure gives -1, and a successful append gives 0. The update runs under the lock, and both
    /// ends are re-encoded only after the new entry is written.
    /// </summary>
    [SecurityCritical]
    internal unsafe static int _atexit_helper(delegate*<void> func, uint* __pexit_list_size, delegate*<void>** __ponexitend_e, delegate*<void>** __ponexitbegin_e)
    {
        delegate*<void> registered = null;
        if (func == null)
        {
            return -1;
        }

        if (TryEnterLock())
        {
            try
            {
                try
                {
                    delegate*<void>* begin = (delegate*<void>*)DecodePointer(*(void**)__ponexitbegin_e);
                    delegate*<void>* end = (delegate*<void>*)DecodePointer(*(void**)__ponexitend_e);
                    int usedBytes = (int)((nint)end - (nint)begin);
                    // The list grows when used entries reach capacity. Example: capacity 32 with
                    // 32 entries (128 bytes) grows by min(128, 2048) bytes to 256, and capacity
                    // becomes 64. From 512 entries up, each growth adds 512 entries. If that
                    // reallocation runs out of memory, a second attempt adds only two entries (8
                    // bytes).
                    if (*__pexit_list_size - 1 < (uint)(usedBytes >> 2))
                    {
                        try
                        {
                            uint oldBytes = *__pexit_list_size * 4;
                            uint extraBytes = (oldBytes < 2048) ? oldBytes : 2048u;
                            IntPtr newBlock = Marshal.ReAllocHGlobal(new IntPtr(begin), new IntPtr((int)(oldBytes + extraBytes)));
                            end = (delegate*<void>*)((nint)newBlock.ToPointer() + usedBytes);
                            begin = (delegate*<void>*)newBlock.ToPointer();
                            uint oldSize = *__pexit_list_size;
                            uint extraSize = (512 < oldSize) ? 512u : oldSize;
                            *__pexit_list_size = oldSize + extraSize;
                        }
                        catch (OutOfMemoryException)
                        {
                            IntPtr newBlock = Marshal.ReAllocHGlobal(new IntPtr(begin), new IntPtr((int)(*__pexit_list_size * 4 + 8)));
                            // end keeps the same byte distance from begin in the reallocated
                            // block.
                            end = (delegate*<void>*)((nint)newBlock.ToPointer() - (nint)begin + (nint)end);
                            begin = (delegate*<void>*)newBlock.ToPointer();
                            *__pexit_list_size += 2;
                        }
                    }

                    *end = func;
                    end++;
                    registered = func;
                    *(void**)__ponexitbegin_e = EncodePointer(begin);
                    *(void**)__ponexitend_e = EncodePointer(end);
                }
                catch (OutOfMemoryException)
                {
                }
            }
            finally
            {
                TryExitLock();
            }

            if (registered != null)
            {
                return 0;
            }
        }

        return -1;
    }

    /// <summary>
    /// Starts an empty list of 32 entries: 128 bytes from AllocHGlobal, with ph and pl both set to
    /// the encoded start and pi set to 32. Returns 1 when a lock exists; otherwise it returns 0 and
    /// allocates nothing.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static int _initatexit_m()
    {
        int result = 0;
        if (InitializeLock())
        {
            IntPtr block = Marshal.AllocHGlobal(128);
            ph = (delegate*<void>*)EncodePointer(block.ToPointer());
            pl = ph;
            pi = 32u;
            result = 1;
        }

        return result;
    }

    /// <summary>
    /// Same setup for the app-domain fields, but it returns 1 even when no lock could be created,
    /// and in that case the fields are left unchanged.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static int _initatexit_app_domain()
    {
        if (InitializeLock())
        {
            IntPtr block = Marshal.AllocHGlobal(128);
            __onexitbegin_app_domain = (delegate*<void>*)EncodePointer(block.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32u;
        }

        return 1;
    }

    [DebuggerStepThrough]
    internal static ModuleHandle GetThisModuleHandle()
    {
        return typeof(ThisModule).Module.ModuleHandle;
    }

    /// <summary>
    /// The incoming pointer's value is used as a metadata method token, resolved in this module,
    /// and returned as the method's native function pointer.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
    {
        ModuleHandle moduleHandle = GetThisModuleHandle();
        RuntimeMethodHandle runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int)methodToken);
        IntPtr functionPointer = runtimeMethodHandle.GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }
}
