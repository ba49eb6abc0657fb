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
        MRR = 1
    }

    /// <summary>
    /// When statistics are computed on finalisation (bits 2-3 of the finalisation word).
    /// </summary>
    public enum ComputeStatisticsOption
    {
        None = 0,
        MRR = 1
    }

    /// <summary>
    /// Predictive encoding applied to cell data on creation.
    /// </summary>
    public enum EncodingType
    {
        None = 0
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
        Numeric = 1
    }

    /// <summary>
    /// Earth curvature model of viewshed and line-of-sight analysis.
    /// </summary>
    public enum EarthCurvatureModel
    {
        None = 0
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
        FourSurfaceWeightedAverage = 1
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
        Custom = 1
    }
}
