using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.UI.Models.Extensions;

namespace TeltaTro.RasterEngine.UI.ViewModels.CommonVM
{
    /// <summary>
    /// All constraints are optional; null arrays mean no restriction on field types or extensions.
    /// </summary>
    public class InputSelectorConstraints
    {
        private RasterFieldType[] _supportedFieldTypes;
        private FileExtensions[] _restrictedExts;
        /// <summary>
        /// The value is stored here, but no shown code reads it.
        /// </summary>
        private bool _supportsOnlyRasterHandler;
        private bool _showXMLExtns;
        private bool _showMRDExtns;

        /// <summary>
        /// Set this property to define the  raster field types that can be supported. If not set all the raster field types are supported
        /// </summary>
        public RasterFieldType[] SupportedFieldTypes
        {
            get
            {
                return _supportedFieldTypes;
            }
            set
            {
                _supportedFieldTypes = value;
            }
        }

        /// <summary>
        /// Set this property to define the  raster file extensions that cannot  be supported. If not set all the raster file extensions are supported
        /// </summary>
        public FileExtensions[] RestrictedExts
        {
            get
            {
                return _restrictedExts;
            }
            set
            {
                _restrictedExts = value;
            }
        }

        public bool SupportsOnlyRasterHandler
        {
            get { return _supportsOnlyRasterHandler; }
            set { _supportsOnlyRasterHandler = value; }
        }

        /// <summary>
        /// When false, the selector drops the MVR and MRRPNT drivers and the xml, mvr and mrrpnt
        /// suffixes from the browse filter.
        /// </summary>
        public bool ShowXMLExtns
        {
            get { return _showXMLExtns; }
            set { _showXMLExtns =value; }
        }

        /// <summary>
        /// When false, the MRD driver and the mrd suffix are dropped from the browse filter.
        /// </summary>
        public bool ShowMRDExtns
        {
            get { return _showMRDExtns; }
            set { _showMRDExtns = value; }
        }
    }
}
