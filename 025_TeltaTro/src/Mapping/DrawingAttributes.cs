using System;
using System.Drawing.Drawing2D;

namespace TeltaTro.Mapping
{
	/// <summary>
	/// Options of how a viewer draws: smoothing, translucency and raster handling.
	/// </summary>
	[Serializable]
	public class DrawingAttributes
	{
		public DrawingAttributes()
		{
			RasterDitherMethod = DitherMethod.HalfTone;
			RasterReprojectionResamplingMethod = ReprojectionResamplingMethod.CubicConvolution;
		}

		public SmoothingMode SmoothingMode { get; set; }
		public bool EnableTranslucency { get; set; }
		public bool SpecialTransparentRasterHandling { get; set; }
		public bool SpecialTransparentVectorHandling { get; set; }
		public bool SpecialPolygonHoleHandling { get; set; }
		public bool ScaleBitmapPatterns { get; set; }
		public bool TrueColorRaster { get; set; }
		public DitherMethod RasterDitherMethod { get; set; }
		public ReprojectionResamplingMethod RasterReprojectionResamplingMethod { get; set; }
	}
}
