using System;

namespace TeltaTro.Types.Data
{
    /// <summary>
    /// While it lives, the map window does not redraw (Set Map Window n Redraw Off); disposing it
    /// turns redrawing back on.
    /// </summary>
    internal sealed class MapRedrawSuspender : CrossAppDomainObject
    {
        private readonly int _windowId;
        private bool _disposed;

        internal MapRedrawSuspender(int windowId)
        {
            _windowId = windowId;
            TeltaTroProApplication.ApplicationInstance.RunMapBasicCommand(string.Format("Set Map Window {0} Redraw Off", _windowId), false, false);
        }

        protected override void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }
            try
            {
                if (disposing)
                {
                    TeltaTroProApplication.ApplicationInstance.RunMapBasicCommand(string.Format("Set Map Window {0} Redraw On", _windowId), false, false);
                }
            }
            finally
            {
                _disposed = true;
                base.Dispose(disposing);
            }
        }
    }

    /// <summary>
    /// While it lives, the map window does not process its time settings (Set Map Window n Time
    /// Processing Off); disposing it turns time processing back on.
    /// </summary>
    internal sealed class TimeProcessingSuspender : CrossAppDomainObject
    {
        private readonly int _windowId;
        private bool _disposed;

        internal TimeProcessingSuspender(int windowId)
        {
            _windowId = windowId;
            TeltaTroProApplication.ApplicationInstance.RunMapBasicCommand(string.Format("Set Map window {0} time processing off", _windowId), false, false);
        }

        protected override void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }
            try
            {
                if (disposing)
                {
                    TeltaTroProApplication.ApplicationInstance.RunMapBasicCommand(string.Format("Set Map window {0} time processing on", _windowId), false, false);
                }
            }
            finally
            {
                _disposed = true;
                base.Dispose(disposing);
            }
        }
    }
}
