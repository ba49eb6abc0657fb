/*
 * Bundles the inputs of one color change as plain settable properties: the active file name,
 * whether the raster handler is used, the render setting, the kind of change, and the color table,
 * stretch and RGB channel to use.
 */
using System.Windows;
using TeltaTro.RasterEngine.Models;
using TeltaTro.RasterEngine.UI.Common.Commands;
using TeltaTro.RasterEngine.UI.UIValidator;
using TeltaTro.RasterEngine.UI.Models;
using TeltaTro.RasterEngine.UI.Helpers;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class ColorChangeInfo
    {
        public string ActiveFileName { get; set; }
        public bool IsRasterHandlerUsed { get; set; }
        public RenderSettingInfo RenderSetting { get; set; }
        public ColorChangeType ColorChangeType { get; set; }
        public ColorLookup ColorTable { get; set; }
        public ColorStretchInfo ColorStretchInfo { get; set; }
        public RGBTransformSettingTypes RgbTransformChannelType { get; set; }
    }
}
