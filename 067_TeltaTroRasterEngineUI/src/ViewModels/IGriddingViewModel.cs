using TeltaTro.RasterEngine.UI.ViewModels.Gridding;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// A gridding view model as the interpolation dialog (<see cref="InterpolationContainerVM"/>)
    /// switches between them: the input files they share, the task text, and the settings that
    /// depend on the method.
    /// </summary>
    public interface IGriddingViewModel
    {
        InterpolationContainerVM Parent { get; set; }

        MultiFileGriddingInputVm MultiInputFileUpload { get; set; }

        SelectorFileUploadVM RecentInputFileUpload { get; }

        GridCreationGeometryMoreOptionsVM ProjectionSettings { get; }

        bool AllowDataConditioning { get; }

        bool IsColumnsMandatory { get; }

        string TaskTile { get; set; }

        string TaskDescription { get; set; }

        string TaskImageName { get; set; }

        /// <summary>Brings the method's settings in line with the (possibly shared) input files.</summary>
        void UpdateModelSettings();

        /// <summary>Refills the grouping column choices from the input's columns.</summary>
        void ResetGroupingItems(SelectorVM<string> columns);
    }
}
