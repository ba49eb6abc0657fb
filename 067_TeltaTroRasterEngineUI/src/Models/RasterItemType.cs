namespace TeltaTro.RasterEngine.UI.Models
{
    public enum RasterItemType
    {
        Unknown,
        Raster,
        Image,
        Vector,
        TeltaTroNormal
    }
}
