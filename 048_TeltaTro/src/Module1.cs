/*
 * Declares the native entry points that the managed code in Module1 calls. They cover Win32 and C
 * runtime routines, C++ runtime exception and memory helpers, and a large set of style,
 * coordinate-system, geometry, theme, layer, tool, logging and table-metadata functions, all as
 * static extern methods with no managed body. Argument layout is fixed by each signature: char*
 * parameters carry UTF-16 code units, sbyte* parameters carry 8-bit characters, bools marked U1
 * cross as one byte, and ThisCall methods take their instance pointer as p0. The only shared
 * managed state is three fixed-address static fields that describe a run of parameterless function
 * pointers. Call order follows the pointer types: jwj needs an MIChangeManager* such as jwe
 * returns and an MIAppSelection* from jwd, and jwd in turn needs an MISelectionEventSink* such as
 * jxi builds from a change manager.
 */
using Ixbemex;
using JpegEncoder;
using TeltaTroED;
using TeltaTroException;
using TeltaTroException.Properties;
using TeltaTroMapping;
using TeltaTroMapping.Properties;
using TeltaTroMapping2;
using TeltaTroMapping2.Properties;
using SMILib;
using std;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;

internal partial class Module1
{
    /// <summary>
    /// FixedAddressValueType keeps this static at one address for the field's whole lifetime, so
    /// native code that holds the field's address keeps reading the live value. The type is a
    /// pointer into a sequence of delegate*&lt;void&gt; entries, each a function that takes no
    /// arguments and returns nothing.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// Unsigned 32-bit count kept next to the two function-pointer fields, pinned at a fixed
    /// address for the same reason; being a uint it cannot go below zero, and 0 is its lowest
    /// value.
    /// </summary>
    [FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;

    /// <summary>
    /// Pointer arithmetic on a delegate*&lt;void&gt;* steps by the size of one function pointer, so
    /// adding 1 moves 4 bytes in a 32-bit process and 8 bytes in a 64-bit process; distances
    /// between this field and __onexitend_app_domain are counted in entries, not bytes.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;

    /// <summary>
    /// Reverses EncodePointer for the same process, so DecodePointer(EncodePointer(p)) gives back
    /// p; a value encoded in another process does not decode to the original. The
    /// ReliabilityContract states the call succeeds and corrupts no state, which allows it inside
    /// constrained execution regions.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
    [SecurityCritical]
    [SuppressUnmanagedCodeSecurity]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    public static extern unsafe void* DecodePointer(void* _Ptr);

    /// <summary>
    /// Scrambles a pointer with a per-process secret so that a stored value cannot be called as it
    /// is; every encoded value has to go through DecodePointer before it is dereferenced or
    /// invoked. It carries the same reliability guarantee as DecodePointer.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
    [SuppressUnmanagedCodeSecurity]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    public static extern unsafe void* EncodePointer(void* _Ptr);

    /// <summary>
    /// ThisCall passes p0 as the instance pointer, so p0 must address existing cColor storage. Of
    /// the two-argument jpe overloads, a literal 0 as the second argument binds here, because 0
    /// converts implicitly to any enum but not to a cColor* pointer.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe cColor* jpe(cColor* p0, cColor.clrEnum p1);

    /// <summary>
    /// ThisCall with only the instance pointer and no result, taking the same cColor* instance that
    /// every jpe overload receives as p0; any effect is on the native object or other native state.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void jpf(cColor* p0);

    /// <summary>
    /// C runtime routine that reports an invalid argument through the current invalid-parameter
    /// handler and does not return to its caller, so statements placed after a call to it are not
    /// reached.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _invalid_parameter_noinfo_noreturn();

    /// <summary>
    /// Ends the use of a critical section set up by InitializeCriticalSection. It must not be
    /// called while any thread still owns the section, and the section must not be entered again
    /// unless it is initialized anew.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

    /// <summary>
    /// One of three jpg overloads that return a cFont*: this one takes a single cFont*, the
    /// parameterless one takes nothing, and the seven-argument one takes a uint, a FONT_DESC*, a
    /// short, two cColor* pointers, a byte and a double.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe cFont* jpg(cFont* p0);

    /// <summary>
    /// Parameterless jpg overload; as the only one with no arguments, a call written jpg() binds
    /// here.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe cFont* jpg();

    /// <summary>
    /// Returns a cTextStyle* from a cFont* and a cPen*; the cFont* can come from any jpg overload
    /// and the cPen* from jpj, jvd or jxs, all of which return that type.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe cTextStyle* jph(cFont* p0, cPen* p1);

    /// <summary>
    /// Only one-argument jph overload, so jph(null) compiles without a cast and binds here.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe cTextStyle* jph(cTextStyle* p0);

    /// <summary>
    /// Parameterless jph overload returning a cTextStyle*; jut accepts a cTextStyle* as its fourth
    /// argument.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe cTextStyle* jph();

    /// <summary>
    /// Returns a cAreaStyle* from a pen and a brush pointer; jut later takes a cAreaStyle* together
    /// with cPen*, cSymbol* and cTextStyle* pointers to produce a cToolSettings*.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe cAreaStyle* jpi(cPen* p0, cBrush* p1);

    /// <summary>
    /// One-argument jpi overload taking an existing cAreaStyle*; jpi(null) is unambiguous because
    /// no other one-argument jpi exists.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe cAreaStyle* jpi(cAreaStyle* p0);

    /// <summary>
    /// Parameterless jpi overload; the cAreaStyle* it returns fits the first parameter of the
    /// four-argument jut.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe cAreaStyle* jpi();

    /// <summary>
    /// One-argument jpj overload taking an existing cPen*; the three-argument form builds from a
    /// short, a PAT_STYLE* and a cColor* instead.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe cPen* jpj(cPen* p0);

    /// <summary>
    /// The short passes by value; PAT_STYLE* and cColor* are raw pointers, so the caller must keep
    /// the pointed-to memory fixed for the whole call, for example with a fixed statement or stack
    /// allocation.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe cPen* jpj(short p0, PAT_STYLE* p1, cColor* p2);

    /// <summary>
    /// Takes a double and returns a 16-bit short, so whatever the native side computes reaches
    /// managed code only within -32768 to 32767.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern short jpk(double p0);

    /// <summary>
    /// One-argument jpl overload taking an existing cBrush*; the four-argument overload takes a
    /// pattern, two colours and a flag instead.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe cBrush* jpl(cBrush* p0);

    /// <summary>
    /// The final bool is marshalled as a single byte (U1), so the callee sees 1 for true and 0 for
    /// false in that byte rather than a four-byte Win32 BOOL.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe cBrush* jpl(PAT_STYLE* p0, cColor* p1, cColor* p2, [MarshalAs(UnmanagedType.U1)] bool p3);

    /// <summary>
    /// Destroys the std::exception_ptr stored at p0 and drops its reference to the captured
    /// exception; each exception_ptr filled by __ExceptionPtrCopy needs one destroy to release that
    /// reference.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __ExceptionPtrDestroy(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* p0, uint p1);

    /// <summary>
    /// Unsized operator delete; as in standard C++, passing null does nothing, and passing memory
    /// not obtained from the matching operator new is undefined.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* p0);

    /// <summary>
    /// Copies the message data of one std::exception into another, with p0 as source and p1 as
    /// destination; when the source owns its string a fresh copy is allocated, so source and
    /// destination can each be released with __std_exception_destroy on their own.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __std_exception_copy(__std_exception_data* p0, __std_exception_data* p1);

    /// <summary>
    /// Takes no arguments and returns nothing, so its whole effect lies in native state that later
    /// calls observe.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void jpm();

    /// <summary>
    /// Copies the std::exception_ptr at p1 into the storage at p0, so both refer to the same
    /// captured exception; the copy later needs its own __ExceptionPtrDestroy.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __ExceptionPtrCopy(void* p0, void* p1);

    /// <summary>
    /// Must run once on a _RTL_CRITICAL_SECTION before any EnterCriticalSection or
    /// LeaveCriticalSection on it, and DeleteCriticalSection ends its use; initializing a section
    /// that is already in use is undefined.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void InitializeCriticalSection(_RTL_CRITICAL_SECTION* p0);

    /// <summary>
    /// @ escapes the C# keyword new. Allocates p0 bytes; as a uint the request tops out at
    /// 4,294,967,295 bytes, and the memory goes back through one of the delete overloads.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* @new(uint p0);

    /// <summary>
    /// Maps a ViewLayer* to a GeoObjectVLayer*; jvr, jvt, jvu, jvv and jzh take the same ViewLayer*
    /// argument and return GeoTileServerVLayer*, GeoRasterVLayer*, GeoSelect*, GeoSearch* and
    /// GeoVLayer* respectively.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe GeoObjectVLayer* jpn(ViewLayer* p0);

    /// <summary>
    /// Same parameter shape as the sized delete: a raw pointer and a 32-bit unsigned count; jpo
    /// also has a one-argument form taking only the pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void jpo(void* p0, uint p1);

    /// <summary>
    /// Frees the message string held by a std::exception's data block when that block owns it and
    /// clears the block, so calling it once per block leaves nothing to release.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __std_exception_destroy(__std_exception_data* p0);

    /// <summary>
    /// Returns an ImageStyles*, the type kbc takes as its second argument beside a
    /// WMSMapDefinition* and an MIRasterEngine*.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ImageStyles* jpp();

    /// <summary>
    /// Takes a cSymbol* and returns a cVectorSymbol*; jps and jpw take the same cSymbol* argument
    /// and return cEffSymbol* and cFontSymbol* instead.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe cVectorSymbol* jpq(cSymbol* p0);

    /// <summary>
    /// Parameterless; returns a GridStyles* pointer.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe GridStyles* jpr();

    /// <summary>
    /// Takes a cSymbol* and returns a cEffSymbol*, the type that jpt accepts in its one-argument
    /// form.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe cEffSymbol* jps(cSymbol* p0);

    /// <summary>
    /// One of three jpt overloads returning cEffSymbol*: this one takes an existing cEffSymbol*,
    /// another takes nothing, and the five-argument one builds from a short, a UTF-16 string, a
    /// uint, a cColor* and a short.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe cEffSymbol* jpt(cEffSymbol* p0);

    /// <summary>
    /// Parameterless jpt overload; jpt() binds here because it is the only one without arguments.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe cEffSymbol* jpt();

    /// <summary>
    /// One of three jpu overloads returning cFontSymbol*; this one takes an existing cFontSymbol*,
    /// and jpu(null) binds here as the only one-argument form.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe cFontSymbol* jpu(cFontSymbol* p0);

    /// <summary>
    /// Parameterless jpu overload returning a cFontSymbol*.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe cFontSymbol* jpu();

    /// <summary>
    /// One of three jpv overloads returning cVectorSymbol*; this one takes an existing
    /// cVectorSymbol*, the same type jpq returns.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe cVectorSymbol* jpv(cVectorSymbol* p0);

    /// <summary>
    /// Parameterless jpv overload returning a cVectorSymbol*.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe cVectorSymbol* jpv();

    /// <summary>
    /// Takes a cSymbol* and returns a cFontSymbol*, the type the one-argument jpu overload accepts.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe cFontSymbol* jpw(cSymbol* p0);

    /// <summary>
    /// Parameterless; returns a cAllStyle* pointer.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe cAllStyle* jpx();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* jpy(uint p0);

    /// <summary>
    /// C# char is 16 bits, so p0 points at UTF-16 code units rather than bytes; the second argument
    /// and the result share the miDATE* type.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe miDATE* jpz(char* p0, miDATE* p1);

    /// <summary>
    /// Parameterless jqa overload returning an AllType*; the two-argument form also takes an
    /// existing AllType* and an ALLTYPE_OWNERSHIP value.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe AllType* jqa();

    /// <summary>
    /// Parameterless; returns a StringNormalizer* pointer.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe StringNormalizer* jqb();

    /// <summary>
    /// First of nine jqc overloads returning GeoObject*. A call written jqc(null) does not compile,
    /// because null converts equally to GeoObject* here and to LPNT* in the other one-argument
    /// pointer form, so the argument needs a cast to pick one.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe GeoObject* jqc(GeoObject* p0);

    /// <summary>
    /// C# long is 64 bits, so the full 64-bit value passes by value; the other jqd overload takes
    /// an existing miTime* instead.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe miTime* jqd(long p0);

    /// <summary>
    /// Pointer form of jqd; jqd(null) is unambiguous because null does not convert to long.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe miTime* jqd(miTime* p0);

    /// <summary>
    /// Takes a 64-bit long and returns an miDateTime*; the overload below takes an existing
    /// miDateTime* instead.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe miDateTime* jqe(long p0);

    /// <summary>
    /// Pointer form of jqe; the argument and the result share the miDateTime* type.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe miDateTime* jqe(miDateTime* p0);

    /// <summary>
    /// Takes a 64-bit long and returns an miTimeSpan*, following the same long-or-pointer pattern
    /// as jqd and jqe.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe miTimeSpan* jqf(long p0);

    /// <summary>
    /// Pointer form of jqf; the argument and the result share the miTimeSpan* type.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe miTimeSpan* jqf(miTimeSpan* p0);

    /// <summary>
    /// Returns a one-byte bool (U1): any nonzero byte from the native side reads as true in managed
    /// code.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool jqg(int p0, miDATE* p1);

    /// <summary>
    /// Parameterless one-byte bool result; the answer depends only on native state at the time of
    /// the call.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool jqh();

    /// <summary>
    /// Takes no arguments and returns nothing, so its only effect is on native state.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void jqi();

    /// <summary>
    /// CreateExprPackets returns an ExprPacket**, the type p1 takes here; p2 is an int count passed
    /// beside it, p3 and p5 are MIUNIT values, p4 a double, and the two trailing shorts pass by
    /// value.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe BarTheme* CreateBarTheme(MITable* p0, ExprPacket** p1, int p2, MIUNIT p3, double p4, MIUNIT p5, short p6, short p7);

    /// <summary>
    /// ThisCall on the cColor at p0 with a second cColor* argument; passing null as the second
    /// argument binds here, since null does not convert to clrEnum.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe cColor* jpe(cColor* p0, cColor* p1);

    /// <summary>
    /// Three-argument jpe overload on the cColor instance at p0, taking two 32-bit unsigned values
    /// by value.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe cColor* jpe(cColor* p0, uint p1, uint p2);

    /// <summary>
    /// ThisCall read on the cColor at p0 returning a 32-bit unsigned value; jqk, jql and jqm have
    /// the same shape on the same instance type.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint jqj(cColor* p0);

    /// <summary>
    /// Another uint read on the cColor instance passed as p0, with no further arguments.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint jqk(cColor* p0);

    /// <summary>
    /// Another uint read on the cColor instance passed as p0.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint jql(cColor* p0);

    /// <summary>
    /// Last of four uint reads on the cColor instance passed as p0.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint jqm(cColor* p0);

    /// <summary>
    /// Compares or relates two cBrush* pointers and returns a one-byte bool; jtz, jzo, jum and juo
    /// follow the same two-pointer, one-bool shape for fonts, pens and geometry objects.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool jqn(cBrush* p0, cBrush* p1);

    /// <summary>
    /// One cBrush* in, one-byte bool out; jua and jzn have the same shape for cFont* and cPen*.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool jqo(cBrush* p0);

    /// <summary>
    /// Takes an MIELLIPSOID by value as its underlying integer and returns a one-byte bool.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool jqp(MIELLIPSOID p0);

    /// <summary>
    /// Returns nothing, so the ELLIPSOID_INFO* argument is the only output channel visible in the
    /// signature; the pointer must address writable, fixed memory for the call.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void jqq(MIELLIPSOID p0, ELLIPSOID_INFO* p1);

    /// <summary>
    /// Two DATUM_INFO* pointers in, one-byte bool out.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool jqr(DATUM_INFO* p0, DATUM_INFO* p1);

    /// <summary>
    /// Takes two matching triples of point, datum and ellipsoid pointers and then an int; jqx uses
    /// the same triple shape with DRECT* in place of DPNT*.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void jqs(DPNT* p0, DATUM_INFO* p1, ELLIPSOID_INFO* p2, DPNT* p3, DATUM_INFO* p4, ELLIPSOID_INFO* p5, int p6);

    /// <summary>
    /// A short by value and a DATUM_INFO* pointer, with no return value.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void jqt(short p0, DATUM_INFO* p1);

    /// <summary>
    /// One DATUM_INFO* pointer and no return value, so any result lands in the pointed-to struct or
    /// in native state.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void jqu(DATUM_INFO* p0);

    /// <summary>
    /// Takes the address of a short as p1, so the callee can store a 16-bit value there in addition
    /// to returning the one-byte bool.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool jqv(DATUM_INFO* p0, short* p1);

    /// <summary>
    /// A 16-bit short in, one-byte bool out.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool jqw(short p0);

    /// <summary>
    /// Same two-triple layout as jqs, with DRECT* in place of DPNT* and no trailing int.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void jqx(DRECT* p0, DATUM_INFO* p1, ELLIPSOID_INFO* p2, DRECT* p3, DATUM_INFO* p4, ELLIPSOID_INFO* p5);

    /// <summary>
    /// One of eleven predicates that take a CSYS_TYPE by value and return a one-byte bool; the
    /// others are jra, jrb, jrd, jre, jrf, jrk, jrm, jrp, jrr and jrv.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool jqy(CSYS_TYPE p0);

    /// <summary>
    /// One DPNT* in place and nothing returned; jro has the identical signature.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void jqz(DPNT* p0);

    /// <summary>
    /// CSYS_TYPE predicate returning a one-byte bool.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool jra(CSYS_TYPE p0);

    /// <summary>
    /// CSYS_TYPE predicate returning a one-byte bool.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool jrb(CSYS_TYPE p0);

    /// <summary>
    /// Two DPNT* pointers and no result; jrx has the identical signature.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void jrc(DPNT* p0, DPNT* p1);

    /// <summary>
    /// CSYS_TYPE predicate returning a one-byte bool.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool jrd(CSYS_TYPE p0);

    /// <summary>
    /// CSYS_TYPE predicate returning a one-byte bool.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool jre(CSYS_TYPE p0);

    /// <summary>
    /// CSYS_TYPE predicate returning a one-byte bool.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool jrf(CSYS_TYPE p0);

    /// <summary>
    /// Two LPNT* pointers in, a 32-bit int out.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int jrg(LPNT* p0, LPNT* p1);

    /// <summary>
    /// Takes a pointer to a double rather than the value, so the callee can read and also change
    /// the caller's double while returning another double.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe double jrh(double* p0);

    /// <summary>
    /// Takes a CSYS_TYPE by value, a CSYS_PARMS* and a DRECT*, with no return value.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void jri(CSYS_TYPE p0, CSYS_PARMS* p1, DRECT* p2);

    /// <summary>
    /// One DRECT* and no return value; jrs has the identical signature.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void jrj(DRECT* p0);

    /// <summary>
    /// CSYS_TYPE predicate returning a one-byte bool.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool jrk(CSYS_TYPE p0);

    /// <summary>
    /// One CSYS_PARMS* and no return value; jrz has the identical signature.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void jrl(CSYS_PARMS* p0);

    /// <summary>
    /// CSYS_TYPE predicate returning a one-byte bool.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool jrm(CSYS_TYPE p0);

    /// <summary>
    /// Two UNIT_INFO* pointers and no return value.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void jrn(UNIT_INFO* p0, UNIT_INFO* p1);

    /// <summary>
    /// One DPNT* and no return value, the same shape as jqz.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void jro(DPNT* p0);

    /// <summary>
    /// CSYS_TYPE predicate returning a one-byte bool.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool jrp(CSYS_TYPE p0);

    /// <summary>
    /// Takes a CSYS_TYPE by value and returns a 32-bit int, unlike the bool predicates on the same
    /// enum.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int jrq(CSYS_TYPE p0);

    /// <summary>
    /// CSYS_TYPE predicate returning a one-byte bool.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool jrr(CSYS_TYPE p0);

    /// <summary>
    /// One DRECT* and no return value, the same shape as jrj.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void jrs(DRECT* p0);

    /// <summary>
    /// Two DPNT* pointers in, a double out; jrw has the identical signature.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe double jrt(DPNT* p0, DPNT* p1);

    /// <summary>
    /// Takes two type-and-parameters pairs, then two flags each marshalled as one byte (U1), and
    /// returns a one-byte bool.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool jru(CSYS_TYPE p0, CSYS_PARMS* p1, CSYS_TYPE p2, CSYS_PARMS* p3, [MarshalAs(UnmanagedType.U1)] bool p4, [MarshalAs(UnmanagedType.U1)] bool p5);

    /// <summary>
    /// CSYS_TYPE predicate returning a one-byte bool.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool jrv(CSYS_TYPE p0);

    /// <summary>
    /// Two DPNT* pointers in, a double out, the same shape as jrt.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe double jrw(DPNT* p0, DPNT* p1);

    /// <summary>
    /// Two DPNT* pointers and no result, the same shape as jrc.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void jrx(DPNT* p0, DPNT* p1);

    /// <summary>
    /// One AFFINE_INFO* in, one-byte bool out; jvc also takes an AFFINE_INFO*, alongside a
    /// ControlPointCollection*.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool jry(AFFINE_INFO* p0);

    /// <summary>
    /// One CSYS_PARMS* and no return value, the same shape as jrl.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void jrz(CSYS_PARMS* p0);

    /// <summary>
    /// Takes a CSYS* and returns a CSYS*; jth, jtj and the other jt* functions also return CSYS*.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CSYS* jsa(CSYS* p0);

    /// <summary>
    /// Takes a CSYS* and returns a CSysMilGrid*; jsy takes the same argument type and returns a
    /// CSysUSNGrid*.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CSysMilGrid* jsb(CSYS* p0);

    /// <summary>
    /// Takes CSYS_TYPE by pointer rather than by value, so the callee can store a type value into
    /// the caller's variable, together with a CSYS_PARMS* and a UTF-16 string.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool jsc(CSYS_TYPE* p0, CSYS_PARMS* p1, char* p2);

    /// <summary>
    /// A DRECT* and a UTF-16 string in, one-byte bool out.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool jsd(DRECT* p0, char* p1);

    /// <summary>
    /// A CSYS_MULTIPLIER* and a UTF-16 string in, one-byte bool out.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool jse(CSYS_MULTIPLIER* p0, char* p1);

    /// <summary>
    /// Like jsc it takes CSYS_TYPE by pointer, plus parameters, a DRECT* and a Metadata*, returning
    /// a one-byte bool.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool jsf(CSYS_TYPE* p0, CSYS_PARMS* p1, DRECT* p2, Metadata* p3);

    /// <summary>
    /// The bool* is a raw pointer to a one-byte C# bool, so the U1 marshalling used elsewhere does
    /// not apply through it and whatever is stored there must be a one-byte 0 or 1; p1 is an int
    /// passed beside the double* and p6 an int* slot.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool jsg(double* p0, int p1, CSYS_TYPE* p2, CSYS_PARMS* p3, DRECT* p4, bool* p5, int* p6);

    /// <summary>
    /// Takes a CSYS* and an ob* with no return value.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void jsh(CSYS* p0, ob* p1);

    /// <summary>
    /// Takes a CSYS* and an int* and returns an int*; jsk and jso have the identical signature.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int* jsi(CSYS* p0, int* p1);

    /// <summary>
    /// An int by value and a CSYS* in, one-byte bool out; jsl and jsm share this signature.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool jsj(int p0, CSYS* p1);

    /// <summary>
    /// Same CSYS*, int* to int* shape as jsi.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int* jsk(CSYS* p0, int* p1);

    /// <summary>
    /// Same int, CSYS* to bool shape as jsj.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool jsl(int p0, CSYS* p1);

    /// <summary>
    /// Same int, CSYS* to bool shape as jsj.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool jsm(int p0, CSYS* p1);

    /// <summary>
    /// Like jsj but with a UTF-16 string in place of the int.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool jsn(char* p0, CSYS* p1);

    /// <summary>
    /// Same CSYS*, int* to int* shape as jsi.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int* jso(CSYS* p0, int* p1);

    /// <summary>
    /// Takes an MIUNIT by value and returns a one-byte bool; jsq has the identical signature.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool jsp(MIUNIT p0);

    /// <summary>
    /// MIUNIT predicate returning a one-byte bool.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool jsq(MIUNIT p0);

    /// <summary>
    /// Takes MIUNIT by pointer, so the callee can store a unit value into the caller's variable,
    /// alongside a UTF-16 string.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool jsr(char* p0, MIUNIT* p1);

    /// <summary>
    /// An MIUNIT, a UTF-16 string and a short in, one-byte bool out; jsu and jsv share this exact
    /// signature.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool jss(MIUNIT p0, char* p1, short p2);

    /// <summary>
    /// Pairs each double* with an MIUNIT, with no return value, so any result has to come back
    /// through the double pointers.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void jst(double* p0, MIUNIT p1, double* p2, MIUNIT p3);

    /// <summary>
    /// Same MIUNIT, char*, short to bool signature as jss.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool jsu(MIUNIT p0, char* p1, short p2);

    /// <summary>
    /// Same MIUNIT, char*, short to bool signature as jss.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool jsv(MIUNIT p0, char* p1, short p2);

    /// <summary>
    /// Takes an MIUNIT by value and returns another MIUNIT by value.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern MIUNIT jsw(MIUNIT p0);

    /// <summary>
    /// An int by value and an MIUNIT* slot in, one-byte bool out.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool jsx(int p0, MIUNIT* p1);

    /// <summary>
    /// One-argument jpo overload; jpo(p) binds here and jpo(p, n) binds to the two-argument form.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void jpo(void* p0);

    /// <summary>
    /// Takes a CSYS* and returns a CSysUSNGrid*, alongside jsb which returns a CSysMilGrid* from
    /// the same argument type.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CSysUSNGrid* jsy(CSYS* p0);

    /// <summary>
    /// Builds a CSYS* from a type, parameters and four double* pointers.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CSYS* jsz(CSYS_TYPE p0, CSYS_PARMS* p1, double* p2, double* p3, double* p4, double* p5);

    /// <summary>
    /// Returns a CSYS* from a Metadata* alone.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CSYS* jta(Metadata* p0);

    /// <summary>
    /// Returns a CSYS* from a UTF-16 string and a one-byte (U1) flag; jtd and jtg share this
    /// signature.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CSYS* jtb(char* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    /// <summary>
    /// Returns a CSYS* from two UTF-16 strings.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CSYS* jtc(char* p0, char* p1);

    /// <summary>
    /// Same char*, bool to CSYS* signature as jtb.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CSYS* jtd(char* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    /// <summary>
    /// Returns a CSYS* from a type, parameters, an LRECT*, a DRECT* and two double* pointers.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CSYS* jte(CSYS_TYPE p0, CSYS_PARMS* p1, LRECT* p2, DRECT* p3, double* p4, double* p5);

    /// <summary>
    /// Seventeen arguments in order: a CSYS_TYPE, a DATUM_INFO*, an MIUNIT, nine doubles by value,
    /// a DRECT*, an AFFINE_INFO*, a second MIUNIT, a one-byte flag and a last double; the doubles
    /// are matched by position only, so swapping two of them still compiles.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CSYS* jtf(CSYS_TYPE p0, DATUM_INFO* p1, MIUNIT p2, double p3, double p4, double p5, double p6, double p7, double p8, double p9, double p10, double p11, DRECT* p12, AFFINE_INFO* p13, MIUNIT p14, [MarshalAs(UnmanagedType.U1)] bool p15, double p16);

    /// <summary>
    /// Same char*, bool to CSYS* signature as jtb.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CSYS* jtg(char* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    /// <summary>
    /// Returns a CSYS* from an int and a one-byte flag; jtj and jtk share this signature.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CSYS* jth(int p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    /// <summary>
    /// Parameterless; returns a CSYS*, as jtl also does.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CSYS* jti();

    /// <summary>
    /// Same int, bool to CSYS* signature as jth.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CSYS* jtj(int p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    /// <summary>
    /// Same int, bool to CSYS* signature as jth.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CSYS* jtk(int p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    /// <summary>
    /// Parameterless; returns a CSYS*, as jti also does.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CSYS* jtl();

    /// <summary>
    /// Returns a CSYS* from a type, parameters, an LRECT*, a DPNT*, a double*, an MIUNIT by value
    /// and two more double* pointers.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CSYS* jtm(CSYS_TYPE p0, CSYS_PARMS* p1, LRECT* p2, DPNT* p3, double* p4, MIUNIT p5, double* p6, double* p7);

    /// <summary>
    /// Returns a CSYS* from a type and its parameters; jto adds a DRECT*.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CSYS* jtn(CSYS_TYPE p0, CSYS_PARMS* p1);

    /// <summary>
    /// Same as jtn with an extra DRECT* argument.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CSYS* jto(CSYS_TYPE p0, CSYS_PARMS* p1, DRECT* p2);

    /// <summary>
    /// Takes a CommandProcessor*, such as jtp returns, and produces an MIMetadataProcessor*.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe MIMetadataProcessor* CreateAppMetadataProcessor(CommandProcessor* p0);

    /// <summary>
    /// Builds the CommandProcessor* that CreateAppMetadataProcessor, CreateAppExpressionProcessor,
    /// CreateJDG2000LookUp, MetadataFromFileSpec and MITableFromFileSpec take; it needs an
    /// MIDataAccessEngine*, a bm* and a one-byte flag.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CommandProcessor* jtp(MIDataAccessEngine* p0, bm* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

    /// <summary>
    /// Builds a CXFORM* from two LRECT* pointers and a ClipRange*; GetActualTextMBR and
    /// GetTextLabelLogMBR take a CXFORM* as their third argument.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CXFORM* jtq(LRECT* p0, LRECT* p1, ClipRange* p2);

    /// <summary>
    /// Builds a CXFORM* from two CSYS* pointers and a ClipRange*.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CXFORM* jtr(CSYS* p0, CSYS* p1, ClipRange* p2);

    /// <summary>
    /// Builds a CXFORM* from an existing CXFORM*, an LRECT* and a ClipRange*.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CXFORM* jts(CXFORM* p0, LRECT* p1, ClipRange* p2);

    /// <summary>
    /// Builds a CXFORM* from a ClipRange* alone.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CXFORM* jtt(ClipRange* p0);

    /// <summary>
    /// Parameterless; returns a 32-bit int.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int jtu();

    /// <summary>
    /// A 32-bit int in, a 32-bit int out.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int jtv(int p0);

    /// <summary>
    /// Returns a _GUID* from an int; StringFromGUID2 accepts that pointer type as its first
    /// argument.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _GUID* jtw(int p0);

    /// <summary>
    /// Takes two UTF-16 buffers, each followed by a 32-bit unsigned value, with no return value.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void jtx(char* p0, uint p1, char* p2, uint p3);

    /// <summary>
    /// Sends a null-terminated UTF-16 string to an attached debugger; with no debugger attached the
    /// call has no visible effect.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void OutputDebugStringW(char* p0);

    /// <summary>
    /// Writes the GUID at p0 as a braced string into p1; p2 is the buffer size in characters and
    /// must be at least 39 (38 characters plus the terminator), otherwise the result is 0 and
    /// nothing usable is written.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int StringFromGUID2(_GUID* p0, char* p1, int p2);

    /// <summary>
    /// Compares two null-terminated UTF-16 strings ignoring case and returns a negative, zero or
    /// positive int; e.g. "Table" against "TABLE" gives 0.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int _wcsicmp(char* p0, char* p1);

    /// <summary>
    /// Returns a DotDensityTheme*, the type the first CreateThematicGeoModifier overload and the
    /// first jze overload accept; DOTSIZE passes by value.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe DotDensityTheme* CreateDotDensityTheme(MITable* p0, ExprPacket* p1, cColor* p2, DOTSIZE p3);

    /// <summary>
    /// Two UTF-16 pointers and a 32-bit unsigned value in, a UTF-16 pointer out.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* jty(char* p0, char* p1, uint p2);

    /// <summary>
    /// Seven-argument jpg overload; p5 is a byte, so only 0 to 255 can pass, and the two cColor*
    /// arguments must point at fixed memory for the call.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe cFont* jpg(uint p0, FONT_DESC* p1, short p2, cColor* p3, cColor* p4, byte p5, double p6);

    /// <summary>
    /// Two cFont* pointers in, one-byte bool out.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool jtz(cFont* p0, cFont* p1);

    /// <summary>
    /// One cFont* in, one-byte bool out.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool jua(cFont* p0);

    /// <summary>
    /// Returns a GeoDictionary* from a UTF-16 string.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe GeoDictionary* jub(char* p0);

    /// <summary>
    /// Takes two GeoObject* pointers, a CSYS* and an int and returns a new GeoObject*; juf, juh,
    /// jui, jul, jun, juq and jur share this exact signature, and juj and jup add a second int.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe GeoObject* juc(GeoObject* p0, GeoObject* p1, CSYS* p2, int p3);

    /// <summary>
    /// Takes two CSYS* pointers, a DRECT* and a DIST_CALC_TYPE and returns a CSYS*.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CSYS* jud(CSYS* p0, CSYS* p1, DRECT* p2, DIST_CALC_TYPE p3);

    /// <summary>
    /// jqc overload taking an LPNT* and two doubles by value.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe GeoObject* jqc(LPNT* p0, double p1, double p2);

    /// <summary>
    /// jqc overload taking a GeoObject*, a one-byte (U1) flag and an int.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe GeoObject* jqc(GeoObject* p0, [MarshalAs(UnmanagedType.U1)] bool p1, int p2);

    /// <summary>
    /// jqc overload taking two LPNT* pointers; jqc(null, null) compiles because this is the only
    /// two-argument jqc.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe GeoObject* jqc(LPNT* p0, LPNT* p1);

    /// <summary>
    /// One-argument LPNT* jqc overload; together with the GeoObject* form it makes jqc(null)
    /// ambiguous, so null has to be cast to the pointer type wanted.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe GeoObject* jqc(LPNT* p0);

    /// <summary>
    /// jqc overload taking an OBJECT_TYPE by value; a literal 0 converts to the enum, so jqc(0)
    /// binds here rather than to a pointer form.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe GeoObject* jqc(OBJECT_TYPE p0);

    /// <summary>
    /// Takes the address of a GeoObject pointer, so the callee can replace or clear the caller's
    /// pointer variable, and returns a one-byte bool.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool jue(GeoObject** p0);

    /// <summary>
    /// Same two-object, CSYS*, int signature as juc.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe GeoObject* juf(GeoObject* p0, GeoObject* p1, CSYS* p2, int p3);

    /// <summary>
    /// Takes a GeoObject* and returns a GeoObjectRW*.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe GeoObjectRW* jug(GeoObject* p0);

    /// <summary>
    /// Same two-object, CSYS*, int signature as juc.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe GeoObject* juh(GeoObject* p0, GeoObject* p1, CSYS* p2, int p3);

    /// <summary>
    /// Same two-object, CSYS*, int signature as juc.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe GeoObject* jui(GeoObject* p0, GeoObject* p1, CSYS* p2, int p3);

    /// <summary>
    /// Like juc with a fifth int argument; jup has the identical signature.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe GeoObject* juj(GeoObject* p0, GeoObject* p1, CSYS* p2, int p3, int p4);

    /// <summary>
    /// Single-object form: one GeoObject*, a CSYS* and an int, returning a GeoObject*.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe GeoObject* juk(GeoObject* p0, CSYS* p1, int p2);

    /// <summary>
    /// Same two-object, CSYS*, int signature as juc.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe GeoObject* jul(GeoObject* p0, GeoObject* p1, CSYS* p2, int p3);

    /// <summary>
    /// Two GeoObject* pointers in, one-byte bool out; juo has the identical signature.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool jum(GeoObject* p0, GeoObject* p1);

    /// <summary>
    /// Same two-object, CSYS*, int signature as juc.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe GeoObject* jun(GeoObject* p0, GeoObject* p1, CSYS* p2, int p3);

    /// <summary>
    /// Same two-object to bool signature as jum.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool juo(GeoObject* p0, GeoObject* p1);

    /// <summary>
    /// Same five-argument signature as juj.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe GeoObject* jup(GeoObject* p0, GeoObject* p1, CSYS* p2, int p3, int p4);

    /// <summary>
    /// Same two-object, CSYS*, int signature as juc.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe GeoObject* juq(GeoObject* p0, GeoObject* p1, CSYS* p2, int p3);

    /// <summary>
    /// Same two-object, CSYS*, int signature as juc.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe GeoObject* jur(GeoObject* p0, GeoObject* p1, CSYS* p2, int p3);

    /// <summary>
    /// Returns a one-byte bool while the double* is the only numeric output slot in the signature,
    /// next to a CSYS*, an MIUNIT, a DIST_CALC_TYPE and a trailing one-byte flag.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool jus(GeoObject* p0, GeoObject* p1, double* p2, CSYS* p3, MIUNIT p4, DIST_CALC_TYPE p5, [MarshalAs(UnmanagedType.U1)] bool p6);

    /// <summary>
    /// Builds a cToolSettings* from four style pointers in the order area, pen, symbol, text;
    /// CreateIndValueTheme, CreateRangedTheme and jyi take a cToolSettings*.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe cToolSettings* jut(cAreaStyle* p0, cPen* p1, cSymbol* p2, cTextStyle* p3);

    /// <summary>
    /// One-argument jut overload taking a SYMBOL_TYPE by value; a literal 0 binds here because it
    /// converts to the enum.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe cToolSettings* jut(SYMBOL_TYPE p0);

    /// <summary>
    /// jqc overload taking an LRECT* and two shorts; integer constants that fit in a short convert
    /// implicitly, so jqc(r, 1, 2) binds here.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe GeoObject* jqc(LRECT* p0, short p1, short p2);

    /// <summary>
    /// jqc overload taking an OBJECT_TYPE, an LRECT* and two ints.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe GeoObject* jqc(OBJECT_TYPE p0, LRECT* p1, int p2, int p3);

    /// <summary>
    /// Four LPNT* pointers in, a 32-bit int out.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int juu(LPNT* p0, LPNT* p1, LPNT* p2, LPNT* p3);

    /// <summary>
    /// Two LPNT* pointers and an int in, one-byte bool out.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool juv(LPNT* p0, LPNT* p1, int p2);

    /// <summary>
    /// An int by value and three int* slots in, one-byte bool out.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool juw(int p0, int* p1, int* p2, int* p3);

    /// <summary>
    /// Returns a GradSymbolTheme*, the type jza and one jze overload take; p2 and p3 are two
    /// cSymbol* pointers.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe GradSymbolTheme* CreateGradSymbolTheme(MITable* p0, ExprPacket* p1, cSymbol* p2, cSymbol* p3);

    /// <summary>
    /// Passing null returns the handle of the process executable. The handle is not reference
    /// counted, so it must not be released with FreeLibrary; the HINSTANCE__* it returns is what
    /// GetModuleFileNameW takes as p0.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HINSTANCE__* GetModuleHandleW(char* p0);

    /// <summary>
    /// Parameterless; returns the MIRasterEngine* type that juz, jzp, jvp, jvw and kbc take.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe MIRasterEngine* jux();

    /// <summary>
    /// Parameterless; returns the MIGridEngine* type that juz, jzp, jvp, jvw and jvb take.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe MIGridEngine* juy();

    /// <summary>
    /// Five-argument juz overload; the Metadata* between the string and the raster engine is what
    /// separates it from the four-argument form.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe GridImageInfo* juz(char* p0, Metadata* p1, MIRasterEngine* p2, MIGridEngine* p3, [MarshalAs(UnmanagedType.U1)] bool p4);

    /// <summary>
    /// Four-argument juz overload: a UTF-16 string, the raster and grid engine pointers, and a
    /// one-byte flag.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe GridImageInfo* juz(char* p0, MIRasterEngine* p1, MIGridEngine* p2, [MarshalAs(UnmanagedType.U1)] bool p3);

    /// <summary>
    /// Returns the number of characters copied without the terminator. If p2 is too small the path
    /// is truncated, the return equals p2 and the last error is ERROR_INSUFFICIENT_BUFFER, which
    /// SetLastError = true preserves; e.g. p2 = 260 with a 300-character path returns 260.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint GetModuleFileNameW(HINSTANCE__* p0, char* p1, uint p2);

    /// <summary>
    /// Splits the path in p0 into drive, directory, file name and extension; e.g. C:\data\roads.tab
    /// gives "C:", "\data\", "roads" and ".tab". Any output pointer may be null to skip that part,
    /// and none of the outputs carry a size.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void _wsplitpath(char* p0, char* p1, char* p2, char* p3, char* p4);

    /// <summary>
    /// Parameterless C++ runtime query returning an int byte count.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxQueryExceptionSize();

    /// <summary>
    /// Raises a native C++ exception whose object is at p0 and whose type description is p1; it
    /// does not return normally, so code after the call runs only through a handler.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    /// <summary>
    /// Returns nonzero when the exception record at p0 is a rethrow of the exception already being
    /// handled.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxDetectRethrow(void* p0);

    /// <summary>
    /// Undoes __CxxRegisterExceptionObject for the storage at p0; p1 is the int that registration
    /// returned.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

    /// <summary>
    /// C++ runtime exception filter taking three pointers and an int; its int result follows the
    /// filter convention described at __FrameUnwindFilter.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    /// <summary>
    /// sbyte* points at 8-bit characters, unlike the UTF-16 char* parameters elsewhere; jvz has the
    /// same signature.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void jva(sbyte* p0);

    /// <summary>
    /// Converts one character code: 97 ('a') returns 65 ('A'), and codes with no uppercase form
    /// come back unchanged. The argument must be EOF or representable as unsigned char.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int toupper(int p0);

    /// <summary>
    /// Registers the exception object at p0 with the C++ runtime using storage at p1 and returns an
    /// int that later goes to __CxxUnregisterExceptionObject.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

    /// <summary>
    /// Copies p2 bytes from p1 to p0 and returns p0. Unlike memcpy it gives the right result when
    /// the ranges overlap, e.g. moving bytes 0 to 7 of a buffer onto bytes 2 to 9; the uint count
    /// limits one call to 4,294,967,295 bytes.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* memmove(void* p0, void* p1, uint p2);

    /// <summary>
    /// Returns a HillshadeWrite* from two UTF-16 strings and an MIGridEngine*, such as juy returns.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HillshadeWrite* jvb(char* p0, char* p1, MIGridEngine* p2);

    /// <summary>
    /// Takes the address of a pointer, matching the void** slot that falloc_ fills, so the callee
    /// can both release and reset the caller's pointer variable.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ffree_(void** p0);

    /// <summary>
    /// Takes a ControlPointCollection* and an AFFINE_INFO* and returns a one-byte bool; jry takes
    /// the same AFFINE_INFO* type alone.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool jvc(ControlPointCollection* p0, AFFINE_INFO* p1);

    /// <summary>
    /// Takes a 32-bit unsigned byte count, the address of a pointer of the type ffree_ accepts, and
    /// two one-byte flags, returning a one-byte bool.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool falloc_(uint p0, void** p1, [MarshalAs(UnmanagedType.U1)] bool p2, [MarshalAs(UnmanagedType.U1)] bool p3);

    /// <summary>
    /// This overload takes a double at p4; a literal 0 there binds here, since 0 converts to double
    /// but not to char*.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IndValueTheme* CreateIndValueTheme(MITable* p0, EMIObjectType p1, ExprPacket* p2, [MarshalAs(UnmanagedType.U1)] bool p3, double p4, [MarshalAs(UnmanagedType.U1)] bool p5, cToolSettings* p6, int p7);

    /// <summary>
    /// This overload takes a UTF-16 string at p4; null there binds here, since null converts to
    /// char* but not to double.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IndValueTheme* CreateIndValueTheme(MITable* p0, EMIObjectType p1, ExprPacket* p2, [MarshalAs(UnmanagedType.U1)] bool p3, char* p4, [MarshalAs(UnmanagedType.U1)] bool p5, cToolSettings* p6, int p7);

    /// <summary>
    /// Parameterless; returns a cPen*. jve, jvf and jvg return cBrush*, cFont* and cSymbol* the
    /// same way.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe cPen* jvd();

    /// <summary>
    /// Parameterless; returns a cBrush*.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe cBrush* jve();

    /// <summary>
    /// Parameterless; returns a cFont*.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe cFont* jvf();

    /// <summary>
    /// Parameterless; returns a cSymbol*, the type jut, jpq, jps and jpw take.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe cSymbol* jvg();

    /// <summary>
    /// p1 is reserved and must be null; p2 holds LOAD_LIBRARY_* flags, and 0 behaves like
    /// LoadLibraryW. Each successful load adds a reference to the module, and on failure the result
    /// is null with its cause kept in the last error.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HINSTANCE__* LoadLibraryExW(char* p0, void* p1, uint p2);

    /// <summary>
    /// A UTF-16 string and a FILETYPE in, one-byte bool out; jyp returns a FILETYPE from a string
    /// and jyu takes one.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool jvh(char* p0, FILETYPE p1);

    /// <summary>
    /// The HINSTANCE__** third argument lets the callee store a module handle into the caller's
    /// variable beside the one-byte bool result.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool jvi(char* p0, char* p1, HINSTANCE__** p2);

    /// <summary>
    /// Parameterless; returns an MIRSTableSet* pointer.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe MIRSTableSet* jvj();

    /// <summary>
    /// Five-argument jvk overload with a UTF-16 string at p4; the next overload has an ExprPacket*
    /// there, so null as the fifth argument is ambiguous and needs a cast.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CartographicLegend* jvk(GeoObjectRenderer* p0, [MarshalAs(UnmanagedType.U1)] bool p1, MITable* p2, char* p3, char* p4);

    /// <summary>
    /// Five-argument jvk overload with an ExprPacket* at p4.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CartographicLegend* jvk(GeoObjectRenderer* p0, [MarshalAs(UnmanagedType.U1)] bool p1, MITable* p2, char* p3, ExprPacket* p4);

    /// <summary>
    /// Four-argument jvk overload with a UTF-16 string at p3; a null fourth argument is ambiguous
    /// against the ExprPacket* form and needs a cast.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CartographicLegend* jvk(GeoObjectRenderer* p0, [MarshalAs(UnmanagedType.U1)] bool p1, MITable* p2, char* p3);

    /// <summary>
    /// Four-argument jvk overload with an ExprPacket* at p3.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CartographicLegend* jvk(GeoObjectRenderer* p0, [MarshalAs(UnmanagedType.U1)] bool p1, MITable* p2, ExprPacket* p3);

    /// <summary>
    /// Six-argument jvk overload taking a zg* and a zh* after the renderer and flag, followed by
    /// two more one-byte flags.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CartographicLegend* jvk(GeoObjectRenderer* p0, [MarshalAs(UnmanagedType.U1)] bool p1, zg* p2, zh* p3, [MarshalAs(UnmanagedType.U1)] bool p4, [MarshalAs(UnmanagedType.U1)] bool p5);

    /// <summary>
    /// Takes a Metadata* and returns a Metadata*.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Metadata* jvl(Metadata* p0);

    /// <summary>
    /// Takes two tables, each followed by a 32-bit unsigned value, and returns a FindObject*.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe FindObject* jvm(MITable* p0, uint p1, MITable* p2, uint p3);

    /// <summary>
    /// ThisCall on the Q_ELEM at p0, returning a Q_ELEM*.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Q_ELEM* jvn(Q_ELEM* p0);

    /// <summary>
    /// ThisCall on the Q_ELEM at p0 with no result.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void jvo(Q_ELEM* p0);

    /// <summary>
    /// Returns the RasterRenderer* that jvs takes as p2; jvw has the identical parameter list but
    /// returns an ITileServerRenderer*.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe RasterRenderer* jvp(MIRasterEngine* p0, MIGridEngine* p1, ClipRange* p2, [MarshalAs(UnmanagedType.U1)] bool p3);

    /// <summary>
    /// Needs the ITileServerRenderer* that jvw produces, along with a raster table, window class
    /// record, application, callback and ExprPacket*.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe GeoTileServerVLayer* jvq(MIDataAccessEngine* p0, MIRasterTable* p1, ITileServerRenderer* p2, OBJWINCLASSREC* p3, MIApplication* p4, ViewLayerCallback* p5, ExprPacket* p6);

    /// <summary>
    /// Maps a ViewLayer* to a GeoTileServerVLayer*.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe GeoTileServerVLayer* jvr(ViewLayer* p0);

    /// <summary>
    /// Same seven-argument shape as jvq, but with the RasterRenderer* from jvp in place of the tile
    /// server renderer.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe GeoRasterVLayer* jvs(MIDataAccessEngine* p0, MIRasterTable* p1, RasterRenderer* p2, OBJWINCLASSREC* p3, MIApplication* p4, ViewLayerCallback* p5, ExprPacket* p6);

    /// <summary>
    /// Maps a ViewLayer* to a GeoRasterVLayer*.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe GeoRasterVLayer* jvt(ViewLayer* p0);

    /// <summary>
    /// Maps a ViewLayer* to a GeoSelect*.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe GeoSelect* jvu(ViewLayer* p0);

    /// <summary>
    /// Maps a ViewLayer* to a GeoSearch*.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe GeoSearch* jvv(ViewLayer* p0);

    /// <summary>
    /// Same parameters as jvp, returning the ITileServerRenderer* that jvq consumes.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ITileServerRenderer* jvw(MIRasterEngine* p0, MIGridEngine* p1, ClipRange* p2, [MarshalAs(UnmanagedType.U1)] bool p3);

    /// <summary>
    /// Returns a GeoObjectVLayer* from a table, window class record, application, callback,
    /// one-byte flag and ExprPacket*.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe GeoObjectVLayer* jvx(MITable* p0, OBJWINCLASSREC* p1, MIApplication* p2, ViewLayerCallback* p3, [MarshalAs(UnmanagedType.U1)] bool p4, ExprPacket* p5);

    /// <summary>
    /// A UTF-16 string and two ints in, a GeopackageDatasourceDefinition* out.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe GeopackageDatasourceDefinition* jvy(char* p0, int p1, int p2);

    /// <summary>
    /// Takes an 8-bit character pointer with no return value, the same shape as jva.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void jvz(sbyte* p0);

    /// <summary>
    /// A one-byte (U1) flag in, a CGeoset* out.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CGeoset* jwa([MarshalAs(UnmanagedType.U1)] bool p0);

    /// <summary>
    /// Takes a CommandProcessor* such as jtp returns and produces an MIExpressionProcessor*.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe MIExpressionProcessor* CreateAppExpressionProcessor(CommandProcessor* p0);

    /// <summary>
    /// Takes a CommandProcessor* and returns the MIJGD2000LookUp* that jwl needs.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe MIJGD2000LookUp* CreateJDG2000LookUp(CommandProcessor* p0);

    /// <summary>
    /// A UTF-16 string in, one-byte bool out.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool jwb(char* p0);

    /// <summary>
    /// Takes no arguments and returns nothing, so its only effect is on native state.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void jwc();

    /// <summary>
    /// Needs an MISelectionEventSink*, such as jxi returns, and yields the MIAppSelection* that jwj
    /// takes as p3.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe MIAppSelection* jwd(MISelectionEventSink* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    /// <summary>
    /// Parameterless; returns the MIChangeManager* that jxi, jwj, jxa and jxq take.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe MIChangeManager* jwe();

    /// <summary>
    /// Takes no arguments and returns nothing, so its only effect is on native state.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void jwf();

    /// <summary>
    /// A UTF-16 string in, nothing out.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void jwg(char* p0);

    /// <summary>
    /// An int in, one-byte bool out.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool jwh(int p0);

    /// <summary>
    /// Two UTF-16 pointers and a 32-bit unsigned value in, nothing out.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void jwi(char* p0, char* p1, uint p2);

    /// <summary>
    /// Produces the MIApplication* that many layer, window and document functions take; its five
    /// inputs come from jxo, jxp, jwe, jwd and jxh, so those have to run first.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe MIApplication* jwj(VectorSymbolInfo* p0, BitmapSymbolCache* p1, MIChangeManager* p2, MIAppSelection* p3, PenPatternInfo* p4);

    /// <summary>
    /// Takes the MIJGD2000LookUp* from CreateJDG2000LookUp and returns a JGD*, which jwm accepts.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe JGD* jwl(MIJGD2000LookUp* p0);

    /// <summary>
    /// A JGD* in, one-byte bool out.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool jwm(JGD* p0);

    /// <summary>
    /// Parameterless; returns an NADCON* that jwo accepts.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe NADCON* jwn();

    /// <summary>
    /// An NADCON* in, one-byte bool out.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool jwo(NADCON* p0);

    /// <summary>
    /// Two one-byte (U1) flags in, nothing out.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void jwp([MarshalAs(UnmanagedType.U1)] bool p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    /// <summary>
    /// Takes the address of a ProjectionAliasConverterCallback pointer, so the callee can store
    /// into the caller's variable.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void jwq(ProjectionAliasConverterCallback** p0);

    /// <summary>
    /// Takes no arguments and returns nothing, so its only effect is on native state.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void jwr();

    /// <summary>
    /// A UTF-16 string in, nothing out.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void jws(char* p0);

    /// <summary>
    /// A UTF-16 string in, one-byte bool out.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool jwt(char* p0);

    /// <summary>
    /// Parameterless; returns a cFileSystem* pointer.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe cFileSystem* jwu();

    /// <summary>
    /// Takes the address of a bitmap handle, so the callee can store a handle into the caller's
    /// variable, plus an int; a GDI bitmap handle obtained this way is released with DeleteObject.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool jwv(HBITMAP__** p0, int p1);

    /// <summary>
    /// An InstanceData* in, such as jxk returns, one-byte bool out.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool jww(InstanceData* p0);

    /// <summary>
    /// Parameterless one-byte bool result.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool jwx();

    /// <summary>
    /// Parameterless; returns a 16-bit short.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern short jwy();

    /// <summary>
    /// Parameterless; returns a cCheckEsc* pointer.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe cCheckEsc* jwz();

    /// <summary>
    /// Takes the address of an MIDataAccessEngine pointer, so the callee can store an engine into
    /// the caller's variable, plus an MIChangeManager*.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool jxa(MIDataAccessEngine** p0, MIChangeManager* p1);

    /// <summary>
    /// Takes the address of an MIDataAccessEngine pointer and returns a one-byte bool, so the
    /// callee can also change or clear the caller's variable.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool jxb(MIDataAccessEngine** p0);

    /// <summary>
    /// Parameterless; returns an NTv2* that jxd accepts.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe NTv2* jxc();

    /// <summary>
    /// An NTv2* in, one-byte bool out.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool jxd(NTv2* p0);

    /// <summary>
    /// Takes a bitmap handle by value and returns a one-byte bool.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool jxe(HBITMAP__* p0);

    /// <summary>
    /// Parameterless one-byte bool result.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool jxf();

    /// <summary>
    /// Takes no arguments and returns nothing, so its only effect is on native state.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void jxg();

    /// <summary>
    /// Returns the PenPatternInfo* that jwj takes as p4, from a UTF-16 string.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe PenPatternInfo* jxh(char* p0);

    /// <summary>
    /// Builds the MISelectionEventSink* that jwd needs from an MIChangeManager*.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe MISelectionEventSink* jxi(MIChangeManager* p0);

    /// <summary>
    /// Takes no arguments and returns nothing, so its only effect is on native state.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void jxj();

    /// <summary>
    /// Parameterless; returns the InstanceData* type that jww accepts.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe InstanceData* jxk();

    /// <summary>
    /// Parameterless; returns an RGF93* that jxm accepts.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe RGF93* jxl();

    /// <summary>
    /// An RGF93* in, one-byte bool out.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool jxm(RGF93* p0);

    /// <summary>
    /// Joins drive, directory, file name and extension into p0; e.g. "C:", "\data", "roads" and
    /// "tab" give C:\data\roads.tab, with the separator and dot added when missing. No size is
    /// passed, so p0 must hold at least 260 characters.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void _wmakepath(char* p0, char* p1, char* p2, char* p3, char* p4);

    /// <summary>
    /// An adg* in, one-byte bool out.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool jxn(adg* p0);

    /// <summary>
    /// p0 is a virtual-key code, e.g. 0x1B for Escape. The most significant bit of the short is set
    /// while the key is down, so a negative result means pressed now; the lowest bit is not a
    /// dependable signal.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern short GetAsyncKeyState(int p0);

    /// <summary>
    /// Returns the VectorSymbolInfo* that jwj takes as p0, from a UTF-16 string.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe VectorSymbolInfo* jxo(char* p0);

    /// <summary>
    /// p0 is the buffer length in characters. The result is the length written without the
    /// terminator, or, if the buffer is too small, the size needed including it, so a result
    /// greater than p0 means the path was not written; the path ends with a backslash.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint GetTempPathW(uint p0, char* p1);

    /// <summary>
    /// Returns the BitmapSymbolCache* that jwj takes as p1, from a UTF-16 string and a one-byte
    /// flag.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe BitmapSymbolCache* jxp(char* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    /// <summary>
    /// Needs a VIEW_DOC* such as jzk returns, a change manager and a callback, and returns a
    /// LabelLayer*.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe LabelLayer* jxq(char* p0, VIEW_DOC* p1, MIChangeManager* p2, ViewLayerCallback* p3);

    /// <summary>
    /// Takes a ModifierTheme* and returns a ThematicLabelModifier*.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ThematicLabelModifier* CreateThematicLabelModifier(ModifierTheme* p0);

    /// <summary>
    /// Returns an ExprPacket* from a table; that single-pointer type is what the theme creators
    /// take for their expression argument.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ExprPacket* jxr(MITable* p0);

    /// <summary>
    /// Parameterless; returns a cPen*, the same as jvd.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe cPen* jxs();

    /// <summary>
    /// jqc overload taking an LRECT* and a 32-bit unsigned value; with two arguments it never
    /// competes with the three-argument LRECT* form.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe GeoObject* jqc(LRECT* p0, uint p1);

    /// <summary>
    /// Parameterless; returns a cBrush*, the same as jve.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe cBrush* jxt();

    /// <summary>
    /// Returns nothing, so the DRECT* is the only output slot in the signature; the canvas can come
    /// from jzs and the CXFORM* from jtq, jtr, jts or jtt.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void GetActualTextMBR(MICanvas* p0, GeoObject* p1, CXFORM* p2, DRECT* p3, [MarshalAs(UnmanagedType.U1)] bool p4);

    /// <summary>
    /// Returns a LAYOUT_DOC* from a window callback, data engine, application and layout feature
    /// properties.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe LAYOUT_DOC* jxu(ObjWinCallback* p0, MIDataAccessEngine* p1, MIApplication* p2, ILayoutFeatureProperties* p3);

    /// <summary>
    /// Returns a LEGEND_DOC* from a data engine and an application.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe LEGEND_DOC* jxv(MIDataAccessEngine* p0, MIApplication* p1);

    /// <summary>
    /// ThisCall on the MISpecification at p0 with a UTF-16 string argument.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void jxw(MISpecification* p0, char* p1);

    /// <summary>
    /// ThisCall on the MITableMetadata storage at p0, returning an MITableMetadata*; the other jxx
    /// overload takes two strings instead of an MISpecification*.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe MITableMetadata* jxx(MITableMetadata* p0, MISpecification* p1, Metadata* p2, MITableSessionMetadata* p3);

    /// <summary>
    /// ThisCall on the MITableMetadata at p0 with no result; jxz has the identical signature.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void jxy(MITableMetadata* p0);

    /// <summary>
    /// ThisCall on the MITableMetadata at p0 with no result.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void jxz(MITableMetadata* p0);

    /// <summary>
    /// The char** at p2 lets the callee store a string pointer into the caller's variable; the
    /// function needs a CommandProcessor* and returns a Metadata*.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Metadata* MetadataFromFileSpec(CommandProcessor* p0, char* p1, char** p2, MITableSessionMetadata* p3, char* p4, eLayerFileType p5, [MarshalAs(UnmanagedType.U1)] bool p6);

    /// <summary>
    /// Needs a CommandProcessor*, a UTF-16 string, session metadata, a second string and an
    /// eLayerFileType, and returns an MITable*.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe MITable* MITableFromFileSpec(CommandProcessor* p0, char* p1, MITableSessionMetadata* p2, char* p3, eLayerFileType p4);

    /// <summary>
    /// Two UTF-16 strings around a Metadata* in, one-byte bool out.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool WriteTabFile(char* p0, Metadata* p1, char* p2);

    /// <summary>
    /// Two-argument jqa overload: an existing AllType* and an ALLTYPE_OWNERSHIP value.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe AllType* jqa(AllType* p0, ALLTYPE_OWNERSHIP p1);

    /// <summary>
    /// Parses leading whitespace, an optional sign and decimal digits: "42abc" gives 42, and "abc"
    /// gives 0, so a result of 0 does not tell "0" from text without digits.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int _wtol(char* p0);

    /// <summary>
    /// An ALLTYPE_TYPE in, a 32-bit int out.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int jya(ALLTYPE_TYPE p0);

    /// <summary>
    /// ThisCall on the MITableSessionMetadata storage at p0, taking a Metadata* and returning an
    /// MITableSessionMetadata*.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe MITableSessionMetadata* jyb(MITableSessionMetadata* p0, Metadata* p1);

    /// <summary>
    /// U2 marshals the char as an unsigned 16-bit value, so one UTF-16 code unit goes in and one
    /// comes out; a character outside the Basic Multilingual Plane needs two units and cannot pass
    /// in a single call.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U2)]
    internal static extern char jyc([MarshalAs(UnmanagedType.U2)] char p0);

    /// <summary>
    /// Parameterless; returns an MICHARSET, the type jye and kbb take and jyv returns.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern MICHARSET jyd();

    /// <summary>
    /// An MICHARSET in, a UTF-16 pointer out.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* jye(MICHARSET p0);

    /// <summary>
    /// Five-argument jxx overload: two UTF-16 strings in place of the MISpecification*.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe MITableMetadata* jxx(MITableMetadata* p0, char* p1, char* p2, Metadata* p3, MITableSessionMetadata* p4);

    /// <summary>
    /// ThisCall on the MITableMetadata at p0 with a UTF-16 string, returning a one-byte bool; jyg
    /// has the identical signature.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool jyf(MITableMetadata* p0, char* p1);

    /// <summary>
    /// ThisCall on the MITableMetadata at p0 with a UTF-16 string, returning a one-byte bool.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool jyg(MITableMetadata* p0, char* p1);

    /// <summary>
    /// ThisCall returning the cToolSettings* type that jyi accepts on the same instance type.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe cToolSettings* jyh(MITableMetadata* p0);

    /// <summary>
    /// ThisCall taking a cToolSettings*, the type jut and jyh return, and returning a one-byte
    /// bool.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool jyi(MITableMetadata* p0, cToolSettings* p1);

    /// <summary>
    /// ThisCall returning a UTF-16 pointer, the type jyk accepts on the same instance type.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* jyj(MITableMetadata* p0);

    /// <summary>
    /// ThisCall taking a UTF-16 string and returning a one-byte bool.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool jyk(MITableMetadata* p0, char* p1);

    /// <summary>
    /// ThisCall returning a DRECT*, while jym takes a DRECT by value.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe DRECT* jyl(MITableMetadata* p0);

    /// <summary>
    /// The DRECT is passed by value, so the callee gets its own copy and changes to it never reach
    /// the caller's struct.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool jym(MITableMetadata* p0, DRECT p1);

    /// <summary>
    /// ThisCall on the MITableMetadata at p0 taking an int, with no result.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void jyn(MITableMetadata* p0, int p1);

    /// <summary>
    /// ThisCall on the MITableMetadata at p0 taking a CSYS*, returning a one-byte bool.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool htz(MITableMetadata* p0, CSYS* p1);

    /// <summary>
    /// ThisCall on the MITableMetadata at p0 taking a 32-bit unsigned value, with no result.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void jyo(MITableMetadata* p0, uint p1);

    /// <summary>
    /// A UTF-16 string in, a FILETYPE out.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe FILETYPE jyp(char* p0);

    /// <summary>
    /// ThisCall taking and returning an MIColumnInfo*; jyr has the identical signature.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe MIColumnInfo* jyq(MITableMetadata* p0, MIColumnInfo* p1);

    /// <summary>
    /// ThisCall taking and returning an MIColumnInfo*.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe MIColumnInfo* jyr(MITableMetadata* p0, MIColumnInfo* p1);

    /// <summary>
    /// DPNT and LPNT are passed by value as copies, then a UTF-16 string; the result is a one-byte
    /// bool.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool jys(MITableMetadata* p0, DPNT p1, LPNT p2, char* p3);

    /// <summary>
    /// Two UTF-16 strings in, a 32-bit int out.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int jyt(char* p0, char* p1);

    /// <summary>
    /// Two UTF-16 strings and a FILETYPE in, nothing out.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void jyu(char* p0, char* p1, FILETYPE p2);

    /// <summary>
    /// A UTF-16 string in, an MICHARSET out.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe MICHARSET jyv(char* p0);

    /// <summary>
    /// Parameterless; returns a UTF-16 string pointer.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* GetGUID();

    /// <summary>
    /// Writes p0 in radix p2 (2 to 36) into p1 and returns p1; e.g. 255 in radix 16 gives "ff". No
    /// length is passed, so p1 needs room for 33 characters, the binary form of 4,294,967,295 plus
    /// the terminator.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* _ultow(uint p0, char* p1, int p2);

    /// <summary>
    /// Returns an MIWindow* from a window handle, metadata, document, application, one-byte flag
    /// and cbPrepareDC*; jyx takes the same list without the window handle.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe MIWindow* jyw(HWND__* p0, Metadata* p1, MIDocument* p2, MIApplication* p3, [MarshalAs(UnmanagedType.U1)] bool p4, cbPrepareDC* p5);

    /// <summary>
    /// Same as jyw without the leading window handle.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe MIWindow* jyx(Metadata* p0, MIDocument* p1, MIApplication* p2, [MarshalAs(UnmanagedType.U1)] bool p3, cbPrepareDC* p4);

    /// <summary>
    /// Parameterless; returns a DRAW_CTOOLS* pointer.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe DRAW_CTOOLS* jyy();

    /// <summary>
    /// Needs the BarTheme* from CreateBarTheme and returns a BarThemeVLayer*.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe BarThemeVLayer* jyz(MIDataAccessEngine* p0, OBJWINCLASSREC* p1, MIApplication* p2, BarTheme* p3, ViewLayerCallback* p4);

    /// <summary>
    /// Needs the GradSymbolTheme* from CreateGradSymbolTheme and returns a GradSymbolThemeVLayer*.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe GradSymbolThemeVLayer* jza(MIDataAccessEngine* p0, OBJWINCLASSREC* p1, MIApplication* p2, GradSymbolTheme* p3, ViewLayerCallback* p4);

    /// <summary>
    /// Needs the PieTheme* from CreatePieTheme and returns a PieThemeVLayer*.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe PieThemeVLayer* jzb(MIDataAccessEngine* p0, OBJWINCLASSREC* p1, MIApplication* p2, PieTheme* p3, ViewLayerCallback* p4);

    /// <summary>
    /// One DRECT* in, one-byte bool out.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool jzc(DRECT* p0);

    /// <summary>
    /// Two DRECT* pointers in, one-byte bool out.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool jzd(DRECT* p0, DRECT* p1);

    /// <summary>
    /// Overload taking a DotDensityTheme*; passing null as p0 is ambiguous against the
    /// ModifierTheme* form and needs a cast.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ThematicGeoModifier* CreateThematicGeoModifier(DotDensityTheme* p0, char* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

    /// <summary>
    /// Overload taking a ModifierTheme*, with the same string and one-byte flag that follow.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ThematicGeoModifier* CreateThematicGeoModifier(ModifierTheme* p0, char* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

    /// <summary>
    /// One of six jze overloads returning Legend*, chosen by the theme pointer type in p1; this one
    /// takes a DotDensityTheme* and one flag.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Legend* jze(GeoObjectRenderer* p0, DotDensityTheme* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

    /// <summary>
    /// jze overload for a GradSymbolTheme* with one flag.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Legend* jze(GeoObjectRenderer* p0, GradSymbolTheme* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

    /// <summary>
    /// jze overload for a PieTheme*, taking two flags and an MIApplication* after the theme.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Legend* jze(GeoObjectRenderer* p0, PieTheme* p1, [MarshalAs(UnmanagedType.U1)] bool p2, [MarshalAs(UnmanagedType.U1)] bool p3, MIApplication* p4);

    /// <summary>
    /// jze overload for a BarTheme*, with the same extra flags and application as the PieTheme*
    /// form.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Legend* jze(GeoObjectRenderer* p0, BarTheme* p1, [MarshalAs(UnmanagedType.U1)] bool p2, [MarshalAs(UnmanagedType.U1)] bool p3, MIApplication* p4);

    /// <summary>
    /// jze overload for an IndValueTheme* with one flag.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Legend* jze(GeoObjectRenderer* p0, IndValueTheme* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

    /// <summary>
    /// jze overload for a RangedTheme* with one flag.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Legend* jze(GeoObjectRenderer* p0, RangedTheme* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

    /// <summary>
    /// Returns an ExprPacket** from an int, the type CreateBarTheme and CreatePieTheme take as p1.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ExprPacket** CreateExprPackets(int p0);

    /// <summary>
    /// A UTF-16 string, a window class record and a callback in, a ClientDrawVLayer* out.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ClientDrawVLayer* jzf(char* p0, OBJWINCLASSREC* p1, ViewLayerCallback* p2);

    /// <summary>
    /// Parameterless; returns a CustomPropertyContainer* pointer.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CustomPropertyContainer* jzg();

    /// <summary>
    /// Each Leave must match an earlier Enter by the same thread; leaving a section the thread does
    /// not own can leave later waiters blocked.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void LeaveCriticalSection(_RTL_CRITICAL_SECTION* p0);

    /// <summary>
    /// Blocks until the calling thread owns the section. The owning thread may enter again and then
    /// needs one Leave per Enter, e.g. after two Enters another thread gets in only after two
    /// Leaves.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void EnterCriticalSection(_RTL_CRITICAL_SECTION* p0);

    /// <summary>
    /// Maps a ViewLayer* to a GeoVLayer*.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe GeoVLayer* jzh(ViewLayer* p0);

    /// <summary>
    /// Parameterless; returns an MIKeyListSet* pointer.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe MIKeyListSet* jzi();

    /// <summary>
    /// A DPNT*, a DRECT* and two doubles by value in, nothing out.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void jzj(DPNT* p0, DRECT* p1, double p2, double p3);

    /// <summary>
    /// Parameterless; returns a ViewLayerFilter* pointer.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ViewLayerFilter* CreateViewLayerFilterAll();

    /// <summary>
    /// Returns the VIEW_DOC* type that jxq takes, from a window callback, data engine and
    /// application.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe VIEW_DOC* jzk(ObjWinCallback* p0, MIDataAccessEngine* p1, MIApplication* p2);

    /// <summary>
    /// Two UTF-16 pointers, a 32-bit unsigned value and a third UTF-16 pointer in, a UTF-16 pointer
    /// out.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* jzl(char* p0, char* p1, uint p2, char* p3);

    /// <summary>
    /// A UTF-16 string in, one-byte bool out.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool jzm(char* p0);

    /// <summary>
    /// One cPen* in, one-byte bool out.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool jzn(cPen* p0);

    /// <summary>
    /// Two cPen* pointers in, one-byte bool out.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool jzo(cPen* p0, cPen* p1);

    /// <summary>
    /// Same leading arguments as CreateBarTheme, including the ExprPacket** from CreateExprPackets
    /// and its int count, but with one trailing short instead of two.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe PieTheme* CreatePieTheme(MITable* p0, ExprPacket** p1, int p2, MIUNIT p3, double p4, MIUNIT p5, short p6);

    /// <summary>
    /// Ten-argument CreateRangedTheme with three doubles after the flag; the other overload has
    /// nine arguments, so the argument count alone picks between them.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe RangedTheme* CreateRangedTheme(MITable* p0, EMIObjectType p1, ExprPacket* p2, [MarshalAs(UnmanagedType.U1)] bool p3, double p4, double p5, double p6, DISTMETHOD p7, int p8, cToolSettings* p9);

    /// <summary>
    /// Nine-argument CreateRangedTheme with one double followed by a second one-byte flag.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe RangedTheme* CreateRangedTheme(MITable* p0, EMIObjectType p1, ExprPacket* p2, [MarshalAs(UnmanagedType.U1)] bool p3, double p4, [MarshalAs(UnmanagedType.U1)] bool p5, DISTMETHOD p6, int p7, cToolSettings* p8);

    /// <summary>
    /// Five-argument jzp overload that also takes a Metadata* and an MIGridEngine*.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe RasterImageInfo* jzp(char* p0, Metadata* p1, MIRasterEngine* p2, MIGridEngine* p3, [MarshalAs(UnmanagedType.U1)] bool p4);

    /// <summary>
    /// Three-argument jzp overload: a UTF-16 string, a raster engine and a one-byte flag.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe RasterImageInfo* jzp(char* p0, MIRasterEngine* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

    /// <summary>
    /// Five-argument jpt overload building a cEffSymbol* from a short, a UTF-16 string, a uint, a
    /// cColor* and a short.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe cEffSymbol* jpt(short p0, char* p1, uint p2, cColor* p3, short p4);

    /// <summary>
    /// Five-argument jpu overload building a cFontSymbol* from shorts, a cFont* and a cColor*.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe cFontSymbol* jpu(short p0, cFont* p1, short p2, cColor* p3, short p4);

    /// <summary>
    /// Four-argument jpv overload building a cVectorSymbol* from shorts and a cColor*.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe cVectorSymbol* jpv(short p0, cColor* p1, short p2, short p3);

    /// <summary>
    /// A UTF-16 string, a 32-bit unsigned value and an int* slot in, one-byte bool out.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool jzq(char* p0, uint p1, int* p2);

    /// <summary>
    /// An LRECT* and an LPNT* in, nothing out.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void jzr(LRECT* p0, LPNT* p1);

    /// <summary>
    /// Returns a one-byte bool, with the LRECT* and the int* as output slots; the canvas and
    /// CXFORM* come from the same sources as for GetActualTextMBR.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool GetTextLabelLogMBR(MICanvas* p0, GeoObject* p1, CXFORM* p2, LPNT* p3, LRECT* p4, int* p5);

    /// <summary>
    /// Returns the MICanvas* that GetActualTextMBR and GetTextLabelLogMBR take, from an
    /// MIApplication*.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe MICanvas* jzs(MIApplication* p0);

    /// <summary>
    /// Parameterless; returns a GeoObjectHitTest* pointer.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe GeoObjectHitTest* jzt();

    /// <summary>
    /// Returns an MIAddTextTool* from select, general and add tool data, a window, an int and a
    /// tool status.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe MIAddTextTool* jzu(MISelectToolData* p0, MIToolData* p1, MIAddToolData* p2, MIWindow* p3, int p4, MIToolStatus* p5);

    /// <summary>
    /// One of many functions returning MITool*; this one takes tool data, a status and one one-byte
    /// flag, and kas has the same signature.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe MITool* jzv(MIToolData* p0, MIToolStatus* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

    /// <summary>
    /// Tool data, status and three one-byte flags; jzx, jzy, jzz, kaa, kab and kac share this exact
    /// signature, so only the name selects among them.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe MITool* jzw(MIToolData* p0, MIToolStatus* p1, [MarshalAs(UnmanagedType.U1)] bool p2, [MarshalAs(UnmanagedType.U1)] bool p3, [MarshalAs(UnmanagedType.U1)] bool p4);

    /// <summary>
    /// Same three-flag signature as jzw.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe MITool* jzx(MIToolData* p0, MIToolStatus* p1, [MarshalAs(UnmanagedType.U1)] bool p2, [MarshalAs(UnmanagedType.U1)] bool p3, [MarshalAs(UnmanagedType.U1)] bool p4);

    /// <summary>
    /// Same three-flag signature as jzw.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe MITool* jzy(MIToolData* p0, MIToolStatus* p1, [MarshalAs(UnmanagedType.U1)] bool p2, [MarshalAs(UnmanagedType.U1)] bool p3, [MarshalAs(UnmanagedType.U1)] bool p4);

    /// <summary>
    /// Same three-flag signature as jzw.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe MITool* jzz(MIToolData* p0, MIToolStatus* p1, [MarshalAs(UnmanagedType.U1)] bool p2, [MarshalAs(UnmanagedType.U1)] bool p3, [MarshalAs(UnmanagedType.U1)] bool p4);

    /// <summary>
    /// Same three-flag signature as jzw.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe MITool* kaa(MIToolData* p0, MIToolStatus* p1, [MarshalAs(UnmanagedType.U1)] bool p2, [MarshalAs(UnmanagedType.U1)] bool p3, [MarshalAs(UnmanagedType.U1)] bool p4);

    /// <summary>
    /// Same three-flag signature as jzw.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe MITool* kab(MIToolData* p0, MIToolStatus* p1, [MarshalAs(UnmanagedType.U1)] bool p2, [MarshalAs(UnmanagedType.U1)] bool p3, [MarshalAs(UnmanagedType.U1)] bool p4);

    /// <summary>
    /// Same three-flag signature as jzw.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe MITool* kac(MIToolData* p0, MIToolStatus* p1, [MarshalAs(UnmanagedType.U1)] bool p2, [MarshalAs(UnmanagedType.U1)] bool p3, [MarshalAs(UnmanagedType.U1)] bool p4);

    /// <summary>
    /// Takes select tool data ahead of the general tool data and status; kae, kaf, kag and kah add
    /// one trailing one-byte flag.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe MITool* kad(MISelectToolData* p0, MIToolData* p1, MIToolStatus* p2);

    /// <summary>
    /// Select tool data, tool data, status and one flag; kaf, kag and kah share this exact
    /// signature.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe MITool* kae(MISelectToolData* p0, MIToolData* p1, MIToolStatus* p2, [MarshalAs(UnmanagedType.U1)] bool p3);

    /// <summary>
    /// Same signature as kae.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe MITool* kaf(MISelectToolData* p0, MIToolData* p1, MIToolStatus* p2, [MarshalAs(UnmanagedType.U1)] bool p3);

    /// <summary>
    /// Same signature as kae.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe MITool* kag(MISelectToolData* p0, MIToolData* p1, MIToolStatus* p2, [MarshalAs(UnmanagedType.U1)] bool p3);

    /// <summary>
    /// Same signature as kae.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe MITool* kah(MISelectToolData* p0, MIToolData* p1, MIToolStatus* p2, [MarshalAs(UnmanagedType.U1)] bool p3);

    /// <summary>
    /// Takes add tool data between the tool data and status; kaj through kap add one trailing
    /// one-byte flag.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe MITool* kai(MIToolData* p0, MIAddToolData* p1, MIToolStatus* p2);

    /// <summary>
    /// Tool data, add tool data, status and one flag; kak, kal, kam, kan, kao and kap share this
    /// exact signature.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe MITool* kaj(MIToolData* p0, MIAddToolData* p1, MIToolStatus* p2, [MarshalAs(UnmanagedType.U1)] bool p3);

    /// <summary>
    /// Same signature as kaj.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe MITool* kak(MIToolData* p0, MIAddToolData* p1, MIToolStatus* p2, [MarshalAs(UnmanagedType.U1)] bool p3);

    /// <summary>
    /// Same signature as kaj.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe MITool* kal(MIToolData* p0, MIAddToolData* p1, MIToolStatus* p2, [MarshalAs(UnmanagedType.U1)] bool p3);

    /// <summary>
    /// Same signature as kaj.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe MITool* kam(MIToolData* p0, MIAddToolData* p1, MIToolStatus* p2, [MarshalAs(UnmanagedType.U1)] bool p3);

    /// <summary>
    /// Same signature as kaj.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe MITool* kan(MIToolData* p0, MIAddToolData* p1, MIToolStatus* p2, [MarshalAs(UnmanagedType.U1)] bool p3);

    /// <summary>
    /// Same signature as kaj.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe MITool* kao(MIToolData* p0, MIAddToolData* p1, MIToolStatus* p2, [MarshalAs(UnmanagedType.U1)] bool p3);

    /// <summary>
    /// Same signature as kaj.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe MITool* kap(MIToolData* p0, MIAddToolData* p1, MIToolStatus* p2, [MarshalAs(UnmanagedType.U1)] bool p3);

    /// <summary>
    /// Puts a one-byte flag first, ahead of tool data and status, and adds a second flag at the
    /// end.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe MITool* kaq([MarshalAs(UnmanagedType.U1)] bool p0, MIToolData* p1, MIToolStatus* p2, [MarshalAs(UnmanagedType.U1)] bool p3);

    /// <summary>
    /// Only tool data and status, with no flags.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe MITool* kar(MIToolData* p0, MIToolStatus* p1);

    /// <summary>
    /// Tool data, status and one flag, the same signature as jzv.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe MITool* kas(MIToolData* p0, MIToolStatus* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

    /// <summary>
    /// Parameterless; returns the Logger* that kau, kav, kaw and kax take as their instance.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Logger* kat();

    /// <summary>
    /// ThisCall on the Logger at p0 with one one-byte flag, returning a one-byte bool.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool kau(Logger* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    /// <summary>
    /// ThisCall on the Logger at p0 with no other argument, returning a one-byte bool.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool kav(Logger* p0);

    /// <summary>
    /// ThisCall on the Logger at p0 with a dw* argument, returning a one-byte bool.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool kaw(Logger* p0, dw* p1);

    /// <summary>
    /// ThisCall on the Logger at p0 returning a pointer of the same dw* type as its second
    /// argument.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe dw* kax(Logger* p0, dw* p1);

    /// <summary>
    /// Two doubles by value in, a double out.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern double kay(double p0, double p1);

    /// <summary>
    /// An LPNT*, an int and a raw bool* slot in, one-byte bool out; the bool* carries no U1
    /// marshalling, so whatever is stored there must be a one-byte 0 or 1.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool kaz(LPNT* p0, int p1, bool* p2);

    /// <summary>
    /// Two doubles and a SIGNIFICANTDIGITS value in, one-byte bool out.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool kba(double p0, double p1, SIGNIFICANTDIGITS p2);

    /// <summary>
    /// An MICHARSET in, a 32-bit int out.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int kbb(MICHARSET p0);

    /// <summary>
    /// Frees a GDI object such as a pen, brush, font or bitmap; it returns nonzero on success and 0
    /// if the handle is not valid or is still selected into a device context.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DeleteObject(void* p0);

    /// <summary>
    /// Takes a WMSMapDefinition*, the ImageStyles* that jpp returns and an MIRasterEngine*, and
    /// returns a WMSImageInfo*.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe WMSImageInfo* kbc(WMSMapDefinition* p0, ImageStyles* p1, MIRasterEngine* p2);

    /// <summary>
    /// Seven-argument jng overload: an eErrorLevel, an int, a string, a _GUID*, another int and two
    /// strings.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void jng(eErrorLevel p0, int p1, char* p2, _GUID* p3, int p4, char* p5, char* p6);

    /// <summary>
    /// Six-argument jng overload without the leading int; argument count picks between the two.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void jng(eErrorLevel p0, char* p1, _GUID* p2, int p3, char* p4, char* p5);

    /// <summary>
    /// Parameterless; returns an untyped pointer identifying the current fiber.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* _getFiberPtrId();

    /// <summary>
    /// Runs the C runtime's exit-time cleanup, such as atexit handlers and stream flushing, without
    /// ending the process.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _cexit();

    /// <summary>
    /// Suspends the calling thread for at least p0 milliseconds; 0 gives up the rest of the time
    /// slice to ready threads, and 0xFFFFFFFF waits with no timeout.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void Sleep(uint p0);

    /// <summary>
    /// Ends the process abnormally without running atexit handlers; it does not return.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void abort();

    /// <summary>
    /// Sets the value used by stack buffer-overrun checks; it has to run before any protected
    /// function is entered, or that function finds a different value when it checks on return.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void __security_init_cookie();

    /// <summary>
    /// Exception filter over an _EXCEPTION_POINTERS record; its int follows the filter convention
    /// where 1 runs the handler, 0 continues the search and -1 resumes execution.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    /// <summary>
    /// Calls the current terminate handler, which by default aborts the process; it does not
    /// return.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void terminate();
}
