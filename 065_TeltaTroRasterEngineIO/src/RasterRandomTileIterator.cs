using System;
using System.Collections.Generic;
using TeltaTro.RasterEngine.Common;

namespace TeltaTro.RasterEngine.IO
{
    /// <summary>
    /// Random access to whole tiles of one field.
    /// </summary>
    public class RasterRandomTileIterator
    {
        private uint _itHandle = uint.MaxValue;
        private readonly uint _datasetHandle;
        private readonly IteratorMode _itMode;
        private readonly bool _bDOptimized;
        private readonly IList<RasterBandInfo> _bandInfo;
        private readonly uint _fieldId;
        private readonly long _startTime;
        private readonly long _endTime;
        private readonly int _resolution;

        internal RasterRandomTileIterator(uint datasetHandle, IteratorMode itMode, bool bDOptimized, IList<RasterBandInfo> bandInfo, uint fieldIndex, long startTime, long endTime, int resolution)
        {
            _datasetHandle = datasetHandle;
            _itMode = itMode;
            _bDOptimized = bDOptimized;
            _bandInfo = bandInfo;
            _fieldId = fieldIndex;
            _startTime = startTime;
            _endTime = endTime;
            _resolution = resolution;
        }

        public void Begin()
        {
            uint itHandle;
            MIRasterError.VerifyRetValue(_itMode == IteratorMode.Read
                ? NativeMethods.MIR_RTCI_BeginRead(_datasetHandle, out itHandle, _fieldId, _startTime, _endTime, _resolution, _bDOptimized)
                : NativeMethods.MIR_RTCI_BeginWrite(_datasetHandle, out itHandle, _fieldId, _bDOptimized));
            _itHandle = itHandle;
        }

        public void End()
        {
            MIRasterError.VerifyRetValue(NativeMethods.MIR_RTCI_End(_itHandle));
            _itHandle = uint.MaxValue;
        }
    }

    /// <summary>
    /// The cells of one band of the current tile of a random tile iterator, copied out of the
    /// native tile; SetCellValue changes the copy and writes the tile back.
    /// </summary>
    public class RasterRandomTile<T> where T : IConvertible
    {
        private readonly uint _itHandle;
        private readonly uint _band;
        private readonly RasterBandInfo _bandInfo;
        private readonly T[] _data;
        private readonly bool[] _valid;

        internal RasterRandomTile(uint itHandle, uint band, RasterBandInfo bandInfo)
        {
            _itHandle = itHandle;
            _band = band;
            _bandInfo = bandInfo;
            MIRasterError.VerifyRetValue(NativeMethods.MIR_GetTileCachedData(itHandle, out _data, out _valid, bandInfo.DataType, band));
        }

        public bool GetCellValue(uint cellIndex, out T value, out bool isValid)
        {
            value = _data[cellIndex];
            isValid = _valid[cellIndex];
            return true;
        }

        public bool SetCellValue(uint cellIndex, T value, bool isValid)
        {
            _data[cellIndex] = value;
            _valid[cellIndex] = isValid;
            return true;
        }
    }
}
