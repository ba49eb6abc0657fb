using System;
using System.IO;

namespace TeltaTro.MelsaNex.Samples.LayoutScaleBarAddIn
{
    /// <summary>
    /// Where the add-in lives (its program, LayoutScaleBarAddIn.mbx, is beside it).
    /// </summary>
    public static class Helper
    {
        public static string AssemblyDirectory
        {
            get { return Path.GetDirectoryName(new Uri(typeof(Helper).Assembly.CodeBase).LocalPath); }
        }
    }
}
