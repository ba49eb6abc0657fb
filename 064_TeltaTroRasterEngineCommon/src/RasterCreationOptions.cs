using System.ServiceModel;

namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// Container for creation options.
    /// </summary>
    public class RasterCreationOptions
    {
        /// <summary>
        /// Gets or sets compression options.
        /// </summary>
        public RasterCompressionOptions CompressionOptions { get; set; }
        /// <summary>
        /// Gets or sets PredictiveEncoding.
        /// </summary>
        public EncodingType PredictiveEncoding { get; set; }
        /// <summary>
        /// Constructor - Initializes invalid values
        /// </summary>
        public RasterCreationOptions()
        {
            // Compression options default to an invalid state, so nothing is applied unless a
            // caller sets it.
            CompressionOptions = new RasterCompressionOptions();
            PredictiveEncoding = EncodingType.None;
        }
        /// <summary>
        /// Constructor - Initializes all fields.
        /// </summary>
        /// <param name="compressionOptions"></param>
        /// <param name="encodingType"></param>
        public RasterCreationOptions(RasterCompressionOptions compressionOptions, EncodingType encodingType)
        {
            // A null argument is replaced with an invalid default so marshaling never dereferences
            // null.
            CompressionOptions = (compressionOptions == null) ? new RasterCompressionOptions() : compressionOptions;
            PredictiveEncoding = encodingType;
        }
        internal CreationOptionsInternal GetMarshalData()
        {
            CreationOptionsInternal creationOptionsInternal = new CreationOptionsInternal();
            // Because the property has a public setter, setting it to null later makes this line
            // throw.
            creationOptionsInternal.compressionOptions = CompressionOptions.GetMarshalData();
            creationOptionsInternal.predictiveEncoding = PredictiveEncoding;
            return creationOptionsInternal;
        }
    }
}
