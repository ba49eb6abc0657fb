using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.ViewModels.Gridding;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// The gridding methods; each is shown in the dialog of its group.
    /// </summary>
    public enum GridCreationMethodTypes : byte
    {
        [GriddingOptionFilter(GriddingOptionGroup.Interpolation)]
        InverseDistanceWeighting,
        [GriddingOptionFilter(GriddingOptionGroup.Interpolation)]
        Triangulation,
        [GriddingOptionFilter(GriddingOptionGroup.Interpolation)]
        MinimumCurvature,
        [GriddingOptionFilter(GriddingOptionGroup.Interpolation)]
        NaturalNeighbor,
        [GriddingOptionFilter(GriddingOptionGroup.Assignment)]
        NearestNeighbor,
        [GriddingOptionFilter(GriddingOptionGroup.Assignment)]
        Stamp,
        [GriddingOptionFilter(GriddingOptionGroup.Assignment)]
        DataPointSeparation,
        [GriddingOptionFilter(GriddingOptionGroup.Heatmap)]
        DataDensity,
        [GriddingOptionFilter(GriddingOptionGroup.Heatmap)]
        Estimate,
        [GriddingOptionFilter(GriddingOptionGroup.Heatmap)]
        WeightedEstimate,
        [GriddingOptionFilter(GriddingOptionGroup.Heatmap)]
        SampleCount,
        [GriddingOptionFilter(GriddingOptionGroup.Heatmap)]
        SampleDensity,
        [GriddingOptionFilter(GriddingOptionGroup.LidarAnalysis)]
        ElevationModel,
        [GriddingOptionFilter(GriddingOptionGroup.LidarAnalysis)]
        TreeCanopyAnalysis
    }

    /// <summary>
    /// Search area of the gridding methods: a circle of radius DistanceX, or an ellipse of radii
    /// DistanceX and DistanceY turned by the search angle.
    /// </summary>
    public enum GriddingSearchModes : byte
    {
        Spherical,
        Elliptical
    }
}
