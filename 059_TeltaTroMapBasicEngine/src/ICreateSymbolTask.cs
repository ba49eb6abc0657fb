namespace TeltaTro.MapBasic.Engine
{
    /// <summary>
    /// ICreateSymbolTask Interface
    /// </summary>
    public interface ICreateSymbolTask
    {
        /// <summary>
        /// Allows you to create a teltatro symbol.
        /// </summary>
        ITeltaTroSymbol CreateTeltaTroSymbol();

        /// <summary>
        /// Allows you to create a bitmap symbol.
        /// </summary>
        IBitmapSymbol CreateBitmapSymbol();

        /// <summary>
        /// Allows you to create a TrueType symbol.
        /// </summary>
        ITrueTypeSymbol CreateTrueTypeSymbol();

        /// <summary>
        /// Sets the IPointSymbol interface.
        /// </summary>
        IPointSymbol Symbol { set; }
    }
}
