namespace TeltaTro.Types.Data
{
    /// <summary>
    /// Enum used in theming, defines what features this theme will affect
    /// </summary>
    [MapBasicExclude]
    public enum VaryStyleBy
    {
        Color = 1,
        Size = 2,
        /// <summary>
        /// All is 15, all four low bits set, which is wider than Color | Size = 3.
        /// </summary>
        All = 15

    }
}
