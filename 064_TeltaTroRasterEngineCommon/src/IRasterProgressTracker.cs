namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// A progress and cancellation tracker made by RasterProgressFactory.Create; its handle goes
    /// to every native operation as nTrackerHandle.
    /// </summary>
    public interface IRasterProgressTracker
    {
        uint GetHandle();
    }
}
