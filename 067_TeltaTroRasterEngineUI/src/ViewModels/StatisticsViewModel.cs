using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.IO;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// The statistics window of one band of a raster: the open dataset, its description, the
    /// band's statistics and the histogram limits.
    /// </summary>
    public class StatisticsViewModel : NotifyPropertyBase
    {
        public StatisticsViewModel(string fileName, uint fieldIndex = 0, uint bandIndex = 0)
        {
            SelectedFile = fileName;
            RasterDataset = RasterDatasetFactory.Open(fileName, new RasterOpenArgs { AccessMode = RasterAccessMode.Read });
            Info = RasterDataset.Info;
            Stats = RasterDataset.GetStatistics(fieldIndex, bandIndex, 0, RasterStatisticsMode.Advanced, true);
            HistogramVMData = new StatisticsLimitsViewModel();
        }

        public string SelectedFile { get; private set; }

        public IRasterDataset RasterDataset { get; private set; }

        public RasterInfo Info { get; private set; }

        public Statistics Stats { get; private set; }

        public StatisticsLimitsViewModel HistogramVMData { get; private set; }
    }
}
