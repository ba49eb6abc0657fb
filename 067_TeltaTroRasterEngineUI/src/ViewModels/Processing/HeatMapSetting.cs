/*
 * Holds heatmap options: the display text, image and tooltip flag from ISetting, plus a distance,
 * kernel type and cell size, all settable without validation.
 */
using TeltaTro.RasterEngine.UI.ViewModels.CommonVM;

namespace TeltaTro.RasterEngine.UI.ViewModels.Processing
{
	public class HeatmapSetting : ISetting
	{
		public string SettingDescription { get; set; }
		public string SettingDisplayName { get; set; }
		public string DisplayImage { get; set; }
		public bool ShowDescriptionAsTooltip { get; set; }
		public double Distance { get; set; }
		public DataDensityKernelTypes KernelType { get; set; }
		public double cellSize { get; set; }
	}
}
