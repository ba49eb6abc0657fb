namespace TeltaTro.Data
{
    /// <summary>
    /// The data type of a column or parameter. The names after the first block are other names
    /// under which callers use the same types.
    /// </summary>
    public enum MIDbType
    {
        Unknown = 0,
        String,
        SmallInt,
        Int,
        Int64,
        Float,
        Double,
        DecimalFloat,
        dBaseDecimal,
        Date,
        Time,
        DateTime,
        Boolean,
        Binary,
        FeatureGeometry,
        Style,
        Key,
        Raster,
        Grid,
        Wms,
        CoordSys,
        Byte,
        Object,
        Timestamp,
        Struct,
        List,
        Blob,
        Cell,
        GeneratedCell_Windows,
        BooleanValue,
        TransCoord,

        Char = String,
        Integer = Int,
        LargeInt = Int64,
        Decimal = dBaseDecimal,
        Logical = Boolean,
        Bool = Boolean,
        Geometry = FeatureGeometry,
        Graphic = FeatureGeometry,
        RasterTableRef = Raster,
        GridTableRef = Grid,
    }
}
