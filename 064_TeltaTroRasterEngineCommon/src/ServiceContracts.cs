namespace TeltaTro.RasterEngine.ServiceContracts
{
    /// <summary>
    /// Field type as the service contracts name it; the values match
    /// TeltaTro.RasterEngine.Common.RasterFieldType, with Thematic standing for Classified.
    /// </summary>
    public enum RasterFieldType
    {
        Thematic = 0,
        Imagery = 1,
        ImagePalette = 2,
        Continuous = 3
    }
}

namespace TeltaTro.RasterEngine.Interop.Data
{
}
