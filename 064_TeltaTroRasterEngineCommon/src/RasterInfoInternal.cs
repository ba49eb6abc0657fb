using System;
using System.Runtime.InteropServices;

namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// What the native side knows of a driver, from MIR_GetDriverCapabilities. The two bit vectors
    /// hold the capability flags that RasterCapabilities decodes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct DriverCapabilitiesInternal
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] sUniqueID;
        public uint nIdentificationStrength;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string sName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string sDescription;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string sExtension;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string sExtensionList;
        public uint bitVector1;
        public uint bitVector2;
    }

    /// <summary>
    /// Compression of a field as the field properties hold it.
    /// </summary>
    internal struct SMIR_CompressionMethod
    {
        public RasterCompressionType nType;
        public int nLevel;
    }

    /// <summary>
    /// The classification table layout of a field: pFields points to nFieldCount
    /// ClassTableFieldInternal records owned by the native info.
    /// </summary>
    internal struct ClassTableInfoInternal
    {
        public uint nFieldCount;
        public IntPtr pFields;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct ClassTableFieldInternal
    {
        public TableFieldType nType;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string sName;
        public RasterBandDataType nDataType;
    }

    /// <summary>
    /// State (InitialDataState or FinalDataState value) of each item of RasterProps.
    /// </summary>
    internal struct RasterInfoStateInternal
    {
        public int nName;
        public int nCoordinateSystem;
        public int nXMLMetaData;
    }

    /// <summary>
    /// State of each item of RasterFieldProps, in the order of RasterFieldInfoState.
    /// </summary>
    internal struct FieldInfoStateInternal
    {
        public int nName;
        public int nType;
        public int nXMLMetaData;
        public int nCompression;
        public int nValidFlagPerBand;
        public int nClassTableInfo;
        public int nRegistration;
        public int nOverviewCoverage;
    }

    /// <summary>
    /// State of each item of RasterBandProps, in the order of RasterBandInfoState.
    /// </summary>
    internal struct BandInfoStateInternal
    {
        public int nBandType;
        public int nBandName;
        public int nXMLMetaData;
        public int nUnits;
        public int nDataType;
        public int nStoreDataType;
        public int nDiscreteValue;
        public int nNullValueType;
        public int nNullValue;
        public int nRestrictDecimals;
        public int nDecimalPrecision;
        public int nTransform;
        public int nScale;
        public int nOffset;
        public int nClip;
        public int nClipMin;
        public int nClipMax;
        public int nEncodingType;
    }

    /// <summary>
    /// State of each item of RasterEventProps.
    /// </summary>
    internal struct EventInfoStateInternal
    {
        public int nTime;
        public int nEditType;
    }

    /// <summary>
    /// State of each item of RasterLevelProps.
    /// </summary>
    internal struct LevelInfoStateInternal
    {
        public int nResolution;
        public int nCellBBox;
    }

    /// <summary>
    /// Properties of one band, from MIR_BandInfo.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct RasterBandProps
    {
        public RasterBandType nType;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string sName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256 * 64)]
        public string sXMLMetaData;
        public TeltaTroUnitCode nUnitCode;
        public RasterBandDataType nDataType;
        public RasterBandDataType nStoreDataType;
        [MarshalAs(UnmanagedType.I1)]
        public bool bDiscreteValue;
        public NullType nNullValueType;
        public double dNullValue;
        [MarshalAs(UnmanagedType.I1)]
        public bool bRestrictDecimals;
        public uint nMaxDecimals;
        [MarshalAs(UnmanagedType.I1)]
        public bool bTransform;
        public double dScale;
        public double dOffset;
        [MarshalAs(UnmanagedType.I1)]
        public bool bClip;
        public double dClipMin;
        public double dClipMax;
        public EncodingType nPredictiveEncoding;
        public BandInfoStateInternal DataState;
    }
}
