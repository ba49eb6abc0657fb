using System;

namespace TeltaTro.RasterEngine.UI
{
    /// <summary>
    /// The help topics the raster dialogs open. Each gridding method has one named after it with
    /// "Details" appended (see GriddingOptionFilterHelper.GetHelpTopicId).
    /// </summary>
    public enum HelpTopic
    {
        Default,
        ClassifyDetails,
        ColorDetails,
        ConvertDetails,
        CreateRasterDetails,
        CreateVRTDetails,
        CrossSectionWindow,
        HeatmapAdvancedDetails,
        HillShadingDetails,
        ImportAsciiDetails,
        InfoDetails,
        LineOfSight,
        LoSCrossectionWindow,
        Profiling,
        VolumeDetails,
        quickheatmapprodb,
        InverseDistanceWeightingDetails,
        TriangulationDetails,
        MinimumCurvatureDetails,
        NaturalNeighborDetails,
        NearestNeighborDetails,
        StampDetails,
        DataPointSeparationDetails,
        DataDensityDetails,
        EstimateDetails,
        WeightedEstimateDetails,
        SampleCountDetails,
        SampleDensityDetails,
        ElevationModelDetails,
        TreeCanopyAnalysisDetails,
        LiDARAnalysisTreeCanopyAnalysisDetails
    }

    /// <summary>
    /// The answer the view gives to a message shown through <see cref="MessageUIEventArgs"/>.
    /// </summary>
    public enum MessageUIEventResult
    {
        None,
        OK,
        Cancel,
        Yes,
        No
    }

    /// <summary>
    /// The buttons of a message shown through <see cref="MessageUIEventArgs"/>.
    /// </summary>
    public enum MessageUIButton
    {
        OK,
        OKCancel,
        YesNo,
        YesNoCancel
    }

    /// <summary>
    /// The image of a message shown through <see cref="MessageUIEventArgs"/>.
    /// </summary>
    public enum MessageBoxUIImage
    {
        None,
        Error,
        Question,
        Warning,
        Information
    }

    /// <summary>
    /// The file extensions that the raster dialogs filter drivers by; the name is the suffix
    /// without its dot.
    /// </summary>
    public enum FileExtensions
    {
        bil,
        bip,
        bsq,
        ers,
        mrr,
        mvr,
        tab,
        tif,
        tiff,
        txt,
        wcf,
        xml
    }

    /// <summary>
    /// Event data carrying one value.
    /// </summary>
    public class EventArgs<T> : EventArgs
    {
        public EventArgs(T value)
        {
            Value = value;
        }

        public T Value { get; private set; }
    }

    /// <summary>
    /// How the classify dialog sets up its intervals: by their number or by their width
    /// (ClassifiedIntervalsVm checks the index, 0 or 1).
    /// </summary>
    public enum SelectedMethodType
    {
        NumberOfIntervals,
        IntervalWidth
    }
}
