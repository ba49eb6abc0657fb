namespace TeltaTro.RasterEngine.UI.Models.Raster
{
    /// <summary>
    /// The field kinds an output format is chosen for. The values are those of RasterFieldType
    /// (0 is a classified field), with None and All beside them.
    /// </summary>
    public enum ExtendedFieldType
    {
        None = -1,
        Imagery = 1,
        ImagePalette = 2,
        Continuous = 3,
        All = 4
    }

    /// <summary>
    /// How many fields and bands a raster has, or an operation accepts.
    /// </summary>
    public enum RasterTypeByFieldBand
    {
        Unknown,
        SingleFieldSingleBand,
        SingleFieldMultipleBand,
        MultipleFieldMultipleBand,
        AllFieldsAllBands,
        All
    }
}
