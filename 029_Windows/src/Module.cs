using Microsoft.VisualC;
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module
{
	/// <summary>
	/// Every extern below binds directly to a native export. Unmanaged with PreserveSig passes each
	/// return value through exactly as the native code produces it, with no HRESULT-to-exception
	/// translation. SuppressUnmanagedCodeSecurity skips the runtime's per-call stack walk for
	/// unmanaged-code permission. Pointer parameters carry native structures as raw addresses, so
	/// the callers in this class are responsible for their layout and lifetime.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int ImageList_Destroy(_IMAGELIST* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void free(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SHGetMalloc(IMalloc** p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int DestroyIcon(HICON__* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int ImageList_ReplaceIcon(_IMAGELIST* p0, int p1, HICON__* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint SHGetFileInfoW(char* p0, uint p1, _SHFILEINFOW* p2, uint p3, uint p4);

	/// <summary>
	/// Returns a COLORREF for a system colour index; PlacesBarCustomDraw copies these values
	/// straight into the toolbar custom-draw structure.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint GetSysColor(int p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint ImageList_SetBkColor(_IMAGELIST* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int GetSystemMetrics(int p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern _IMAGELIST* ImageList_Create(int p0, int p1, uint p2, int p3, int p4);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* lstrcpyW(char* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* realloc(void* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* malloc(uint p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int PathIsDirectoryW(char* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int lstrlenW(char* p0);

	/// <summary>
	/// WPARAM is declared uint and LPARAM int, so callers such as FileDialogsOnInitDialog cast
	/// window handles and string pointers to int for lParam; this round-trips only where pointers
	/// are 32 bits wide.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SendMessageW(HWND__* p0, uint p1, uint p2, int p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern HINSTANCE__* GetModuleHandleW(char* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern HWND__* CreateWindowExW(uint p0, char* p1, char* p2, uint p3, int p4, int p5, int p6, int p7, HWND__* p8, HMENU__* p9, HINSTANCE__* p10, void* p11);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetWindowRect(HWND__* p0, tagRECT* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern HBRUSH__* GetSysColorBrush(int p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int FillRect(HDC__* p0, tagRECT* p1, HBRUSH__* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetClientRect(HWND__* p0, tagRECT* p1);

	/// <summary>
	/// Used in this class with index -21 (GWL_USERDATA), to find a FileDialogs block from a window,
	/// and with SetWindowLongW index -4 (GWL_WNDPROC), to swap window procedures; SetWindowLongW
	/// returns the previous value in the slot.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetWindowLongW(HWND__* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int DestroyWindow(HWND__* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetWindowLongW(HWND__* p0, int p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern HWND__* GetDlgItem(HWND__* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern HWND__* GetParent(HWND__* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int InvalidateRect(HWND__* p0, tagRECT* p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetWindowTextW(HWND__* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetWindowTextW(HWND__* p0, char* p1, int p2);

	/// <summary>
	/// From here on the declarations reach native C++ stream, string, locale and exception helpers;
	/// each member-style helper takes the target object's address as its first argument.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void WideBufferTidy(std.ac* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.ac* WideStreamBuffer(std.ax* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void StreamClear(std.ae* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.ae* StreamTie(std.ay* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void NarrowBufferTidy(std.ac* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void StreamReset(std.ae* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void LockitDestroy(std._Lockit* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void FacetDestroy(std.locale.facet* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void WideCtypeDestroy(std.locale.facet* p0);

	/// <summary>
	/// Throws a native C++ exception from the object at p0, described by the throw information at
	/// p1; control does not return to the caller.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	/// <summary>
	/// Members tagged SpecialName are constructors: they build the object in place at the address
	/// passed first and return that same address.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[SpecialName]
	public unsafe static extern bad_cast* BadCastConstruct(bad_cast* p0, sbyte* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint FacetDecref(std.locale.facet** p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.locale.facet* FacetGetPtr(std.locale* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint LocaleIdValue(std.locale.id* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[SpecialName]
	public unsafe static extern std._Lockit* LockitConstruct(std._Lockit* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint FacetRelease(std.locale.facet** p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void StringTidy(std.f* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.f* StringConcat(std.f* p0, std.f* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[SpecialName]
	public unsafe static extern std.f* StringConstruct(std.f* p0, std.f* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[SpecialName]
	public unsafe static extern std.f* StringConstruct(std.f* p0, sbyte* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[SpecialName]
	public unsafe static extern std.f* StringConstruct(std.f* p0, uint p1, sbyte p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.f* StringConcat(std.f* p0, sbyte* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.f* StringConcat(std.f* p0, sbyte p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void WideStringDestroy(std.x* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.x* WideStringConcat(std.x* p0, std.x* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[SpecialName]
	public unsafe static extern std.x* WideStringConstruct(std.x* p0, std.x* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[SpecialName]
	public unsafe static extern std.x* WideStringConstruct(std.x* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[SpecialName]
	public unsafe static extern std.x* WideStringConstruct(std.x* p0, uint p1, char p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.x* WideStringConcat(std.x* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.x* WideStringConcat(std.x* p0, char p1);

	/// <summary>
	/// MarshalAs U1 makes the bool a single byte, matching the size of a native C++ bool return.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool OutputStreamPrefix(std.v* p0, bool p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool InputStreamPrefix(std.w* p0, bool p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.s* StreamInitConstruct(std.s* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.s* WideBufferInit(std.ax* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool StreamBufferPresent(std.ios_base* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void StreamInitDestroy(std.s* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern bool ResetStreamFormat();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.u* NarrowBufferConstruct(std.u* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.u* NarrowStreamBuffer(std.ay* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void NarrowBufferInit(std.u* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int StreamFlags(std.ios_base* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void WideSetState(std.ax* p0, int p1, bool p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int WideStreamGood(std.ac* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.f* StringAppendChars(std.f* p0, uint p1, sbyte p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte ReadNarrowChar(int* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool NarrowTraitsCompare(std.o* p0, short p1, sbyte p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool IntTraitsEquals(int* p0, int* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int WideIosDestroy(std.ac* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint StringLength(std.f* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int StreamFlags(std.ios_base* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.f* StringErase(std.f* p0, uint p1, uint p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void LocaleConstruct(std.locale* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.locale* StreamGetLocale(std.ios_base* p0, std.locale* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int __CxxQueryExceptionSize();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int __CxxDetectRethrow(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint StringSize(std.f* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int WideStreamCount(std.ac* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int NarrowCharToInt(sbyte* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte* StringPointerAt(std.f* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte WideBufferGetChar(std.ax* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int WideStreamPut(std.ac* p0, sbyte p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int StreamReadState(std.ios_base* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void NarrowSetState(std.ay* p0, int p1, bool p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ushort StreamFill(std.ae* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.x* WideStringAppendChars(std.x* p0, uint p1, char p2);

	/// <summary>
	/// MarshalAs U2 returns a 16-bit code unit, matching the native wide character type.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U2)]
	public unsafe static extern char WideCharFromInt(ushort* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool WideTraitsCompare(std.p* p0, short p1, char p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool UShortTraitsEquals(ushort* p0, ushort* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ushort WideStreamFill(std.ae* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint WideStringCapacity(std.x* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.x* WideStringInsert(std.x* p0, uint p1, uint p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint WideStringMaxSize(std.x* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ushort NarrowStreamFill(std.ae* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ushort WideCharToInt(char* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* WideStringPointerAt(std.x* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U2)]
	public unsafe static extern char WideStreamGet(std.ay* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ushort StreamSetFill(std.ae* p0, char p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte WideBufferPutChar(std.ax* p0, sbyte p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U2)]
	public unsafe static extern char WideStreamWiden(std.ay* p0, sbyte p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[SpecialName]
	public unsafe static extern exception* ExceptionConstruct(exception* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void ExceptionDestroy(exception* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte* StringCStr(std.f* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void delete(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DeleteArray(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[SpecialName]
	public unsafe static extern std.x* WideStringConstruct(std.x* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetWindowPos(HWND__* p0, HWND__* p1, int p2, int p3, int p4, int p5, uint p6);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int OffsetRect(tagRECT* p0, int p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int IsWindowEnabled(HWND__* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EnableWindow(HWND__* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern HWND__* SetParent(HWND__* p0, HWND__* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int ShowWindow(HWND__* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern HICON__* LoadCursorW(HINSTANCE__* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern HICON__* SetCursor(HICON__* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[SpecialName]
	public unsafe static extern exception* ExceptionConstruct(exception* p0, exception* p1);

	/// <summary>
	/// Global operator new with a size in bytes; the two-argument overload further down is the
	/// placement form, which allocates nothing.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* @new(uint p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* wcscpy(char* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint wcslen(char* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* NewArray(uint p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void PathRemoveExtensionW(char* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int IsWindowVisible(HWND__* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int IsChild(HWND__* p0, HWND__* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void WideStringRelease(std.x* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern HWND__* SetFocus(HWND__* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int PostMessageW(HWND__* p0, uint p1, uint p2, int p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SendDlgItemMessageW(HWND__* p0, int p1, uint p2, uint p3, int p4);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.x* WideStringAssign(std.x* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void OutputDebugStringW(char* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint CommDlgExtendedError();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool WideStringEmpty(std.x* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int FreeLibrary(HINSTANCE__* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetOpenFileNameW(tagOFNW* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.x* WideStringAssign(std.x* p0, std.x* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint GetLastError();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern HINSTANCE__* LoadLibraryExW(char* p0, void* p1, uint p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int LoadStringW(HINSTANCE__* p0, uint p1, char* p2, int p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int ReleaseDC(HWND__* p0, HDC__* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int PathCompactPathW(HDC__* p0, char* p1, uint p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* WideStringCStr(std.x* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* wcsncpy(char* p0, char* p1, uint p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern HDC__* GetDC(HWND__* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern HBITMAP__* LoadBitmapW(HINSTANCE__* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool WideStringEquals(std.x* p0, std.x* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int wcsicmp(char* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetVersionExW(_OSVERSIONINFOW* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SHGetDesktopFolder(IShellFolder** p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SHGetPathFromIDListW(_ITEMIDLIST* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int RegCloseKey(HKEY__* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int RegQueryValueExW(HKEY__* p0, char* p1, uint* p2, uint* p3, byte* p4, uint* p5);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int RegOpenKeyExW(HKEY__* p0, char* p1, uint p2, uint p3, HKEY__** p4);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int ScreenToClient(HWND__* p0, tagPOINT* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern HWND__* FindWindowExW(HWND__* p0, HWND__* p1, char* p2, char* p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int LPtoDP(HDC__* p0, tagPOINT* p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetTextExtentPoint32W(HDC__* p0, char* p1, int p2, tagSIZE* p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* SelectObject(HDC__* p0, void* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern HDC__* GetWindowDC(HWND__* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int NativeQuery(void* p0, uint p1, void* p2);

	/// <summary>
	/// Puts a raw 44-byte places-bar block into its empty state. Offset 40 is the validity byte
	/// that PlacesBarIsValid reads, and 28 is the window handle that PlacesBarGetHwnd and
	/// PlacesBarDestroy read; both start at zero. Offset 20 receives the block's own address
	/// truncated to an int, which is meaningful only in a 32-bit process.
	/// </summary>
	public unsafe static void PlacesBarInit(PlacesBar* r)
	{
		*(sbyte*)((long)r + 40L) = 0;
		*(int*)((long)r + 20L) = (int)r;
		*(int*)((long)r + 24L) = 0;
		*(int*)((long)r + 28L) = 0;
		*(int*)((long)r + 32L) = 0;
		*(int*)((long)r + 36L) = 0;
	}

	/// <summary>
	/// Tears a places bar down without freeing its memory; PlacesBarDelete and the failure path in
	/// FileDialogsOnInitDialog add the delete afterwards.
	/// </summary>
	public unsafe static void PlacesBarDestroy(PlacesBar* r)
	{
		// ge runs first, while the window handle at 28 is still set.
		ge(r);
		uint windowHandle = (uint)(*(int*)((long)r + 28L));
		// A zero handle means no window was created, so DestroyWindow is never given a null
		// handle.
		if (windowHandle != 0U)
		{
			// The slot is zeroed after destruction, so a repeated call skips DestroyWindow rather
			// than passing it a handle that is already gone.
			DestroyWindow((HWND__*)windowHandle);
			*(int*)((long)r + 28L) = 0;
		}
		*(int*)((long)r + 32L) = 0;
		*(int*)((long)r + 36L) = 0;
	}

	/// <summary>
	/// Custom-draw handler for the places-bar toolbar. Its return value is the custom-draw result
	/// code, and it writes colours into the notification structure in place.
	/// </summary>
	public unsafe static int PlacesBarCustomDraw(PlacesBar* r, _NMTBCUSTOMDRAW* lpTBCustDraw)
	{
		// dwDrawStage sits at offset 12 of the 32-bit NMCUSTOMDRAW, right after the 12-byte NMHDR
		// header.
		uint drawStage = (uint)(*(int*)((long)lpTBCustDraw + 12L));
		int result;
		// Stage 1 is CDDS_PREPAINT, the notification for the whole control before any item is
		// drawn.
		if (drawStage != 1U)
		{
			// 65537 is CDDS_ITEMPREPAINT (0x10000 item flag OR 1); any other stage falls through
			// to 0, CDRF_DODEFAULT.
			if (drawStage != 65537U)
			{
				// Post-paint and erase stages, and any stage not asked for, get default drawing
				// with no colour changes.
				result = 0;
			}
			else
			{
				*(int*)((long)lpTBCustDraw + 60L) = (int)GetSysColor(14);
				*(int*)((long)lpTBCustDraw + 72L) = (int)GetSysColor(16);
				*(int*)((long)lpTBCustDraw + 76L) = (int)GetSysColor(16);
				// In the 32-bit NMTBCUSTOMDRAW layout, offsets 60, 72 and 76 hold the text colour,
				// button face and button highlight. They receive COLOR_HIGHLIGHTTEXT (14) and
				// COLOR_BTNSHADOW (16) twice. Returning 0 then lets the toolbar draw the item
				// itself with those colours.
				result = 0;
			}
		}
		else
		{
			// 32 is CDRF_NOTIFYITEMDRAW; without it the toolbar never sends the item-prepaint
			// stage, and the colour branch above would never run.
			result = 32;
		}
		return result;
	}

	/// <summary>
	/// The allocators handled here carry no state, so copy-constructing one only returns the
	/// destination address; the later AllocatorCopy and AllocatorInit overloads follow the same
	/// rule.
	/// </summary>
	[SpecialName]
	public unsafe static std.c* AllocatorCopy(std.c* r, std.c* _Left)
	{
		return r;
	}

	[SpecialName]
	public unsafe static std.e* AllocatorCopy(std.e* r, std.e* _Left)
	{
		return r;
	}

	/// <summary>
	/// A sentry records at offset 4 whether its stream was usable when the sentry was built; any
	/// nonzero byte counts as true. The three overloads that follow read the same offset.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static bool SentryOk(std.v.sentry* r)
	{
		return *(byte*)((long)r + 4L) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static bool SentryOk(std.w.sentry* r)
	{
		return *(byte*)((long)r + 4L) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static bool SentryOk(std.s.sentry* r)
	{
		return *(byte*)((long)r + 4L) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static bool SentryOk(std.u.sentry* r)
	{
		return *(byte*)((long)r + 4L) != 0;
	}

	/// <summary>
	/// Returns a pointer into the string held at offset 12 of the error object, not a copy, so it
	/// stays valid only as long as that object lives.
	/// </summary>
	public unsafe static sbyte* LogicErrorWhat(std.logic_error* r)
	{
		return StringCStr((std.f*)((long)r + 12L));
	}

	/// <summary>
	/// Reads the handle slot that PlacesBarInit zeroes and PlacesBarDestroy clears, so it yields 0
	/// when no window exists.
	/// </summary>
	public unsafe static HWND__* PlacesBarGetHwnd(PlacesBar* r)
	{
		return (HWND__*)(*(int*)((long)r + 28L));
	}

	/// <summary>
	/// FileDialogsOnInitDialog reads this same byte directly to decide whether a newly built places
	/// bar is kept or torn down.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static bool PlacesBarIsValid(PlacesBar* r)
	{
		return *(byte*)((long)r + 40L) != 0;
	}

	/// <summary>
	/// Resets a FileDialogs block to its starting state. Flag bytes 40 and 42 become 0, byte 41
	/// becomes 1, offset 220 becomes 19, the template and parent handles at 72 and 68 and the saved
	/// window procedures at 24 and 28 are cleared, and the string-pointer slots 44 through 60
	/// become null.
	/// </summary>
	public unsafe static void FileDialogsInit(FileDialogs* r)
	{
		*(int*)((long)r + 72L) = 0;
		*(int*)((long)r + 68L) = 0;
		*(int*)((long)r + 28L) = 0;
		*(int*)((long)r + 24L) = 0;
		*(int*)((long)r + 20L) = 0;
		*(int*)((long)r + 32L) = 0;
		*(sbyte*)((long)r + 42L) = 0;
		*(sbyte*)((long)r + 40L) = 0;
		*(sbyte*)((long)r + 41L) = 1;
		// The int at 16 must already hold a handle from GCHandle.Alloc, for example one made by
		// GcRootConstruct. Converting a zero value to a GCHandle throws InvalidOperationException.
		// Only the handle's target is cleared here; the handle itself stays allocated.
		GCHandle gcHandle = default(GCHandle);
		IntPtr value = new IntPtr(*(int*)((long)r + 16L));
		gcHandle = (GCHandle)value;
		gcHandle.Target = null;
		*(int*)((long)r + 44L) = 0;
		*(int*)((long)r + 48L) = 0;
		*(int*)((long)r + 52L) = 0;
		*(int*)((long)r + 56L) = 0;
		*(int*)((long)r + 60L) = 0;
		*(int*)((long)r + 220L) = 19;
		*(sbyte*)((long)r + 216L) = 0;
		*(sbyte*)((long)r + 156L) = 0;
		*(sbyte*)((long)r + 157L) = 0;
		*(sbyte*)((long)r + 158L) = 0;
		// Zeroing every control-handle slot means the handle-reading routines see 0 until
		// FileDialogsGetControls and FileDialogsGetConnControls refill the slots.
		FileDialogsClearControls(r);
		FileDialogsClearConnControls(r);
	}

	/// <summary>
	/// Caches control handles into slots 76 to 144. Controls 1136, 1089, 1137, 1091, 1090, 1184 and
	/// 1040, along with the toolbar and file-name controls, are looked up on the parent window at
	/// 68; controls 514, 513, 516, 522 and 523 are looked up on the template window at 72. Both
	/// slots must be set first, which FileDialogsOnInitDialog does just before calling. Slots 96
	/// and 100 depend on IsWinUI2000 and NoFileMRU through the two file-name helpers at the end of
	/// this class. Slots 108, 112 and 136 are not filled here.
	/// </summary>
	public unsafe static void FileDialogsGetControls(FileDialogs* r)
	{
		*(int*)((long)r + 76L) = (int)GetDlgItem((HWND__*)(*(int*)((long)r + 68L)), 1136);
		*(int*)((long)r + 80L) = (int)GetDlgItem((HWND__*)(*(int*)((long)r + 68L)), 1089);
		*(int*)((long)r + 84L) = (int)GetNavToolBarHandle((HWND__*)(*(int*)((long)r + 68L)));
		*(int*)((long)r + 88L) = (int)GetDlgItem((HWND__*)(*(int*)((long)r + 68L)), 1137);
		*(int*)((long)r + 92L) = (int)GetDlgItem((HWND__*)(*(int*)((long)r + 68L)), 1091);
		*(int*)((long)r + 96L) = (int)GetFileNameCtrlHWND((HWND__*)(*(int*)((long)r + 68L)));
		*(int*)((long)r + 100L) = (int)GetFileNameEditHWND((HWND__*)(*(int*)((long)r + 68L)));
		*(int*)((long)r + 104L) = (int)GetDlgItem((HWND__*)(*(int*)((long)r + 68L)), 1090);
		*(int*)((long)r + 116L) = (int)GetDlgItem((HWND__*)(*(int*)((long)r + 68L)), 1184);
		*(int*)((long)r + 120L) = (int)GetDlgItem((HWND__*)(*(int*)((long)r + 68L)), 1040);
		*(int*)((long)r + 124L) = (int)GetDlgItem((HWND__*)(*(int*)((long)r + 72L)), 514);
		*(int*)((long)r + 128L) = (int)GetDlgItem((HWND__*)(*(int*)((long)r + 72L)), 513);
		*(int*)((long)r + 132L) = (int)GetDlgItem((HWND__*)(*(int*)((long)r + 72L)), 516);
		*(int*)((long)r + 140L) = (int)GetDlgItem((HWND__*)(*(int*)((long)r + 72L)), 522);
		*(int*)((long)r + 144L) = (int)GetDlgItem((HWND__*)(*(int*)((long)r + 72L)), 523);
	}

	/// <summary>
	/// Zeroes the cached control handles so that later calls like FileDialogsIsComboEnabled take
	/// their no-control branch.
	/// </summary>
	public unsafe static void FileDialogsClearControls(FileDialogs* r)
	{
		*(int*)((long)r + 76L) = 0;
		*(int*)((long)r + 80L) = 0;
		*(int*)((long)r + 84L) = 0;
		*(int*)((long)r + 88L) = 0;
		*(int*)((long)r + 92L) = 0;
		*(int*)((long)r + 96L) = 0;
		*(int*)((long)r + 100L) = 0;
		*(int*)((long)r + 104L) = 0;
		*(int*)((long)r + 112L) = 0;
		*(int*)((long)r + 108L) = 0;
		*(int*)((long)r + 116L) = 0;
		*(int*)((long)r + 124L) = 0;
		*(int*)((long)r + 128L) = 0;
		*(int*)((long)r + 136L) = 0;
		*(int*)((long)r + 140L) = 0;
		*(int*)((long)r + 144L) = 0;
	}

	/// <summary>
	/// Calls the managed helpProc, if one is set, on the OpenFileCallbacks object that the GCHandle
	/// at offset 16 points to. With no target or no delegate, it does nothing.
	/// </summary>
	public unsafe static void FileDialogsOnHelp(FileDialogs* r)
	{
		GCHandle gcHandle = default(GCHandle);
		IntPtr value = new IntPtr(*(int*)((long)r + 16L));
		gcHandle = (GCHandle)value;
		// A null target happens after FileDialogsInit and before GcRootAssign gives the handle an
		// object.
		if (gcHandle.Target != null)
		{
			GCHandle gcHandle2 = default(GCHandle);
			IntPtr value2 = new IntPtr(*(int*)((long)r + 16L));
			gcHandle2 = (GCHandle)value2;
			if (((OpenFileCallbacks)gcHandle2.Target).helpProc != null)
			{
				GCHandle gcHandle3 = default(GCHandle);
				IntPtr value3 = new IntPtr(*(int*)((long)r + 16L));
				gcHandle3 = (GCHandle)value3;
				((OpenFileCallbacks)gcHandle3.Target).helpProc();
			}
		}
	}

	/// <summary>
	/// Hook procedure for the dialog window. It recovers the FileDialogs block from the window's
	/// GWL_USERDATA slot (index -21) and hands the whole message to ir.
	/// </summary>
	public unsafe static uint DialogHookProc(HWND__* hDlg, uint msg, uint wParam, int lParam)
	{
		FileDialogs* dialogs = (FileDialogs*)GetWindowLongW(hDlg, -21);
		uint result;
		if (dialogs != null)
		{
			result = ir(dialogs, hDlg, msg, wParam, lParam);
		}
		else
		{
			// While the user-data slot is still zero, every message gets 0 and ir is not called.
			result = 0U;
		}
		return result;
	}

	/// <summary>
	/// Returns the raw pointer stored at offset 60 without copying it; it is null after
	/// FileDialogsInit until something stores a buffer there.
	/// </summary>
	public unsafe static char* FileDialogsGetResultText(FileDialogs* r)
	{
		return (char*)(*(int*)((long)r + 60L));
	}

	/// <summary>
	/// Slot 124 holds control 514 of the template window, taken by FileDialogsGetControls. The
	/// result is 1 only when that control exists and is enabled.
	/// </summary>
	public unsafe static int FileDialogsIsComboEnabled(FileDialogs* r)
	{
		int result;
		uint comboHandle = (uint)(*(int*)((long)r + 124L));
		// The zero test comes first and short-circuits, so IsWindowEnabled is never called with a
		// null handle.
		if (0U != comboHandle && IsWindowEnabled((HWND__*)comboHandle) != 0)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Does nothing when slot 124 is empty. A nonzero bval enables the control and zero disables
	/// it.
	/// </summary>
	public unsafe static void FileDialogsEnableCombo(FileDialogs* r, int bval)
	{
		uint comboHandle = (uint)(*(int*)((long)r + 124L));
		if (0U != comboHandle)
		{
			EnableWindow((HWND__*)comboHandle, bval);
		}
	}

	/// <summary>
	/// Same routing as DialogHookProc, but for the template window, whose messages go to ix.
	/// </summary>
	public unsafe static uint TemplateHookProc(HWND__* hTmplDlg, uint msg, uint wParam, int lParam)
	{
		FileDialogs* dialogs = (FileDialogs*)GetWindowLongW(hTmplDlg, -21);
		uint result;
		if (dialogs != null)
		{
			result = ix(dialogs, hTmplDlg, msg, wParam, lParam);
		}
		else
		{
			result = 0U;
		}
		return result;
	}

	/// <summary>
	/// Sets up a FileDialogs block from the template dialog's handle. The order matters: both
	/// window handles are stored first, then controls are gathered, both windows are subclassed, jg
	/// runs, a places bar may be built, and the filter combo is filled. Always returns 1.
	/// </summary>
	public unsafe static int FileDialogsOnInitDialog(FileDialogs* r, HWND__* hDlg)
	{
		*(int*)((long)r + 72L) = (int)hDlg;
		*(int*)((long)r + 68L) = (int)GetParent(hDlg);
		// Runs only after 72 and 68 are set, because every lookup it makes goes through those two
		// handles.
		FileDialogsGetControls(r);
		*(int*)((long)r + 24L) = SetWindowLongW((HWND__*)(*(int*)((long)r + 68L)), -4, (int)ep);
		*(int*)((long)r + 28L) = SetWindowLongW((HWND__*)(*(int*)((long)r + 72L)), -4, (int)el);
		// Both windows are already subclassed here. SetWindowLongW with index -4 (GWL_WNDPROC)
		// installs ep on the parent and el on the template, and keeps the procedures it replaced
		// at 24 and 28. jg then runs with all control handles available.
		jg(r);
		// A nonzero value at offset 20 both asks for a places bar and becomes gn's last argument.
		if (*(int*)((long)r + 20L) != 0)
		{
			// 44 bytes is the span PlacesBarInit addresses, which ends with the validity byte at
			// 40.
			PlacesBar* block = (PlacesBar*)@new(44U);
			PlacesBar* placesBar;
			// constructed stays false only if gn throws. In that case the finally block frees the
			// raw block before the exception leaves this method, so a failed constructor does not
			// leak the 44 bytes.
			bool constructed = false;
			try
			{
				if (block != null)
				{
					// gn receives the template window, the value 521 and the flag at 20; its
					// return becomes the bar pointer kept at 32.
					placesBar = gn(block, (HWND__*)(*(int*)((long)r + 72L)), 521, *(int*)((long)r + 20L));
				}
				else
				{
					// When @new returns null no construction is tried, and the null bar falls into
					// the teardown branch below, which does nothing except clear 32.
					placesBar = null;
				}
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					delete((void*)block);
				}
			}
			*(int*)((long)r + 32L) = (int)placesBar;
			// The bar is kept only if its validity byte at 40 is set. Its window handle at 28 is
			// then cached in control slot 136, where FileDialogsShowConnControls looks for it.
			if (placesBar != null && *(byte*)((long)placesBar + 40L) != 0)
			{
				*(int*)((long)r + 136L) = *(int*)((long)placesBar + 28L);
			}
			else
			{
				// An invalid bar is undone with PlacesBarDestroy then delete, the same two steps
				// PlacesBarDelete takes with flag bit 0 set, and slot 32 is cleared so nothing
				// later sees it.
				if (placesBar != null)
				{
					PlacesBarDestroy(placesBar);
					delete((void*)placesBar);
				}
				*(int*)((long)r + 32L) = 0;
			}
		}
		// Both of the following blocks apply only under the Windows 2000 style dialog that
		// IsWinUI2000 reports.
		if (IsWinUI2000())
		{
			if (*(int*)((long)r + 32L) != 0)
			{
				// 241 is BM_SETCHECK with wParam 1, which checks button 522 on the template
				// window.
				SendDlgItemMessageW((HWND__*)(*(int*)((long)r + 72L)), 522, 241U, 1U, 0);
				// 273 is WM_COMMAND. wParam 522 has a zero high word, which is BN_CLICKED, and
				// lParam carries the button's handle, so the template window receives exactly what
				// a real click on 522 would send.
				SendMessageW((HWND__*)(*(int*)((long)r + 72L)), 273U, 522U, (int)GetDlgItem((HWND__*)(*(int*)((long)r + 72L)), 522));
			}
			else
			{
				// Without a places bar, controls 522 and 523 are hidden (nCmdShow 0 is SW_HIDE)
				// and stay enabled.
				ShowWindow(GetDlgItem((HWND__*)(*(int*)((long)r + 72L)), 522), 0);
				ShowWindow(GetDlgItem((HWND__*)(*(int*)((long)r + 72L)), 523), 0);
			}
		}
		if (IsWinUI2000())
		{
			// Offset 44 points to a filter list of consecutive null-terminated wide strings,
			// ending with an empty string. A null pointer skips the combo fill, the selection and
			// the template-text step.
			uint filterText = (uint)(*(int*)((long)r + 44L));
			if (filterText != 0U)
			{
				char* filter;
				char* filterList = (char*)(filter = (char*)(long)filterText);
				// If the list starts with an empty string, nothing is added; the do-while below is
				// only entered when at least one entry exists.
				if (*(ushort*)filterList != 0)
				{
					do
					{
						// 323 is CB_ADDSTRING; each entry goes to control 514 on the template's
						// parent window, in list order.
						SendMessageW(GetDlgItem(GetParent((HWND__*)(*(int*)((long)r + 72L))), 514), 323U, 0U, (int)filter);
						// Steps one string forward in bytes: two bytes per character plus two for
						// the terminator. For an entry of five characters at 0x1000, the next
						// starts at 0x1000 + 10 + 2 = 0x100C. The loop stops when the new position
						// holds the empty terminating string.
						filter = (char*)(long)((int)(wcslen(filter) * 2U) + (uint)filter + 2U);
					}
					while (*(ushort*)filter != 0);
				}
				// 334 is CB_SETCURSEL; the zero-based index at offset 56 selects an entry, and an
				// index past the list end leaves no selection in the combo box.
				SendMessageW(GetDlgItem(GetParent((HWND__*)(*(int*)((long)r + 72L))), 514), 334U, (uint)(*(int*)((long)r + 56L)), 0);
				uint templateText = (uint)(*(int*)((long)r + 52L));
				// The text at offset 52, when present, replaces the caption of control 513 on the
				// parent window.
				if (templateText != 0U)
				{
					SetWindowTextW(GetDlgItem(GetParent((HWND__*)(*(int*)((long)r + 72L))), 513), (char*)templateText);
				}
			}
		}
		return 1;
	}

	/// <summary>
	/// Bit 0 of flags decides whether the memory is freed after PlacesBarDestroy; with the bit
	/// clear, only destruction happens. The address is returned either way, and after a free it
	/// must not be dereferenced.
	/// </summary>
	public unsafe static void* PlacesBarDelete(PlacesBar* r, uint flags)
	{
		PlacesBarDestroy(r);
		if ((flags & 1U) != 0U)
		{
			delete((void*)r);
		}
		return (void*)r;
	}

	/// <summary>
	/// Ignores every argument and returns 0 for any command.
	/// </summary>
	public unsafe static int FileDialogsOnCommand(FileDialogs* r, HWND__* hDlg, int id, HWND__* hwndCtl, uint codeNotify)
	{
		return 0;
	}

	/// <summary>
	/// Only message 78, WM_NOTIFY, is handled; lParam, the NMHDR address as an int, goes to jc
	/// together with the dialog handle. Every other message gets 0.
	/// </summary>
	public unsafe static int FileDialogsHandleNotify(FileDialogs* r, HWND__* hDlg, uint msg, uint wParam, int lParam)
	{
		int result;
		if (msg != 78U)
		{
			result = 0;
		}
		else
		{
			result = jc(r, hDlg, lParam);
		}
		return result;
	}

	/// <summary>
	/// 32514 is IDC_WAIT passed as a resource-id pointer; a null instance selects the system
	/// cursor. The block r is not used.
	/// </summary>
	public unsafe static void FileDialogsSetWaitCursor(FileDialogs* r)
	{
		SetCursor(LoadCursorW(null, (char*)32514));
	}

	/// <summary>
	/// ji acts as a gate: when it returns false, the managed fileOkProc is never called and the
	/// answer is false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static bool FileDialogsCanClose(FileDialogs* r)
	{
		bool result;
		if (!ji(r))
		{
			result = false;
		}
		else
		{
			result = FileDialogsFileOk(r);
		}
		return result;
	}

	/// <summary>
	/// Asks the managed fileOkProc whether the chosen file is acceptable. Without a callback object
	/// or delegate the answer is true, so the dialog closes by default; the three other callback
	/// wrappers below default to false instead.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static bool FileDialogsFileOk(FileDialogs* r)
	{
		GCHandle gcHandle = default(GCHandle);
		IntPtr value = new IntPtr(*(int*)((long)r + 16L));
		gcHandle = (GCHandle)value;
		bool result;
		if (gcHandle.Target != null)
		{
			GCHandle gcHandle2 = default(GCHandle);
			IntPtr value2 = new IntPtr(*(int*)((long)r + 16L));
			gcHandle2 = (GCHandle)value2;
			if (((OpenFileCallbacks)gcHandle2.Target).fileOkProc != null)
			{
				GCHandle gcHandle3 = default(GCHandle);
				IntPtr value3 = new IntPtr(*(int*)((long)r + 16L));
				gcHandle3 = (GCHandle)value3;
				result = ((OpenFileCallbacks)gcHandle3.Target).fileOkProc();
			}
			else
			{
				result = true;
			}
		}
		else
		{
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Leaves offset 0 alone and empties the three address slots that every list routine reads:
	/// first at 4, last at 8 and end of storage at 12. No memory is allocated.
	/// </summary>
	[SpecialName]
	public unsafe static std.y* TableListInit(std.y* r)
	{
		*(int*)((long)r + 4L) = 0;
		*(int*)((long)r + 8L) = 0;
		*(int*)((long)r + 12L) = 0;
		return r;
	}

	/// <summary>
	/// Destroys every item from first to last, frees the storage, then zeroes all three slots; with
	/// no storage, only the zeroing happens.
	/// </summary>
	public unsafe static void TableListTidy(std.y* r)
	{
		uint first = (uint)(*(int*)((long)r + 4L));
		if (first != 0U)
		{
			// The tag value holds no data; it only selects the four-argument DestroyRange
			// overload.
			std._Nonscalar_ptr_iterator_tag _Al = default(std._Nonscalar_ptr_iterator_tag);
			DestroyRange((TABLE_LIST_ITEM*)first, (TABLE_LIST_ITEM*)(*(int*)((long)r + 8L)), (std.bx*)r, _Al);
			delete((void*)(*(int*)((long)r + 4L)));
		}
		*(int*)((long)r + 4L) = 0;
		*(int*)((long)r + 8L) = 0;
		*(int*)((long)r + 12L) = 0;
	}

	/// <summary>
	/// The count is the byte span divided by the 28-byte item size: first at 1000 and last at 1084
	/// gives 84 / 28 = 3, which is not empty. A null first pointer always means zero.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static bool TableListEmpty(std.y* r)
	{
		uint first = (uint)(*(int*)((long)r + 4L));
		int _Count;
		if (first == 0U)
		{
			_Count = 0;
		}
		else
		{
			_Count = (*(int*)((long)r + 8L) - (int)first) / 28;
		}
		return _Count == 0;
	}

	/// <summary>
	/// Unlike a clear that keeps capacity, this frees the storage, so the next insertion has to
	/// allocate again.
	/// </summary>
	public unsafe static void TableListClear(std.y* r)
	{
		uint first = (uint)(*(int*)((long)r + 4L));
		if (first != 0U)
		{
			std._Nonscalar_ptr_iterator_tag _Al = default(std._Nonscalar_ptr_iterator_tag);
			DestroyRange((TABLE_LIST_ITEM*)first, (TABLE_LIST_ITEM*)(*(int*)((long)r + 8L)), (std.bx*)r, _Al);
			delete((void*)(*(int*)((long)r + 4L)));
		}
		*(int*)((long)r + 4L) = 0;
		*(int*)((long)r + 8L) = 0;
		*(int*)((long)r + 12L) = 0;
	}

	/// <summary>
	/// Allocates a Normal GCHandle with a null target and stores it as an int in the first four
	/// bytes of r. The handle keeps any later target alive until GcRootDestroy frees it, and stays
	/// allocated until then.
	/// </summary>
	[SpecialName]
	public unsafe static bw* GcRootConstruct(bw* r)
	{
		GCHandle gcHandle = GCHandle.Alloc(null);
		IntPtr intPtr = (IntPtr)gcHandle;
		*(int*)r = intPtr.ToInt32();
		return r;
	}

	/// <summary>
	/// Frees the handle and zeroes the slot. A second call then converts zero, which throws, so
	/// each construct pairs with exactly one destroy.
	/// </summary>
	public unsafe static void GcRootDestroy(bw* r)
	{
		GCHandle gcHandle = default(GCHandle);
		IntPtr value = new IntPtr(*(int*)r);
		gcHandle = (GCHandle)value;
		gcHandle.Free();
		*(int*)r = 0;
	}

	/// <summary>
	/// Retargets the existing handle to t; no new handle is allocated, and the previous target is
	/// no longer kept alive by it.
	/// </summary>
	public unsafe static bw* GcRootAssign(bw* r, OpenFileCallbacks t)
	{
		GCHandle gcHandle = default(GCHandle);
		IntPtr value = new IntPtr(*(int*)r);
		gcHandle = (GCHandle)value;
		gcHandle.Target = t;
		return r;
	}

	/// <summary>
	/// Copies t's target into r's own handle. The two stay separate handles, and each still needs
	/// its own GcRootDestroy.
	/// </summary>
	public unsafe static bw* GcRootAssign(bw* r, bw* t)
	{
		GCHandle gcHandle = default(GCHandle);
		IntPtr value = new IntPtr(*(int*)t);
		gcHandle = (GCHandle)value;
		OpenFileCallbacks openFileCallbacks = (OpenFileCallbacks)gcHandle.Target;
		GCHandle gcHandle2 = default(GCHandle);
		IntPtr value2 = new IntPtr(*(int*)r);
		gcHandle2 = (GCHandle)value2;
		gcHandle2.Target = openFileCallbacks;
		return r;
	}

	/// <summary>
	/// Returns the handle's current target, null if none has been assigned; GcRootDeref below does
	/// exactly the same.
	/// </summary>
	public unsafe static OpenFileCallbacks GcRootGet(bw* r)
	{
		GCHandle gcHandle = default(GCHandle);
		IntPtr value = new IntPtr(*(int*)r);
		gcHandle = (GCHandle)value;
		return (OpenFileCallbacks)gcHandle.Target;
	}

	public unsafe static OpenFileCallbacks GcRootDeref(bw* r)
	{
		GCHandle gcHandle = default(GCHandle);
		IntPtr value = new IntPtr(*(int*)r);
		gcHandle = (GCHandle)value;
		return (OpenFileCallbacks)gcHandle.Target;
	}

	/// <summary>
	/// The connection list uses the same first, last and end-of-storage slots as the table list,
	/// with 56-byte items.
	/// </summary>
	[SpecialName]
	public unsafe static std.bq* ConnListInit(std.bq* r)
	{
		*(int*)((long)r + 4L) = 0;
		*(int*)((long)r + 8L) = 0;
		*(int*)((long)r + 12L) = 0;
		return r;
	}

	/// <summary>
	/// Each item is passed to mb before the storage is freed; the slots are then zeroed.
	/// </summary>
	public unsafe static void ConnListTidy(std.bq* r)
	{
		uint first = (uint)(*(int*)((long)r + 4L));
		if (first != 0U)
		{
			std._Nonscalar_ptr_iterator_tag _Al = default(std._Nonscalar_ptr_iterator_tag);
			DestroyRange((CONN_LIST_ITEM*)first, (CONN_LIST_ITEM*)(*(int*)((long)r + 8L)), (std.bz*)r, _Al);
			delete((void*)(*(int*)((long)r + 4L)));
		}
		*(int*)((long)r + 4L) = 0;
		*(int*)((long)r + 8L) = 0;
		*(int*)((long)r + 12L) = 0;
	}

	/// <summary>
	/// The owner list follows the same three-slot layout, with 32-byte items.
	/// </summary>
	[SpecialName]
	public unsafe static std.br* OwnerListInit(std.br* r)
	{
		*(int*)((long)r + 4L) = 0;
		*(int*)((long)r + 8L) = 0;
		*(int*)((long)r + 12L) = 0;
		return r;
	}

	/// <summary>
	/// Items get OwnerItemDestroy, which cleans up only their first 28 bytes.
	/// </summary>
	public unsafe static void OwnerListTidy(std.br* r)
	{
		uint first = (uint)(*(int*)((long)r + 4L));
		if (first != 0U)
		{
			std._Nonscalar_ptr_iterator_tag _Al = default(std._Nonscalar_ptr_iterator_tag);
			DestroyRange((OWNER_LIST_ITEM*)first, (OWNER_LIST_ITEM*)(*(int*)((long)r + 8L)), (std.ca*)r, _Al);
			delete((void*)(*(int*)((long)r + 4L)));
		}
		*(int*)((long)r + 4L) = 0;
		*(int*)((long)r + 8L) = 0;
		*(int*)((long)r + 12L) = 0;
	}

	/// <summary>
	/// A 28-byte stride turns the byte span into a count: a span of 140 bytes gives 5.
	/// </summary>
	public unsafe static uint TableListSize(std.y* r)
	{
		uint first = (uint)(*(int*)((long)r + 4L));
		int count;
		if (first == 0U)
		{
			count = 0;
		}
		else
		{
			count = (*(int*)((long)r + 8L) - (int)first) / 28;
		}
		return (uint)count;
	}

	/// <summary>
	/// Allocates raw storage for _Capacity items and leaves the list empty inside it. All three
	/// slots are reset first, without freeing whatever they pointed to, so callers must release the
	/// old storage beforehand, as TableListAssign does.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static bool TableListBuy(std.y* r, uint _Capacity)
	{
		*(int*)((long)r + 4L) = 0;
		*(int*)((long)r + 8L) = 0;
		*(int*)((long)r + 12L) = 0;
		bool result;
		// A zero capacity allocates nothing and returns false, leaving the list empty.
		if (_Capacity == 0U)
		{
			result = false;
		}
		else
		{
			// 153391689 is the largest count whose size fits in 32 bits: 153391689 × 28 =
			// 4294967292, while one more item would give 4294967320. Larger requests call ks
			// before the multiplication happens.
			if (153391689U < _Capacity)
			{
				ks(r);
			}
			// For a capacity of 4 this is 112 bytes, so the end-of-storage slot becomes block +
			// 112 while first and last both equal block.
			uint byteSize = _Capacity * 28U;
			int block;
			block = (int)@new(byteSize);
			*(int*)((long)r + 4L) = block;
			*(int*)((long)r + 8L) = block;
			*(int*)((long)r + 12L) = (int)byteSize + block;
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Performs the same steps as TableListTidy and TableListClear.
	/// </summary>
	public unsafe static void TableListDestroy(std.y* r)
	{
		uint first = (uint)(*(int*)((long)r + 4L));
		if (first != 0U)
		{
			std._Nonscalar_ptr_iterator_tag _Al = default(std._Nonscalar_ptr_iterator_tag);
			DestroyRange((TABLE_LIST_ITEM*)first, (TABLE_LIST_ITEM*)(*(int*)((long)r + 8L)), (std.bx*)r, _Al);
			delete((void*)(*(int*)((long)r + 4L)));
		}
		*(int*)((long)r + 4L) = 0;
		*(int*)((long)r + 8L) = 0;
		*(int*)((long)r + 12L) = 0;
	}

	[SpecialName]
	public unsafe static std.cb* AllocatorCopy(std.cb* r, std.bx* _Al)
	{
		return r;
	}

	[SpecialName]
	public unsafe static std.bx* AllocatorInit(std.bx* r)
	{
		return r;
	}

	/// <summary>
	/// Same procedure as TableListBuy with 56-byte items. 76695844 × 56 = 4294967264 still fits in
	/// 32 bits, while the next count would overflow; larger requests call kx.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static bool ConnListBuy(std.bq* r, uint _Capacity)
	{
		*(int*)((long)r + 4L) = 0;
		*(int*)((long)r + 8L) = 0;
		*(int*)((long)r + 12L) = 0;
		bool result;
		if (_Capacity == 0U)
		{
			result = false;
		}
		else
		{
			if (76695844U < _Capacity)
			{
				kx(r);
			}
			// A capacity of 3 gives 168 bytes, so the end slot becomes block + 168.
			uint byteSize = _Capacity * 56U;
			int block;
			block = (int)@new(byteSize);
			*(int*)((long)r + 4L) = block;
			*(int*)((long)r + 8L) = block;
			*(int*)((long)r + 12L) = (int)byteSize + block;
			result = true;
		}
		return result;
	}

	public unsafe static void ConnListDestroy(std.bq* r)
	{
		uint first = (uint)(*(int*)((long)r + 4L));
		if (first != 0U)
		{
			std._Nonscalar_ptr_iterator_tag _Al = default(std._Nonscalar_ptr_iterator_tag);
			DestroyRange((CONN_LIST_ITEM*)first, (CONN_LIST_ITEM*)(*(int*)((long)r + 8L)), (std.bz*)r, _Al);
			delete((void*)(*(int*)((long)r + 4L)));
		}
		*(int*)((long)r + 4L) = 0;
		*(int*)((long)r + 8L) = 0;
		*(int*)((long)r + 12L) = 0;
	}

	[SpecialName]
	public unsafe static std.cc* AllocatorCopy(std.cc* r, std.bz* _Al)
	{
		return r;
	}

	[SpecialName]
	public unsafe static std.bz* AllocatorInit(std.bz* r)
	{
		return r;
	}

	/// <summary>
	/// Same procedure with 32-byte items. 134217727 is 0xFFFFFFFF shifted right by 5, the largest
	/// count whose byte size fits in 32 bits; larger requests call lc.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static bool OwnerListBuy(std.br* r, uint _Capacity)
	{
		*(int*)((long)r + 4L) = 0;
		*(int*)((long)r + 8L) = 0;
		*(int*)((long)r + 12L) = 0;
		bool result;
		if (_Capacity == 0U)
		{
			result = false;
		}
		else
		{
			if (134217727U < _Capacity)
			{
				lc(r);
			}
			// Shifting left by 5 multiplies by 32, so 3 items need 96 bytes.
			uint byteSize = _Capacity << 5;
			int block;
			block = (int)@new(byteSize);
			*(int*)((long)r + 4L) = block;
			*(int*)((long)r + 8L) = block;
			*(int*)((long)r + 12L) = (int)byteSize + block;
			result = true;
		}
		return result;
	}

	public unsafe static void OwnerListDestroy(std.br* r)
	{
		uint first = (uint)(*(int*)((long)r + 4L));
		if (first != 0U)
		{
			std._Nonscalar_ptr_iterator_tag _Al = default(std._Nonscalar_ptr_iterator_tag);
			DestroyRange((OWNER_LIST_ITEM*)first, (OWNER_LIST_ITEM*)(*(int*)((long)r + 8L)), (std.ca*)r, _Al);
			delete((void*)(*(int*)((long)r + 4L)));
		}
		*(int*)((long)r + 4L) = 0;
		*(int*)((long)r + 8L) = 0;
		*(int*)((long)r + 12L) = 0;
	}

	[SpecialName]
	public unsafe static std.cd* AllocatorCopy(std.cd* r, std.ca* _Al)
	{
		return r;
	}

	[SpecialName]
	public unsafe static std.ca* AllocatorInit(std.ca* r)
	{
		return r;
	}

	/// <summary>
	/// Returns the same limit that TableListBuy checks against.
	/// </summary>
	public unsafe static uint TableListMaxSize(std.y* r)
	{
		return 153391689U;
	}

	public unsafe static void TableListDestroyRange(std.y* r, TABLE_LIST_ITEM* _First, TABLE_LIST_ITEM* _Last)
	{
		std._Nonscalar_ptr_iterator_tag _Al = default(std._Nonscalar_ptr_iterator_tag);
		DestroyRange(_First, _Last, (std.bx*)r, _Al);
	}

	[SpecialName]
	public unsafe static std.bx* AllocatorCopy(std.bx* r, std.bx* _Ny)
	{
		return r;
	}

	/// <summary>
	/// The count argument is ignored, because delete needs only the address.
	/// </summary>
	public unsafe static void AllocatorDeallocate(std.bx* r, TABLE_LIST_ITEM* _Ptr, uint __unnamed001)
	{
		delete((void*)_Ptr);
	}

	/// <summary>
	/// Unlike TableListBuy, this has no overflow check, so _Count must stay within AllocatorMaxSize
	/// or the multiplication wraps.
	/// </summary>
	public unsafe static TABLE_LIST_ITEM* AllocatorAllocate(std.bx* r, uint _Count)
	{
		return (TABLE_LIST_ITEM*)@new(_Count * 28U);
	}

	public unsafe static uint ConnListMaxSize(std.bq* r)
	{
		return 76695844U;
	}

	public unsafe static void ConnListDestroyRange(std.bq* r, CONN_LIST_ITEM* _First, CONN_LIST_ITEM* _Last)
	{
		std._Nonscalar_ptr_iterator_tag _Al = default(std._Nonscalar_ptr_iterator_tag);
		DestroyRange(_First, _Last, (std.bz*)r, _Al);
	}

	[SpecialName]
	public unsafe static std.bz* AllocatorCopy(std.bz* r, std.bz* _Ny)
	{
		return r;
	}

	public unsafe static void AllocatorDeallocate(std.bz* r, CONN_LIST_ITEM* _Ptr, uint __unnamed001)
	{
		delete((void*)_Ptr);
	}

	public unsafe static CONN_LIST_ITEM* AllocatorAllocate(std.bz* r, uint _Count)
	{
		return (CONN_LIST_ITEM*)@new(_Count * 56U);
	}

	public unsafe static uint OwnerListMaxSize(std.br* r)
	{
		return 134217727U;
	}

	public unsafe static void OwnerListDestroyRange(std.br* r, OWNER_LIST_ITEM* _First, OWNER_LIST_ITEM* _Last)
	{
		std._Nonscalar_ptr_iterator_tag _Al = default(std._Nonscalar_ptr_iterator_tag);
		DestroyRange(_First, _Last, (std.ca*)r, _Al);
	}

	[SpecialName]
	public unsafe static std.ca* AllocatorCopy(std.ca* r, std.ca* _Ny)
	{
		return r;
	}

	public unsafe static void AllocatorDeallocate(std.ca* r, OWNER_LIST_ITEM* _Ptr, uint __unnamed001)
	{
		delete((void*)_Ptr);
	}

	public unsafe static OWNER_LIST_ITEM* AllocatorAllocate(std.ca* r, uint _Count)
	{
		return (OWNER_LIST_ITEM*)@new(_Count << 5);
	}

	public unsafe static uint AllocatorMaxSize(std.bx* r)
	{
		return 153391689U;
	}

	public unsafe static uint AllocatorMaxSize(std.bz* r)
	{
		return 76695844U;
	}

	public unsafe static uint AllocatorMaxSize(std.ca* r)
	{
		return 134217727U;
	}

	/// <summary>
	/// Forwards to the four-argument overload; the allocator pointer is carried along but never
	/// used.
	/// </summary>
	public unsafe static void DestroyRange(TABLE_LIST_ITEM* _First, TABLE_LIST_ITEM* _Last, std.bx* _Al)
	{
		std._Nonscalar_ptr_iterator_tag _Ptr_iterator_tag = default(std._Nonscalar_ptr_iterator_tag);
		std._Nonscalar_ptr_iterator_tag _Al2 = _Ptr_iterator_tag;
		DestroyRange(_First, _Last, _Al, _Al2);
	}

	/// <summary>
	/// The second argument only selects this overload by its type and is never read.
	/// </summary>
	public unsafe static TABLE_LIST_ITEM* AllocateItems(uint _Count, TABLE_LIST_ITEM* __unnamed001)
	{
		return (TABLE_LIST_ITEM*)@new(_Count * 28U);
	}

	public unsafe static void DestroyRange(CONN_LIST_ITEM* _First, CONN_LIST_ITEM* _Last, std.bz* _Al)
	{
		std._Nonscalar_ptr_iterator_tag _Ptr_iterator_tag = default(std._Nonscalar_ptr_iterator_tag);
		std._Nonscalar_ptr_iterator_tag _Al2 = _Ptr_iterator_tag;
		DestroyRange(_First, _Last, _Al, _Al2);
	}

	public unsafe static CONN_LIST_ITEM* AllocateItems(uint _Count, CONN_LIST_ITEM* __unnamed001)
	{
		return (CONN_LIST_ITEM*)@new(_Count * 56U);
	}

	public unsafe static void DestroyRange(OWNER_LIST_ITEM* _First, OWNER_LIST_ITEM* _Last, std.ca* _Al)
	{
		std._Nonscalar_ptr_iterator_tag _Ptr_iterator_tag = default(std._Nonscalar_ptr_iterator_tag);
		std._Nonscalar_ptr_iterator_tag _Al2 = _Ptr_iterator_tag;
		DestroyRange(_First, _Last, _Al, _Al2);
	}

	public unsafe static OWNER_LIST_ITEM* AllocateItems(uint _Count, OWNER_LIST_ITEM* __unnamed001)
	{
		return (OWNER_LIST_ITEM*)@new(_Count << 5);
	}

	/// <summary>
	/// Both arguments are ignored; the returned tag picks the element-by-element destroy and copy
	/// loops.
	/// </summary>
	public unsafe static std._Nonscalar_ptr_iterator_tag PtrCategory(TABLE_LIST_ITEM** __unnamed000, TABLE_LIST_ITEM** __unnamed001)
	{
		return default(std._Nonscalar_ptr_iterator_tag);
	}

	/// <summary>
	/// Destroys items one by one, advancing 28 bytes each time. _Last must be reachable from _First
	/// in whole 28-byte steps, or the inequality test never ends the loop. An empty range makes no
	/// calls.
	/// </summary>
	public unsafe static void DestroyRange(TABLE_LIST_ITEM* _First, TABLE_LIST_ITEM* _Last, std.bx* _Al, std._Nonscalar_ptr_iterator_tag __unnamed003)
	{
		if (_First != _Last)
		{
			do
			{
				TableItemDestroy(_First);
				_First = (TABLE_LIST_ITEM*)((long)_First + 28L);
			}
			while (_First != _Last);
		}
	}

	public unsafe static std._Nonscalar_ptr_iterator_tag PtrCategory(CONN_LIST_ITEM** __unnamed000, CONN_LIST_ITEM** __unnamed001)
	{
		return default(std._Nonscalar_ptr_iterator_tag);
	}

	/// <summary>
	/// Same loop with a 56-byte stride, calling mb on each connection item.
	/// </summary>
	public unsafe static void DestroyRange(CONN_LIST_ITEM* _First, CONN_LIST_ITEM* _Last, std.bz* _Al, std._Nonscalar_ptr_iterator_tag __unnamed003)
	{
		if (_First != _Last)
		{
			do
			{
				mb(_First);
				_First = (CONN_LIST_ITEM*)((long)_First + 56L);
			}
			while (_First != _Last);
		}
	}

	public unsafe static std._Nonscalar_ptr_iterator_tag PtrCategory(OWNER_LIST_ITEM** __unnamed000, OWNER_LIST_ITEM** __unnamed001)
	{
		return default(std._Nonscalar_ptr_iterator_tag);
	}

	/// <summary>
	/// Same loop with a 32-byte stride, calling OwnerItemDestroy on each item.
	/// </summary>
	public unsafe static void DestroyRange(OWNER_LIST_ITEM* _First, OWNER_LIST_ITEM* _Last, std.ca* _Al, std._Nonscalar_ptr_iterator_tag __unnamed003)
	{
		if (_First != _Last)
		{
			do
			{
				OwnerItemDestroy(_First);
				_First = (OWNER_LIST_ITEM*)((long)_First + 32L);
			}
			while (_First != _Last);
		}
	}

	/// <summary>
	/// These single-item destroy wrappers route each item type to its own cleanup, exactly as the
	/// range loops above do.
	/// </summary>
	public unsafe static void AllocatorDestroy(std.bx* r, TABLE_LIST_ITEM* _Ptr)
	{
		TableItemDestroy(_Ptr);
	}

	public unsafe static void AllocatorDestroy(std.bz* r, CONN_LIST_ITEM* _Ptr)
	{
		mb(_Ptr);
	}

	public unsafe static void AllocatorDestroy(std.ca* r, OWNER_LIST_ITEM* _Ptr)
	{
		OwnerItemDestroy(_Ptr);
	}

	public unsafe static void DestroyItem(TABLE_LIST_ITEM* _Ptr)
	{
		TableItemDestroy(_Ptr);
	}

	public unsafe static void DestroyItem(CONN_LIST_ITEM* _Ptr)
	{
		mb(_Ptr);
	}

	public unsafe static void DestroyItem(OWNER_LIST_ITEM* _Ptr)
	{
		OwnerItemDestroy(_Ptr);
	}

	/// <summary>
	/// Same deleting-destructor pattern as PlacesBarDelete: the item is always destroyed, and it is
	/// freed only when bit 0 of flags is set.
	/// </summary>
	public unsafe static void* DeleteItem(TABLE_LIST_ITEM* r, uint flags)
	{
		TableItemDestroy(r);
		if ((flags & 1U) != 0U)
		{
			delete((void*)r);
		}
		return (void*)r;
	}

	public unsafe static void* DeleteItem(CONN_LIST_ITEM* r, uint flags)
	{
		mb(r);
		if ((flags & 1U) != 0U)
		{
			delete((void*)r);
		}
		return (void*)r;
	}

	public unsafe static void* DeleteItem(OWNER_LIST_ITEM* r, uint flags)
	{
		OwnerItemDestroy(r);
		if ((flags & 1U) != 0U)
		{
			delete((void*)r);
		}
		return (void*)r;
	}

	/// <summary>
	/// The whole 28-byte table item is handed to WideStringDestroy as a single object.
	/// </summary>
	public unsafe static void TableItemDestroy(TABLE_LIST_ITEM* r)
	{
		WideStringDestroy((std.x*)r);
	}

	/// <summary>
	/// Only the first 28 bytes need cleanup; the byte at offset 28 holds plain data.
	/// </summary>
	public unsafe static void OwnerItemDestroy(OWNER_LIST_ITEM* r)
	{
		WideStringDestroy((std.x*)r);
	}

	/// <summary>
	/// Placement new: the size is ignored and the given address is returned, so the object is built
	/// in memory the caller already owns.
	/// </summary>
	public unsafe static void* @new(uint __unnamed000, void* _Where)
	{
		return _Where;
	}

	/// <summary>
	/// The matching placement delete does nothing, so a failed in-place construction frees no
	/// memory.
	/// </summary>
	public unsafe static void delete(void* __unnamed000, void* __unnamed001)
	{
	}

	/// <summary>
	/// Caches eight controls of the template window, ids 524 to 531, in slots 448 to 476. Offset 72
	/// must already hold the template handle.
	/// </summary>
	public unsafe static void FileDialogsGetConnControls(FileDialogs* r)
	{
		*(int*)((long)r + 448L) = (int)GetDlgItem((HWND__*)(*(int*)((long)r + 72L)), 524);
		*(int*)((long)r + 452L) = (int)GetDlgItem((HWND__*)(*(int*)((long)r + 72L)), 531);
		*(int*)((long)r + 456L) = (int)GetDlgItem((HWND__*)(*(int*)((long)r + 72L)), 526);
		*(int*)((long)r + 460L) = (int)GetDlgItem((HWND__*)(*(int*)((long)r + 72L)), 525);
		*(int*)((long)r + 464L) = (int)GetDlgItem((HWND__*)(*(int*)((long)r + 72L)), 528);
		*(int*)((long)r + 468L) = (int)GetDlgItem((HWND__*)(*(int*)((long)r + 72L)), 527);
		*(int*)((long)r + 472L) = (int)GetDlgItem((HWND__*)(*(int*)((long)r + 72L)), 530);
		*(int*)((long)r + 476L) = (int)GetDlgItem((HWND__*)(*(int*)((long)r + 72L)), 529);
	}

	public unsafe static void FileDialogsClearConnControls(FileDialogs* r)
	{
		*(int*)((long)r + 448L) = 0;
		*(int*)((long)r + 452L) = 0;
		*(int*)((long)r + 456L) = 0;
		*(int*)((long)r + 460L) = 0;
		*(int*)((long)r + 464L) = 0;
		*(int*)((long)r + 468L) = 0;
		*(int*)((long)r + 472L) = 0;
		*(int*)((long)r + 476L) = 0;
	}

	/// <summary>
	/// Swaps between two control sets. A nonzero bShowConnCtrls shows and enables the connection
	/// controls and hides and disables the file-browsing controls; zero does the reverse. For
	/// example, with 1: connection controls get SW_SHOW (5) and enabled, file controls get SW_HIDE
	/// (0) and disabled.
	/// </summary>
	public unsafe static void FileDialogsShowConnControls(FileDialogs* r, byte bShowConnCtrls)
	{
		int fileShowState;
		// The file controls' show state is the inverse of the flag: hidden when connection
		// controls are wanted.
		if (bShowConnCtrls != 0)
		{
			fileShowState = 0;
		}
		else
		{
			fileShowState = 5;
		}
		int nCmdShow = fileShowState;
		int connShowState;
		if (bShowConnCtrls == 0)
		{
			connShowState = 0;
		}
		else
		{
			connShowState = 5;
		}
		int connCmdShow = connShowState;
		// The flag byte serves directly as the BOOL for EnableWindow, so any nonzero value enables
		// the connection controls.
		EnableWindow((HWND__*)(*(int*)((long)r + 448L)), (int)bShowConnCtrls);
		EnableWindow((HWND__*)(*(int*)((long)r + 460L)), (int)bShowConnCtrls);
		EnableWindow((HWND__*)(*(int*)((long)r + 456L)), (int)bShowConnCtrls);
		EnableWindow((HWND__*)(*(int*)((long)r + 464L)), (int)bShowConnCtrls);
		EnableWindow((HWND__*)(*(int*)((long)r + 468L)), (int)bShowConnCtrls);
		EnableWindow((HWND__*)(*(int*)((long)r + 452L)), (int)bShowConnCtrls);
		ShowWindow((HWND__*)(*(int*)((long)r + 448L)), connCmdShow);
		ShowWindow((HWND__*)(*(int*)((long)r + 460L)), connCmdShow);
		ShowWindow((HWND__*)(*(int*)((long)r + 456L)), connCmdShow);
		ShowWindow((HWND__*)(*(int*)((long)r + 468L)), connCmdShow);
		ShowWindow((HWND__*)(*(int*)((long)r + 464L)), connCmdShow);
		ShowWindow((HWND__*)(*(int*)((long)r + 452L)), connCmdShow);
		// Cached slots that were never filled pass a null handle here; the calls still run in the
		// listed order.
		ShowWindow((HWND__*)(*(int*)((long)r + 92L)), nCmdShow);
		ShowWindow((HWND__*)(*(int*)((long)r + 88L)), nCmdShow);
		ShowWindow((HWND__*)(*(int*)((long)r + 84L)), nCmdShow);
		ShowWindow((HWND__*)(*(int*)((long)r + 108L)), nCmdShow);
		ShowWindow((HWND__*)(*(int*)((long)r + 112L)), nCmdShow);
		ShowWindow((HWND__*)(*(int*)((long)r + 140L)), nCmdShow);
		ShowWindow((HWND__*)(*(int*)((long)r + 144L)), nCmdShow);
		ShowWindow((HWND__*)(*(int*)((long)r + 96L)), nCmdShow);
		ShowWindow((HWND__*)(*(int*)((long)r + 120L)), nCmdShow);
		int fileEnableState;
		// bVal is the file controls' enable state, the inverse of the flag.
		if (bShowConnCtrls == 0)
		{
			fileEnableState = 1;
		}
		else
		{
			fileEnableState = 0;
		}
		int bVal = fileEnableState;
		EnableWindow((HWND__*)(*(int*)((long)r + 92L)), bVal);
		EnableWindow((HWND__*)(*(int*)((long)r + 88L)), bVal);
		EnableWindow((HWND__*)(*(int*)((long)r + 84L)), bVal);
		EnableWindow((HWND__*)(*(int*)((long)r + 108L)), bVal);
		EnableWindow((HWND__*)(*(int*)((long)r + 112L)), bVal);
		EnableWindow((HWND__*)(*(int*)((long)r + 140L)), bVal);
		EnableWindow((HWND__*)(*(int*)((long)r + 144L)), bVal);
		EnableWindow((HWND__*)(*(int*)((long)r + 96L)), bVal);
		EnableWindow((HWND__*)(*(int*)((long)r + 120L)), bVal);
		// Picks the one navigation window to enable or disable: the places bar cached at 136, the
		// control cached at 116, or neither.
		uint placesBarHandle = (uint)(*(int*)((long)r + 136L));
		uint toggledHandle;
		if (placesBarHandle != 0U && *(int*)((long)r + 116L) != 0)
		{
			// 240 is BM_GETCHECK on button 522; a result of 1 (checked) selects the places bar,
			// and any other state selects the control at 116.
			if (SendMessageW((HWND__*)(*(int*)((long)r + 140L)), 240U, 0U, 0) == 1)
			{
				toggledHandle = (uint)(*(int*)((long)r + 136L));
			}
			else
			{
				toggledHandle = (uint)(*(int*)((long)r + 116L));
			}
		}
		else if (placesBarHandle != 0U)
		{
			// Only the places bar exists, so it is chosen without asking the button.
			toggledHandle = placesBarHandle;
		}
		else
		{
			// With no places bar the choice is slot 116, and when that is zero as well nothing is
			// toggled.
			toggledHandle = (uint)(*(int*)((long)r + 116L));
		}
		if (toggledHandle != 0U)
		{
			// Only when the chosen window is the places bar is gr called, given the bar object at
			// 32 and true when file controls are being shown.
			if (toggledHandle == (uint)(*(int*)((long)r + 136L)))
			{
				gr((PlacesBar*)(*(int*)((long)r + 32L)), bShowConnCtrls == 0);
			}
			EnableWindow((HWND__*)toggledHandle, bVal);
		}
	}

	/// <summary>
	/// Constructs only the first 28 bytes; the byte at offset 28 keeps whatever the memory already
	/// held.
	/// </summary>
	[SpecialName]
	public unsafe static OWNER_LIST_ITEM* OwnerItemInit(OWNER_LIST_ITEM* r)
	{
		WideStringConstruct((std.x*)r);
		return r;
	}

	/// <summary>
	/// A connection item is two 28-byte regions, at 0 and at 28, and each is assigned separately.
	/// </summary>
	public unsafe static CONN_LIST_ITEM* ConnItemAssign(CONN_LIST_ITEM* r, CONN_LIST_ITEM* _Right)
	{
		WideStringAssign((std.x*)r, (std.x*)_Right);
		WideStringAssign((std.x*)((long)r + 28L), (std.x*)((long)_Right + 28L));
		return r;
	}

	/// <summary>
	/// Assigns the 28-byte region, then copies the single byte at offset 28.
	/// </summary>
	public unsafe static OWNER_LIST_ITEM* OwnerItemAssign(OWNER_LIST_ITEM* r, OWNER_LIST_ITEM* _Right)
	{
		WideStringAssign((std.x*)r, (std.x*)_Right);
		*(byte*)((long)r + 28L) = *(byte*)((long)_Right + 28L);
		return r;
	}

	/// <summary>
	/// Calls the managed filterTableTypeProc if one is set; a missing callback object or delegate
	/// gives false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static bool FileDialogsFilterTableType(FileDialogs* r)
	{
		GCHandle gcHandle = default(GCHandle);
		IntPtr value = new IntPtr(*(int*)((long)r + 16L));
		gcHandle = (GCHandle)value;
		bool result;
		if (gcHandle.Target != null)
		{
			GCHandle gcHandle2 = default(GCHandle);
			IntPtr value2 = new IntPtr(*(int*)((long)r + 16L));
			gcHandle2 = (GCHandle)value2;
			if (((OpenFileCallbacks)gcHandle2.Target).filterTableTypeProc != null)
			{
				GCHandle gcHandle3 = default(GCHandle);
				IntPtr value3 = new IntPtr(*(int*)((long)r + 16L));
				gcHandle3 = (GCHandle)value3;
				result = ((OpenFileCallbacks)gcHandle3.Target).filterTableTypeProc();
			}
			else
			{
				result = false;
			}
		}
		else
		{
			result = false;
		}
		return result;
	}

	/// <summary>
	/// Calls the managed newConnectionProc; the answer is false when none is set.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static bool FileDialogsNewConnection(FileDialogs* r)
	{
		GCHandle gcHandle = default(GCHandle);
		IntPtr value = new IntPtr(*(int*)((long)r + 16L));
		gcHandle = (GCHandle)value;
		bool result;
		if (gcHandle.Target != null)
		{
			GCHandle gcHandle2 = default(GCHandle);
			IntPtr value2 = new IntPtr(*(int*)((long)r + 16L));
			gcHandle2 = (GCHandle)value2;
			if (((OpenFileCallbacks)gcHandle2.Target).newConnectionProc != null)
			{
				GCHandle gcHandle3 = default(GCHandle);
				IntPtr value3 = new IntPtr(*(int*)((long)r + 16L));
				gcHandle3 = (GCHandle)value3;
				result = ((OpenFileCallbacks)gcHandle3.Target).newConnectionProc();
			}
			else
			{
				result = false;
			}
		}
		else
		{
			result = false;
		}
		return result;
	}

	/// <summary>
	/// Follows the same ji-then-fileOkProc order as FileDialogsCanClose.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static bool FileDialogsCanAccept(FileDialogs* r)
	{
		bool result;
		if (!ji(r))
		{
			result = false;
		}
		else
		{
			result = FileDialogsFileOk(r);
		}
		return result;
	}

	/// <summary>
	/// Passes the caller's list address straight to the managed getConnectionsProc, which can fill
	/// it. Without a callback the result is false and the list is not touched.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static bool FileDialogsGetConnections(FileDialogs* r, std.bq* connectionList)
	{
		GCHandle gcHandle = default(GCHandle);
		IntPtr value = new IntPtr(*(int*)((long)r + 16L));
		gcHandle = (GCHandle)value;
		bool result;
		if (gcHandle.Target != null)
		{
			GCHandle gcHandle2 = default(GCHandle);
			IntPtr value2 = new IntPtr(*(int*)((long)r + 16L));
			gcHandle2 = (GCHandle)value2;
			if (((OpenFileCallbacks)gcHandle2.Target).getConnectionsProc != null)
			{
				GCHandle gcHandle3 = default(GCHandle);
				IntPtr value3 = new IntPtr(*(int*)((long)r + 16L));
				gcHandle3 = (GCHandle)value3;
				result = ((OpenFileCallbacks)gcHandle3.Target).getConnectionsProc(connectionList);
			}
			else
			{
				result = false;
			}
		}
		else
		{
			result = false;
		}
		return result;
	}

	/// <summary>
	/// Constructs the whole 28-byte item as one empty object.
	/// </summary>
	[SpecialName]
	public unsafe static TABLE_LIST_ITEM* TableItemInit(TABLE_LIST_ITEM* r)
	{
		WideStringConstruct((std.x*)r);
		return r;
	}

	/// <summary>
	/// Releases the four 28-byte objects at offsets 224, 280, 252 and 308, then empties the table
	/// list embedded at offset 196 with the same steps as TableListTidy.
	/// </summary>
	public unsafe static void FileDialogsTidy(FileDialogs* r)
	{
		WideStringRelease((std.x*)((long)r + 224L));
		WideStringRelease((std.x*)((long)r + 280L));
		WideStringRelease((std.x*)((long)r + 252L));
		WideStringRelease((std.x*)((long)r + 308L));
		// The cast only supplies a base address; offsets 4, 8 and 12 below are relative to offset
		// 196 of the block.
		FileDialogs* tableList = (FileDialogs*)((long)r + 196L);
		uint first = (uint)(*(int*)((long)tableList + 4L));
		if (first != 0U)
		{
			std._Nonscalar_ptr_iterator_tag _Al = default(std._Nonscalar_ptr_iterator_tag);
			DestroyRange((TABLE_LIST_ITEM*)first, (TABLE_LIST_ITEM*)(*(int*)((long)tableList + 8L)), (std.bx*)tableList, _Al);
			delete((void*)(*(int*)((long)tableList + 4L)));
		}
		*(int*)((long)tableList + 4L) = 0;
		*(int*)((long)tableList + 8L) = 0;
		*(int*)((long)tableList + 12L) = 0;
	}

	/// <summary>
	/// Copy-assigns one table list into another, reusing the destination's items and storage where
	/// it can. Self-assignment changes nothing, and an empty source frees the destination's storage
	/// entirely.
	/// </summary>
	public unsafe static std.y* TableListAssign(std.y* r, std.y* _Right)
	{
		if (r != _Right)
		{
			uint rightFirst = (uint)(*(int*)((long)_Right + 4L));
			int rightCount = 0;
			if (rightFirst != 0U)
			{
				rightCount = (*(int*)((long)_Right + 8L) - (int)rightFirst) / 28;
			}
			if (rightCount == 0)
			{
				TableListClear(r);
			}
			else
			{
				uint leftFirst = (uint)(*(int*)((long)r + 4L));
				int leftCount;
				if (leftFirst == 0U)
				{
					leftCount = 0;
				}
				else
				{
					leftCount = (*(int*)((long)r + 8L) - (int)leftFirst) / 28;
				}
				std._Nonscalar_ptr_iterator_tag _Al = default(std._Nonscalar_ptr_iterator_tag);
				// Case 1, the source fits in the live items. With 5 destination items and 3 source
				// items, 3 are assigned over, items 3 and 4 are destroyed, and last becomes first
				// + 84.
				if ((uint)rightCount <= (uint)leftCount)
				{
					TABLE_LIST_ITEM* first = CopyItems((TABLE_LIST_ITEM*)rightFirst, (TABLE_LIST_ITEM*)(*(int*)((long)_Right + 8L)), (TABLE_LIST_ITEM*)leftFirst, _Al);
					DestroyRange(first, (TABLE_LIST_ITEM*)(*(int*)((long)r + 8L)), (std.bx*)r, _Al);
					uint rightFirstNow = (uint)(*(int*)((long)_Right + 4L));
					int rightCountNow;
					if (rightFirstNow == 0U)
					{
						rightCountNow = 0;
					}
					else
					{
						rightCountNow = (*(int*)((long)_Right + 8L) - (int)rightFirstNow) / 28;
					}
					*(int*)((long)r + 8L) = rightCountNow * 28 + *(int*)((long)r + 4L);
				}
				else
				{
					int leftCapacity;
					if (leftFirst == 0U)
					{
						leftCapacity = 0;
					}
					else
					{
						leftCapacity = (*(int*)((long)r + 12L) - (int)leftFirst) / 28;
					}
					// Case 2, the source fits in capacity. With 2 live items, capacity 6 and 4
					// source items, mid is source first + 56: CopyItems assigns the first 2 over
					// live items, and oz receives the remaining 2 and the old last, its return
					// becoming the new last.
					if ((uint)rightCount <= (uint)leftCapacity)
					{
						TABLE_LIST_ITEM* mid = (TABLE_LIST_ITEM*)(TableListSize(r) * 28U + rightFirst);
						CopyItems((TABLE_LIST_ITEM*)rightFirst, mid, (TABLE_LIST_ITEM*)leftFirst, _Al);
						*(int*)((long)r + 8L) = (int)oz(mid, (TABLE_LIST_ITEM*)(*(int*)((long)_Right + 8L)), (TABLE_LIST_ITEM*)(*(int*)((long)r + 8L)), (std.bx*)r, _Al);
					}
					else
					{
						// Case 3, not enough capacity. All old items are destroyed and their
						// storage freed before TableListBuy allocates exactly the source size, and
						// oz copies every source item into the new block.
						if (leftFirst != 0U)
						{
							DestroyRange((TABLE_LIST_ITEM*)leftFirst, (TABLE_LIST_ITEM*)(*(int*)((long)r + 8L)), (std.bx*)r, _Al);
							delete((void*)(*(int*)((long)r + 4L)));
						}
						if (TableListBuy(r, TableListSize(_Right)))
						{
							*(int*)((long)r + 8L) = (int)oz((TABLE_LIST_ITEM*)(*(int*)((long)_Right + 4L)), (TABLE_LIST_ITEM*)(*(int*)((long)_Right + 8L)), (TABLE_LIST_ITEM*)(*(int*)((long)r + 4L)), (std.bx*)r, _Al);
						}
					}
				}
			}
		}
		return r;
	}

	/// <summary>
	/// Writes last, one past the final item, into the caller's iterator and returns that iterator.
	/// </summary>
	public unsafe static std.y.iterator* TableListEnd(std.y* r, std.y.iterator* _D)
	{
		*(int*)_D = *(int*)((long)r + 8L);
		return _D;
	}

	/// <summary>
	/// With a 56-byte stride, a 112-byte span gives 2 items.
	/// </summary>
	public unsafe static uint ConnListSize(std.bq* r)
	{
		uint first = (uint)(*(int*)((long)r + 4L));
		int count;
		if (first == 0U)
		{
			count = 0;
		}
		else
		{
			count = (*(int*)((long)r + 8L) - (int)first) / 56;
		}
		return (uint)count;
	}

	/// <summary>
	/// The signed shift right by 5 equals division by 32 for the non-negative span a valid list
	/// has: a 96-byte span gives 3.
	/// </summary>
	public unsafe static uint OwnerListSize(std.br* r)
	{
		uint first = (uint)(*(int*)((long)r + 4L));
		int count;
		if (first == 0U)
		{
			count = 0;
		}
		else
		{
			count = *(int*)((long)r + 8L) - (int)first >> 5;
		}
		return (uint)count;
	}

	/// <summary>
	/// Capacity counts whole items up to end of storage, so a list that TableListBuy created for 4
	/// reports 4 even while it is empty.
	/// </summary>
	public unsafe static uint TableListCapacity(std.y* r)
	{
		uint first = (uint)(*(int*)((long)r + 4L));
		int capacity;
		if (first == 0U)
		{
			capacity = 0;
		}
		else
		{
			capacity = (*(int*)((long)r + 12L) - (int)first) / 28;
		}
		return (uint)capacity;
	}

	public unsafe static std.y.iterator* TableListBegin(std.y* r, std.y.iterator* _D)
	{
		*(int*)_D = *(int*)((long)r + 4L);
		return _D;
	}

	public unsafe static std.bq.iterator* ConnListBegin(std.bq* r, std.bq.iterator* _D)
	{
		*(int*)_D = *(int*)((long)r + 4L);
		return _D;
	}

	public unsafe static std.br.iterator* OwnerListBegin(std.br* r, std.br.iterator* _D)
	{
		*(int*)_D = *(int*)((long)r + 4L);
		return _D;
	}

	/// <summary>
	/// An iterator here is a single address stored in its first four bytes.
	/// </summary>
	[SpecialName]
	public unsafe static std.y.iterator* TableIterInit(std.y.iterator* r, TABLE_LIST_ITEM* _Ptr)
	{
		*(int*)r = (int)_Ptr;
		return r;
	}

	public unsafe static TABLE_LIST_ITEM* TableIterGet(std.y.iterator* r)
	{
		return (TABLE_LIST_ITEM*)(*(int*)r);
	}

	public unsafe static CONN_LIST_ITEM* ConnIterGet(std.bq.iterator* r)
	{
		return (CONN_LIST_ITEM*)(*(int*)r);
	}

	public unsafe static OWNER_LIST_ITEM* OwnerIterGet(std.br.iterator* r)
	{
		return (OWNER_LIST_ITEM*)(*(int*)r);
	}

	/// <summary>
	/// Copy-constructs into raw memory, unlike TableItemAssign, which needs r to hold a live object
	/// already.
	/// </summary>
	[SpecialName]
	public unsafe static TABLE_LIST_ITEM* TableItemCopy(TABLE_LIST_ITEM* r, TABLE_LIST_ITEM* _Right)
	{
		WideStringConstruct((std.x*)r, (std.x*)_Right);
		return r;
	}

	/// <summary>
	/// The returned end is computed from _Count rather than taken from ox: filling 3 items from
	/// address 1000 returns 1084.
	/// </summary>
	public unsafe static TABLE_LIST_ITEM* TableListUninitFill(std.y* r, TABLE_LIST_ITEM* _Ptr, uint _Count, TABLE_LIST_ITEM* _Val)
	{
		std._Nonscalar_ptr_iterator_tag _Ptr_iterator_tag = default(std._Nonscalar_ptr_iterator_tag);
		ox(_Ptr, _Count, _Val, (std.bx*)r, _Ptr_iterator_tag);
		return (TABLE_LIST_ITEM*)((long)(_Count * 28U) + (long)_Ptr);
	}

	/// <summary>
	/// Moves by whole items; a negative _Off moves back, so -2 subtracts 56 bytes.
	/// </summary>
	public unsafe static std.y.iterator* TableIterAdvance(std.y.iterator* r, int _Off)
	{
		*(int*)r = *(int*)r + _Off * 28;
		return r;
	}

	[SpecialName]
	public unsafe static std.y.const_iterator* TableConstIterInit(std.y.const_iterator* r, TABLE_LIST_ITEM* _Ptr)
	{
		*(int*)r = (int)_Ptr;
		return r;
	}

	public unsafe static TABLE_LIST_ITEM* TableConstIterGet(std.y.const_iterator* r)
	{
		return (TABLE_LIST_ITEM*)(*(int*)r);
	}

	/// <summary>
	/// Subtracting addresses and dividing by 28 gives an item distance: 1084 minus 1000 gives 3.
	/// </summary>
	public unsafe static int TableConstIterDiff(std.y.const_iterator* r, std.y.const_iterator* _Right)
	{
		return (*(int*)r - *(int*)_Right) / 28;
	}

	[SpecialName]
	public unsafe static std.bq.iterator* ConnIterInit(std.bq.iterator* r, CONN_LIST_ITEM* _Ptr)
	{
		*(int*)r = (int)_Ptr;
		return r;
	}

	public unsafe static std.bq.iterator* ConnIterAdvance(std.bq.iterator* r, int _Off)
	{
		*(int*)r = *(int*)r + _Off * 56;
		return r;
	}

	public unsafe static CONN_LIST_ITEM* ConnConstIterGet(std.bq.const_iterator* r)
	{
		return (CONN_LIST_ITEM*)(*(int*)r);
	}

	[SpecialName]
	public unsafe static std.br.iterator* OwnerIterInit(std.br.iterator* r, OWNER_LIST_ITEM* _Ptr)
	{
		*(int*)r = (int)_Ptr;
		return r;
	}

	public unsafe static std.br.iterator* OwnerIterAdvance(std.br.iterator* r, int _Off)
	{
		*(int*)r = *(int*)r + _Off * 32;
		return r;
	}

	public unsafe static OWNER_LIST_ITEM* OwnerConstIterGet(std.br.const_iterator* r)
	{
		return (OWNER_LIST_ITEM*)(*(int*)r);
	}

	[SpecialName]
	public unsafe static std.bq.const_iterator* ConnConstIterInit(std.bq.const_iterator* r, CONN_LIST_ITEM* _Ptr)
	{
		*(int*)r = (int)_Ptr;
		return r;
	}

	[SpecialName]
	public unsafe static std.br.const_iterator* OwnerConstIterInit(std.br.const_iterator* r, OWNER_LIST_ITEM* _Ptr)
	{
		*(int*)r = (int)_Ptr;
		return r;
	}

	/// <summary>
	/// Forwards to the tag overload, which assigns rather than constructs.
	/// </summary>
	public unsafe static TABLE_LIST_ITEM* CopyItems(TABLE_LIST_ITEM* _First, TABLE_LIST_ITEM* _Last, TABLE_LIST_ITEM* _Dest)
	{
		std._Nonscalar_ptr_iterator_tag _Ptr_iterator_tag = default(std._Nonscalar_ptr_iterator_tag);
		std._Nonscalar_ptr_iterator_tag _Al = _Ptr_iterator_tag;
		return CopyItems(_First, _Last, _Dest, _Al);
	}

	/// <summary>
	/// Hands the range to oz together with the list as allocator.
	/// </summary>
	public unsafe static TABLE_LIST_ITEM* TableListUninitCopy(std.y* r, TABLE_LIST_ITEM* _First, TABLE_LIST_ITEM* _Last, TABLE_LIST_ITEM* _Ptr)
	{
		std._Nonscalar_ptr_iterator_tag _Ptr_iterator_tag = default(std._Nonscalar_ptr_iterator_tag);
		return oz(_First, _Last, _Ptr, (std.bx*)r, _Ptr_iterator_tag);
	}

	/// <summary>
	/// Each destination must already hold a live item, since it is overwritten by assignment.
	/// </summary>
	public unsafe static void FillItems(TABLE_LIST_ITEM* _First, TABLE_LIST_ITEM* _Last, TABLE_LIST_ITEM* _Val)
	{
		if (_First != _Last)
		{
			do
			{
				WideStringAssign((std.x*)_First, (std.x*)_Val);
				_First = (TABLE_LIST_ITEM*)((long)_First + 28L);
			}
			while (_First != _Last);
		}
	}

	/// <summary>
	/// Forwards to the backward tag overload.
	/// </summary>
	public unsafe static TABLE_LIST_ITEM* CopyItemsBackward(TABLE_LIST_ITEM* _First, TABLE_LIST_ITEM* _Last, TABLE_LIST_ITEM* _Dest)
	{
		std._Nonscalar_ptr_iterator_tag _Ptr_iterator_tag = default(std._Nonscalar_ptr_iterator_tag);
		std._Nonscalar_ptr_iterator_tag _Al = _Ptr_iterator_tag;
		return CopyItemsBackward(_First, _Last, _Dest, _Al);
	}

	public unsafe static void UninitFill(TABLE_LIST_ITEM* _First, uint _Count, TABLE_LIST_ITEM* _Val, std.bx* _Al)
	{
		std._Nonscalar_ptr_iterator_tag _Ptr_iterator_tag = default(std._Nonscalar_ptr_iterator_tag);
		std._Nonscalar_ptr_iterator_tag _Al2 = _Ptr_iterator_tag;
		ox(_First, _Count, _Val, _Al, _Al2);
	}

	public unsafe static TABLE_LIST_ITEM* TableItemAssign(TABLE_LIST_ITEM* r, TABLE_LIST_ITEM* _Right)
	{
		WideStringAssign((std.x*)r, (std.x*)_Right);
		return r;
	}

	/// <summary>
	/// Assigns item by item going forward, so every destination slot must already be constructed.
	/// It returns one past the last item written, which TableListAssign uses as the start of the
	/// surplus to destroy.
	/// </summary>
	public unsafe static TABLE_LIST_ITEM* CopyItems(TABLE_LIST_ITEM* _First, TABLE_LIST_ITEM* _Last, TABLE_LIST_ITEM* _Dest, std._Nonscalar_ptr_iterator_tag __unnamed003)
	{
		if (_First != _Last)
		{
			do
			{
				WideStringAssign((std.x*)_Dest, (std.x*)_First);
				_Dest = (TABLE_LIST_ITEM*)((long)_Dest + 28L);
				_First = (TABLE_LIST_ITEM*)((long)_First + 28L);
			}
			while (_First != _Last);
		}
		return _Dest;
	}

	public unsafe static TABLE_LIST_ITEM* UninitCopy(TABLE_LIST_ITEM* _First, TABLE_LIST_ITEM* _Last, TABLE_LIST_ITEM* _Dest, std.bx* _Al)
	{
		std._Nonscalar_ptr_iterator_tag _Ptr_iterator_tag = default(std._Nonscalar_ptr_iterator_tag);
		std._Nonscalar_ptr_iterator_tag _Al2 = _Ptr_iterator_tag;
		return oz(_First, _Last, _Dest, _Al, _Al2);
	}

	/// <summary>
	/// Walks both ranges from the back. This keeps the copy correct when the destination overlaps
	/// the source's tail, as happens when items shift toward higher addresses; it returns the first
	/// destination written.
	/// </summary>
	public unsafe static TABLE_LIST_ITEM* CopyItemsBackward(TABLE_LIST_ITEM* _First, TABLE_LIST_ITEM* _Last, TABLE_LIST_ITEM* _Dest, std._Nonscalar_ptr_iterator_tag __unnamed003)
	{
		if (_First != _Last)
		{
			do
			{
				_Last = (TABLE_LIST_ITEM*)((long)_Last - 28L);
				_Dest = (TABLE_LIST_ITEM*)((long)_Dest - 28L);
				WideStringAssign((std.x*)_Dest, (std.x*)_Last);
			}
			while (_Last != _First);
		}
		return _Dest;
	}

	public unsafe static void AllocatorConstruct(std.bx* r, TABLE_LIST_ITEM* _Ptr, TABLE_LIST_ITEM* _Val)
	{
		ConstructItem(_Ptr, _Val);
	}

	/// <summary>
	/// Copy-constructs one table item in place. A null _Ptr makes no object and counts as success.
	/// </summary>
	public unsafe static void ConstructItem(TABLE_LIST_ITEM* _Ptr, TABLE_LIST_ITEM* _Val)
	{
		TABLE_LIST_ITEM* place = _Ptr;
		bool constructed = false;
		try
		{
			if (_Ptr == null)
			{
				constructed = true;
			}
			else
			{
				WideStringConstruct((std.x*)_Ptr, (std.x*)_Val);
				constructed = true;
			}
		}
		finally
		{
			// When construction throws, the empty two-argument placement delete runs, so nothing
			// is freed and the exception continues upward.
			if (!constructed)
			{
				delete((void*)place, (void*)_Ptr);
			}
		}
	}

	public unsafe static HWND__* FileDialogsGetHwnd(FileDialogs* r)
	{
		return (HWND__*)(*(int*)((long)r + 68L));
	}

	/// <summary>
	/// These accessors return the raw pointer or integer slots that FileDialogsInit zeroes and
	/// FileDialogsOnInitDialog reads, without copying anything.
	/// </summary>
	public unsafe static char* FileDialogsGetPathText(FileDialogs* r)
	{
		return (char*)(*(int*)((long)r + 48L));
	}

	public unsafe static char* FileDialogsGetTemplateText(FileDialogs* r)
	{
		return (char*)(*(int*)((long)r + 52L));
	}

	public unsafe static int FileDialogsGetFilterIndex(FileDialogs* r)
	{
		return *(int*)((long)r + 56L);
	}

	/// <summary>
	/// The value is later sent as the combo selection index by FileDialogsOnInitDialog, so it is
	/// zero-based.
	/// </summary>
	public unsafe static void FileDialogsSetFilterIndex(FileDialogs* r, int val)
	{
		*(int*)((long)r + 56L) = val;
	}

	/// <summary>
	/// Same deleting-destructor pattern: pj always runs, and the block is freed only when bit 0 of
	/// flags is set.
	/// </summary>
	public unsafe static void* FileDialogsDelete(FileDialogs* r, uint flags)
	{
		pj(r);
		if ((flags & 1U) != 0U)
		{
			delete((void*)r);
		}
		return (void*)r;
	}

	/// <summary>
	/// Allocates a Normal GCHandle that keeps t alive until GcRootDestroy frees it.
	/// </summary>
	[SpecialName]
	public unsafe static bw* GcRootConstruct(bw* r, OpenFileCallbacks t)
	{
		GCHandle gcHandle = GCHandle.Alloc(t);
		IntPtr intPtr = (IntPtr)gcHandle;
		*(int*)r = intPtr.ToInt32();
		return r;
	}

	/// <summary>
	/// Makes a second, independent handle to t's current target, so both r and t need their own
	/// GcRootDestroy.
	/// </summary>
	[SpecialName]
	public unsafe static bw* GcRootConstruct(bw* r, bw* t)
	{
		GCHandle gcHandle = default(GCHandle);
		IntPtr value = new IntPtr(*(int*)t);
		gcHandle = (GCHandle)value;
		GCHandle copyHandle = GCHandle.Alloc(gcHandle.Target);
		IntPtr intPtr = (IntPtr)copyHandle;
		*(int*)r = intPtr.ToInt32();
		return r;
	}

	public unsafe static std.bq.iterator* ConnListEnd(std.bq* r, std.bq.iterator* _D)
	{
		*(int*)_D = *(int*)((long)r + 8L);
		return _D;
	}

	/// <summary>
	/// Destroys each item with mb, frees the storage and zeroes all three slots, just as
	/// ConnListTidy does.
	/// </summary>
	public unsafe static void ConnListClear(std.bq* r)
	{
		uint first = (uint)(*(int*)((long)r + 4L));
		if (first != 0U)
		{
			std._Nonscalar_ptr_iterator_tag _Al = default(std._Nonscalar_ptr_iterator_tag);
			DestroyRange((CONN_LIST_ITEM*)first, (CONN_LIST_ITEM*)(*(int*)((long)r + 8L)), (std.bz*)r, _Al);
			delete((void*)(*(int*)((long)r + 4L)));
		}
		*(int*)((long)r + 4L) = 0;
		*(int*)((long)r + 8L) = 0;
		*(int*)((long)r + 12L) = 0;
	}

	public unsafe static std.br.iterator* OwnerListEnd(std.br* r, std.br.iterator* _D)
	{
		*(int*)_D = *(int*)((long)r + 8L);
		return _D;
	}

	/// <summary>
	/// Destroys each owner item, frees the storage and empties the slots.
	/// </summary>
	public unsafe static void OwnerListClear(std.br* r)
	{
		uint first = (uint)(*(int*)((long)r + 4L));
		if (first != 0U)
		{
			std._Nonscalar_ptr_iterator_tag _Al = default(std._Nonscalar_ptr_iterator_tag);
			DestroyRange((OWNER_LIST_ITEM*)first, (OWNER_LIST_ITEM*)(*(int*)((long)r + 8L)), (std.ca*)r, _Al);
			delete((void*)(*(int*)((long)r + 4L)));
		}
		*(int*)((long)r + 4L) = 0;
		*(int*)((long)r + 8L) = 0;
		*(int*)((long)r + 12L) = 0;
	}

	/// <summary>
	/// Counts whole 56-byte items up to end of storage.
	/// </summary>
	public unsafe static uint ConnListCapacity(std.bq* r)
	{
		uint first = (uint)(*(int*)((long)r + 4L));
		int capacity;
		if (first == 0U)
		{
			capacity = 0;
		}
		else
		{
			capacity = (*(int*)((long)r + 12L) - (int)first) / 56;
		}
		return (uint)capacity;
	}

	/// <summary>
	/// As with the table list, the returned end is computed from _Count: filling 2 items from
	/// address 1000 returns 1112.
	/// </summary>
	public unsafe static CONN_LIST_ITEM* ConnListUninitFill(std.bq* r, CONN_LIST_ITEM* _Ptr, uint _Count, CONN_LIST_ITEM* _Val)
	{
		std._Nonscalar_ptr_iterator_tag _Ptr_iterator_tag = default(std._Nonscalar_ptr_iterator_tag);
		qm(_Ptr, _Count, _Val, (std.bz*)r, _Ptr_iterator_tag);
		return (CONN_LIST_ITEM*)((long)(_Count * 56U) + (long)_Ptr);
	}

	/// <summary>
	/// Shifting right by 5 gives whole 32-byte items.
	/// </summary>
	public unsafe static uint OwnerListCapacity(std.br* r)
	{
		uint first = (uint)(*(int*)((long)r + 4L));
		int capacity;
		if (first == 0U)
		{
			capacity = 0;
		}
		else
		{
			capacity = *(int*)((long)r + 12L) - (int)first >> 5;
		}
		return (uint)capacity;
	}

	/// <summary>
	/// Returns _Ptr plus _Count × 32 bytes, independent of what qn does.
	/// </summary>
	public unsafe static OWNER_LIST_ITEM* OwnerListUninitFill(std.br* r, OWNER_LIST_ITEM* _Ptr, uint _Count, OWNER_LIST_ITEM* _Val)
	{
		std._Nonscalar_ptr_iterator_tag _Ptr_iterator_tag = default(std._Nonscalar_ptr_iterator_tag);
		qn(_Ptr, _Count, _Val, (std.ca*)r, _Ptr_iterator_tag);
		return (OWNER_LIST_ITEM*)((long)(_Count << 5) + (long)_Ptr);
	}

	/// <summary>
	/// Item distance with a 56-byte stride: addresses 1112 and 1000 are 2 items apart.
	/// </summary>
	public unsafe static int ConnConstIterDiff(std.bq.const_iterator* r, std.bq.const_iterator* _Right)
	{
		return (*(int*)r - *(int*)_Right) / 56;
	}

	public unsafe static int OwnerConstIterDiff(std.br.const_iterator* r, std.br.const_iterator* _Right)
	{
		return *(int*)r - *(int*)_Right >> 5;
	}

	/// <summary>
	/// Hands the copy to qq with the list as allocator.
	/// </summary>
	public unsafe static CONN_LIST_ITEM* ConnListUninitCopy(std.bq* r, CONN_LIST_ITEM* _First, CONN_LIST_ITEM* _Last, CONN_LIST_ITEM* _Ptr)
	{
		std._Nonscalar_ptr_iterator_tag _Ptr_iterator_tag = default(std._Nonscalar_ptr_iterator_tag);
		return qq(_First, _Last, _Ptr, (std.bz*)r, _Ptr_iterator_tag);
	}

	/// <summary>
	/// Assigns both 28-byte regions of _Val to each destination item; the address of the second
	/// source region is computed once, before the loop.
	/// </summary>
	public unsafe static void FillItems(CONN_LIST_ITEM* _First, CONN_LIST_ITEM* _Last, CONN_LIST_ITEM* _Val)
	{
		if (_First != _Last)
		{
			CONN_LIST_ITEM* secondString = (CONN_LIST_ITEM*)((long)_Val + 28L);
			do
			{
				WideStringAssign((std.x*)_First, (std.x*)_Val);
				WideStringAssign((std.x*)((long)_First + 28L), (std.x*)secondString);
				_First = (CONN_LIST_ITEM*)((long)_First + 56L);
			}
			while (_First != _Last);
		}
	}

	public unsafe static CONN_LIST_ITEM* CopyItemsBackward(CONN_LIST_ITEM* _First, CONN_LIST_ITEM* _Last, CONN_LIST_ITEM* _Dest)
	{
		std._Nonscalar_ptr_iterator_tag _Ptr_iterator_tag = default(std._Nonscalar_ptr_iterator_tag);
		std._Nonscalar_ptr_iterator_tag _Al = _Ptr_iterator_tag;
		return CopyItemsBackward(_First, _Last, _Dest, _Al);
	}

	public unsafe static OWNER_LIST_ITEM* OwnerListUninitCopy(std.br* r, OWNER_LIST_ITEM* _First, OWNER_LIST_ITEM* _Last, OWNER_LIST_ITEM* _Ptr)
	{
		std._Nonscalar_ptr_iterator_tag _Ptr_iterator_tag = default(std._Nonscalar_ptr_iterator_tag);
		return qr(_First, _Last, _Ptr, (std.ca*)r, _Ptr_iterator_tag);
	}

	/// <summary>
	/// Assigns the 28-byte region and copies the plain byte at offset 28 into each 32-byte item.
	/// </summary>
	public unsafe static void FillItems(OWNER_LIST_ITEM* _First, OWNER_LIST_ITEM* _Last, OWNER_LIST_ITEM* _Val)
	{
		if (_First != _Last)
		{
			OWNER_LIST_ITEM* ptr = (OWNER_LIST_ITEM*)((long)_Val + 28L);
			do
			{
				WideStringAssign((std.x*)_First, (std.x*)_Val);
				*(byte*)((long)_First + 28L) = *(byte*)ptr;
				_First = (OWNER_LIST_ITEM*)((long)_First + 32L);
			}
			while (_First != _Last);
		}
	}

	public unsafe static OWNER_LIST_ITEM* CopyItemsBackward(OWNER_LIST_ITEM* _First, OWNER_LIST_ITEM* _Last, OWNER_LIST_ITEM* _Dest)
	{
		std._Nonscalar_ptr_iterator_tag _Ptr_iterator_tag = default(std._Nonscalar_ptr_iterator_tag);
		std._Nonscalar_ptr_iterator_tag _Al = _Ptr_iterator_tag;
		return CopyItemsBackward(_First, _Last, _Dest, _Al);
	}

	public unsafe static void UninitFill(CONN_LIST_ITEM* _First, uint _Count, CONN_LIST_ITEM* _Val, std.bz* _Al)
	{
		std._Nonscalar_ptr_iterator_tag _Ptr_iterator_tag = default(std._Nonscalar_ptr_iterator_tag);
		std._Nonscalar_ptr_iterator_tag _Al2 = _Ptr_iterator_tag;
		qm(_First, _Count, _Val, _Al, _Al2);
	}

	public unsafe static void UninitFill(OWNER_LIST_ITEM* _First, uint _Count, OWNER_LIST_ITEM* _Val, std.ca* _Al)
	{
		std._Nonscalar_ptr_iterator_tag _Ptr_iterator_tag = default(std._Nonscalar_ptr_iterator_tag);
		std._Nonscalar_ptr_iterator_tag _Al2 = _Ptr_iterator_tag;
		qn(_First, _Count, _Val, _Al, _Al2);
	}

	public unsafe static CONN_LIST_ITEM* UninitCopy(CONN_LIST_ITEM* _First, CONN_LIST_ITEM* _Last, CONN_LIST_ITEM* _Dest, std.bz* _Al)
	{
		std._Nonscalar_ptr_iterator_tag _Ptr_iterator_tag = default(std._Nonscalar_ptr_iterator_tag);
		std._Nonscalar_ptr_iterator_tag _Al2 = _Ptr_iterator_tag;
		return qq(_First, _Last, _Dest, _Al, _Al2);
	}

	/// <summary>
	/// Backward copy over 56-byte items, assigning both regions of each one.
	/// </summary>
	public unsafe static CONN_LIST_ITEM* CopyItemsBackward(CONN_LIST_ITEM* _First, CONN_LIST_ITEM* _Last, CONN_LIST_ITEM* _Dest, std._Nonscalar_ptr_iterator_tag __unnamed003)
	{
		if (_First != _Last)
		{
			do
			{
				_Last = (CONN_LIST_ITEM*)((long)_Last - 56L);
				_Dest = (CONN_LIST_ITEM*)((long)_Dest - 56L);
				WideStringAssign((std.x*)_Dest, (std.x*)_Last);
				WideStringAssign((std.x*)((long)_Dest + 28L), (std.x*)((long)_Last + 28L));
			}
			while (_Last != _First);
		}
		return _Dest;
	}

	public unsafe static OWNER_LIST_ITEM* UninitCopy(OWNER_LIST_ITEM* _First, OWNER_LIST_ITEM* _Last, OWNER_LIST_ITEM* _Dest, std.ca* _Al)
	{
		std._Nonscalar_ptr_iterator_tag _Ptr_iterator_tag = default(std._Nonscalar_ptr_iterator_tag);
		std._Nonscalar_ptr_iterator_tag _Al2 = _Ptr_iterator_tag;
		return qr(_First, _Last, _Dest, _Al, _Al2);
	}

	/// <summary>
	/// Backward copy over 32-byte items, copying the 28-byte region and then the byte at 28.
	/// </summary>
	public unsafe static OWNER_LIST_ITEM* CopyItemsBackward(OWNER_LIST_ITEM* _First, OWNER_LIST_ITEM* _Last, OWNER_LIST_ITEM* _Dest, std._Nonscalar_ptr_iterator_tag __unnamed003)
	{
		if (_First != _Last)
		{
			do
			{
				_Last = (OWNER_LIST_ITEM*)((long)_Last - 32L);
				_Dest = (OWNER_LIST_ITEM*)((long)_Dest - 32L);
				WideStringAssign((std.x*)_Dest, (std.x*)_Last);
				*(byte*)((long)_Dest + 28L) = *(byte*)((long)_Last + 28L);
			}
			while (_Last != _First);
		}
		return _Dest;
	}

	/// <summary>
	/// Construction of connection and owner items is delegated to qs and qt.
	/// </summary>
	public unsafe static void AllocatorConstruct(std.bz* r, CONN_LIST_ITEM* _Ptr, CONN_LIST_ITEM* _Val)
	{
		qs(_Ptr, _Val);
	}

	public unsafe static void AllocatorConstruct(std.ca* r, OWNER_LIST_ITEM* _Ptr, OWNER_LIST_ITEM* _Val)
	{
		qt(_Ptr, _Val);
	}

	/// <summary>
	/// The three OS queries share one guard: while fg is false each calls qu, then returns its own
	/// static field.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public static bool OsIsNT()
	{
		if (!fg)
		{
			qu();
		}
		return ff;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool OsIs2K()
	{
		if (!fg)
		{
			qu();
		}
		return fi;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool IsWinUI2000()
	{
		if (!fg)
		{
			qu();
		}
		return fh;
	}

	/// <summary>
	/// Converts an item ID list to a file-system path. A buffer length under 260, the MAX_PATH that
	/// SHGetPathFromIDListW writes up to, returns false without calling it. pPidl is dereferenced
	/// and must not be null.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static bool pidl2path(_ITEMIDLIST** pPidl, char* pPath, int cbPath)
	{
		bool result;
		if (cbPath < 260)
		{
			result = false;
		}
		else
		{
			// Succeeds only when the call returns exactly 1; any other return, including failure
			// for a non-file-system item, gives false.
			result = (SHGetPathFromIDListW(*pPidl, pPath) == 1);
		}
		return result;
	}

	/// <summary>
	/// The five policy queries share the fs guard: while it is false each calls EvalGroupPolicies,
	/// then returns its own static field.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public static bool NoRecentDocsHistory()
	{
		if (!fs)
		{
			EvalGroupPolicies();
		}
		return fu;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool RestrictRun()
	{
		if (!fs)
		{
			EvalGroupPolicies();
		}
		return fv;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool NoNetConnectDisconnect()
	{
		if (!fs)
		{
			EvalGroupPolicies();
		}
		return fq;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool NoPlacesBar()
	{
		if (!fs)
		{
			EvalGroupPolicies();
		}
		return ft;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool NoFileMRU()
	{
		if (!fs)
		{
			EvalGroupPolicies();
		}
		return fr;
	}

	/// <summary>
	/// Converts a window's screen rectangle into coordinates relative to hParent, with the top-left
	/// and bottom-right points at offsets 0 and 8. All three calls always run, and the bitwise AND
	/// returns 1 only when each returns 1; any failure gives 0.
	/// </summary>
	public unsafe static int GetWindowRectAsClient(HWND__* hWnd, HWND__* hParent, tagRECT* pRct)
	{
		int succeeded = GetWindowRect(hWnd, pRct) & 1;
		succeeded &= ScreenToClient(hParent, (tagPOINT*)pRct);
		return ScreenToClient(hParent, (tagPOINT*)((long)pRct + 8L)) & succeeded;
	}

	/// <summary>
	/// Under the Windows 2000 style dialog with the file MRU allowed, the file name lives in
	/// control 1148, and 1031 (CBEM_GETEDITCONTROL) asks it for its inner edit window. Otherwise
	/// control 1152 is returned directly.
	/// </summary>
	public unsafe static HWND__* GetFileNameEditHWND(HWND__* hDlg)
	{
		HWND__* result;
		if (IsWinUI2000() && !NoFileMRU())
		{
			result = (HWND__*)SendMessageW(GetDlgItem(hDlg, 1148), 1031U, 0U, 0);
		}
		else
		{
			result = GetDlgItem(hDlg, 1152);
		}
		return result;
	}

	/// <summary>
	/// Uses the same condition as GetFileNameEditHWND but returns control 1148 itself, not its edit
	/// child.
	/// </summary>
	public unsafe static HWND__* GetFileNameCtrlHWND(HWND__* hDlg)
	{
		HWND__* result;
		if (IsWinUI2000() && !NoFileMRU())
		{
			result = GetDlgItem(hDlg, 1148);
		}
		else
		{
			result = GetDlgItem(hDlg, 1152);
		}
		return result;
	}
}
