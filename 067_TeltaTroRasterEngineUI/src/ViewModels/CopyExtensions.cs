using System.Collections.Generic;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// Copies of lists, so that editing the copy leaves the original as it was.
    /// </summary>
    public static class CopyExtensions
    {
        public static IList<T> Copy<T>(IList<T> source)
        {
            return new List<T>(source);
        }
    }
}
