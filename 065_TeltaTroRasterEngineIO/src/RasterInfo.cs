using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using TeltaTro.RasterEngine.Common;

namespace TeltaTro.RasterEngine.IO
{
    /// <summary>
    /// Description of a raster read through a native info handle: the raster properties, and
    /// for each field its bands, events and resolution levels. Dispose releases the handle.
    /// </summary>
    public class RasterInfo : IDisposable
    {
        internal uint _infoHandle = uint.MaxValue;

        public string Name { get; set; }
        public string FilePath { get; private set; }
        public string DriverID { get; private set; }
        public ulong Width { get; private set; }
        public ulong Height { get; private set; }
        public string CoordSysString { get; set; }
        public string RasterMetaData { get; private set; }
        public RasterLevelTileSize Underview { get; private set; }
        public RasterLevelTileSize BaseLevel { get; private set; }
        public RasterLevelTileSize Overview { get; private set; }
        public RasterInfoState<FinalDataState> FinalState { get; private set; }
        public IList<RasterFieldInfo> FieldInfo { get; private set; }

        internal RasterInfo()
        {
            FieldInfo = new List<RasterFieldInfo>();
        }

        ~RasterInfo()
        {
            Dispose(false);
        }

        /// <summary>
        /// Reads the description of the raster file without opening it as a dataset.
        /// </summary>
        public static RasterInfo GetRasterInfo(string filePath)
        {
            uint infoHandle;
            MIRasterError.VerifyRetValue(NativeMethods.MIR_GetInfo(filePath, out infoHandle));
            var info = new RasterInfo { _infoHandle = infoHandle };
            info.Fill();
            return info;
        }

        private static T Read<T>(IntPtr ptr)
        {
            return (T)Marshal.PtrToStructure(ptr, typeof(T));
        }

        internal void Fill()
        {
            IntPtr ptr = IntPtr.Zero;
            MIRasterError.VerifyRetValue(NativeMethods.MIR_RasterInfo(_infoHandle, ref ptr));
            RasterProps props = Read<RasterProps>(ptr);
            Name = props.sName;
            FilePath = props.sFileName;
            DriverID = System.Text.Encoding.ASCII.GetString(props.sDriverID ?? new byte[0]).TrimEnd('\0');
            Width = props.nColumns;
            Height = props.nRows;
            CoordSysString = props.sCoordinateSystem;
            RasterMetaData = props.sXMLMetaData;
            Underview = new RasterLevelTileSize(props.nUnderviewTileSizeX, props.nUnderviewTileSizeY);
            BaseLevel = new RasterLevelTileSize(props.nBaseTileSizeX, props.nBaseTileSizeY);
            Overview = new RasterLevelTileSize(props.nOverviewTileSizeX, props.nOverviewTileSizeY);
            FinalState = new RasterInfoState<FinalDataState>((FinalDataState)props.DataState.nName, (FinalDataState)props.DataState.nCoordinateSystem, (FinalDataState)props.DataState.nXMLMetaData);

            var fields = new List<RasterFieldInfo>();
            uint fieldCount = NativeMethods.MIR_InfoFieldCount(_infoHandle);
            for (uint field = 0; field < fieldCount; field++)
            {
                MIRasterError.VerifyRetValue(NativeMethods.MIR_FieldInfo(_infoHandle, field, ref ptr));
                var fieldInfo = new RasterFieldInfo(Read<RasterFieldProps>(ptr));

                uint bandCount = NativeMethods.MIR_InfoBandCount(_infoHandle, field);
                for (uint band = 0; band < bandCount; band++)
                {
                    MIRasterError.VerifyRetValue(NativeMethods.MIR_BandInfo(_infoHandle, field, band, ref ptr));
                    fieldInfo.BandInfo.Add(new RasterBandInfo(Read<RasterBandProps>(ptr)));
                }

                uint eventCount = NativeMethods.MIR_InfoEventCount(_infoHandle, field);
                for (uint ev = 0; ev < eventCount; ev++)
                {
                    MIRasterError.VerifyRetValue(NativeMethods.MIR_EventInfo(_infoHandle, field, ev, ref ptr));
                    var eventInfo = new RasterEventInfo(Read<RasterEventProps>(ptr));
                    uint levelCount = NativeMethods.MIR_InfoLevelCount(_infoHandle, field, ev);
                    for (uint level = 0; level < levelCount; level++)
                    {
                        MIRasterError.VerifyRetValue(NativeMethods.MIR_LevelInfo(_infoHandle, field, ev, level, ref ptr));
                        eventInfo.LevelInfo.Add(new RasterLevelInfo(Read<RasterLevelProps>(ptr)));
                    }
                    fieldInfo.EventInfo.Add(eventInfo);
                }
                fields.Add(fieldInfo);
            }
            FieldInfo = fields;
        }

        /// <summary>
        /// A copy of the description that holds no native handle, so it can be kept and
        /// disposed apart from this one.
        /// </summary>
        public RasterInfo Copy()
        {
            var copy = (RasterInfo)MemberwiseClone();
            copy._infoHandle = uint.MaxValue;
            copy.FieldInfo = new List<RasterFieldInfo>(FieldInfo);
            return copy;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (_infoHandle != uint.MaxValue)
            {
                NativeMethods.MIR_ReleaseRasterInfo(_infoHandle);
                _infoHandle = uint.MaxValue;
            }
        }
    }

    /// <summary>
    /// One field of a raster: its type, grid geometry, class table and bands.
    /// </summary>
    public class RasterFieldInfo
    {
        public string Name { get; private set; }
        public RasterFieldType Type { get; private set; }
        public string XMLMetaData { get; private set; }
        public RasterCompressionInfo Compression { get; private set; }
        public bool ValidFlagPerBand { get; private set; }
        public ClassTableInfo ClassTableInfo { get; private set; }
        public RealNumber OriginX { get; private set; }
        public RealNumber OriginY { get; private set; }
        public RealNumber TileOriginX { get; private set; }
        public RealNumber TileOriginY { get; private set; }
        public RealNumber CellSizeX { get; private set; }
        public RealNumber CellSizeY { get; private set; }
        public long CellAtGridOriginX { get; private set; }
        public long CellAtGridOriginY { get; private set; }
        public OverviewCellCoverage OverviewCoverage { get; private set; }
        public RasterFieldInfoState<FinalDataState> FinalState { get; private set; }
        public ulong Width { get; private set; }
        public ulong Height { get; private set; }
        public RasterBoundingBox BoundingBox { get; private set; }
        public RasterEnvelope Envelope { get; private set; }
        public IList<RasterBandInfo> BandInfo { get; private set; }
        public IList<RasterEventInfo> EventInfo { get; private set; }

        internal RasterFieldInfo(RasterFieldProps props)
        {
            Name = props.sName;
            Type = props.nType;
            XMLMetaData = props.sXMLMetaData;
            Compression = new RasterCompressionInfo(props.compressionMethod.nType, props.compressionMethod.nLevel);
            ValidFlagPerBand = props.bValidFlagPerBand;
            ClassTableInfo = new ClassTableInfo(props.cClassTable);
            // The field properties hold one origin, the tile origin, which is also the grid origin.
            OriginX = TileOriginX = new RealNumber(props.cTileOriginX);
            OriginY = TileOriginY = new RealNumber(props.cTileOriginY);
            CellSizeX = new RealNumber(props.cCellSizeX);
            CellSizeY = new RealNumber(props.cCellSizeY);
            CellAtGridOriginX = props.nCellAtGridOriginX;
            CellAtGridOriginY = props.nCellAtGridOriginY;
            OverviewCoverage = props.nOverviewCellCoverage;
            var state = props.DataState;
            FinalState = new RasterFieldInfoState<FinalDataState>((FinalDataState)state.nName, (FinalDataState)state.nType, (FinalDataState)state.nXMLMetaData,
                (FinalDataState)state.nCompression, (FinalDataState)state.nValidFlagPerBand, (FinalDataState)state.nClassTableInfo, (FinalDataState)state.nRegistration, (FinalDataState)state.nOverviewCoverage);
            Width = props.nGridSizeX;
            Height = props.nGridSizeY;
            BoundingBox = new RasterBoundingBox(props.nCellBBoxXMin, props.nCellBBoxYMin, props.nCellBBoxXMax, props.nCellBBoxYMax);
            Envelope = new RasterEnvelope(props.dCoordBBoxXMin, props.dCoordBBoxYMin, props.dCoordBBoxXMax, props.dCoordBBoxYMax);
            BandInfo = new List<RasterBandInfo>();
            EventInfo = new List<RasterEventInfo>();
        }
    }

    /// <summary>
    /// One event (time slice) of a field and its resolution levels.
    /// </summary>
    public class RasterEventInfo
    {
        public DateTime EventTime { get; private set; }
        public EventType EventType { get; private set; }
        public IList<RasterLevelInfo> LevelInfo { get; private set; }

        internal RasterEventInfo(RasterEventProps props)
        {
            // The native time is whole seconds from 1 January 1970.
            EventTime = new DateTime(1970, 1, 1).AddSeconds(props.nTime);
            EventType = props.nEditType;
            LevelInfo = new List<RasterLevelInfo>();
        }
    }

    /// <summary>
    /// One resolution level of an event: its resolution and cell extent.
    /// </summary>
    public class RasterLevelInfo
    {
        public int Resolution { get; private set; }
        public RasterBoundingBox BoundingBox { get; private set; }

        internal RasterLevelInfo(RasterLevelProps props)
        {
            Resolution = props.nResolution;
            BoundingBox = new RasterBoundingBox(props.nCellBBoxXMin, props.nCellBBoxYMin, props.nCellBBoxXMax, props.nCellBBoxYMax);
        }
    }

    /// <summary>
    /// Compression method of a field and its level.
    /// </summary>
    public class RasterCompressionInfo
    {
        public RasterCompressionType Type { get; private set; }
        public int Level { get; private set; }

        internal RasterCompressionInfo(RasterCompressionType type, int level)
        {
            Type = type;
            Level = level;
        }
    }

    /// <summary>
    /// Tile size of one of the raster's levels (underview, base, overview).
    /// </summary>
    public class RasterLevelTileSize
    {
        public uint TileSizeX { get; private set; }
        public uint TileSizeY { get; private set; }

        internal RasterLevelTileSize(uint tileSizeX, uint tileSizeY)
        {
            TileSizeX = tileSizeX;
            TileSizeY = tileSizeY;
        }
    }

    /// <summary>
    /// One state value per raster setting, as RasterFieldInfoState holds them for a field.
    /// </summary>
    public class RasterInfoState<T> where T : struct, IConvertible
    {
        public T Name { get; private set; }
        public T CoordinateSystem { get; private set; }
        public T XMLMetaData { get; private set; }

        public RasterInfoState(T name = default(T), T coordinateSystem = default(T), T xmlMetaData = default(T))
        {
            Name = name;
            CoordinateSystem = coordinateSystem;
            XMLMetaData = xmlMetaData;
        }
    }
}
