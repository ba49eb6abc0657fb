namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// How the raster handler trades display quality against speed (RasterPreferences.Handler).
    /// </summary>
    public enum DisplayQualityMode
    {
        DefaultQuality = 0,
        UseThreshold = 1,
        SizeQualityTradeoff = 2
    }
}
