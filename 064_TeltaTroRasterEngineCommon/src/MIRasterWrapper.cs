/*
 * Exposes the native raster engine to managed code: a static class of P/Invoke declarations into
 * MIRasterAPI.dll and MIRasterUtility.dll, plus helpers that turn native buffers into managed
 * arrays, strings and structs. The static constructor runs before any member is used and loads
 * both libraries by full path, first from this assembly's folder and then from a folder read from
 * the registry, so later DllImport calls bind to the modules already in the process. Most helpers
 * call a private import that returns native-owned pointers, copy the data out with Marshal, then
 * pass each pointer to MIR_ReleaseData or MIR_ReleaseString. Nonzero int results are treated as
 * failure.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Microsoft.Win32;

namespace TeltaTro.RasterEngine.Common
{
    #region Native Wrapper Class

    /// <summary>
    /// All members are static and the class is internal, so only this assembly reaches the native
    /// API through it. SuppressUnmanagedCodeSecurity drops the code access security stack walk that
    /// .NET Framework otherwise performs on each P/Invoke call, and every import below inherits it
    /// from the class. Every import into the two raster libraries declares CallingConvention.Cdecl,
    /// while LoadLibrary keeps the platform default; on a 32-bit process a convention that does not
    /// match the native export unbalances the stack, so new imports must follow the same pattern.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    internal static class MIRasterWrapper
    {
        /// <summary>
        /// Sample count kept as a constant of 100. MIR_GetLineStats below repeats the literal 100
        /// as its own default for nSampleCount instead of reading this field, so changing one
        /// leaves the other as it is.
        /// </summary>
        internal const int m_nSampleCount = 100;

        #region Native Imports

        /// <summary>
        /// Win32 loader import used only by the static constructor's helpers. With CharSet.Unicode
        /// and ExactSpelling not set, the runtime binds the name to LoadLibraryW, so the full path
        /// goes out as UTF-16. A zero return means the load failed; once a module with a given file
        /// name is in the process, later DllImport lookups of that name resolve to it instead of
        /// searching again.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "LoadLibrary", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr LoadLibrary(string lpFileName);

        /// <summary>
        /// Opens an existing raster by file path, marshaled as UTF-16, and returns a uint dataset
        /// handle through nDatasetHandle. MIR_CloseRaster takes that handle back, and the iterator,
        /// statistics, grid-read and conversion calls below take a handle of this kind as their
        /// first argument. The tracker handle defaults to UInt32.MaxValue, so callers without a
        /// handle from MIR_CreateTracker can leave it out, as with most imports here.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_OpenRasterReadOnly", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_OpenRasterReadOnly([In, MarshalAs(UnmanagedType.LPWStr)] string pwsFileUrl, out uint nDatasetHandle, RasterCacheMode eCacheMode, uint nTrackerHandle = UInt32.MaxValue);

        /// <summary>
        /// Closes a dataset handle obtained from MIR_OpenRasterReadOnly or MIR_CreateRaster; the
        /// finalization options struct is passed by value.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_CloseRaster", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_CloseRaster(uint nDatasetHandle, FinalizationOptionsInternal finalizationOptions, uint nTrackerHandle = UInt32.MaxValue);

        /// <summary>
        /// Creates a new raster file from an info handle and returns a dataset handle just as
        /// MIR_OpenRasterReadOnly does. The info handle describes the layout and comes either from
        /// MIR_CreateBasicInfo or from MIR_CreateInfo filled in with the field and band calls that
        /// follow; pwsDriver names the output driver as a UTF-16 string.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_CreateRaster", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_CreateRaster(out uint nDatasetHandle, [In, MarshalAs(UnmanagedType.LPWStr)] string pwsFileUrl, [In, MarshalAs(UnmanagedType.LPWStr)] string pwsDriver, uint nInfoHandle, RasterCacheMode eCacheMode, uint nTrackerHandle = UInt32.MaxValue);

        /// <summary>
        /// Builds an info handle in one call from a grid origin, x and y cell sizes, column and row
        /// counts (ulong, so counts past int range fit), a coordinate-system string and a field
        /// count. The resulting nInfoHandle is what MIR_CreateRaster consumes, and
        /// MIR_ReleaseRasterInfo takes the same kind of handle.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_CreateBasicInfo", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_CreateBasicInfo(out uint nInfoHandle, double dOriginX, double dOriginY, double dCellSizeX, double dCellSizeY, ulong nColumns, ulong nRows, [In, MarshalAs(UnmanagedType.LPWStr)] string sCoordinateSystem, uint nFieldCount);

        /// <summary>
        /// Creates an empty info handle. Fields are then declared by count with
        /// MIR_SetInfoFieldCount, each field index is described with MIR_UpdateFieldInfo, and each
        /// band of a field with MIR_UpdateBandInfo.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_CreateInfo", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_CreateInfo(out uint nInfoHandle);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_SetInfoFieldCount", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_SetInfoFieldCount(uint nInfoHandle, uint nFieldCount);

        /// <summary>
        /// Describes one field of an info handle: its type, a UTF-16 name, compression method and
        /// level, and the number of bands it holds. MIR_UpdateBandInfo then addresses the bands of
        /// that field by nBandIndx.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_UpdateFieldInfo", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_UpdateFieldInfo(uint nInfoHandle, uint nFieldIndx, RasterFieldType nType, [MarshalAs(UnmanagedType.LPWStr)] string fieldName, RasterCompressionType nCompressionMethod, int nCompressionLevel, uint nBandCount);

        /// <summary>
        /// bDiscreteValue carries no MarshalAs attribute, so it is marshaled as the default 4-byte
        /// Win32 BOOL, unlike the 1-byte I1 or U1 booleans on most other imports here. The
        /// attributes must stay exactly as declared or the two sides read a different width for the
        /// flag.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_UpdateBandInfo", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_UpdateBandInfo(uint nInfoHandle, uint nFieldIndx, uint nBandIndx, [MarshalAs(UnmanagedType.LPWStr)] string bandName, RasterBandDataType nDataType, bool bDiscreteValue);

        /// <summary>
        /// Hands back a pointer to the info structure behind an info handle through ppRasterInfo,
        /// passed by ref; reading it into a managed struct is left to the caller.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RasterInfo", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_RasterInfo(uint nInfoHandle, ref IntPtr ppRasterInfo);

        /// <summary>
        /// The info queries walk a hierarchy: fields per info handle, bands and events per field,
        /// and levels per field and event, so MIR_LevelInfo needs all three indices. The Count
        /// functions return the number directly as a uint with no status code, while the matching
        /// Info functions return an int status and hand back a pointer by ref.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_InfoFieldCount", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MIR_InfoFieldCount(uint nInfoHandle);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_FieldInfo", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_FieldInfo(uint nInfoHandle, uint nField, ref IntPtr ppFieldInfo);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_InfoBandCount", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MIR_InfoBandCount(uint nInfoHandle, uint nField);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_BandInfo", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_BandInfo(uint nInfoHandle, uint nField, uint nBand, ref IntPtr ppBandInfo);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_InfoEventCount", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MIR_InfoEventCount(uint nInfoHandle, uint nField);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_EventInfo", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_EventInfo(uint nInfoHandle, uint nField, uint nEvent, ref IntPtr ppEventInfo);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_InfoLevelCount", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MIR_InfoLevelCount(uint nInfoHandle, uint nField, uint nEvent);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_LevelInfo", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_LevelInfo(uint nInfoHandle, uint nField, uint nEvent, uint nLevel, ref IntPtr ppLevelInfo);

        /// <summary>
        /// Reads an info handle straight from a file path, with no dataset handle; MIR_GetOpenInfo
        /// below does the same for a raster that is already open.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_GetInfo", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_GetInfo([In, MarshalAs(UnmanagedType.LPWStr)] string pwsFileUrl, out uint nInfoHandle, uint nTrackerHandle = UInt32.MaxValue);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_GetOpenInfo", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_GetOpenInfo(uint nDatasetHandle, out uint nInfoHandle, uint nTrackerHandle = UInt32.MaxValue);

        /// <summary>
        /// MIR_ReleaseStatistics takes a ref IntPtr of the same shape as the ppStats outputs of
        /// MIR_GetStatistics and MIR_ComputeStatistics below.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_ReleaseStatistics", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_ReleaseStatistics(ref IntPtr ppStats);

        /// <summary>
        /// bRecalculateIfInvalid is a 1-byte I1 bool. binCount and the tracker handle both default
        /// to UInt32.MaxValue when omitted, and nResolution is a signed int as in the other
        /// resolution parameters of this class.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_GetStatistics", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_GetStatistics(uint nDatasetHandle, uint nField, uint nBand, int nResolution, ref IntPtr ppStats, RasterStatisticsMode mode, [MarshalAs(UnmanagedType.I1)] bool bRecalculateIfInvalid, uint binCount = UInt32.MaxValue, uint nTrackerHandle = UInt32.MaxValue);

        /// <summary>
        /// Takes a time window as nFirstTime and nLatestTime (both long) plus a resolution, and
        /// returns its result through ppStats in the same way as MIR_GetStatistics.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_ComputeStatistics", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_ComputeStatistics(uint nDatasetHandle, uint nField, uint nBand, int nResolution, long nFirstTime, long nLatestTime, ref IntPtr ppStats, RasterStatisticsMode nMode, uint binCount = UInt32.MaxValue, uint nTrackerHandle = UInt32.MaxValue);

        /// <summary>
        /// Drivers are addressed by index: MIR_GetDriverCount gives the count, and MIR_GetDriverID
        /// returns a raw pointer for one index rather than a string. CharSet.Ansi has no effect on
        /// an IntPtr out parameter, so converting that pointer and releasing it are left to the
        /// caller.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_GetDriverCount", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_GetDriverCount(out uint nDriverCount);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_GetDriverID", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_GetDriverID(uint nDriver, out IntPtr sDriverID);

        /// <summary>
        /// Capabilities come back as a DriverCapabilitiesInternal struct filled through an out
        /// parameter, either for an open dataset handle or, in the next import, for a driver ID
        /// string. That ID goes out as an ANSI string because of CharSet.Ansi and the absence of a
        /// MarshalAs override.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_GetDriverCapabilities", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_GetDriverCapabilities(uint nDatasetHandle, out DriverCapabilitiesInternal cDriverCaps);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_GetDriverCapabilitiesByID", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_GetDriverCapabilitiesByID([In] string driverId, out DriverCapabilitiesInternal cDriverCaps);

        /// <summary>
        /// Begins an RCI iterator on a dataset and returns its handle through nItHandle. The read
        /// form takes a field, a start and end time and a resolution; the write form only a field.
        /// bGridCellCoords is a 1-byte bool defaulting to false. The iterator handle is what the
        /// MIR_GetCellRANIter and MIR_SetCellRANIter overloads take, and MIR_RCI_End takes it back.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RCI_BeginRead", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_RCI_BeginRead(uint nRasterHandle, out uint nItHandle, uint nField, long nStartTime, long nEndTime, int nResolution, [MarshalAs(UnmanagedType.U1)] bool bGridCellCoords = false);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RCI_BeginWrite", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_RCI_BeginWrite(uint nRasterHandle, out uint nItHandle, uint nField, [MarshalAs(UnmanagedType.U1)] bool bGridCellCoords = false);

        /// <summary>
        /// MIR_GetCellRANIter is overloaded ten times, each bound to a different RCI export whose
        /// suffix matches the out value type: I1 sbyte, I2 short, I4 int, I8 long, UI1 byte, UI2
        /// ushort, UI4 uint, UI8 ulong, R4 float, R8 double. The C# compiler picks the overload
        /// from the type of the variable passed for value, so that variable's type decides which
        /// export runs. The return value and bValid are both 1-byte booleans.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RCI_GetCellI1", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool MIR_GetCellRANIter(uint nItHandle, uint nBand, long nCellX, long nCellY, out sbyte value, [MarshalAs(UnmanagedType.I1)] out bool bValid);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RCI_GetCellI2", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool MIR_GetCellRANIter(uint nItHandle, uint nBand, long nCellX, long nCellY, out short value, [MarshalAs(UnmanagedType.I1)] out bool bValid);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RCI_GetCellI4", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool MIR_GetCellRANIter(uint nItHandle, uint nBand, long nCellX, long nCellY, out int value, [MarshalAs(UnmanagedType.I1)] out bool bValid);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RCI_GetCellI8", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool MIR_GetCellRANIter(uint nItHandle, uint nBand, long nCellX, long nCellY, out long value, [MarshalAs(UnmanagedType.I1)] out bool bValid);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RCI_GetCellUI1", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool MIR_GetCellRANIter(uint nItHandle, uint nBand, long nCellX, long nCellY, out byte value, [MarshalAs(UnmanagedType.I1)] out bool bValid);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RCI_GetCellUI2", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool MIR_GetCellRANIter(uint nItHandle, uint nBand, long nCellX, long nCellY, out ushort value, [MarshalAs(UnmanagedType.I1)] out bool bValid);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RCI_GetCellUI4", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool MIR_GetCellRANIter(uint nItHandle, uint nBand, long nCellX, long nCellY, out uint value, [MarshalAs(UnmanagedType.I1)] out bool bValid);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RCI_GetCellUI8", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool MIR_GetCellRANIter(uint nItHandle, uint nBand, long nCellX, long nCellY, out ulong value, [MarshalAs(UnmanagedType.I1)] out bool bValid);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RCI_GetCellR4", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool MIR_GetCellRANIter(uint nItHandle, uint nBand, long nCellX, long nCellY, out float value, [MarshalAs(UnmanagedType.I1)] out bool bValid);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RCI_GetCellR8", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool MIR_GetCellRANIter(uint nItHandle, uint nBand, long nCellX, long nCellY, out double value, [MarshalAs(UnmanagedType.I1)] out bool bValid);

        /// <summary>
        /// The setter overloads mirror the getters, one export per value type, but take value and
        /// bValid by ref, so the caller supplies a validity flag with every value. The variable's
        /// declared type again selects the export: passing an int always calls the I4 setter.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RCI_SetCellI1", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool MIR_SetCellRANIter(uint nItHandle, uint nBand, long nCellX, long nCellY, ref sbyte value, [MarshalAs(UnmanagedType.I1)] ref bool bValid);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RCI_SetCellI2", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool MIR_SetCellRANIter(uint nItHandle, uint nBand, long nCellX, long nCellY, ref short value, [MarshalAs(UnmanagedType.I1)] ref bool bValid);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RCI_SetCellI4", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool MIR_SetCellRANIter(uint nItHandle, uint nBand, long nCellX, long nCellY, ref int value, [MarshalAs(UnmanagedType.I1)] ref bool bValid);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RCI_SetCellI8", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool MIR_SetCellRANIter(uint nItHandle, uint nBand, long nCellX, long nCellY, ref long value, [MarshalAs(UnmanagedType.I1)] ref bool bValid);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RCI_SetCellUI1", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool MIR_SetCellRANIter(uint nItHandle, uint nBand, long nCellX, long nCellY, ref byte value, [MarshalAs(UnmanagedType.I1)] ref bool bValid);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RCI_SetCellUI2", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool MIR_SetCellRANIter(uint nItHandle, uint nBand, long nCellX, long nCellY, ref ushort value, [MarshalAs(UnmanagedType.I1)] ref bool bValid);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RCI_SetCellUI4", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool MIR_SetCellRANIter(uint nItHandle, uint nBand, long nCellX, long nCellY, ref uint value, [MarshalAs(UnmanagedType.I1)] ref bool bValid);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RCI_SetCellUI8", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool MIR_SetCellRANIter(uint nItHandle, uint nBand, long nCellX, long nCellY, ref ulong value, [MarshalAs(UnmanagedType.I1)] ref bool bValid);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RCI_SetCellR4", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool MIR_SetCellRANIter(uint nItHandle, uint nBand, long nCellX, long nCellY, ref float fValue, [MarshalAs(UnmanagedType.I1)] ref bool bValid);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RCI_SetCellR8", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool MIR_SetCellRANIter(uint nItHandle, uint nBand, long nCellX, long nCellY, ref double fValue, [MarshalAs(UnmanagedType.I1)] ref bool bValid);

        /// <summary>
        /// Ends an RCI iterator handle from MIR_RCI_BeginRead or MIR_RCI_BeginWrite; only the
        /// iterator handle is passed, not the dataset handle.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RCI_End", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_RCI_End(uint nItHandle);

        /// <summary>
        /// Begins an STCI iterator. Unlike the RCI begin calls, these take a tracker handle instead
        /// of a grid-coordinates flag. The handle is then advanced with MIR_STCI_NextTile and
        /// queried with the TileCoord, TileSize and TileDecimation calls, while tile data is read
        /// through MIR_GetTileCachedData or the MIR_GetCellSEQIter overloads.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_STCI_BeginRead", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_STCI_BeginRead(uint nRasterHandle, out uint nItHandle, uint nField, long nStartTime, long nEndTime, int nResolution, uint nTrackerHandle = UInt32.MaxValue);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_STCI_BeginWrite", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_STCI_BeginWrite(uint nRasterHandle, out uint nItHandle, uint nField, uint nTrackerHandle = UInt32.MaxValue);

        /// <summary>
        /// Advances the STCI iterator and returns an int status. The calls below describe the
        /// current tile: its coordinates as two longs, its size in cells as two uints, and whether
        /// and by how much it is decimated.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_STCI_NextTile", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_STCI_NextTile(uint nItHandle);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_STCI_TileCoord", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_STCI_TileCoord(uint nItHandle, out long nX, out long nY);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_STCI_TileSize", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_STCI_TileSize(uint nItHandle, out uint nX, out uint nY);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_STCI_TileDecimation", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_STCI_TileDecimation(uint nItHandle, [MarshalAs(UnmanagedType.U1)] out bool bIsDecimated, out uint nDecimation);

        /// <summary>
        /// Private because its two out pointers are native-owned buffers; MIR_GetTileCachedData is
        /// the only caller, and it reads the data buffer as nDestDataType elements, converts them
        /// to the caller's type, copies the valid mask and releases both pointers.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_STCI_GetTile", CallingConvention = CallingConvention.Cdecl)]
        private static extern int MIR_STCI_GetTile(uint nItHandle, uint nBand, out IntPtr ppData, out IntPtr ppValid, RasterBandDataType nDestDataType);

        /// <summary>
        /// Per-cell access inside the current STCI tile by linear position nPos rather than by x
        /// and y. As with the RCI getters, ten overloads map the value types to the I1 through R8
        /// exports, and the out variable's type picks which one runs.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_STCI_GetI1", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool MIR_GetCellSEQIter(uint nItHandle, uint nBand, uint nPos, out sbyte fValue, [MarshalAs(UnmanagedType.I1)] out bool bValid);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_STCI_GetI2", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool MIR_GetCellSEQIter(uint nItHandle, uint nBand, uint nPos, out short fValue, [MarshalAs(UnmanagedType.I1)] out bool bValid);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_STCI_GetI4", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool MIR_GetCellSEQIter(uint nItHandle, uint nBand, uint nPos, out int fValue, [MarshalAs(UnmanagedType.I1)] out bool bValid);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_STCI_GetI8", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool MIR_GetCellSEQIter(uint nItHandle, uint nBand, uint nPos, out long fValue, [MarshalAs(UnmanagedType.I1)] out bool bValid);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_STCI_GetUI1", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool MIR_GetCellSEQIter(uint nItHandle, uint nBand, uint nPos, out byte fValue, [MarshalAs(UnmanagedType.I1)] out bool bValid);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_STCI_GetUI2", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool MIR_GetCellSEQIter(uint nItHandle, uint nBand, uint nPos, out ushort fValue, [MarshalAs(UnmanagedType.I1)] out bool bValid);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_STCI_GetUI4", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool MIR_GetCellSEQIter(uint nItHandle, uint nBand, uint nPos, out uint fValue, [MarshalAs(UnmanagedType.I1)] out bool bValid);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_STCI_GetUI8", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool MIR_GetCellSEQIter(uint nItHandle, uint nBand, uint nPos, out ulong fValue, [MarshalAs(UnmanagedType.I1)] out bool bValid);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_STCI_GetR4", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool MIR_GetCellSEQIter(uint nItHandle, uint nBand, uint nPos, out float fValue, [MarshalAs(UnmanagedType.I1)] out bool bValid);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_STCI_GetR8", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool MIR_GetCellSEQIter(uint nItHandle, uint nBand, uint nPos, out double fValue, [MarshalAs(UnmanagedType.I1)] out bool bValid);

        /// <summary>
        /// Ends the STCI iterator handle, whether it was begun for read or for write.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_STCI_End", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_STCI_End(uint nItHandle);

        /// <summary>
        /// Returns the band count of one field of an open dataset through an out uint, alongside an
        /// int status.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_GetFieldBandCount", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_GetFieldBandCount(uint nDatasetHandle, uint nField, out uint nBandCount);

        /// <summary>
        /// Gives the x and y cell offset of one raster field relative to a field of another raster,
        /// both identified by dataset handle and field index.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_GetCellOffsetFromSource", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_GetCellOffsetFromSource(uint nRasterHandle, uint nField, uint nSrcRasterHandle, uint nSrcField, out long nXOffset, out long nYOffset);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_ReadGridBlock", CallingConvention = CallingConvention.Cdecl)]
        private static extern int MIR_ReadGridBlock(uint nDatasetHandle, out IntPtr pData, out IntPtr pValid, RasterBandDataType nDestDataType, long nCol, long nRow, ulong nCols, ulong nRows, uint nField, uint nBand);

        /// <summary>
        /// Time- and resolution-aware block read used by the public MIR_ReadGridBlock wrapper.
        /// pData and pValid come back as native-owned buffers that the wrapper copies and then
        /// passes to MIR_ReleaseData.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_ReadGridBlock_t", CallingConvention = CallingConvention.Cdecl)]
        private static extern int MIR_ReadGridBlock_t(uint nDatasetHandle, out IntPtr pData, out IntPtr pValid, RasterBandDataType nDestDataType, long nCol, long nRow, ulong nCols, ulong nRows, uint nField, uint nBand, int nResolution, long nFirstTime, long nLastTime);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_ReadGridCell", CallingConvention = CallingConvention.Cdecl)]
        private static extern int MIR_ReadGridCell(uint nDatasetHandle, out IntPtr ppData, [MarshalAs(UnmanagedType.I1)] out byte bValid, out RasterBandDataType nDataType, out uint nDataSize, long nCol, long nRow, uint nField, uint nBand);

        /// <summary>
        /// Single-cell read with time and resolution, used by the public MIR_ReadGridCell wrapper.
        /// It reports the cell's data type and size in bytes alongside the pointer, and bValid is
        /// an out byte rather than a bool, so the wrapper compares it against 1.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_ReadGridCell_t", CallingConvention = CallingConvention.Cdecl)]
        private static extern int MIR_ReadGridCell_t(uint nDatasetHandle, out IntPtr ppData, [MarshalAs(UnmanagedType.I1)] out byte bValid, out RasterBandDataType nDataType, out uint nDataSize, long nCol, long nRow, uint nField, uint nBand, int nResolution, long nFirstTime, long nLastTime);

        /// <summary>
        /// Bit size of a band data type as a signed int. The block wrappers multiply it by the cell
        /// count and round up to whole bytes; MIR_DataTypeSizeInBytes below gives a byte size
        /// directly.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_DataTypeSizeInBits", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_DataTypeSizeInBits(RasterBandDataType nDataType);

        /// <summary>
        /// Takes only a UTF-16 file path and returns an int status.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_VerifyRaster", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_VerifyRaster([In, MarshalAs(UnmanagedType.LPWStr)] string pwsFileUrl);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_DataTypeSizeInBytes", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_DataTypeSizeInBytes(RasterBandDataType nDataType);

        /// <summary>
        /// Class-table queries on an open dataset and field: the number of table fields, each
        /// field's name and data type, and the record count. Table fields are addressed by
        /// nTableField and records by nRecord; the name and record readers are private and wrapped
        /// further down.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_ClassTableGetFieldCount", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_ClassTableGetFieldCount(uint nDatasetHandle, uint nField, out uint nFieldCount);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_ClassTableGetFieldName", CallingConvention = CallingConvention.Cdecl)]
        private static extern int MIR_ClassTableGetFieldName(uint nDatasetHandle, uint nField, uint nTableField, out IntPtr ppszFieldName);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_ClassTableGetFieldDataType", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_ClassTableGetFieldDataType(uint nDatasetHandle, uint nField, uint nTableField, out RasterBandDataType nDataType);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_ClassTableGetRecordCount", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_ClassTableGetRecordCount(uint nDatasetHandle, uint nField, out uint nRecordCount);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_ClassTableGetRecord", CallingConvention = CallingConvention.Cdecl)]
        private static extern int MIR_ClassTableGetRecord(uint nDatasetHandle, uint nField, uint nTableField, uint nRecord, ref IntPtr ppData, out RasterBandDataType nDataType, out uint nDataSize);

        /// <summary>
        /// Adds a table field to an info handle; nElementSize defaults to 0 when the caller leaves
        /// it out.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_TableInfoAddField", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_TableInfoAddField(uint nInfoHandle, uint nField, TableFieldType nFieldType, [In, MarshalAs(UnmanagedType.LPWStr)] string pszFieldName, RasterBandDataType nDataType, uint nElementSize = 0);

        /// <summary>
        /// Setting the record count and writing records act on an open dataset handle;
        /// MIR_ClassTableSetRecord is private and reached through the wrapper that moves an object
        /// into a temporary unmanaged buffer.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_ClassTableSetRecordCount", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_ClassTableSetRecordCount(uint nDatasetHandle, uint nField, uint nRecords);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_ClassTableSetRecord", CallingConvention = CallingConvention.Cdecl)]
        private static extern int MIR_ClassTableSetRecord(uint nDatasetHandle, uint nField, uint nTableField, uint nRecord, IntPtr pData, RasterBandDataType nDataType, uint nDataSize);

        /// <summary>
        /// Lookups by TableFieldType: the first returns a table field index, the second a band
        /// index, and MIR_ClassTableMapFieldToBand maps a table field index to a band.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_ClassTableFindField", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_ClassTableFindField(uint nDatasetHandle, uint nField, TableFieldType eType, out uint nTableField);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_ClassTableFindBand", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_ClassTableFindBand(uint nDatasetHandle, uint nField, TableFieldType eType, out uint nBand);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_ClassTableMapFieldToBand", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_ClassTableMapFieldToBand(uint nDatasetHandle, uint nField, uint nTableField, out uint nBand);

        /// <summary>
        /// Color tables pass raw pointers both ways: MIR_GetColorTable fills an out IntPtr and
        /// MIR_SetColorTable takes one by value; no wrapper in this class reads or builds them.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_GetColorTable", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_GetColorTable(uint nDatasetHandle, out IntPtr ppTable);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_SetColorTable", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_SetColorTable(uint nDatasetHandle, IntPtr ppTable);

        /// <summary>
        /// One-shot conversion from an input file to an output file with a named driver, controlled
        /// by a RasterApiOptionsInternal struct passed by value.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_Convert", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_Convert([In, MarshalAs(UnmanagedType.LPWStr)] string inputFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string outputFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string dstDriverString, RasterApiOptionsInternal apiOptions, uint nTrackerHandle = UInt32.MaxValue);

        /// <summary>
        /// Two-step conversion: MIR_ConvertBegin returns an info handle and a
        /// FieldBandFilterInternal struct for an input file and driver, and MIR_ConvertEnd takes
        /// both back, the struct by value, together with the same input path and driver plus an
        /// output path and finalization options.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_ConvertBegin", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_ConvertBegin([In, MarshalAs(UnmanagedType.LPWStr)] string inputFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string dstDriverString, out uint nInfoHandle, out FieldBandFilterInternal sFieldBandFilter, uint nTrackerHandle = UInt32.MaxValue);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_ConvertEnd", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_ConvertEnd([In, MarshalAs(UnmanagedType.LPWStr)] string inputFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string outputFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string dstDriverString, uint nInfoHandle, FieldBandFilterInternal sFieldBandFilter, FinalizationOptionsInternal finalizationOptions, uint nTrackerHandle = UInt32.MaxValue);

        /// <summary>
        /// Same shape as MIR_Convert with an explicit output RasterFieldType.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_ConvertFieldType", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_ConvertFieldType([In, MarshalAs(UnmanagedType.LPWStr)] string inputFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string outputFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string dstDriverString, RasterFieldType nOutputFieldType, RasterApiOptionsInternal apiOptions, uint nTrackerHandle = UInt32.MaxValue);

        /// <summary>
        /// nCompositFieldCount counts the CombinedFieldsInternals entries, which are marshaled as a
        /// native array of structs.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_CombineRasters", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_CombineRasters(uint nCompositFieldCount, [In, MarshalAs(UnmanagedType.LPArray)] CombinedFieldsInternals[] combineFieldsInternals, [In, MarshalAs(UnmanagedType.LPWStr)] string outputFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string dstDriverString, CreationOptionsInternal creationOptions, FinalizationOptionsInternal finalizationOptions, uint nTrackerHandle = UInt32.MaxValue);

        /// <summary>
        /// Merges several source files into one output. The path array goes out as UTF-16 string
        /// pointers and the pre-merge offsets as a float array, and both name parameter index 1,
        /// the path count, in SizeParamIndex. The merge rectangle is given as min and max x and y
        /// doubles, and bOutputMRT is a 1-byte bool.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_Merge", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_Merge([In, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr, SizeParamIndex = 1)] string[] sSrcFilePaths, uint nNofSrcFilePaths, [In, MarshalAs(UnmanagedType.LPWStr)] string sDstFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string sDstDriverString, [In, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.R4, SizeParamIndex = 1)] float[] fPreMergeGridOffsets, MergeOperator nMergeOperator, MergeType nMergeType, RasterResampleMethod nInterpolationMethod, [MarshalAs(UnmanagedType.I1)] bool bOutputMRT, MergeMultiResolutionMode nMergeMRTMode, double dMergeRectMinX, double dMergeRectMinY, double dMergeRectMaxX, double dMergeRectMaxY, CreationOptionsInternal creationOptions, FinalizationOptionsInternal finalizationOptions, uint nTrackerHandle = UInt32.MaxValue);

        /// <summary>
        /// Rasterizes a vector file into a grid. bCreatAsClassified has no MarshalAs and so goes
        /// out as a 4-byte BOOL, while bNullBackground is a 1-byte I1. The foreground is described
        /// by a value type, a double value and a field index.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_VectorToGrid", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_VectorToGrid([In, MarshalAs(UnmanagedType.LPWStr)] string sSrcVecFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string sDstFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string sDstDriverString, bool bCreatAsClassified, [In, MarshalAs(UnmanagedType.LPWStr)] string sDstCoordSys, TeltaTroUnitCode nDstUnit, double dDstCellSizeX, double dDstCellSizeY, RasterizeForegroundValueType nForegroundValueType, double dForegroundValue, uint nForegroundFieldIndex, RasterizeOperator nRasterizeOperator, [MarshalAs(UnmanagedType.I1)] bool bNullBackground, double dBackgroundValue, CreationOptionsInternal creationOptions, FinalizationOptionsInternal finalizationOptions, uint nTrackerHandle = UInt32.MaxValue);

        /// <summary>
        /// Same parameter list as MIR_VectorToGrid with one extra out uint, nPolyProcessed, placed
        /// before the creation options.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_VectorToGridEx", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_VectorToGridEx([In, MarshalAs(UnmanagedType.LPWStr)] string sSrcVecFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string sDstFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string sDstDriverString, bool bCreatAsClassified, [In, MarshalAs(UnmanagedType.LPWStr)] string sDstCoordSys, TeltaTroUnitCode nDstUnit, double dDstCellSizeX, double dDstCellSizeY, RasterizeForegroundValueType nForegroundValueType, double dForegroundValue, uint nForegroundFieldIndex, RasterizeOperator nRasterizeOperator, [MarshalAs(UnmanagedType.I1)] bool bNullBackground, double dBackgroundValue, out uint nPolyProcessed, CreationOptionsInternal creationOptions, FinalizationOptionsInternal finalizationOptions, uint nTrackerHandle = UInt32.MaxValue);

        /// <summary>
        /// Resamples to new x and y cell sizes with the chosen method; usePyramids is a 1-byte
        /// bool.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_Resample", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_Resample([In, MarshalAs(UnmanagedType.LPWStr)] string inputFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string outputFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string outputFileDriver, double xNewCellSize, double yNewCellSize, RasterResampleMethod eResampleType, [MarshalAs(UnmanagedType.I1)] bool usePyramids, RasterApiOptionsInternal apiOptions, uint nTrackerHandle = UInt32.MaxValue);

        /// <summary>
        /// Returns three doubles through out parameters, a cell size and a minimum and a maximum,
        /// for the given field and pair of coordinate strings.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_ReprojectSuggestRange", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_ReprojectSuggestRange([In, MarshalAs(UnmanagedType.LPWStr)] string inputFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string inputCoordString, [In, MarshalAs(UnmanagedType.LPWStr)] string outputCoordString, out double dNewCellSize, out double dNewCellSizeMin, out double dNewCellSizeMax, uint nFieldIndex, uint nTrackerHandle = UInt32.MaxValue);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_Reproject", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_Reproject([In, MarshalAs(UnmanagedType.LPWStr)] string inputFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string outputFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string outputFileDriver, [In, MarshalAs(UnmanagedType.LPWStr)] string inputCoordString, [In, MarshalAs(UnmanagedType.LPWStr)] string outputCoordString, double dNewCellSizeX, double dNewCellSizeY, RasterResampleMethod eResampleType, RasterApiOptionsInternal apiOptions, uint nTrackerHandle = UInt32.MaxValue);

        /// <summary>
        /// File operations on raster paths. MIR_Copy copies into a destination directory and,
        /// unless told otherwise, includes associated files, since bCopyAssociatedFiles defaults to
        /// true; MIR_Rename takes a new file name.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_Delete", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_Delete([In, MarshalAs(UnmanagedType.LPWStr)] string inputFilePath, uint nTrackerHandle = UInt32.MaxValue);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_Copy", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_Copy([In, MarshalAs(UnmanagedType.LPWStr)] string inputFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string destDirPath, [MarshalAs(UnmanagedType.I1)] bool bCopyAssociatedFiles = true, uint nTrackerHandle = UInt32.MaxValue);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_Rename", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_Rename([In, MarshalAs(UnmanagedType.LPWStr)] string inputFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string newFileName, uint nTrackerHandle = UInt32.MaxValue);

        /// <summary>
        /// Clips to a rectangle given as min and max x and y, or to a polygon file; bClipOutside is
        /// a 1-byte bool on both.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_ClipToRectangle", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_ClipToRectangle([In, MarshalAs(UnmanagedType.LPWStr)] string inputFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string destDirPath, [In, MarshalAs(UnmanagedType.LPWStr)] string destFileDriver, double dClipRectMinX, double dClipRectMinY, double dClipRectMaxX, double dClipRectMaxY, [MarshalAs(UnmanagedType.I1)] bool bClipOutside, RasterApiOptionsInternal apiOptions, uint nTrackerHandle = UInt32.MaxValue);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_ClipToPolygon", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_ClipToPolygon([In, MarshalAs(UnmanagedType.LPWStr)] string inputFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string destDirPath, [In, MarshalAs(UnmanagedType.LPWStr)] string destFileDriver, [In, MarshalAs(UnmanagedType.LPWStr)] string polygonFilePath, [MarshalAs(UnmanagedType.I1)] bool bClipOutside, RasterApiOptionsInternal apiOptions, uint nTrackerHandle = UInt32.MaxValue);

        /// <summary>
        /// Samples rasters at points, or summarizes them over polygons or lines, from a TAB input
        /// file into a TAB output file. The raster paths are an array of UTF-16 pointers counted by
        /// numGrids. nField and nBand default to 0 on the point and polygon forms but must be
        /// passed on the line form.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_GetPointCellVal", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_GetPointCellVal([In, MarshalAs(UnmanagedType.LPWStr)] string inputTABFilePath, uint numGrids, [In, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr, SizeParamIndex = 1)] string[] inputRasterFilePaths, [In, MarshalAs(UnmanagedType.LPWStr)] string outputTABFilePath, uint nField = 0, uint nBand = 0, uint nTrackerHandle = UInt32.MaxValue);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_GetPolygonStats", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_GetPolygonStats([In, MarshalAs(UnmanagedType.LPWStr)] string inputTABFilePath, uint numGrids, [In, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr, SizeParamIndex = 1)] string[] inputRasterFilePaths, [In, MarshalAs(UnmanagedType.LPWStr)] string outputTABFilePath, [In, MarshalAs(UnmanagedType.Struct)] PolygonStatisticFlags stats, uint nField = 0, uint nBand = 0, uint nTrackerHandle = UInt32.MaxValue);

        /// <summary>
        /// nSampleCount defaults to the literal 100, equal to m_nSampleCount but not tied to it.
        /// The statistic flags struct is passed by value as UnmanagedType.Struct.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_GetLineStats", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_GetLineStats([In, MarshalAs(UnmanagedType.LPWStr)] string inputTABFilePath, uint numGrids, [In, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr, SizeParamIndex = 1)] string[] inputRasterFilePaths, [In, MarshalAs(UnmanagedType.LPWStr)] string outputTABFilePath, [In, MarshalAs(UnmanagedType.Struct)] LineStatisticFlags stats, uint nField, uint nBand, uint nSampleCount = 100, uint nTrackerHandle = UInt32.MaxValue);

        /// <summary>
        /// MIR_SaveXSection writes a cross-section to a TAB file and reports the sample count
        /// through out; MIR_GetXSection below is private, returns its samples in memory through
        /// ptr, and is wrapped by the public overload further down.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_SaveXSection", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_SaveXSection([In, MarshalAs(UnmanagedType.LPWStr)] string inputTABFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string inputRasterFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string outputTABFilePath, uint nField, uint nBand, out uint nSampleCount, TeltaTroUnitCode nDistanceUnitCode, [MarshalAs(UnmanagedType.I1)] bool bReadFromBaseResolutionOnly = true, uint nTrackerHandle = UInt32.MaxValue);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_GetXSection", CallingConvention = CallingConvention.Cdecl)]
        private static extern int MIR_GetXSection(uint nNumPoints, [In, MarshalAs(UnmanagedType.LPArray)] RasterPoint[] inputPoints, [In, MarshalAs(UnmanagedType.LPWStr)] string inputRasterFilePath, uint nField, uint nBand, ref uint nSampleCount, TeltaTroUnitCode nDistanceUnitCode, ref IntPtr ptr, [MarshalAs(UnmanagedType.I1)] bool bReadFromBaseResolutionOnly = true, uint nTrackerHandle = UInt32.MaxValue);

        /// <summary>
        /// [In, Out] makes native writes to ffromVal and fToVal visible in the managed arrays after
        /// the call; both name numBins, parameter index 1, in SizeParamIndex.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_CalcEqualRangeBreaks", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_CalcEqualRangeBreaks([In, MarshalAs(UnmanagedType.LPWStr)] string inputTABFilePath, uint numBins, [In, Out, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.R4, SizeParamIndex = 1)] float[] ffromVal, [In, Out, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.R4, SizeParamIndex = 1)] float[] fToVal, uint nField, uint nBand = 0, uint nTrackerHandle = UInt32.MaxValue);

        /// <summary>
        /// Under CharSet.Unicode the two separator chars are marshaled as 2-byte UTF-16 characters.
        /// nNofVariables counts the variable names, sent as UTF-16 pointers, and their double
        /// values; bValidateOnly and the two override flags are 1-byte bools.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_Calculate", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_Calculate(uint nNofInputFilePaths, RasterExpressionInputs[] inputRasters, uint nUseInfoFromGrid, [In, MarshalAs(UnmanagedType.LPWStr)] string outputFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string outputFileDriver, [In, MarshalAs(UnmanagedType.LPWStr)] string expression, char cDecimalSeparator, char cArgumentSeparator, uint nNofVariables, [In, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr)] string[] variableNames, double[] variableValues, [MarshalAs(UnmanagedType.I1)] bool bValidateOnly, [MarshalAs(UnmanagedType.I1)] bool bOverrideFieldType, RasterFieldType nOutputFieldType, [MarshalAs(UnmanagedType.I1)] bool bOverrideDataType, RasterBandDataType nOutputDataType, RasterResampleMethod eResampleType, CreationOptionsInternal creationOptions, FinalizationOptionsInternal finalizationOptions, uint nTrackerHandle = UInt32.MaxValue);

        /// <summary>
        /// MIR_FilterGeneral takes a kernel as a double array with kernelRows and kernelColumns,
        /// MIR_FilterAverage only the kernel size, MIR_FilterGaussian a size plus a standard
        /// deviation switched by bSpecifyStdDev, and MIR_FilterFromKernelFile a kernel file path.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_FilterGeneral", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_FilterGeneral([In, MarshalAs(UnmanagedType.LPWStr)] string inputFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string outputFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string outputFileDriver, uint kernelRows, uint kernelColumns, double[] kernel, RasterApiOptionsInternal apiOptions, uint nTrackerHandle = UInt32.MaxValue);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_FilterAverage", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_FilterAverage([In, MarshalAs(UnmanagedType.LPWStr)] string inputFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string outputFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string outputFileDriver, uint kernelRows, uint kernelColumns, RasterApiOptionsInternal apiOptions, uint nTrackerHandle = UInt32.MaxValue);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_FilterGaussian", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_FilterGaussian([In, MarshalAs(UnmanagedType.LPWStr)] string inputFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string outputFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string outputFileDriver, uint kernelRows, uint kernelColumns, [MarshalAs(UnmanagedType.I1)] bool bSpecifyStdDev, double dStdDev, RasterApiOptionsInternal apiOptions, uint nTrackerHandle = UInt32.MaxValue);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_FilterFromKernelFile", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_FilterFromKernelFile([In, MarshalAs(UnmanagedType.LPWStr)] string inputFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string outputFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string outputFileDriver, [In, MarshalAs(UnmanagedType.LPWStr)] string kernelFilePath, RasterApiOptionsInternal apiOptions, uint nTrackerHandle = UInt32.MaxValue);

        /// <summary>
        /// Viewshed for one tower or many; both take the common and per-mode parameter structs by
        /// value and report dCoveragePercentage through a ref double, which C# requires the caller
        /// to assign before the call.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_ViewshedSingleTower", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_ViewshedSingleTower([In, MarshalAs(UnmanagedType.LPWStr)] string inputFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string outputFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string outputFileDriver, ViewshedCommonParametersInternal commonParameters, ViewshedSingleTowerParametersInternal singleTowerParameters, ref double dCoveragePercentage, RasterApiOptionsInternal apiOptions, uint nTrackerHandle = UInt32.MaxValue);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_ViewshedMultipleTowers", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_ViewshedMultipleTowers([In, MarshalAs(UnmanagedType.LPWStr)] string inputFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string outputFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string outputFileDriver, ViewshedCommonParametersInternal commonParameters, ViewshedMultipleTowerParametersInternal multipleTowerParameters, ref double dCoveragePercentage, RasterApiOptionsInternal apiOptions, uint nTrackerHandle = UInt32.MaxValue);

        /// <summary>
        /// Exports a grid to a delimited text file. Under CharSet.Unicode the delimiter char goes
        /// out as a UTF-16 character; the four booleans are 1-byte I1 values, and rows and columns
        /// are given as long start and end indices.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_ExportGrid", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_ExportGrid([In, MarshalAs(UnmanagedType.LPWStr)] string sSrcFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string sDstFilePath, char delimiter, uint nMaxDecimals, FieldBandFilterInternal fieldBandFilter, [MarshalAs(UnmanagedType.I1)] bool bOverWriteFile, [MarshalAs(UnmanagedType.I1)] bool bIsXyllCorner, double dNullValue, int nResolution, [MarshalAs(UnmanagedType.I1)] bool bIsOriginTopLeft, [MarshalAs(UnmanagedType.I1)] bool bWriteCellXYCoordinates, long nStartRow, long nEndRow, long nStartCol, long nEndCol, uint nTrackerHandle = UInt32.MaxValue);

        /// <summary>
        /// Imports a grid from a source file into a raster written with the named driver.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_ImportGrid", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_ImportGrid([In, MarshalAs(UnmanagedType.LPWStr)] string sSrcFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string sDstFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string driverString, CreationOptionsInternal creationOptions, FinalizationOptionsInternal finalizationOptions, uint nTrackerHandle = UInt32.MaxValue);

        /// <summary>
        /// Contours a raster at a resolution; polygonOutput is a 1-byte bool and the field and band
        /// choice travels in a FieldBandFilterInternal struct.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_Contour", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_Contour([In, MarshalAs(UnmanagedType.LPWStr)] string inputFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string outputFilePath, int nResolution, ContourOptionsInternal contourOptions, [MarshalAs(UnmanagedType.I1)] bool polygonOutput, FieldBandFilterInternal fieldBandFilter, uint nTrackerHandle = UInt32.MaxValue);

        /// <summary>
        /// Polygonisation runs in three steps on one property handle: MIR_PolygonisationBegin
        /// creates it, MIR_PolygonisationSetIO binds the input raster, field and output vector path
        /// plus three 1-byte flags, and MIR_PolygonisationRun executes. Run takes the handle by
        /// ref, so the native side may change the caller's copy of it.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_PolygonisationBegin", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_PolygonisationBegin(out uint nPropHandle);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_PolygonisationSetIO", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_PolygonisationSetIO(uint nPropHandle, [In, MarshalAs(UnmanagedType.LPWStr)] string inputFilePath, uint nField, [In, MarshalAs(UnmanagedType.LPWStr)] string outputVectorFilePath, [MarshalAs(UnmanagedType.I1)] bool bFilled, [MarshalAs(UnmanagedType.I1)] bool bOutlined, [MarshalAs(UnmanagedType.I1)] bool bClassData);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_PolygonisationRun", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_PolygonisationRun(ref uint nPropHandle, uint nTrackerHandle = UInt32.MaxValue);

        /// <summary>
        /// Surface analysis of one raster into another with a z scale, an analysis type and an
        /// options struct.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_SurfaceAnalysis", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_SurfaceAnalysis([In, MarshalAs(UnmanagedType.LPWStr)] string inputRasterFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string outputRasterFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string driverString, double dZScale, SurfaceAnalysisType analysisType, SurfaceAnalysisOptionsInternal options, RasterApiOptionsInternal apiOptions, uint nTrackerHandle = UInt32.MaxValue);

        /// <summary>
        /// Release functions for native-owned results, each taking the pointer by ref so the native
        /// side can update the caller's variable. MIR_ReleaseString is internal while the others
        /// are public; the wrappers below use it for strings and for the interpolation column and
        /// file-name results, and MIR_ReleaseData for data buffers.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_ReleaseString", CallingConvention = CallingConvention.Cdecl)]
        internal static extern int MIR_ReleaseString(ref IntPtr ppszString);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_ReleaseAString", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_ReleaseAString(ref IntPtr ppszString);

        /// <summary>
        /// Releases an info handle, passed by value rather than as a pointer.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_ReleaseRasterInfo", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_ReleaseRasterInfo(uint nInfoHandle);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_ReleaseData", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_ReleaseData(ref IntPtr ppData);

        /// <summary>
        /// Private; the public MIR_GetErrorText overload converts the returned pointer to a string
        /// and releases it. It returns void, so the lookup itself has no status.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_GetErrorText", CallingConvention = CallingConvention.Cdecl)]
        private static extern void MIR_GetErrorText(int iErrorCode, out IntPtr pwsErrorText);

        /// <summary>
        /// Creates a tracker from a ProgressCallback delegate and returns its uint handle directly.
        /// The runtime turns the delegate into a function pointer that stays valid only while the
        /// delegate object is reachable, so the caller must hold a reference for as long as the
        /// tracker can call back. The handle is what every nTrackerHandle parameter takes;
        /// MIR_DeleteTracker and MIR_SetTrackerOperationState act on it.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_CreateTracker", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint MIR_CreateTracker(ProgressCallback callback, [MarshalAs(UnmanagedType.I1)] bool bFileLogging);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_DeleteTracker", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_DeleteTracker(uint indexTracker);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_SetTrackerOperationState", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_SetTrackerOperationState(uint indexTracker, RasterCancel nCancelCode);

        /// <summary>
        /// RBI iterators mirror the RCI begin and end calls, and blocks are moved through the
        /// private MIR_GetByBlockRANIter and MIR_SetByBlockRANIter imports, wrapped as
        /// MIR_RBI_GetBlock and MIR_RBI_SetBlock. Block width and height are uint here, not ulong
        /// as in MIR_ReadGridBlock_t.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RBI_BeginRead", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_RBI_BeginRead(uint nRasterHandle, out uint nItHandle, uint nField, long nStartTime, long nEndTime, int nResolution, [MarshalAs(UnmanagedType.I1)] bool bGridCellCoords = false);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RBI_BeginWrite", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_RBI_BeginWrite(uint nRasterHandle, out uint nItHandle, uint nField, [MarshalAs(UnmanagedType.I1)] bool bGridCellCoords = false);

        /// <summary>
        /// Native-owned data and valid pointers come back through out; MIR_RBI_GetBlock copies them
        /// into byte arrays and releases both.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RBI_GetBlock", CallingConvention = CallingConvention.Cdecl)]
        private static extern int MIR_GetByBlockRANIter(uint nDatasetHandle, uint nBand, long nCol, long nRow, uint nCols, uint nRows, out IntPtr pData, out IntPtr pValid, RasterBandDataType nDataType);

        /// <summary>
        /// Takes unmanaged buffers owned by the caller; MIR_RBI_SetBlock allocates them with
        /// AllocHGlobal and frees them as soon as this returns.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RBI_SetBlock", CallingConvention = CallingConvention.Cdecl)]
        private static extern int MIR_SetByBlockRANIter(uint nDatasetHandle, uint nBand, long nCol, long nRow, uint nCols, uint nRows, IntPtr pData, IntPtr pValid, RasterBandDataType nDataType);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RBI_End", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_RBI_End(uint nItHandle);

        /// <summary>
        /// RGTI iterates tiles over a rectangle given by a starting column and row and a size in
        /// columns and rows, for a field, time range and resolution. NextTile advances it,
        /// TileCoord and TileSize describe the current tile, and MIR_RGTI_End ends it.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RGTI_Begin", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_RGTI_Begin(uint nRasterHandle, out uint nItHandle, long nCol, long nRow, ulong nCols, ulong nRows, uint nField, long nStartTime, long nEndTime, int nResolution, [MarshalAs(UnmanagedType.I1)] bool bGridCellCoords = false);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RGTI_NextTile", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_RGTI_NextTile(uint nItHandle);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RGTI_TileCoord", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_RGTI_TileCoord(uint nItHandle, out long nX, out long xY);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RGTI_TileSize", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_RGTI_TileSize(uint nDatasetHandle, out uint nX, out uint nY);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RGTI_End", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_RGTI_End(uint nItHandle);

        /// <summary>
        /// Classifies one field and band into numClassBins classes described by an array of
        /// ClassInfoInternal structs. The undefined-value settings are a 1-byte flag, a float
        /// value, a UTF-16 label and a uint color, and bWriteColorMapping is a 1-byte bool.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_ClassifyGrids", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_ClassifyGrids([In, MarshalAs(UnmanagedType.LPWStr)] string srcFilePath, ClassificationType outClassType, uint numClassBins, [In, MarshalAs(UnmanagedType.LPArray)] ClassInfoInternal[] pClassInfo, [In, MarshalAs(UnmanagedType.LPWStr)] string destFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string driverString, uint nField, uint nBand, [MarshalAs(UnmanagedType.I1)] bool bUseNullValForUndefVal, float fUndefinedValue, [MarshalAs(UnmanagedType.LPWStr)] string undefinedClassLabel, uint undefinedClassColor, CreationOptionsInternal creationOptions, FinalizationOptionsInternal finalise, [MarshalAs(UnmanagedType.I1)] bool bWriteColorMapping, uint nTrackerHandle = UInt32.MaxValue);

        /// <summary>
        /// Reclassifies one field using numClass ReclassInfoInternal entries marshaled as a native
        /// array.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_ReclassifyGrid", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_ReclassifyGrid([In, MarshalAs(UnmanagedType.LPWStr)] string srcFilePath, uint numClass, [In, MarshalAs(UnmanagedType.LPArray)] ReclassInfoInternal[] pClassInfo, [In, MarshalAs(UnmanagedType.LPWStr)] string destFilePath, uint nField, [In, MarshalAs(UnmanagedType.LPWStr)] string driverString, CreationOptionsInternal creationOptions, FinalizationOptionsInternal finalise, uint nTrackerHandle = UInt32.MaxValue);

        /// <summary>
        /// Coordinate conversions between cell, tile, grid and world space for a dataset field at a
        /// resolution, the tile forms also taking an event index. Inputs go by ref and outputs by
        /// out, so callers pass input variables, not literals. Cell and grid forms use longs, while
        /// every world form uses doubles on both sides, including the cell and grid coordinates.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_ConvertCellToTile", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_ConvertCellToTile(uint nDatasetHandle, uint nField, uint nEvent, int nResolution, ref long nCellX, ref long nCellY, out long nTileX, out long nTileY);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_ConvertTileToCell", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_ConvertTileToCell(uint nDatasetHandle, uint nField, uint nEvent, int nResolution, ref long nTileX, ref long nTileY, out long nCellX, out long nCellY);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_ConvertCellToGrid", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_ConvertCellToGrid(uint nDatasetHandle, uint nField, int nResolution, ref long nCellX, ref long nCellY, out long nGridX, out long nGridY);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_ConvertGridToCell", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_ConvertGridToCell(uint nDatasetHandle, uint nField, int nResolution, ref long nGridX, ref long nGridY, out long nCellX, out long nCellY);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_ConvertCellToWorld", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_ConvertCellToWorld(uint nDatasetHandle, uint nField, int nResolution, ref double dCellX, ref double dCellY, out double dWorldX, out double dWorldY);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_ConvertWorldToCell", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_ConvertWorldToCell(uint nDatasetHandle, uint nField, int nResolution, ref double dWorldX, ref double dWorldY, out double dCellX, out double dCellY);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_ConvertGridToWorld", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_ConvertGridToWorld(uint nDatasetHandle, uint nField, int nResolution, ref double dGridX, ref double dGridY, out double dWorldX, out double dWorldY);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_ConvertWorldToGrid", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_ConvertWorldToGrid(uint nDatasetHandle, uint nField, int nResolution, ref double dWorldX, ref double dWorldY, out double dGridX, out double dGridY);

        /// <summary>
        /// Returns the minimum and maximum cell x and y for a dataset at a resolution through four
        /// out longs.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_GetRasterCellRange", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_GetRasterCellRange(uint nDatasetHandle, int nResolution, out long nMinX, out long nMinY, out long nMaxX, out long nMaxY);

        /// <summary>
        /// Maps a cell of one raster field to the matching cell of another, input by ref and output
        /// by out.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_ConvertCellToCell", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_ConvertCellToCell(uint nSrcRasterHandle, uint nSrcField, uint nDstRasterHandle, uint nDstField, ref long nSrcCellX, ref long nSrcCellY, out long nDstCellX, out long nDstCellY);

        /// <summary>
        /// RTCI iterators begin for read with time range and resolution, or for write with a field
        /// only; MIR_RTCI_AccessTile then addresses a tile by x, y and decimation instead of
        /// stepping with NextTile as STCI and RGTI do.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RTCI_BeginRead", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_RTCI_BeginRead(uint nRasterHandle, out uint nItHandle, uint nField, long nStartTime, long nEndTime, int nResolution);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RTCI_BeginWrite", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_RTCI_BeginWrite(uint nRasterHandle, out uint nItHandle, uint nField);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RTCI_AccessTile", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_RTCI_AccessTile(uint nItHandle, long nX, long nY, uint nDecimation);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RTCI_TileCoord", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_RTCI_TileCoord(uint nItHandle, out long nX, out long nY);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RTCI_TileSize", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_RTCI_TileSize(uint nItHandle, out uint nX, out uint nY);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RTCI_TileDecimation", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_RTCI_TileDecimation(uint nItHandle, [MarshalAs(UnmanagedType.U1)] out bool bIsDecimated, out uint nDecimation);

        /// <summary>
        /// Raw tile access with no wrapper in this class: GetTile returns native pointers whose
        /// copying and release are left to the caller, and SetTile takes caller-supplied pointers.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RTCI_GetTile", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_RTCI_GetTile(uint nItHandle, uint nBand, out IntPtr ppData, out IntPtr ppValid, RasterBandDataType nDestDataType);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RTCI_SetTile", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_RTCI_SetTile(uint nItHandle, uint nBand, IntPtr pData, IntPtr pValid, RasterBandDataType nDestDataType);

        /// <summary>
        /// The per-position RTCI getters and setters are separate named functions, one per type,
        /// rather than overloads. They marshal the returned and flag booleans as U1 where the RCI
        /// and STCI overloads use I1; both are one byte wide.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RTCI_GetI1", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool MIR_RTCI_GetI1(uint nItHandle, uint nBand, uint nPos, out sbyte cValue, [MarshalAs(UnmanagedType.U1)] out bool bValid);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RTCI_GetI2", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool MIR_RTCI_GetI2(uint nItHandle, uint nBand, uint nPos, out short sValue, [MarshalAs(UnmanagedType.U1)] out bool bValid);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RTCI_GetI4", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool MIR_RTCI_GetI4(uint nItHandle, uint nBand, uint nPos, out int iValue, [MarshalAs(UnmanagedType.U1)] out bool bValid);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RTCI_GetI8", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool MIR_RTCI_GetI8(uint nItHandle, uint nBand, uint nPos, out long iValue, [MarshalAs(UnmanagedType.U1)] out bool bValid);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RTCI_GetUI1", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool MIR_RTCI_GetUI1(uint nItHandle, uint nBand, uint nPos, out byte ucValue, [MarshalAs(UnmanagedType.U1)] out bool bValid);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RTCI_GetUI2", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool MIR_RTCI_GetUI2(uint nItHandle, uint nBand, uint nPos, out ushort usValue, [MarshalAs(UnmanagedType.U1)] out bool bValid);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RTCI_GetUI4", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool MIR_RTCI_GetUI4(uint nItHandle, uint nBand, uint nPos, out uint uiValue, [MarshalAs(UnmanagedType.U1)] out bool bValid);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RTCI_GetUI8", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool MIR_RTCI_GetUI8(uint nItHandle, uint nBand, uint nPos, out ulong uiValue, [MarshalAs(UnmanagedType.U1)] out bool bValid);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RTCI_GetR4", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool MIR_RTCI_GetR4(uint nItHandle, uint nBand, uint nPos, out float fValue, [MarshalAs(UnmanagedType.U1)] out bool bValid);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RTCI_GetR8", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool MIR_RTCI_GetR8(uint nItHandle, uint nBand, uint nPos, out double dValue, [MarshalAs(UnmanagedType.U1)] out bool bValid);

        /// <summary>
        /// Setters take the value and bValid by ref and return a 1-byte success flag; the variable
        /// must have the exact type named in the function, for example a double for MIR_RTCI_SetR8.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RTCI_SetI1", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool MIR_RTCI_SetI1(uint nItHandle, uint nBand, uint nPos, ref sbyte cValue, [MarshalAs(UnmanagedType.U1)] ref bool bValid);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RTCI_SetI2", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool MIR_RTCI_SetI2(uint nItHandle, uint nBand, uint nPos, ref short sValue, [MarshalAs(UnmanagedType.U1)] ref bool bValid);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RTCI_SetI4", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool MIR_RTCI_SetI4(uint nItHandle, uint nBand, uint nPos, ref int iValue, [MarshalAs(UnmanagedType.U1)] ref bool bValid);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RTCI_SetI8", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool MIR_RTCI_SetI8(uint nItHandle, uint nBand, uint nPos, ref long iValue, [MarshalAs(UnmanagedType.U1)] ref bool bValid);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RTCI_SetUI1", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool MIR_RTCI_SetUI1(uint nItHandle, uint nBand, uint nPos, ref byte ucValue, [MarshalAs(UnmanagedType.U1)] ref bool bValid);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RTCI_SetUI2", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool MIR_RTCI_SetUI2(uint nItHandle, uint nBand, uint nPos, ref ushort usValue, [MarshalAs(UnmanagedType.U1)] ref bool bValid);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RTCI_SetUI4", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool MIR_RTCI_SetUI4(uint nItHandle, uint nBand, uint nPos, ref uint uiValue, [MarshalAs(UnmanagedType.U1)] ref bool bValid);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RTCI_SetUI8", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool MIR_RTCI_SetUI8(uint nItHandle, uint nBand, uint nPos, ref ulong uiValue, [MarshalAs(UnmanagedType.U1)] ref bool bValid);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RTCI_SetR4", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool MIR_RTCI_SetR4(uint nItHandle, uint nBand, uint nPos, ref float fValue, [MarshalAs(UnmanagedType.U1)] ref bool bValid);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RTCI_SetR8", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool MIR_RTCI_SetR8(uint nItHandle, uint nBand, uint nPos, ref double dValue, [MarshalAs(UnmanagedType.U1)] ref bool bValid);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_RTCI_End", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_RTCI_End(uint nItHandle);

        /// <summary>
        /// Native cache size given in megabytes as a ulong.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_SetCacheSize", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_SetCacheSize(ulong nMegabytes);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_BeginLogging", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_BeginLogging();

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_EndLogging", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_EndLogging();

        /// <summary>
        /// The preference calls live in MIRasterUtility.dll, the second library the static
        /// constructor loads. They take a raw pointer, so the caller supplies the memory, and they
        /// return nothing.
        /// </summary>
        [DllImport("MIRasterUtility.dll", EntryPoint = "GetRasterPreferences", CallingConvention = CallingConvention.Cdecl)]
        public static extern void GetRasterPreferences(IntPtr prefPtr);

        [DllImport("MIRasterUtility.dll", EntryPoint = "SetRasterPreferences", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetRasterPreferences(IntPtr prefPtr);

        [DllImport("MIRasterUtility.dll", EntryPoint = "SaveRasterPreferences", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SaveRasterPreferences(IntPtr prefPtr);

        /// <summary>
        /// Sets a resource locale string, passed as UTF-16.
        /// </summary>
        [DllImport("MIRasterUtility.dll", EntryPoint = "SetResourceLocale", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetResourceLocale([In, MarshalAs(UnmanagedType.LPWStr)] string resourceLocale);

        /// <summary>
        /// Creates a TAB file for a raster with a coordinate-system string; both flags are 1-byte
        /// and default to false.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_CreateTABFile", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_CreateTABFile([In, MarshalAs(UnmanagedType.LPWStr)] string rasterFilePath, [In, MarshalAs(UnmanagedType.LPWStr)] string coordSys, [MarshalAs(UnmanagedType.U1)] bool bOverWriteFile = false, [MarshalAs(UnmanagedType.U1)] bool bEnableTransparentNullColor = false);

        /// <summary>
        /// Writes a file name for a dataset into a pointer passed by ref; the call returns void, so
        /// there is no status to check.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_GetGHXFilename", CallingConvention = CallingConvention.Cdecl)]
        public static extern void MIR_GetGHXFilename([In] uint nDatasetHandle, ref IntPtr buf);

        /// <summary>
        /// Modifies class-table records of a raster file for one field from numClass
        /// TableRecordInfoInternal entries.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_ClassTableModify", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_ClassTableModify([In, MarshalAs(UnmanagedType.LPWStr)] string rasterFilePath, uint nField, uint numClass, [In, MarshalAs(UnmanagedType.LPArray)] TableRecordInfoInternal[] newvalueColour);

        /// <summary>
        /// Edits one property of a raster file, the value passed as a UTF-16 string, for a given
        /// field and band.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_EditRasterProperty", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_EditRasterProperty([In, MarshalAs(UnmanagedType.LPWStr)] string pwsRasterFilePath, RasterProperty nRasterProperty, [In, MarshalAs(UnmanagedType.LPWStr)] string sValue, uint nField, uint nBand);

        /// <summary>
        /// Private; the public wrapper of the same name reads nSampleCount InflectionPointsInternal
        /// entries from ptr, splits their packed colors and releases the block.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_GetColorInflectionPoints", CallingConvention = CallingConvention.Cdecl)]
        private static extern int MIR_GetColorInflectionPoints([In, MarshalAs(UnmanagedType.LPWStr)] string pwsRasterFilePath, ref uint nSampleCount, ref IntPtr ptr);

        /// <summary>
        /// MIR_InterpolateControlFile takes a control-file path and API options; the
        /// method-specific calls below (triangulation, IDW, distance, density, stamp, minimum
        /// curvature) each take the shared parameters struct plus their own struct and API options,
        /// all by value.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_InterpolateControlFile", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_InterpolateControlFile([In, MarshalAs(UnmanagedType.LPWStr)] string controlFilePath, RasterApiOptionsInternal apiOptions, uint nTrackerHandle = UInt32.MaxValue);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_InterpolateTriangulation", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_InterpolateTriangulation(RasterInterpolationParametersInternal cParameters, RasterInterpolationTriangulationInternal cTriangulation, RasterApiOptionsInternal apiOptions, uint nTrackerHandle = UInt32.MaxValue);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_InterpolateIDW", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_InterpolateIDW(RasterInterpolationParametersInternal cParameters, RasterInterpolationIdwInternal cIDW, RasterApiOptionsInternal apiOptions, uint nTrackerHandle = UInt32.MaxValue);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_InterpolateDistance", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_InterpolateDistance(RasterInterpolationParametersInternal cParameters, RasterInterpolationDistanceInternal cDistance, RasterApiOptionsInternal apiOptions, uint nTrackerHandle = UInt32.MaxValue);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_InterpolateDensity", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_InterpolateDensity(RasterInterpolationParametersInternal cParameters, RasterInterpolationDensityInternal cDensity, RasterApiOptionsInternal apiOptions, uint nTrackerHandle = UInt32.MaxValue);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_InterpolateStamp", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_InterpolateStamp(RasterInterpolationParametersInternal cParameters, RasterInterpolationStampInternal cStamp, RasterApiOptionsInternal apiOptions, uint nTrackerHandle = UInt32.MaxValue);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_InterpolateMinimumCurvature", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_InterpolateMinimumCurvature(RasterInterpolationParametersInternal cParameters, RasterInterpolationMinimumCurvatureInternal cMinCurv, RasterApiOptionsInternal apiOptions, uint nTrackerHandle = UInt32.MaxValue);

        /// <summary>
        /// Returns computed defaults through a ref pointer; reading that pointer is left to the
        /// caller.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_InterpolateComputeDefaults", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_InterpolateComputeDefaults(RasterInterpolationParametersInternal cParameters, ref IntPtr ptrDefaults, uint nTrackerHandle = UInt32.MaxValue);

        /// <summary>
        /// These three return native results through out pointers and are wrapped below: the text
        /// chunk as a string, and the column and file names through structs read with
        /// Marshal.PtrToStructure.
        /// </summary>
        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_InterpolateGetFileChunk", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_InterpolateGetFileChunk(RasterInterpolationInputFileInternal cInputFile, uint nChunkSize, out IntPtr pwsTextChunk, uint nTrackerHandle = UInt32.MaxValue);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_InterpolateGetColumnNames", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_InterpolateGetColumnNames(RasterInterpolationInputFileInternal cInputFile, out IntPtr pColumnNames, uint nTrackerHandle = UInt32.MaxValue);

        [DllImport("MIRasterAPI.dll", EntryPoint = "MIR_InterpolateGetOutputFileNames", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MIR_InterpolateGetOutputFileNames(RasterInterpolationParametersInternal cParameters, out IntPtr pFileNames, uint nTrackerHandle = UInt32.MaxValue);

        #endregion

        /// <summary>
        /// Runs once, before the first use of any member of the class, including any P/Invoke, so
        /// the native libraries are loaded by full path before the first import is bound. It logs
        /// the managed assembly version and then calls LoadNativeDlls; failing to find a library
        /// there is logged, not thrown.
        /// </summary>
        static MIRasterWrapper()
        {
            LogUtility.WriteLog("TeltaTro Pro Raster version " + Assembly.GetExecutingAssembly().GetName().Version);

            // Load Native DLLs on static constructor
            LoadNativeDlls();
        }


        /// <summary>
        /// Attempts to load native DLLs from a given path.
        /// </summary>
        /// <param name="directory">Path containing the directories.</param>
        /// <returns>Handle to loaded native DLL.</returns>
        private static IntPtr LoadNativeDllsFromDirectory(string directory)
        {
            // Stays IntPtr.Zero unless the loads below succeed; the caller treats zero as a miss
            // for this directory and moves on to the next location.
            IntPtr dllHandle = IntPtr.Zero;

            // A null, empty or missing directory is skipped and logged with the path as given;
            // GetRasterPath returns null when the registry holds no path, which ends up here.
            if (!string.IsNullOrEmpty(directory) && Directory.Exists(directory))
            {
                // The current directory is process-wide, so it is saved first. Setting it to the
                // target folder puts that folder into the Windows DLL search order while the
                // library and whatever it loads are resolved, and the saved value is put back
                // afterwards.
                string savedPath = Directory.GetCurrentDirectory();
                LogUtility.WriteLog("Current directory is " + savedPath);
                Directory.SetCurrentDirectory(directory);
                LogUtility.WriteLog("Current directory set to " + directory);

                // Note: SetDllDirectory() can't be used here because it will interfere
                // with the TeltaTro.Mapping assembly, which does not import/use SetDllDirectory().
                dllHandle = LoadLibrary(directory + "\\MIRasterAPI.dll");
                // The utility library is tried only after the API library loaded. dllHandle is
                // then overwritten with the second result, so a directory counts as found only
                // when both loads succeed; if the second fails the method returns zero although
                // MIRasterAPI.dll is already in the process.
                if (dllHandle != IntPtr.Zero)
                {
                    LogUtility.WriteLog("Loaded " + directory + "\\MIRasterAPI.dll");
                    dllHandle = LoadLibrary(directory + "\\MIRasterUtility.dll");
                    if (dllHandle != IntPtr.Zero)
                    {
                        LogUtility.WriteLog("Loaded " + directory + "\\MIRasterUtility.dll");
                    }
                    else
                    {
                        LogUtility.WriteLog("Failed to load " + directory + "\\MIRasterUtility.dll!");
                    }
                }
                else
                {
                    // When the API library fails, the utility library is not attempted and
                    // dllHandle stays zero.
                    LogUtility.WriteLog("Failed to load " + directory + "\\MIRasterAPI.dll!" + " Skipping " + directory + "\\MIRasterUtility.dll!");
                }

                // Restoring the saved directory runs on both the success and failure paths of the
                // two loads, so the process returns to its previous current directory.
                Directory.SetCurrentDirectory(savedPath);
                LogUtility.WriteLog("Current directory reverted to " + savedPath);
            }
            else
            {
                LogUtility.WriteLog(directory + " not a valid directory! Skipping...");
            }

            return dllHandle;
        }


        /// <summary>
        /// Gets the full path to a given assembly.
        /// </summary>
        /// <param name="assembly">The assembly.</param>
        /// <returns>Full string path of the assembly.</returns>
        private static string GetAssemblyFullPath(Assembly assembly)
        {
            // CodeBase keeps pointing at the original folder when the assembly is shadow-copied,
            // whereas Location points into the shadow-copy cache, so the native DLLs placed beside
            // the original are looked for there.
            string fileCodeBase = assembly.CodeBase;
            if (!string.IsNullOrEmpty(fileCodeBase))
            {
                if (fileCodeBase.StartsWith("file:///"))
                {
                    string relativeFilePath = fileCodeBase.Substring("file:///".Length);
                    string windowsFilePath = relativeFilePath.Replace('/', '\\');
                    string fullFilePath = Path.GetFullPath(windowsFilePath);
                    return fullFilePath;
                }
            }

            LogUtility.WriteLog("CodeBase evaluation failed! - Using Location as fallback.");
            return Path.GetFullPath(assembly.Location);
        }


        /// <summary>
        /// Loads the native dlls.
        /// </summary>
        private static void LoadNativeDlls()
        {
            // Try searching for the native DLLs in the same directory as the currently loaded managed DLL.
            LogUtility.WriteLog("Attempting to load native DLLs from currently loaded managed DLL path...");
            // First candidate: the folder holding this managed assembly.
            string assemblyPath = Path.GetDirectoryName(GetAssemblyFullPath(Assembly.GetExecutingAssembly()));
            IntPtr nativeDllHandle = LoadNativeDllsFromDirectory(assemblyPath);

            // Second candidate, tried only if the first found nothing: the folder from the
            // registry, which may be null.
            if (nativeDllHandle == IntPtr.Zero)
            {
                LogUtility.WriteLog("Native DLLs not located along with managed DLLs.");

                // Native DLL not found from currently loaded managed DLL path, try searching for the native DLL in TeltaTro Pro installation directory.
                LogUtility.WriteLog("Attempting to load native DLLs from TeltaTro Pro Raster installation path...");
                string miProInstallationPath = GetRasterPath();
                nativeDllHandle = LoadNativeDllsFromDirectory(miProInstallationPath);
            }

            // Both candidates failed. Nothing is thrown here; the DllImport declarations then
            // resolve MIRasterAPI.dll and MIRasterUtility.dll through the normal search order on
            // first call, and if that also fails the runtime throws DllNotFoundException at that
            // call.
            if (nativeDllHandle == IntPtr.Zero)
            {
                // Native DLLs not found from currently loaded managed DLL path or TeltaTroPro installation path, Windows DLL search order will be used
                LogUtility.WriteLog("Native DLLs not found in currently loaded managed DLL path or TeltaTroPro Raster installation path! Windows DLL search order will be used.");
            }
        }

        /// <summary>
        /// Reads the ProgramDirectory value from the Handler key, current user first and local
        /// machine second. Registry.GetValue returns null when the key does not exist and the
        /// supplied default, string.Empty, when the key exists without the value, so both are
        /// checked. Example: a non-empty current-user value wins and the machine key is never read;
        /// an empty one falls back to the machine value; when neither has text the method returns
        /// null.
        /// </summary>
        private static string GetRasterPath()
        {
            string miProRasterInstallationPath = null;

            // First check current user installation directory.
            object valueObj = Registry.GetValue("HKEY_CURRENT_USER\\Software\\TeltaTro\\TeltaTro\\Raster\\200\\Handler",
                "ProgramDirectory", string.Empty);

            // if Current user doesn't have value then get info from LOCAL_MACHINE.
            if (valueObj == null || (valueObj.ToString() == string.Empty))
            {
                valueObj = Registry.GetValue("HKEY_LOCAL_MACHINE\\Software\\TeltaTro\\TeltaTro\\Raster\\200\\Handler",
                    "ProgramDirectory", string.Empty);
                if (valueObj != null && (valueObj.ToString() != string.Empty))
                {
                    miProRasterInstallationPath = valueObj.ToString();
                }
            }
            else
            {
                miProRasterInstallationPath = valueObj.ToString();
            }

            return miProRasterInstallationPath;
        }

        /// <summary>
        /// Reads the current STCI tile of one band into managed arrays of the caller's element type
        /// T. Order: fetch the tile buffers, ask for the tile size to learn how many cells they
        /// hold, convert the data, copy the one-byte valid mask, then release both native buffers.
        /// The out arrays are null whenever it returns early on a nonzero code.
        /// </summary>
        public static int MIR_GetTileCachedData<T>(uint nItHandle, out T[] outDataArray, out bool[] outValidArray, RasterBandDataType nDestDataType, uint nBand)
        {
            outDataArray = null;
            outValidArray = null;

            IntPtr tempData, tempValid;

            int ret = MIR_STCI_GetTile(nItHandle, nBand, out tempData, out tempValid, nDestDataType);
            if (ret != 0) return ret;

            uint tileSizeX, tileSizeY;
            // The cell count comes from the tile size, not from GetTile, so the size is read on
            // the same iterator position before any copy.
            ret = MIR_STCI_TileSize(nItHandle, out tileSizeX, out tileSizeY);
            if (ret != 0) return ret;

            // Cells are width times height, e.g. a 256 by 256 tile gives 65536; the product is
            // computed in uint and then cast to int for the array sizes and Marshal.Copy counts.
            int nCells = (int)(tileSizeX * tileSizeY);

            // Reads tempData as nCells elements of nDestDataType and converts each to T.
            MarshalAndConvertData(tempData, nDestDataType, out outDataArray, nCells);

            //At present based on the visd, valid and cache based on the byte.
            byte[] outValidArrayTemp = new byte[nCells];
            // Validity is one byte per cell; Marshal.Copy has no bool array overload, so the bytes
            // land in a byte array first.
            Marshal.Copy(tempValid, outValidArrayTemp, 0, nCells);

            outValidArray = new bool[nCells];
            // Buffer.BlockCopy copies raw bytes and a managed bool is one byte, so byte i becomes
            // element i: 0 reads as false and any nonzero byte as true.
            Buffer.BlockCopy(outValidArrayTemp, 0, outValidArray, 0, nCells);

            // Both native buffers are released only after their contents have been copied; the
            // method returns the code from releasing tempValid, since the first release's result
            // is overwritten.
            ret = MIR_ReleaseData(ref tempData);
            ret = MIR_ReleaseData(ref tempValid);

            return ret;
        }

        /// <summary>
        /// Converts nCells native elements of nDestDataType into a T array. Types with a typed
        /// Marshal.Copy overload are bulk-copied into an array of that type and then converted;
        /// signed 8-bit is read through a pointer, and every other type element by element with
        /// GetNativeData. Conversions go through Convert.ChangeType, which rounds floating point to
        /// integers to the nearest even value (2.5 becomes 2, 3.5 becomes 4) and throws
        /// OverflowException when a value does not fit T, such as 300 into byte.
        /// </summary>
        private static unsafe void MarshalAndConvertData<T>(IntPtr pTempData, RasterBandDataType nDestDataType, out T[] outDataArray, int nCells)
        {
            switch (nDestDataType)
            {
                // Marshal.Copy has no sbyte overload, so this case reads the buffer through an
                // sbyte pointer; the buffer must hold at least nCells bytes.
                case RasterBandDataType.SignedInt8:

                    outDataArray = new T[nCells];

                    // Stored as sbyte, Can't convert a sbyte to byte directly by geenric type conversion like others 
                    sbyte* pSByteData = (sbyte*)pTempData.ToPointer();

                    // When T is sbyte, boxing and unboxing keeps each value as it is; for any
                    // other T, Convert.ChangeType converts it, e.g. -1 into int gives -1, while -1
                    // into byte throws OverflowException.
                    if (typeof(T) != typeof(sbyte))
                    {
                        // convert sbyte to T type

                        for (int i = 0; i < nCells; i++)
                            outDataArray[i] = ChangeType<sbyte, T>(pSByteData[i]);
                    }
                    else
                    {
                        // direct casting just changes the type not the value
                        for (int i = 0; i < nCells; i++)
                            outDataArray[i] = (T)(object)pSByteData[i];
                    }

                    break;
                // Bulk path: nCells floats are copied in one Marshal.Copy and then converted; when
                // T is float, ConvertAll hands back the same array without a second pass.
                case RasterBandDataType.RealSingle:

                    float[] tempFloatArray = new float[nCells];
                    Marshal.Copy(pTempData, tempFloatArray, 0, nCells);
                    outDataArray = ConvertAll<float, T>(tempFloatArray, ChangeType<float, T>);
                    break;

                case RasterBandDataType.SignedInt16:

                    short[] tempInt16Array = new short[nCells];
                    Marshal.Copy(pTempData, tempInt16Array, 0, nCells);
                    outDataArray = ConvertAll<short, T>(tempInt16Array, ChangeType<short, T>);
                    break;

                case RasterBandDataType.SignedInt32:

                    int[] tempInt32Array = new int[nCells];
                    Marshal.Copy(pTempData, tempInt32Array, 0, nCells);
                    outDataArray = ConvertAll<int, T>(tempInt32Array, ChangeType<int, T>);
                    break;

                case RasterBandDataType.SignedInt64:

                    long[] tempInt64Array = new long[nCells];
                    Marshal.Copy(pTempData, tempInt64Array, 0, nCells);
                    outDataArray = ConvertAll<long, T>(tempInt64Array, ChangeType<long, T>);
                    break;

                // RealExtended is read with the same 8-byte double layout as RealDouble in this
                // conversion.
                case RasterBandDataType.RealDouble:
                case RasterBandDataType.RealExtended:

                    double[] tempDoubleArray = new double[nCells];
                    Marshal.Copy(pTempData, tempDoubleArray, 0, nCells);
                    outDataArray = ConvertAll<double, T>(tempDoubleArray, ChangeType<double, T>);
                    break;

                // Remaining types are read by byte offset. dataTypeLen is SizeInBits divided by 8
                // and the offsets step by it: for a 16-bit type and 100 cells, totalSize is 200
                // and offsets 0, 2, ..., 198 fill 100 elements. For a type narrower than 8 bits
                // dataTypeLen is 0, totalSize is 0 and the loop never runs, leaving nCells default
                // values.
                default:

                    int index = 0;
                    uint dataTypeLen = nDestDataType.SizeInBits() / 8;
                    long totalSize = dataTypeLen * nCells;
                    outDataArray = new T[nCells];

                    // looping through 
                    for (long i = 0; i < totalSize; i += dataTypeLen)
                    {
                        outDataArray[index++] = GetNativeData<T>(pTempData, dataTypeLen, i);
                    }

                    break;
            }
        }

        /// <summary>
        /// When both element types are equal the input array itself is returned, reinterpreted
        /// through object; otherwise Array.ConvertAll builds a new array by applying converter to
        /// each element. The callers pass freshly allocated temporary arrays, so no other code
        /// holds the array that comes back.
        /// </summary>
        private static TOutput[] ConvertAll<TInput, TOutput>(TInput[] array, Converter<TInput, TOutput> converter)
        {
            if (typeof(TInput) != typeof(TOutput))
            {
                return Array.ConvertAll(array, converter);
            }
            return (TOutput[])(object)array;
        }

        /// <summary>
        /// Wraps Convert.ChangeType for one value; the IConvertible constraint on TInput is what
        /// Convert.ChangeType needs, and the cast unboxes the converted object to TOutput.
        /// </summary>
        private static TOutput ChangeType<TInput, TOutput>(TInput input)
            where TInput : IConvertible
        {
            return (TOutput)Convert.ChangeType(input, typeof(TOutput));
        }

        /// <summary>
        /// Reads one cell at a column, row, field, band, resolution and time range. A nonzero code
        /// returns at once with byteArray null. Otherwise the cell's nDataSize bytes are copied
        /// only when bValid is exactly 1, so an invalid cell yields a null array, and the native
        /// buffer is released in both cases; the method returns the release's code.
        /// </summary>
        public static int MIR_ReadGridCell(UInt32 nDatasetHandle, out byte[] byteArray, out byte bValid, Int64 nCol, Int64 nRow, UInt32 nField, UInt32 nBand, Int32 nResolution, Int64 nFirstTime, Int64 nLastTime)
        {
            byteArray = null;
            IntPtr ppData;
            RasterBandDataType nDataType;
            UInt32 nDataSize;

            int ret = MIR_ReadGridCell_t(nDatasetHandle, out ppData, out bValid, out nDataType, out nDataSize, nCol, nRow, nField, nBand, nResolution, nFirstTime, nLastTime);
            if (ret != 0)
            {
                return ret;
            }

            if (bValid == 1)
            {
                byteArray = new byte[nDataSize];
                Marshal.Copy(ppData, byteArray, 0, (int)nDataSize);
            }

            ret = MIR_ReleaseData(ref ppData);
            return ret;
        }


        /// <summary>
        /// Reads a block of nCols by nRows cells as packed data bytes plus one valid byte per cell.
        /// The data size is cells times the type's bit size, rounded up to whole bytes: 10 by 3
        /// cells of a 4-bit type is 120 bits, 15 bytes; 5 by 1 cells of a 1-bit type is 5 bits,
        /// which divides to 0 and is bumped to 1. A nonzero code returns with both arrays null;
        /// otherwise both buffers are released after copying and the second release's code is
        /// returned.
        /// </summary>
        public static int MIR_ReadGridBlock(UInt32 nDatasetHandle, out byte[] byteDataArray, out byte[] byteValidArray, RasterBandDataType nDestDataType, Int64 nCol, Int64 nRow, UInt64 nCols, UInt64 nRows, UInt32 nField, UInt32 nBand, Int32 nResolution, Int64 nFirstTime, Int64 nLastTime)
        {
            byteDataArray = null;
            byteValidArray = null;
            IntPtr pData, pValid;

            int ret = MIR_ReadGridBlock_t(nDatasetHandle, out pData, out pValid, nDestDataType, nCol, nRow, nCols, nRows, nField, nBand, nResolution, nFirstTime, nLastTime);
            if (ret != 0)
            {
                return ret;
            }

            int i = MIR_DataTypeSizeInBits(nDestDataType);
            // The cell product is taken in ulong, cast to long and multiplied by the signed bit
            // size, then divided by 8 in ulong; the integer division truncates, which the next
            // line corrects for a partial last byte.
            ulong dataCount = (ulong)((long)(nCols * nRows) * i) / 8;
            if ((dataCount * 8) < (ulong)((long)(nCols * nRows) * i)) dataCount++;
            byteDataArray = new byte[dataCount];
            byteValidArray = new byte[(nCols * nRows)];

            // Marshal.Copy takes int counts, so one block is limited to int.MaxValue data bytes
            // and int.MaxValue valid bytes.
            Marshal.Copy(pData, byteDataArray, 0, (int)dataCount);
            Marshal.Copy(pValid, byteValidArray, 0, (int)(nCols * nRows));

            ret = MIR_ReleaseData(ref pData);
            ret = MIR_ReleaseData(ref pValid);

            return ret;
        }


        /// <summary>
        /// Converts the native name pointer with PtrToStringAuto, which on Windows reads a
        /// null-terminated UTF-16 string and yields null for a zero pointer, then releases it with
        /// MIR_ReleaseString. The string is read and released even when the call returns a nonzero
        /// code, and the code returned is that of the read, not of the release.
        /// </summary>
        public static int MIR_ClassTableGetFieldName(UInt32 nDatasetHandle, UInt32 nField, UInt32 nTableField, out string pwsFieldName)
        {
            IntPtr ansiString;
            int ret = MIR_ClassTableGetFieldName(nDatasetHandle, nField, nTableField, out ansiString);
            pwsFieldName = Marshal.PtrToStringAuto(ansiString);
            MIR_ReleaseString(ref ansiString);
            return ret;
        }

        /// <summary>
        /// Reads one class-table record as an object. A nonzero code leaves objectData null and
        /// returns that code. On success the pointer and size from the native call go to
        /// nDataType.TransformToObject before MIR_ReleaseData runs, so the conversion reads the
        /// buffer while it is still allocated; the release code is returned.
        /// </summary>
        public static int MIR_ClassTableGetRecord(UInt32 nDatasetHandle, UInt32 nField, UInt32 nTableField, UInt32 nRecord, out object objectData)
        {
            RasterBandDataType nDataType;
            UInt32 nDataSize;
            IntPtr pData = default(IntPtr);

            int ret = MIR_ClassTableGetRecord(nDatasetHandle, nField, nTableField, nRecord, ref pData, out nDataType, out nDataSize);
            if (ret != 0)
            {
                objectData = null;
                return ret;
            }

            objectData = nDataType.TransformToObject(pData, nDataSize);

            ret = MIR_ReleaseData(ref pData);

            return ret;
        }

        /// <summary>
        /// Writes one class-table record from an object. TransformToBytes turns the value into
        /// bytes for nDataType, the bytes go into an AllocHGlobal block, the native call receives
        /// that pointer and the byte count, and the block is freed when the call returns. The block
        /// belongs to this method, so the native side can use it only during the call.
        /// </summary>
        public static int MIR_ClassTableSetRecord(UInt32 nDatasetHandle, UInt32 nFieldIndex, UInt32 nTableField,
            UInt32 nRecord, object objectData, RasterBandDataType nDataType)
        {
            byte[] byteArray = nDataType.TransformToBytes(objectData);
            IntPtr pByteData = Marshal.AllocHGlobal(byteArray.Length);
            Marshal.Copy(byteArray, 0, pByteData, byteArray.Length);
            var size = byteArray.Length;
            int ret = MIR_ClassTableSetRecord(nDatasetHandle, nFieldIndex, nTableField, nRecord, pByteData, nDataType,
                (uint)size);
            Marshal.FreeHGlobal(pByteData);
            return ret;
        }


        /// <summary>
        /// Fetches cross-section samples along inputPoints from a raster into outObjects. The
        /// sample count goes in by ref and the native call may change it, and the output array is
        /// sized from the value after the call. On a nonzero code outObjects is left as passed. A
        /// null inputPoints throws NullReferenceException at its Length before any native call.
        /// </summary>
        public static int MIR_GetXSection(RasterPoint[] inputPoints, string inputRasterFilePath, uint nField, uint nBand, uint nSampleCount, TeltaTroUnitCode nDistanceUnitCode, bool bReadFromBaseResolutionOnly, ref RasterCrossSection[] outObjects, uint nTrackerHandle = UInt32.MaxValue)
        {
            IntPtr ptr = default(IntPtr);

            int ret = MIR_GetXSection((uint)inputPoints.Length, inputPoints, inputRasterFilePath, nField, nBand, ref nSampleCount, nDistanceUnitCode, ref ptr, bReadFromBaseResolutionOnly, nTrackerHandle);

            if (ret != 0)
                return ret;

            // Assumes that Marshal.PtrToStructure returns boxed copies of the individual struct elements.
            // Marshal the unmanaged memory to the managed object array.
            var size = Marshal.SizeOf(typeof(RasterCrossSection));
            // nSampleCount is read after the native call, so the array matches the count the
            // native side reported.
            outObjects = new RasterCrossSection[nSampleCount];

            for (int i = 0; i < nSampleCount; i++)
            {
                // Element i starts i struct sizes past ptr, e.g. i = 2 starts two struct sizes in.
                // ToInt64 keeps the address arithmetic 64-bit, though i * size itself is an int
                // product.
                IntPtr temp = new IntPtr(ptr.ToInt64() + (i * size));
                outObjects[i] = (RasterCrossSection)Marshal.PtrToStructure(temp, typeof(RasterCrossSection));
            }

            // Released only after every element has been marshaled; this release's code is what
            // the method returns.
            ret = MIR_ReleaseData(ref ptr);

            return ret;
        }

        /// <summary>
        /// Looks up the message for an error code and returns it as a string, or null if the native
        /// side gives a zero pointer. The pointer is read with PtrToStringAuto, UTF-16 on Windows,
        /// and then released with MIR_ReleaseString. Neither the lookup nor the release reports a
        /// code.
        /// </summary>
        public static void MIR_GetErrorText(int iErrorCode, out string pwsErrorText)
        {
            IntPtr ansiString;
            MIR_GetErrorText(iErrorCode, out ansiString);
            pwsErrorText = Marshal.PtrToStringAuto(ansiString);
            MIR_ReleaseString(ref ansiString);
        }

        // Global Internal Data Methods

        /// <summary>
        /// Gets a block of raw data bytes from the raster band.
        /// </summary> 
        /// <param name="nDatasetHandle">Dataset handle for raster file</param>
        /// <param name="nBand">zero based index value of the band</param>
        /// <param name="nCol">Column from which Block needs to be read</param>
        /// <param name="nRow">Row from which Block needs to be read</param>
        /// <param name="nCols">How many columns </param>
        /// <param name="nRows">How many rows</param>
        /// <param name="nDestDataType">Data type of the data to be fetched. It can be any one of the enum value under RasterBandDataType enumeration.</param>
        /// <param name="byteDataArray">Raw data bytes of the block</param>
        /// <param name="byteValidArray">Valid mask corresponding to the data set buffer</param>
        /// <returns>Result code of the native call; throws if reading fails.</returns> 
        public static int MIR_RBI_GetBlock(uint nDatasetHandle, uint nBand, long nCol, long nRow, uint nCols, uint nRows,
            RasterBandDataType nDestDataType, out byte[] byteDataArray, out byte[] byteValidArray)
        {
            byteDataArray = null;
            byteValidArray = null;
            IntPtr ppData, ppValid;

            int ret = MIR_GetByBlockRANIter(nDatasetHandle, nBand, nCol, nRow, nCols, nRows, out ppData, out ppValid,
                nDestDataType);

            // Unlike the other wrappers this one throws on a nonzero code, putting the band index
            // and the enum name of the data type in the message. As a result every normal return
            // of the method returns 0.
            if (ret != 0)
            {
                var errorMessage =
                    $"Error in retrieving the band.Additional Info BandIndex={nBand} and  RasterBandDataType={Enum.GetName(typeof(RasterBandDataType), nDestDataType)} ";
                throw new Exception(errorMessage);
            }

            int dataSizeOfDataType = MIR_DataTypeSizeInBits(nDestDataType);
            // Same rounding as MIR_ReadGridBlock: 64 by 64 cells of a 16-bit type is 65536 bits,
            // 8192 bytes, and a partial last byte counts as one. Here nCols * nRows is a uint
            // product before the bit size widens it to long.
            ulong dataCount = (ulong)((nCols * nRows * dataSizeOfDataType) / 8);
            if ((dataCount * 8) < (ulong)(nCols * nRows * dataSizeOfDataType)) dataCount++;
            byteDataArray = new byte[dataCount];
            byteValidArray = new byte[nCols * nRows];

            Marshal.Copy(ppData, byteDataArray, 0, (int)dataCount);
            Marshal.Copy(ppValid, byteValidArray, 0, (int)(nCols * nRows));
            int res = 0;

            // Release results go to res and are not returned; the method returns ret.
            res = MIR_ReleaseData(ref ppData);
            res = MIR_ReleaseData(ref ppValid);

            return ret;
        }

        /// <summary>
        /// Writes a block from managed arrays: the data bytes and the per-cell valid bytes are each
        /// copied into an AllocHGlobal block, the native setter gets both pointers along with nCols
        /// and nRows, and both blocks are freed when it returns. The byte counts come only from the
        /// arrays' lengths; nothing here checks them against nCols, nRows or nDataType. The native
        /// result is returned as is, with no exception.
        /// </summary>
        public static int MIR_RBI_SetBlock(uint nItHandle, uint nBand, long nCol, long nRow, uint nCols, uint nRows,
            RasterBandDataType nDataType, byte[] dataArray, byte[] validDataArray)
        {
            int dataCount = dataArray.Length;
            byte[] singleByteArray = new byte[dataCount];

            IntPtr destData = Marshal.AllocHGlobal(dataCount);
            IntPtr destValid = Marshal.AllocHGlobal(validDataArray.Length);
            Marshal.Copy(dataArray, 0, destData, singleByteArray.Length);
            Marshal.Copy(validDataArray, 0, destValid, validDataArray.Length);
            int res = MIR_SetByBlockRANIter(nItHandle, nBand, nCol, nRow, nCols, nRows, destData, destValid, nDataType);
            Marshal.FreeHGlobal(destData);

            Marshal.FreeHGlobal(destValid);

            return res;
        }


        /// <summary>
        /// Reads the color inflection points of a raster file and appends them to outObjects;
        /// existing entries stay, and the list must be non-null whenever a point comes back. The
        /// native call reports the count through nSampleCount, which starts at 0, and the block
        /// through ptr. A nonzero code returns before any point is added; otherwise each entry is
        /// marshaled, its colour split into channels and added, and the block is released,
        /// returning that release's code.
        /// </summary>
        public static int MIR_GetColorInflectionPoints(string inputRasterFilePath, ref List<InflectionPoint> outObjects)
        {
            IntPtr ptr = default(IntPtr);
            uint nSampleCount = 0;
            int ret = MIR_GetColorInflectionPoints(inputRasterFilePath, ref nSampleCount, ref ptr);
            if (ret != 0)
                return ret;

            // Assumes that Marshal.PtrToStructure returns boxed copies of the individual struct elements.
            // Marshal the unmanaged memory to the managed object array.
            var size = Marshal.SizeOf(typeof(InflectionPointsInternal));
            for (int i = 0; i < nSampleCount; i++)
            {
                IntPtr temp = new IntPtr(ptr.ToInt64() + (i * size));
                InflectionPointsInternal inflectPointsInternal =
                    (InflectionPointsInternal)Marshal.PtrToStructure(temp, typeof(InflectionPointsInternal));
                // The packed colour is split by bytes: bits 24 to 31 are alpha, taken through uint
                // so the shift cannot carry a sign bit. The low byte, held in b, is passed to
                // Color.FromArgb as red, bits 8 to 15 as green, and bits 16 to 23, held in r, as
                // blue. Example: 0x11223344 gives alpha 17, red 68, green 51, blue 34.
                var a = (int)(((uint)inflectPointsInternal.colour & 0xFF000000) >> 24); //0xff000000
                var b = (int)inflectPointsInternal.colour & 255; //0x000000ff
                var g = ((int)inflectPointsInternal.colour & 65280) >> 8; //0x0000FF00
                var r = ((int)inflectPointsInternal.colour & 16711680) >> 16; //0xff0000
                outObjects.Add(new InflectionPoint(inflectPointsInternal.value, Color.FromArgb(a, b, g, r)));
            }

            ret = MIR_ReleaseData(ref ptr);

            return ret;
        }

        /// <summary>
        /// Reads a chunk of an interpolation input file as a string. The details object supplies
        /// its marshal struct through GetMarshalData; the returned pointer is read with
        /// PtrToStringAuto and released with MIR_ReleaseString even when the code is nonzero, and
        /// the read's code is returned.
        /// </summary>
        public static int MIR_InterpolateGetFileChunk(RasterInterpolationInputFileDetails cInputFile, uint nChunkSize, out string pwsTextChunk, uint nTrackerHandle = UInt32.MaxValue)
        {
            IntPtr ansiString;
            int ret = MIR_InterpolateGetFileChunk(cInputFile.GetMarshalData(), nChunkSize, out ansiString, nTrackerHandle);
            pwsTextChunk = Marshal.PtrToStringAuto(ansiString);
            MIR_ReleaseString(ref ansiString);
            return ret;
        }

        /// <summary>
        /// Returns the column names of an interpolation input file. On a nonzero code columnNames
        /// is null. Otherwise the pointer is read as a RasterInterpolationColumnsInternal struct,
        /// columnCount names are taken from vColumnNames, and only then is the pointer released
        /// with MIR_ReleaseString.
        /// </summary>
        public static int MIR_InterpolateGetColumnNames(RasterInterpolationInputFileDetails cInputFile, out string[] columnNames, uint nTrackerHandle = UInt32.MaxValue)
        {
            IntPtr columnsPointer;

            int ret = MIR_InterpolateGetColumnNames(cInputFile.GetMarshalData(), out columnsPointer, nTrackerHandle);

            if (ret != 0)
            {
                columnNames = null;
                return ret;
            }

            var _columns =
                (RasterInterpolationColumnsInternal)Marshal.PtrToStructure(columnsPointer,
                    typeof (RasterInterpolationColumnsInternal));

            // The array is sized from columnCount and the loop reads the same count from
            // vColumnNames; a count of 0 gives an empty array.
            columnNames = new string[_columns.columnCount];
            for (int j = 0; j < _columns.columnCount; j++)
            {
                columnNames[j] = _columns.vColumnNames[j].sName;
            }

            MIR_ReleaseString(ref columnsPointer);

            return ret;
        }

        /// <summary>
        /// Same pattern for the output file names of the given interpolation options: null on a
        /// nonzero code, otherwise fileCount names taken from a
        /// RasterInterpolationFileNamesInternal struct before the pointer is released with
        /// MIR_ReleaseString.
        /// </summary>
        public static int MIR_InterpolateGetOutputFileNames(RasterInterpolationOptions interpolationOptions, out string[] fileNames,
            uint nTrackerHandle = UInt32.MaxValue)
        {
            IntPtr fileNamesPointer;

            int ret = MIR_InterpolateGetOutputFileNames(interpolationOptions.GetMarshalData(), out fileNamesPointer,
                nTrackerHandle);

            if (ret != 0)
            {
                fileNames = null;
                return ret;
            }

            var _fileNames =
                (RasterInterpolationFileNamesInternal)Marshal.PtrToStructure(fileNamesPointer,
                    typeof (RasterInterpolationFileNamesInternal));

            fileNames = new string[_fileNames.fileCount];
            for (int j = 0; j < _fileNames.fileCount; j++)
            {
                fileNames[j] = _fileNames.vFileNames[j].sName;
            }

            MIR_ReleaseString(ref fileNamesPointer);

            return ret;
        }
    }

    #endregion
}
