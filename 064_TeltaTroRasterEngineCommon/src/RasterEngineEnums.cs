namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// Result codes of the native raster library that the wrappers test for by name.
    /// </summary>
    internal enum MIRasterResult
    {
        MIR_SUCCESS = 0,
        MIR_ALLOUTOFRANGE = 158
    }

    /// <summary>
    /// When overviews are built on finalisation (bits 0-1 of the finalisation word).
    /// </summary>
    public enum BuildOverviewOption
    {
        None = 0,
        MRR = 1,

        // Members the raster dialogs (067) name; numbered after the ones above.
        AfterRasterCreation = 2,
        Always = 3,
        Build = 4,
        Compressed = 5,
        FlushAndBuildOverviews = 6
    }

    /// <summary>
    /// When statistics are computed on finalisation (bits 2-3 of the finalisation word).
    /// </summary>
    public enum ComputeStatisticsOption
    {
        None = 0,
        MRR = 1,

        // Members the raster dialogs (067) name; numbered after the ones above.
        Always = 2,
        AlwaysCompute = 3,
        Compute = 4,
        Enable = 5
    }

    /// <summary>
    /// Predictive encoding applied to cell data on creation.
    /// </summary>
    public enum EncodingType
    {
        None = 0,

        // Members the raster dialogs (067) name; numbered after the ones above.
        HorizontalLinear = 1,
        HorizontalValue = 2,
        PreviousColumnLinear = 3,
        PreviousColumnValue = 4
    }

    /// <summary>
    /// Kind of an event (time slice) of a field.
    /// </summary>
    public enum EventType
    {
        eventPartial = 1
    }

    /// <summary>
    /// Type of the field written by classification.
    /// </summary>
    public enum ClassificationType
    {
        Classified = 0,
        Numeric = 1,

        // Members the raster dialogs (067) name; numbered after the ones above.
        EqualCount = 2,
        Unique = 3
    }

    /// <summary>
    /// Earth curvature model of viewshed and line-of-sight analysis.
    /// </summary>
    public enum EarthCurvatureModel
    {
        None = 0,

        // Members the raster dialogs (067) name; numbered after the ones above.
        FourThirds = 1,
        NormalAtmosphericRefraction = 2,
        TwoThirds = 3
    }

    /// <summary>
    /// How a raster-to-raster interpolator treats null input cells.
    /// </summary>
    public enum InterpolationNullHandlingMode
    {
        NullHandlingIfInputContainsNull = 0,
        UseNeigbouringValid = 1,
        DefaultNull = 2
    }

    /// <summary>
    /// Edge-detection filter kernels of MIR_FilterEdgeDetection.
    /// </summary>
    public enum APIFilterType
    {
        APIFilterTypeVertical = 0,
        APIFilterTypeHorizontal = 1,
        APIFilterTypePrewitt = 2,
        APIFilterTypeSobel = 3
    }

    /// <summary>
    /// Surface a density (heat map) interpolation produces.
    /// </summary>
    public enum HeatMapType
    {
        HeatMap_Advanced = 0,
        FourSurfaceWeightedAverage = 1,

        // Members the raster dialogs (067) name; numbered after the ones above.
        DensityHeatMap = 2,
        Estimate = 3,
        File = 4,
        PointHeatMap = 5,
        SampleCount = 6,
        SampleDensity = 7,
        WeightedEstimate = 8
    }

    /// <summary>
    /// Cell interpolation of the world point value report.
    /// </summary>
    public enum InterpolationMethod
    {
        InterpolationMethodNearestNeighbor = 0,
        MIR_CUBIC_CONVOLUTION = 1
    }

    /// <summary>
    /// Curvature computed by surface analysis.
    /// </summary>
    public enum CurvatureType
    {
        Profile = 0
    }

    /// <summary>
    /// Which fields and bands a FieldBandFilter selects.
    /// </summary>
    public enum FieldBandFilterMode
    {
        Any = 0,
        Custom = 1,

        // Members the raster dialogs (067) name; numbered after the ones above.
        AllFieldsAllBands = 2,
        MultiFieldMultiBand = 3,
        MultiFieldSingleBand = 4,
        SingleFieldAllBands = 5,
        SingleFieldMultiBand = 6,
        SingleFieldSingleBand = 7,
        SingleFieldSingleOrMultipleBands = 8
    }
}
