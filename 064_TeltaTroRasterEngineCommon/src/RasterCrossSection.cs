using System.Runtime.InteropServices;

namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// One sample of a cross section, as the native side returns it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct RasterCrossSection
    {
        public double X;
        public double Y;
        public double Distance;
        public double Value;
    }

    /// <summary>
    /// The cross section samples of one field and band.
    /// </summary>
    public class RasterCrossSectionData
    {
        public uint Field { get; set; }
        public uint Band { get; set; }
        public RasterCrossSection[] CrossSectionArr { get; set; }
    }
}
