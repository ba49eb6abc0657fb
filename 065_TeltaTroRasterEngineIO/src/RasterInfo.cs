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

        public string Name { get; private set; }
        public string FileName { get; private set; }
        public string DriverID { get; private set; }
        public ulong Columns { get; private set; }
        public ulong Rows { get; private set; }
        public string CoordSysString { get; private set; }
        public string XMLMetaData { get; private set; }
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
            FileName = props.sFileName;
            DriverID = System.Text.Encoding.ASCII.GetString(props.sDriverID ?? new byte[0]).TrimEnd('\0');
            Columns = props.nColumns;
            Rows = props.nRows;
            CoordSysString = props.sCoordinateSystem;
            XMLMetaData = props.sXMLMetaData;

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
        public RasterCompressionType Compression { get; private set; }
        public bool ValidFlagPerBand { get; private set; }
        public ClassTableInfo ClassTableInfo { get; private set; }
        public double OriginX { get; private set; }
        public double OriginY { get; private set; }
        public double CellSizeX { get; private set; }
        public double CellSizeY { get; private set; }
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
            Compression = props.compressionMethod.nType;
            ValidFlagPerBand = props.bValidFlagPerBand;
            ClassTableInfo = new ClassTableInfo(props.cClassTable);
            OriginX = ToDouble(props.cTileOriginX);
            OriginY = ToDouble(props.cTileOriginY);
            CellSizeX = ToDouble(props.cCellSizeX);
            CellSizeY = ToDouble(props.cCellSizeY);
            Width = props.nGridSizeX;
            Height = props.nGridSizeY;
            BoundingBox = new RasterBoundingBox(props.nCellBBoxXMin, props.nCellBBoxYMin, props.nCellBBoxXMax, props.nCellBBoxYMax);
            Envelope = new RasterEnvelope(props.dCoordBBoxXMin, props.dCoordBBoxYMin, props.dCoordBBoxXMax, props.dCoordBBoxYMax);
            BandInfo = new List<RasterBandInfo>();
            EventInfo = new List<RasterEventInfo>();
        }

        private static double ToDouble(RealNumberInternal number)
        {
            return number.nType == RealNumberRepresentation.Fraction
                ? number.m_nNumerator / (double)number.m_nDenominator
                : number.m_dDecimal;
        }
    }

    /// <summary>
    /// One event (time slice) of a field and its resolution levels.
    /// </summary>
    public class RasterEventInfo
    {
        public int Time { get; private set; }
        public EventType EventType { get; private set; }
        public IList<RasterLevelInfo> LevelInfo { get; private set; }

        internal RasterEventInfo(RasterEventProps props)
        {
            Time = props.nTime;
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
}
