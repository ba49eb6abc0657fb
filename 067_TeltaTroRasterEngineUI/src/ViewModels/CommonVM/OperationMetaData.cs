/*
 * Carries one operation's input, tab and output file names, its driver id and a display flag as
 * public fields.
 */
using System.Collections.Generic;

namespace TeltaTro.RasterEngine.UI.ViewModels.CommonVM
{
    public class OperationMetaData
    {
        public string OperationInputFileName;
        public IList<string> OperationInputFileNames;
        public IList<string> OperationTabFileNames;
        public string OperationOutputFileName;
        public string OperationDriverId;
        public bool DisplayFileInWindow;

        /// <summary>
        /// Starts both list fields empty, not null.
        /// </summary>
        public OperationMetaData()
        {
            OperationInputFileNames = new List<string>();
            OperationTabFileNames = new List<string>();
        }
    }
}
