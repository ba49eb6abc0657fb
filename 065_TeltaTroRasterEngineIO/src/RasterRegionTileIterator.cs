using TeltaTro.RasterEngine.Common;
using System.Collections.Generic;

namespace TeltaTro.RasterEngine.IO
{
    /// <summary>
    /// Iterate tiles within region.
    /// </summary>
    public class RasterRegionTileIterator
    {
        /// <summary>
        /// uint.MaxValue marks "no native iterator"; Begin replaces it with the engine's handle and
        /// End restores it.
        /// </summary>
        private uint _itHandle = uint.MaxValue;
        private readonly uint _DatasetHandle;
        private readonly IteratorMode _ItMode;
        private readonly long _nCol;      //number of columns
        private readonly long _nRow;      //number of rows
        private readonly ulong _nCols;    //number of columns
        private readonly ulong _nRows;    //number of rows
        private readonly uint _FieldId;    //Field id
        private readonly long _startTime;  //Start time (pseudo ulong: lower int and higher int)
        private readonly long _endTime;    //End time (pseudo ulong: lower int and higher int)
        private readonly int _Resolution;  //Resolution
        private readonly IList<RasterBandInfo> _BandInfo;  //The bands to be included within the iterator

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="datasetHandle">Dataset handle</param>
        /// <param name="itMode">Iterator mode</param>
        /// <param name="bandInfo">Band information: Band number, Channel, and Time</param>
        /// <param name="fieldIndex">Field index</param>
        /// <param name="nCol">Number of columns</param>
        /// <param name="nRow">Number of rows</param>
        /// <param name="nCols">Number of columns</param>
        /// <param name="nRows">Number of rows</param>
        /// <param name="startTime">Start time (pseudo ulong: lower int and higher int)</param>
        /// <param name="endTime">End time (pseudo ulong: lower int and higher int)</param>
        /// <param name="resolution">Resolution</param>
        internal RasterRegionTileIterator(uint datasetHandle, IteratorMode itMode, IList<RasterBandInfo> bandInfo, uint fieldIndex,
            long nCol, long nRow, ulong nCols, ulong nRows, long startTime, long endTime, int resolution)
        {
            _DatasetHandle = datasetHandle;
            _ItMode = itMode;
            // The band list is stored as given and is not passed to the engine by Begin.
            _BandInfo = bandInfo;
            _nCol = nCol;
            _nRow = nRow;
            _nCols = nCols;
            _nRows = nRows;
            _FieldId = fieldIndex;
            _startTime = startTime;
            _endTime = endTime;
            _Resolution = resolution;
        }

        /// <summary>
        /// Next tile.
        /// </summary>
        /// <returns>True if next tile exists.</returns>
        public bool MoveNext()
        {
            // Any nonzero status from the engine ends the walk, so an error stops iteration here
            // rather than throwing as the other calls do.
            return NativeMethods.MIR_RGTI_NextTile(_itHandle) == 0;
        }

        /// <summary>
        /// Get current tile size.
        /// </summary>
        /// <returns>Tile size</returns>
        public RasterTileSize TileSize()
        {
            uint tileWidth, tileHeight;
            // Width and height are in the engine's units and describe the tile the last MoveNext
            // moved to.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_RGTI_TileSize(_itHandle, out tileWidth, out tileHeight));
            return new RasterTileSize
            {
                X = tileWidth,
                Y = tileHeight
            };
        }

        /// <summary>
        /// Get current tile coordinates.
        /// </summary>
        /// <returns>Column and row</returns>
        public RasterTileCoordinate TileCoordinate()
        {
            long tileCol, tileRow;
            MIRasterError.VerifyRetValue(NativeMethods.MIR_RGTI_TileCoord(_itHandle, out tileCol, out tileRow));
            return new RasterTileCoordinate
            {
                X = tileCol,
                Y = tileRow
            };
        }

        /// <summary>
        /// Create the iterator
        /// </summary>
        public void Begin()
        {
            uint iteratorHandle;
            // Begin must run before MoveNext, TileSize or TileCoordinate, which all pass the
            // handle it stores. The region, field, time range and resolution given at construction
            // are fixed for every walk, and the last argument is always false.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_RGTI_Begin(_DatasetHandle, out iteratorHandle, _nCol, _nRow, _nCols, _nRows, _FieldId, _startTime, _endTime, _Resolution, false));
            // The handle is stored only after VerifyRetValue returns, so a failed Begin leaves the
            // previous handle in place.
            _itHandle = iteratorHandle;
        }

        /// <summary>
        /// Destroy the iterator.
        /// </summary>
        public void End()
        {
            MIRasterError.VerifyRetValue(NativeMethods.MIR_RGTI_End(_itHandle));
            // The handle is reset only after VerifyRetValue returns, so a failed End keeps the old
            // handle.
            _itHandle = uint.MaxValue;
        }
    }
}
