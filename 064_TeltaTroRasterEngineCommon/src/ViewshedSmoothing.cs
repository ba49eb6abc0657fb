/*
 * Holds smoothing settings that ViewshedCommonParameters copies into native data: a use flag, a
 * filter size and a classification. Giving a size and classification turns the flag on.
 */
using TeltaTro.RasterEngine.ServiceContracts;

namespace TeltaTro.RasterEngine.Common
{
    public class ViewshedSmoothing
    {
        public bool UseSmoothing;
        public int FilterSize;
        public ViewshedClassification Classification;

        public ViewshedSmoothing()
        {
            this.UseSmoothing = false;
            // The filter size defaults to 3 even while smoothing is off, so turning on
            // UseSmoothing alone gives a filter size of 3.
            this.FilterSize = 3;
            this.Classification = ViewshedClassification.None;
        }

        public ViewshedSmoothing(int filterSize, ViewshedClassification viewshedClassification)
        {
            this.UseSmoothing = true;
            this.FilterSize = filterSize;
            this.Classification = viewshedClassification;
        }
    }
}
