namespace TeltaTro.Types.Data
{
    /// <summary>
    /// An enum value that defines clipping of frames and grids
    /// </summary>
    [MapBasicExclude]
    public enum ClipType
    {
        /// <summary>
        /// Valid for map frames
        /// </summary>
        All = 0x00,

        /// <summary>
        /// Valid for graticule grids
        /// </summary>
        PolyObj = 0x01,

        /// <summary>
        /// Valid for graticule grids
        /// </summary>
        Overlay = 0x02
    }
}
