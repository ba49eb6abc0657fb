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
            // Zero interval and null style use the engine defaults; null tracker means no progress
            // reporting.
            RasterAnalysis.ClassifiedPolygonContour(input, output, 0u, (ClassifiedContourPolygonStyle)null, (IRasterProgressTracker)null);
        }
    }
}
