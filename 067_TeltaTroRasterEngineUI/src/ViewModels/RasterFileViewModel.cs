using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.Models;
using TeltaTro.RasterEngine.Operations;
using TeltaTro.RasterEngine.UI.Common;
using TeltaTro.RasterEngine.UI.Resources;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// This class corresponds to RasterFile model
    /// It can be used to perform various operation on a Raster file.
    /// </summary>
    public class RasterFileViewModel
    {
        /// <summary>
        /// Method to copy a raster file.
        /// </summary>
        /// <param name="sourceFile"></param>
        /// <param name="destinationFile"></param>
        /// <param name="tracker"></param>
        public static void CopyRasterFile(string sourceFile, string destinationFile, IRasterProgressTracker tracker = null)
        {
            // The third argument is passed as true to the copy operation; the tracker may be null.
            RasterProcessing.Copy(sourceFile, destinationFile, true, tracker);
        }

        /// <summary>
        /// Method to delete a raster file.
        /// </summary>
        /// <param name="rasterFile"></param>
        /// <param name="tracker"></param>
        public static void DeleteRasterFile(string rasterFile, IRasterProgressTracker tracker = null)
        {
            // The tracker is optional and passed through as given, null included.
            RasterProcessing.Delete(rasterFile, tracker);
        }

        /// <summary>
        /// Method to rename a raster file.
        /// </summary>
        /// <param name="sourceFile"></param>
        /// <param name="destinationFile"></param>
        /// <param name="tracker"></param>
        public static void RenameRasterFile(string sourceFile, string destinationFile, TeltaTro.RasterEngine.Common.IRasterProgressTracker tracker)
        {
            // Unlike copy and delete, the tracker has no default here, so callers must pass one,
            // even if null.
            RasterProcessing.Rename(sourceFile, destinationFile, tracker);
        }
    }
}
