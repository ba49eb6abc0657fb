using System.Linq.Expressions;

using TeltaTro.RasterEngine.UI.Models;
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.UI.Common.Commands;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// The limits of the statistics histogram: the data range shown and the frequency range.
    /// </summary>
    public class StatisticsLimitsViewModel : NotifyPropertyBase
    {
        #region Constructors

        public StatisticsLimitsViewModel()
        {
            StatisticsDataRangeLimits = new BandpassCutOff();
            StatisticsFrequencyLimits = new BandpassCutOff();
        }

        #endregion Constructors

        public BandpassCutOff StatisticsDataRangeLimits { get; private set; }

        public BandpassCutOff StatisticsFrequencyLimits { get; private set; }
    }
}
