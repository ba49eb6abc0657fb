/*
 * Declares the managed-to-native boundary for a raster library. Every member is a P/Invoke
 * signature into MIRasterAPI.dll, MIRasterUtility.dll or kernel32, apart from one sample-count
 * constant. Datasets, info records, iterators, interpolators and progress trackers are all plain
 * UInt32 handles. Open, create and Begin calls hand a handle back through an out or ref parameter,
 * and the query, read, write and End calls take it back in as an argument. Most calls report
 * status as an int, while variable-size results come back as raw IntPtr values that callers unpack
 * with the Marshal class and hand to the release entry points. Many long-running operations take
 * an optional trailing tracker handle, which defaults to UInt32.MaxValue in most signatures.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace TeltaTro.RasterEngine.Common
{
  [SuppressUnmanagedCodeSecurity]
  internal static partial class NativeMethods
  {
    /// <summary>
    /// Supplies the default for the nSampleCount argument of MIR_GetLineStats. A const used as an
    /// optional-parameter default is copied into each call site that omits the argument, so callers
    /// have to be recompiled to pick up a new value.
    /// </summary>
    internal const int m_nSampleCount = 100;

    #region LoadLibrary function.

    /// <summary>
    /// Loads the specified module into the address space of the calling process. 
    /// The specified module may cause other modules to be loaded. 
    /// See: http://msdn.microsoft.com/en-us/library/windows/desktop/ms684175(v=vs.85).aspx
    /// </summary>
    /// <param name="lpFileName">The name of the module to load.</param>
    /// <returns>If the function succeeds, the return value is the module handle if successful, or NULL otherwise. Call GetLastError for extended error information.</returns>
    [DllImport("kernel32", CharSet = CharSet.Unicode, SetLastError = true)]
    static extern IntPtr LoadLibrary(string lpFileName);
    #endregion

    #region Raster Open Functions.
    /// <summary>
    /// The URL is marshaled as a null-terminated UTF-16 string, and the new dataset handle comes
    /// back through nDatasetHandle while the int result carries the status. Cdecl makes the caller
    /// clean the stack, matching the native exports; a mismatched convention would unbalance the
    /// stack on every call. When nTrackerHandle is omitted, UInt32.MaxValue is passed.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_OpenRasterReadOnly([In, MarshalAs(UnmanagedType.LPWStr)] string pwsFileUrl,
      out UInt32 nDatasetHandle, RasterCacheMode eCacheMode, RasterFieldType eMountAsFieldType, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// Hands back a dataset handle exactly as MIR_OpenRasterReadOnly does. Nothing in the UInt32
    /// type distinguishes a handle from this call from a read-only one, so the caller has to track
    /// which open produced it before using a write-side Begin call.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_OpenRasterEditCell([In, MarshalAs(UnmanagedType.LPWStr)] string pwsFileUrl,
      out UInt32 nDatasetHandle, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// finalizationOptions is a raw IntPtr here, whereas MIR_Merge and MIR_Calculate take a
    /// FinalizationOptionsInternal struct by value. Any options must therefore already sit in
    /// unmanaged memory, for example written with Marshal.StructureToPtr, and that memory has to
    /// stay allocated until this call returns.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_CloseRaster(UInt32 nDatasetHandle, IntPtr finalizationOptions, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// Parameter order differs from the open calls: the out handle comes first and the URL second.
    /// nInfoHandle takes an info handle of the kind produced by MIR_CreateBasicInfo, MIR_CreateInfo
    /// or MIR_GetInfo.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_CreateRaster(out UInt32 nDatasetHandle, [In, MarshalAs(UnmanagedType.LPWStr)] string pwsFileUrl,
      [In, MarshalAs(UnmanagedType.LPWStr)] string pwsDriver, UInt32 nInfoHandle, RasterCacheMode eCacheMode, UInt32 nTrackerHandle = UInt32.MaxValue);
    #endregion

    #region Information functions.

    /// <summary>
    /// The column and row counts are unsigned 64-bit, while nFieldCount is 32-bit, and the
    /// coordinate system travels as UTF-16 text. The resulting info handle arrives through the out
    /// parameter. MIR_ReleaseRasterInfo is the declared entry point that takes an info handle back.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_CreateBasicInfo(out UInt32 nInfoHandle, double dOriginX, double dOriginY, double dCellSizeX, double dCellSizeY,
      UInt64 nColumns, UInt64 nRows, [In, MarshalAs(UnmanagedType.LPWStr)] string sCoordinateSystem, UInt32 nFieldCount);

    /// <summary>
    /// Produces an info handle with no geometry arguments at all. MIR_SetInfoFieldCount,
    /// MIR_UpdateFieldInfo and MIR_UpdateBandInfo each take such a handle first and carry the
    /// count, per-field and per-band settings this call lacks.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_CreateInfo(out UInt32 nInfoHandle);

    /// <summary>
    /// Takes the same info handle as the update calls below. Field indices throughout this class
    /// are UInt32, so a negative index cannot be expressed in any of these calls.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_SetInfoFieldCount(UInt32 nInfoHandle, UInt32 nFieldCount);

    /// <summary>
    /// The field name crosses as UTF-16. Compression method and level travel as an enum and a
    /// signed 32-bit value, and the band count for the field is set in the same call.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_UpdateFieldInfo(UInt32 nInfoHandle, UInt32 nFieldIndx, RasterFieldType nType,
      [In, MarshalAs(UnmanagedType.LPWStr)] string fieldName, RasterCompressionType nCompressionMethod, Int32 nCompressionLevel, UInt32 nBandCount);

    /// <summary>
    /// bDiscreteValue has no MarshalAs attribute, so the marshaler sends it as a four-byte Win32
    /// BOOL (nonzero for true). Most other flags in this class are declared as one-byte I1 or U1
    /// values.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_UpdateBandInfo(UInt32 nInfoHandle, UInt32 nFieldIndx, UInt32 nBandIndx,
      [In, MarshalAs(UnmanagedType.LPWStr)] string bandName, RasterBandDataType nDataType, bool bDiscreteValue);



    /// <summary>
    /// ppRasterInfo is passed by reference so the native side can store a pointer in the caller's
    /// variable. The result is an unmanaged address, not a marshaled struct, so the caller copies
    /// the data out, for example with Marshal.PtrToStructure, before using it.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_RasterInfo(UInt32 nInfoHandle, ref IntPtr ppRasterInfo);

    /// <summary>
    /// Returns the count itself rather than a status code, so this signature has no separate error
    /// channel. The count is per info handle.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern UInt32 MIR_InfoFieldCount(UInt32 nInfoHandle);

    /// <summary>
    /// Uses the same ref IntPtr out-pointer pattern as MIR_RasterInfo, with the record selected by
    /// nField.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_FieldInfo(UInt32 nInfoHandle, UInt32 nField, ref IntPtr ppFieldInfo);

    /// <summary>
    /// The band count for one field of an info handle is returned directly. MIR_GetFieldBandCount,
    /// by contrast, takes a dataset handle and reports its count through an out parameter next to
    /// an int status.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern UInt32 MIR_InfoBandCount(UInt32 nInfoHandle, UInt32 nField);

    /// <summary>
    /// Addresses a band by both field and band index. As with the other info accessors, the caller
    /// receives a raw pointer through ref IntPtr and must copy the data out.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_BandInfo(UInt32 nInfoHandle, UInt32 nField, UInt32 nBand, ref IntPtr ppBandInfo);

    /// <summary>
    /// Event counts are kept per field. An index chosen from this count feeds MIR_EventInfo,
    /// MIR_InfoLevelCount and MIR_LevelInfo together with the same field index.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern UInt32 MIR_InfoEventCount(UInt32 nInfoHandle, UInt32 nField);

    /// <summary>
    /// Uses three-level addressing (info handle, field, event) and returns its record through the
    /// ref IntPtr pattern.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_EventInfo(UInt32 nInfoHandle, UInt32 nField, UInt32 nEvent, ref IntPtr ppEventInfo);

    /// <summary>
    /// This is the deepest count in the info hierarchy and needs both field and event, so code that
    /// walks every level nests three loops: field, then event, then level.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern UInt32 MIR_InfoLevelCount(UInt32 nInfoHandle, UInt32 nField, UInt32 nEvent);

    /// <summary>
    /// Four indices select one level record. For example, field 0, event 1, level 2 is passed as
    /// (handle, 0, 1, 2, ref p), with p receiving the record address.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_LevelInfo(UInt32 nInfoHandle, UInt32 nField, UInt32 nEvent, UInt32 nLevel, ref IntPtr ppLevelInfo);

    /// <summary>
    /// Produces an info handle straight from a file path without opening a dataset handle first.
    /// The handle is the same UInt32 kind the info accessors above accept.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_GetInfo([In, MarshalAs(UnmanagedType.LPWStr)] string pwsFileUrl, out UInt32 nInfoHandle, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// Works on an already-open dataset: a handle from one of the open or create calls goes in, and
    /// an info handle comes out.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_GetOpenInfo(UInt32 nDatasetHandle, out UInt32 nInfoHandle, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// Takes the statistics pointer by reference, just as MIR_GetStatistics and
    /// MIR_ComputeStatistics receive it, so the caller passes the very variable those calls filled.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_ReleaseStatistics(ref IntPtr ppStats);

    /// <summary>
    /// bRecalculateIfInvalid crosses as a single byte because of the I1 attribute. binCount and
    /// nTrackerHandle both default to UInt32.MaxValue when omitted. nResolution is signed, unlike
    /// the field and band indices, so negative values can be passed. ppStats is an in/out pointer
    /// slot, not a marshaled struct.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_GetStatistics(UInt32 nDatasetHandle, UInt32 nField, UInt32 nBand, Int32 nResolution,
      ref IntPtr ppStats, RasterStatisticsMode mode, [MarshalAs(UnmanagedType.I1)] bool bRecalculateIfInvalid,
      UInt32 binCount = UInt32.MaxValue, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// Adds a time window as two Int64 values ahead of the pointer slot and drops the recalculate
    /// flag. The mode, bin count and tracker handle otherwise line up with MIR_GetStatistics.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_ComputeStatistics(UInt32 nDatasetHandle, UInt32 nField, UInt32 nBand, Int32 nResolution,
      Int64 nFirstTime, Int64 nLatestTime, ref IntPtr ppStats, RasterStatisticsMode nMode, UInt32 binCount = UInt32.MaxValue,
      UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// The count comes through the out parameter, while the int result is only the status. Driver
    /// indices given to MIR_GetDriverID are UInt32 values.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_GetDriverCount(out UInt32 nDriverCount);

    /// <summary>
    /// The ID arrives as a raw IntPtr, so no string conversion happens during the call; turning it
    /// into text needs Marshal.PtrToStringAnsi, in line with the Ansi CharSet declared here.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_GetDriverID(UInt32 nDriver, out IntPtr sDriverID);

    /// <summary>
    /// DriverCapabilitiesInternal is returned through out, so the marshaler copies the native
    /// struct into a managed value after the call. This variant is keyed by a dataset handle, while
    /// the ByID variant is keyed by a driver string.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_GetDriverCapabilities(UInt32 nDatasetHandle, out DriverCapabilitiesInternal cDriverCaps);

    /// <summary>
    /// driverId is marshaled as ANSI. With BestFitMapping turned off and ThrowOnUnmappableChar
    /// turned on, a character that has no ANSI equivalent makes the marshaler throw instead of
    /// silently substituting a look-alike or '?'.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
    public static extern int MIR_GetDriverCapabilitiesByID([In] string driverId, out DriverCapabilitiesInternal cDriverCaps);
    #endregion

    #region Raster Random Access Cell Iterator.
    /// <summary>
    /// The field, a start and end time, and a signed resolution select what the iterator covers.
    /// bGridCellCoords is sent as one unsigned byte and defaults to false. The handle returned
    /// through nItHandle is the one the MIR_GetCellRANIter overloads and MIR_RCI_End take.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_RCI_BeginRead(UInt32 nRasterHandle, out UInt32 nItHandle,
      UInt32 nField, Int64 nStartTime, Int64 nEndTime, Int32 nResolution, [MarshalAs(UnmanagedType.U1)] bool bGridCellCoords = false);

    /// <summary>
    /// The write-side Begin call has no time window and no resolution. Its handle goes to the
    /// MIR_SetCellRANIter overloads.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_RCI_BeginWrite(UInt32 nRasterHandle, out UInt32 nItHandle, UInt32 nField, [MarshalAs(UnmanagedType.U1)] bool bGridCellCoords = false);

    /// <summary>
    /// All MIR_GetCellRANIter overloads share one managed name, and EntryPoint maps each one to a
    /// type-specific export. C# picks the overload from the type of the out variable, so out float
    /// binds MIR_RCI_GetCellR4 and out sbyte binds MIR_RCI_GetCellI1. Both the return value and
    /// bValid are one-byte booleans because of the I1 attributes.
    /// </summary>
    [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RCI_GetCellI1", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    public static extern bool MIR_GetCellRANIter(UInt32 nItHandle, UInt32 nBand, Int64 nCellX, Int64 nCellY,
      out SByte value, [MarshalAs(UnmanagedType.I1)] out bool bValid);

    /// <summary>
    /// An Int16 variable selects the I2 export. Cell coordinates are signed 64-bit values, so
    /// negative cell positions can be passed.
    /// </summary>
    [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RCI_GetCellI2", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    public static extern bool MIR_GetCellRANIter(UInt32 nItHandle, UInt32 nBand, Int64 nCellX, Int64 nCellY,
      out Int16 value, [MarshalAs(UnmanagedType.I1)] out bool bValid);

    /// <summary>
    /// An Int32 variable selects the I4 export. A variable whose type has no overload, such as
    /// decimal, fails to compile rather than being converted silently.
    /// </summary>
    [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RCI_GetCellI4", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    public static extern bool MIR_GetCellRANIter(UInt32 nItHandle, UInt32 nBand, Int64 nCellX, Int64 nCellY,
      out Int32 value, [MarshalAs(UnmanagedType.I1)] out bool bValid);

    /// <summary>
    /// An Int64 variable selects the MIR_RCI_GetCellI8 export.
    /// </summary>
    [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RCI_GetCellI8", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    public static extern bool MIR_GetCellRANIter(UInt32 nItHandle, UInt32 nBand, Int64 nCellX, Int64 nCellY,
      out Int64 value, [MarshalAs(UnmanagedType.I1)] out bool bValid);

    /// <summary>
    /// A byte variable maps to UI1, while an sbyte maps to I1, so the signedness of the caller's
    /// variable decides which native reader runs.
    /// </summary>
    [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RCI_GetCellUI1", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    public static extern bool MIR_GetCellRANIter(UInt32 nItHandle, UInt32 nBand, Int64 nCellX, Int64 nCellY,
      out Byte value, [MarshalAs(UnmanagedType.I1)] out bool bValid);

    /// <summary>
    /// Every numeric argument is passed by reference, including inputs such as the world
    /// coordinates, so the native side receives pointers to the caller's variables and any value it
    /// writes shows up in them. ppsXMLReport receives a raw address that must be read with a
    /// Marshal.PtrToString method. bUseScale and bUseNearest have no MarshalAs, so each crosses as
    /// a four-byte BOOL. psCSYS must point to memory the caller has already prepared.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_WorldPointValueReport(ref UInt32 nRasterHandle, ref double dWorldX, ref double dWorldY, [Out] out IntPtr ppsXMLReport,
      ref UInt32 nCols, ref UInt32 nRows, ref int nField, ref int nBand, ref Int64 nStartTime, ref Int64 nEndTime, ref int nResolution, ref double dScale,
      ref bool bUseScale, IntPtr psCSYS, ref InterpolationMethod eUVIMethod, ref bool bUseNearest);

    /// <summary>
    /// A UInt16 variable selects the UI2 export.
    /// </summary>
    [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RCI_GetCellUI2", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    public static extern bool MIR_GetCellRANIter(UInt32 nItHandle, UInt32 nBand, Int64 nCellX, Int64 nCellY,
      out UInt16 value, [MarshalAs(UnmanagedType.I1)] out bool bValid);

    /// <summary>
    /// A UInt32 variable selects the UI4 export.
    /// </summary>
    [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RCI_GetCellUI4", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    public static extern bool MIR_GetCellRANIter(UInt32 nItHandle, UInt32 nBand, Int64 nCellX, Int64 nCellY,
      out UInt32 value, [MarshalAs(UnmanagedType.I1)] out bool bValid);

    /// <summary>
    /// A UInt64 variable selects the UI8 export.
    /// </summary>
    [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RCI_GetCellUI8", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    public static extern bool MIR_GetCellRANIter(UInt32 nItHandle, UInt32 nBand, Int64 nCellX, Int64 nCellY,
      out UInt64 value, [MarshalAs(UnmanagedType.I1)] out bool bValid);

    /// <summary>
    /// A float variable selects the R4 export; float literals need the f suffix, or the double
    /// overload below is chosen instead.
    /// </summary>
    [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RCI_GetCellR4", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    public static extern bool MIR_GetCellRANIter(UInt32 nItHandle, UInt32 nBand, Int64 nCellX, Int64 nCellY,
      out float value, [MarshalAs(UnmanagedType.I1)] out bool bValid);

    /// <summary>
    /// A double variable selects the R8 export, which is also what an unsuffixed floating literal
    /// in a local variable binds to.
    /// </summary>
    [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RCI_GetCellR8", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    public static extern bool MIR_GetCellRANIter(UInt32 nItHandle, UInt32 nBand, Int64 nCellX, Int64 nCellY,
      out Double value, [MarshalAs(UnmanagedType.I1)] out bool bValid);

    /// <summary>
    /// The setters mirror the getters but pass value and bValid by ref, so the marshaler hands the
    /// native side pointers to the caller's variables, and both must be assigned before the call.
    /// Overloads are again chosen by the variable's type; for example, ref short selects
    /// MIR_RCI_SetCellI2.
    /// </summary>
    [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RCI_SetCellI1", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    public static extern bool MIR_SetCellRANIter(UInt32 nItHandle, UInt32 nBand, Int64 nCellX, Int64 nCellY,
      ref SByte value, [MarshalAs(UnmanagedType.I1)] ref bool bValid);

    /// <summary>
    /// A ref Int16 variable routes to MIR_RCI_SetCellI2.
    /// </summary>
    [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RCI_SetCellI2", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    public static extern bool MIR_SetCellRANIter(UInt32 nItHandle, UInt32 nBand, Int64 nCellX, Int64 nCellY,
      ref Int16 value, [MarshalAs(UnmanagedType.I1)] ref bool bValid);

    /// <summary>
    /// A ref Int32 variable routes to MIR_RCI_SetCellI4.
    /// </summary>
    [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RCI_SetCellI4", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    public static extern bool MIR_SetCellRANIter(UInt32 nItHandle, UInt32 nBand, Int64 nCellX, Int64 nCellY,
      ref Int32 value, [MarshalAs(UnmanagedType.I1)] ref bool bValid);

    /// <summary>
    /// A ref Int64 variable routes to MIR_RCI_SetCellI8.
    /// </summary>
    [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RCI_SetCellI8", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    public static extern bool MIR_SetCellRANIter(UInt32 nItHandle, UInt32 nBand, Int64 nCellX, Int64 nCellY,
      ref Int64 value, [MarshalAs(UnmanagedType.I1)] ref bool bValid);

    /// <summary>
    /// A ref byte variable routes to the unsigned UI1 export, not I1.
    /// </summary>
    [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RCI_SetCellUI1", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    public static extern bool MIR_SetCellRANIter(UInt32 nItHandle, UInt32 nBand, Int64 nCellX, Int64 nCellY,
      ref Byte value, [MarshalAs(UnmanagedType.I1)] ref bool bValid);

    /// <summary>
    /// A ref UInt16 variable routes to MIR_RCI_SetCellUI2.
    /// </summary>
    [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RCI_SetCellUI2", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    public static extern bool MIR_SetCellRANIter(UInt32 nItHandle, UInt32 nBand, Int64 nCellX, Int64 nCellY,
      ref UInt16 value, [MarshalAs(UnmanagedType.I1)] ref bool bValid);

    /// <summary>
    /// A ref UInt32 variable routes to MIR_RCI_SetCellUI4.
    /// </summary>
    [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RCI_SetCellUI4", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    public static extern bool MIR_SetCellRANIter(UInt32 nItHandle, UInt32 nBand, Int64 nCellX, Int64 nCellY,
      ref UInt32 value, [MarshalAs(UnmanagedType.I1)] ref bool bValid);

    /// <summary>
    /// A ref UInt64 variable routes to MIR_RCI_SetCellUI8.
    /// </summary>
    [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RCI_SetCellUI8", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    public static extern bool MIR_SetCellRANIter(UInt32 nItHandle, UInt32 nBand, Int64 nCellX, Int64 nCellY,
      ref UInt64 value, [MarshalAs(UnmanagedType.I1)] ref bool bValid);

    /// <summary>
    /// A ref float variable routes to MIR_RCI_SetCellR4.
    /// </summary>
    [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RCI_SetCellR4", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    public static extern bool MIR_SetCellRANIter(UInt32 nItHandle, UInt32 nBand, Int64 nCellX, Int64 nCellY,
      ref float fValue, [MarshalAs(UnmanagedType.I1)] ref bool bValid);

    /// <summary>
    /// A ref double variable routes to MIR_RCI_SetCellR8.
    /// </summary>
    [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RCI_SetCellR8", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    public static extern bool MIR_SetCellRANIter(UInt32 nItHandle, UInt32 nBand, Int64 nCellX, Int64 nCellY,
      ref Double fValue, [MarshalAs(UnmanagedType.I1)] ref bool bValid);

    /// <summary>
    /// Takes the iterator handle produced by either RCI Begin call and returns an int status.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_RCI_End(UInt32 nItHandle);
    #endregion

    #region Raster Sequential Tiled Cell Iterator.
    /// <summary>
    /// Unlike most tracker parameters in this class, nTrackerHandle here defaults to 0 rather than
    /// UInt32.MaxValue, so omitting the argument passes zero.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_STCI_BeginRead(UInt32 nRasterHandle, out UInt32 nItHandle, UInt32 nField, Int64 nStartTime, Int64 nEndTime, Int32 nResolution,
      UInt32 nTrackerHandle = (UInt32)(0));

    /// <summary>
    /// The write-side Begin call also defaults nTrackerHandle to 0.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_STCI_BeginWrite(UInt32 nRasterHandle, out UInt32 nItHandle, UInt32 nField, UInt32 nTrackerHandle = (UInt32)(0));

    /// <summary>
    /// Returns only an int status. The coordinates and size of the current tile are queried
    /// separately through MIR_STCI_TileCoord and MIR_STCI_TileSize.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_STCI_NextTile(UInt32 nItHandle);

    /// <summary>
    /// Reports the tile origin as signed 64-bit X and Y values, while MIR_STCI_TileSize reports
    /// extents as unsigned 32-bit values.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_STCI_TileCoord(UInt32 nItHandle, out Int64 nX, out Int64 nY);

    /// <summary>
    /// Because the extents are UInt32, the signature alone caps one tile side at UInt32.MaxValue
    /// cells.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_STCI_TileSize(UInt32 nItHandle, out UInt32 nX, out UInt32 nY);

    /// <summary>
    /// bIsDecimated crosses as one unsigned byte (U1), and the decimation factor as a UInt32.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_STCI_TileDecimation(UInt32 nItHandle, [MarshalAs(UnmanagedType.U1)] out bool bIsDecimated, out UInt32 nDecimation);

    /// <summary>
    /// Declared without public, so only code inside NativeMethods can call it. It returns two raw
    /// pointers, ppData and ppValid, which the caller has to read with Marshal.Copy or a similar
    /// API.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern int MIR_STCI_GetTile(UInt32 nItHandle, UInt32 nBand, out IntPtr ppData, out IntPtr ppValid, RasterBandDataType nDestDataType);

    /// <summary>
    /// Sequential reads address a cell by one UInt32 nPos instead of X and Y. Overload selection
    /// works as with MIR_GetCellRANIter; for example, out double binds MIR_STCI_GetR8.
    /// </summary>
    [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_STCI_GetI1", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    public static extern bool MIR_GetCellSEQIter(UInt32 nItHandle, UInt32 nBand, UInt32 nPos,
      out SByte fValue, [MarshalAs(UnmanagedType.I1)] out bool bValid);

    /// <summary>
    /// An Int16 variable selects MIR_STCI_GetI2.
    /// </summary>
    [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_STCI_GetI2", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    public static extern bool MIR_GetCellSEQIter(UInt32 nItHandle, UInt32 nBand, UInt32 nPos,
      out Int16 fValue, [MarshalAs(UnmanagedType.I1)] out bool bValid);

    /// <summary>
    /// An Int32 variable selects MIR_STCI_GetI4.
    /// </summary>
    [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_STCI_GetI4", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    public static extern bool MIR_GetCellSEQIter(UInt32 nItHandle, UInt32 nBand, UInt32 nPos,
      out Int32 fValue, [MarshalAs(UnmanagedType.I1)] out bool bValid);

    /// <summary>
    /// An Int64 variable selects MIR_STCI_GetI8.
    /// </summary>
    [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_STCI_GetI8", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    public static extern bool MIR_GetCellSEQIter(UInt32 nItHandle, UInt32 nBand, UInt32 nPos,
      out Int64 fValue, [MarshalAs(UnmanagedType.I1)] out bool bValid);

    /// <summary>
    /// A byte variable selects the unsigned MIR_STCI_GetUI1 export.
    /// </summary>
    [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_STCI_GetUI1", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    public static extern bool MIR_GetCellSEQIter(UInt32 nItHandle, UInt32 nBand, UInt32 nPos,
      out Byte fValue, [MarshalAs(UnmanagedType.I1)] out bool bValid);

    /// <summary>
    /// A UInt16 variable selects MIR_STCI_GetUI2.
    /// </summary>
    [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_STCI_GetUI2", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    public static extern bool MIR_GetCellSEQIter(UInt32 nItHandle, UInt32 nBand, UInt32 nPos,
      out UInt16 fValue, [MarshalAs(UnmanagedType.I1)] out bool bValid);

    /// <summary>
    /// A UInt32 variable selects MIR_STCI_GetUI4.
    /// </summary>
    [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_STCI_GetUI4", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    public static extern bool MIR_GetCellSEQIter(UInt32 nItHandle, UInt32 nBand, UInt32 nPos,
      out UInt32 fValue, [MarshalAs(UnmanagedType.I1)] out bool bValid);

    /// <summary>
    /// A UInt64 variable selects MIR_STCI_GetUI8.
    /// </summary>
    [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_STCI_GetUI8", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    public static extern bool MIR_GetCellSEQIter(UInt32 nItHandle, UInt32 nBand, UInt32 nPos,
      out UInt64 fValue, [MarshalAs(UnmanagedType.I1)] out bool bValid);

    /// <summary>
    /// A float variable selects MIR_STCI_GetR4.
    /// </summary>
    [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_STCI_GetR4", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    public static extern bool MIR_GetCellSEQIter(UInt32 nItHandle, UInt32 nBand, UInt32 nPos,
      out float fValue, [MarshalAs(UnmanagedType.I1)] out bool bValid);

    /// <summary>
    /// A double variable selects MIR_STCI_GetR8.
    /// </summary>
    [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_STCI_GetR8", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    public static extern bool MIR_GetCellSEQIter(UInt32 nItHandle, UInt32 nBand, UInt32 nPos,
      out double fValue, [MarshalAs(UnmanagedType.I1)] out bool bValid);

    /// <summary>
    /// Takes the handle from either STCI Begin call.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_STCI_End(UInt32 nItHandle);
    #endregion

    #region Raster Miscellaneous Query Functions.
    /// <summary>
    /// The band count for one field of an open dataset comes back through out, with the int result
    /// as the status.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_GetFieldBandCount(UInt32 nDatasetHandle, UInt32 nField, out UInt32 nBandCount);

    /// <summary>
    /// Relates two open datasets. The X and Y offsets come back as signed 64-bit values, so a
    /// source that lies before the target's origin can be reported.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_GetCellOffsetFromSource(UInt32 nRasterHandle, UInt32 nField, UInt32 nSrcRasterHandle,
      UInt32 nSrcField, out Int64 nXOffset, out Int64 nYOffset);

    /// <summary>
    /// Private block read addressed by a signed start column and row plus unsigned 64-bit extents.
    /// Both results are raw pointers that the caller reads and later releases.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern int MIR_ReadGridBlock(UInt32 nDatasetHandle, out IntPtr pData, out IntPtr pValid, RasterBandDataType nDestDataType,
      Int64 nCol, Int64 nRow, UInt64 nCols, UInt64 nRows, UInt32 nField, UInt32 nBand);

    /// <summary>
    /// Appends resolution and a first and last time to the MIR_ReadGridBlock argument list. Every
    /// argument up to nBand is identical, so switching between the two only needs those three extra
    /// values.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern int MIR_ReadGridBlock_t(UInt32 nDatasetHandle, out IntPtr pData, out IntPtr pValid, RasterBandDataType nDestDataType,
      Int64 nCol, Int64 nRow, UInt64 nCols, UInt64 nRows, UInt32 nField, UInt32 nBand, Int32 nResolution, Int64 nFirstTime, Int64 nLastTime);

    /// <summary>
    /// bValid is declared as a byte with I1 marshaling, so callers test it against zero rather than
    /// receiving a bool. The out data type and byte size come back with ppData and are what let a
    /// caller interpret the bytes at that pointer.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern int MIR_ReadGridCell(UInt32 nDatasetHandle, out IntPtr ppData, [MarshalAs(UnmanagedType.I1)] out byte bValid,
      out RasterBandDataType nDataType, out UInt32 nDataSize, Int64 nCol, Int64 nRow, UInt32 nField, UInt32 nBand);

    /// <summary>
    /// Time- and resolution-aware form of MIR_ReadGridCell, with the same five out values in the
    /// same order.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern int MIR_ReadGridCell_t(UInt32 nDatasetHandle, out IntPtr ppData, [MarshalAs(UnmanagedType.I1)] out byte bValid,
      out RasterBandDataType nDataType, out UInt32 nDataSize, Int64 nCol, Int64 nRow, UInt32 nField, UInt32 nBand, Int32 nResolution,
      Int64 nFirstTime, Int64 nLastTime);

    /// <summary>
    /// Takes a RasterBandDataType and returns an int directly rather than a status plus an out
    /// value.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_DataTypeSizeInBits(RasterBandDataType nDataType);

    /// <summary>
    /// Takes only a UTF-16 path and returns an int.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_VerifyRaster([In, MarshalAs(UnmanagedType.LPWStr)] string pwsFileUrl);

    /// <summary>
    /// Byte-size counterpart of MIR_DataTypeSizeInBits, with the same signature shape.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_DataTypeSizeInBytes(RasterBandDataType nDataType);

    /// <summary>
    /// Class-table fields are addressed by dataset, raster field and table field. nField picks the
    /// raster field, and the count returned here is per raster field.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_ClassTableGetFieldCount(UInt32 nDatasetHandle, UInt32 nField, out UInt32 nFieldCount);

    /// <summary>
    /// Private; the field name comes back as a raw pointer rather than a managed string.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern int MIR_ClassTableGetFieldName(UInt32 nDatasetHandle, UInt32 nField,
      UInt32 nTableField, out IntPtr ppszFieldName);

    /// <summary>
    /// Reports the data type of one table field as a RasterBandDataType through out.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_ClassTableGetFieldDataType(UInt32 nDatasetHandle, UInt32 nField, UInt32 nTableField, out RasterBandDataType nDataType);

    /// <summary>
    /// The record count is per raster field and is reported through out.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_ClassTableGetRecordCount(UInt32 nDatasetHandle, UInt32 nField, out UInt32 nRecordCount);

    /// <summary>
    /// ppData is ref rather than out, so the caller's current value goes in as well as coming back.
    /// The data type and size describe the bytes at the returned pointer.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern int MIR_ClassTableGetRecord(UInt32 nDatasetHandle, UInt32 nField, UInt32 nTableField, UInt32 nRecord,
      ref IntPtr ppData, out RasterBandDataType nDataType, out UInt32 nDataSize);

    /// <summary>
    /// Works on an info handle rather than a dataset handle. The field name crosses as UTF-16, and
    /// nElementSize defaults to 0 when omitted.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_TableInfoAddField(UInt32 nInfoHandle, UInt32 nField, TableFieldType nFieldType,
      [In, MarshalAs(UnmanagedType.LPWStr)] string pszFieldName, RasterBandDataType nDataType, UInt32 nElementSize = 0);

    /// <summary>
    /// Takes the record count by value on a dataset handle and field.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_ClassTableSetRecordCount(UInt32 nDatasetHandle, UInt32 nField, UInt32 nRecords);

    /// <summary>
    /// Write counterpart of MIR_ClassTableGetRecord. pData must point at nDataSize bytes of
    /// unmanaged memory laid out as nDataType, and that memory has to stay allocated until the call
    /// returns.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern int MIR_ClassTableSetRecord(UInt32 nDatasetHandle, UInt32 nField, UInt32 nTableField, UInt32 nRecord, 
      IntPtr pData, RasterBandDataType nDataType, UInt32 nDataSize);

    /// <summary>
    /// Looks up a table field by TableFieldType and returns its index through out.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_ClassTableFindField(UInt32 nDatasetHandle, UInt32 nField, 
      TableFieldType eType, out UInt32 nTableField);

    /// <summary>
    /// Same lookup by TableFieldType, but the result is a band index.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_ClassTableFindBand(UInt32 nDatasetHandle, UInt32 nField, TableFieldType eType, out UInt32 nBand);

    /// <summary>
    /// Converts a table-field index into a band index for the given raster field.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_ClassTableMapFieldToBand(UInt32 nDatasetHandle, UInt32 nField,
      UInt32 nTableField, out UInt32 nBand);
    #endregion

    #region Raster to Raster Interpolation Iterator.
    /// <summary>
    /// interpHandle is ref rather than out, so the caller's variable must be definitely assigned
    /// before the call. forceInterpolationFromBaseLevel has no MarshalAs and crosses as a four-byte
    /// BOOL. Source and destination are given as two dataset handles and two field indices.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_R2RI_Begin(ref UInt32 interpHandle, UInt32 datasetHandleSrc, UInt32 datasetHandleDest, UInt32 fieldSrc, UInt32 fieldDest,
      RasterResampleMethod pointInterpolation, InterpolationNullHandlingMode nullHandlingMode, bool forceInterpolationFromBaseLevel);

    /// <summary>
    /// Both the return value and valid use default bool marshaling, which is the four-byte BOOL,
    /// whereas the RCI and STCI cell readers use one-byte I1. The handle and cell coordinates are
    /// passed by reference.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern bool MIR_R2RI_GetCell(ref UInt32 interpHandle, ref Int64 cellX, ref Int64 cellY, out float value, out bool valid);

    /// <summary>
    /// Private. The optional band indices default to 0 and decimation defaults to 1. The block
    /// comes back as two raw pointers, and the bool result uses default four-byte marshaling.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern bool MIR_R2RI_GetBlock(UInt32 interpHandle, Int64 cellX, Int64 cellY, UInt32 width, UInt32 height,
      out IntPtr dataArray, out IntPtr validArray, RasterBandDataType dataType, UInt32 bandSource = 0, UInt32 bandDest = 0, UInt32 decimation = 1);

    /// <summary>
    /// Takes the interpolator handle by value, unlike MIR_R2RI_Begin and MIR_R2RI_GetCell, which
    /// take it by ref.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_R2RI_End(UInt32 interpHandle);

    #endregion

    #region Raster Information and Manipulation.
    /// <summary>
    /// Converts a whole file between paths. apiOptions is a struct passed by value, so the native
    /// side receives a copy and nothing it changes flows back.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_Convert([In, MarshalAs(UnmanagedType.LPWStr)] string inputFilePath,
      [In, MarshalAs(UnmanagedType.LPWStr)] string outputFilePath, 
      [In, MarshalAs(UnmanagedType.LPWStr)] string dstDriverString, RasterApiOptionsInternal apiOptions,
      UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// sFieldBandFilter is passed by ref, so the native side receives a pointer to the caller's
    /// struct. MIR_ConvertEnd takes the same struct type by value and also accepts the info handle
    /// produced here.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_ConvertBegin([In, MarshalAs(UnmanagedType.LPWStr)] string inputFilePath,
      [In, MarshalAs(UnmanagedType.LPWStr)] string dstDriverString, out UInt32 nInfoHandle, ref FieldBandFilterInternal sFieldBandFilter, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// Repeats the input path and driver given to MIR_ConvertBegin and adds the output path. The
    /// info handle and the conditioning, filter and finalization structs are all passed by value.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_ConvertEnd([In, MarshalAs(UnmanagedType.LPWStr)] string inputFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string outputFilePath,
      [In, MarshalAs(UnmanagedType.LPWStr)] string dstDriverString, UInt32 nInfoHandle, RasterDataConditioningInternal sDataConditioning, FieldBandFilterInternal sFieldBandFilter, FinalizationOptionsInternal finalizationOptions, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// Adds an output field type to the MIR_Convert argument list.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_ConvertFieldType([In, MarshalAs(UnmanagedType.LPWStr)] string inputFilePath,
      [In, MarshalAs(UnmanagedType.LPWStr)] string outputFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string dstDriverString,
      RasterFieldType nOutputFieldType, RasterApiOptionsInternal apiOptions, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// Returns a count and a raw pointer. Reading the points means stepping registrationPointCount
    /// times from the pointer by the element size, for example with Marshal.PtrToStructure and
    /// Marshal.SizeOf.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_ReadRegistrationPoints([In, MarshalAs(UnmanagedType.LPWStr)] string filePath, out UInt32 registrationPointCount,
      out IntPtr registrationPoints);

    /// <summary>
    /// affineParams is a blittable double[] with no size attribute, so the marshaler pins it and
    /// passes a pointer to element 0. The native side learns nothing about its length, so the
    /// caller must allocate at least as many elements as the native code writes.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_ReadWorldFile([In, MarshalAs(UnmanagedType.LPWStr)] string filePath, double[] affineParams);

    /// <summary>
    /// pixelCoords and worldCoords are LPArray arrays whose length reaches the native side only
    /// through nofControlPoints, so each needs at least that many elements. Each of the five flags
    /// is marshaled as a one-byte I1. dOutputCellSize and dOutputOrigin are always passed by value,
    /// whatever the bSet flags say.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_WarpImage([In, MarshalAs(UnmanagedType.LPWStr)] string inputFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string outputFilePath,
      [In, MarshalAs(UnmanagedType.LPWStr)] string dstDriverString,
      [In, MarshalAs(UnmanagedType.LPWStr)] string outputFileCoordSys,
      [In] UInt32 nofControlPoints, [In, MarshalAs(UnmanagedType.LPArray)] RasterPoint[] pixelCoords, [In, MarshalAs(UnmanagedType.LPArray)] RasterPoint[] worldCoords,
      [In] WarpTransformType transformType, [In, MarshalAs(UnmanagedType.I1)] bool bAffineMatrixParams, [In, MarshalAs(UnmanagedType.LPArray)] double[] affineParams, [In, MarshalAs(UnmanagedType.I1)] bool bYSenseTopDown,
      [In, MarshalAs(UnmanagedType.I1)] bool bSetOutputCellSize, [In] RasterPoint dOutputCellSize, [In, MarshalAs(UnmanagedType.I1)] bool bSetOutputOrigin,
      [In] RasterPoint dOutputOrigin,
      [In, MarshalAs(UnmanagedType.I1)] bool bUseNearest, InterpolationMethod nInterpolationmethod, RasterApiOptionsInternal apiOptions, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// The requested transform goes in, and the actual transform and the X and Y deviations come
    /// out through out. outPixelXs and outPixelYs are blittable arrays passed as pinned pointers
    /// without a length, so the caller sizes them.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_WarpCheck([In, MarshalAs(UnmanagedType.LPWStr)] string sSrcFilePath, [In]UInt32 nField,
      [In, MarshalAs(UnmanagedType.I1)] bool bYSenseTopDown, [In] UInt32 nofControlPoints, [In, MarshalAs(UnmanagedType.LPArray)] RasterPoint[] pixelCoords,
      [In, MarshalAs(UnmanagedType.LPArray)] RasterPoint[] worldCoords,
      [In] WarpTransformType requestedTransformType, out WarpTransformType actualtransformType, out double dStdDevX, out double dStdDevY,
      double[] outPixelXs, double[] outPixelYs);              

    /// <summary>
    /// combineFieldsInternals is an LPArray without SizeParamIndex, so nCompositFieldCount is the
    /// only length the native side sees.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_CombineRasters(UInt32 nCompositFieldCount,
      [In, MarshalAs(UnmanagedType.LPArray)] CombinedFieldsInternals[] combineFieldsInternals, [In, MarshalAs(UnmanagedType.LPWStr)] string outputFilePath,
      [In, MarshalAs(UnmanagedType.LPWStr)] string dstDriverString, RasterApiOptionsInternal apiOptions, RasterResampleMethod interpolationMethod, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// Both arrays use SizeParamIndex = 1, which ties their declared length to nNofSrcFilePaths, so
    /// one offset is expected per source path. Each path is marshaled as its own UTF-16 string, and
    /// bOutputMRT is one byte. The merge rectangle is given as four doubles, and the creation and
    /// finalization options are passed by value.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_Merge([In, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr, SizeParamIndex = 1)] string[] sSrcFilePaths,
      UInt32 nNofSrcFilePaths, UInt32 nPrimaryRasterIndex, [In, MarshalAs(UnmanagedType.LPWStr)] string sDstFilePath,
      [In, MarshalAs(UnmanagedType.LPWStr)] string sDstDriverString,
      [In, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.R4, SizeParamIndex = 1)] float[] fPreMergeGridOffsets,
      MergeOperator nMergeOperator, MergeType nMergeType, RasterResampleMethod nInterpolationMethod,
      [MarshalAs(UnmanagedType.I1)] bool bOutputMRT, MergeMultiResolutionMode nMergeMRTMode, double dMergeRectMinX, double dMergeRectMinY,
      double dMergeRectMaxX, double dMergeRectMaxY, CreationOptionsInternal creationOptions, FinalizationOptionsInternal finalizationOptions, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// SizeParamIndex = 1 ties sSrcFilePaths to nNofSrcFilePaths, the second parameter counting
    /// from zero.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_StampRaster([In, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr, SizeParamIndex = 1)] string[] sSrcFilePaths,
      UInt32 nNofSrcFilePaths, UInt32 nPrimaryRasterIndex, RasterResampleMethod nInterpolationMethod,
      CreationOptionsInternal creationOptions, FinalizationOptionsInternal finalizationOptions, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// Takes a primary raster path and field, the input and output paths, and explicit destination
    /// cell sizes. forceInterpolationFromBaseLevel is one byte here, unlike in MIR_R2RI_Begin.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_Align([In, MarshalAs(UnmanagedType.LPWStr)] string primaryRasterPath, [In] UInt32 primaryRasterFieldID, [In, MarshalAs(UnmanagedType.LPWStr)] string inputFilePath,
      [In, MarshalAs(UnmanagedType.LPWStr)] string outputFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string dstDriverString, [In] double dDstCellSizeX, [In] double dDstCellSizeY,
      RasterResampleMethod nInterpolationMethod, InterpolationNullHandlingMode nullHandlingMode, [MarshalAs(UnmanagedType.I1)] bool forceInterpolationFromBaseLevel, RasterApiOptionsInternal apiOptions, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// SizeParamIndex = 14 counts zero-based parameters: sSrcVecFilePath is 0 and nVecFields is 14,
    /// so nVecFieldIDs is tied to nVecFields. The IDs are marshaled as 16-bit unsigned values.
    /// bCreatAsClassified has no MarshalAs and crosses as a four-byte BOOL, while bNullBackground
    /// is one byte.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_VectorToGrid([In, MarshalAs(UnmanagedType.LPWStr)] string sSrcVecFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string sDstFilePath,
      [In, MarshalAs(UnmanagedType.LPWStr)] string sDstDriverString,
      bool bCreatAsClassified, [In, MarshalAs(UnmanagedType.LPWStr)] string sDstCoordSys, TeltaTroUnitCode nDstUnit, double dDstCellSizeX, double dDstCellSizeY,
      RasterizeForegroundValueType nForegroundValueType, double dForegroundValue, RasterizeOperator nRasterizeOperator,
      [MarshalAs(UnmanagedType.I1)] bool bNullBackground, double dBackgroundValue,
      [In, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U2, SizeParamIndex = 14)] ushort[] nVecFieldIDs, UInt32 nVecFields,
      RasterApiOptionsInternal apiOptions, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// The new cell size is given separately for X and Y, and usePyramids crosses as one byte.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_Resample([In, MarshalAs(UnmanagedType.LPWStr)] string inputFilePath,
      [In, MarshalAs(UnmanagedType.LPWStr)] string outputFilePath,
      [In, MarshalAs(UnmanagedType.LPWStr)] string outputFileDriver, double xNewCellSize, double yNewCellSize,
      RasterResampleMethod eResampleType, [MarshalAs(UnmanagedType.I1)] bool usePyramids, RasterApiOptionsInternal apiOptions, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// Returns three doubles through out. nFieldIndex follows them in the argument list, so
    /// positional callers must pass it after the out variables.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_ReprojectSuggestRange([In, MarshalAs(UnmanagedType.LPWStr)] string inputFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string inputCoordString, [In, MarshalAs(UnmanagedType.LPWStr)] string outputCoordString,
      out double dNewCellSize, out double dNewCellSizeMin, out double dNewCellSizeMax, UInt32 nFieldIndex, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// Takes both coordinate systems as UTF-16 strings plus an explicit X and Y cell size.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_Reproject([In, MarshalAs(UnmanagedType.LPWStr)] string inputFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string outputFilePath,
      [In, MarshalAs(UnmanagedType.LPWStr)] string outputFileDriver,
      [In, MarshalAs(UnmanagedType.LPWStr)] string inputCoordString, [In, MarshalAs(UnmanagedType.LPWStr)] string outputCoordString, double dNewCellSizeX, double dNewCellSizeY,
      RasterResampleMethod eResampleType, RasterApiOptionsInternal apiOptions, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// Takes only a path and an optional tracker.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_Delete([In, MarshalAs(UnmanagedType.LPWStr)] string inputFilePath, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// bCopyAssociatedFiles defaults to true and crosses as one byte.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_Copy([In, MarshalAs(UnmanagedType.LPWStr)] string inputFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string destDirPath,
      [MarshalAs(UnmanagedType.I1)] bool bCopyAssociatedFiles = true, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// newFileName is marshaled as UTF-16 alongside the source path.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_Rename([In, MarshalAs(UnmanagedType.LPWStr)] string inputFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string newFileName, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// The rectangle is passed as min and max X and Y doubles, and bClipOutside is one byte.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_ClipToRectangle([In, MarshalAs(UnmanagedType.LPWStr)] string inputFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string destDirPath,
      [In, MarshalAs(UnmanagedType.LPWStr)] string destFileDriver, double dClipRectMinX,
      double dClipRectMinY, double dClipRectMaxX, double dClipRectMaxY, [MarshalAs(UnmanagedType.I1)] bool bClipOutside,
      RasterApiOptionsInternal apiOptions, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// The clip shape comes from a second file path instead of coordinates.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_ClipToPolygon([In, MarshalAs(UnmanagedType.LPWStr)] string inputFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string destDirPath,
      [In, MarshalAs(UnmanagedType.LPWStr)] string destFileDriver, [In, MarshalAs(UnmanagedType.LPWStr)] string polygonFilePath,
      [MarshalAs(UnmanagedType.I1)] bool bClipOutside,
      RasterApiOptionsInternal apiOptions, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// SizeParamIndex = 1 ties inputRasterFilePaths to numGrids. fieldBandFilter defaults to null
    /// with nFilterCount set to 0, and a null managed array is marshaled as a null pointer.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_GetPointCellVal([In, MarshalAs(UnmanagedType.LPWStr)] string inputTABFilePath, UInt32 numGrids,
      [In, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr, SizeParamIndex = 1)] string[] inputRasterFilePaths,
      [In, MarshalAs(UnmanagedType.LPWStr)] string outputTABFilePath,
      UInt32 nFilterCount = (UInt32)0, [In, MarshalAs(UnmanagedType.LPArray)] FieldBandFilterInternal[] fieldBandFilter = null, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// Both struct arrays lack SizeParamIndex, so numGrids and nCols are the only lengths the
    /// native side gets for inputRasters and customColInfo.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_GetPointCellValCustomOutput([In, MarshalAs(UnmanagedType.LPWStr)] string inputTABFilePath, UInt32 numGrids,
      [In, MarshalAs(UnmanagedType.LPArray)] RasterInputInternals[] inputRasters, [In, MarshalAs(UnmanagedType.LPWStr)] string outputTABFilePath, PointInspOutputTABMode tabMode,
      UInt32 nCols, [In, MarshalAs(UnmanagedType.LPArray)] PointInspectionParametersInternal[] customColInfo, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// stats is a PolygonStatisticFlags struct marshaled by value (UnmanagedType.Struct). nField
    /// and nBand default to 0.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_GetPolygonStats([In, MarshalAs(UnmanagedType.LPWStr)] string inputTABFilePath, UInt32 numGrids,
      [In, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr, SizeParamIndex = 1)] string[] inputRasterFilePaths, [In, MarshalAs(UnmanagedType.LPWStr)] string outputTABFilePath,
    [In, MarshalAs(UnmanagedType.Struct)] PolygonStatisticFlags stats, UInt32 nField = 0, UInt32 nBand = 0, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// nSampleCount defaults to m_nSampleCount, which is 100, when omitted. Unlike
    /// MIR_GetPolygonStats, nField and nBand have no defaults and must be supplied.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_GetLineStats([In, MarshalAs(UnmanagedType.LPWStr)] string inputTABFilePath, UInt32 numGrids,
      [In, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr, SizeParamIndex = 1)] string[] inputRasterFilePaths, [In, MarshalAs(UnmanagedType.LPWStr)] string outputTABFilePath,
    [In, MarshalAs(UnmanagedType.Struct)] LineStatisticFlags stats, UInt32 nField, UInt32 nBand,
      UInt32 nSampleCount = m_nSampleCount, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// nSampleCount is out here, so the count is reported back rather than supplied.
    /// bReadFromBaseResolutionOnly defaults to true.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_SaveXSection([In, MarshalAs(UnmanagedType.LPWStr)] string inputTABFilePath,
      [In, MarshalAs(UnmanagedType.LPWStr)] string inputRasterFilePath,
      [In, MarshalAs(UnmanagedType.LPWStr)] string outputTABFilePath, UInt32 nField, UInt32 nBand,
      out UInt32 nSampleCount, TeltaTroUnitCode nDistanceUnitCode,
      [MarshalAs(UnmanagedType.I1)] bool bReadFromBaseResolutionOnly = true,
      UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// Private. nSampleCount and nXSectionCount are ref, so the caller's values go in and updated
    /// values can come back, and the section data arrives through ptr as a raw pointer.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern int MIR_GetXSection(UInt32 nNumPoints,
      [In, MarshalAs(UnmanagedType.LPArray)] RasterPoint[] inputPoints,
      [In, MarshalAs(UnmanagedType.LPWStr)] string inputRasterFilePath, FieldBandFilterInternal fieldBandInternal, ref UInt32 nSampleCount,
      TeltaTroUnitCode nDistanceUnitCode, ref UInt32 nXSectionCount, ref IntPtr ptr,
      [MarshalAs(UnmanagedType.I1)] bool bReadFromBaseResolutionOnly = true,
      UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// [In, Out] on both float arrays makes the marshaler copy element values back into the managed
    /// arrays after the call. SizeParamIndex = 1 binds their length to numBins, so numBins = 5
    /// means each array must hold at least 5 floats.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_CalcEqualRangeBreaks([In, MarshalAs(UnmanagedType.LPWStr)] string inputTABFilePath, UInt32 numBins,
      [In, Out, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.R4, SizeParamIndex = 1)] float[] ffromVal,
      [In, Out, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.R4, SizeParamIndex = 1)] float[] fToVal,
      UInt32 nField, UInt32 nBand = 0, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// CharSet.Unicode makes the two char separators cross as 16-bit UTF-16 code units. expressions
    /// and variableNames are LPWStr arrays without SizeParamIndex, so nNofExpressions and
    /// nNofVariables are the only counts the native side has. The six flags marked I1 each cross as
    /// one byte.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
    public static extern int MIR_Calculate(UInt32 nNofInputFilePaths, RasterExpressionInputs[] inputRasters,
      UInt32 nUseInfoFromGrid, [In, MarshalAs(UnmanagedType.LPWStr)]string outputFilePath,
      [In, MarshalAs(UnmanagedType.LPWStr)] string outputFileDriver,
      UInt32 nNofExpressions, [In, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr)] string[] expressions,
      char cDecimalSeparator, char cArgumentSeparator, UInt32 nNofVariables, [In, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr)] string[] variableNames,
      double[] variableValues, [MarshalAs(UnmanagedType.I1)] bool bValidateOnly, [MarshalAs(UnmanagedType.I1)] bool bOverrideFieldType, RasterFieldType nOutputFieldType, [MarshalAs(UnmanagedType.I1)] bool bPreserveContinuousInputDataTypes, [MarshalAs(UnmanagedType.I1)] bool bOverrideDataType,
      RasterBandDataType nOutputDataType, RasterResampleMethod eResampleType, [MarshalAs(UnmanagedType.I1)] bool bStrictNullHandling, [MarshalAs(UnmanagedType.I1)] bool bOutputExtentsCoverAllInputs, CreationOptionsInternal creationOptions,
      ClipExtentInternal clipExtent, FinalizationOptionsInternal finalizationOptions, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// Takes the clipping raster's field and band explicitly, separate from the field being
    /// clipped. The options and extent structs are passed by value.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
    public static extern int MIR_ClipRasterToRaster([In, MarshalAs(UnmanagedType.LPWStr)] string rasterToClipFilePath, UInt32 nFieldToClip,
      [In, MarshalAs(UnmanagedType.LPWStr)] string clippingRasterFilePath, UInt32 nClippingField, UInt32 nClippingBand, [MarshalAs(UnmanagedType.I1)] bool bClipOutside,
      [In, MarshalAs(UnmanagedType.LPWStr)] string outputFilePath,
      [In, MarshalAs(UnmanagedType.LPWStr)] string outputFileDriver,
      CreationOptionsInternal creationOptions, ClipExtentInternal clipExtent, FinalizationOptionsInternal finalizationOptions, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// kernel is a blittable double[] passed as a pinned pointer with no length attribute, so
    /// kernelRows and kernelColumns are all the native side has to size it.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
    public static extern int MIR_FilterGeneral([In, MarshalAs(UnmanagedType.LPWStr)] string inputFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string outputFilePath,
      [In, MarshalAs(UnmanagedType.LPWStr)] string outputFileDriver, UInt32 kernelRows, UInt32 kernelColumns,
      double[] kernel, RasterApiOptionsInternal apiOptions, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// Takes only kernel dimensions, with no weight array.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
    public static extern int MIR_FilterAverage([In, MarshalAs(UnmanagedType.LPWStr)] string inputFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string outputFilePath,
      [In, MarshalAs(UnmanagedType.LPWStr)] string outputFileDriver, UInt32 kernelRows, UInt32 kernelColumns, RasterApiOptionsInternal apiOptions, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// dStdDev is always passed; bSpecifyStdDev, sent as one byte, is the flag that travels with
    /// it.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
    public static extern int MIR_FilterGaussian([In, MarshalAs(UnmanagedType.LPWStr)] string inputFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string outputFilePath,
      [In, MarshalAs(UnmanagedType.LPWStr)] string outputFileDriver, UInt32 kernelRows, UInt32 kernelColumns,
      [MarshalAs(UnmanagedType.I1)] bool bSpecifyStdDev, double dStdDev, RasterApiOptionsInternal apiOptions, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// The kernel comes from a file path rather than an array.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
    public static extern int MIR_FilterFromKernelFile([In, MarshalAs(UnmanagedType.LPWStr)] string inputFilePath,
      [In, MarshalAs(UnmanagedType.LPWStr)] string outputFilePath,
      [In, MarshalAs(UnmanagedType.LPWStr)] string outputFileDriver, [In, MarshalAs(UnmanagedType.LPWStr)] string kernelFilePath, RasterApiOptionsInternal apiOptions, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// The operation is selected by APIFilterType, along with the kernel dimensions.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
    public static extern int MIR_FilterFocal([In, MarshalAs(UnmanagedType.LPWStr)] string inputFilePath,
      [In, MarshalAs(UnmanagedType.LPWStr)] string outputFilePath,
      [In, MarshalAs(UnmanagedType.LPWStr)] string outputFileDriver, UInt32 kernelRows, UInt32 kernelColumns, APIFilterType filterType,
      RasterApiOptionsInternal apiOptions, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// minimumRegionSize is the only tuning value, passed as a UInt32.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
    public static extern int MIR_FilterClassified([In, MarshalAs(UnmanagedType.LPWStr)] string inputFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string outputFilePath,
      [In, MarshalAs(UnmanagedType.LPWStr)] string outputFileDriver, UInt32 minimumRegionSize, RasterApiOptionsInternal apiOptions, UInt32 nTrackerHandle = UInt32.MaxValue);


    /// <summary>
    /// ExportToTabOptionsInternal and RasterApiOptionsInternal are both passed as by-value copies.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
    public static extern int MIR_ExportToTab([In, MarshalAs(UnmanagedType.LPWStr)] string sSrcFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string sDstFilePath,
      ExportToTabOptionsInternal exportToTabOptions, RasterApiOptionsInternal apiOptions, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// dCoveragePercentage is passed by ref, so the caller's double goes across as a pointer and
    /// any value written to it is visible after the call.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
    public static extern int MIR_ViewshedSingleTower([In, MarshalAs(UnmanagedType.LPWStr)] string inputFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string outputFilePath,
      [In, MarshalAs(UnmanagedType.LPWStr)] string outputFileDriver, ViewshedCommonParametersInternal commonParameters, ViewshedSingleTowerParametersInternal singleTowerParameters, ref double dCoveragePercentage, RasterApiOptionsInternal apiOptions, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// Same shape as the single-tower form, with a multiple-tower parameter struct in its place.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
    public static extern int MIR_ViewshedMultipleTowers([In, MarshalAs(UnmanagedType.LPWStr)] string inputFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string outputFilePath,
      [In, MarshalAs(UnmanagedType.LPWStr)] string outputFileDriver, ViewshedCommonParametersInternal commonParameters, ViewshedMultipleTowerParametersInternal multipleTowerParameters, ref double dCoveragePercentage, RasterApiOptionsInternal apiOptions, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// CharSet.Unicode makes delimiter a 16-bit char. Four flags cross as one byte each, and the
    /// row and column range is given as signed 64-bit values.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
    public static extern int MIR_ExportGrid([In, MarshalAs(UnmanagedType.LPWStr)] string sSrcFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string sDstFilePath,
      char delimiter, UInt32 nMaxDecimals, FieldBandFilterInternal fieldBandFilter, [MarshalAs(UnmanagedType.I1)] bool bOverWriteFile, [MarshalAs(UnmanagedType.I1)] bool bIsXyllCorner, double dNullValue, Int32 nResolution, [MarshalAs(UnmanagedType.I1)] bool bIsOriginTopLeft,
      [MarshalAs(UnmanagedType.I1)] bool bWriteCellXYCoordinates, Int64 nStartRow, Int64 nEndRow, Int64 nStartCol, Int64 nEndCol, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// Options travel in ExportExOptionsInternal instead of the long flat list used by
    /// MIR_ExportGrid.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
    public static extern int MIR_ExportGridEx([In, MarshalAs(UnmanagedType.LPWStr)] string sSrcFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string sDstFilePath,
      ExportExOptionsInternal exportExOptions, RasterApiOptionsInternal apiOptions, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// Takes the source and destination paths and a driver string, all as UTF-16.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
    public static extern int MIR_ImportGrid([In, MarshalAs(UnmanagedType.LPWStr)] string sSrcFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string sDstFilePath,
      [In, MarshalAs(UnmanagedType.LPWStr)] string driverString, RasterApiOptionsInternal apiOptions, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// Takes the resolution as a signed Int32 before the options struct. polygonOutput crosses as
    /// one byte.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
    public static extern int MIR_Contour([In, MarshalAs(UnmanagedType.LPWStr)] string inputFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string outputFilePath,
      Int32 nResolution, ContourOptionsInternal contourOptions,
      [MarshalAs(UnmanagedType.I1)] bool polygonOutput, FieldBandFilterInternal fieldBandFilter, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// Produces the handle that MIR_PolygonisationSetIO, MIR_PolygonisationSetParams and
    /// MIR_PolygonisationRun take.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_PolygonisationBegin(out UInt32 nPropHandle);

    /// <summary>
    /// All three flags cross as one byte each, and the input and output paths are UTF-16.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_PolygonisationSetIO(UInt32 nPropHandle, [In, MarshalAs(UnmanagedType.LPWStr)] string inputFilePath, UInt32 nField,
      [In, MarshalAs(UnmanagedType.LPWStr)] string outputVectorFilePath, [MarshalAs(UnmanagedType.I1)] bool bColorFromSourceRaster,
      [MarshalAs(UnmanagedType.I1)] bool bOutlineFromSourceRaster, [MarshalAs(UnmanagedType.I1)] bool bClassData);


    /// <summary>
    /// The input raster, type and options structs are all passed by value.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_PolygonisationSetParams(UInt32 nPropHandle, [In] RasterInputInternals inputRaster,
      [In, MarshalAs(UnmanagedType.LPWStr)] string outputVectorFilePath, PolygoniseTypeInternals polygoniseType, PolygoniseParametersInternals options);

    /// <summary>
    /// Takes the handle by ref, unlike the by-value form used by SetIO and SetParams, so it must
    /// come from an assigned variable.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_PolygonisationRun(ref UInt32 nPropHandle, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// dZScale is passed as a plain double next to the analysis type and options struct.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_SurfaceAnalysis([In, MarshalAs(UnmanagedType.LPWStr)] string inputRasterFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string outputRasterFilePath,
      [In, MarshalAs(UnmanagedType.LPWStr)] string driverString, double dZScale,
      SurfaceAnalysisType analysisType, SurfaceAnalysisOptionsInternal options, RasterApiOptionsInternal apiOptions, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// Private. parameters is passed by ref as a pointer to the caller's struct, and ptr is a raw
    /// IntPtr the caller prepares.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern int MIR_LineOfSight([In] RasterInputInternals inputRasterDetails, [In, MarshalAs(UnmanagedType.LPWStr)] string outputTABFilePath,
      ref LineOfSightParameters parameters, IntPtr ptr, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// The managed name differs from the export, because EntryPoint maps MIR_Volume to
    /// MIR_RasterVolume. outObjects is passed by ref, so its fields can be read back after the
    /// call.
    /// </summary>
    [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RasterVolume", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_Volume(RasterInputInternals inputRasterDetails, VolumeParametersInternals parameters, ref VolumeOutput outObjects, OutputRasterDetailsInternals outputRasterDetails, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// Internal rather than public. It takes the string pointer by reference, the same slot shape
    /// the out-string calls fill.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern int MIR_ReleaseString(ref IntPtr ppszString);

    /// <summary>
    /// The ANSI counterpart of MIR_ReleaseString, taking the pointer by reference.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
    public static extern int MIR_ReleaseAString(ref IntPtr ppszString);

    /// <summary>
    /// Takes an info handle by value, the kind returned by the create and get-info calls.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_ReleaseRasterInfo(UInt32 nInfoHandle);

    /// <summary>
    /// Takes a data pointer by reference, matching the IntPtr slots filled by the block and cell
    /// readers.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_ReleaseData(ref IntPtr ppData);

    /// <summary>
    /// Private and returns nothing, so the only result is the raw text pointer. The int parameter
    /// has the same type as the status the other calls return.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern void MIR_GetErrorText(int iErrorCode, out IntPtr pwsErrorText);

    /// <summary>
    /// The ProgressCallback delegate is marshaled as a function pointer, and the marshaler does not
    /// keep the delegate alive. The caller must hold a managed reference to it for as long as
    /// native code may invoke it, or the garbage collector can reclaim it. The tracker handle is
    /// returned directly, and bFileLogging crosses as one byte.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern UInt32 MIR_CreateTracker(ProgressCallback callback, [MarshalAs(UnmanagedType.I1)] bool bFileLogging);

    /// <summary>
    /// Takes a tracker index as a UInt32.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_DeleteTracker(UInt32 indexTracker);

    /// <summary>
    /// nCancelCode is a RasterOperationProgress value passed by value.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_SetTrackerOperationState(UInt32 indexTracker, RasterOperationProgress nCancelCode);
    #endregion

    #region Raster Block Iterator Functions.
    /// <summary>
    /// Block-iterator counterpart of MIR_RCI_BeginRead with the same argument list, except that the
    /// flag uses I1 instead of U1.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_RBI_BeginRead(UInt32 nRasterHandle, out UInt32 nItHandle,
      UInt32 nField, Int64 nStartTime, Int64 nEndTime, Int32 nResolution, [MarshalAs(UnmanagedType.I1)] bool bGridCellCoords = false);

    /// <summary>
    /// The write-side block iterator takes no time window or resolution.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_RBI_BeginWrite(UInt32 nRasterHandle, out UInt32 nItHandle, UInt32 nField, [MarshalAs(UnmanagedType.I1)] bool bGridCellCoords = false);

    /// <summary>
    /// Private, with EntryPoint mapping it to MIR_RBI_GetBlock. bUnloadTiles has no MarshalAs and
    /// crosses as a four-byte BOOL, and the block comes back as two raw pointers.
    /// </summary>
    [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RBI_GetBlock", CallingConvention = CallingConvention.Cdecl)]
    static extern int MIR_GetByBlockRANIter(UInt32 nDatasetHandle, UInt32 nBand, Int64 nCol, Int64 nRow, UInt32 nCols, UInt32 nRows,
      out IntPtr pData, out IntPtr pValid, RasterBandDataType nDataType, bool bUnloadTiles);

    /// <summary>
    /// pData and pValid must point to unmanaged memory the caller has filled and keeps allocated
    /// until the call returns. bUnloadTiles again uses four-byte BOOL marshaling.
    /// </summary>
    [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RBI_SetBlock", CallingConvention = CallingConvention.Cdecl)]
    static extern int MIR_SetByBlockRANIter(UInt32 nDatasetHandle, UInt32 nBand, Int64 nCol, Int64 nRow, UInt32 nCols, UInt32 nRows,
      IntPtr pData, IntPtr pValid, RasterBandDataType nDataType, bool bUnloadTiles);

    /// <summary>
    /// Takes the handle from either RBI Begin call.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_RBI_End(UInt32 nItHandle);
    #endregion

    #region Raster Grid Tiled Cell Iterator.
    /// <summary>
    /// The window is a signed start column and row plus unsigned 64-bit extents, followed by field,
    /// time range and resolution.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_RGTI_Begin(UInt32 nRasterHandle, out UInt32 nItHandle, Int64 nCol, Int64 nRow, UInt64 nCols, UInt64 nRows,
      UInt32 nField, Int64 nStartTime, Int64 nEndTime, Int32 nResolution, [MarshalAs(UnmanagedType.I1)] bool bGridCellCoords = false);

    /// <summary>
    /// Returns only a status. The position of the current tile is queried separately.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_RGTI_NextTile(UInt32 nItHandle);

    /// <summary>
    /// Reports the tile origin as signed 64-bit values.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_RGTI_TileCoord(UInt32 nItHandle, out Int64 nX, out Int64 xY);

    /// <summary>
    /// Reports the tile extents as unsigned 32-bit values.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_RGTI_TileSize(UInt32 nDatasetHandle, out UInt32 nX, out UInt32 nY);

    /// <summary>
    /// Takes the handle from MIR_RGTI_Begin.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_RGTI_End(UInt32 nItHandle);

    #endregion

    #region Raster Classification Functions.
    /// <summary>
    /// pClassInfo is an LPArray whose length reaches the native side only through numClassBins.
    /// undefinedClassLabel is UTF-16, the color is a UInt32, and both flags are one byte.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_ClassifyGrids([In, MarshalAs(UnmanagedType.LPWStr)] string srcFilePath, ClassificationType outClassType, UInt32 numClassBins,
      [In, MarshalAs(UnmanagedType.LPArray)] ClassInfoInternal[] pClassInfo, [In, MarshalAs(UnmanagedType.LPWStr)] string destFilePath,
      [In, MarshalAs(UnmanagedType.LPWStr)] string driverString, UInt32 nField, UInt32 nBand, [MarshalAs(UnmanagedType.I1)] bool bUseNullValForUndefVal,
      float fUndefinedValue, [MarshalAs(UnmanagedType.LPWStr)] string undefinedClassLabel, UInt32 undefinedClassColor,
      [MarshalAs(UnmanagedType.I1)] bool bWriteColorMapping, RasterApiOptionsInternal apiOptions, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// pClassInfo is an LPArray sized only by numClass.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_ReclassifyGrid([In, MarshalAs(UnmanagedType.LPWStr)] string srcFilePath, UInt32 numClass,
      [In, MarshalAs(UnmanagedType.LPArray)] ReclassInfoInternal[] pClassInfo, [In, MarshalAs(UnmanagedType.LPWStr)] string destFilePath, UInt32 nField,
      [In, MarshalAs(UnmanagedType.LPWStr)] string driverString, RasterApiOptionsInternal apiOptions, UInt32 nTrackerHandle = UInt32.MaxValue);
    #endregion

    #region Raster Coordinate Conversion Functions.
    /// <summary>
    /// The cell coordinates go in by ref, so they must be assigned variables passed as pointers,
    /// and the tile coordinates come back through out.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_ConvertCellToTile(UInt32 nDatasetHandle, UInt32 nField, UInt32 nEvent, Int32 nResolution,
      ref Int64 nCellX, ref Int64 nCellY, out Int64 nTileX, out Int64 nTileY);

    /// <summary>
    /// The reverse mapping, from tile to cell, uses the same ref-in and out-out pattern.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_ConvertTileToCell(UInt32 nDatasetHandle, UInt32 nField, UInt32 nEvent, Int32 nResolution,
      ref Int64 nTileX, ref Int64 nTileY, out Int64 nCellX, out Int64 nCellY);

    /// <summary>
    /// Maps cell to grid; unlike the tile conversions it has no nEvent argument.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_ConvertCellToGrid(UInt32 nDatasetHandle, UInt32 nField, Int32 nResolution,
      ref Int64 nCellX, ref Int64 nCellY, out Int64 nGridX, out Int64 nGridY);

    /// <summary>
    /// The reverse mapping, from grid to cell.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_ConvertGridToCell(UInt32 nDatasetHandle, UInt32 nField, Int32 nResolution,
      ref Int64 nGridX, ref Int64 nGridY, out Int64 nCellX, out Int64 nCellY);

    /// <summary>
    /// Uses doubles rather than Int64, so fractional cell positions such as 10.5 can be converted.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_ConvertCellToWorld(UInt32 nDatasetHandle, UInt32 nField, Int32 nResolution,
      ref double dCellX, ref double dCellY, out double dWorldX, out double dWorldY);

    /// <summary>
    /// World coordinates go in and fractional cell coordinates come out.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_ConvertWorldToCell(UInt32 nDatasetHandle, UInt32 nField, Int32 nResolution,
      ref double dWorldX, ref double dWorldY, out double dCellX, out double dCellY);

    /// <summary>
    /// Maps grid to world coordinates as doubles.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_ConvertGridToWorld(UInt32 nDatasetHandle, UInt32 nField, Int32 nResolution,
      ref double dGridX, ref double dGridY, out double dWorldX, out double dWorldY);

    /// <summary>
    /// Maps world to grid coordinates as doubles.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_ConvertWorldToGrid(UInt32 nDatasetHandle, UInt32 nField, Int32 nResolution,
      ref double dWorldX, ref double dWorldY, out double dGridX, out double dGridY);

    /// <summary>
    /// Reports the cell extent at one resolution as signed 64-bit minimum and maximum X and Y
    /// values.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_GetRasterCellRange(UInt32 nDatasetHandle, Int32 nResolution, out Int64 nMinX, out Int64 nMinY, out Int64 nMaxX, out Int64 nMaxY);

    /// <summary>
    /// Returns two signed resolution values for one field.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_GetResolutionRange(UInt32 nDatasetHandle, UInt32 nFieldIndex, out Int32 nHighResolution, out Int32 nLowResolution);

    /// <summary>
    /// Maps a cell across two datasets: the source cell goes in by ref and the destination cell
    /// comes out.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_ConvertCellToCell(UInt32 nSrcRasterHandle, UInt32 nSrcField, UInt32 nDstRasterHandle, UInt32 nDstField,
      ref Int64 nSrcCellX, ref Int64 nSrcCellY, out Int64 nDstCellX, out Int64 nDstCellY);
    #endregion

    #region Raster Random Access Tiled Cell Iterator.
    /// <summary>
    /// bDOptimized crosses as one byte and defaults to false.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_RTCI_BeginRead(UInt32 nRasterHandle, out UInt32 nItHandle, UInt32 nField, Int64 nStartTime, Int64 nEndTime, Int32 nResolution,
      [MarshalAs(UnmanagedType.I1)] bool bDOptimized = false);

    /// <summary>
    /// The write-side form also defaults bDOptimized to false.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_RTCI_BeginWrite(UInt32 nRasterHandle, out UInt32 nItHandle, UInt32 nField, [MarshalAs(UnmanagedType.I1)] bool bDOptimized = false);

    /// <summary>
    /// Selects a tile by signed X and Y and a UInt32 decimation.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_RTCI_AccessTile(UInt32 nItHandle, Int64 nX, Int64 nY, UInt32 nDecimation);

    /// <summary>
    /// Reports the coordinates of the current tile.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_RTCI_TileCoord(UInt32 nItHandle, out Int64 nX, out Int64 nY);

    /// <summary>
    /// Reports the size of the current tile as UInt32 values.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_RTCI_TileSize(UInt32 nItHandle, out UInt32 nX, out UInt32 nY);

    /// <summary>
    /// bIsDecimated crosses as one unsigned byte.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_RTCI_TileDecimation(UInt32 nItHandle, [MarshalAs(UnmanagedType.U1)] out bool bIsDecimated, out UInt32 nDecimation);

    /// <summary>
    /// Public here, unlike the private MIR_STCI_GetTile, and returns the tile as two raw pointers.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_RTCI_GetTile(UInt32 nItHandle, UInt32 nBand, out IntPtr ppData, out IntPtr ppValid, RasterBandDataType nDestDataType);

    /// <summary>
    /// pData and pValid must reference caller-filled unmanaged memory that stays allocated during
    /// the call.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_RTCI_SetTile(UInt32 nItHandle, UInt32 nBand, IntPtr pData, IntPtr pValid, RasterBandDataType nDestDataType);

    /// <summary>
    /// Unlike the overloaded RCI and STCI readers, each RTCI accessor has its own managed name
    /// matching its export, so the caller picks the type by name. The return value and bValid are
    /// both U1.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool MIR_RTCI_GetI1(UInt32 nItHandle, UInt32 nBand, UInt32 nPos,
      out SByte cValue, [MarshalAs(UnmanagedType.U1)] out bool bValid);

    /// <summary>
    /// Reads a signed 16-bit value at nPos.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool MIR_RTCI_GetI2(UInt32 nItHandle, UInt32 nBand, UInt32 nPos,
      out Int16 sValue, [MarshalAs(UnmanagedType.U1)] out bool bValid);

    /// <summary>
    /// Reads a signed 32-bit value at nPos.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool MIR_RTCI_GetI4(UInt32 nItHandle, UInt32 nBand, UInt32 nPos,
      out Int32 iValue, [MarshalAs(UnmanagedType.U1)] out bool bValid);

    /// <summary>
    /// Reads a signed 64-bit value at nPos.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool MIR_RTCI_GetI8(UInt32 nItHandle, UInt32 nBand, UInt32 nPos,
      out Int64 iValue, [MarshalAs(UnmanagedType.U1)] out bool bValid);

    /// <summary>
    /// Reads an unsigned 8-bit value at nPos.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool MIR_RTCI_GetUI1(UInt32 nItHandle, UInt32 nBand, UInt32 nPos,
      out Byte ucValue, [MarshalAs(UnmanagedType.U1)] out bool bValid);

    /// <summary>
    /// Reads an unsigned 16-bit value at nPos.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool MIR_RTCI_GetUI2(UInt32 nItHandle, UInt32 nBand, UInt32 nPos,
      out UInt16 usValue, [MarshalAs(UnmanagedType.U1)] out bool bValid);

    /// <summary>
    /// Reads an unsigned 32-bit value at nPos.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool MIR_RTCI_GetUI4(UInt32 nItHandle, UInt32 nBand, UInt32 nPos,
      out UInt32 uiValue, [MarshalAs(UnmanagedType.U1)] out bool bValid);

    /// <summary>
    /// Reads an unsigned 64-bit value at nPos.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool MIR_RTCI_GetUI8(UInt32 nItHandle, UInt32 nBand, UInt32 nPos,
      out UInt64 uiValue, [MarshalAs(UnmanagedType.U1)] out bool bValid);

    /// <summary>
    /// Reads a 32-bit float at nPos.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool MIR_RTCI_GetR4(UInt32 nItHandle, UInt32 nBand, UInt32 nPos,
      out float fValue, [MarshalAs(UnmanagedType.U1)] out bool bValid);

    /// <summary>
    /// Reads a 64-bit double at nPos.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool MIR_RTCI_GetR8(UInt32 nItHandle, UInt32 nBand, UInt32 nPos,
      out Double dValue, [MarshalAs(UnmanagedType.U1)] out bool bValid);

    /// <summary>
    /// The RTCI setters pass value and bValid by ref, so both must be assigned variables before the
    /// call.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool MIR_RTCI_SetI1(UInt32 nItHandle, UInt32 nBand, UInt32 nPos,
      ref SByte cValue, [MarshalAs(UnmanagedType.U1)] ref bool bValid);

    /// <summary>
    /// Writes a signed 16-bit value at nPos.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool MIR_RTCI_SetI2(UInt32 nItHandle, UInt32 nBand, UInt32 nPos,
      ref Int16 sValue, [MarshalAs(UnmanagedType.U1)] ref bool bValid);

    /// <summary>
    /// Writes a signed 32-bit value at nPos.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool MIR_RTCI_SetI4(UInt32 nItHandle, UInt32 nBand, UInt32 nPos,
      ref Int32 iValue, [MarshalAs(UnmanagedType.U1)] ref bool bValid);

    /// <summary>
    /// Writes a signed 64-bit value at nPos.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool MIR_RTCI_SetI8(UInt32 nItHandle, UInt32 nBand, UInt32 nPos,
      ref Int64 iValue, [MarshalAs(UnmanagedType.U1)] ref bool bValid);

    /// <summary>
    /// Writes an unsigned 8-bit value at nPos.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool MIR_RTCI_SetUI1(UInt32 nItHandle, UInt32 nBand, UInt32 nPos,
      ref Byte ucValue, [MarshalAs(UnmanagedType.U1)] ref bool bValid);

    /// <summary>
    /// Writes an unsigned 16-bit value at nPos.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool MIR_RTCI_SetUI2(UInt32 nItHandle, UInt32 nBand, UInt32 nPos,
      ref UInt16 usValue, [MarshalAs(UnmanagedType.U1)] ref bool bValid);

    /// <summary>
    /// Writes an unsigned 32-bit value at nPos.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool MIR_RTCI_SetUI4(UInt32 nItHandle, UInt32 nBand, UInt32 nPos,
      ref UInt32 uiValue, [MarshalAs(UnmanagedType.U1)] ref bool bValid);

    /// <summary>
    /// Writes an unsigned 64-bit value at nPos.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool MIR_RTCI_SetUI8(UInt32 nItHandle, UInt32 nBand, UInt32 nPos,
      ref UInt64 uiValue, [MarshalAs(UnmanagedType.U1)] ref bool bValid);

    /// <summary>
    /// Writes a 32-bit float at nPos.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool MIR_RTCI_SetR4(UInt32 nItHandle, UInt32 nBand, UInt32 nPos,
      ref float fValue, [MarshalAs(UnmanagedType.U1)] ref bool bValid);

    /// <summary>
    /// Writes a 64-bit double at nPos.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool MIR_RTCI_SetR8(UInt32 nItHandle, UInt32 nBand, UInt32 nPos,
      ref Double dValue, [MarshalAs(UnmanagedType.U1)] ref bool bValid);

    /// <summary>
    /// Takes the handle from either RTCI Begin call.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_RTCI_End(UInt32 nItHandle);
    #endregion

    #region Cache, Logging and Preferences.
    /// <summary>
    /// The size is given in megabytes as a UInt64.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_SetCacheSize(UInt64 nMegabytes);

    /// <summary>
    /// Takes no arguments and returns a status.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_BeginLogging();

    /// <summary>
    /// Takes no arguments and returns a status.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_EndLogging();

    /// <summary>
    /// Comes from MIRasterUtility.dll rather than MIRasterAPI.dll. prefPtr must point to unmanaged
    /// memory the caller allocates and then reads back.
    /// </summary>
    [DllImport("MIRasterUtility.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern void GetRasterPreferences(IntPtr prefPtr);

    /// <summary>
    /// prefPtr must reference unmanaged memory already filled by the caller.
    /// </summary>
    [DllImport("MIRasterUtility.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern void SetRasterPreferences(IntPtr prefPtr);

    /// <summary>
    /// Same raw-pointer contract as SetRasterPreferences, with no status returned.
    /// </summary>
    [DllImport("MIRasterUtility.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern void SaveRasterPreferences(IntPtr prefPtr);

    /// <summary>
    /// Takes the locale name as a UTF-16 string and returns nothing.
    /// </summary>
    [DllImport("MIRasterUtility.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern void SetResourceLocale([In, MarshalAs(UnmanagedType.LPWStr)] string resourceLocale);
    #endregion

    #region Raster Dataset Miscellaneous Functions.
    /// <summary>
    /// bOverWriteFile crosses as one byte and defaults to false.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_CreateTABFile([In, MarshalAs(UnmanagedType.LPWStr)] string rasterFilePath,
     [In, MarshalAs(UnmanagedType.LPWStr)] string coordSys, [MarshalAs(UnmanagedType.U1)] bool bOverWriteFile = false);

    /// <summary>
    /// Returns nothing; the name comes back only through the ref IntPtr slot.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern void MIR_GetGHXFilename([In] UInt32 nDatasetHandle, ref IntPtr buf);

    /// <summary>
    /// newvalueColour is an LPArray sized for the native side only by numClass.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_ClassTableModify([In, MarshalAs(UnmanagedType.LPWStr)] string rasterFilePath, UInt32 nField,
      UInt32 numClass, [In, MarshalAs(UnmanagedType.LPArray)] TableRecordInfoInternal[] newvalueColour);

    /// <summary>
    /// The property value always travels as a UTF-16 string, whatever the property's own type.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_EditRasterProperty([In, MarshalAs(UnmanagedType.LPWStr)] string pwsRasterFilePath,
      RasterProperty nRasterProperty, [In, MarshalAs(UnmanagedType.LPWStr)] string sValue, UInt32 nField, UInt32 nBand);

    /// <summary>
    /// Private. nSampleCount and ptr are both ref, so the caller's values go in and updated ones
    /// come back.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern int MIR_GetColorInflectionPoints([In, MarshalAs(UnmanagedType.LPWStr)] string pwsRasterFilePath, ref UInt32 nSampleCount, ref IntPtr ptr);

    /// <summary>
    /// Takes a control file path plus the options struct.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_InterpolateControlFile([In, MarshalAs(UnmanagedType.LPWStr)] string controlFilePath, RasterApiOptionsInternal apiOptions, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// Both arguments are raw pointers to unmanaged parameter blocks that the caller prepares and
    /// keeps allocated during the call.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_InterpolateTriangulation(IntPtr pParameters, IntPtr pTriangulation, RasterApiOptionsInternal apiOptions, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// Uses the same two-pointer shape as the triangulation call.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_InterpolateIDW(IntPtr pParameters, IntPtr pIDW, RasterApiOptionsInternal apiOptions, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// Uses the same two-pointer shape.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_InterpolateDistance(IntPtr pParameters, IntPtr pDistance, RasterApiOptionsInternal apiOptions, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// hmType defaults to HeatMapType.HeatMap_Advanced when omitted.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_InterpolateDensity(IntPtr pParameters, IntPtr pDensity, RasterApiOptionsInternal apiOptions, UInt32 nTrackerHandle = UInt32.MaxValue, HeatMapType hmType = HeatMapType.HeatMap_Advanced);

    /// <summary>
    /// Uses the same two-pointer shape.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_InterpolateStamp(IntPtr pParameters, IntPtr pStamp, RasterApiOptionsInternal apiOptions, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// Uses the same two-pointer shape.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_InterpolateMinimumCurvature(IntPtr pParameters, IntPtr pMinCurv, RasterApiOptionsInternal apiOptions, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// Uses the same two-pointer shape.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_InterpolateNearestNeighbour(IntPtr pParameters, IntPtr pNearestNeighbour, RasterApiOptionsInternal apiOptions, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// Uses the same two-pointer shape.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_InterpolateNaturalNeighbourIntegration(IntPtr pParameters, IntPtr pNaturalNeighbourIntegration, RasterApiOptionsInternal apiOptions, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// Uses the same two-pointer shape as the interpolation calls.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_LiDARAnalysis_TreeCanopyCoverage(IntPtr pParameters, IntPtr pCoverage, RasterApiOptionsInternal apiOptions, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// Uses the same two-pointer shape.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_LiDARAnalysis_TreeCanopyDensity(IntPtr pParameters, IntPtr pDensity, RasterApiOptionsInternal apiOptions, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// Uses the same two-pointer shape.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_LiDARAnalysis_TreeCanopyHeight(IntPtr pParameters, IntPtr pHeight, RasterApiOptionsInternal apiOptions, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// bComputeBounds has no MarshalAs and crosses as a four-byte BOOL. ptrDefaults is ref, so a
    /// pointer can come back in the caller's variable.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_InterpolateComputeDefaults(IntPtr cParameters, ref IntPtr ptrDefaults, bool bComputeBounds, 
      RasterInterpolationType eType, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// Same defaults pattern as above, with an extra method-specific pointer and a four-byte
    /// bComputeBounds.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_InterpolateComputeDefaultsTriangulation(IntPtr cParameters, IntPtr cTriangulation, ref IntPtr ptrDefaults, bool bComputeBounds, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// Follows the same defaults pattern.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_InterpolateComputeDefaultsIDW(IntPtr pParameters, IntPtr pIDW, ref IntPtr ptrDefaults, bool bComputeBounds, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// Follows the same defaults pattern.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_InterpolateComputeDefaultsDistance(IntPtr pParameters, IntPtr pDistance, ref IntPtr ptrDefaults, bool bComputeBounds, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// Follows the same defaults pattern.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_InterpolateComputeDefaultsDensity(IntPtr pParameters, IntPtr pDensity, ref IntPtr ptrDefaults, bool bComputeBounds, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// Follows the same defaults pattern.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_InterpolateComputeDefaultsStamp(IntPtr pParameters, IntPtr pStamp, ref IntPtr ptrDefaults, bool bComputeBounds, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// Follows the same defaults pattern.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_InterpolateComputeDefaultsMinimumCurvature(IntPtr pParameters, IntPtr pMinCurv, ref IntPtr ptrDefaults, bool bComputeBounds, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// Follows the same defaults pattern.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_InterpolateComputeDefaultsNearestNeighbour(IntPtr pParameters, IntPtr pNearestNeighbour, ref IntPtr ptrDefaults, bool bComputeBounds, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// Follows the same defaults pattern.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_InterpolateComputeDefaultsNaturalNeighbourIntegration(IntPtr pParameters, IntPtr pNaturalNeighbourIntegration, ref IntPtr ptrDefaults, bool bComputeBounds, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// The chunk size goes in as a UInt32, and the text comes back as a raw pointer.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_InterpolateGetFileChunk(IntPtr pInputFile, UInt32 nChunkSize, out IntPtr pwsTextChunk, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// The column info comes back as a raw pointer through out.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_InterpolateGetColumnInfo(IntPtr pInputFile, out IntPtr pColumnInfo, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// The file names come back as a raw pointer through out.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_InterpolateGetOutputFileNames(IntPtr pParameters, out IntPtr pFileNames, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// nMaxGroupCount defaults to 1024, and nActualGroupCount reports how many groups the pointer
    /// covers. bGetMinMaxValueOnly crosses as a four-byte BOOL.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_InterpolateGetGroups(IntPtr pInputFile, out IntPtr pGroups, out UInt32 nActualGroupCount, bool bGetMinMaxValueOnly, UInt32 nMaxGroupCount = 1024, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// Takes both an XML file path and an XML string, plus input and output paths.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_ExecuteProcess([In, MarshalAs(UnmanagedType.LPWStr)] string xmlFilePath,
      [In, MarshalAs(UnmanagedType.LPWStr)] string xmlString, [In, MarshalAs(UnmanagedType.LPWStr)] string InputPath,
      [In, MarshalAs(UnmanagedType.LPWStr)] string OutputPath, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// Takes both a pixels-per-cell and a cells-per-pixel count.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_RenderToFile([In, MarshalAs(UnmanagedType.LPWStr)] string inputRasterFilePath, UInt32 nPixelsPerCell, UInt32 nCellsPerPixel,
      [In, MarshalAs(UnmanagedType.LPWStr)] string outputRasterFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string outputFileDriver, RasterApiOptionsInternal apiOptions, UInt32 nTrackerHandle = UInt32.MaxValue);

    /// <summary>
    /// bCompressed crosses as one byte, the version parts as bytes and the point count as a UInt64.
    /// ppwsCoordSys is a raw pointer that needs a Marshal string read.
    /// </summary>
    [DllImport("MIRasterAPI.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int MIR_GetLASInfo([In, MarshalAs(UnmanagedType.LPWStr)] string inputFilePath, [MarshalAs(UnmanagedType.I1)]out bool bCompressed, out byte nMajorVersion, out byte nMinorVersion,
      out ulong nPointCount, out double dMinX, out double dMinY, out double dMinZ, out double dMaxX, out double dMaxY, out double dMaxZ, out IntPtr ppwsCoordSys);

    #endregion
  }
}
