using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using Microsoft.Win32;
using TeltaTro.RasterEngine.Common;

namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// Wrapper class for native methods
    /// </summary>
    static partial class NativeMethods
    {

        #region Constructor
        /// <summary>
        /// Runs once, before the first member of this class is used, so the native libraries are
        /// loaded before any native call is resolved. The version logged is the managed assembly's
        /// version, not the native libraries'.
        /// </summary>
        static NativeMethods()
        {
            LogUtility.WriteLog("TeltaTro Pro Raster version " + Assembly.GetExecutingAssembly().GetName().Version);
            // Loading the DLLs here by full path means later native calls bind to the modules
            // already in the process, not to whatever the Windows search order finds first.
            LoadNativeDlls();
        }
        #endregion

        #region DLL Loading
        /// <summary>
        /// Loads native dlls located in directory specified.
        /// Function checks for MIRasterAPI.dll file. If found, it also loads MIRasterUtility.dll from that directory.
        /// </summary>
        /// <param name="directory">Directory path containing native dlls to be loaded</param>
        /// <returns>Return the handle of the last loaded native DLL if success. Return IntPtr.Zero on failure</returns>
        private static IntPtr LoadNativeDllsFromDirectory(string directory)
        {
            // Holds the handle of the last LoadLibrary call. If the API DLL loads but the utility
            // DLL does not, this ends up zero, and the caller then tries the next folder.
            IntPtr DLLPointer = IntPtr.Zero;

            // A null or empty directory, such as when no installation path is found in the
            // registry, is skipped here and gives IntPtr.Zero.
            if (!string.IsNullOrEmpty(directory) && Directory.Exists(directory))
            {
                // Save current working directory.
                string currentDirectory = Directory.GetCurrentDirectory();
                // The working directory is changed only for the duration of the loads and is put
                // back afterwards. Anything else in the process that uses relative paths sees the
                // changed folder for that time.
                LogUtility.WriteLog("Current directory is " + currentDirectory);

                //Set current directory to directory containing native dlls.
                Directory.SetCurrentDirectory(directory);
                LogUtility.WriteLog("Current directory set to " + directory);

                string rasterAPIDLL = directory + "\\MIRasterAPI.dll";
                string rasterUtilityDLL = directory + "\\MIRasterUtility.dll";
                // MIRasterAPI.dll is required. MIRasterUtility.dll is tried only after it has
                // loaded.
                DLLPointer = LoadLibrary(rasterAPIDLL);
                if (DLLPointer != IntPtr.Zero)
                {
                    LogUtility.WriteLog("Loaded " + rasterAPIDLL);

                    // Also load MIRasterUtility.dll, but ignore failure, in case this file is not found.
                    DLLPointer = LoadLibrary(rasterUtilityDLL);
                    if (DLLPointer != IntPtr.Zero)
                    {
                        LogUtility.WriteLog("Loaded " + rasterUtilityDLL);
                    }
                    else
                    {
                        LogUtility.WriteLog("Failed to load " + rasterUtilityDLL + "!");
                    }
                }
                else
                {
                    LogUtility.WriteLog("Failed to load " + rasterAPIDLL + "! Skipping " + rasterUtilityDLL + "!");

                }

                //Reset to original working directory
                Directory.SetCurrentDirectory(currentDirectory);
                LogUtility.WriteLog("Current directory reverted to " + currentDirectory);
            }
            else
            {
                LogUtility.WriteLog(directory + " not a valid directory! Skipping...");
            }

            return DLLPointer;
        }

        /// <summary>
        /// Prefers CodeBase over Location because, when assemblies are shadow-copied, Location
        /// points into the shadow-copy cache and the native DLLs would not be found beside it.
        /// </summary>
        private static string GetAssemblyFullPath(Assembly assembly)
        {
            string appCodeBase = assembly.CodeBase;
            if (!String.IsNullOrEmpty(appCodeBase) && appCodeBase.StartsWith("file:///"))
            {
                string currentAssemblyPath = appCodeBase.Substring("file:///".Length).Replace('/', '\\');
                return Path.GetFullPath(currentAssemblyPath);
            }
            LogUtility.WriteLog("CodeBase evaluation failed! - Using Location as fallback.");
            return Path.GetFullPath(assembly.Location);
        }

        /// <summary>
        /// The search order is: the folder of this managed assembly first, then the installation
        /// folder from the registry. If both fail, nothing is loaded here and the first native call
        /// falls back to the normal Windows DLL search.
        /// </summary>
        private static void LoadNativeDlls()
        {
            // Try to load the native DLLs from the same folder as managed DLLs.
            LogUtility.WriteLog("Attempting to load native DLLs from currently loaded managed DLL path...");
            // Path.GetDirectoryName strips the file name, so only the folder is passed on.
            IntPtr hdll = LoadNativeDllsFromDirectory(Path.GetDirectoryName(GetAssemblyFullPath(Assembly.GetExecutingAssembly())));

            if (IntPtr.Zero == hdll)
            {
                // Since we couldn't get the native DLLs from the same location as the managed DLLs, we'll try to load them from an alternative location.
                LogUtility.WriteLog("Native DLLs not located along with managed DLLs.");
                LogUtility.WriteLog("Attempting to load native DLLs from TeltaTro Pro Raster installation path...");
                // GetRasterPath may return null. LoadNativeDllsFromDirectory treats that as "not a
                // valid directory" and returns zero.
                hdll = LoadNativeDllsFromDirectory(GetRasterPath());
            }

            // This case only logs. It does not throw, so a missing native library shows up later
            // as a DllNotFoundException on the first native call.
            if (IntPtr.Zero == hdll)
            {
                // Failed to find the native DLLs in the alternative location as well.
                LogUtility.WriteLog("Native DLLs not found in currently loaded managed DLL path or TeltaTroPro Raster installation path! Windows DLL search order will be used.");
            }
        }

        /// <summary>
        /// Gets the path of TeltaTro Pro Raster Executable
        /// </summary>
        /// <returns>Returns raster path</returns>
        private static string GetRasterPath()
        {
            //keep null if failing to find, as environment variables might be already set alternatively
            string rasterPath = null;
            
            // First we try to read the executable folder from the registry in HKEY_CURRENT_USER (for a user-specific installation)
            object ver = Registry.GetValue("HKEY_CURRENT_USER\\Software\\TeltaTro\\TeltaTro\\Raster\\700", "ProgramDirectory", string.Empty);
            // Registry.GetValue returns null when the key does not exist, and the supplied default
            // string.Empty when the key exists but the value does not. Both cases count as "not
            // found" and lead to the machine-wide lookup.
            if (ver == null || ver.ToString() == string.Empty)
            {
                // Since the executable folder could not be found in HKEY_CURRENT_USER, next we try to read it from the registry in HKEY_LOCAL_MACHINE (for an all-users installation)
                ver = Registry.GetValue("HKEY_LOCAL_MACHINE\\Software\\TeltaTro\\TeltaTro\\Raster\\700", "ProgramDirectory", string.Empty);
                // The per-user value takes precedence. HKEY_LOCAL_MACHINE is read only when the
                // HKEY_CURRENT_USER value is missing or empty.
                if (ver != null && ver.ToString() != string.Empty)
                {
                    rasterPath = ver.ToString();
                }
            }
            else
            {
                rasterPath = ver.ToString();
            }

            // Null means neither hive had a non-empty ProgramDirectory value.
            return rasterPath;
        }
        #endregion
        #region C# Safe Wrappers

        #region MDG Raster APIs

        /// <summary>
        /// Closes the dataset and optionally saves the changes :  supports C#
        /// </summary>
        ///
        /// <param name="nDatasetHandle">Dataset handle (dataset opened using MIR_OpenReadOnlyRaster or MIR_OpenRaster)</param>
        /// <param name="nTrackerHandle">Progress & Cancellation tracker handle - optional. 
        ///      Pass null if you do not need progress & cancellation support.</param>
        /// <param name="finalizationOptions">Options to save or not save the changes to the dataset</param>
        ///
        /// <returns> MIR_zSUCCESSZ : successful </returns>
        public static int MIR_CloseRaster(uint nDatasetHandle, FinalizationOptionsInternal finalizationOptions, uint nTrackerHandle = System.UInt32.MaxValue)
        {
            // The options struct is marshalled into a block of unmanaged memory that exists only
            // for the length of the native call. The native side must not keep the pointer.
            IntPtr structPtr = default(IntPtr);
            structPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(FinalizationOptionsInternal)));

            IntPtr tempPtr = structPtr;
            Marshal.StructureToPtr(finalizationOptions, tempPtr, false);
            tempPtr = IntPtr.Add(tempPtr, Marshal.SizeOf(typeof(FinalizationOptionsInternal)));

            // Calls the native overload that takes a pointer. It is chosen by the IntPtr argument,
            // not by recursion.
            int result = MIR_CloseRaster(nDatasetHandle, structPtr, nTrackerHandle);
            // Freed right after the call, whatever the result. No exception handling surrounds the
            // call, so if the native call throws, the block is not freed.
            Marshal.FreeHGlobal(structPtr);
            structPtr = IntPtr.Zero;
            return result;
        }
        /// <summary>
        /// Retrieves Data values for a specified location in the dataset:  supports C#
        /// </summary>
        ///
        /// <param name="nRasterHandle">Dataset handle (dataset opened using MIR_OpenReadOnlyRaster or MIR_OpenRaster)</param>
        /// <param name="dWorldX">World X coordinate</param>
        /// <param name="dWorldY">World Y coordinate</param>
        /// <param name="ppsXMLReport">XML report returned. Memory must be cleared by calling MIR_ClearDataArray</param>
        /// <param name="nCols">Number of columns for average block. </param>
        /// <param name="nRows">Number of rows for average block.</param>
        /// <param name="nField">Field of interest</param>
        /// <param name="nBand">Band of interest</param>
        /// <param name="nStartTime">Start time scope</param>
        /// <param name="nEndTime">End time scope (if nEndTime = -1 , all data starting from nStartTime will be returned)</param>
        /// <param name="nResolution">Resolution of interest</param>
        /// <param name="dScale">Value scale for report</param>
        /// <param name="bUseScale">Whether or not the value is scaled</param>
        /// <param name="sCSYS">Optional CSYS, user can overide input dataset with a more precise CSYS</param>
        /// <param name="eUVIMethod">UVI reporting Method (MIN, MAX, MAMMAYDAPMAP) </param>
        /// <param name="bUseNearest">Return Nearest value even if point falls out of extents </param>
        /// <returns> MIR_zSUCCESSZ : successful</returns>
        public static int MIR_WorldPointValueReport(
                    uint nRasterHandle,
                    double dWorldX,
                    double dWorldY,
            out     string      ppsXMLReport,
                    uint        nCols,
                    uint        nRows,
                    int nField,
                    int nBand,
                    long nStartTime,
                    long nEndTime,
                    int nResolution,
                    double dScale,
                    bool bUseScale,
                    string sCSYS,
                    InterpolationMethod eUVIMethod,
                    bool bUseNearest)
        {
            // The out string starts empty, so callers get string.Empty and not null on every
            // failure path.
            ppsXMLReport = string.Empty;
            IntPtr pXMLReport = IntPtr.Zero;
            IntPtr pCSYSPtr = IntPtr.Zero;
            int ret = 0;

            try
            {
                // Copied into locals because the native signature takes every argument by
                // reference.
                int nFieldInternal = nField;
                int nBandInternal = nBand;
                // The CSYS text is passed as zero-terminated UTF-8 bytes in unmanaged memory. A
                // null sCSYS is passed as an empty string.
                byte[] csysBytes = System.Text.Encoding.UTF8.GetBytes(sCSYS ?? string.Empty);
                pCSYSPtr = Marshal.AllocHGlobal(csysBytes.Length + 1);
                Marshal.Copy(csysBytes, 0, pCSYSPtr, csysBytes.Length);
                Marshal.WriteByte(pCSYSPtr, csysBytes.Length, 0);
                ret = MIR_WorldPointValueReport(ref nRasterHandle, ref dWorldX, ref dWorldY,
                    out pXMLReport, ref nCols, ref nRows, ref nFieldInternal, ref nBandInternal,
                    ref nStartTime, ref nEndTime, ref nResolution, ref dScale, ref bUseScale, pCSYSPtr, ref eUVIMethod, ref bUseNearest);
                
                // On a native failure the report pointer is not read. The finally block still
                // releases it.
                if (ret != (int)MIRasterResult.MIR_SUCCESS)
                {
                    ppsXMLReport = string.Empty;
                    return ret;
                }
                                
                // The report is read as an ANSI (system code page) string, so non-ASCII text in
                // the XML depends on that code page.
                ppsXMLReport = Marshal.PtrToStringAnsi(pXMLReport);
                return ret;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed. The caller then gets whatever ret held at
                // that point: 0 if the failure came before the native call, otherwise the native
                // result.
                LogUtility.WriteLog(ex.Message);
                return ret;
            }
            finally
            {
                // Runs on every path, so the report is handed back to the native release function
                // and the CSYS block is freed even after an exception or an early return.
                MIR_ReleaseData(ref pXMLReport);
                Marshal.FreeHGlobal(pCSYSPtr);
            }
        }

        /// <summary>
        /// Gets the cached data from raster image interpolator():  supports C#
        /// </summary>
        /// <param name="nItHandle">Image iterator handle</param>
        /// <param name="outDataArray">data array</param>
        /// <param name="outValidArray">valid data array</param>
        /// <param name="nDestDataType">Destination Data type of array to be returned in</param>
        /// <param name="nBand">band index</param>
        /// <returns>MIR_zSUCCESSZ : successful</returns>
        public static int MIR_GetTileCachedData<T>(uint nItHandle, out T[] outDataArray, out bool[] outValidArray, RasterBandDataType nDestDataType, uint nBand)
        {
            // The outputs stay null when either native call fails.
            outDataArray = null;
            outValidArray = null;

            IntPtr outData = IntPtr.Zero;
            IntPtr outValid = IntPtr.Zero;
            uint nTileHeight;
            uint nTileWidth;
            

            // The tile is fetched before its size is asked for. On either failure the method
            // returns before any copying.
            int ret = MIR_STCI_GetTile(nItHandle, nBand, out outData, out outValid, nDestDataType);
            if (ret != (int)MIRasterResult.MIR_SUCCESS)
            {
                return ret;
            }

            // The width and height give the cell count of the tile just fetched.
            ret = MIR_STCI_TileSize(nItHandle, out nTileWidth, out nTileHeight);
            if (ret != (int)MIRasterResult.MIR_SUCCESS)
            {
                return ret;
            }

            // The cell count is width × height, for example a 256 × 256 tile gives 65536 cells.
            // The unchecked uint product is cast to int, so tiles beyond int.MaxValue cells would
            // not fit.
            int size = (int)(nTileWidth * nTileHeight);
            MarshalAndConvertData(outData, nDestDataType, out outDataArray, size);

            // The validity mask comes back as one byte per cell.
            byte[] outValueInBytes = new byte[size];
            Marshal.Copy(outValid, outValueInBytes, 0, size);
            outValidArray = new bool[size];
            // Copies the bytes straight into the bool array. A cell counts as valid when its byte
            // is non-zero.
            Buffer.BlockCopy(outValueInBytes, 0, outValidArray, 0, size);

            // The result of the first release is overwritten. Only the second release's result
            // reaches the caller.
            ret = MIR_ReleaseData(ref outData);
            ret = MIR_ReleaseData(ref outValid);
            return ret; 
        }

        /// <summary>
        /// Copies nCells native values of nDestDataType into a T[] and converts each one to T. For
        /// the supported types the element type of the native buffer must match nDestDataType,
        /// because the buffer is read with that width.
        /// </summary>
        private static void MarshalAndConvertData<T>(IntPtr pTempData, RasterBandDataType nDestDataType, out T[] outDataArray, int nCells)
        {
            switch (nDestDataType)
            {
                // Signed bytes have no Marshal.Copy overload, so the buffer is read through a raw
                // pointer. This requires the project to be compiled with unsafe code allowed.
                case RasterBandDataType.SignedInt8:
                    outDataArray = new T[nCells];
                    unsafe
                    {
                        sbyte* pCachedDataTile = (sbyte*)pTempData;
                        if (typeof(T) != typeof(sbyte))
                        {
                            for (int i = 0; i < nCells; i++)
                            {
                                outDataArray[i] = pCachedDataTile[i].ChangeType<sbyte, T>();
                            }
                        }
                        else
                        {
                            // When T is sbyte, the value is boxed and cast back instead of going
                            // through Convert.
                            for (int i = 0; i < nCells; i++)
                            {
                                outDataArray[i] = (T)(object)pCachedDataTile[i];
                            }
                        }
                    }
                    break;
                case RasterBandDataType.RealSingle:
                    float[] outDataFloat = new float[nCells];
                    Marshal.Copy(pTempData, outDataFloat, 0, nCells);
                    outDataArray = ConvertAll<float, T>(outDataFloat, f => f.ChangeType<float, T>());
                    break;
                case RasterBandDataType.SignedInt16:
                    short[] outDataInt16 = new short[nCells];
                    Marshal.Copy(pTempData, outDataInt16, 0, nCells);
                    outDataArray = ConvertAll<short, T>(outDataInt16, i16 => i16.ChangeType<short, T>());
                    break;
                case RasterBandDataType.SignedInt32:
                    int[] outDataInt32 = new int[nCells];
                    Marshal.Copy(pTempData, outDataInt32, 0, nCells);
                    outDataArray = ConvertAll<int, T>(outDataInt32, i32 => i32.ChangeType<int, T>());
                    break;
                case RasterBandDataType.SignedInt64:
                    long[] outDataInt64 = new long[nCells];
                    Marshal.Copy(pTempData, outDataInt64, 0, nCells);
                    outDataArray = ConvertAll<long, T>(outDataInt64, i64 => i64.ChangeType<long, T>());
                    break;
                case RasterBandDataType.RealDouble:
                // Complex doubles are read as plain doubles, one per cell. Only nCells doubles are
                // copied, not the pairs.
                case RasterBandDataType.ComplexRealDouble:
                    double[] outDataDbl = new double[nCells];
                    Marshal.Copy(pTempData, outDataDbl, 0, nCells);
                    outDataArray = ConvertAll<double, T>(outDataDbl, db => db.ChangeType<double, T>());
                    break;
                // Other types are read cell by cell through GetNativeData. For example, a 16-bit
                // type gives nBytesPerCell = 2, and 100 cells are read at byte offsets 0, 2, …,
                // 198.
                default:
                    {
                        int nPos = 0;
                        // Integer division by 8, so the cell width is taken in whole bytes.
                        uint nBytesPerCell = nDestDataType.SizeInBits() / 8;
                        long nTotalByteSize = nBytesPerCell * nCells;
                        outDataArray = new T[nCells];
                        for (long nByteOffset = 0; nByteOffset < nTotalByteSize; nByteOffset += nBytesPerCell)
                        {
                            outDataArray[nPos++] = GetNativeData<T>(pTempData, nBytesPerCell, nByteOffset);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Converts element by element only when the types differ.
        /// </summary>
        private static TOutput[] ConvertAll<TInput, TOutput>(TInput[] array, Converter<TInput, TOutput> converter)
        {
            if (typeof(TInput) != typeof(TOutput))
            {
                return Array.ConvertAll(array, converter);
            }

            // When TInput and TOutput are the same type, the source array itself is returned. The
            // caller receives the freshly allocated array that Marshal.Copy filled, not a copy of
            // it.
            return (TOutput[])(object)array; // Cast - no conversion/copying needed!
        }

        /// <summary>
        /// Convert.ChangeType throws OverflowException for values out of T's range, for example 300
        /// into a byte. Floating-point values converted to integer types are rounded to the nearest
        /// value, with halves going to even, not truncated.
        /// </summary>
        private static TOutput ChangeType<TInput, TOutput>(this TInput input) where TInput : IConvertible
        {
            return (TOutput)Convert.ChangeType(input, typeof(TOutput));
        }

        /// <summary>
        /// Reads a value from raster dataset at specified col and row in specified resolution and time range:  supports C#
        /// </summary>
        /// <param name="nCol">Column index</param>
        /// <param name="nRow">Row index</param>
        /// <param name="nField">Field Index</param>
        /// <param name="nBand">Band Index</param>
        /// <param name="nDatasetHandle">dataset Handle</param>
        /// <param name="byteArray">returned byte array</param>
        /// <param name="bValid">valid or not valid returned data</param>
        /// <param name="nResolution">Resolution index</param>
        /// <param name="nFirstTime">First time index. Value of -1 maps to TM_START (data from the beginning of time)</param>
        /// <param name="nLastTime">Last time index. Value of -1 maps to TM_END (data until the end of time)</param>
        /// <returns> MIR_zSUCCESSZ : successful </returns>
        public static int MIR_ReadGridCell(
                    uint nDatasetHandle,
            out     byte[] byteArray,
            out     byte bValid,
                    long nCol,
                    long nRow,
                    uint nField,
                    uint nBand,
                    int nResolution,
                    long nFirstTime,
                    long nLastTime
            )
        {
            // The array stays null when the call fails or the cell is not valid.
            byteArray = null;
            IntPtr valueData;
            RasterBandDataType nDataType;
            uint size;

            int result = MIR_ReadGridCell_t(nDatasetHandle,
                                            out valueData,
                                            out bValid,
                                            out nDataType,
                                            out size,
                                            nCol, nRow,
                                            nField, nBand,
                                            nResolution,
                                            nFirstTime,
                                            nLastTime);
            if (result != (int)MIRasterResult.MIR_SUCCESS)
            {
                return result;
            }
            // Bytes are copied only for a valid cell, where bValid is exactly 1. The size reported
            // by the native side gives the byte count for the cell's type.
            if (bValid == 1)
            {
                byteArray = new byte[size];
                Marshal.Copy(valueData, byteArray, 0, (int)size);
            }

            // The native buffer is released whether or not the cell was valid. On the early
            // failure return above it is not.
            result = MIR_ReleaseData(ref valueData);
            return result;
        }

        /// <summary>
        /// Reads data from raster dataset at specified col and row in specified Dest DataType, resolution and time range :  supports C#
        /// </summary>
        /// <param name="nDatasetHandle">dataset Handle</param>
        /// <param name="byteDataArray">returned data bytearray</param>
        /// <param name="byteValidArray">returned valid or not valid data byteArray</param>
        /// <param name="nDestDataType">Data Type of returned Byte array</param>
        /// <param name="nCol">Column index</param>
        /// <param name="nRow">Row index</param>
        /// <param name="nCols">Number of columns</param>
        /// <param name="nRows">Number of rows</param>
        /// <param name="nField">Field index</param>
        /// <param name="nBand">Band index</param>
        /// <param name="nResolution">Resolution index</param>
        /// <param name="nFirstTime">First time index. Value of -1 maps to TM_START (data from the beginning of time)</param>
        /// <param name="nLastTime">Last time index. Value of -1 maps to TM_END (data until the end of time)</param>
        /// <returns> MIR_zSUCCESSZ : successful</returns>
        public static int MIR_ReadGridBlock(
                    uint nDatasetHandle,
            out     byte[] byteDataArray,
            out     byte[] byteValidArray,
                    RasterBandDataType nDestDataType,
                    long nCol,
                    long nRow,
                    ulong nCols,
                    ulong nRows,
                    uint nField,
                    uint nBand,
                    int nResolution,
                    long nFirstTime,
                    long nLastTime
            )
        {
            // Both arrays stay null if the native read fails.
            byteDataArray = null;
            byteValidArray = null;
            IntPtr valueData, validData;


            int result = MIR_ReadGridBlock_t(   nDatasetHandle,
                                                out valueData,
                                                out validData,
                                                nDestDataType,
                                                nCol, nRow,
                                                nCols, nRows,
                                                nField, nBand,
                                                nResolution,
                                                nFirstTime,
                                                nLastTime);
            if (result != (int)MIRasterResult.MIR_SUCCESS)
                return result;
            // The data size is computed from the requested destination type, not the dataset's own
            // type.
            int nDestDataTypeSize = MIR_DataTypeSizeInBits(nDestDataType);

            // The byte count is rounded up from the bit total. For example, 10 × 3 cells at 1 bit
            // give 30 bits; 30 / 8 = 3, and since 3 × 8 < 30 the result becomes 4 bytes.
            UInt64 size = ((nCols * nRows) * (UInt32)nDestDataTypeSize) / 8;
            //To avoid loss of data due to truncating the decimal
            if (size * 8 < (nCols * nRows) * (UInt32)nDestDataTypeSize)
                size++;
            byteDataArray = new byte[size];
            // The validity array is always one byte per cell, regardless of the data type width.
            byteValidArray = new byte[nCols * nRows];
            // Marshal.Copy takes an int count, so the size is cast to int. Blocks above
            // int.MaxValue bytes cannot be returned this way.
            Marshal.Copy(valueData, byteDataArray, 0, (int)size);
            Marshal.Copy(validData, byteValidArray, 0, (int)(nCols * nRows));

            // Only the second release's result is returned.
            result = MIR_ReleaseData(ref valueData);
            result = MIR_ReleaseData(ref validData);
            return result;
        }


        /// <summary>
        /// Gets field name for specified field and table field index:  supports C#
        /// </summary>
        ///
        /// <param name="nDatasetHandle">Dataset handle</param>
        /// <param name="nField">Field index</param>
        /// <param name="nTableField">Table Field index</param>
        /// <param name="pwsFieldName">Field name</param>
        ///
        /// <returns> MIR_zSUCCESSZ : successful </returns>
        public static int MIR_ClassTableGetFieldName(uint nDatasetHandle, uint nField, uint nTableField, out string pwsFieldName)
        {
            IntPtr pFieldName;
            int result = MIR_ClassTableGetFieldName(nDatasetHandle, nField, nTableField, out pFieldName);
            // PtrToStringAuto reads the text as UTF-16 on Windows. The native side is expected to
            // return a wide string.
            pwsFieldName = Marshal.PtrToStringAuto(pFieldName);
            // Released even when the call failed. The string is already copied into managed memory
            // before the pointer is released.
            MIR_ReleaseString(ref pFieldName);
            return result;
        }

        /// <summary>
        /// Gets field value as an object of specified field index, table field index and specified record index:  supports C#
        /// </summary>
        ///
        /// <param name="nDatasetHandle">Dataset handle</param>
        /// <param name="nField">Field index</param>
        /// <param name="nTableField">Table Field index</param>
        /// <param name="nRecord">Record index</param>
        /// <param name="objectData">nObjectData as C# object.
        ///<para> byte objectData = (byte) objData; </para>
        ///<para> sbyte objectData = (sbyte) objData; </para> 
        ///<para> ushort objectData = (ushort) objData; </para> 
        ///<para> short objectData = (short) objData; </para> 
        ///<para> uint objectData = (uint) objData; </para> 
        ///<para> int objectData = (int) objData; </para> 
        ///<para> ulong objectData = (ulong) objData; </para> 
        ///<para> long objectData = (long) objData; </para> 
        ///<para> float objectData = (float) objData; </para> 
        ///<para> double objectData = (double) objData;</para></param>
        ///
        /// <returns> MIR_zSUCCESSZ : successful</returns>
        public static int MIR_ClassTableGetRecord(uint nDatasetHandle, uint nField, uint nTableField, uint nRecord, out Object objectData)
        {
            RasterBandDataType nDataType;
            uint nSize;
            IntPtr ptrObjData;
            ptrObjData = new IntPtr();
            // The native side returns a typed buffer, its data type and its byte size.
            // TransformToObject then turns these into a boxed value of the matching C# type.
            int result = MIR_ClassTableGetRecord(nDatasetHandle, nField, nTableField, nRecord, ref ptrObjData, out nDataType, out nSize);
            if (result != (int)MIRasterResult.MIR_SUCCESS)
            {
                objectData = null;
                return result;
            }

            // The value is copied into a managed object before the native buffer is released
            // below.
            objectData = nDataType.TransformToObject(ptrObjData, nSize);

            result = MIR_ReleaseData(ref ptrObjData);
            return result;
        }

        /// <summary>
        /// Sets the record for specified field index and table field index:  supports C#
        /// </summary>
        ///
        /// <param name="nDatasetHandle">Dataset handle</param>
        /// <param name="nFieldIndex">Field index</param>
        /// <param name="nTableField">Table Field index</param>
        /// <param name="nRecord">Record index</param>
        /// <param name="objectData">nObjectData as C# object. objectData =  byte objectData; objectData = sbyte objectData; etc
        ///<para> byte objectData </para>
        ///<para> sbyte objectData </para> 
        ///<para> ushort objectData </para> 
        ///<para> short objectData </para> 
        ///<para> uint objectData </para> 
        ///<para> int objectData </para> 
        ///<para> ulong objectData </para> 
        ///<para> long objectData </para> 
        ///<para> float objectData </para> 
        ///<para> double objectData </para></param>
        ///
        /// <returns> MIR_zSUCCESSZ <para>: successful</para> 
        /// <para>MIR_CANTWRITE : Cannot write to the specified file.</para>
        /// <para>MIR_FIELDINDEXOUTOFBOUNDS : Field Index is out of bounds.Valid Fields are 0 to nFieldCount-1</para>
        /// <para>MIR_RECORDINDEXOUTOFBOUNDS :Record Index is out of bounds, valid records are 0 to nItemCount-1</para>
        /// </returns>
        public static int MIR_ClassTableSetRecord(uint nDatasetHandle, uint nFieldIndex, uint nTableField, uint nRecord, Object objectData, RasterBandDataType nDataType)
        {
            // The managed value is turned into the byte layout of nDataType. The object must hold
            // a type that TransformToBytes accepts for that data type.
            byte[] dataBytes = nDataType.TransformToBytes(objectData);
            IntPtr ptrBytes = Marshal.AllocHGlobal(dataBytes.Length);
            Marshal.Copy(dataBytes, 0, ptrBytes, dataBytes.Length);
            int nBuffer = dataBytes.Length;
            int result = MIR_ClassTableSetRecord(nDatasetHandle, nFieldIndex, nTableField, nRecord, ptrBytes, nDataType, (uint)nBuffer);
            // The unmanaged copy is owned here and freed straight after the call. The native side
            // must copy what it needs.
            Marshal.FreeHGlobal(ptrBytes);
            return result;
        }

        /// <summary>
        /// Get Rectangular Image Data from a dataset through image iterator:  supports C#
        /// </summary>
        /// <param name="interpHandle">Iterator handle</param>
        /// <param name="bandSrc">source Band </param>
        /// <param name="bandDest">dest Band </param>
        /// <param name="columnIndex">Column index</param>
        /// <param name="rowIndex">Row index</param>
        /// <param name="columns">Number of columns</param>
        /// <param name="rows">Number of rows</param>
        /// <param name="destDataType">Data Type of returned Byte array</param>
        /// <param name="byteDataArray">data byte array</param>
        /// <param name="byteValidArray">valid data byte array</param>
        /// <param name="decimation">Decimation ratio </param>
        /// <returns> MIR_zSUCCESSZ : successful</returns>
        public static bool MIR_R2RI_GetBlock(
                    uint interpHandle,
                    uint bandSrc,
                    uint bandDest,
                    Int64 columnIndex,
                    Int64 rowIndex,
                    uint columns,
                    uint rows,
                    RasterBandDataType destDataType,
            out     byte[] byteDataArray,
            out     byte[] byteValidArray,
                    uint decimation
            )
        {
            IntPtr valueData, validData;

            valueData = new IntPtr();
            validData = new IntPtr();
            byteDataArray = null;
            byteValidArray = null;

            // This native function reports success as a bool rather than as a result code, so this
            // wrapper returns bool as well.
            bool result = MIR_R2RI_GetBlock(interpHandle,
                                            columnIndex,
                                            rowIndex,
                                            columns,
                                            rows,
                                            out valueData,
                                            out validData,
                                            destDataType,
                                            bandSrc,
                                            bandDest,
                                            decimation);
            // On failure both arrays stay null. The native pointers are not released on this path.
            if (result != true)
            {
                string message = string.Format("Error in retrieving the band.Additional Info BandIndex={0} and  RasterBandDataType={1} ", bandSrc, Enum.GetName(typeof(RasterBandDataType), destDataType));
                return result;
            }
            int nDestDataTypeSize = MIR_DataTypeSizeInBits(destDataType);

            // columns * rows is multiplied as uint before it is widened, then scaled by the bit
            // width and rounded up to whole bytes, the same as in MIR_ReadGridBlock.
            UInt64 size = ((UInt64)(columns * rows) * (UInt32)nDestDataTypeSize) / 8;
            //To avoid loss of data due to truncating the decimal
            if (size * 8 < (UInt64)(columns * rows) * (UInt32)nDestDataTypeSize)
                size++;
            byteDataArray = new byte[size];
            // One validity byte per cell.
            byteValidArray = new byte[columns * rows];
            Marshal.Copy(valueData, byteDataArray, 0, (int)size);
            Marshal.Copy(validData, byteValidArray, 0, (int)(columns * rows));

            MIR_ReleaseData(ref valueData);
            MIR_ReleaseData(ref validData);
            return result;
        }

        /// <summary>
        /// Given the path to a shape file of pixel/world point pairs it compute and returns a georeferencing transformation RasterCreationSystem,:  supports C#
        /// </summary>
        /// <param name="filePath">Shape file name</param>
        /// <param name="registrationPointCount">Number of registration points</param>
        /// <param name="registrationPoints">RegistrationPoints</param>
        /// <returns> MIR_zSUCCESSZ : success</returns>
        public static int MIR_ReadRegistrationPoints(string filePath, out uint registrationPointCount, out ControlPoint[] registrationPoints)
        {
            registrationPoints = null;
            IntPtr pRegistrationPoint;
            // The native call gives a count and a pointer to a packed array of
            // RegistrationPointInternal records.
            int result = MIR_ReadRegistrationPoints(filePath, out registrationPointCount, out pRegistrationPoint);
            if (result != (int)MIRasterResult.MIR_SUCCESS)
            {
                // The native buffer is released on failure too, before the output is left null.
                MIR_ReleaseData(ref pRegistrationPoint);
                return result;
            }
            int iRegistrationPointInternalSize = Marshal.SizeOf(typeof(RegistrationPointInternal));
            registrationPoints = new ControlPoint[registrationPointCount];
            for (int i = 0; i < registrationPointCount; i++)
            {
                // The i-th record is found at base + i × sizeof(RegistrationPointInternal). The
                // stride comes from Marshal.SizeOf, so it follows the struct's marshalled layout.
                RegistrationPointInternal srp = (RegistrationPointInternal)(Marshal.PtrToStructure(
                    new IntPtr(pRegistrationPoint.ToInt64() + (i * iRegistrationPointInternalSize)), typeof(RegistrationPointInternal)));
                // Points get generated one-based names, for example "Pt 1" for the first record.
                string nameIndex = "Pt " + (i + 1);
                registrationPoints[i] = new ControlPoint(
                    nameIndex,
                    srp.PixelX,
                    srp.PixelY,
                    srp.WorldX,
                    srp.WorldY);
            }
            // The native array is released only after every record has been copied into managed
            // ControlPoint objects.
            MIR_ReleaseData(ref pRegistrationPoint);
            return result;
        }
        /// <summary>
        /// Gets x-section data of a raster or a Single File Polygon dataset (created by MIR_CreateRasterDatasetFromSFP):  supports C#
        /// </summary>
        ///
        /// <param name="inputPoints"> Input Array of RasterPoints.World or Pixel Points as input</param>
        /// <param name="inputRasterFilePath"> File Path of input Raster Dataset</param>
        /// <param name="fieldBandInternal">FieldBand to be used as source</param>
        /// <param name="nSampleCount"> Number of time samples to be requested for each field.Minimum Value :12,Maximum Value :6000</param>
        /// <param name="nDistanceUnitCode">Unit Code for Distance</param>
        /// <param name="sample">Where Sampling must occur 1.Resolution 2.Cell along Cross Section</param>
        /// <param name="outObjects">Returns Array of Structure.These data mapping will take place in the client side. A array of data for each field and all the requested time samples for each field</param>
        /// <param name="nTrackerHandle">Track/Cancel handle , OPtional can be passed as null.</param>
        /// <returns>MIR_zSUCCESSZ <para> MIR_BADDSET : Bad dataset or file.</para> 
        ///<para>MIR_BADTABLE : Internal file error.</para> 
        ///<para>MIR_FIELDOUTOFRANGE : Field index is out of range.</para> 
        ///<para>MIR_INDEXOUTOFBOUNDS : Resolution or time must be between 0 and  one less than total count</para> 
        ///<para>MIR_INVALIDXYPOINTS :Invalid Xpoint.Y point value combination</para> 
        ///<para>MIR_REQUIRESPOINTS : 1 point minimum is required</para> 
        ///<para>MIR_SMALLARRAYSIZE : Sample count must be greater than 2</para></returns>
        public static int MIR_GetXSection(RasterPoint[] inputPoints, string inputRasterFilePath, FieldBandFilterInternal fieldBandInternal, uint nSampleCount,
           TeltaTroUnitCode nDistanceUnitCode, bool bReadFromBaseResolutionOnly, ref RasterCrossSectionData[] outObjects, uint nTrackerHandle = System.UInt32.MaxValue)
        {
            // The native call returns one RasterCrossSectionDataInternal per field/band, and each
            // of these points to its own array of RasterCrossSection records.
            IntPtr pCSData;
            pCSData = new IntPtr();
            uint nSize = 0;
            int result = (int)MIRasterResult.MIR_SUCCESS;

            // nSampleCount is passed by reference, so the native side may change it.
            result = MIR_GetXSection((uint)inputPoints.Length, inputPoints, inputRasterFilePath, fieldBandInternal, ref nSampleCount, nDistanceUnitCode, ref nSize, ref pCSData, bReadFromBaseResolutionOnly, nTrackerHandle);
            if (result != (int)MIRasterResult.MIR_SUCCESS)
            {
                // On failure outObjects is left as the caller passed it.
                return result;
            }

            int iCSInternalSize = Marshal.SizeOf(typeof(RasterCrossSectionDataInternal));

            outObjects = new RasterCrossSectionData[nSize];

            for (int i = 0; i < nSize; i++)
            {
                RasterCrossSectionDataInternal cr = (RasterCrossSectionDataInternal)(Marshal.PtrToStructure(new IntPtr(pCSData.ToInt64() + i * iCSInternalSize), typeof(RasterCrossSectionDataInternal)));
                outObjects[i] = new RasterCrossSectionData();
                outObjects[i].Field = cr.Field;
                outObjects[i].Band = cr.Band;
                // The inner array length comes from each record's nCount.
                outObjects[i].CrossSectionArr = new RasterCrossSection[cr.nCount];
                int nSizeRaster = Marshal.SizeOf(typeof(RasterCrossSection));
                for (int j = 0; j < cr.nCount; j++)
                {
                    // Inner records are read at cr.CrossSectionArr + j ×
                    // sizeof(RasterCrossSection).
                    IntPtr ptr = new IntPtr(cr.CrossSectionArr.ToInt64() + j * nSizeRaster);
                    outObjects[i].CrossSectionArr[j] = (RasterCrossSection)Marshal.PtrToStructure(ptr, typeof(RasterCrossSection));
                }
                // Each inner array is released right after its records are copied. The result is
                // overwritten each time, so the method returns the outer release's result.
                result = MIR_ReleaseData(ref cr.CrossSectionArr);
            }
            // The outer array is released only after all inner arrays have been read and released.
            result = MIR_ReleaseData(ref pCSData);
            return result;

        }

        /// <summary>
        /// Get Error Text:  supports C#
        /// </summary>
        /// 
        /// <param name="iErrorCode">
        /// A error code value
        /// </param>
        /// 
        /// <param name="pwsErrorText">
        /// The returned pointer to the text.
        /// </param>
        /// 
        public static void MIR_GetErrorText(int iErrorCode, out string pwsErrorText)
        {
            IntPtr ptr;
            // The native result is ignored. If no text comes back, PtrToStringAuto yields null.
            MIR_GetErrorText(iErrorCode, out ptr);
            pwsErrorText = Marshal.PtrToStringAuto(ptr);
            MIR_ReleaseString(ref ptr);
        }

        #endregion

        #region MDG Raster Iterator APIs

        /// <summary>
        /// This API gets the raster data as a block in the specified destination type:  supports C#
        /// </summary>
        /// <param name="nDatasetHandle">Dataset handle</param>
        /// <param name="nBand">Band index</param>
        /// <param name="nCol">Starting column index</param>
        /// <param name="nRow">Starting row index</param>
        /// <param name="nCols">Number of columns</param>
        /// <param name="nRows">Number of rows</param>
        /// <param name="nDestDataType">Destination data type</param>
        /// <param name="byteDataArray">returned byte data array</param>
        /// <param name="byteValidArray">returned byte valid data array</param>
        /// <param name="bUnloadTiles">Value of true indicates that tiles loaded in tile cache will be unloaded as they are not needed after this call</param>
        /// <returns>MIR_zSUCCESSZ : success</returns>
        public static int MIR_RBI_GetBlock(
                    uint nDatasetHandle,
                    uint nBand,
                    Int64 nCol,
                    Int64 nRow,
                    uint nCols,
                    uint nRows,
                    RasterBandDataType nDestDataType,
            out     byte[] byteDataArray,
            out     byte[] byteValidArray,
                    bool bUnloadTiles
            )
        {
            byteDataArray = null;
            byteValidArray = null;
            IntPtr valueData, validData;
            // The iterator fetches the block already converted to nDestDataType. The native side
            // may also unload cached tiles when bUnloadTiles is true.
            int result = MIR_GetByBlockRANIter(nDatasetHandle, nBand, nCol, nRow, nCols, nRows, out valueData, out validData, nDestDataType, bUnloadTiles);
            switch (result)
            {
                case (int)MIRasterResult.MIR_SUCCESS:
                // A block that lies entirely outside the raster still returns buffers and is
                // reported to the caller as success. The validity bytes indicate which cells hold
                // data.
                case (int)MIRasterResult.MIR_ALLOUTOFRANGE:
                    if (result == (int)MIRasterResult.MIR_ALLOUTOFRANGE)
                    {
                        result = (int)MIRasterResult.MIR_SUCCESS;
                    }
                    int nDestDataTypeSize = MIR_DataTypeSizeInBits(nDestDataType);

                    // Rounded up to whole bytes, as in MIR_ReadGridBlock, with nCols * nRows
                    // multiplied as uint before widening.
                    UInt64 size = ((UInt64)(nCols * nRows) * (UInt32)nDestDataTypeSize) / 8;
                    //To avoid loss of data due to truncating the decimal
                    if (size * 8 < (UInt64)(nCols * nRows) * (UInt32)nDestDataTypeSize)
                        size++;
                    byteDataArray = new byte[size];
                    byteValidArray = new byte[(nCols * nRows)];
                    Marshal.Copy(valueData, byteDataArray, 0, (int)size);
                    Marshal.Copy(validData, byteValidArray, 0, (int)(nCols * nRows));
                    // Both native buffers are released after copying. Their release results are
                    // not returned.
                    MIR_ReleaseData(ref valueData);
                    MIR_ReleaseData(ref validData);
                    return result;

                default:
                    string message = string.Format("Error in retrieving the band.Additional Info BandIndex={0} and  RasterBandDataType={1} ", nBand, Enum.GetName(typeof(RasterBandDataType), nDestDataType));
                    // On other results the arrays stay null and the native code is passed through.
                    return result;
            }
        }

        /// <summary>
        /// This API sets a block of band pixel values based on the input:  supports C#
        /// </summary>
        /// <param name="nItHandle">Image Iterator Handle</param>
        /// <param name="nBand">Band index</param>
        /// <param name="nCol">Starting column index</param>
        /// <param name="nRow">Starting row index</param>
        /// <param name="nCols">Number of columns</param>
        /// <param name="nRows">Number of rows</param>
        /// <param name="nDataType">DataType</param>
        /// <param name="dataArray">Input data bytes to be set</param>
        /// <param name="validDataArray">Input data valid bytes to be set</param>
        /// <param name="bUnloadTiles">True : Set Block as per object creation. False : Tiles are cached until closed.</param>
        /// <returns>MIR_zSUCCESSZ : success </returns>
        public static int MIR_RBI_SetBlock(
                    uint nItHandle,
                    uint nBand,
                    Int64 nCol,
                    Int64 nRow,
                    uint nCols,
                    uint nRows,
                    RasterBandDataType nDataType,
                    byte[] dataArray,
                    byte[] validDataArray,
                    bool bUnloadTiles
            )
        {
            int result = (int)MIRasterResult.MIR_SUCCESS;

            // The caller must supply data already packed in nDataType's layout for nCols × nRows
            // cells, and one validity byte per cell. The lengths of the arrays are what is copied,
            // not sizes computed from the dimensions.
            int totalMemSize = dataArray.Length;
            byte[] byteArray;

            byteArray = new byte[totalMemSize];
            // The data and validity arrays are copied into unmanaged memory owned by this method.
            IntPtr DataPointer = Marshal.AllocHGlobal(totalMemSize);
            IntPtr ValidDataPointer = Marshal.AllocHGlobal(validDataArray.Length);
            Marshal.Copy(dataArray, 0, DataPointer, byteArray.Length);
            Marshal.Copy(validDataArray, 0, ValidDataPointer, validDataArray.Length);

            result = MIR_SetByBlockRANIter(nItHandle, nBand, nCol, nRow, nCols, nRows, DataPointer, ValidDataPointer, nDataType, bUnloadTiles);
            // Freed right after the native call, so the native side must have copied the block or
            // written it through by then.
            Marshal.FreeHGlobal(DataPointer);
            Marshal.FreeHGlobal(ValidDataPointer);
            return result;
        }
        /// <summary>
        /// This function calculates the numerical inflection points, and the colour for each
        /// numeric entry. If you only want numerical (i.e. no colour) entries, this function is not
        /// for you :  supports C#
        /// </summary>
        /// <param name="outObjects">Returns Array of Structure.This data  will be used to mapping in the client side. An array of inflection points each with a numerical value and color</param>
        /// <param name="inputRasterFilePath">Input raster filepath</param>
        /// <returns> MIR_zSUCCESSZ : successful</returns>
        public static int MIR_GetColorInflectionPoints(string inputRasterFilePath, ref List<InflectionPoint> outObjects)
        {
            IntPtr pInfPoint;
            pInfPoint = new IntPtr();
            uint nSize = 0;
            // The native side gives a count and a packed array of InflectionPointsInternal
            // records.
            int result = MIR_GetColorInflectionPoints(inputRasterFilePath, ref nSize, ref pInfPoint);
            if (result != (int)MIRasterResult.MIR_SUCCESS)
            {
                return result;
            }
            int size = Marshal.SizeOf(typeof(InflectionPointsInternal));
            // New points are appended to the caller's list. Existing entries are kept, so the
            // caller must pass a non-null list and clear it if needed.
            for (int i = 0; i < nSize; i++)
            {
                InflectionPointsInternal ip = (InflectionPointsInternal)(Marshal.PtrToStructure(new IntPtr(pInfPoint.ToInt64() + i * size), typeof(InflectionPointsInternal)));

                // The colour is packed with red in the low byte, then green and blue, and alpha in
                // the top byte. For example, 0x80FF0000 gives alpha 128, red 0, green 0 and blue
                // 255.
                int alpha = (int)((ip.colour & 0xFF000000) >> 24);
                int red = (int)(ip.colour & 0x000000FF);
                int green = (int)((ip.colour & 0x0000FF00) >> 8);
                int blue = (int)((ip.colour & 0x00FF0000) >> 16);
                outObjects.Add(new InflectionPoint(ip.value, System.Drawing.Color.FromArgb(alpha, red, green, blue)));

            }
            // The native array is released after all points have been converted. On the failure
            // return above it is not.
            result = MIR_ReleaseData(ref pInfPoint);
            return result;
        }

        #endregion

        #region MDG SCP Raster APIs

        /// <summary>                                                                                     :  supports C#
        /// Interpolate Triangulation
        /// </summary>
        ///
        /// <param name="cParameters">
        /// The parameters structure
        /// </param>
        /// 
        /// <param name="cTriangulation">
        /// The triangulation parameters structure
        /// </param>
        /// 
        /// <param name="apiOptions">
        /// Callback and temp directory options
        /// </param>
        /// 
        /// <param name="nTrackerHandle">
        /// Progress & Cancellation tracker handle - optional. 
        /// Pass in uint.MaxValue if you do not need progress & cancellation support.
        /// </param>
        /// 
        /// <returns>
        /// MIR_SUCCESS : successful
        ///
        /// MIR_BADMEMORY : Out of memory
        ///
        /// MIR_BADDSET : Bad dataset or file
        ///
        /// MIR_BADARGUMENT : The input parameters are invalid.
        ///
        /// MIR_INVALIDRASTERHANDLE : The iteration handle is invalid.
        ///
        /// MIR_NOTINTERPOLATIONDATASET : The rasters passed in are not a raster surface or image source dataset.
        /// </returns>
        public static int MIR_InterpolateTriangulation(
            RasterInterpolationParametersInternal cParameters,
            RasterInterpolationTriangulationInternal cTriangulation,
            RasterApiOptionsInternal apiOptions,
            UInt32 nTrackerHandle = System.UInt32.MaxValue)
        {
            // Both parameter structs are marshalled into unmanaged blocks that live only for the
            // call. apiOptions is passed by value through the native signature.
            IntPtr structPtr = default(IntPtr);
            structPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RasterInterpolationParametersInternal)));

            IntPtr tempPtr = structPtr;
            Marshal.StructureToPtr(cParameters, tempPtr, false);
            tempPtr = IntPtr.Add(tempPtr, Marshal.SizeOf(typeof(RasterInterpolationParametersInternal)));


            IntPtr structPtr1 = default(IntPtr);
            structPtr1 = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RasterInterpolationTriangulationInternal)));

            IntPtr tempPtr1 = structPtr1;
            Marshal.StructureToPtr(cTriangulation, tempPtr1, false);
            tempPtr1 = IntPtr.Add(tempPtr1, Marshal.SizeOf(typeof(RasterInterpolationTriangulationInternal)));


            // The tracker handle defaults to uint.MaxValue, which means no progress or
            // cancellation tracking.
            Int32 ret = MIR_InterpolateTriangulation(structPtr, structPtr1, apiOptions, nTrackerHandle);

            // Both blocks are freed after the call, whatever its result.
            Marshal.FreeHGlobal(structPtr);

            Marshal.FreeHGlobal(structPtr1);
            structPtr = IntPtr.Zero;
            structPtr1 = IntPtr.Zero;

            return ret;
        }

        /// <summary>
        /// Interpolate inverse distance weighted grid  :  supports C#
        /// </summary>
        ///
        /// <param name="cParameters">
        /// The parameters structure
        /// </param>
        /// 
        /// <param name="cIDW">
        /// The inverse distance weighted grid parameters structure
        /// </param>
        /// 
        /// <param name="apiOptions">
        /// Callback and temp directory options
        /// </param>
        /// 
        /// <param name="nTrackerHandle">
        /// Progress & Cancellation tracker handle - optional. 
        /// Pass in uint.MaxValue if you do not need progress & cancellation support.
        /// </param>
        /// 
        /// <returns>
        /// MIR_SUCCESS : successful
        ///
        /// MIR_BADMEMORY : Out of memory
        ///
        /// MIR_BADDSET : Bad dataset or file
        ///
        /// MIR_BADARGUMENT : The input parameters are invalid.
        ///
        /// MIR_INVALIDRASTERHANDLE : The iteration handle is invalid.
        ///
        /// MIR_NOTINTERPOLATIONDATASET : The rasters passed in are not a raster surface or image source dataset.
        /// </returns>
        public static int MIR_InterpolateIDW(
            RasterInterpolationParametersInternal cParameters,
            RasterInterpolationIdwInternal cIDW,
            RasterApiOptionsInternal apiOptions,
            UInt32 nTrackerHandle = System.UInt32.MaxValue)
        {
            // Same marshalling pattern as the triangulation wrapper. The first block holds the
            // shared parameters and the second the IDW settings.
            IntPtr structPtr = default(IntPtr);
            structPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RasterInterpolationParametersInternal)));

            IntPtr tempPtr = structPtr;
            Marshal.StructureToPtr(cParameters, tempPtr, false);
            tempPtr = IntPtr.Add(tempPtr, Marshal.SizeOf(typeof(RasterInterpolationParametersInternal)));


            IntPtr structPtr1 = default(IntPtr);
            structPtr1 = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RasterInterpolationIdwInternal)));

            IntPtr tempPtr1 = structPtr1;
            Marshal.StructureToPtr(cIDW, tempPtr1, false);
            tempPtr1 = IntPtr.Add(tempPtr1, Marshal.SizeOf(typeof(RasterInterpolationIdwInternal)));


            Int32 ret = MIR_InterpolateIDW(structPtr, structPtr1, apiOptions, nTrackerHandle);

            // Both blocks are freed after the call.
            Marshal.FreeHGlobal(structPtr);

            Marshal.FreeHGlobal(structPtr1);
            structPtr = IntPtr.Zero;
            structPtr1 = IntPtr.Zero;

            return ret;
        }

        /// <summary>
        /// Interpolate distance averaged grid :  supports C#
        /// </summary>
        ///
        /// <param name="cParameters">
        /// The parameters structure
        /// </param>
        /// 
        /// <param name="cDistance">
        /// The distance averaged grid parameters structure
        /// </param>
        /// 
        /// <param name="apiOptions">
        /// Callback and temp directory options
        /// </param>
        /// 
        /// <param name="nTrackerHandle">
        /// Progress & Cancellation tracker handle - optional. 
        /// Pass in uint.MaxValue if you do not need progress & cancellation support.
        /// </param>
        /// 
        /// <returns>MIR_SUCCESS : successful</returns>
        public static int MIR_InterpolateDistance(
            RasterInterpolationParametersInternal cParameters,
            RasterInterpolationDistanceInternal cDistance,
            RasterApiOptionsInternal apiOptions,
            UInt32 nTrackerHandle = System.UInt32.MaxValue)
        {
            // The shared parameters and the distance settings go into separate unmanaged blocks
            // for the duration of the call.
            IntPtr structPtr = default(IntPtr);
            structPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RasterInterpolationParametersInternal)));

            IntPtr tempPtr = structPtr;
            Marshal.StructureToPtr(cParameters, tempPtr, false);
            tempPtr = IntPtr.Add(tempPtr, Marshal.SizeOf(typeof(RasterInterpolationParametersInternal)));


            IntPtr structPtr1 = default(IntPtr);
            structPtr1 = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RasterInterpolationDistanceInternal)));

            IntPtr tempPtr1 = structPtr1;
            Marshal.StructureToPtr(cDistance, tempPtr1, false);
            tempPtr1 = IntPtr.Add(tempPtr1, Marshal.SizeOf(typeof(RasterInterpolationDistanceInternal)));


            Int32 ret = MIR_InterpolateDistance(structPtr, structPtr1, apiOptions, nTrackerHandle);

            // Freed after the call. Nothing here keeps the pointers.
            Marshal.FreeHGlobal(structPtr);

            Marshal.FreeHGlobal(structPtr1);
            structPtr = IntPtr.Zero;
            structPtr1 = IntPtr.Zero;

            return ret;
        }

        /// <summary>
        /// Interpolate density grid :  supports C#
        /// </summary>
        ///
        /// <param name="cParameters">
        /// The parameters structure
        /// </param>
        /// 
        /// <param name="cDensity">
        /// The density grid parameters structure
        /// </param>
        /// 
        /// <param name="apiOptions">
        /// Callback and temp directory options
        /// </param>
        /// 
        /// <param name="nTrackerHandle">
        /// Progress & Cancellation tracker handle - optional. 
        /// Pass in uint.MaxValue if you do not need progress & cancellation support.
        /// </param>
        /// 
        /// <param name="hmType">
        /// Simple or advanced heat map calculation
        /// </param>
        /// 
        /// <returns>MIR_SUCCESS : successful</returns>
        public static int MIR_InterpolateDensity(
            RasterInterpolationParametersInternal cParameters,
            RasterInterpolationDensityInternal cDensity,
            RasterApiOptionsInternal apiOptions,
            UInt32 nTrackerHandle = System.UInt32.MaxValue,
            HeatMapType hmType = HeatMapType.HeatMap_Advanced)
        {
            // The density wrapper marshals its two structs the same way. The heat map type is
            // passed by value and defaults to the advanced calculation.
            IntPtr structPtr = default(IntPtr);
            structPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RasterInterpolationParametersInternal)));

            IntPtr tempPtr = structPtr;
            Marshal.StructureToPtr(cParameters, tempPtr, false);
            tempPtr = IntPtr.Add(tempPtr, Marshal.SizeOf(typeof(RasterInterpolationParametersInternal)));


            IntPtr structPtr1 = default(IntPtr);
            structPtr1 = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RasterInterpolationDensityInternal)));

            IntPtr tempPtr1 = structPtr1;
            Marshal.StructureToPtr(cDensity, tempPtr1, false);
            tempPtr1 = IntPtr.Add(tempPtr1, Marshal.SizeOf(typeof(RasterInterpolationDensityInternal)));


            Int32 ret = MIR_InterpolateDensity(structPtr, structPtr1, apiOptions, nTrackerHandle, hmType);

            // Both blocks are freed after the call.
            Marshal.FreeHGlobal(structPtr);

            Marshal.FreeHGlobal(structPtr1);
            structPtr = IntPtr.Zero;
            structPtr1 = IntPtr.Zero;

            return ret;
        }

        /// <summary>
        /// Stamp the surface at the coordinates with a type of stamp (bullseye, mound, pit, crater) :  supports C#
        /// </summary>
        ///
        /// <param name="cParameters">
        /// The parameters structure
        /// </param>
        /// 
        /// <param name="cStamp">
        /// The stamp parameters structure
        /// </param>
        /// 
        /// <param name="apiOptions">
        /// Callback and temp directory options
        /// </param>
        /// 
        /// <param name="nTrackerHandle">
        /// Progress & Cancellation tracker handle - optional. 
        /// Pass in uint.MaxValue if you do not need progress & cancellation support.
        /// </param>
        /// 
        /// <returns>MIR_SUCCESS : successful</returns>
        public static int MIR_InterpolateStamp(
            RasterInterpolationParametersInternal cParameters,
            RasterInterpolationStampInternal cStamp,
            RasterApiOptionsInternal apiOptions,
            UInt32 nTrackerHandle = System.UInt32.MaxValue)
        {
            // The stamp settings go in their own unmanaged block next to the shared parameters
            // block.
            IntPtr structPtr = default(IntPtr);
            structPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RasterInterpolationParametersInternal)));

            IntPtr tempPtr = structPtr;
            Marshal.StructureToPtr(cParameters, tempPtr, false);
            tempPtr = IntPtr.Add(tempPtr, Marshal.SizeOf(typeof(RasterInterpolationParametersInternal)));


            IntPtr structPtr1 = default(IntPtr);
            structPtr1 = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RasterInterpolationStampInternal)));

            IntPtr tempPtr1 = structPtr1;
            Marshal.StructureToPtr(cStamp, tempPtr1, false);
            tempPtr1 = IntPtr.Add(tempPtr1, Marshal.SizeOf(typeof(RasterInterpolationStampInternal)));


            Int32 ret = MIR_InterpolateStamp(structPtr, structPtr1, apiOptions, nTrackerHandle);

            // Both blocks are freed after the call.
            Marshal.FreeHGlobal(structPtr);

            Marshal.FreeHGlobal(structPtr1);
            structPtr = IntPtr.Zero;
            structPtr1 = IntPtr.Zero;

            return ret;
        }

        #endregion
        #endregion
    }
}
