/*
 * Event data for a progress report, holding a single integer Current that is set once at
 * construction and is zero by default.
 */
using System;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    [Serializable]
    public class ProgressEventArgs : EventArgs
    {
        public ProgressEventArgs(int current)
        {
            Current = current;
        }

        public ProgressEventArgs()
        {
            Current = 0;
        }

        public int Current { get; private set; }
    }
}
