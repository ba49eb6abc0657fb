namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public interface IPropertyViewModel
    {
    }
}
