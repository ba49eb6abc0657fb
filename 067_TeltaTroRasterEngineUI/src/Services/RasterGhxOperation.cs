/*
 * Loads and saves render styles and raster transforms in the GHX settings file of a raster. Each
 * method finds the raster by exact file name in the shared global raster list. The two loaders
 * fall back to a new RasterViewModel over a freshly built Raster when no entry matches, and return
 * null when that raster has no GHX path. The two savers dereference the list entry directly, so
 * the raster must already be loaded there. All reading and writing is delegated to GhxHelper.
 */
using TeltaTro.RasterEngine.UI.ViewModels.CommonVM;
namespace TeltaTro.RasterEngine.UI.Services
{
    using System.Linq;

    using TeltaTro.RasterEngine.Models;
    using TeltaTro.RasterEngine.UI.Models;
    using TeltaTro.RasterEngine.UI.ViewModels;

    public class RasterGhxOperation : IRasterGhxOperation
    {
        public RenderSettingInfo GetRenderStyle(string gridFilePath)
        {
            var ghxFilePath = (ViewModels.CommonVM.GlobalRasterContainer.GlobalRasterList.FirstOrDefault(x => x.FileName.Equals(gridFilePath)) ?? new RasterViewModel(new Models.Raster.Raster(gridFilePath, true))).Raster.GetGhxFilePath();

            if (string.IsNullOrEmpty(ghxFilePath))
            {
                return null;
            }

            return GhxHelper.LoadGhxRenderingSettings(ghxFilePath);
        }

        /// <summary>
        /// When no name is given, the transform definition named "Transform1" is loaded.
        /// </summary>
        public RasterTransform GetRasterTransform(string gridFilePath, string transformDefinitonName = "Transform1")
        {
            var ghxFilePath = (ViewModels.CommonVM.GlobalRasterContainer.GlobalRasterList.FirstOrDefault(x => x.FileName.Equals(gridFilePath)) ?? new RasterViewModel(new Models.Raster.Raster(gridFilePath, true))).Raster.GetGhxFilePath();

            if (string.IsNullOrEmpty(ghxFilePath))
            {
                return null;
            }

            return GhxHelper.LoadRasterTransformSetting(ghxFilePath, transformDefinitonName);
        }

        public void SaveRenderStyle(string gridFilePath, RenderSettingInfo renderStyleInfo)
        {
            var rasterModel = ViewModels.CommonVM.GlobalRasterContainer.GlobalRasterList.FirstOrDefault(x => x.FileName.Equals(gridFilePath));

            // The GHX file is written before the in-memory ActiveRenderType changes, so if the
            // save throws, the active render type stays as it was.
            GhxHelper.SaveGhxRenderingSetting(rasterModel.Raster.GetGhxFilePath(), renderStyleInfo);

            rasterModel.Raster.ActiveRenderType = renderStyleInfo.ActiveRenderStyleType;
        }

        public void SaveRasterTransform(string gridFilePath, string transformName, RasterTransform rasterTransform, bool includeHillShade = false)
        {
            var ghxFilePath = ViewModels.CommonVM.GlobalRasterContainer.GlobalRasterList.FirstOrDefault(x => x.FileName.Equals(gridFilePath)).Raster.GetGhxFilePath();

            // Transforms are always saved with GhxSaveMode.Color. includeHillShade is passed
            // through unchanged and defaults to false.
            GhxHelper.SaveGhxSetting(rasterTransform, ghxFilePath, GhxSaveMode.Color, transformName, includeHillShade);
        }
    }
}
