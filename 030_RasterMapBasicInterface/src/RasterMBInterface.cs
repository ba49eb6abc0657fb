using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.Operations;

namespace RasterMapBasicInterface
{
    public class RasterMBInterface
    {
        /// <summary>
        /// Static so desktop scripts can call it without creating an instance.
        /// </summary>
        public static void ClassifiedPolygonContour(string input, string output)
        {
            // Classes come from field 0; a null style uses the engine defaults and a null tracker
            // means no progress reporting.
            RasterAnalysis.ClassifiedPolygonContour(input, output, 0u, null, null);
        }
    }
}
