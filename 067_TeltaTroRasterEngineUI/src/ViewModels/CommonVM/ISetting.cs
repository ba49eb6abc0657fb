namespace TeltaTro.RasterEngine.UI.ViewModels.CommonVM
{
    public interface ISetting
    {
    }
}
