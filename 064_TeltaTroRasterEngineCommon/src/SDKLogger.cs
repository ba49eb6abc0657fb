using System;
using Microsoft.Win32;

namespace TeltaTro.RasterEngine.Common
{
    class SDKLogger:IDisposable
    {
        /// <summary>
        /// True only when this instance started logging, so only that instance ends it.
        /// </summary>
        private Boolean loggingEnabled = false;
        private bool _disposed = false;

        internal SDKLogger()
        {
            try
            {
                // Opened read-only. A missing key gives null, and logging stays off.
                RegistryKey rk = Registry.LocalMachine.OpenSubKey("Software\\TeltaTro\\TeltaTro\\Raster\\700", false);

                if (rk != null)
                {
                    // A missing value reads as 0. A non-integer value makes the cast throw, which
                    // is caught, so logging stays off.
                    int EnableLogging = (int)rk.GetValue("EnableSDKLog", 0);

                    // Logging enabled is a non-zero value for this registry setting
                    loggingEnabled = EnableLogging != 0;
                }
            }
            catch
            {
                // Just continue on an exception
            }

            // Now, begin logging if required
            if (loggingEnabled)
            {
                RasterConfig.BeginLogging();
            }
        }

        ~SDKLogger()
        {
            // Ends logging even when Dispose was never called.
            Dispose(false);
        }

        public void Dispose()
        {
            // Dispose of unmanaged resources.
            Dispose(true);
            // Suppress finalization.
            GC.SuppressFinalize(this);
        }

        /// <param name="disposing">True - clean up unmanaged resources, false - call from finalizer where no unmanged resources.</param>
        /// <remarks>
        /// Users must call <see cref="Dispose"> to release unmanaged resources.</see>
        /// </remarks>
        protected virtual void Dispose(bool disposing)
        {	// check to see if Dispose has already been called
            if (_disposed)
                return;

            if (loggingEnabled)
            {
                // Disable logging
                RasterConfig.EndLogging();
                loggingEnabled = false;
            }

            _disposed = true;
        }
    }
}
