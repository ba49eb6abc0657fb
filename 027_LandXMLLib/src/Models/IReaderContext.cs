/*
 * Shared reader state: input, output and log file names, unit context, warning and error buffers,
 * the export tree and a progress callback.
 */
using LandXmlLib.Callbacks;
using System.Collections.Generic;
using System.Text;

namespace LandXmlLib.Models
{
    public interface IReaderContext : IUnitContext
    {
        string OutFileName { get; set; }
        string InpFileName { get; set; }
        string LogFileName { get; set; }

        /// <summary>
        /// These are get-only, so messages build up in the same builders instead of being replaced.
        /// </summary>
        StringBuilder WarningMessages { get; }
        StringBuilder ErrorMessages { get; }
        IList<IFlatTreeNode> ExportTree { get; set; }
        IProgressBarCallback Callback { get; set; }
    }
}
