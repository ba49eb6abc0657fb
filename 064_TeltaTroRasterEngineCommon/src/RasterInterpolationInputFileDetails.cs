using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// One input point file of an interpolation: its type, columns and coordinate system. The
    /// data column list is copied into unmanaged memory by GetMarshalData and stays allocated
    /// until the next GetMarshalData or the finalizer.
    /// </summary>
    public class RasterInterpolationInputFileDetails
    {
        private IntPtr _dataFieldIndexesPtr = IntPtr.Zero;

        public RasterInterpolationInputFileType FileType { get; set; }
        public string FilePath { get; set; }
        public uint HeaderRows { get; set; }
        public string CoordSysString { get; set; }
        public string SubFileName { get; set; }
        public int XFieldIndex { get; set; }
        public int YFieldIndex { get; set; }
        public IList<uint> DataFieldIndexes { get; set; }
        public char Delimiter { get; set; }
        public RasterInterpolationGrouping Grouping { get; set; }

        public RasterInterpolationInputFileDetails()
        {
            FilePath = "";
            CoordSysString = "";
            SubFileName = "";
            DataFieldIndexes = new List<uint>();
            Grouping = new RasterInterpolationGrouping();
        }

        ~RasterInterpolationInputFileDetails()
        {
            FreeUnmanagedMemory();
        }

        private void FreeUnmanagedMemory()
        {
            if (IntPtr.Zero != _dataFieldIndexesPtr)
            {
                Marshal.FreeHGlobal(_dataFieldIndexesPtr);
                _dataFieldIndexesPtr = IntPtr.Zero;
            }
        }

        internal RasterInterpolationInputFileInternal GetMarshalData()
        {
            FreeUnmanagedMemory();
            var data = new RasterInterpolationInputFileInternal
            {
                nType = (uint)FileType,
                sFile = FilePath,
                nHeaderRows = HeaderRows,
                sCoordinateSystem = CoordSysString,
                sSubFile = SubFileName,
                nXFieldIndex = XFieldIndex,
                nYFieldIndex = YFieldIndex,
                cDelimiter = Delimiter,
                cGrouping = (Grouping ?? new RasterInterpolationGrouping()).GetMarshalData()
            };
            if (DataFieldIndexes != null && DataFieldIndexes.Count > 0)
            {
                int[] indexes = new int[DataFieldIndexes.Count];
                for (int i = 0; i < indexes.Length; i++)
                {
                    indexes[i] = (int)DataFieldIndexes[i];
                }
                _dataFieldIndexesPtr = Marshal.AllocHGlobal(indexes.Length * sizeof(uint));
                Marshal.Copy(indexes, 0, _dataFieldIndexesPtr, indexes.Length);
                data.nDataFieldIndexes = (uint)indexes.Length;
                data.pDataFieldIndexes = _dataFieldIndexesPtr;
            }
            return data;
        }
    }
}
