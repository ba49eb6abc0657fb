using System;
using System.Runtime.InteropServices;

namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// RasterFieldProps
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct RasterFieldProps
    {
        /// <summary>
        /// RasterFieldProps
        /// </summary>
        public RasterFieldType nType;

        /// <summary>
        /// RasterFieldProps
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string sName;

        /// <summary>
        /// RasterFieldProps
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256 * 64)]
        public string sXMLMetaData;

        /// <summary>
        /// RasterFieldProps
        /// </summary>
        public SMIR_CompressionMethod compressionMethod;

        /// <summary>
        /// RasterFieldProps
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool bValidFlagPerBand;

        /// <summary>
        /// RasterFieldProps
        /// </summary>
        public ClassTableInfoInternal cClassTable;

        /// <summary>
        /// RasterFieldProps
        /// </summary>
        public RealNumberInternal cTileOriginX;
        /// <summary>
        /// RasterFieldProps
        /// </summary>
        public RealNumberInternal cTileOriginY;

        /// <summary>
        /// RasterFieldProps
        /// </summary>
        public RealNumberInternal cCellSizeX;
        /// <summary>
        /// RasterFieldProps
        /// </summary>
        public RealNumberInternal cCellSizeY;

        /// <summary>
        /// RasterFieldProps
        /// </summary>
        public FieldInfoStateInternal DataState;

        /// <summary>
        /// RasterFieldProps
        /// </summary>
        public long nCellBBoxXMin;
        /// <summary>
        /// RasterFieldProps
        /// </summary>
        public long nCellBBoxYMin;
        /// <summary>
        /// RasterFieldProps
        /// </summary>
        public long nCellBBoxXMax;
        /// <summary>
        /// RasterFieldProps
        /// </summary>
        public long nCellBBoxYMax;

        /// <summary>
        /// RasterFieldProps
        /// </summary>
        public double dCoordBBoxXMin;
        /// <summary>
        /// RasterFieldProps
        /// </summary>
        public double dCoordBBoxYMin;
        /// <summary>
        /// RasterFieldProps
        /// </summary>
        public double dCoordBBoxXMax;
        /// <summary>
        /// RasterFieldProps
        /// </summary>
        public double dCoordBBoxYMax;

        /// <summary>
        /// RasterFieldProps
        /// </summary>
        public long nCellAtGridOriginX;
        /// <summary>
        /// RasterFieldProps
        /// </summary>
        public long nCellAtGridOriginY;

        /// <summary>
        /// RasterFieldProps
        /// </summary>
        public UInt64 nGridSizeX;
        /// <summary>
        /// RasterFieldProps
        /// </summary>
        public UInt64 nGridSizeY;

        /// <summary>
        /// RasterFieldProps
        /// </summary>
        public OverviewCellCoverage nOverviewCellCoverage;
    }
}
