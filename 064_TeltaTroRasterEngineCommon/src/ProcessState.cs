using System.Runtime.InteropServices;

namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// The progress report that the engine hands to a <see cref="ProgressCallback"/>: the tracker
    /// it belongs to, the fraction done (0 to 1) and a message.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct ProcessState
    {
        public uint TrackerHandle;

        public double Progress;

        [MarshalAs(UnmanagedType.LPWStr)]
        public string Message;
    }
}
