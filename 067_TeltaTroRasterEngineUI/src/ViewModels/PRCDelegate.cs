using TeltaTro.RasterEngine.Common;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// Sends a pause, resume or cancel request to the engine for a progress tracker.
    /// </summary>
    public delegate void PRCDelegate(uint nHandle, RasterOperationProgress cancelToken);
}
