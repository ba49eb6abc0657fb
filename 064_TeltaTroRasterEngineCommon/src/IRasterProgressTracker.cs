using System;

namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// A progress and cancellation tracker made by RasterProgressFactory.Create; its handle goes
    /// to every native operation as nTrackerHandle. Disposing it deletes the native tracker.
    /// </summary>
    public interface IRasterProgressTracker : IDisposable
    {
        uint GetHandle();
    }
}
