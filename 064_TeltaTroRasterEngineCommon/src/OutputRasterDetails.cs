/*
 * Holds where and how an output raster is written (a file path, a driver id, and creation and
 * finalization options) and flattens them into an OutputRasterDetailsInternals for marshalling.
 * The values are kept in private properties, so they cannot be read back from outside the class.
 */
using System.ServiceModel;

namespace TeltaTro.RasterEngine.Common
{
    public class OutputRasterDetails
    {
        /// <summary>
        /// Only the constructor assigns these four properties, so an instance keeps the same values
        /// for its whole life.
        /// </summary>
        private string RasterFilePath { get; set; }
        private string DriverId { get; set; }
        private RasterCreationOptions CreationOptions { get; set; }
        private RasterFinalizationOptions FinalizationOptions { get; set; }

        /// <param name="rasterFilePath"></param>
        /// <param name="driverId"></param>
        /// <param name="creationOptions"></param>
        /// <param name="finalizationOptions"></param>
        public OutputRasterDetails(string rasterFilePath, string driverId, RasterCreationOptions creationOptions = null, RasterFinalizationOptions finalizationOptions = null)
        {
            RasterFilePath = rasterFilePath;
            DriverId = driverId;
            // A null option argument becomes a new default instance. GetMarshalData relies on this
            // because it dereferences both option objects.
            CreationOptions = (creationOptions == null) ? new RasterCreationOptions() : creationOptions;
            FinalizationOptions = (finalizationOptions == null) ? new RasterFinalizationOptions() : finalizationOptions;
        }

        internal OutputRasterDetailsInternals GetMarshalData()
        {
            OutputRasterDetailsInternals internals = new OutputRasterDetailsInternals();
            internals.RasterPath = RasterFilePath;
            internals.DriverId = DriverId;

            // Each option object converts itself, so the result nests the creation and
            // finalization marshal data beside the path and driver id.
            internals.creationOptions = CreationOptions.GetMarshalData();
            internals.finalizationOptions = FinalizationOptions.GetMarshalData();

            return internals;
        }
    }
}
