namespace TeltaTro.Types.Data
{
    [MapBasicExclude]
    public enum OverrideDisplayMode
    {
        /// <summary>
        /// An unset value is 0, which is Off.
        /// </summary>
        Off = 0,

        On = 1,

        /// <summary>
        /// On at a specified zoom
        /// </summary>
        OffZoom = 2
    }
}
