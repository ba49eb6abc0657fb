namespace TeltaTro.RasterEngine.UI.Models
{
    public interface IRasterItem
    {
    }
}
