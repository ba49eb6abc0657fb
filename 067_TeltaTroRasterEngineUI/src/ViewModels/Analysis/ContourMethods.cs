namespace TeltaTro.RasterEngine.UI.ViewModels.Analysis
{
    public enum ContourMethods
    {

    }
}
