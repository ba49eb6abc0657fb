using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace TeltaTro.RasterEngine.Common
{
    internal static partial class NativeMethods
    {
        /// <summary>
        /// Runs a line of sight and copies the sampled points out of the native result before
        /// releasing it.
        /// </summary>
        public static unsafe int MIR_LineOfSight(RasterInputInternals inputRasterDetails, string outputTABFilePath, LineOfSightParameters parameters,
            ref LineOfSightOutput outputDetails, uint nTrackerHandle = UInt32.MaxValue)
        {
            IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(LineOfSightOutputInternal)));
            try
            {
                Marshal.StructureToPtr(new LineOfSightOutputInternal(), ptr, false);
                int result = MIR_LineOfSight(inputRasterDetails, outputTABFilePath, ref parameters, ptr, nTrackerHandle);
                if (result != (int)MIRasterResult.MIR_SUCCESS)
                {
                    return result;
                }
                var output = (LineOfSightOutputInternal)Marshal.PtrToStructure(ptr, typeof(LineOfSightOutputInternal));
                var points = new List<LineOfSightPoint>((int)output.nCount);
                if (output.unsafePtr != null)
                {
                    LineOfSightPoint* pPoints = *output.unsafePtr;
                    for (uint i = 0; i < output.nCount; i++)
                    {
                        points.Add(pPoints[i]);
                    }
                    IntPtr pData = (IntPtr)pPoints;
                    MIR_ReleaseData(ref pData);
                }
                outputDetails.EndpointVisible = output.EndpointVisible;
                outputDetails.SamplePoints = points;
                return result;
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }
        }

        /// <summary>
        /// Reads one cell of nDataTypeLen bytes starting at byte offset i, in little-endian order,
        /// and widens it to ulong before converting to T. Widths other than 1, 2, 3, 4 or 8 leave
        /// the value at 0.
        /// </summary>
        private static unsafe T GetNativeData<T>(IntPtr pTempData, uint nDataTypeLen, long i)
        {
            // Extracting bytes out of native data
            ulong iValue = 0;
            byte* pData = (byte*)pTempData.ToPointer();

            switch (nDataTypeLen)
            {
                // SignedInt8 Unsigned Int8
                case 1:

                    iValue = (pData[i]);
                    break;

                // SignedInt16 Unsigned Int16
                case 2:

                    iValue = (uint)((pData[i + 1] << 8) | pData[i]);
                    break;

                // SignedInt24 Unsigned Int24 
                case 3:

                    // The 24-bit case packs three little-endian bytes into the low bits of a ulong
                    // with no sign extension. So a SignedInt24 value of -1 (bytes FF FF FF)
                    // arrives as 16777215.
                    iValue = (uint)((pData[i + 2] << 16) | (pData[i + 1] << 8) | pData[i]);
                    break;

                // SignedInt32 Unsigned Int32 RealSingle 
                case 4:

                    // Four little-endian bytes are combined as an int and then cast to uint, so
                    // the sign is dropped. A SignedInt32 value of -1 becomes 4294967295, and a
                    // RealSingle comes through as its raw bit pattern rather than its float value.
                    iValue = (uint)((pData[i + 3] << 24) | (pData[i + 2] << 16) | (pData[i + 1] << 8) | (pData[i]));
                    break;

                // SignedInt64 Unsigned Int64  RealDouble RealExtended
                case 8:

                    // Eight bytes are assembled little-endian into a ulong. For RealDouble or
                    // RealExtended this is the raw bit pattern, not the numeric value, once
                    // ChangeType converts it to T.
                    iValue = ((ulong)pData[i + 7] << 56)
                           | ((ulong)pData[i + 6] << 48)
                           | ((ulong)pData[i + 5] << 40)
                           | ((ulong)pData[i + 4] << 32)
                           | ((ulong)pData[i + 3] << 24)
                           | ((ulong)pData[i + 2] << 16)
                           | ((ulong)pData[i + 1] << 8)
                           | (pData[i]);
                    break;
            }

            // Convert.ChangeType throws OverflowException when the unsigned value does not fit T.
            // For example, 300 read from a 2-byte cell overflows when T is byte.
            return ChangeType<ulong, T>(iValue);

        }
    }
}
