namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// Specifies the type of a raster band.
    /// </summary>
    public enum RasterBandType
    {
        /// <summary>
        /// The normal type of band in a dataset.
        /// </summary>
        Concrete = 0, 
        
        /// <summary>
        /// A component band of a multi-component band.
        /// </summary>
        Component = 1, 
        
        /// <summary>
        /// A band taken from a table field.
        /// </summary>
        TableField = 2, 
        
        /// <summary>
        /// A component band taken from a table field.
        /// </summary>
        TableFieldComponent = 3,

        // Members the raster dialogs (067) name; numbered after the ones above.
        BandList = 4,
        Classified = 5,
        Float = 6,
        Grid = 7,
        ImageBand = 8,
        Int = 9,
        Numeric = 10,
        Real = 11,
        Red = 12,
        Single = 13,
        Unknown = 14
    }
}
