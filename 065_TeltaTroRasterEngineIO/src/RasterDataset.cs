using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using TeltaTro.RasterEngine.Common;

namespace TeltaTro.RasterEngine.IO
{
	/// <summary>
	/// A Raster Dataset is a general container for a mosaic of one or more Rasters.
	/// </summary>
	/// <seealso cref="TeltaTro.RasterEngine.IO.IRasterDataset"/>
	internal class RasterDataset : IRasterDataset, IDisposable
    {
        /// <summary>
        /// uint.MaxValue is the closed-handle marker. Close sets it, and most members test for it
        /// to return null instead of using the handle.
        /// </summary>
        private uint _datasetHandle;
        private bool _disposed = false;
        /// <summary>
        /// The path is used only to read colour inflection points, which are looked up by file
        /// rather than by handle.
        /// </summary>
        private readonly string _FilePath;
        private RasterInfo _info = null;
        private Statistics _rasterStatistics = null;
        private List<ClassTable> _classificationTables = null;
        private IRasterCapabilities _caps = null;

        #region Constructors

        internal RasterDataset(uint datasetHandle, string filePath)
        {
            _datasetHandle = datasetHandle;
            _FilePath = filePath;
            // Info is read right away, so _info is non-null whenever the handle is open. The
            // iterator, band and region methods rely on this when they read _info directly instead
            // of going through Info.
            FillRasterInfo();
        }

        ~RasterDataset()
        {
            Dispose(false);
        }

        #endregion

        #region Properties

        public RasterInfo Info
        {
            get
            {
                if (uint.MaxValue != _datasetHandle)
                {
                    // _info is null only after Close, which also marks the handle closed. While
                    // the handle is open this refill is therefore a fallback that shown code does
                    // not reach.
                    if (_info == null)
                    {
                        FillRasterInfo();
                    }
                    return _info;
                }
                return null;
            }
        }

        RasterInfo IRasterDataset.Info
        {
            get 
            {
                if (uint.MaxValue != _datasetHandle)
                {
                    if (_info == null)
                    {
                        FillRasterInfo();
                    }
                    return _info;                 
                }
                return null;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Reads the open information of the dataset into the raster info.
        /// </summary>
        private void FillRasterInfo()
        {
            uint infoHandle;
            // A failing return code is passed to VerifyRetValue before any RasterInfo is created,
            // so _info is never set from a failed read.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_GetOpenInfo(_datasetHandle, out infoHandle, uint.MaxValue));
            _info = new RasterInfo() { _infoHandle = infoHandle };
            _info.Fill();
        }

        /// <summary>
        /// Dispose() calls Dispose(true)
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // The finalizer is suppressed because Dispose(true) has already closed the handle.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Closes the dataset if it is still open.
        /// </summary>
        /// <param name="disposing">true if called by the user</param>
        /// <remarks>
        /// This dispose method calls the \Close method 
        /// with default finalization arguments.
        /// </remarks>
        protected virtual void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!this._disposed)
            {
                //datasetHandle has an invalid value (uint.MaxValue), the raster has already been closed.
                if (_datasetHandle != uint.MaxValue)
                {
                    // Both the Dispose() path and the finalizer path close through Close with
                    // default arguments, whatever the value of disposing. Only a handle that is
                    // still open is closed here, so a dataset already closed explicitly is not
                    // closed twice.
                    IRasterFinalizationArgs arg = new RasterFinalizationArgs();
                    this.Close(arg);
                }
                // This is set only after Close returns. If Close throws, the dataset is not marked
                // disposed and a later Dispose tries again.
                _disposed = true;
            }
        }
        #region Iterator methods
        RasterSequentialTileIterator IRasterDataset.GetSequentialTileIterator(int resolution, IteratorMode mode)
        {
            if (uint.MaxValue != _datasetHandle)
            {
                // Overloads without a field take field 0 and its band info. Overloads without
                // times pass long.MinValue and long.MaxValue, so the time window is unbounded.
                // Overloads without a resolution pass 0, the same default the other members here
                // use.
                return new RasterSequentialTileIterator(_datasetHandle, mode, _info.FieldInfo[0].BandInfo, 0, long.MinValue, long.MaxValue, resolution);
            }
            return null;
        }

        RasterSequentialTileIterator IRasterDataset.GetSequentialTileIterator(IteratorMode mode)
        {
            if (uint.MaxValue != _datasetHandle)
            {
                return new RasterSequentialTileIterator(_datasetHandle, mode, _info.FieldInfo[0].BandInfo, 0, long.MinValue, long.MaxValue, 0);
            }
            return null;
        }

        RasterSequentialTileIterator IRasterDataset.GetSequentialTileIterator(uint fieldIndex, DateTime? startTime, DateTime? endTime, int resolution, IteratorMode mode)
        {
            if (uint.MaxValue != _datasetHandle)
            {
                // fieldIndex is cast to int only to look up FieldInfo. A field that does not exist
                // is reported by that lookup before the iterator is built. A null startTime or
                // endTime falls back to long.MinValue or long.MaxValue, leaving that end of the
                // time window open.
                return new RasterSequentialTileIterator(_datasetHandle, mode, _info.FieldInfo[(int)fieldIndex].BandInfo, fieldIndex, MIRasterHelper.GetUnixTime(startTime, long.MinValue), MIRasterHelper.GetUnixTime(endTime, long.MaxValue), resolution);
            }
            return null;
        }

        RasterSequentialTileIterator IRasterDataset.GetSequentialTileIterator(DateTime? startTime, DateTime? endTime, IteratorMode mode)
        {
            if (uint.MaxValue != _datasetHandle)
            {
                return new RasterSequentialTileIterator(_datasetHandle, mode, _info.FieldInfo[0].BandInfo, 0, MIRasterHelper.GetUnixTime(startTime, long.MinValue), MIRasterHelper.GetUnixTime(endTime, long.MaxValue), 0);
            }
            return null;
        }


        RasterRandomIterator IRasterDataset.GetRandomIterator(int resolution, IteratorMode mode, bool useGridCellCoordinates)
        {
            if (uint.MaxValue != _datasetHandle)
            {
                return new RasterRandomIterator(_datasetHandle, mode, _info.FieldInfo[0].BandInfo, 0, long.MinValue, long.MaxValue, resolution, useGridCellCoordinates);
            }
            return null;
        }

        RasterRandomIterator IRasterDataset.GetRandomIterator(IteratorMode mode, bool useGridCellCoordinates)
        {
            if (uint.MaxValue != _datasetHandle)
            {
                return new RasterRandomIterator(_datasetHandle, mode, _info.FieldInfo[0].BandInfo, 0, long.MinValue, long.MaxValue, 0, useGridCellCoordinates);
            }
            return null;
        }

        

        RasterRandomIterator IRasterDataset.GetRandomIterator(uint fieldIndex, DateTime? startTime, DateTime? endTime, int resolution, IteratorMode mode, bool useGridCellCoordinates)
        {
            if (uint.MaxValue != _datasetHandle)
            {
                return new RasterRandomIterator(_datasetHandle, mode, _info.FieldInfo[(int)fieldIndex].BandInfo, fieldIndex, MIRasterHelper.GetUnixTime(startTime, long.MinValue), MIRasterHelper.GetUnixTime(endTime, long.MaxValue), resolution, useGridCellCoordinates);
            }
            return null;
        }

        RasterRandomIterator IRasterDataset.GetRandomIterator(DateTime? startTime, DateTime? endTime, IteratorMode mode, bool useGridCellCoordinates)
        {
            if (uint.MaxValue != _datasetHandle)
            {
                return new RasterRandomIterator(_datasetHandle, mode, _info.FieldInfo[0].BandInfo, 0, MIRasterHelper.GetUnixTime(startTime, long.MinValue), MIRasterHelper.GetUnixTime(endTime, long.MaxValue), 0, useGridCellCoordinates);
            }
            return null;
        }

        RasterRandomTileIterator IRasterDataset.GetRandomTileIterator(int resolution, IteratorMode mode, bool bDOptimized)
        {
            if (uint.MaxValue != _datasetHandle)
            {
                return new RasterRandomTileIterator(_datasetHandle, mode, bDOptimized, _info.FieldInfo[0].BandInfo, 0, long.MinValue, long.MaxValue, resolution);
            }
            return null;
        }

        RasterRandomTileIterator IRasterDataset.GetRandomTileIterator(IteratorMode mode, bool bDOptimized)
        {
            if (uint.MaxValue != _datasetHandle)
            {
                return new RasterRandomTileIterator(_datasetHandle, mode, bDOptimized, _info.FieldInfo[0].BandInfo, 0, long.MinValue, long.MaxValue, 0);
            }
            return null;
        }



        RasterRandomTileIterator IRasterDataset.GetRandomTileIterator(uint fieldIndex, DateTime? startTime, DateTime? endTime, int resolution, IteratorMode mode, bool bDOptimized)
        {
            if (uint.MaxValue != _datasetHandle)
            {
                return new RasterRandomTileIterator(_datasetHandle, mode, bDOptimized, _info.FieldInfo[(int)fieldIndex].BandInfo, fieldIndex, MIRasterHelper.GetUnixTime(startTime, long.MinValue), MIRasterHelper.GetUnixTime(endTime, long.MaxValue), resolution);
            }
            return null;
        }

        RasterRandomTileIterator IRasterDataset.GetRandomTileIterator(DateTime? startTime, DateTime? endTime, IteratorMode mode, bool bDOptimized)
        {
            if (uint.MaxValue != _datasetHandle)
            {
                return new RasterRandomTileIterator(_datasetHandle, mode, bDOptimized, _info.FieldInfo[0].BandInfo, 0, MIRasterHelper.GetUnixTime(startTime, long.MinValue), MIRasterHelper.GetUnixTime(endTime, long.MaxValue), 0);
            }
            return null;
        }

        RasterBlockIterator IRasterDataset.GetBlockIterator(int resolution, IteratorMode mode)
        {
            if (uint.MaxValue != _datasetHandle)
            {
                return new RasterBlockIterator(_datasetHandle, mode, _info.FieldInfo[0].BandInfo, 0, long.MinValue, long.MaxValue, resolution);
            }
            return null;
        }

        RasterBlockIterator IRasterDataset.GetBlockIterator(IteratorMode mode)
        {
            if (uint.MaxValue != _datasetHandle)
            {
                return new RasterBlockIterator(_datasetHandle, mode, _info.FieldInfo[0].BandInfo, 0, long.MinValue, long.MaxValue, 0);
            }
            return null;
        }

        RasterBlockIterator IRasterDataset.GetBlockIterator(uint fieldIndex, DateTime? startTime, DateTime? endTime, int resolution, IteratorMode mode)
        {
            // This is the same closed-handle check as the other iterator methods with the branches
            // reversed. The result is the same: null for a closed dataset.
            if (uint.MaxValue == _datasetHandle)
            {
                return null;
            }
            return new RasterBlockIterator(_datasetHandle, mode, _info.FieldInfo[(int)fieldIndex].BandInfo, fieldIndex, MIRasterHelper.GetUnixTime(startTime, long.MinValue), MIRasterHelper.GetUnixTime(endTime, long.MaxValue), resolution);
        }

        RasterBlockIterator IRasterDataset.GetBlockIterator(DateTime? startTime, DateTime? endTime, IteratorMode mode)
        {
            if (uint.MaxValue == _datasetHandle)
            {
                return null;
            }
            return new RasterBlockIterator(_datasetHandle, mode, _info.FieldInfo[0].BandInfo, 0, MIRasterHelper.GetUnixTime(startTime, long.MinValue), MIRasterHelper.GetUnixTime(endTime, long.MaxValue), 0);
        }

        RasterRegionTileIterator IRasterDataset.GetRegionTileIterator(uint fieldIndex, long nCol, long nRow, ulong nCols, ulong nRows, DateTime? startTime, DateTime? endTime, int resolution, IteratorMode mode)
        {
            if (uint.MaxValue != _datasetHandle)
            {
                // The region is given as a cell origin (nCol, nRow) and an unsigned extent (nCols,
                // nRows). It is passed on unchanged, so the iterator receives any range check.
                return new RasterRegionTileIterator(_datasetHandle, mode, _info.FieldInfo[(int)fieldIndex].BandInfo, fieldIndex, nCol, nRow, nCols, nRows, MIRasterHelper.GetUnixTime(startTime, long.MinValue), MIRasterHelper.GetUnixTime(endTime, long.MaxValue), resolution);
            }
            return null;
        }

        #endregion
        #region MRD Iterator methods
        

        /// <summary>
        /// Returns a report of the cell values at the given world point.
        /// </summary>
        /// <param name="crs">Coordinate system of the point.</param>
        /// <param name="coordX">The x world coordinate.</param>
        /// <param name="coordY">The y world coordinate.</param>
        /// <param name="fieldIndex">The zero based index of the field.</param>
        /// <param name="bandindex">The zero based index of the band.</param>
        /// <param name="scale"></param>
        /// <param name="blocksize">Width and height of the reported block in cells.</param>
        /// <returns>Returns the report if successful,else returns null.</returns>
        public string GetMRDCellIterator(string crs, double coordX, double coordY, int fieldIndex,int bandindex,double scale,uint blocksize = 1)
        {
           
            // Unlike the iterator methods, this one does not test for the closed marker before
            // using the handle.
            var DssHandle = _datasetHandle;
            string mrdInfo = "";
            try
            {
                // blocksize is used for both the width and the height, so the report covers a
                // square block, 1 by 1 cell by default. Interpolation is fixed to cubic
                // convolution, and the time range is unbounded.
                MIRasterError.VerifyRetValue(NativeMethods.MIR_WorldPointValueReport(DssHandle, coordX, coordY,out mrdInfo, blocksize,blocksize, fieldIndex, bandindex, long.MinValue, long.MaxValue, 0, scale, false, crs, TeltaTro.RasterEngine.Common.InterpolationMethod.MIR_CUBIC_CONVOLUTION, true));
            }
            catch 
            {
                return null;
            }

            return mrdInfo;

        }
        #endregion

        #region

        R2RInterpolator IRasterDataset.GetR2RInterpolator(IRasterDataset datasetDest, uint fieldSrc, uint fieldDest, RasterResampleMethod pointInterpolation, InterpolationNullHandlingMode nullHandlingMode, bool forceInterpolationFromBaseLevel)
        {
            // The direct cast requires datasetDest to be a RasterDataset. Any other IRasterDataset
            // implementation throws InvalidCastException here, before the interpolator is built.
            RasterDataset dssDest = (RasterDataset)datasetDest;
            return new R2RInterpolator(_datasetHandle, dssDest._datasetHandle, fieldSrc, fieldDest, pointInterpolation, nullHandlingMode, forceInterpolationFromBaseLevel);
        }

        #endregion

        /// <summary>
        /// Returns a <see cref="TeltaTro.RasterEngine.IO.RasterBand"/> object associated with this raster dataset. 
        /// </summary>
        /// <param name="fieldIndex">Zero-based field index that identifies the field located in the slot with zero index.
        /// </param>
        /// <param name="bandIndex">Zero-based band index inside a specified field.
        /// </param>
        /// <param name="resolution">resolution
        /// </param>
        /// <param name="startTime">Start Time
        /// </param>
        /// <param name="endTime">End Time
        /// </param>
        /// <returns>
        /// <see cref="RasterBand"/> 
        /// object that represents the band inside a MrSID or TeltaTro
        /// raster dataset.<br/>
        /// If the dataset handle is invalid, it returns null.<br/>
        /// 
        /// If the provided field index inside the dataset is not valid, it throws a<br/>
        /// <see cref="RasterException">RasterException</see> with error code as MIR_E_NONEXISTENTSLOT(160).
        /// If the provided band index inside the field is not valid, it throws a<br/>
        /// <see cref="RasterException">RasterException</see> with error code as MIR_E_OUTOFBOUNDS (143).
        /// </returns>
        public IRasterBand GetBand(uint fieldIndex = 0u, uint bandIndex = 0u, int resolution = 0, DateTime? startTime = null, DateTime? endTime = null)
        {
            if (uint.MaxValue != _datasetHandle)
            {
                // An unknown fieldIndex is reported by the FieldInfo lookup itself, before the
                // band count is checked.
                IList<RasterBandInfo> bandInfos = _info.FieldInfo[(int)fieldIndex].BandInfo;
                // Band count is checked here rather than by the native layer. This keeps
                // bandInfos[(int)bandIndex] below from being reached with an index past the list.
                if (bandIndex >= bandInfos.Count)
                {
                    MIRasterError.VerifyRetValue(MIRasterError.MIR_E_OUTOFBOUNDS);
                }
                //RasterBandInfo cannot be null because it would have thrown an exception if the bandIndex was invalid by calling VerifyRetValue.
                return new RasterBand(_datasetHandle, fieldIndex, bandIndex, MIRasterHelper.GetUnixTime(startTime, long.MinValue), MIRasterHelper.GetUnixTime(endTime, long.MaxValue), resolution, bandInfos[(int)bandIndex]);
            }
            return null;
        }

        /// <summary>
        /// Gets pre-computed statistics of a specified band of a specified field.
        /// </summary>
        /// <param name="fieldIndex">zero-based field index </param>
        /// <param name="bandIndex">zero-based band index </param>
        /// <param name="resolution">resolution
        /// </param>
        /// <param name="statisticsMode"><see cref="RasterStatisticsMode"/> enumeration
        /// </param>
        /// <param name="recalculateIfInvalid">To recalculate even if pre-computed, default false
        /// </param>
        /// <param name="binCount">the histogram bin count, use uint.MaxValue for the default.
        /// </param>
        /// <param name="progressTracker">An instance of the statistics progress to monitor the progress of recalculating statistics.</param>
        /// <returns>
        /// <see cref="Statistics"/> object, containing the information about a specified raster field and specified band. <br/>
        /// If the dataset handle is invalid, it returns null.<br/>
        /// If the specified statistics are not pre-computed and recalculateIfInvalid is set to false, it returns empty statistics object. Otherwise it returns pre-computed statistics.<br/>
        /// 
        /// If the provided field index inside the dataset is not valid, it throws a<br/>
        /// <see cref="RasterException">RasterException</see> with error code as MIR_E_NONEXISTENTSLOT(160).
        /// If the provided band index inside the field is not valid, it throws a<br/>
        /// <see cref="RasterException">RasterException</see> with error code as MIR_E_OUTOFBOUNDS (143).
        /// </returns>
        public Statistics GetStatistics(uint fieldIndex = 0u, uint bandIndex = 0u, int resolution = 0, RasterStatisticsMode statisticsMode = RasterStatisticsMode.Advanced, bool recalculateIfInvalid = false, uint binCount = uint.MaxValue, IRasterProgressTracker progressTracker = null)
        {
            if (uint.MaxValue != _datasetHandle)
            {
                try
                {
                    // The result is stored in _rasterStatistics, which holds only the most recent
                    // field, band and mode requested. Each call overwrites it, and the same object
                    // is returned.
                    Statistics.Get(out _rasterStatistics, _datasetHandle, fieldIndex, bandIndex, resolution, statisticsMode, recalculateIfInvalid, binCount, RasterProgressFactory.GetHandle(progressTracker));
                    return _rasterStatistics;
                }
                catch (RasterException ex)
                {
                    // Return empty object if no valid statistics are returned when recalculate is false
                    if (!recalculateIfInvalid && ex.ErrorCode == 600)
                    {
                        // The empty Statistics is returned without being stored in
                        // _rasterStatistics.
                        return new Statistics();
                    }
                    throw;
                }               
            }
            return null;
        }

        /// <summary>
        /// This method recalculate statistics of a specified band of a specified field.
        /// </summary>
        /// <param name="fieldIndex">zero-based field index </param>
        /// <param name="bandIndex">zero-based band index </param>
        /// <param name="resolution">resolution
        /// </param>
        /// <param name="statisticsMode"><see cref="RasterStatisticsMode"/> enumeration
        /// </param>
        /// <param name="binCount">the histogram bin count, use uint.MaxValue for the default.
        /// </param>
        /// <param name="progressTracker">An instance of the statistics progress to monitor the progress of recalculating statistics.</param>
        /// <returns>
        /// <see cref="Statistics"/> object, containing the information about a specified raster field and specified band. <br/>
        /// If the dataset handle is invalid, it returns null.<br/>
        /// If no valid statistics can be computed, it returns an empty statistics object.<br/>
        /// 
        /// If the provided field index inside the dataset is not valid, it throws a<br/>
        /// <see cref="RasterException">RasterException</see> with error code as MIR_E_NONEXISTENTSLOT(160).
        /// If the provided band index inside the field is not valid, it throws a<br/>
        /// <see cref="RasterException">RasterException</see> with error code as MIR_E_OUTOFBOUNDS (143).
        /// </returns>
        public Statistics ComputeStatistics(uint fieldIndex = 0u, uint bandIndex = 0u, int resolution = 0, RasterStatisticsMode statisticsMode = RasterStatisticsMode.Advanced, uint binCount = uint.MaxValue, IRasterProgressTracker progressTracker = null)
        {
            if (uint.MaxValue != _datasetHandle)
            {
                try
                {
                    // The time range is fixed to long.MinValue and long.MaxValue, so statistics
                    // cover every time slice of the band.
                    Statistics.Compute(out _rasterStatistics, _datasetHandle, fieldIndex, bandIndex, resolution, long.MinValue, long.MaxValue, statisticsMode, binCount, RasterProgressFactory.GetHandle(progressTracker));                    
                    return _rasterStatistics;
                }
                catch (RasterException ex)
                {
                    // Return empty object if no valid statistics are returned 
                    if (ex.ErrorCode == 600)
                    {
                        return new Statistics();
                    }
                    throw;
                }
            }
            return null;

        }
        #region Conversion methods
        /// <summary>
        /// Converts the a cell coordinate to a tile coordinate.
        /// </summary>
        /// <param name="cellX">The x coordinate of the cell.</param>
        /// <param name="cellY">The y coordinate of the cell.</param>
        /// <param name="tileX">The x coordinate of the tile.</param>
        /// <param name="tileY">The y coordinate of the tile.</param>
        /// <param name="fieldIndex">The zero based index of the field.Usually 0.</param>
        /// <param name="eventIndex">The zero based index of the band.Usually 0.</param>
        /// <param name="resolution">The resolution level.</param>
        public void ConvertCellToTile(long cellX, long cellY, out long tileX, out long tileY, uint fieldIndex = 0u, uint eventIndex = 0u, int resolution = 0)
        {
            // cellX and cellY are passed by ref only to match the native signature. They are this
            // method's own copies, so the caller's values never change. The same holds for every
            // conversion method below.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_ConvertCellToTile(this._datasetHandle, fieldIndex, eventIndex, resolution, ref cellX, ref cellY, out tileX, out tileY));
        }

        /// <summary>
        /// Converts the a tile coordinate to a cell coordinate.
        /// </summary>
        /// <param name="tileX">The x coordinate of the tile.</param>
        /// <param name="tileY">The y coordinate of the tile.</param>
        /// <param name="cellX">The x coordinate of the cell.</param>
        /// <param name="cellY">The y coordinate of the cell.</param>
        /// <param name="fieldIndex">The zero based index of the field.Usually 0.</param>
        /// <param name="eventIndex">The zero based index of the band.Usually 0.</param>
        /// <param name="resolution">The resolution level.</param>
        public void ConvertTileToCell(long tileX, long tileY, out long cellX, out long cellY, uint fieldIndex = 0u, uint eventIndex = 0u, int resolution = 0)
        {
            MIRasterError.VerifyRetValue(NativeMethods.MIR_ConvertTileToCell(this._datasetHandle, fieldIndex, eventIndex, resolution, ref tileX, ref tileY, out cellX, out cellY));           
        }

        /// <summary>
        /// Converts the cell coordinates to grid cell coordinates.
        /// </summary>
        /// <param name="cellX">The x coordinate of the cell.</param>
        /// <param name="cellY">The y coordinate of the cell.</param>
        /// <param name="gridX">The x coordinate of the grid cell.</param>
        /// <param name="gridY">The y coordinate of the grid cell.</param>
        /// <param name="fieldIndex">The zero based index of the field.Usually 0.</param>
        /// <param name="resolution">The resolution level.</param>
        public void ConvertCellToGrid(long cellX, long cellY, out long gridX, out long gridY, uint fieldIndex = 0u, int resolution = 0)
        {
            MIRasterError.VerifyRetValue(NativeMethods.MIR_ConvertCellToGrid(this._datasetHandle, fieldIndex, resolution, ref cellX, ref cellY, out gridX, out gridY));
        }

        /// <summary>
        /// Converts the grid cell coordinates to cell coordinates.
        /// </summary>
        /// <param name="gridX">The x coordinate of the grid cell.</param>
        /// <param name="gridY">The y coordinate of the grid cell.</param>
        /// <param name="cellX">The x coordinate of the cell.</param>
        /// <param name="cellY">The y coordinate of the cell.</param>
        /// <param name="fieldIndex">The zero based index of the field.Usually 0.</param>
        /// <param name="resolution">The resolution level.</param>       
        public void ConvertGridToCell(long gridX, long gridY, out long cellX, out long cellY, uint fieldIndex = 0u, int resolution = 0)
        {
            MIRasterError.VerifyRetValue(NativeMethods.MIR_ConvertGridToCell(this._datasetHandle, fieldIndex, resolution, ref gridX, ref gridY, out cellX, out cellY));
        }

        /// <summary>
        /// Converts the cell coordinates to world coordinates.
        /// </summary>
        /// <param name="cellX">The x coordinate of the cell.</param>
        /// <param name="cellY">The y coordinate of the cell.</param>
        /// <param name="worldX">The x world coordinate.</param>
        /// <param name="worldY">The y world coordinate.</param>
        /// <param name="fieldIndex">The zero based index of the field.Usually 0.</param>
        /// <param name="resolution">The resolution level.</param> 
        public void ConvertCellToWorld(double cellX, double cellY, out double worldX, out double worldY, uint fieldIndex = 0u, int resolution = 0)
        {
            MIRasterError.VerifyRetValue(NativeMethods.MIR_ConvertCellToWorld(this._datasetHandle, fieldIndex, resolution, ref cellX, ref cellY, out worldX, out worldY));
        }

        /// <summary>
        /// Converts the world coordinates to cell coordinates.
        /// </summary>
        /// <param name="worldX">The x world coordinate.</param>
        /// <param name="worldY">The y world coordinate.</param>
        /// <param name="cellX">The x coordinate of the cell.</param>
        /// <param name="cellY">The y coordinate of the cell.</param>
        /// <param name="fieldIndex">The zero based index of the field.Usually 0.</param>
        /// <param name="resolution">The resolution level.</param> 
        public void ConvertWorldToCell(double worldX, double worldY, out double cellX, out double cellY, uint fieldIndex = 0u, int resolution = 0)
        {
            MIRasterError.VerifyRetValue(NativeMethods.MIR_ConvertWorldToCell(this._datasetHandle, fieldIndex, resolution, ref worldX, ref worldY, out cellX, out cellY));
        }

        /// <summary>
        /// Converts the grid cell coordinates to world coordinates.
        /// </summary>
        /// <param name="gridX">The x coordinate of the grid cell.</param>
        /// <param name="gridY">The y coordinate of the grid cell.</param>
        /// <param name="worldX">The x world coordinate.</param>
        /// <param name="worldY">The y world coordinate.</param>
        /// <param name="fieldIndex">The zero based index of the field.Usually 0.</param>
        /// <param name="resolution">The resolution level.</param> 
        public void ConvertGridToWorld(double gridX, double gridY, out double worldX, out double worldY, uint fieldIndex = 0u, int resolution = 0)
        {
            MIRasterError.VerifyRetValue(NativeMethods.MIR_ConvertGridToWorld(this._datasetHandle, fieldIndex, resolution, ref gridX, ref gridY, out worldX, out worldY));
        }

        /// <summary>
        /// Converts the world coordinates to grid cell coordinates.
        /// </summary>
        /// <param name="worldX">The x world coordinate.</param>
        /// <param name="worldY">The y world coordinate.</param>
        /// <param name="gridX">The x coordinate of the grid cell.</param>
        /// <param name="gridY">The y coordinate of the grid cell.</param>
        /// <param name="fieldIndex">The zero based index of the field.Usually 0.</param>
        /// <param name="resolution">The resolution level.</param> 
        public void ConvertWorldToGrid(double worldX, double worldY, out double gridX, out double gridY, uint fieldIndex = 0u, int resolution = 0)
        {
            MIRasterError.VerifyRetValue(NativeMethods.MIR_ConvertWorldToGrid(this._datasetHandle, fieldIndex, resolution, ref worldX, ref worldY, out gridX, out gridY));
        }
        #endregion

        /// <summary>
        /// Computes the nearest grid cell in the destination raster based on the provided source cell.
        /// </summary>
        /// <param name="dstRaster">Destination raster.</param>
        /// <param name="srcCellX">The x coordinate of the source cell.</param>
        /// <param name="srcCellY">The y coordinate of the source cell.</param>
        /// <param name="dstCellX">The x coordinate of the destination cell.</param>
        /// <param name="dstCellY">The y coordinate of the destination cell.</param>
        /// <param name="srcFieldIndex">The zero based index of the source raster's virtual band (field). Usually 0.</param>
        /// <param name="dstFieldIndex">The zero based index of the destination raster's virtual band (field). Usually 0.</param>
        /// <remarks>If the source cell coordinates are valid, the destination coordinates are the nearest neighbors of the
        /// destination cell corresponding to the source cell.  This is done by converting the source cell
        /// to world coordinates and then finding the nearest destination cell to the source world coordinates.</remarks>        
        public void ConvertCellToCell(IRasterDataset dstRaster, long srcCellX, long srcCellY, out long dstCellX,
                                      out long dstCellY, uint srcFieldIndex = 0u, uint dstFieldIndex = 0u)
        {
            MIRasterError.VerifyRetValue(NativeMethods.MIR_ConvertCellToCell(this._datasetHandle,
                                                srcFieldIndex,
                                                (dstRaster as RasterDataset)._datasetHandle, dstFieldIndex,
                                                ref srcCellX, ref srcCellY,
                                                out dstCellX, out dstCellY));
        }

        /// <summary>
        /// Returns the cell coordinate offset of the raster band this method is invoked on, this is relative to the source raster band supplied.
        /// </summary>
        /// <param name="sourceRaster">Source raster.</param>
        /// <param name="offsetX">Cell offset x coordinate.</param>
        /// <param name="offsetY">Cell offset y coordinate.</param>
        /// <param name="srcFieldIndex">The zero based index of the source raster's virtual band (field). Usually 0.</param>
        /// <param name="dstFieldIndex">The zero based index of the destination raster's virtual band (field). Usually 0.</param>	
        public void GetCellOffsetFromSource(IRasterDataset sourceRaster, out long offsetX, out long offsetY, uint srcFieldIndex = 0u, uint dstFieldIndex = 0u)
        {
            // The argument order differs from ConvertCellToCell. This dataset's handle is paired
            // with dstFieldIndex and the source raster with srcFieldIndex, so the offset is that
            // of this raster relative to sourceRaster.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_GetCellOffsetFromSource(this._datasetHandle, dstFieldIndex, (sourceRaster as RasterDataset)._datasetHandle, srcFieldIndex, out offsetX, out offsetY));
        }

        /// <summary>
        /// Returns the file name of the GHX file associated with the raster.
        /// </summary>
        /// <param name="fileName">The name of the file for that raster.</param>
        public void GetGhxFileName(out string fileName)
        {
            IntPtr strPtr = new IntPtr();
            strPtr = IntPtr.Zero;
            NativeMethods.MIR_GetGHXFilename(_datasetHandle, ref strPtr);
            // The string is copied into managed memory before the native buffer is released, so
            // this order must stay. PtrToStringAuto returns null when the pointer is still zero.
            fileName = Marshal.PtrToStringAuto(strPtr);
            // The native string is released after the copy, whatever the copy produced.
            NativeMethods.MIR_ReleaseString(ref strPtr);
        }
        
        /// <summary>
        /// Returns a raster bbox with true offset and full extent width and height of the raster in cells. 
        /// </summary>
        /// <param name="resolution">Resolution of the raster, default value will be used if not specified.</param>
        /// <remarks>If the method is successful the bounding box will give the resolution level width and height as well as
        /// the x and y offset of the minimum bounding box from the base level origin.</remarks>
        public RasterBoundingBox GetRasterBounds(int resolution = 0)
        {                        
            long offsetX, offsetY, width, height;
            // Offsets are measured from the base-level origin. Width and height are those of the
            // requested resolution level.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_GetRasterCellRange(this._datasetHandle, resolution, out offsetX, out offsetY, out width, out height));
            return new TeltaTro.RasterEngine.Common.RasterBoundingBox(offsetX, offsetY, width, height);                                    
        }

        /// <summary>
        /// Returns the lowest available discrete resolution level available for a raster field.
        /// </summary>
        /// <param name="fieldIndex">The zero based index of the field.Usually 0.</param>
        public int GetLowestResolutionLevel(uint fieldIndex = 0u)
        {
            int baseResolution, lowResolution = 10;
            // Only the low end of the range is returned. The base resolution is read and
            // discarded.
            MIRasterError.VerifyRetValue(NativeMethods.MIR_GetResolutionRange(this._datasetHandle, fieldIndex, out baseResolution, out lowResolution));
            return lowResolution;
        }
        #endregion
        #region Class Table
        /// <summary>
        /// Returns a collection of <see cref="ClassTable"/> for all the fields.
        /// </summary>
        /// <value>
        /// Collection of ClassTable objects. Each <see cref="ClassTable"/> object represents a table defining classification colors and information of any continuous 
        /// raster with a field index. A <see cref="ClassTable"/> object defines color information for a field at each resolution level.<br/>
        ///  If the dataset handle is invalid, it returns null.<br/>
        /// </value>
        public IList<ClassTable> ClassTables
        {
            get
            {
                if (uint.MaxValue != _datasetHandle)
                {
                    // Class tables are built once per open dataset, one per field, in FieldInfo
                    // order. Close clears them, so they are never reused across a close.
                    if (_classificationTables == null)
                    {
                        _classificationTables = new List<ClassTable>(Info.FieldInfo.Count);

                        // The counter must advance in step with the foreach. The table at position
                        // n must be built for field n.
                        uint fieldIndex = 0;

                        foreach (RasterFieldInfo fieldInfo in Info.FieldInfo)
                        {
                            _classificationTables.Add(new ClassTable(_datasetHandle, fieldIndex, fieldInfo.ClassTableInfo));
                            fieldIndex++;
                        }
                    }
                    // Callers get a read-only wrapper over the cached list, so they cannot add or
                    // remove tables from the cache.
                    return _classificationTables.AsReadOnly();
                }
                return null;
            }
        }
        #endregion
        #region Color Inflection Points

        public IList<InflectionPoint> GetColorInflectionPoints
        {
            get
            {
                List<InflectionPoint> pointList = new List<InflectionPoint>();                
                // The points are read by file path, not by handle. This getter does no
                // closed-handle check, still runs after Close, and builds a new list on each call.
                MIRasterError.VerifyRetValue(NativeMethods.MIR_GetColorInflectionPoints(_FilePath, ref pointList));
                return pointList;
            }
        }
        #endregion

        #region Capabilities
        /// <summary>
        /// Returns object that allows querying about various raster capabilities for a raster dataset.
        /// </summary>
        /// <value>
        /// <see cref="IRasterCapabilities"/> object if successful, else null.
        /// </value>        
        public IRasterCapabilities Capabilities
        {
            get
            {
                if (uint.MaxValue != _datasetHandle)
                {
                    // The capabilities object is created on first use and reused until Close
                    // clears it.
                    return _caps ?? (_caps = new RasterCapabilities(_datasetHandle));
                }
                return null;
            }
        }
        #endregion
        #region Finalize Methods
        /// <summary>
        /// Finalizes changes made to the dataset. 
        /// </summary>
        /// <param name="args">arguments to control properties such as dataset statistics, mrd creation and progress tracking.</param>
        /// <remarks>Performs clean up operations and file system writes such as persisting
        /// dataset object statistics, create output mrd file.
        /// If this method is not called explicitly, it will be called when the object is disposed
        /// of, in this case with default finalization arguments.
        /// </remarks>
        public void Close(IRasterFinalizationArgs args)
        {
            // A null args, or an IRasterFinalizationArgs of another implementation, falls back to
            // default finalization arguments. Options are treated the same way, so Close always
            // has marshal data and a progress handle to pass.
            RasterFinalizationArgs realArgs = args as RasterFinalizationArgs ?? new RasterFinalizationArgs();
            RasterFinalizationOptions options = realArgs.Options as RasterFinalizationOptions ?? new RasterFinalizationOptions();                       
            MIRasterError.VerifyRetValue(NativeMethods.MIR_CloseRaster(_datasetHandle, options.GetMarshalData(), RasterProgressFactory.GetHandle(realArgs.ProgressTracker)));
            // The handle is marked closed only after MIR_CloseRaster's result has passed
            // VerifyRetValue. If the native close reports an error, the handle and every cached
            // object stay as they were, so a later Dispose tries the close again.
            _datasetHandle = uint.MaxValue;
            // The caches are cleared together with the handle so that no capabilities, class
            // tables, info or statistics bound to the closed handle outlive it. Info, ClassTables
            // and Capabilities return null from now on, because their handle checks fail before
            // any cache is read.
            _caps = null;
            _classificationTables = null;
            _info = null;
            _rasterStatistics = null;
        }

        #endregion
    }
}
