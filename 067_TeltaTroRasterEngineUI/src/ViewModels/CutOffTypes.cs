/*
 * Supplies one shared list of cutoff choice labels, filled once by the static constructor in the
 * order Value, Percentage, Percentile.
 */
using System.Collections.ObjectModel;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class CutOffTypes
    {
        public static ObservableCollection<string> Types;

        static CutOffTypes()
        {
            CutOffTypes.Types = new ObservableCollection<string>();
            CutOffTypes.Types.Add("Value");
            CutOffTypes.Types.Add("Percentage");
            CutOffTypes.Types.Add("Percentile");
        }
    }
}
