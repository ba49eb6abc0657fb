namespace TeltaTro.RasterEngine.Common
{
    ///<summary>
    ///Type of raster fields
    ///</summary>
    public enum RasterFieldType
    {
        /// <summary>
        /// Internal use
        /// </summary>
        Default = -1,

        ///<summary>
        /// Classified with optional Class Table
        ///</summary>
        Classified = 0,

        ///<summary>
        /// Imagery with associated palette
        ///</summary>
        Imagery = 1,

        ///<summary>
        /// Image data as a compact paletted form (Not yet supported).
        ///</summary>
        ImagePalette = 2,

        ///<summary>
        /// Continuous field not yet supported
        ///</summary>
        Continuous = 3
    }
}
