namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class WorkspaceViewModel : NotifyPropertyBase
    {
    }
}
