using System;
using System.ServiceModel;

namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// Container for compression options.
    /// </summary>
    public class RasterCompressionOptions
    {
        /// <summary>
        /// The flag tells the native side whether compression was chosen; it becomes true as soon
        /// as either property is set.
        /// </summary>
        private Boolean isValid;

        /// <summary>
        /// Gets or sets whether the options are to be used; the import dialog sets it together
        /// with the type and level.
        /// </summary>
        public Boolean IsValid
        {
            get { return this.isValid; }
            set { this.isValid = value; }
        }

        private RasterCompressionType compressionType = RasterCompressionType.NONE;
        /// <summary>
        /// Gets or sets compression type.
        /// </summary>
        public RasterCompressionType CompressionType
        {
            get { return this.compressionType; }
            set
            {
                // Setting the type, even to NONE, marks the options valid, which is different from
                // never setting it.
                this.compressionType = value;
                this.isValid = true;
            }
        }
        
        private Int32 compressionLevel;
        /// <summary>
        /// Gets or sets compression level.
        /// </summary>
        public Int32 CompressionLevel
        {
            get { return this.compressionLevel; }
            set
            {
                this.compressionLevel = value;
                this.isValid = true;
            }
        }

        /// <summary>
        /// Constructor - Initializes invalid values
        /// </summary>
        public RasterCompressionOptions()
        {
            // The default object is invalid, so the native side can use its own compression
            // defaults.
            this.isValid = false;
            this.compressionType = RasterCompressionType.NONE;
            this.compressionLevel = 0;
        }
        /// <summary>
        /// Constructor - Initializes all fields.
        /// </summary>
        /// <param name="compressionType"></param>
        /// <param name="compressionLevel"></param>
        public RasterCompressionOptions(RasterCompressionType compressionType, Int32 compressionLevel)
        {
            // The property setters below set the flag to true anyway, so this line does not change
            // the result.
            this.isValid = true;
            this.CompressionType = compressionType;
            this.CompressionLevel = compressionLevel;
        }

        internal CompressionOptionsInternal GetMarshalData()
        {
            CompressionOptionsInternal comOptInternal = new CompressionOptionsInternal();
            comOptInternal.bIsValid = this.isValid;
            comOptInternal.nCompressionLevel = this.compressionLevel;
            // The enum is copied straight across, so its numeric values must match the native
            // definition.
            comOptInternal.nCompressionType = this.compressionType;
            return comOptInternal;
        }
    }
}
