namespace TeltaTro.Types.Data
{
    /// <summary>
    /// An enum that indicates dominant object type on a table.
    /// </summary>
    [MapBasicExclude]
    public enum DominantObjectType
    {
        /// <summary>
        /// Values skip 1 and 6; members are not contiguous.
        /// </summary>
        Unknown = 0x00,
        Point = 0x02,
        Line = 0x03,
        Area = 0x04,
        Mixed = 0x05,
        Raster = 0x07,
    }
}
