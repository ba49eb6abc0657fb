using System.Collections.Generic;
using TeltaTro.RasterEngine.Common;

namespace TeltaTro.RasterEngine.IO
{
    /// <summary>
    /// Block access to the cells of one field. Begin opens the native iterator; the indexer gives
    /// the band whose blocks are read or written.
    /// </summary>
    public class RasterBlockIterator
    {
        private uint _itHandle = uint.MaxValue;
        private readonly uint _datasetHandle;
        private readonly IteratorMode _itMode;
        private readonly IList<RasterBandInfo> _bandInfo;
        private readonly uint _fieldId;
        private readonly long _startTime;
        private readonly long _endTime;
        private readonly int _resolution;

        internal RasterBlockIterator(uint datasetHandle, IteratorMode itMode, IList<RasterBandInfo> bandInfo, uint fieldIndex, long startTime, long endTime, int resolution)
        {
            _datasetHandle = datasetHandle;
            _itMode = itMode;
            _bandInfo = bandInfo;
            _fieldId = fieldIndex;
            _startTime = startTime;
            _endTime = endTime;
            _resolution = resolution;
        }

        public IBlockBand this[uint bandIndex]
        {
            get { return new RasterBlockBand(_itHandle, bandIndex, _bandInfo[(int)bandIndex]); }
        }

        public void Begin()
        {
            uint itHandle;
            MIRasterError.VerifyRetValue(_itMode == IteratorMode.Read
                ? NativeMethods.MIR_RBI_BeginRead(_datasetHandle, out itHandle, _fieldId, _startTime, _endTime, _resolution)
                : NativeMethods.MIR_RBI_BeginWrite(_datasetHandle, out itHandle, _fieldId));
            _itHandle = itHandle;
        }

        public void End()
        {
            MIRasterError.VerifyRetValue(NativeMethods.MIR_RBI_End(_itHandle));
            _itHandle = uint.MaxValue;
        }

        private class RasterBlockBand : IBlockBand
        {
            private readonly uint _itHandle;
            private readonly uint _band;

            public RasterBandInfo Info { get; private set; }

            internal RasterBlockBand(uint itHandle, uint band, RasterBandInfo info)
            {
                _itHandle = itHandle;
                _band = band;
                Info = info;
            }

            public void GetBlock(long columnIndex, long rowIndex, uint columns, uint rows, RasterBandDataType dataType, out byte[] dataArray, out byte[] validArray, bool bUnloadTiles = false)
            {
                MIRasterError.VerifyRetValue(NativeMethods.MIR_RBI_GetBlock(_itHandle, _band, columnIndex, rowIndex, columns, rows, dataType, out dataArray, out validArray, bUnloadTiles));
            }

            public void SetBlock(long columnIndex, long rowIndex, uint columns, uint rows, RasterBandDataType dataType, byte[] dataArray, byte[] validArray, bool bUnloadTiles = false)
            {
                MIRasterError.VerifyRetValue(NativeMethods.MIR_RBI_SetBlock(_itHandle, _band, columnIndex, rowIndex, columns, rows, dataType, dataArray, validArray, bUnloadTiles));
            }
        }
    }
}
