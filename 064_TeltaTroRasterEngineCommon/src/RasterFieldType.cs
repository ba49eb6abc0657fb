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
        Continuous = 3,

        // Members the raster dialogs (067) name; numbered after the ones above.
        Aerial = 4,
        Binary = 5,
        Blob = 6,
        Boolean = 7,
        Byte = 8,
        CellSubset = 9,
        ClassificationField = 10,
        DirectionalField = 11,
        Elevation = 12,
        Field_Single = 13,
        Float = 14,
        Grid = 15,
        GridPalette = 16,
        GridWithColorTable = 17,
        Indexed = 18,
        Int = 19,
        Int16 = 20,
        Int32 = 21,
        Int8 = 22,
        Integer1 = 23,
        LabelField = 24,
        ObjectIndices = 25,
        RGBA = 26,
        Real4 = 27,
        RegularField = 28,
        Spectral = 29
    }
}
