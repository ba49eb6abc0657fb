namespace TeltaTro.MapBasic.Engine
{
    /// <summary>
    /// Symbol Interface
    /// </summary>
    public interface ITeltaTroSymbol : IPointSymbol
    {
        /// <summary>
        /// Sets the shape of the symbol.
        /// </summary>
        int Shape { set; }

        /// <summary>
        /// Sets the color of the symbol.
        /// </summary>
        int Color { set; }

        /// <summary>
        /// Sets the size of the symbol.
        /// </summary>
        int Size { set; }
    }
}
