namespace TeltaTro.Types.Data
{
    /// <summary>
    /// An enum value that defines the direction used in ThemeArrowLine. It also defines the North, South, East and West used as ExtremeValue for compass graph control points
    /// </summary>
    [MapBasicExclude]
    public enum Direction
    {
        /// <summary>
        /// Also used as extreme values for compass graph control points, not only arrow direction.
        /// </summary>
        North = 0,
        South = 1,
        East = 2,
        West = 3
    }
}
