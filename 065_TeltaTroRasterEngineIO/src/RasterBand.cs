using TeltaTro.RasterEngine.Common;

namespace TeltaTro.RasterEngine.IO
{
    /// <summary>
    /// Direct reads of one band of an open dataset.
    /// </summary>
    internal class RasterBand : IRasterBand
    {
        private readonly uint _datasetHandle;
        private readonly uint _fieldIndex;
        private readonly uint _bandIndex;
        private readonly long _startTime;
        private readonly long _endTime;
        private readonly int _resolution;

        public RasterBandInfo Info { get; private set; }

        internal RasterBand(uint datasetHandle, uint fieldIndex, uint bandIndex, long startTime, long endTime, int resolution, RasterBandInfo bandInfo)
        {
            _datasetHandle = datasetHandle;
            _fieldIndex = fieldIndex;
            _bandIndex = bandIndex;
            _startTime = startTime;
            _endTime = endTime;
            _resolution = resolution;
            Info = bandInfo;
        }

        public void ReadGridBlock(out byte[] dataArray, out byte[] validArray, RasterBandDataType dataType, long columnIndex, long rowIndex, ulong columns, ulong rows)
        {
            MIRasterError.VerifyRetValue(NativeMethods.MIR_ReadGridBlock(_datasetHandle, out dataArray, out validArray, dataType, columnIndex, rowIndex, columns, rows,
                _fieldIndex, _bandIndex, _resolution, _startTime, _endTime));
        }

        public void ReadGridCell(out byte[] dataArray, out byte isValid, long cellX, long cellY)
        {
            MIRasterError.VerifyRetValue(NativeMethods.MIR_ReadGridCell(_datasetHandle, out dataArray, out isValid, cellX, cellY,
                _fieldIndex, _bandIndex, _resolution, _startTime, _endTime));
        }

        public void ComputeStatistics(out Statistics statistics, RasterStatisticsMode inputMode, uint binCount = uint.MaxValue, IRasterProgressTracker progressTracker = null)
        {
            MIRasterError.VerifyRetValue(Statistics.Compute(out statistics, _datasetHandle, _fieldIndex, _bandIndex, _resolution, _startTime, _endTime, inputMode, binCount,
                RasterProgressFactory.GetHandle(progressTracker)));
        }
    }
}
