/*
 * Identifies one input raster by file path, field index and band index. It converts a single
 * input, or an array of inputs, into RasterInputInternals for marshalling. EventIndex is internal
 * and is not part of the marshal data.
 */
using System.ServiceModel;

namespace TeltaTro.RasterEngine.Common
{
    public class RasterInputDetails
    {
        public string RasterFilePath { get; set; }
        public uint FieldIndex { get; set; }
        public uint BandIndex { get; set; }

        internal uint EventIndex { get; set; }
        /// <param name="rasterFilePath"></param>
        /// <param name="fieldIndex"></param>
        /// <param name="bandIndex"></param>
        public RasterInputDetails(string rasterFilePath, uint fieldIndex = 0, uint bandIndex = 0)
        {
            RasterFilePath = rasterFilePath;
            FieldIndex = fieldIndex;
            BandIndex = bandIndex;
        }
        public RasterInputDetails()
        {
            // The parameterless form leaves an empty path with both indices 0, so a path must be
            // set before the input names a file.
            RasterFilePath = "";
            FieldIndex = 0;
            BandIndex = 0;
        }

        internal RasterInputInternals GetMarshalData()
        {
            RasterInputInternals internals = new RasterInputInternals();
            internals.bandIndex = BandIndex;
            internals.fieldIndex = FieldIndex;
            internals.RasterPath = RasterFilePath;

            return internals;
        }

        /// <param name="rasterInputs"></param>
        internal static RasterInputInternals[] GetMarshalData(RasterInputDetails[] rasterInputs)
        {
            // A null array gives null rather than an empty array. A null element inside the array
            // throws when its GetMarshalData is called.
            RasterInputInternals[] marshalledInputData = null;
            if (rasterInputs != null)
            {
                marshalledInputData = new RasterInputInternals[rasterInputs.Length];
                // Output keeps the input order: slot i holds the marshal data of rasterInputs[i],
                // so a two-element input gives a two-element result.
                for (int counter = 0; counter < rasterInputs.Length; counter++)
                {
                    marshalledInputData[counter] = new RasterInputInternals();
                    marshalledInputData[counter] = rasterInputs[counter].GetMarshalData();
                }
            }
            return marshalledInputData;
        }
    }
}
