using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// Selects the field and bands an operation reads. The band list is copied into unmanaged
    /// memory by GetMarshalData and stays allocated until the next GetMarshalData or Dispose.
    /// </summary>
    public class FieldBandFilter : IDisposable
    {
        private IntPtr _bandIndicesPtr = IntPtr.Zero;

        public FieldBandFilterMode Mode { get; set; }
        public uint FieldIndex { get; set; }
        public IList<uint> BandIndices { get; set; }

        public FieldBandFilter()
        {
            Mode = FieldBandFilterMode.Any;
            FieldIndex = 0;
        }

        public FieldBandFilter(uint fieldIndex)
        {
            Mode = FieldBandFilterMode.Custom;
            FieldIndex = fieldIndex;
        }

        public FieldBandFilter(uint fieldIndex, uint bandIndex)
        {
            Mode = FieldBandFilterMode.Custom;
            FieldIndex = fieldIndex;
            BandIndices = new List<uint> { bandIndex };
        }

        ~FieldBandFilter()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            FreeUnmanagedMemory();
        }

        private void FreeUnmanagedMemory()
        {
            if (IntPtr.Zero != _bandIndicesPtr)
            {
                Marshal.FreeHGlobal(_bandIndicesPtr);
                _bandIndicesPtr = IntPtr.Zero;
            }
        }

        internal FieldBandFilterInternal GetMarshalData()
        {
            FreeUnmanagedMemory();
            var marshalData = new FieldBandFilterInternal { nMode = Mode, nFieldIndex = FieldIndex };
            if (BandIndices != null && BandIndices.Count > 0)
            {
                int[] indices = new int[BandIndices.Count];
                for (int i = 0; i < indices.Length; i++)
                {
                    indices[i] = (int)BandIndices[i];
                }
                _bandIndicesPtr = Marshal.AllocHGlobal(indices.Length * sizeof(uint));
                Marshal.Copy(indices, 0, _bandIndicesPtr, indices.Length);
                marshalData.nBandCount = (uint)indices.Length;
                marshalData.pBandIndices = _bandIndicesPtr;
            }
            return marshalData;
        }

        internal static FieldBandFilterInternal[] GetMarshalData(FieldBandFilter[] filters)
        {
            FieldBandFilterInternal[] marshalData = new FieldBandFilterInternal[filters.Length];
            for (int i = 0; i < filters.Length; i++)
            {
                marshalData[i] = filters[i].GetMarshalData();
            }
            return marshalData;
        }
    }
}
