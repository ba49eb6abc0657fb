using System;

namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// Static factory class for creating progress trackers.
    /// </summary>
    public abstract class RasterProgressFactory
    {

        /// <summary>
        /// Factory method for creating a progress tracker.
        /// </summary>
        /// <param name="callback">Callback to be invoked when progress occurrs.</param>
        /// <param name="enableFileLogging">Immediately create a log file on the user's desktop for this tracker.</param>
        /// <returns>Handle to the created tracker object.</returns>
        public static IRasterProgressTracker Create(ProgressCallback callback, bool enableFileLogging = false)
        {
            // Logging is passed straight to the tracker's constructor, so the factory keeps no
            // state of its own and every call returns a new tracker.
            return new ProgressTracker(callback,enableFileLogging);
        }

        /// <summary>
        /// Return the native handle of the tracker, or uint.MaxValue if it's null.
        /// </summary>
        public static uint GetHandle(IRasterProgressTracker tracker)
        {
            // A null tracker is allowed and maps to uint.MaxValue, so callers can pass "no
            // tracker" to native calls without checking first.
            if (tracker != null)
                return tracker.GetHandle();
            return uint.MaxValue;
        }

        /// <summary>
        /// Modify the semantics of an operation that is currently being reported by a progress tracker.
        ///
        /// A user can at any point inform their Raster Engine operation to perform a cancellation operation, progress operation, complete() operation, complete with failure() operation, or complete with failure and an error. Note that the progress and cancellation operation will not override the semantic action of a complete operation. The correct usage of these functions is intertwined with the correct usage of Action Operations internal to the native progress tracker handle. These semantics are further described in the "TeltaTro Raster Engine C++ Programmer's Guide provided with the installation of the Raster Engine. Further, Java Bindings for the functions exist with the same usage described here.
        /// </summary>
        /// <param name="nTrackerHandle">The details of the progress tracker to receive the operation.</param>
        /// <param name="rasterCancelToken">The operation being applied to the progress tracker.</param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        public static void PRCOperation(uint nTrackerHandle, RasterOperationProgress rasterCancelToken)
        {
            // Every exception from the native call is swallowed, and the attribute lets this
            // extend to corrupted-state exceptions. A failed state change is never reported to the
            // caller.
            try
            {
                NativeMethods.MIR_SetTrackerOperationState(nTrackerHandle, rasterCancelToken);
            }
            catch (Exception)
            { }
        }
    }
}
