namespace TeltaTro.RasterEngine.UI.ViewModels.Gridding
{
    /// <summary>
    /// A view that a view model asks to act once its data is ready (the multi-file input list).
    /// </summary>
    public interface IView
    {
        void CallActionInView();
    }
}
