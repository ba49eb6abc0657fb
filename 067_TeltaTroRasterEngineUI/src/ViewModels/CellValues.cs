using System.Collections.Generic;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// A grid and its fields and bands whose cell values are read.
    /// </summary>
    public class CellValues
    {
        public string GridFilePath { get; set; }

        public List<FieldBandInfo> FieldBandInfoList { get; set; }
    }
}
