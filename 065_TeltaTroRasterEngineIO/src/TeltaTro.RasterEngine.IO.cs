using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using TeltaTro.RasterEngine.Common;
using static TeltaTro.RasterEngine.Common.NativeMethods;
using System.Drawing;

namespace TeltaTro.RasterEngine.IO
{
    /// <summary>
    /// Holds one snapshot of cell statistics copied out of native memory. Instances come only from
    /// Compute or Get, so every property is filled by InitStatistics before the caller sees it.
    /// </summary>
    public class Statistics
    {
        internal Statistics()
        {
        }


        /// <summary>
        /// Runs a fresh statistics computation in native code and copies the result into managed
        /// properties. A nonzero return code is passed back to the caller instead of being thrown,
        /// and statistics is then null.
        /// </summary>
        internal static int Compute(out Statistics statistics, uint nDatasetHandle, uint nField, uint nBand, int nResolution, long nFirstTime, long nLatestTime, RasterStatisticsMode mode, uint binCount, uint nTrackerHandle = uint.MaxValue)
        {
            IntPtr pStatistics = IntPtr.Zero;

            // The native call fills pStatistics with a buffer that this class reads and then hands
            // back through MIR_ReleaseStatistics.
            int ret = MIR_ComputeStatistics(nDatasetHandle, nField, nBand, nResolution, nFirstTime, nLatestTime, ref pStatistics, mode, binCount, nTrackerHandle);

            // On failure, the out value is set to null and the native code is returned unchanged,
            // so callers must check the return value before using statistics.
            if (ret != (int)MIRasterResult.MIR_SUCCESS)
            {
                statistics = null;
                return ret;
            }
            
            // The copy must finish before the release below. After MIR_ReleaseStatistics the
            // pointer, and the histogram bins it points to, can no longer be read.
            statistics = new Statistics();
            statistics.InitStatistics(pStatistics);

            // Each property is already a managed copy at this point, so releasing the native
            // buffer leaves the returned object intact.
            MIR_ReleaseStatistics(ref pStatistics);

            return ret;
        }

        /// <summary>
        /// Reads stored statistics, recalculating them when recalculateIfInvalid is true. Unlike
        /// Compute, a failure goes through MIRasterError.VerifyRetValue rather than being returned,
        /// so a normal return always yields a filled object.
        /// </summary>
        internal static int Get(out Statistics statistics, uint datasetHandle, uint fieldIndex, uint bandIndex, int resolution, RasterStatisticsMode mode, bool recalculateIfInvalid, uint binCount, uint progressTrackerHandle = uint.MaxValue)
        {
            IntPtr pStatistics = IntPtr.Zero;

            // Computing the statistics may throw exceptions.
            int ret = MIR_GetStatistics(datasetHandle, fieldIndex, bandIndex, resolution, ref pStatistics, mode, recalculateIfInvalid, binCount, progressTrackerHandle);
            // This check has to come before InitStatistics, because on failure pStatistics may
            // still be IntPtr.Zero and must not be marshalled.
            MIRasterError.VerifyRetValue(ret);

            statistics = new Statistics();
            statistics.InitStatistics(pStatistics);

            // The release comes after the copy for the same reason as in Compute.
            MIR_ReleaseStatistics(ref pStatistics);

            return ret;
        }

        /// <summary>
        /// Copies nBinCount consecutive HistogramBin records from native memory into a managed
        /// list. With a bin count of zero it returns null rather than an empty list, so EfHistogram
        /// and EwHistogram may be null.
        /// </summary>
        private List<HistogramBin> PrepareHistogramList(SMIRasterHistogram histogram)
        {
            List<HistogramBin> hHistogram = null;
            if (histogram.nBinCount > 0)
            {
                // The stride is the marshalled size of HistogramBin. With seven doubles that is 56
                // bytes, so bin 3 starts at pvcBins + 168.
                int binSize = Marshal.SizeOf(typeof(HistogramBin));
                int offset = 0;
                // The list is created only inside this branch, which is what makes the zero-bin
                // case return null.
                hHistogram = new List<HistogramBin>();

                for (int i = 0; i < histogram.nBinCount; i++)
                {
                    // The address is built as a 64-bit sum so the base pointer is not truncated.
                    // offset itself is an int, so the bins read must fit within int.MaxValue
                    // bytes.
                    HistogramBin aHBin = (HistogramBin)Marshal.PtrToStructure(new IntPtr(histogram.pvcBins.ToInt64() + offset), typeof(HistogramBin));
                    hHistogram.Add(aHBin);
                    offset = offset + binSize;
                }
            }

            return hHistogram;
        }


        /// <summary>
        /// Maps every field of the native SMIRasterStatistics record onto the matching property.
        /// The pointer must address a live statistics buffer, so this is called only before the
        /// buffer is released.
        /// </summary>
        internal void InitStatistics(IntPtr pStatictics)
        {
            SMIRasterStatistics aStats = (SMIRasterStatistics)Marshal.PtrToStructure(pStatictics, typeof(SMIRasterStatistics));
            SampleCount = aStats.nSampleCount;
            ValidSampleCount = aStats.nValidSampleCount;
            InvalidSampleCount = aStats.nInvalidSampleCount;

            InvalidNumberCount = aStats.nInvalidNumberCount;
            EmptySampleCount = aStats.nEmptySampleCount;
            NullSampleCount = aStats.nNullSampleCount;

            ValidCellMinX = aStats.nValidCellMinX;
            ValidCellMinY = aStats.nValidCellMinY;
            ValidCellMaxX = aStats.nValidCellMaxX;
            ValidCellMaxY = aStats.nValidCellMaxY;
            this.Max = aStats.dMax;
            Mean = aStats.dMean;
            this.Min = aStats.dMin;
            Signal2Noise = aStats.dSignal2Noise;
            Area = aStats.dArea;
            StdDev = aStats.dStdDev;
            Variance = aStats.dVariance;

            C2CSampleCount = aStats.nC2CSampleCount;
            C2CMin = aStats.dC2CMin;
            C2CMax = aStats.dC2CMax;
            C2CMean = aStats.dC2CMean;
            C2CVariance = aStats.dC2CVariance;
            C2CStdDev = aStats.dC2CStdDev;

            LowerQuartile = aStats.dLowerQuartile;
            UpperQuartile = aStats.dUpperQuartile;
            InterQuartileRange = aStats.dInterQuartileRange;
            Median = aStats.dMedian;
            Mode = aStats.dMode;

            // The equal-frequency and equal-width histograms are decoded separately. Either one
            // can be null when the native side reports zero bins for it.
            EfHistogram = PrepareHistogramList(aStats.cHistogram);
            EwHistogram = PrepareHistogramList(aStats.cEwHistogram);

            // The native mode is stored as a number and cast straight to the enum, so the two
            // numbering schemes must stay in step.
            StatsMode = aStats.nStatsMode;
        }

        public UInt64 SampleCount { get; private set; }

        public UInt64 ValidSampleCount { get; private set; }

        public UInt64 InvalidSampleCount { get; private set; }

        public UInt64 InvalidNumberCount { get; private set; }

        public UInt64 EmptySampleCount { get; private set; }

        public UInt64 NullSampleCount { get; private set; }

        public Int64 ValidCellMinX { get; private set; }

        public Int64 ValidCellMinY { get; private set; }

        public Int64 ValidCellMaxX { get; private set; }

        public Int64 ValidCellMaxY { get; private set; }

        public double Min { get; private set; }

        public double Max { get; private set; }

        public double Mean { get; private set; }

        public double Variance { get; private set; }

        public double StdDev { get; private set; }

        public double Signal2Noise { get; private set; }

        public double Area { get; private set; }

        public List<HistogramBin> EfHistogram { get; private set; }

        public List<HistogramBin> EwHistogram { get; private set; }

        public UInt64 C2CSampleCount { get; private set; }

        public double C2CMin { get; private set; }

        public double C2CMax { get; private set; }

        public double C2CMean { get; private set; }

        public double C2CVariance { get; private set; }

        public double C2CStdDev { get; private set; }

        public double LowerQuartile { get; private set; }

        public double UpperQuartile { get; private set; }

        public double InterQuartileRange { get; private set; }

        public double Median { get; private set; }

        public double Mode { get; private set; }

        public RasterStatisticsMode StatsMode { get; private set; }
    }

    /// <summary>
    /// One tile handed out by a sequential tile iterator. It maps positions inside the tile to
    /// absolute cell coordinates and caches band accessors per cell value type.
    /// </summary>
    public class RasterTile
    {
        private readonly long _XTileCoord;
        private readonly long _YTileCoord;
        private readonly uint _XTileSize;
        private readonly uint _YTileSize;
        private readonly IList<RasterBandInfo> _BandInfo;
        private readonly uint _ItHandle;
        private readonly long _XTilePosition;
        private readonly long _YTilePosition;
        private readonly Dictionary<Type, IBand> _BandList;
        private readonly bool _isDecimated;
        private readonly uint _decimation;

        /// <summary>
        /// The tile's first cell is derived from its index and size. For example, tile 3 with an X
        /// size of 256 starts at cell X 768.
        /// </summary>
        internal RasterTile(long xTileCoord, long yTileCoord, uint xTileSize, uint yTileSize, IList<RasterBandInfo> bandInfo, uint itHandle, bool isDecimated, uint decimation)
        {
            _XTileCoord = xTileCoord;
            _YTileCoord = yTileCoord;
            _XTileSize = xTileSize;
            _YTileSize = yTileSize;
            _BandInfo = bandInfo;
            _ItHandle = itHandle;
            this._XTilePosition = _XTileCoord * _XTileSize;
            this._YTilePosition = _YTileCoord * _YTileSize;
            // Bands are cached by requested value type, and a cached accessor is reused only when
            // it belongs to the requested band.
            this._BandList = new Dictionary<Type, IBand>(bandInfo.Count);
            this._isDecimated = isDecimated;
            this._decimation = decimation;
        }

        /// <summary>
        /// Returns the tile x index.
        /// </summary>
        public long XCoordinate
        {
            get
            {
                return _XTileCoord;
            }
        }

        /// <summary>
        /// Returns the tile Y index.
        /// </summary>
        public long YCoordinate
        {
            get
            {
                return _YTileCoord;
            }
        }

        /// <summary>
        /// Returns the tile x tile size.
        /// </summary>
        public uint XSize
        {
            get
            {
                return _XTileSize;
            }
        }

        /// <summary>
        /// Returns the tile y tile size
        /// </summary>
        public uint YSize
        {
            get
            {
                return _YTileSize;
            }
        }

        /// <summary>
        /// Returns true if current tile is decimated or not
        /// </summary>
        public bool IsDecimated
        {
            get
            {
                return _isDecimated;
            }
        }

        /// <summary>
        /// Returns the decimation factor associated with current tile
        /// </summary>
        public uint Decimation
        {
            get
            {
                return _decimation;
            }
        }

        /// <summary>
        /// Returns a band accessor for tile's band at index bandIndex
        /// </summary>
        /// <param name="bandIndex"> band index between 0 and 4</param>
        /// <typeparam name="T">Value type of cells inside the band. Use RasterSeqTileBand<RasterHasValzDataType> when the value type of cells inside the band is unknown or of custom type</typeparam>
        /// <returns>band accessor</returns>
        public ISeqBand<T> GetBandData<T>(uint bandIndex)
        {
            ISeqBand<T> Band;
            // A cached accessor is reused here when it was created for the same band index.
            if (this._BandList.ContainsKey(typeof(T)) && ((RasterSeqTileBand<T>)this._BandList[typeof(T)]).BandIndex == bandIndex)
            {
                Band = this._BandList[typeof(T)] as ISeqBand<T>;
            }
            else
            {
                // The constructor reads the whole tile band from native memory at once. bandIndex
                // must be a valid index into the band info list, otherwise the list indexer
                // throws.
                Band = new RasterSeqTileBand<T>(_ItHandle, bandIndex, _BandInfo[(int)bandIndex]);
                this._BandList[typeof(T)] = Band;
            }
            return Band;
        }

        /// <summary>
        /// Returns the X cell coordinate associated with tileCellIndex in current tile
        /// </summary>
        /// <param name="tileCellIndex">position of a cell in tile starting at 0 and increasing with the rows</param>
        /// <returns>x coordinate of cell at his tileCellIndex location</returns>
        public long GetCellX(ulong tileCellIndex)
        {
            // Cells are numbered row by row, with X varying fastest. With an X size of 256 and a
            // start of 768, index 600 gives 600 % 256 = 88, so X is 856.
            return (long)(tileCellIndex % _XTileSize) + this._XTilePosition;
        }

        /// <summary>
        /// Returns the Y cell coordinate associated with tileCellIndex in current tile
        /// </summary>
        /// <param name="tileCellIndex">position of a cell in tile starting at 0 and increasing with the rows</param>
        /// <returns>y coordinate of cell at his tileCellIndex location</returns>
        public long GetCellY(ulong tileCellIndex)
        {
            // The row is found by dividing by the X size, not the Y size. Index 600 with an X size
            // of 256 is row 2, offset by the tile's Y start.
            return (long)(tileCellIndex / _XTileSize) + this._YTilePosition;
        }
    }

    /// <summary>
    /// Sequential accessor for one band of the current tile. It holds the tile's cell values and
    /// validity flags in managed arrays filled from native code.
    /// </summary>
    internal class RasterSeqTileBand<T> : ISeqBand<T>, IBand
    {
        private readonly uint _nItHandle;
        private readonly uint _nBand;
        private readonly RasterBandInfo _rasterBandInfo;

        // Members used for band sequential access

        private bool _bDataInitNeeded;
        /// <summary>
        /// The value array and the validity array are parallel and are indexed by the same tile
        /// cell index.
        /// </summary>
        private T[] _tileCachedData;
        private bool[] _tileValidCachedData;

        internal RasterSeqTileBand(uint nItHandle, uint nBand, RasterBandInfo rasterBandInfo)
        {
            this._nItHandle = nItHandle;
            this._nBand = nBand;
            this._rasterBandInfo = rasterBandInfo;

            _bDataInitNeeded = true;
            // Data is loaded eagerly in the constructor, so a native failure surfaces as an
            // exception when the accessor is created, not on the first read.
            InitializeData();
        }

        /// <summary>
        /// Returns value associated with cell at cellIndex in the tile.
        /// </summary>
        /// <param name="cellIndex">position of a cell in tile starting at 0 and increasing with the rows</param>
        /// <param name="value">value associated with cell</param>
        /// <param name="isValid">true if cell is valid, false if cell is invalid</param>
        /// <returns>true if data could be retrieved successfully</returns>
        public bool GetCellValue(uint cellIndex, out T value, out bool isValid)
        {
            // The value is read directly from the cached arrays, so an index outside the tile
            // throws from the array instead of returning false. Once construction has succeeded,
            // this method always returns true.
            value = this._tileCachedData[cellIndex];
            isValid = this._tileValidCachedData[cellIndex];
            return true;
        }

        public RasterBandInfo Info
        {
            get
            {
                return this._rasterBandInfo;
            }
        }

        internal uint BandIndex
        {
            get
            {
                return this._nBand;
            }
        }

        /// <summary>
        /// The flag guarantees at most one native fetch for the lifetime of the accessor.
        /// </summary>
        internal void InitializeData()
        {
            if (_bDataInitNeeded)
            {
                int retVal = MIR_GetTileCachedData(_nItHandle, out _tileCachedData, out _tileValidCachedData,_rasterBandInfo.DataType,_nBand);
                // The flag is cleared only after a successful check. If the check throws, the flag
                // stays set.
                MIRasterError.VerifyRetValue(retVal);
                _bDataInitNeeded = false;
            }
        }
    }

    /// <summary>
    /// Represents a cell of a random tile
    /// This structure is used with the Random Tile Iterator.
    /// </summary>
    public class RasterTileCell<T> where T : IConvertible
    {
        //this holds the metadata linked with the raster
        //Mostly usefull to check the type of data in possible and the number of bands per raster
        private readonly RasterBandInfo _bandInfo;

        //this is the tile cell index in the tile ranging from 0 to nTileSize -1
        private readonly uint _cellPosition;

        //this is the end position to iterate from CellPosition to endPosition if needed
        private readonly uint _endPosition;

        //this holds the tile x min value of the tile the Raster cell is attached to
        private readonly long _tileXPosition;

        //this holds the tile y min value of the tile the Raster cell is attached to
        private readonly long _tileYPosition;

        //this holds the x size of the tile the Raster cell is attached to
        private readonly ulong _tileXSize;

        //this holds the tile y size of the tile the Raster cell is attached to
        private readonly ulong _tileYSize;

        /// <summary>
        /// The cell itself stores no value. Reads and writes are forwarded to this tile using the
        /// cell position.
        /// </summary>
        private readonly RasterRandomTile<T> _randomTile;

        /// <summary>
        /// creates an instance of a tile cell
        /// </summary>
        /// <param name="bandInfo">info about the current band linked to the raster cell</param>
        /// <param name="startPosition">the position of the Raster cell in the tile at the beginning of an iteration</param>
        /// <param name="endPosition">the position of the Raster cell in the tile at the end of an iteration</param> 
        /// <param name="tileXPosition">the tile x min value of the tile the Raster cell is attached to</param> 
        /// <param name="tileYPosition">the tile y min value of the tile the Raster cell is attached to</param> 
        /// <param name="tileXSize">the x size of the tile the Raster cell is attached to</param> 
        /// <param name="tileYSize">the y size of the tile the Raster cell is attached to</param>
        /// <param name="randomTile">the random tile that contains the Raster cell</param>         
        internal RasterTileCell(RasterBandInfo bandInfo, uint startPosition, uint endPosition, long tileXPosition,
            long tileYPosition, ulong tileXSize, ulong tileYSize, RasterRandomTile<T> randomTile)
        {
            this._bandInfo = bandInfo;
            this._cellPosition = startPosition;
            this._endPosition = endPosition;
            this._tileXPosition = tileXPosition;
            this._tileYPosition = tileYPosition;
            this._tileXSize = tileXSize;
            this._tileYSize = tileYSize;
            this._randomTile = randomTile;
        }

        /// <summary>
        /// read only property BandInfo associated with RasterTileCell
        /// </summary>
        public RasterBandInfo BandInfo
        {
            get
            {
                return this._bandInfo;
            }
        }

        /// <summary>
        /// Read only property Cell position .
        /// </summary>
        public uint CellPosition
        {
            get
            {
                return this._cellPosition;
            }
        }

        /// <summary>
        /// Read only property Cell X coordinate.
        /// </summary>
        public long X
        {
            get
            {
                // X comes from the position modulo the tile's X size, plus the tile's X start,
                // following the same row-by-row order used by RasterTile.
                return (long)(this._cellPosition % _tileXSize) + this._tileXPosition;
            }
        }

        /// <summary>
        /// Read only property Cell Y coordinate.
        /// </summary>
        public long Y
        {
            get
            {
                // Y divides by the tile's X size, because each row holds that many cells.
                return (long)(this._cellPosition / _tileXSize) + this._tileYPosition;
            }
        }

        /// <summary>
        /// Method to retrieve the data value of a given field(band) inside the current cell.
        /// </summary>
        /// <param name="value">Value of the cell</param>
        /// <param name="isValid">Validity of the cell true if cell is valid and false if not</param>
        /// <returns>true is the method can return smoothly</returns>
        public bool GetValue(out T value, out bool isValid)
        {
            // Always reads at the position given at construction, whatever endPosition is.
            return (this._randomTile.GetCellValue(this._cellPosition, out value, out isValid));
        }

        /// <summary>
        /// Method to set a new value for the cell within its field.
        /// </summary>
        /// <param name="value">new value for current cell</param>
        /// <param name="isValid">validity of current cell</param>
        /// <returns>true is the method can return smoothly</returns>
        public bool SetValue(T value, bool isValid)
        {
            return (this._randomTile.SetCellValue(this._cellPosition, value, isValid));
        }
    }

    /// <summary>
    /// The field order and types must match the native bin record, because PrepareHistogramList
    /// copies it byte for byte using Marshal.SizeOf.
    /// </summary>
    public struct HistogramBin
    {
        public double Bottom;
        public double Top;
        public double BinBottomValue;
        public double BinTopValue;
        public double Count;
        public double Area;
        public double CumulativeCount;
    }

    /// <summary>
    /// Values are implicit and numbered from 0 in declaration order. Inserting or reordering
    /// entries changes the number of every entry after that point.
    /// </summary>
    public enum DriverID
    {
        MRR,
        VMGRD,
        GRC,
        TIF,
        ERS,
        ADF,
        FLT,
        BIL,
        BIP,
        BSQ,
        ASC,
        EncomGRD,
        GeosoftGRD,
        SurferGRD,
        SurferASCIIGRD,
        XML,
    }

    /// <summary>
    /// Raster dataset finalization states.
    /// </summary>
    public enum FinalDataState
    {
        /// <summary>
        ///Final state can be considered 'normal'.
        /// </summary>
        Ok = 0x0,
        /// <summary>
        ///Final state produced warnings.
        /// </summary>
        Warning = 0x1,
        /// <summary>
        ///Final state produced errors.
        /// </summary>
        Error = 0x2,
        /// <summary>
        ///Dataset can't finalize because it is not supported.
        /// </summary>
        UnSupported = 0x4,

        // Members the raster dialogs (067) name; numbered after the ones above.
        Auto = 5
    }
    /// <summary>
    /// Describes what a raster driver can do. Callers query it through IRasterDataset.Capabilities
    /// before using optional features such as random write or editing.
    /// </summary>
    public interface IRasterCapabilities
    {
        bool SupportsMultipleField { get; }
        bool SupportsMultipleBand { get; }
        bool SupportsMultipleEvent { get; }
        bool SupportsClassifiedField { get; }
        bool SupportsImageField { get; }
        bool SupportsImagePaletteField { get; }
        bool SupportsContinuousField { get; }
        bool SupportsEditCell { get; }
        bool SupportsEditStructure { get; }
        bool SupportsCreate { get; }
        bool SupportsRandomRead { get; }
        bool SupportsRandomWrite { get; }
        LoadOnDemand SupportsLoadOnDemand { get; }
        bool SupportsStoredOverviews { get; }
        bool SuppliesUnderviews { get; }
        bool RequiresStoringOverviews { get; }
        bool AllowPermanentCache { get; }
        RasterStatisticsMode RequiresStatisticsPriorWriting { get; }
        RasterStatisticsMode StoresStatistics { get; }
        bool RequiresStoringStatistics { get; }
        bool SupportsVariableCellExtent { get; }
        bool SupportsSparseTile { get; }
        bool HasFixedAnchor { get; }
        bool HasPower2CellSize { get; }
        bool HasDataAscii { get; }
        CellValidityMethod CellValidity { get; }
        bool ExtendedValidity { get; }
        CellArrangementStorage CellArrangement { get; }
        XDirectionOrder XTileOrder { get; }
        YDirectionOrder YTileOrder { get; }
        XDirectionOrder XCellOrder { get; }
        YDirectionOrder YCellOrder { get; }
        InterleaveLayout FieldInterleaveLayout { get; }
        InterleaveLayout BandInterleaveLayout { get; }
        uint IdentificationStrength { get; }
        bool IsNativeCacheModeThreadSafe { get; }
        bool IsBaseCacheModeThreadSafe { get; }
        bool IsFullCacheModeThreadSafe { get; }
        string UniqueID { get; }
        string Name { get; }
        string Description { get; }
        string Extension { get; }
        string ExtensionList { get; }
        bool SupportsCompression { get; }
        bool SupportsFixedTableStructure { get; }
        Endian EndianSupport { get; }
    }
    public interface IRasterDataset
    {
        RasterInfo Info { get; }
        /// <summary>
        /// blocksize defaults to 1 when it is not given.
        /// </summary>
        string GetMRDCellIterator(string crs, double coordX, double coordY,int fieldIndex ,int bandindex, double scale, uint blocksize = 1);
        RasterSequentialTileIterator GetSequentialTileIterator(int resolution = 0, IteratorMode mode = IteratorMode.Read);
        RasterSequentialTileIterator GetSequentialTileIterator(IteratorMode mode);
        RasterSequentialTileIterator GetSequentialTileIterator(uint fieldIndex, DateTime? startTime = null, DateTime? endTime = null, int resolution = 0, IteratorMode mode = IteratorMode.Read);
        RasterSequentialTileIterator GetSequentialTileIterator(DateTime? startTime, DateTime? endTime, IteratorMode mode = IteratorMode.Read);
        RasterRandomIterator GetRandomIterator(int resolution = 0, IteratorMode mode = IteratorMode.Read, bool useGridCellCoordinates = false);
        RasterRandomIterator GetRandomIterator(IteratorMode mode, bool useGridCellCoordinates = false);
        RasterRandomIterator GetRandomIterator(uint fieldIndex, DateTime? startTime = null, DateTime? endTime = null, int resolution = 0, IteratorMode mode = IteratorMode.Read, bool useGridCellCoordinates = false);
        RasterRandomIterator GetRandomIterator(DateTime? startTime, DateTime? endTime, IteratorMode mode = IteratorMode.Read, bool useGridCellCoordinates = false);
        RasterRandomTileIterator GetRandomTileIterator(int resolution = 0, IteratorMode mode = IteratorMode.Read, bool bDOptimized = false);
        RasterRandomTileIterator GetRandomTileIterator(IteratorMode mode, bool bDOptimized = false);
        RasterRandomTileIterator GetRandomTileIterator(uint fieldIndex, DateTime? startTime = null, DateTime? endTime = null, int resolution = 0, IteratorMode mode = IteratorMode.Read, bool bDOptimized = false);
        RasterRandomTileIterator GetRandomTileIterator(DateTime? startTime, DateTime? endTime, IteratorMode mode = IteratorMode.Read, bool bDOptimized = false);
        RasterBlockIterator GetBlockIterator(int resolution = 0, IteratorMode mode = IteratorMode.Read);
        RasterBlockIterator GetBlockIterator(IteratorMode mode);
        RasterBlockIterator GetBlockIterator(uint fieldIndex, DateTime? startTime = null, DateTime? endTime = null, int resolution = 0, IteratorMode mode = IteratorMode.Read);
        RasterBlockIterator GetBlockIterator(DateTime? startTime, DateTime? endTime, IteratorMode mode = IteratorMode.Read);
        RasterRegionTileIterator GetRegionTileIterator(uint fieldIndex, long columnIndex, long rowIndex, ulong numColumns, ulong numRows, DateTime? startTime = null, DateTime? endTime = null, int resolution = 0, IteratorMode mode = IteratorMode.Read);
        R2RInterpolator GetR2RInterpolator(IRasterDataset datasetDest,
                                            uint fieldIndexSrc = 0, uint fieldIndexDest = 0,
                                            RasterResampleMethod pointInterpolation = RasterResampleMethod.Bicubic,
                                            InterpolationNullHandlingMode nullHandlingMode = InterpolationNullHandlingMode.NullHandlingIfInputContainsNull,
                                            bool forceInterpolationFromBaseLevel = false);
        IRasterBand GetBand(uint fieldIndex = 0, uint bandIndex = 0, int resolution = 0, DateTime? startTime = null, DateTime? endTime = null);
        /// <summary>
        /// Get can reuse stored statistics, while ComputeStatistics below always recalculates. A
        /// binCount of uint.MaxValue is the default passed through to the native call.
        /// </summary>
        Statistics GetStatistics(uint fieldIndex = 0, uint bandIndex = 0, int resolution = 0, RasterStatisticsMode statisticsMode = RasterStatisticsMode.Advanced, bool recalculateIfInvalid = false, uint binCount = uint.MaxValue, IRasterProgressTracker progressTracker = null);
        Statistics ComputeStatistics(uint fieldIndex = 0, uint bandIndex = 0, int resolution = 0, RasterStatisticsMode statisticsMode =  RasterStatisticsMode.Advanced, uint binCount = uint.MaxValue, IRasterProgressTracker progressTracker = null);
        RasterBoundingBox GetRasterBounds(int resolution = 0);
        int GetLowestResolutionLevel(uint fieldIndex = 0);
        void GetCellOffsetFromSource(IRasterDataset srcRaster, out long offsetX, out long offsetY, uint srcFieldIndex = 0, uint dstFieldIndex = 0);
        void ConvertCellToCell(IRasterDataset dstRaster, long srcCellX, long srcCellY, out long dstCellX, out long dstCellY, uint srcFieldIndex = 0, uint dstFieldIndex = 0);
        void GetGhxFileName(out string fileName);
        void ConvertCellToTile(long cellX, long cellY, out long tileX, out long tileY, uint fieldIndex = 0, uint eventIndex = 0, int resolution = 0);
        void ConvertTileToCell(long tileX, long tileY, out long cellX, out long cellY, uint fieldIndex = 0, uint eventIndex = 0, int resolution = 0);
        void ConvertCellToGrid(long cellX, long cellY, out long gridX, out long gridY, uint fieldIndex = 0, int resolution = 0);
        void ConvertGridToCell(long gridX, long gridY, out long cellX, out long cellY, uint fieldIndex = 0, int resolution = 0);
        void ConvertCellToWorld(double cellX, double cellY, out double worldX, out double worldY, uint fieldIndex = 0, int resolution = 0);
        void ConvertWorldToCell(double worldX, double worldY, out double cellX, out double cellY, uint fieldIndex = 0, int resolution = 0);
        void ConvertGridToWorld(double gridX, double gridY, out double worldX, out double worldY, uint fieldIndex = 0, int resolution = 0);
        void ConvertWorldToGrid(double worldX, double worldY, out double gridX, out double gridY, uint fieldIndex = 0, int resolution = 0);
        IList<ClassTable> ClassTables { get; }
        IList<InflectionPoint> GetColorInflectionPoints { get; }
        IRasterCapabilities Capabilities { get; }
        /// <summary>
        /// The finalization arguments are optional, and null is the default.
        /// </summary>
        void Close(IRasterFinalizationArgs args = null);
    }
    public interface IRasterFinalizationArgs
    {
        IRasterFinalizationOptions Options { get; set; }
        IRasterProgressTracker ProgressTracker { get; set; }
    }
    public interface IRasterCreationArgs
    {
        RasterCacheMode CacheMode { get; set; }
        IRasterProgressTracker ProgressTracker { get; set; }
    }
    /// <summary>
    /// Raster cell accessor for cells based at a specific position.
    /// </summary>
    public interface IRandomBand : IBand
    {
        /// <summary>
        /// Get value from cell at (cellX, cellY)
        /// </summary>
        /// <param name="cellX">its x-coordinate</param>
        /// <param name="cellY">its y-coordinate</param>
        /// <param name="value">value associated to this cell</param>
        /// <param name="isValid">true if cell is valid, false otherwise</param>
        /// <returns>true if cell has valid data</returns>
        bool GetCellValue(long cellX, long cellY, out sbyte value, out bool isValid);
        bool GetCellValue(long cellX, long cellY, out Int16 value, out bool isValid);
        bool GetCellValue(long cellX, long cellY, out Int32 value, out bool isValid);
        bool GetCellValue(long cellX, long cellY, out Int64 value, out bool isValid);
        bool GetCellValue(long cellX, long cellY, out byte value, out bool isValid);
        bool GetCellValue(long cellX, long cellY, out UInt16 value, out bool isValid);
        bool GetCellValue(long cellX, long cellY, out UInt32 value, out bool isValid);
        bool GetCellValue(long cellX, long cellY, out UInt64 value, out bool isValid);
        bool GetCellValue(long cellX, long cellY, out Single value, out bool isValid);
        bool GetCellValue(long cellX, long cellY, out Double value, out bool isValid);
        /// <summary>
        /// Set data value of a cell at (cellX, cellY)
        /// </summary>
        /// <param name="cellX">its x-coordinate</param>
        /// <param name="cellY">its y-coordinate</param>
        /// <param name="value">value for cell</param>
        /// <param name="isValid">validity of the value</param>
        /// <returns>true if value has been set</returns>
        bool SetCellValue(long cellX, long cellY, sbyte value, bool isValid);
        bool SetCellValue(long cellX, long cellY, Int16 value, bool isValid);
        bool SetCellValue(long cellX, long cellY, Int32 value, bool isValid);
        bool SetCellValue(long cellX, long cellY, Int64 value, bool isValid);
        bool SetCellValue(long cellX, long cellY, byte value, bool isValid);
        bool SetCellValue(long cellX, long cellY, UInt16 value, bool isValid);
        bool SetCellValue(long cellX, long cellY, UInt32 value, bool isValid);
        bool SetCellValue(long cellX, long cellY, UInt64 value, bool isValid);
        bool SetCellValue(long cellX, long cellY, Single value, bool isValid);
        bool SetCellValue(long cellX, long cellY, Double value, bool isValid);
    }
    public interface IRasterBand : IBand
    {
        /// <summary>
        /// Values come back as raw bytes in the requested dataType, together with a parallel
        /// validity array covering columns × rows cells.
        /// </summary>
        void ReadGridBlock(out byte[] dataArray, out byte[] validArray, RasterBandDataType dataType, long columnIndex, long rowIndex, ulong columns, ulong rows);
        void ReadGridCell(out byte[] dataArray, out byte isValid, long cellX, long cellY);
        void ComputeStatistics(out Statistics statistics, RasterStatisticsMode inputMode, uint binCount = uint.MaxValue, IRasterProgressTracker progressTracker= null);
    }
    public interface  IBlockBand : IBand
    { 
        /// <summary>
        /// Block data is exchanged as raw bytes in the given dataType. bUnloadTiles defaults to
        /// false.
        /// </summary>
        void GetBlock(long columnIndex, long rowIndex, uint columns, uint rows, RasterBandDataType dataType, out byte[] dataArray, out byte[] validArray, bool bUnloadTiles=false);
        void SetBlock(long columnIndex, long rowIndex, uint columns, uint rows, RasterBandDataType dataType, byte[] dataArray, byte[] validArray, bool bUnloadTiles=false);
    }

    /// <summary>
    /// Common grid reader interface for data access inside TeltaTro products.
    /// </summary>
    public interface IBand
    {
        /// <summary>
        /// informatio about this band
        /// </summary>
        RasterBandInfo Info { get; }
    }
    public class RasterTileCoordinate
    {
        /// <summary>
        /// TileX Coordinate
        /// </summary>
        public long X { get; set; }

        /// <summary>
        /// TileY Coordinate
        /// </summary>
        public long Y { get; set; }
    }
    public class RasterTileSize
    {
        /// <summary>
        /// Size in X
        /// </summary>
        public uint X { get; set; }

        /// <summary>
        /// Size in Y
        /// </summary>
        public uint Y { get; set; }
    }
}
