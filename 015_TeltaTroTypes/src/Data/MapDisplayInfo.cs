namespace TeltaTro.Types.Data
{

    /// <summary>
    /// Scale is 0, so an unset value means Scale. The four members are the options for
    /// IMap.MapDisplay.
    /// </summary>
    [MapBasicExclude]
    public enum MapDisplayInfo
    {
        /// <summary>
        /// Gets the equivalent Map Scale
        /// </summary>
        Scale = 0,

        /// <summary>
        /// Gets the zoom level of the map
        /// </summary>
        Zoom = 1,

        /// <summary>
        /// Gets the position of the map (Center and Zoom)
        /// </summary>
        Position = 2,

        /// <summary>
        /// Gets the Cartographic Scale of the map
        /// </summary>
        Cartographic = 3
    }
}
