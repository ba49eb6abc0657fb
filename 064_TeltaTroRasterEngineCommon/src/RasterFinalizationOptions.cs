using System;
using TeltaTro.RasterEngine.Interop.Data;

namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// This class controls the finalisation options for a table
    /// </summary>
    public class RasterFinalizationOptions : IRasterFinalizationOptions
    {
        /// <summary>
        /// Sets and gets the build overview option setting
        /// </summary>
        public BuildOverviewOption BuildOverviews { get; set; }
        /// <summary>
        /// Sets and gets the compute statistics option setting
        /// </summary>
        public ComputeStatisticsOption ComputeStatistics { get; set; }
        /// <summary>
        /// Sets and gets the statistics mode option setting
        /// </summary>
        public RasterStatisticsMode StatisticsMode { get; set; }
        /// <summary>
        /// Internal flags that no public constructor ever sets to true; they only reach the engine
        /// through bits 7 and 8 of the packed word.
        /// </summary>
        internal bool _discardRaster { get; set; }
        internal bool _deleteRaster { get; set; }

        /// <summary>
        /// Creates a default raster finalisation settings object – including building overviews and computing statistics
        /// </summary>
        public RasterFinalizationOptions()
        {
            // The default constructor builds overviews and computes statistics with the advanced
            // statistics mode.
            BuildOverviews = BuildOverviewOption.MRR;
            ComputeStatistics = ComputeStatisticsOption.MRR;
            StatisticsMode = RasterStatisticsMode.Advanced;
            _discardRaster = false;
            _deleteRaster = false;
        }

        /// <summary>
        /// Creates a default raster finalisation settings object
        /// </summary>
        /// <param name="buildOverviewsOptions">The raster overview options to use</param>
        /// <param name="computeStatisticsOptions">The statistics computation option to use</param>
        /// <param name="statisticsMode">Statistics Mode</param>
        public RasterFinalizationOptions(BuildOverviewOption buildOverviewsOptions, ComputeStatisticsOption computeStatisticsOptions, RasterStatisticsMode statisticsMode = RasterStatisticsMode.Advanced)
        {
            BuildOverviews = buildOverviewsOptions;
            ComputeStatistics = computeStatisticsOptions;
            StatisticsMode = statisticsMode;
            _discardRaster = false;
            _deleteRaster = false;
        }

        /// <summary>
        /// Packs the settings into one word: overviews in bits 0-1, statistics in bits 2-3, mode
        /// from bit 4, discard at bit 7, delete at bit 8. Enum values wider than their slot spill
        /// into the next field.
        /// </summary>
        internal FinalizationOptionsInternal GetMarshalData()
        {
            // Example: overviews 1, statistics 2, mode 1, no discard or delete gives 1 | 8 | 16 =
            // 25.
            FinalizationOptionsInternal settings = new FinalizationOptionsInternal()
            {
                bitVector = (uint)BuildOverviews |
                            (((uint)ComputeStatistics) << 2) |
                            (((uint)StatisticsMode) << 4) |
                            (Convert.ToUInt32(_discardRaster) << 7) |
                            (Convert.ToUInt32(_deleteRaster) << 8)
            };
            return settings;
 
        }
    }
}
