namespace TeltaTro.Types.Data
{
    /// <summary>
    /// An enum value that defines possible display modes for a layer.
    /// </summary>
    [MapBasicExclude]
    public enum DisplayMode
    {
        /// <summary>
        /// Display nothing
        /// </summary>
        DisplayOff = 0,

        /// <summary>
        /// Display as graphic
        /// </summary>
        DisplayGraphic = 1,

        /// <summary>
        /// Display object values
        /// </summary>
        DisplayGlobal = 2,

        /// <summary>
        /// Display as values (text)
        /// </summary>
        DisplayValue = 3,
    }
}
