namespace TeltaTro.Wmts
{
    /// <summary>
    /// Stores style information
    /// </summary>
    internal sealed class StyleInfo : IWmtsStyle
    {
        /// <summary>
        /// Resource identifier
        /// </summary>
        public string Identifier { get; internal set; }

        /// <summary>
        /// Returns true if the style is default
        /// </summary>
        public bool IsDefault { get; internal set; }
    }
}
