using System.Linq.Expressions;

using TeltaTro.RasterEngine.UI.Models;
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.UI.Common.Commands;
using TeltaTro.RasterEngine.UI.Common.GTModels;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// A view model with no members of its own beyond the notification base.
    /// </summary>
    public class StatisticsLimitsViewModel : NotifyPropertyBase
    {
        #region Constructors

        public StatisticsLimitsViewModel()
        {
        }

        #endregion Constructors
    }
}
