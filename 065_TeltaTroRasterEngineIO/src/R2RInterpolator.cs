/*
 * Wraps a native raster-to-raster interpolation session that is tracked by a uint handle. The
 * constructor only stores the source and destination dataset and field handles and the resampling
 * options. Begin passes these to the native layer, which fills _interpHandle. GetCell and GetBlock
 * then read through that handle, and End closes it. Begin and End route their native result
 * through MIRasterError.VerifyResult, while GetCell and GetBlock hand the native bool straight
 * back to the caller.
 */
using System;
using TeltaTro.RasterEngine.Common;

namespace TeltaTro.RasterEngine.IO
{
    public class R2RInterpolator
    {
        uint _interpHandle;
        uint _datasetHandleSrc;
        uint _datasetHandleDest;
        uint _fieldSrc;
        uint _fieldDest;
        RasterResampleMethod _pointInterpolation;
        InterpolationNullHandlingMode _nullHandlingMode;
        bool _forceInterpolationFromBaseLevel;

        internal R2RInterpolator(uint datasetHandleSrc, uint datasetHandleDest, uint fieldSrc, uint fieldDest, RasterResampleMethod pointInterpolation, InterpolationNullHandlingMode nullHandlingMode = InterpolationNullHandlingMode.UseNeigbouringValid, bool forceInterpolationFromBaseLevel = false)
        {
            _datasetHandleSrc = datasetHandleSrc;
            _datasetHandleDest = datasetHandleDest;
            _fieldSrc = fieldSrc;
            _fieldDest = fieldDest;
            _pointInterpolation = pointInterpolation;
            _nullHandlingMode = nullHandlingMode;
            _forceInterpolationFromBaseLevel = forceInterpolationFromBaseLevel;
        }

        /// <summary>
        /// Leaves every handle at zero and every option at its default value.
        /// </summary>
        internal R2RInterpolator()
        {

        }

        public void Begin()
        {
            MIRasterError.VerifyResult(NativeMethods.MIR_R2RI_Begin(ref _interpHandle, _datasetHandleSrc, _datasetHandleDest, _fieldSrc, _fieldDest, _pointInterpolation, _nullHandlingMode, _forceInterpolationFromBaseLevel));
        }
        public void End()
        {
            MIRasterError.VerifyResult(NativeMethods.MIR_R2RI_End(_interpHandle));
            // Sets the handle to a sentinel once the session is closed, so it no longer holds the
            // value Begin returned.
            _interpHandle = uint.MaxValue;
        }
        public bool GetCell(Int64 columnIndex, Int64 rowIndex, out float value, out bool isValid)
        {
            return NativeMethods.MIR_R2RI_GetCell(ref _interpHandle, ref columnIndex, ref rowIndex, out value, out isValid);
        }

        /// <summary>
        /// By default it uses band 0 on both sides and a decimation of 1.
        /// </summary>
        public bool GetBlock(Int64 columnIndex, Int64 rowIndex, uint columns, uint rows, RasterBandDataType dataType, out byte[] dataArray, out byte[] validArray, uint bandIndexSrc = 0, uint bandIndexDest = 0, uint decimation = 1)
        {
            return NativeMethods.MIR_R2RI_GetBlock(_interpHandle, bandIndexSrc, bandIndexDest, columnIndex, rowIndex, columns, rows, dataType, out dataArray, out validArray, decimation);
        }
    }
}
