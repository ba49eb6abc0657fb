namespace TeltaTro.RasterEngine.Operations
{
    /// <summary>
    /// Header summary of a LAS or LAZ point file, from RasterInterpolation.GetLASInfo.
    /// </summary>
    public class LasInfo
    {
        public bool IsCompressed { get; set; }
        public byte MajorVersion { get; set; }
        public byte MinorVersion { get; set; }
        public ulong PointCount { get; set; }
        public double MinX { get; set; }
        public double MinY { get; set; }
        public double MinZ { get; set; }
        public double MaxX { get; set; }
        public double MaxY { get; set; }
        public double MaxZ { get; set; }
        public string Coordsys { get; set; }
    }
}
