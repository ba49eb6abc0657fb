namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// Finalisation settings handed to RasterDataset.Close through IRasterFinalizationArgs.
    /// </summary>
    public interface IRasterFinalizationOptions
    {
        BuildOverviewOption BuildOverviews { get; set; }
        ComputeStatisticsOption ComputeStatistics { get; set; }
        RasterStatisticsMode StatisticsMode { get; set; }
    }
}
