using System.Collections.Generic;
using TeltaTro.RasterEngine.Common;

namespace TeltaTro.RasterEngine.IO
{
    /// <summary>
    /// Random access to single cells of one field. Begin opens the native iterator; the indexer
    /// gives the band to read or write.
    /// </summary>
    public class RasterRandomIterator
    {
        private uint _itHandle = uint.MaxValue;
        private readonly uint _datasetHandle;
        private readonly IteratorMode _itMode;
        private readonly IList<RasterBandInfo> _bandInfo;
        private readonly uint _fieldId;
        private readonly long _startTime;
        private readonly long _endTime;
        private readonly int _resolution;
        private readonly bool _useGridCellCoordinates;

        internal RasterRandomIterator(uint datasetHandle, IteratorMode itMode, IList<RasterBandInfo> bandInfo, uint fieldIndex, long startTime, long endTime, int resolution, bool useGridCellCoordinates)
        {
            _datasetHandle = datasetHandle;
            _itMode = itMode;
            _bandInfo = bandInfo;
            _fieldId = fieldIndex;
            _startTime = startTime;
            _endTime = endTime;
            _resolution = resolution;
            _useGridCellCoordinates = useGridCellCoordinates;
        }

        public IRandomBand this[uint bandIndex]
        {
            get { return new RasterRandomBand(_itHandle, bandIndex, _bandInfo[(int)bandIndex]); }
        }

        public void Begin()
        {
            uint itHandle;
            MIRasterError.VerifyRetValue(_itMode == IteratorMode.Read
                ? NativeMethods.MIR_RCI_BeginRead(_datasetHandle, out itHandle, _fieldId, _startTime, _endTime, _resolution, _useGridCellCoordinates)
                : NativeMethods.MIR_RCI_BeginWrite(_datasetHandle, out itHandle, _fieldId, _useGridCellCoordinates));
            _itHandle = itHandle;
        }

        public void End()
        {
            MIRasterError.VerifyRetValue(NativeMethods.MIR_RCI_End(_itHandle));
            _itHandle = uint.MaxValue;
        }

        private class RasterRandomBand : IRandomBand
        {
            private readonly uint _itHandle;
            private readonly uint _band;

            public RasterBandInfo Info { get; private set; }

            internal RasterRandomBand(uint itHandle, uint band, RasterBandInfo info)
            {
                _itHandle = itHandle;
                _band = band;
                Info = info;
            }

            public bool GetCellValue(long cellX, long cellY, out sbyte value, out bool isValid) { return NativeMethods.MIR_GetCellRANIter(_itHandle, _band, cellX, cellY, out value, out isValid); }
            public bool GetCellValue(long cellX, long cellY, out short value, out bool isValid) { return NativeMethods.MIR_GetCellRANIter(_itHandle, _band, cellX, cellY, out value, out isValid); }
            public bool GetCellValue(long cellX, long cellY, out int value, out bool isValid) { return NativeMethods.MIR_GetCellRANIter(_itHandle, _band, cellX, cellY, out value, out isValid); }
            public bool GetCellValue(long cellX, long cellY, out long value, out bool isValid) { return NativeMethods.MIR_GetCellRANIter(_itHandle, _band, cellX, cellY, out value, out isValid); }
            public bool GetCellValue(long cellX, long cellY, out byte value, out bool isValid) { return NativeMethods.MIR_GetCellRANIter(_itHandle, _band, cellX, cellY, out value, out isValid); }
            public bool GetCellValue(long cellX, long cellY, out ushort value, out bool isValid) { return NativeMethods.MIR_GetCellRANIter(_itHandle, _band, cellX, cellY, out value, out isValid); }
            public bool GetCellValue(long cellX, long cellY, out uint value, out bool isValid) { return NativeMethods.MIR_GetCellRANIter(_itHandle, _band, cellX, cellY, out value, out isValid); }
            public bool GetCellValue(long cellX, long cellY, out ulong value, out bool isValid) { return NativeMethods.MIR_GetCellRANIter(_itHandle, _band, cellX, cellY, out value, out isValid); }
            public bool GetCellValue(long cellX, long cellY, out float value, out bool isValid) { return NativeMethods.MIR_GetCellRANIter(_itHandle, _band, cellX, cellY, out value, out isValid); }
            public bool GetCellValue(long cellX, long cellY, out double value, out bool isValid) { return NativeMethods.MIR_GetCellRANIter(_itHandle, _band, cellX, cellY, out value, out isValid); }

            public bool SetCellValue(long cellX, long cellY, sbyte value, bool isValid) { return NativeMethods.MIR_SetCellRANIter(_itHandle, _band, cellX, cellY, ref value, ref isValid); }
            public bool SetCellValue(long cellX, long cellY, short value, bool isValid) { return NativeMethods.MIR_SetCellRANIter(_itHandle, _band, cellX, cellY, ref value, ref isValid); }
            public bool SetCellValue(long cellX, long cellY, int value, bool isValid) { return NativeMethods.MIR_SetCellRANIter(_itHandle, _band, cellX, cellY, ref value, ref isValid); }
            public bool SetCellValue(long cellX, long cellY, long value, bool isValid) { return NativeMethods.MIR_SetCellRANIter(_itHandle, _band, cellX, cellY, ref value, ref isValid); }
            public bool SetCellValue(long cellX, long cellY, byte value, bool isValid) { return NativeMethods.MIR_SetCellRANIter(_itHandle, _band, cellX, cellY, ref value, ref isValid); }
            public bool SetCellValue(long cellX, long cellY, ushort value, bool isValid) { return NativeMethods.MIR_SetCellRANIter(_itHandle, _band, cellX, cellY, ref value, ref isValid); }
            public bool SetCellValue(long cellX, long cellY, uint value, bool isValid) { return NativeMethods.MIR_SetCellRANIter(_itHandle, _band, cellX, cellY, ref value, ref isValid); }
            public bool SetCellValue(long cellX, long cellY, ulong value, bool isValid) { return NativeMethods.MIR_SetCellRANIter(_itHandle, _band, cellX, cellY, ref value, ref isValid); }
            public bool SetCellValue(long cellX, long cellY, float value, bool isValid) { return NativeMethods.MIR_SetCellRANIter(_itHandle, _band, cellX, cellY, ref value, ref isValid); }
            public bool SetCellValue(long cellX, long cellY, double value, bool isValid) { return NativeMethods.MIR_SetCellRANIter(_itHandle, _band, cellX, cellY, ref value, ref isValid); }
        }
    }
}
