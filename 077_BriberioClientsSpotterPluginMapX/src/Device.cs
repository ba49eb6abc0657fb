using System;
using Briberio.Clients.SharedCode.ApplicationServicesAPI.Devices;
using Briberio.Clients.SharedCode.ApplicationServicesAPI.Events;

namespace Briberio.Clients.Spotter.Plugin.MapXtremeControl
{
    /// <summary>
    /// Wraps a camera for the device layer and keeps that layer's cached calculations in step with
    /// the camera's position. Call Dispose to unhook the camera event.
    /// </summary>
    public class Device : IDisposable
    {
        // Flag: Has Dispose already been called?
        private bool _disposed;
        public IDeviceCamera DeviceObj { get; private set; }

        public System.Drawing.Rectangle DisplayArea { get; set; }

        public DeviceLayer DeviceLayer { get; private set; }

        public Device(IDeviceCamera device, DeviceLayer control)
        {
            DeviceObj = device;
            DeviceLayer = control;
            DisplayArea = new System.Drawing.Rectangle();
            // The camera keeps a reference to this object through this handler until Dispose
            // removes it.
            DeviceObj.DeviceLocationChanged += DeviceLocationChanged;
        }

        /// <summary>
        /// A moved camera makes the layer's computed results stale, so they are cleared for
        /// recalculation. A null layer leaves nothing to clear.
        /// </summary>
        private void DeviceLocationChanged(object sender, DeviceLocationEventArgs e)
        {
            if (DeviceLayer != null)
            {
                DeviceLayer.ClearCalculations();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // Dispose(bool disposing) executes in two distinct scenarios.
        // If disposing equals true, the method has been called directly
        // or indirectly by a user's code. Managed and unmanaged resources
        // can be disposed.
        // If disposing equals false, the method has been called by the
        // runtime from inside the finalizer and you should not reference
        // other objects. Only unmanaged resources can be disposed.
        protected virtual void Dispose(bool isDisposing)
        {
            // Check to see if Dispose has already been called.
            if (!_disposed)
            {
                // If disposing equals true, dispose all managed
                // and unmanaged resources.
                if (isDisposing)
                {
                    // Dispose managed resources. Unregister events
                    DeviceObj.DeviceLocationChanged -= DeviceLocationChanged;
                }

                // Note disposing has been done.
                _disposed = true;
            }
        }
    }
}
