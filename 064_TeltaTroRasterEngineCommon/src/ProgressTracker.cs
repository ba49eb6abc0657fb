using System;

namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// Wraps a native progress tracker that reports to a <see cref="ProgressCallback"/>.
    /// </summary>
    class ProgressTracker:IRasterProgressTracker, IDisposable
    {
        /// <summary>
        /// Stored so the callback stays referenced for as long as this wrapper is reachable.
        /// </summary>
        readonly ProgressCallback _progressCallback;
        bool _disposed = false;
        /// <summary>
        /// UInt32.MaxValue marks "no native tracker", and Dispose skips the native delete for it.
        /// </summary>
        readonly UInt32 _nProgressTrackerHandle = UInt32.MaxValue;

        internal ProgressTracker(ProgressCallback callback, bool enableFileLogging)
        {
            // If native creation returns UInt32.MaxValue, disposal frees nothing.
            _nProgressTrackerHandle = NativeMethods.MIR_CreateTracker(callback, enableFileLogging);
            _progressCallback= callback;
		}

        /// <summary>
        /// Returns the current progress callback function.
        /// </summary>
        public ProgressCallback ProgressCallback
        {
            get { return _progressCallback; }
        }

        /// <summary>
        /// Return handle to the underlying native instance.
        /// </summary>
        public UInt32 GetHandle()
        {
            return _nProgressTrackerHandle;
        }

        /// <summary>
        /// GC dispose method.
        /// </summary>
        public void Dispose()
        {
            // Dispose of unmanaged resources.
            Dispose(true);
            // Suppress finalization.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose method.
        /// </summary>
        /// <param name="disposing">True - called by user code, false - called by GC.</param>
        /// <remarks>Users must call Dispose to release unmanaged resources.</remarks>
        protected virtual void Dispose(bool disposing)
        {	// check to see if Dispose has already been called
            // Guard so the native tracker is deleted at most once, however often Dispose is
            // called.
            if(_disposed)
                return;

            // Dispose unmanaged resources.
            if (_nProgressTrackerHandle != UInt32.MaxValue)
                NativeMethods.MIR_DeleteTracker(_nProgressTrackerHandle);

            _disposed = true;
        }
    }
}
