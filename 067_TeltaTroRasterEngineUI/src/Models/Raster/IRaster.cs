namespace TeltaTro.RasterEngine.UI.Models.Raster
{
    public interface IRaster
    {
    }
}
