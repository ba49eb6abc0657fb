namespace TeltaTro.RasterEngine.UI.ViewModels.Processing
{
    public class CombineViewModel : BaseVm
    {
    }
}
