/*
 * Names one band of a combined output, links it to the input raster that supplies it, and marshals
 * both into CombinedBandsInternals.
 */
using System;
using System.ServiceModel;

namespace TeltaTro.RasterEngine.Common
{
    public class RasterOutputBandDetails
    {
        /// <summary>
        /// Both arguments may be null, but GetMarshalData dereferences RasterInputDetails, so one
        /// must be set before marshalling.
        /// </summary>
        public RasterOutputBandDetails(RasterInputDetails inputRasterDetail = null, string bandName = null)
        {
            BandName = bandName;
            RasterInputDetails = inputRasterDetail;
        }

        public RasterOutputBandDetails(string inputRasterFilePath, string bandName = null)
        {
            BandName = bandName;
            // The path form wraps the path in a RasterInputDetails with field index and band index
            // 0.
            RasterInputDetails = new RasterInputDetails(inputRasterFilePath);
        }

        public String BandName { get; set; }
        public RasterInputDetails RasterInputDetails { get; set; }

        internal CombinedBandsInternals GetMarshalData()
        {
            CombinedBandsInternals marshalledData = new CombinedBandsInternals();
            marshalledData.bandName = BandName;
            marshalledData.rasterInputs = RasterInputDetails.GetMarshalData();
            return marshalledData;
        }
    }
}
