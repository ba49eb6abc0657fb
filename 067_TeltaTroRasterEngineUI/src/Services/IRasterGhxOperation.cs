using TeltaTro.RasterEngine.Models;
using TeltaTro.RasterEngine.UI.Models;

namespace TeltaTro.RasterEngine.UI.Services
{
    /// <summary>
    /// Reads and writes the render style and colour transforms kept in a raster's GHX file.
    /// </summary>
    public interface IRasterGhxOperation
    {
        RenderSettingInfo GetRenderStyle(string gridFilePath);

        RasterTransform GetRasterTransform(string gridFilePath, string transformDefinitonName = "Transform1");

        void SaveRenderStyle(string gridFilePath, RenderSettingInfo renderStyleInfo);

        void SaveRasterTransform(string gridFilePath, string transformName, RasterTransform rasterTransform, bool includeHillShade = false);
    }
}
