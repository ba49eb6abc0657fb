namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// A colour control outside the colour tool (a ribbon or menu control) that ColorMediator
    /// keeps in step with it. The program hosting the dialogs registers its controls.
    /// </summary>
    public abstract class ColorViewModel : NotifyPropertyBase
    {
        /// <summary>
        /// Takes a change made in the advanced colour tool.
        /// </summary>
        public abstract void UpdateColorSettingFromAdvancedControl(ColorChangeInfo info);

        /// <summary>
        /// Takes the raster now shown and whether the raster handler draws it.
        /// </summary>
        public abstract void SetActiveRenderSettings(string activeFileName, bool isRasterHandlerUsed);
    }
}
