namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class ContourUIStyle : NotifyPropertyBase
    {
    }
}
