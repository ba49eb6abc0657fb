using System;
using System.Runtime.InteropServices;

namespace TeltaTro.RasterEngine.Common
{
	/// <summary>
	/// Interpolation input file types.
	/// </summary>
	public enum RasterInterpolationInputFileType
	{
		/// <summary>
		/// Ascii file delimited by the tab character
		/// </summary>
        [System.ComponentModel.Description("Ascii file delimited by the tab character")]
		ASCII_TAB = 0,
		
		/// <summary>
		/// Ascii file delimited by the space character
		/// </summary>
        [System.ComponentModel.Description("Ascii file delimited by the space character")]
		ASCII_SPACE = 1,
		
		/// <summary>
		/// Ascii file delimited by the comma character
		/// </summary>
        [System.ComponentModel.Description("Ascii file delimited by the comma character")]
		ASCII_CSV = 2,
       
        /// <summary>
		/// LAS or LAZ format file
		/// </summary>
        [System.ComponentModel.Description("LAS or LAZ format file")]
        LAS = 3,

        /// <summary>
		/// Teltatro native TAB format file
		/// </summary>
        [System.ComponentModel.Description("Teltatro native TAB format file")]
        TELTATRO_TAB = 4,

        /// <summary>
		/// Ascii file delimited by a users delimiter character
		/// </summary>
        [System.ComponentModel.Description("Ascii file delimited by a user defined character")]
        ASCII_USER_DELIMITER = 5,

	    // Members the raster dialogs (067) name; numbered after the ones above.
	    ASCII = 6,
	    Esri = 7,
	    Polygon = 8,
	    SemiColonSeparated = 9
	}

	/// <summary>
	/// Interpolation input data definition structure.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
	internal struct RasterInterpolationInputFileInternal
	{
		/// <summary>
		/// The file type.
		/// </summary>
		public UInt32 nType;

		/// <summary>
		/// The complete file and path name.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=1024)]
		public String sFile;
		
		/// <summary>
		/// The number of header rows to ignore.
		/// </summary>
		public UInt32 nHeaderRows;

		/// <summary>
		/// The coordinate system.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=512)]
		public String sCoordinateSystem;

		/// <summary>
		/// The TAB file to use as the polygonal clipping for interpolation.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=1024)]
		public String sSubFile;

		/// <summary>
		/// The index to the field containing the X coordinate.
		/// </summary>
		public Int32 nXFieldIndex;

		/// <summary>
		/// The index to the field containing the Y coordinate.
		/// </summary>
		public Int32 nYFieldIndex;

		/// <summary>
		/// The number of data indexes.
		/// </summary>
		public UInt32 nDataFieldIndexes;
		
		/// <summary>
		/// Data indexes.
		/// </summary>
		public IntPtr pDataFieldIndexes;

		/// <summary>
		/// The Ascii delimiter character.
		/// </summary>
		public char cDelimiter;

		/// <summary>
		/// Data grouping.
		/// </summary>
		public RasterInterpolationGroupingInternal cGrouping;

    };
    
	/// <summary>
	/// Interpolation Stamping method.
	/// </summary>
	public enum RasterInterpolationStampStampingMethod
	{
		/// <summary>
		/// First data value.
		/// </summary>
     		FirstOnly = 0,

		/// <summary>
		/// Last data value.
		/// </summary>
		LastOnly = 1,

		/// <summary>
		/// Sum of the data values.
		/// </summary>
		Sum = 2,

		/// <summary>
		/// Minimum of the data values.
		/// </summary>
		Minimum = 3,

		/// <summary>
		/// Maximum of the data values.
		/// </summary>
		Maximum = 4,

		/// <summary>
		/// Weighted average of the last value and data values.
		/// </summary>
		AverageLastInWeighted = 5,

		/// <summary>
		/// Average of the data values.
		/// </summary>
		Average = 6,

		/// <summary>
		/// Count of the data values.
		/// </summary>
		Count = 7,

	    // Members the raster dialogs (067) name; numbered after the ones above.
	    GridPoint2Cell = 8,
	    Triangulated = 9
	}

	/// <summary>
	/// Stamp data parameters structure.
	/// </summary>
	internal struct RasterInterpolationStampInternal
	{
		/// <summary>
		/// The stamping method.
		/// </summary>
		public UInt32 nStampMethod;

		/// <summary>
		/// Clipping definition.
		/// </summary>
		public RasterInterpolationClipInternal cClip;

		/// <summary>
		/// Smoothing definition.
		/// </summary>
		public RasterInterpolationSmoothingInternal cSmoothing;
	};

	/// <summary>
	/// Interpolation Stamping method.
	/// </summary>
	public enum RasterInterpolationMinimumCurvatureStampingMethod
	{
		/// <summary>
		/// First data value.
		/// </summary>
		FirstOnly = 0,

		/// <summary>
		/// Last data value.
		/// </summary>
		LastOnly = 1,

		/// <summary>
		/// Weighted average of the last value and data values.
		/// </summary>
		AverageLastInWeighted = 2,

		/// <summary>
		/// Average of the data values.
		/// </summary>
		Average = 3,

		/// <summary>
		/// IDW average of the data values.
		/// </summary>
		AverageIDW = 4,

            // Members the raster dialogs (067) name; numbered after the ones above.
            Relax = 5
        }

	/// <summary>
	/// Minimum curvature data parameters structure.
	/// </summary>
	internal struct RasterInterpolationMinimumCurvatureInternal
	{
		/// <summary>
		/// Parameter units type.
		/// </summary>
		public UInt32 nParameterUnitsType;

		/// <summary>
		/// Distance parameter map units code.
		/// </summary>
		public TeltaTroUnitCode nParameterUnitCode;

		/// <summary>
		/// Number of iterations.
		/// </summary>
		public UInt32 nIterations;

		/// <summary>
		/// Percent change to stop iterating.
		/// </summary>
		public Double dPercentChange;

		/// <summary>
		/// Tension factor.
		/// </summary>
		public Double dTension;

		/// <summary>
		/// Stamping method.
		/// </summary>
		public UInt32 nStampMethod;

		/// <summary>
		/// IDW Radius.
		/// </summary>
		public Double dIDWRadius;

		/// <summary>
		/// IDW Range.
		/// </summary>
		public Double dIDWRange;

		/// <summary>
		/// Clipping definition.
		/// </summary>
		public RasterInterpolationClipInternal cClip;

		/// <summary>
		/// Smoothing definition.
		/// </summary>
		public RasterInterpolationSmoothingInternal cSmoothing;
	};

	/// <summary>
	/// Natural neighbour data parameters structure.
	/// </summary>
	internal struct RasterInterpolationNaturalNeighbourIntegrationInternal
	{
		/// <summary>
		/// Parameter units type.
		/// </summary>
		public UInt32 nParameterUnitsType;

		/// <summary>
		/// Distance parameter map units code.
		/// </summary>
		public TeltaTroUnitCode nParameterUnitCode;

		/// <summary>
		/// Maximum search distance.
		/// </summary>
		public Double dMaxSearchDistance;

		/// <summary>
		/// Specify whether gaussian weighted.
		/// </summary>
		[MarshalAs(UnmanagedType.I1)] public Boolean bGaussianDistanceWeighted;

		/// <summary>
		/// Specify whether auto gaussian range.
		/// </summary>
		[MarshalAs(UnmanagedType.I1)] public Boolean bAutoGaussianRange;

		/// <summary>
		/// Gaussian range.
		/// </summary>
		public Double dGaussianRange;

		/// <summary>
		/// Clipping definition.
		/// </summary>
		public RasterInterpolationClipInternal cClip;

		/// <summary>
		/// Smoothing definition.
		/// </summary>
		public RasterInterpolationSmoothingInternal cSmoothing;
	};

	/// <summary>
	/// Nearest neighbour data parameters structure.
	/// </summary>
	internal struct RasterInterpolationNearestNeighbourInternal
	{
		/// <summary>
		/// Parameter units type.
		/// </summary>
		public UInt32 nParameterUnitsType;

		/// <summary>
		/// Distance parameter map units code.
		/// </summary>
		public TeltaTroUnitCode nParameterUnitCode;

		/// <summary>
		/// Maximum search distance.
		/// </summary>
		public Double dMaxSearchDistance;

		/// <summary>
		/// Clipping definition.
		/// </summary>
		public RasterInterpolationClipInternal cClip;

		/// <summary>
		/// Smoothing definition.
		/// </summary>
		public RasterInterpolationSmoothingInternal cSmoothing;
	};

	/// <summary>
	/// Interpolation method.
	/// </summary>
	public enum RasterInterpolationType
	{
		/// <summary>
		/// No particular method: defaults that suit any of them.
		/// </summary>
		Unknown = -1,
		/// <summary>
		/// Triangulation.
		/// </summary>
		Triangulation = 0,

		/// <summary>
		/// Inverse distance weighted.
		/// </summary>
		InverseDistanceWeighted = 1, 

		/// <summary>
		/// Density.
		/// </summary>
		Density = 2,

		/// <summary>
		/// Distance.
		/// </summary>
		Distance = 3,

		/// <summary>
		/// Minimum curvature.
		/// </summary>
		MinimumCurvature = 4,

		/// <summary>
		/// Stamp.
		/// </summary>
		Stamp = 5,

		/// <summary>
		/// Nearest neighbour.
		/// </summary>
		NearestNeighbour = 6,
        
		/// <summary>
		/// Natural Neighbour.
		/// </summary>
		NaturalNeighbour = 7
	};

	/// <summary>
	/// Interpolation parameter units type.
	/// </summary>
	public enum RasterInterpolationParameterUnitsType
	{
		/// <summary>
		/// Cells.
		/// </summary>
		Cell = 0,

		/// <summary>
		/// Distance.
		/// </summary>
		Distance = 1,

            // Members the raster dialogs (067) name; numbered after the ones above.
            Data = 2,
            UnitCode = 3
        }

	/// <summary>
	/// Triangulation data parameters structure.
	/// </summary>
	internal struct RasterInterpolationTriangulationInternal
	{
		/// <summary>
		/// Parameter units type.
		/// </summary>
		public UInt32 nParameterUnitsType;

		/// <summary>
		/// Distance parameter map units code.
		/// </summary>
		public TeltaTroUnitCode nParameterUnitCode;

		/// <summary>
		/// Patch multiplier.
		/// </summary>
		public Byte nPatchMultiplier;

		/// <summary>
		/// Triangle edge constraint distance.
		/// </summary>
		public Double dLongTriangle;

		/// <summary>
		/// Clipping definition.
		/// </summary>
		public RasterInterpolationClipInternal cClip;

		/// <summary>
		/// Smoothing definition.
		/// </summary>
		public RasterInterpolationSmoothingInternal cSmoothing;
	};

	/// <summary>
	/// Search types.
	/// </summary>
	public enum RasterInterpolationSearchType
	{
		/// <summary>
		/// Spherical.
		/// </summary>
		Spherical = 0,

		/// <summary>
		/// Elliptical.
		/// </summary>
		Elliptical = 1,

            // Members the raster dialogs (067) name; numbered after the ones above.
            BallSearch = 2,
            Radius = 3
        }

	/// <summary>
	/// Sector search parameters structure.
	/// </summary>
	internal struct RasterInterpolationSectorInternal
	{
		/// <summary>
		/// Apply.
		/// </summary>
		[MarshalAs(UnmanagedType.I1)] public Boolean bApply;

		/// <summary>
		/// Sector count.
		/// </summary>
		public Int32 nCount;

		/// <summary>
		/// Orientation.
		/// </summary>
		public Double dOrientation;

		/// <summary>
		/// Minimum points in each sector.
		/// </summary>
		public Int32 nMinimumPoints;

		/// <summary>
		/// Maximum points in each sector.
		/// </summary>
		public Int32 nMaximumPoints;

		/// <summary>
		/// Nearest points outside.
		/// </summary>
		[MarshalAs(UnmanagedType.I1)] public Boolean bNearestPoints;

		/// <summary>
		/// Minimum sector count.
		/// </summary>
		public Int32 nMinimumCount;
	};

	/// <summary>
	/// LAS Tree canopy classification rules
	/// </summary>
	public enum TreeCanopyClassRule
	{
		/// <summary>
		/// Ground.
		/// </summary>
        [System.ComponentModel.Description("TreeCanopyClassRule_Ground")]
        Ground = 0,

        /// <summary>
		/// Vegetation.
		/// </summary>
        [System.ComponentModel.Description("TreeCanopyClassRule_Vegetation")]
        Vegetation = 1,

        /// <summary>
		/// Ground and Vegetation.
		/// </summary>
        [System.ComponentModel.Description("TreeCanopyClassRule_GroundAndVegetation")]
        GroundAndVegetation = 2
	}

	/// <summary>
	/// LAS return filter rules
	/// </summary>
	internal struct RasterInterpolationLASFilterInternal
	{
		/// <summary>
		/// Rule for tree canopy calculation.
		/// </summary>
		public UInt32 eRule;

		/// <summary>
		/// Rule for return filter.
		/// </summary>
		public UInt32 eReturnRule;

		/// <summary>
		/// Rule for intensity filter.
		/// </summary>
		public UInt32 eIntensityRule;

		/// <summary>
		/// Class number filter.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
		public Byte[] vnClassNumbers;
	
		/// <summary>
		/// Count of class number filters.
		/// </summary>
		public Byte nClassNumberCount;
	
		/// <summary>
		/// Return Number filter.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
		public Byte[] vnReturnNumbers;
		
		/// <summary>
		/// Count of return number filters.
		/// </summary>
		public Byte returnNumberCount;
	
		/// <summary>
		/// Z filter.
		/// </summary>
		public LASFilter_BandpassInternal cZBandpass;
	
		/// <summary>
		/// Intensity filter.
		/// </summary>
		public LASFilter_BandpassInternal cIntensityBandpass;
	
		/// <summary>
		/// Scan angle filter.
		/// </summary>
		public LASFilter_BandpassInternal cScanAngleBandpass;
	
		/// <summary>
		/// Return count filter.
		/// </summary>
		public Byte returnCount;

		/// <summary>
		/// Return set count filter.
		/// </summary>
		public Byte returnSetCount;

		/// <summary>
		/// Withheld filter.
		/// </summary>
		[MarshalAs(UnmanagedType.I1)] public Boolean withheld;

		/// <summary>
		/// Synthetic filter.
		/// </summary>
		[MarshalAs(UnmanagedType.I1)] public Boolean synthetic;

		/// <summary>
		/// Key point filter.
		/// </summary>
		[MarshalAs(UnmanagedType.I1)] public Boolean keyPoint;

		/// <summary>
		/// Overlap filter.
		/// </summary>
		[MarshalAs(UnmanagedType.I1)] public Boolean overlap;
	};

	/// <summary>
	/// Data operator.
	/// </summary>
	public enum RasterizeOperator
	{
		/// <summary>
		/// First data value
		/// </summary>
        First = 0,
        
		/// <summary>
		/// Last data value
		/// </summary>
		Last = 1,
        
		/// <summary>
		/// Minimum data value
		/// </summary>
		Minimum = 2,
        
		/// <summary>
		/// Maximum data value
		/// </summary>
		Maximum = 3,
        
		/// <summary>
		/// Average data value
		/// </summary>
		Average = 4,

		/// <summary>
		/// Sum of the data values
		/// </summary>
		Sum = 5,

		/// <summary>
		/// Median of the data values
		/// </summary>
		Median = 6,
        
		/// <summary>
		/// Range of the data values
		/// </summary>
		Range = 7
	};

	/// <summary>
	/// Meta data property enumeration.
	/// </summary>
	public enum RasterProperty
	{
		/// <summary>
		/// RasterInfo name.
		/// </summary>
		RasterName = 0,

		/// <summary>
		/// RasterInfo metadata.
		/// </summary>
		RasterMetaData = 1,

		/// <summary>
		/// RasterInfo coordinate system.
		/// </summary>
		RasterCoordinateSystem = 2,

		/// <summary>
		/// RasterInfo color.
		/// </summary>
		RasterColor = 3,

		/// <summary>
		/// FieldInfo name.
		/// </summary>
		FieldName = 4,

		/// <summary>
		/// FieldInfo metadata.
		/// </summary>
		FieldMetaData = 5,

		/// <summary>
		/// FieldInfo transform.
		/// </summary>
		FieldTransform = 6,

		/// <summary>
		/// BandInfo name.
		/// </summary>
		BandName = 7,

		/// <summary>
		/// BandInfo metadata.
		/// </summary>
		BandMetaData = 8,

		/// <summary>
		/// BandInfo unit.
		/// </summary>
		BandUnit = 9,

		/// <summary>
		/// RasterTable name.
		/// </summary>
		TableName = 10,

		/// <summary>
		/// RasterTable field name.
		/// </summary>
		TableFieldName = 11,

		/// <summary>
		/// RasterTable field type.
		/// </summary>
		TableFieldType = 12,

		/// <summary>
		/// RasterTable field metadata.
		/// </summary>
		TableFieldMetaData = 13,

	    // Members the raster dialogs (067) name; numbered after the ones above.
	    HSV = 14,
	    RasterMetadataAttributes = 15,
	    VectorLayerEdgeStyle = 16,
	    VectorLayerFeatureFillStyle = 17,
	    VectorLayerNodeStyle = 18
	};

	/// <summary>
	/// Column order.
	/// </summary>
	public enum XDirectionOrder
	{
		/// <summary>
		/// West to east; left to right.
		/// </summary>
		WestToEast = 0,

		/// <summary>
		/// East to west; right to left.
		/// </summary>
		EastToWest = 1
        }

	/// <summary>
	/// Row order.
	/// </summary>
	public enum YDirectionOrder
	{
		/// <summary>
		/// South to north; bottom to top.
		/// </summary>
		SouthToNorth = 0,

		/// <summary>
		/// North to south; top to bottom.
		/// </summary>
		NorthToSouth = 1
        }

	/// <summary>
	/// Real number representation.
	/// </summary>
	public enum RealNumberRepresentation
	{
		/// <summary>
		/// Fractional numbers.
		/// </summary>
		Fraction = 0,

		/// <summary>
		/// Decimal numbers.
		/// </summary>
		Decimal = 1
        }

	/// <summary>
	/// Interpolation output parameters structure.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
	internal struct RasterInterpolationOutputInternal
	{
		/// <summary>
		/// Complete file and path name.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=1024)]
		public String sFile;

		/// <summary>
		/// Raster driver string identifer.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=64)]
		public String sDriverId;

		/// <summary>
		/// True if the output data type is automatically determined by the driver.
		/// </summary>
		[MarshalAs(UnmanagedType.I1)] public Boolean bAutoDataType;

		/// <summary>
		/// The number of output data types.
		/// </summary>
		public Int32 nDataTypes;

		/// <summary>
		/// Data types.
		/// </summary>
		public IntPtr pDataTypes;

		/// <summary>
		/// Output coordinate system.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=512)]
		public String sCoordinateSystem;

		/// <summary>
		/// True if the band interleaved is allowed.
		/// </summary>
		[MarshalAs(UnmanagedType.I1)] public Boolean bAllowMutliBand;
	};

	/// <summary>
	/// Interpolation parameters structure.
	/// </summary>
	internal struct RasterInterpolationParametersInternal
	{
		/// <summary>
		/// The general preferences.
		/// </summary>
		public RasterInterpolationPreferencesInternal cPreferences;

		/// <summary>
		/// The input data parameters.
		/// </summary>
		public RasterInterpolationInputInternal cInput;

		/// <summary>
		/// The ouput data parameters.
		/// </summary>
		public RasterInterpolationOutputInternal cOutput;

		/// <summary>
		/// The geometry used to clip the data.
		/// </summary>
		public RasterInterpolationGeometryInternal cGeometry;
	};

	/// <summary>
	/// Reclassification information.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
	internal struct ReclassInfoInternal
	{
		/// <summary>
		/// Old raster value label.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=255)]
		public String OldLabel;

		/// <summary>
		/// Old raster value.
		/// </summary>
		public UInt32 OldValue;

		/// <summary>
		/// New raster value label.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=255)]
		public String NewLabel;

		/// <summary>
		/// New raster value.
		/// </summary>
		public UInt32 NewValue;

		/// <summary>
		/// Force new raster value to null.
		/// </summary>
		[MarshalAs(UnmanagedType.I1)] public Boolean  SetNull;

		/// <summary>
		/// New raster value color (includes transparency).
		/// </summary>
		public ColorInfo NewColor;
	};

	/// <summary>
	/// Histogram structure.
	/// </summary>
	internal struct SMIRasterHistogram
	{
		/// <summary>
		/// Number of bins in this histogram.
		/// </summary>
		public UInt32 nBinCount;

		/// <summary>
		/// Bins.
		/// </summary>
		public IntPtr pvcBins;
	};

	/// <summary>
	/// Statistics mode.
	/// </summary>
	public enum RasterStatisticsMode : uint
	{
		/// <summary>
		/// None.
		/// </summary>
		None = 0,
        
		/// <summary>
		/// Count only statistics.
		/// </summary>
		Count = 1,
        
		/// <summary>
		/// Basic statistics.
		/// </summary>
		Basic = 2,
        
		/// <summary>
		/// Intermediate statistics.
		/// </summary>
		Intermediate = 3,
        
		/// <summary>
		/// advanced statistics.
		/// </summary>
		Advanced = 4,

	    // Members the raster dialogs (067) name; numbered after the ones above.
	    Approximate = 5,
	    AverageSearchable = 6,
	    Common = 7,
	    Compute = 8,
	    ComputedQuick = 9,
	    Continuous = 10,
	    Default = 11,
	    Estimate = 12,
	    Exact = 13,
	    Float = 14,
	    FromRaster = 15,
	    Full = 16,
	    IncludingOverviews = 17,
	    IncludingOverviewsForceMmrSave = 18,
	    LoadOrCreate = 19,
	    MemoryMappedFile = 20,
	    StatisticsAndDisplayComposition = 21,
	    StatisticsAndHistogram = 22,
	    StatisticsForAllBands = 23
	};

	/// <summary>
	/// Raster statistics structure.
	/// </summary>
	internal struct SMIRasterStatistics
	{
		/// <summary>
		/// Total number of pixels in raster.
		/// </summary>
		public UInt64 nSampleCount;
        
		/// <summary>
		/// Number of valid pixels (not null, not out of bounds).
		/// </summary>
		public UInt64 nValidSampleCount;
        
		/// <summary>
		/// Number of invalid pixels (null or out of bounds).
		/// </summary>
		public UInt64 nInvalidSampleCount;
        
		/// <summary>
		/// Number of invalid pixels due to numbers that are out of bounds.
		/// </summary>
		public UInt64 nInvalidNumberCount;
        
		/// <summary>
		/// Number of unused cells (incomplete internal tiles).
		/// </summary>
		public UInt64 nEmptySampleCount;
        
		/// <summary>
		/// Number of null pixels per band properties.
		/// </summary>
		public UInt64 nNullSampleCount;
        
		/// <summary>
		/// Minimum cell number for x dimension.
		/// </summary>
		public Int64 nValidCellMinX;
        
		/// <summary>
		/// Minimum cell number for y dimension.
		/// </summary>
		public Int64 nValidCellMinY;
        
		/// <summary>
		/// Maximum cell number for x dimension.
		/// </summary>
		public Int64 nValidCellMaxX;
        
		/// <summary>
		/// Maximum cell number for y dimension.
		/// </summary>
		public Int64 nValidCellMaxY;
        
		/// <summary>
		/// Minimum value.
		/// </summary>
		public Double dMin;
        
		/// <summary>
		/// Maximum value.
		/// </summary>
		public Double dMax;
        
		/// <summary>
		/// Mean.
		/// </summary>
		public Double dMean;
        
		/// <summary>
		/// Variance.
		/// </summary>
		public Double dVariance;
        
		/// <summary>
		/// Standard deviation.
		/// </summary>
		public Double dStdDev;
        
		/// <summary>
		/// Signal to noise.
		/// </summary>
		public Double dSignal2Noise;
        
		/// <summary>
		/// Area, considering resolution of band.
		/// </summary>
		public Double dArea;
        
		/// <summary>
		/// Straight histogram.
		/// </summary>
		public SMIRasterHistogram cHistogram;
        
		/// <summary>
		/// Equal width histogram.
		/// </summary>
		public SMIRasterHistogram cEwHistogram;
        
		/// <summary>
		/// Lower Quartile.
		/// </summary>
		public Double dLowerQuartile;
        
		/// <summary>
		/// Upper Quartile.
		/// </summary>
		public Double dUpperQuartile;
        
		/// <summary>
		/// Inter Quartile Range.
		/// </summary>
		public Double dInterQuartileRange;
        
		/// <summary>
		/// Median.
		/// </summary>
		public Double dMedian;
        
		/// <summary>
		/// Mode.
		/// </summary>
		public Double dMode;
        
		/// <summary>
		/// Number of valid pixels found in the source raster used to search cell center values.
		/// </summary>
		public UInt64 nC2CSampleCount;
        
		/// <summary>
		/// Minimum value foung by searching for value at cell center in a source raster.
		/// </summary>
		public Double dC2CMin;
        
		/// <summary>
		/// Maximum value foung by searching for value at cell center in another source raster.
		/// </summary>
		public Double dC2CMax;
        
		/// <summary>
		/// Mean value computed by averaging the values found by searching for values at cell center values in a source raster.
		/// </summary>
		public Double dC2CMean;
        
		/// <summary>
		/// Variance computed by using the values found by searching for values at cell center values in a source raster.
		/// </summary>
		public Double dC2CVariance;
        
		/// <summary>
		/// Standard deviationb computed by using the values found by searching for values at cell center values in another source raster.
		/// </summary>
		public Double dC2CStdDev;
        
		/// <summary>
		/// Statistics mode used.
		/// </summary>
		public RasterStatisticsMode nStatsMode;
	};

	/// <summary>
	/// Foreground value type.
	/// </summary>
	public enum RasterizeForegroundValueType
	{
		/// <summary>
		/// Undefined value.
		/// </summary>
		Null = 0,
        
		/// <summary>
		/// A fixed value.
		/// </summary>
		FixedValue = 1,
        
		/// <summary>
		/// Value from a column.
		/// </summary>
		FromColumn = 2
	};

	/// <summary>
	/// Slope types.
	/// </summary>
	public enum SlopeType
	{
		/// <summary>
		/// Degree.
		/// </summary>
		Degree = 0,

		/// <summary>
		/// Percentage.
		/// </summary>
		Percentage = 1
	};

	/// <summary>
	/// Variant array structure.
	/// </summary>
	internal struct VariantArrayInternal
	{
		/// <summary>
		/// Size of variant.
		/// </summary>
		public Byte nSize;

		/// <summary>
		/// The variant.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=256,
        ArraySubType=UnmanagedType.Struct)]
		public VariantInternal[] vVariant;
	};

	/// <summary>
	/// Variant data type.
	/// </summary>
	internal struct VariantInternal
	{
		/// <summary>
		/// Data type.
		/// </summary>
		public RasterBandDataType nType;
        
		/// <summary>
		/// Size of data.
		/// </summary>
		public Byte nSize;

		/// <summary>
		/// Data.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=256)]
		public Byte[] ucData;
	};

	/// <summary>
	/// Surface analysis generation types.
	/// </summary>
	public enum SurfaceAnalysisType
	{
		/// <summary>
		/// Slope.
		/// </summary>
		Slope = 0,

		/// <summary>
		/// Aspect.
		/// </summary>
		Aspect = 1,

		/// <summary>
		/// Curvature.
		/// </summary>
		Curvature = 2
	};

	/// <summary>
	/// Undeview interpolation types.
	/// </summary>
	public enum UnderviewInterpolation
	{
		/// <summary>
		/// None.
		/// </summary>
		None = 0,

		/// <summary>
		/// Nearest neighbor.
		/// </summary>
		Nearest = 1,

		/// <summary>
		/// Linear.
		/// </summary>
		Linear = 2,

		/// <summary>
		/// Cubic by operator.
		/// </summary>
		CubicOperator = 3,

		/// <summary>
		/// Cubic.
		/// </summary>
		Cubic = 4
	};

	/// <summary>
	/// Level information structure.
	/// </summary>
	internal struct RasterLevelProps
	{
		/// <summary>
		/// Size of a cell in map unit.
		/// </summary>
		public Int32 nResolution;

		/// <summary>
		/// Minimum Cell bounding box x value.
		/// </summary>
		public Int64 nCellBBoxXMin;

		/// <summary>
		/// Minimum Cell bounding box y value.
		/// </summary>
		public Int64 nCellBBoxYMin;

		/// <summary>
		/// Maximum Cell bounding box x value.
		/// </summary>
		public Int64 nCellBBoxXMax;

		/// <summary>
		/// Maximum Cell bounding box y value.
		/// </summary>
		public Int64 nCellBBoxYMax;

		/// <summary>
		/// Data state.
		/// </summary>
		public LevelInfoStateInternal DataState;
	};
    
	/// <summary>
	/// Raster information structure
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
	internal struct RasterProps
	{
		/// <summary>
		/// Major version number.
		/// </summary>
		public Int32 nMajorVersion;

		/// <summary>
		/// Minor version number.
		/// </summary>
		public Int32 nMinorVersion;

		/// <summary>
		/// The name of the raster.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=256)]
		public String sName;

		/// <summary>
		/// Complete name of the file including path.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=1024)]
		public String sFileName;

		/// <summary>
		/// Driver ID.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=256)]
		public Byte[] sDriverID;

		/// <summary>
		/// Columns.
		/// </summary>
		public UInt64 nColumns;

		/// <summary>
		/// Rows.
		/// </summary>
		public UInt64 nRows;

		/// <summary>
		/// Coordinate System.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=512)]
		public String sCoordinateSystem;

		/// <summary>
		/// Underview Updateable Map Size in x dimension.
		/// </summary>
		public UInt32 nUnderviewMapSizeX;

		/// <summary>
		/// Underview Updateable Map Size in y dimension.
		/// </summary>
		public UInt32 nUnderviewMapSizeY;

		/// <summary>
		/// Underview Updateable Map Tile Size in x dimension.
		/// </summary>
		public UInt32 nUnderviewTileSizeX;

		/// <summary>
		/// Underview Updateable Map Tile Size in y dimension.
		/// </summary>
		public UInt32 nUnderviewTileSizeY;

		/// <summary>
		/// Base Updateable Map Size in x dimension.
		/// </summary>
		public UInt32 nBaseMapSizeX;

		/// <summary>
		/// Base Updateable Map Size in y dimension.
		/// </summary>
		public UInt32 nBaseMapSizeY;

		/// <summary>
		/// Base Updateable Map Tile Size in x dimension.
		/// </summary>
		public UInt32 nBaseTileSizeX;

		/// <summary>
		/// Base Updateable Map Tile Size in y dimension.
		/// </summary>
		public UInt32 nBaseTileSizeY;

		/// <summary>
		/// Overview Updateable Map Size in x dimension.
		/// </summary>
		public UInt32 nOverviewMapSizeX;

		/// <summary>
		/// Overview Updateable Map Size in y dimension.
		/// </summary>
		public UInt32 nOverviewMapSizeY;

		/// <summary>
		/// Overview Updateable Map Tile Size in x dimension.
		/// </summary>
		public UInt32 nOverviewTileSizeX;

		/// <summary>
		/// Overview Updateable Map Tile Size in y dimension.
		/// </summary>
		public UInt32 nOverviewTileSizeY;

		/// <summary>
		/// The XML metadata.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=16384)]
		public String sXMLMetaData;

		/// <summary>
		/// Data state.
		/// </summary>
		public RasterInfoStateInternal DataState;
    };

	/// <summary>
	/// Progress options to pause, resume or cancel while running on a thread in the API.
	/// </summary>
	public enum RasterOperationProgress
	{
		/// <summary>
		/// Pause operation.
		/// </summary>
		Pause = 0,

		/// <summary>
		/// Resume operation.
		/// </summary>
		Resume = 1,

		/// <summary>
		/// Cancel operation.
		/// </summary>
		Cancel = 2
        }

	/// <summary>
	/// Resample method.
	/// </summary>
	public enum RasterResampleMethod
	{
		/// <summary>
		/// Nearest neighbour.
		/// </summary>
		Nearest = 0,

		/// <summary>
		/// Bilinear neighbour.
		/// </summary>
		Bilinear = 1,

		/// <summary>
		/// Cubic.
		/// </summary>
		Bicubic = 2
	};

	/// <summary>
	/// Table field type.
	/// </summary>
	public enum TableFieldType
	{
		/// <summary>
		/// The class column.
		/// </summary>
		Class = 0,

		/// <summary>
		/// The value column.
		/// </summary>
		Value = 1,

		/// <summary>
		/// The color column.
		/// </summary>
		Color = 2,

		/// <summary>
		/// The label column.
		/// </summary>
		Label = 3,

		/// <summary>
		/// The data column.
		/// </summary>
		Data = 4,
		/// <summary>
		/// Red component column. The values continue after Data = 4, and anything converting these
		/// members to or from integers depends on ColorR, ColorG and ColorB staying at 5, 6 and 7.
		/// </summary>
		ColorR = 5,
		/// <summary>
		/// Green component column. Inserting a member ahead of it would shift its value and every
		/// value after it.
		/// </summary>
		ColorG = 6,
		/// <summary>
		/// Blue component column. It is the last member, so any new field type added after it can
		/// take the next value without renumbering.
		/// </summary>
		ColorB = 7,

	    // Members the raster dialogs (067) name; numbered after the ones above.
	    BlueColor = 8,
	    GreenColor = 9,
	    RedColor = 10,
	    Unspecified = 11
	};
  
    /// <summary>
	/// Underview warping transform type.
	/// </summary>
	public enum WarpTransformType
	{
		/// <summary>
		/// Automatically computes the number of GCP's required and uses the best fit (default).
		/// </summary>
		Auto = -1,

		/// <summary>
		/// conformal transformation (preserves shape)
		/// </summary>
		Conformal = 0,
        
		/// <summary>
		/// affine transformation (preserves parallel lines only)
		/// </summary>
		Affine = 1,
        
		/// <summary>
		/// projective transformation (preserves straight lines)
		/// </summary>
		Projective = 2,
        
		/// <summary>
		/// polynomial transformation, order 2
		/// </summary>
		Polynomial_O2 = 3,

		/// <summary>
		/// conformal polynomial transformation, order 2
		/// </summary>
		Conformal_Polynomial_O2 = 4,

		/// <summary>
		/// polynomial transformation, order 3
		/// </summary>
		Polynomial_O3 = 5
	};

	/// <summary>
	/// Iteration intensity.
	/// </summary>
	public enum RasterInterpolationIterationIntensity
	{
		/// <summary>
		/// Minimum.
		/// </summary>
		Minimum = 0,

		/// <summary>
		/// VeryLow.
		/// </summary>
		VeryLow = 1,

		/// <summary>
		/// Low.
		/// </summary>
		Low = 2,

		/// <summary>
		/// Normal.
		/// </summary>
		Normal = 3,

		/// <summary>
		/// High.
		/// </summary>
		High = 4,

		/// <summary>
		/// VeryHigh.
		/// </summary>
		VeryHigh = 5,

		/// <summary>
		/// Maximum.
		/// </summary>
		Maximum = 6
	};

	/// <summary>
	/// RasterChanged-argument type of volume dialog.
	/// </summary>
	public enum VolumeAction
	{
		/// <summary>
		/// Volume above raster.
		/// </summary>
		AboveRaster = 0,

		/// <summary>
		/// Volume below raster.
		/// </summary>
		BelowRaster = 1,

		/// <summary>
		/// Volume between rasters.
		/// </summary>
		BetweenRasters = 2,

	    // Members the raster dialogs (067) name; numbered after the ones above.
	    OutputConstantAsArea = 3
	};

	/// <summary>
	/// Volume method.
	/// </summary>
	internal enum VolumeMethod
	{
		/// <summary>
		/// Over constant plane.
		/// </summary>
		ContantPlane = 0,

		/// <summary>
		/// Between rasters.
		/// </summary>
		BetweenRasters = 1
	};

	/// <summary>
	/// Classification mode
	/// </summary>
	public enum ViewshedClassification
	{
		/// <summary>
		/// No classification
		/// </summary>
		None = 0,

		/// <summary>
		/// Visible/Shadowed
		/// </summary>
		Two = 1,

		/// <summary>
		/// Visible/Masked/Shadowed
		/// </summary>
		Three = 2
	};

	/// <summary>
	/// Common viewshed analysis parameters.
	/// </summary>
	internal struct ViewshedCommonParametersInternal
	{
		/// <summary>
		/// True if to specify the measurement unit of the caller's parameters.
		/// Default is false.
		/// </summary>
		[MarshalAs(UnmanagedType.I1)] public Boolean SpecifyParameterUnit;

		/// <summary>
		/// The measurement unit of all measurable parameters.
		/// Applicable only if SpecifyParameterUnit is true.
		/// </summary>
		public TeltaTroUnitCode ParameterUnit;

		/// <summary>
		/// True if user specifies the measurement unit for raster's vertical values.
		/// Default is false.
		/// </summary>
		[MarshalAs(UnmanagedType.I1)]
		public Boolean SpecifyRasterVerticalUnit;

		/// <summary>
		/// The measurement unit of all vertical measurements of the raster.
		/// Applicable only if SpecifyRasterVerticalUnit is true.
		/// </summary>
		public TeltaTroUnitCode RasterVerticalUnit;

		/// <summary>
		/// This offset will be added to all viewpoint's base height.
		/// </summary>
		public Double Offset;

		/// <summary>
		/// The model used for earth curvature consideration.
		/// </summary>
		public Int32 EarthCurvatureModel;

		/// <summary>
		/// True to output the visibility output file colored by class.
		/// Parameter Classification cannot be set to Standard with this set to true.
		/// Default to false.
		/// </summary>
		[MarshalAs(UnmanagedType.I1)] public Boolean OutputClassifiedRaster;

		/// <summary>
		/// True to enable complex calculation with more accuracy, but is slower.
		/// Default to true.
		/// </summary>
		[MarshalAs(UnmanagedType.I1)] public Boolean ComplexCalculation;

		/// <summary>
		/// True to compute all cells apart from those in sectors and outside elevation raster bounds as visible.
		/// These cells will be NULL without this option.
		/// </summary>
		[MarshalAs(UnmanagedType.I1)] public Boolean FillNullCellsOutside;

		/// <summary>
		/// True to have visibility format raster data clipped to radii
		/// </summary>
		[MarshalAs(UnmanagedType.I1)] public Boolean ClipToRadii;

		/// <summary>
		/// True to useSmoothFilter to smooth the analysis.
		/// </summary>
		[MarshalAs(UnmanagedType.I1)] public Boolean UseSmooth;

		/// <summary>
		/// Size of low-pass filter to perform smoothing on.
		/// </summary>
		public Int32 FilterSize;

		/// <summary>
		/// The classification mode.
		/// </summary>
		public Int32 Classification;
	};

	/// <summary>
	/// Single tower parameters structure.
	/// </summary>
	internal struct ViewshedSingleTowerParametersInternal
	{
		/// <summary>
		/// X coordinate of the single viewpoint. This struct has no StructLayout attribute, so it
		/// uses the C# default of sequential layout: fields reach native code in declaration order.
		/// Reordering, adding or removing any field here changes the layout the native side reads.
		/// </summary>
		public Double OriginX;
		/// <summary>
		/// Y coordinate of the single viewpoint. It pairs with OriginX to give the centre that
		/// Radius and MinimumRadius are measured from.
		/// </summary>
		public Double OriginY;
		/// <summary>
		/// Outer radius of the analysis around the origin. Unlike the multiple-tower parameters,
		/// there is no flag here to choose between a constant and a table field, so this value
		/// always applies.
		/// </summary>
		public Double Radius;
		/// <summary>
		/// Height of the viewpoint. The Offset from the common viewshed parameters is added to this
		/// base height.
		/// </summary>
		public Double ViewPointHeight;
		/// <summary>
		/// True if the swept area is to be considered. Marshalled as a single byte, so the native
		/// field must be a one-byte boolean. A wider native type would misalign every field after
		/// it.
		/// </summary>
		[MarshalAs(UnmanagedType.I1)] public Boolean UseSweep;
		/// <summary>
		/// Azimuth at which the sweep is centred or starts. Applicable only if UseSweep is true.
		/// </summary>
		public Double SweepAzimuth;
		/// <summary>
		/// Angular width of the sweep. Applicable only if UseSweep is true.
		/// </summary>
		public Double SweepAngle;
		/// <summary>
		/// True if visibility is to be limited by vertical angle. Marshalled as a single byte like
		/// the other flags in this struct. The marshaller pads before the following Double, so this
		/// padding must match the native layout.
		/// </summary>
		[MarshalAs(UnmanagedType.I1)] public Boolean LimitVerticalAngles;
		/// <summary>
		/// Lowest vertical angle that is considered. Applicable only if LimitVerticalAngles is
		/// true.
		/// </summary>
		public Double MinimumVerticalAngle;
		/// <summary>
		/// Highest vertical angle that is considered. Applicable only if LimitVerticalAngles is
		/// true.
		/// </summary>
		public Double MaximumVerticalAngle;
		/// <summary>
		/// True if a minimum radius is to be applied around the origin. Marshalled as a single
		/// byte.
		/// </summary>
		[MarshalAs(UnmanagedType.I1)] public Boolean UseMinimumRadius;
		/// <summary>
		/// Inner radius around the origin. Applicable only if UseMinimumRadius is true.
		/// </summary>
		public Double MinimumRadius;
		/// <summary>
		/// True to enable variation of refractivity in the visibility calculation. Marshalled as a
		/// single byte.
		/// </summary>
		[MarshalAs(UnmanagedType.I1)] public Boolean UseRefractivity;
		/// <summary>
		/// Refractivity value used in the calculation. Applicable only if UseRefractivity is true.
		/// This is the last field, so new fields can only be appended here, after the native
		/// structure gains the same field in the same position.
		/// </summary>
		public Double Refractivity;
	};

	/// <summary>
	/// Multiple tower parameters structure.
	/// </summary>
	internal struct ViewshedMultipleTowerParametersInternal
	{
		/// <summary>
		/// File path to table input file.
		/// </summary>
		[MarshalAs(UnmanagedType.LPWStr)]
		public String TABFilePath;

		/// <summary>
		/// Calculate visibility count per cell rather than a count.
		/// Default to True.
		/// </summary>
		[MarshalAs(UnmanagedType.I1)] public Boolean ComputeVisibilityCount;

		#region Sweep Parameters
		/// <summary>
		/// True if swept area is to be considered.
		/// Default is false.
		/// </summary>
		[MarshalAs(UnmanagedType.I1)] public Boolean UseSweep;

		/// <summary>
		/// True if the table to use a single constant for sweep azimuth instead of fetching from the table at the corresponding row.
		/// Applicable only if UseSweep is true.
		/// </summary>
		[MarshalAs(UnmanagedType.I1)] public Boolean UseConstantSweepAzimuth;

		/// <summary>
		/// The constant value for all sweep azimuth of towers.
		/// Applicable only if UseSweep and UseConstantSweepAzimuth are true.
		/// </summary>
		public Double ConstantSweepAzimuth;

		/// <summary>
		/// The zero based field index to fetch sweep azimuth values from in each row in the input table.
		/// Use -1 to not specify it.
		/// Applicable only if UseSweep is true.
		/// </summary>
		public Int32 SweepAzimuthTABFieldIndex;

		/// <summary>
		/// True if the table to use a single constant for sweep angle instead of fetching from the table at the corresponding row.
		/// Applicable only if UseSweep is true.
		/// </summary>
		[MarshalAs(UnmanagedType.I1)] public Boolean UseConstantSweepAngle;

		/// <summary>
		/// The constant value for all sweep angle of towers.
		/// Applicable only if UseSweep and UseConstantSweepAngle are true.
		/// </summary>
		public Double ConstantSweepAngle;

		/// <summary>
		/// The zero based field index to fetch sweep angle values from in each row in the input table.
		/// Use -1 to not specify it.
		/// Applicable only if UseSweep is true.
		/// </summary>
		public Int32 SweepAngleTABFieldIndex;
		#endregion

		#region Vertical Angle Parameters
		/// <summary>
		/// True if intervisibility between towers and cells is to be limited by vertical angle.
		/// Default is false.
		/// </summary>
		[MarshalAs(UnmanagedType.I1)] public Boolean LimitVerticalAngles;

		/// <summary>
		/// True if the table to use a single constant for minimum vertical angle instead of fetching from the table at the corresponding row.
		/// Applicable only if LimitVerticalAngles is true.
		/// </summary>
		[MarshalAs(UnmanagedType.I1)] public Boolean UseConstantMinimumVerticalAngle;

		/// <summary>
		/// The constant value for all minimum vertical angle of towers.
		/// Applicable only if LimitVerticalAngles and UseConstantMinimumVerticalAngle are true.
		/// </summary>
		public Double ConstantMinimumVerticalAngle;

		/// <summary>
		/// The zero based field index to fetch minimum vertical angle values from in each row in the input table.
		/// Use -1 to not specify it.
		/// Applicable only if LimitVerticalAngles is true.
		/// </summary>
		public Int32 MinimumVerticalAngleTABFieldIndex;

		/// <summary>
		/// True if the table to use a single constant for maximum vertical angle instead of fetching from the table at the corresponding row.
		/// Applicable only if LimitVerticalAngles is true.
		/// </summary>
		[MarshalAs(UnmanagedType.I1)] public Boolean UseConstantMaximumVerticalAngle;

		/// <summary>
		/// The constant value for all maximum vertical angle of towers.
		/// Applicable only if LimitVerticalAngles and UseConstantMaximumVerticalAngle are true.
		/// </summary>
		public Double ConstantMaximumVerticalAngle;

		/// <summary>
		/// The zero based field index to fetch maximum vertical angle values from in each row in the input table.
		/// Use -1 to not specify it.
		/// Applicable only if LimitVerticalAngles is true.
		/// </summary>
		public Int32 MaximumVerticalAngleTABFieldIndex;
		#endregion

		#region Minimum Radius Parameters
		/// <summary>
		/// True if to use minimum radius for tower-cell intervisibility.
		/// Default is false.
		/// </summary>
		[MarshalAs(UnmanagedType.I1)] public Boolean UseMinimumRadius;

		/// <summary>
		/// True if the table to use a single constant for minimum radius instead of fetching from the table at the corresponding row.
		/// Applicable only if UseMinimumRadius is true.
		/// </summary>
		[MarshalAs(UnmanagedType.I1)] public Boolean UseConstantMinimumRadius;

		/// <summary>
		/// The constant value for all minimum radius of towers.
		/// Applicable only if UseMinimumRadius and UseConstantMinimumRadius are true.
		/// </summary>
		public Double ConstantMinimumRadius;

		/// <summary>
		/// The zero based field index to fetch minimum radius values from in each row in the input table.
		/// Use -1 to not specify it.
		/// Applicable only if UseMinimumRadius is true.
		/// </summary>
		public Int32 MinimumRadiusTABFieldIndex;
		#endregion

		#region Radius Parameters
		/// <summary>
		/// True if the table to use a single constant for radius instead of fetching from the table at the corresponding row.
		/// </summary>
		[MarshalAs(UnmanagedType.I1)] public Boolean UseConstantRadius;

		/// <summary>
		/// The constant value for all radius of towers.
		/// Applicable only if UseConstantRadius is true.
		/// </summary>
		public Double ConstantRadius;

		/// <summary>
		/// The zero based field index to fetch radius values from in each row in the input table.
		/// Use -1 to not specify it.
		/// </summary>
		public Int32 RadiusTABFieldIndex;
		#endregion

		#region View Point Height Parameters
		/// <summary>
		/// True if the table to use a single constant for view point height instead of fetching from the table at the corresponding row.
		/// Default is false.
		/// </summary>
		[MarshalAs(UnmanagedType.I1)] public Boolean UseConstantViewPointHeight;

		/// <summary>
		/// The constant value for all view point height of towers.
		/// Applicable only if UseConstantViewPointHeight is true.
		/// </summary>
		public Double ConstantViewPointHeight;

		/// <summary>
		/// The zero based field index to fetch view point height values from in each row in the input table.
		/// Use -1 to not specify it.
		/// Applicable only if UseConstantViewPointHeight is false.
		/// </summary>
		public Int32 ViewPointHeightTABFieldIndex;
		#endregion

		#region Refractivity Parameters
		/// <summary>
		/// True to enable variation of refractivity in intervisibility calculations.
		/// Default is false.
		/// </summary>
		[MarshalAs(UnmanagedType.I1)] public Boolean UseRefractivity;

		/// <summary>
		/// True if the table to use a single constant for refractivity instead of fetching from the table at the corresponding row.
		/// Applicable only if UseRefractivity is true.
		/// </summary>
		[MarshalAs(UnmanagedType.I1)] public Boolean UseConstantRefractivity;

		/// <summary>
		/// The constant value for all refractivity of towers.
		/// Applicable only if UseRefractivity and UseConstantRefractivity are true.
		/// </summary>
		public Double ConstantRefractivity;

		/// <summary>
		/// The zero based field index to fetch refractivity values from in each row in the input table.
		/// Use -1 to not specify it.
		/// Applicable only if UseRefractivity is true.
		/// </summary>
		public Int32 RefractivityTABFieldIndex;
		#endregion
	};

  }
