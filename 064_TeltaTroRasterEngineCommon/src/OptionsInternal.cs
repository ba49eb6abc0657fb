using System;
using System.Runtime.InteropServices;

namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// Finalisation settings packed into one word by RasterFinalizationOptions.GetMarshalData.
    /// </summary>
    internal struct FinalizationOptionsInternal
    {
        public uint bitVector;
    }

    internal struct CompressionOptionsInternal
    {
        [MarshalAs(UnmanagedType.I1)] public bool bIsValid;
        public RasterCompressionType nCompressionType;
        public int nCompressionLevel;
    }

    internal struct CreationOptionsInternal
    {
        public CompressionOptionsInternal compressionOptions;
        public EncodingType predictiveEncoding;
    }

    internal struct ClipExtentInternal
    {
        [MarshalAs(UnmanagedType.I1)] public bool bIsValid;
        public double dXMin;
        public double dYMin;
        public double dXMax;
        public double dYMax;
    }

    /// <summary>
    /// pBandIndices points to nBandCount uint band indices owned by the FieldBandFilter that made it.
    /// </summary>
    internal struct FieldBandFilterInternal
    {
        public FieldBandFilterMode nMode;
        public uint nFieldIndex;
        public uint nBandCount;
        public IntPtr pBandIndices;

        /// <summary>
        /// Builds a FieldBandFilter from the filter as the native side filled it in.
        /// </summary>
        internal FieldBandFilter GetMarshalData()
        {
            var filter = new FieldBandFilter { Mode = nMode, FieldIndex = nFieldIndex };
            if (nBandCount > 0 && pBandIndices != IntPtr.Zero)
            {
                int[] indices = new int[nBandCount];
                Marshal.Copy(pBandIndices, indices, 0, indices.Length);
                filter.BandIndices = Array.ConvertAll(indices, index => (uint)index);
            }
            return filter;
        }
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct ExportExOptionsInternal
    {
        public double dNullValue;
        public uint nMaxDecimals;
        [MarshalAs(UnmanagedType.I1)] public bool bWriteCellXYCoordinates;
        [MarshalAs(UnmanagedType.I1)] public bool bIsXYLLCorner;
        [MarshalAs(UnmanagedType.I1)] public bool bIsOriginTopLeft;
        public char wcDelimiter;
        [MarshalAs(UnmanagedType.I1)] public bool bIsValid;
    }

    internal struct ExportToTabOptionsInternal
    {
        public double dNullValue;
        [MarshalAs(UnmanagedType.I1)] public bool bWriteNullCells;
        [MarshalAs(UnmanagedType.I1)] public bool bOutputColor;
        [MarshalAs(UnmanagedType.I1)] public bool bWriteCellXYCoordinates;
        [MarshalAs(UnmanagedType.I1)] public bool bIsXYLLCorner;
        [MarshalAs(UnmanagedType.I1)] public bool bRectangleOutPut;
        [MarshalAs(UnmanagedType.I1)] public bool bIsValid;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct RasterInputInternals
    {
        [MarshalAs(UnmanagedType.LPWStr)] public string RasterPath;
        public uint fieldIndex;
        public uint bandIndex;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct OutputRasterDetailsInternals
    {
        [MarshalAs(UnmanagedType.LPWStr)] public string RasterPath;
        [MarshalAs(UnmanagedType.LPWStr)] public string DriverId;
        public CreationOptionsInternal creationOptions;
        public FinalizationOptionsInternal finalizationOptions;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct CombinedBandsInternals
    {
        [MarshalAs(UnmanagedType.LPWStr)] public string bandName;
        public RasterInputInternals rasterInputs;
    }

    internal struct CombinedEventsInternals
    {
        public EventType eventType;
        public long startTime;
        public long endTime;
        public uint bandCount;
        public IntPtr combinedBandsInternal;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct CombinedFieldsInternals
    {
        [MarshalAs(UnmanagedType.LPWStr)] public string fieldName;
        public CompressionOptionsInternal fieldCompressionOptions;
        [MarshalAs(UnmanagedType.I1)] public bool validFlagPerBand;
        public uint bandCount;
        public IntPtr combinedBandsInternal;
        public uint eventCount;
        public IntPtr combinedEventsInternal;
    }

    internal struct RealNumberInternal
    {
        public RealNumberRepresentation nType;
        public double m_dDecimal;
        public long m_nNumerator;
        public long m_nDenominator;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct RasterInterpolationPreferencesInternal
    {
        [MarshalAs(UnmanagedType.I1)] public bool bAutoCacheSize;
        public ulong nTotalCache;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)] public string sTempDir;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct RasterInterpolationGroupingInternal
    {
        [MarshalAs(UnmanagedType.I1)] public bool bApply;
        public uint nColumnIndex;
        public RasterBandDataType nDataType;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)] public string sDateTimeFormat;
        public RasterDateTimeGroupType nDateTimeType;
        public VariantArrayInternal vValue;
        public VariantArrayInternal vRangeMin;
        public VariantArrayInternal vRangeMax;
    }

    /// <summary>
    /// The input part of RasterInterpolationParametersInternal: pInputFiles points to nInputFiles
    /// RasterInterpolationInputFileInternal records and pDataConditioning to nDataConditioning
    /// RasterDataConditioningInternal records, both owned by the RasterInterpolationOptions that
    /// made them.
    /// </summary>
    internal struct RasterInterpolationInputInternal
    {
        public uint nInputFiles;
        public IntPtr pInputFiles;
        [MarshalAs(UnmanagedType.I1)] public bool bInterpolateFeatures;
        public uint nDataConditioning;
        public IntPtr pDataConditioning;
        public RasterInterpolationLASFilterInternal cLASFilter;
        public RasterInterpolationCoincidentPointInternal cCoincidentPoint;
        public RasterInterpolationCoordinateConditioningInternal cCoordinateConditioning;
    }

    internal struct LASFilter_BandpassInternal
    {
        [MarshalAs(UnmanagedType.I1)] public bool bApply;
        public double dMinimum;
        public double dMaximum;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct RasterInterpolationColumnInternal
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)] public string sName;
        public RasterBandDataType nDataType;
    }

    internal struct RasterInterpolationColumnsInternal
    {
        public uint columnCount;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public RasterInterpolationColumnInternal[] vColumns;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct RasterInterpolationFileNameInternal
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)] public string sName;
    }

    internal struct RasterInterpolationFileNamesInternal
    {
        public uint fileCount;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public RasterInterpolationFileNameInternal[] vFileNames;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct RasterInterpolationGroupInternal
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)] public string sItem;
        public uint nCount;
    }

    internal struct RasterInterpolationGroupsInternal
    {
        public uint nCount;
        public IntPtr pGroups;
    }

    internal struct InflectionPointsInternal
    {
        public double value;
        public uint colour;
    }

    internal struct RasterCrossSectionDataInternal
    {
        public uint Field;
        public uint Band;
        public uint nCount;
        public IntPtr CrossSectionArr;
    }

    internal struct ClassInfoInternal
    {
        public float LowerBound;
        public float UpperBound;
        public float NewValue;
        [MarshalAs(UnmanagedType.LPWStr)] public string NewLabel;
        public uint NewColor;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct TableRecordInfoInternal
    {
        public uint nClass;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)] public string sLabel;
        public uint nColor;
    }

    internal struct SurfaceAnalysisOptionsInternal
    {
        public CurvatureType nCurvatureType;
        public SlopeType nSlopeType;

        public SurfaceAnalysisOptionsInternal(CurvatureType curvatureType, SlopeType slopeType)
        {
            nCurvatureType = curvatureType;
            nSlopeType = slopeType;
        }
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct ContourStyling
    {
        public uint nBrushPattern;
        public uint nBrushForeColor;
        public uint nBrushBackColor;
        public uint nLinePattern;
        public uint nLineColor;
        public uint nLineWidth;
    }

    /// <summary>
    /// pManualLevels points to nManualLevels ManualContourLevelInternal records owned by the
    /// ContourOptions that made them.
    /// </summary>
    internal struct ContourOptionsInternal
    {
        [MarshalAs(UnmanagedType.I1)] public bool bSeamlessTAB;
        public InterpolationMethod nInterpolationMethod;
        public uint nLevelType;
        public double dSpacing;
        public uint nManualLevels;
        public IntPtr pManualLevels;
        [MarshalAs(UnmanagedType.I1)] public bool bColorFromSourceRaster;
        public uint nMajorStep;
        public ContourStyling cMajorStyle;
        public ContourStyling cMinorStyle;
        [MarshalAs(UnmanagedType.I1)] public bool bLevelRange;
        public double dLevelMinimum;
        public double dLevelMaximum;
        public uint nCoordinateRangeType;
        public double dMinimumX;
        public double dMinimumY;
        public double dMaximumX;
        public double dMaximumY;
        [MarshalAs(UnmanagedType.I1)] public bool bMinimumPolygonArea;
        public double dMinimumPolygonArea;
        [MarshalAs(UnmanagedType.I1)] public bool bAutoRegions;
        public uint nCellCountX;
        public uint nCellCountY;
    }

    internal struct PolygoniseParametersInternals
    {
        [MarshalAs(UnmanagedType.I1)] public bool bFillColorFromSourceRaster;
        [MarshalAs(UnmanagedType.I1)] public bool bOutlineColorFromSourceRaster;
        public uint nUserBreaks;
        public IntPtr pUserBreaks;
    }

    internal struct PolygoniseUserBreakInternal
    {
        public double dMinimum;
        public double dMaximum;
        public ContourStyling cStyle;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct VolumeParametersInternals
    {
        public VolumeMethod nMethod;
        public VolumeAction nAction;
        public double dConstantPlane;
        public RasterInputInternals cSecondaryRaster;
        [MarshalAs(UnmanagedType.I1)] public bool bSpecifyUnits;
        public TeltaTroUnitCode nRasterVerticalUnit;
        public TeltaTroUnitCode nVolumeOutputUnit;
    }
}
