/*
 * Viewshed origin choices, where SinglePoint is 0 and MultiplePoint follows implicitly as 1.
 */
namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public enum ViewShedOriginEnum
    {
        SinglePoint = 0,
        MultiplePoint
    }
}
